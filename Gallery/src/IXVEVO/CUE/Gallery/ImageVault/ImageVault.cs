using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;
using IXVEVO.CUE.Utilities.InteropServices;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Gallery.ImageVault
{
	/// <summary>
	/// Summary description for ImageVault.
	/// </summary>
	public class ImageVault
	{
		public enum DoNotShowTypes : short
		{
			All,
			CreateDigitalNegativesInfoBoxDoNotShow,
			ImageVaultAlertNoSpaceInfoBoxDoNotShow,
			ImageVaultAlertSpaceBelowMinInfoBoxDoNotShow,
			RemovableNetworkDriveInfoBoxDoNotShow
		}

		public enum SizeUnitTypes : short
		{
			InMB = 0,
			InkB,
			InBytes
		}

		public enum AlwaysRoundTypes : short
		{
			Up = 0,
			Down
		}

		public enum VaultListUpdateTypes : short
		{
			Add = 0,
			Delete
		}

		private static bool _ChangePreferencesEnabled = false;
		private static bool _ChangeVaultSettingEnabled = false;
		private static bool _MoveVaultEnabled = false;
		private static bool _ExcludeVideo = false;
		private static bool _ExcludeAudio = false;
		private static bool _RemoveDeleted = false;

		/// <summary>
		/// Adds the vault folder and its temp folder, counting only files directly in each folder.
		/// An exception returns the total gathered so far.
		/// </summary>
		public static long Size( SizeUnitTypes unitType )
		{
			long size = 0;

			try
			{
				size = TotalDirectorySize( _VaultLocation, unitType );
				size += TotalDirectorySize ( _TempDigitalNegativesLocation, unitType );
				return size;
			}
			catch
			{
				return size;
			}
		}

		public static long Size()
		{
			return Size( SizeUnitTypes.InMB );
		}
		public static long RemainingDriveSpace( string path )
		{
			long size = RemainingDriveSpaceInBytes( path );

			return ConvertToUnits( size, ImageVault.SizeUnitTypes.InMB, ImageVault.AlwaysRoundTypes.Down );
		}

		/// <summary>
		/// Returns the free bytes available to the caller on the volume that holds path, or 0 if
		/// the query fails.
		/// </summary>
		public static long RemainingDriveSpaceInBytes( string path )
		{

			ulong volumeTotalNumberOfFreeBytes = 0;
			ulong freeBytesAvailableToCaller = 0;
			ulong volumeTotalNumberOfBytes = 0;
			try
			{
				// NTFS drives have a quotas system, and potentially volumes larger than 2TB.  In these cases
				// we don't want to use the free space functionality of Directory.Root.TotalFreeSpace, so we call
				// GetDiskFreeSpaceEx which does work for large volumes and is "quota" aware.
				DirectoryInfo di = new DirectoryInfo(path);

				// The free-space query is made on the root of the volume, so any folder on a drive
				// gives that drive's figure.
				path = di.Root.ToString();
				// The first out value of GetDiskFreeSpaceEx is the space the calling user may use,
				// so per-user quotas are taken into account.
				GetDiskFreeSpaceEx( path, ref freeBytesAvailableToCaller, ref volumeTotalNumberOfBytes, ref volumeTotalNumberOfFreeBytes );
			}
			catch
			{
				freeBytesAvailableToCaller = 0;
				volumeTotalNumberOfBytes = 0;
				volumeTotalNumberOfFreeBytes = 0;
			}

			return (long)freeBytesAvailableToCaller;

		}
		/// <summary>
		/// FileInfo.Length throws if the file does not exist, so the caller must pass an existing
		/// file.
		/// </summary>
		public static bool EnoughSpace( string fileNamePath )
		{
			FileInfo file = new FileInfo( fileNamePath );

			if( ImageVault.RemainingDriveSpaceInBytes( ImageVault.VaultLocation ) < file.Length )
			{
				return false;
			}

			return true;
		}

		public static long RemainingVaultDriveSpace()
		{
			return ImageVault.RemainingDriveSpace( ImageVault.VaultLocation );
		}

		/// <summary>
		/// Sums only the top-level files of pathName. Any error, such as a missing folder, gives 0.
		/// </summary>
		private static long TotalDirectorySize( string pathName, SizeUnitTypes unitType )
		{
			long size = 0;

			try
			{
				// add up the sizes of the files in the directory
				DirectoryInfo di = new DirectoryInfo( pathName );
				FileInfo[] files = di.GetFiles();
				for( int j = 0; j < files.Length; j++ )
				{
					size += files[j].Length;
				}
			}
			catch( Exception e )
			{
				Trace.WriteLine( e.Message );
				return 0;
			}

			return ConvertToUnits( size, unitType, ImageVault.AlwaysRoundTypes.Up );
		}

		/// <summary>
		/// Converts a byte count to kB or MB. Up rounds any fraction up and Down truncates:
		/// 1,200,000 bytes is 1.14 MB, so Up gives 2 and Down gives 1.
		/// </summary>
		private static long ConvertToUnits( long sizeInBytes, ImageVault.SizeUnitTypes unitType, ImageVault.AlwaysRoundTypes roundType )
		{
			// Bytes need no division, so rounding does not apply.
			if( SizeUnitTypes.InBytes == unitType )
			{
				return sizeInBytes;
			}

			double converted;
			double bytesPerUnit;

			switch( unitType )
			{
				case SizeUnitTypes.InkB:
					bytesPerUnit = 1024;
					break;

				case SizeUnitTypes.InMB:
					bytesPerUnit = 1024 * 1024;
					break;

				default:
					bytesPerUnit = 1;
					break;
			}

			converted = sizeInBytes / bytesPerUnit;
			if( roundType == AlwaysRoundTypes.Up )
			{
				// Math.Round is used only to see whether a fractional part remains to be rounded
				// up.
				double rounded = Math.Round( converted );

				if( rounded < converted )
				{
					return( ( (long)converted ) + 1 );
				}
				else
				{
					return( (long)converted );
				}
			}
			else
			{
				return ( (long)converted );
			}
		}

		public static string VaultLocation
		{
			get
			{
				return _VaultLocation;
			}
			set
			{
				_VaultLocation = value;
			}
		}

		public static string TempDigitalNegativesLocation
		{
			get
			{
				return _TempDigitalNegativesLocation;
			}
		}

		public static bool StorageReminderDoNotShow
		{
			get
			{
				return _StorageReminderDoNotShow;
			}
			set
			{
				_StorageReminderDoNotShow = value;
			}
		}

		public static bool RemovableNetworkDriveInfoBoxDoNotShow
		{
			get
			{
				return _RemovableNetworkDriveInfoBoxDoNotShow;
			}
			set
			{
				_RemovableNetworkDriveInfoBoxDoNotShow = value;
			}
		}

		public static bool ImageVaultAlertSpaceBelowMinInfoBoxDoNotShow
		{
			get
			{
				return _ImageVaultAlertSpaceBelowMinInfoBoxDoNotShow;
			}
			set
			{
				_ImageVaultAlertSpaceBelowMinInfoBoxDoNotShow = value;
			}
		}

		public static bool ImageVaultAlertNoSpaceInfoBoxDoNotShow
		{
			get
			{
				return _ImageVaultAlertNoSpaceInfoBoxDoNotShow;
			}
			set
			{
				_ImageVaultAlertNoSpaceInfoBoxDoNotShow = value;
			}
		}

		public static bool CreateDigitalNegativesInfoBoxDoNotShow
		{
			get
			{
				return _CreateDigitalNegativesInfoBoxDoNotShow;
			}
			set
			{
				_CreateDigitalNegativesInfoBoxDoNotShow = value;
			}
		}

		public static bool StorageReminderEnabled
		{
			get
			{
				return _StorageReminderEnabled;
			}
			set
			{
				_StorageReminderEnabled = value;
			}
		}

		public static int StorageReminderMinRemainingSpaceInMB
		{
			get
			{
				return _StorageReminderMinRemainingSpaceInMB;
			}
			set
			{
				// Negative values are ignored and the previous minimum is kept.
				if( value < 0 )
				{
					return;
				}
				_StorageReminderMinRemainingSpaceInMB = value;
			}
		}

		public static bool ExcludeAudio
		{
			get
			{
				return _ExcludeAudio;
			}
			set
			{
				_ExcludeAudio = value;
			}
		}

		public static bool ExcludeVideo
		{
			get
			{
				return _ExcludeVideo;
			}
			set
			{
				_ExcludeVideo = value;
			}
		}
		
		public static bool ChangePreferencesEnabled
		{
			get
			{
				return _ChangePreferencesEnabled;
			}
			set
			{
				_ChangePreferencesEnabled = value;
			}
		}
		
		public static bool ChangeVaultSettingEnabled
		{
			get
			{
				return _ChangeVaultSettingEnabled;
			}
			set
			{
				_ChangeVaultSettingEnabled = value;
			}
		}
		
		public static bool MoveVaultEnabled
		{
			get
			{
				return _MoveVaultEnabled;
			}
			set
			{
				_MoveVaultEnabled = value;
			}
		}

		#region ImageVaultSetting Property (var accessor property) to obtain the "currently active" setting for the Vault
		public enum VaultSettingTypes
		{
			CopyAll = 0,
			CopyModifiedDeleted,
			CopyModified,
			DoNotCopy
		}
		private static ImageVault.VaultSettingTypes _ImageVaultSetting;

		public static int Count
		{
			get
			{
				try
				{
					return assetFiles.Count;
				}
				catch
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Fills two arrays of equal length, matched by index, with each original's path and its
		/// vault copy path. Both are empty when there are no entries or on any error.
		/// </summary>
		public static void AssetMapping( out string[] assetNameList, out string[] vaultNameList )
		{
			try
			{
				assetNameList = new string[assetFiles.Count];
				vaultNameList = new string[assetFiles.Count];

				if( assetFiles.Count == 0 )
				{
					return;
				}

				ArrayList tmpA;
				// Grouping by bare file name in a SortedList orders the output by name and keeps
				// same-named originals from different folders next to each other.
				SortedList tmpSorted = new SortedList();
				tmpSorted.Clear();

				AssetInfo info;
				FileInfo asset;
				foreach( String key in assetFiles.Keys )
				{
					info = assetFiles[key] as AssetInfo;
					asset = new FileInfo( info.AssetFileName );
					if( !tmpSorted.ContainsKey( asset.Name ) )
					{
						tmpA = new ArrayList();
						tmpA.Add( info );
						tmpSorted.Add( asset.Name, tmpA );
					}
					else
					{
						tmpA = tmpSorted[ asset.Name ] as ArrayList;
						tmpA.Add( info );
					}
				}

				int id = 0;
				for( int i = 0; i < tmpSorted.Count; i++ )
				{
					tmpA = tmpSorted.GetByIndex( i ) as ArrayList;
					for( int j = 0; j < tmpA.Count; j++ )
					{
						AssetInfo aInfo = tmpA[ j ] as AssetInfo;
						assetNameList[id] = aInfo.AssetFileName;
						vaultNameList[id] = VaultLocation + Path.DirectorySeparatorChar + aInfo.VaultKey;
						++id;
					}
				}

			}
			catch
			{
				assetNameList = new string[0];
				vaultNameList = new string[0];
			}
		}

		public static bool RemoveDeleted
		{
			get
			{
				return _RemoveDeleted;
			}
			set
			{
				_RemoveDeleted = value;
			}
		}

		public static ImageVault.VaultSettingTypes VaultSetting
		{
			get
			{
				return _ImageVaultSetting;
			}
			set
			{
				_ImageVaultSetting = value;
			}
		}
		#endregion
		#region Static consts, vars, etc for Settings info
		static string sonicPlusKey = "Software\\MellaDor\\DigitalImaging\\Plus";
		static string _VaultLocation;
		static string _TempDigitalNegativesLocation;
		static Thread _ImageVaultCleanupThread = null;
		static VaultPrefsData _prefsData;
		static StringDictionary _VaultAssetList = new StringDictionary();

		static bool	_CreateDigitalNegativesInfoBoxDoNotShow,
							_ImageVaultAlertNoSpaceInfoBoxDoNotShow,
							_ImageVaultAlertSpaceBelowMinInfoBoxDoNotShow,
							_RemovableNetworkDriveInfoBoxDoNotShow,
							_StorageReminderDoNotShow;


		static int _StorageReminderMinRemainingSpaceInMB;
		static bool _StorageReminderEnabled;

		[DllImport( "Kernel32.dll", SetLastError = true )]
		private static extern uint GetDiskFreeSpaceEx( string directoryName, ref ulong freeBytesAvailableToCaller, ref ulong lpTotalNumberOfBytes, ref ulong lpTotalNumberOfFreeBytes );
		private static AppSettings assetFiles, vaultFiles, restoreAssetFiles, restoreVaultFiles, settings;
		private static bool refreshing = false;
		private static int currentFile, totalFiles;
		private int lastVaultFileCount = 0;
		private static string[] todoList;
		private static bool vaultIsActive = true, keepingOrphans = true, FinishedRefreshing = true;
		#endregion

		#region Static Constructor for the ImageVault Class
		/// <summary>
		/// Static constructor of the ImageVault class
		/// Reads the vault preferences file (creating it if it doesn't exist), applies its settings and opens the vault.
		/// </summary>
		static ImageVault()
		{
			// Preferences must be loaded before Create, because Create opens the vault at
			// _VaultLocation.
			_prefsData = new VaultPrefsData();
			_prefsData.ReadFromFileorCreate();

			// readonly public Prefs settings that are accessed via the static class constructors.
			_VaultLocation = _prefsData._VaultLocation;
			_RemoveDeleted = _prefsData._RemoveDeleted;
			_ExcludeVideo = _prefsData._ExcludeVideo;
			_ExcludeAudio = _prefsData._ExcludeAudio;
			_ImageVaultSetting = (VaultSettingTypes)_prefsData._ImageVaultSetting;
			_CreateDigitalNegativesInfoBoxDoNotShow = _prefsData._CreateDigitalNegativesInfoBoxDoNotShow;
			_ImageVaultAlertNoSpaceInfoBoxDoNotShow = _prefsData._ImageVaultAlertNoSpaceInfoBoxDoNotShow;
			_ImageVaultAlertSpaceBelowMinInfoBoxDoNotShow = _prefsData._ImageVaultAlertSpaceBelowMinInfoBoxDoNotShow;
			_RemovableNetworkDriveInfoBoxDoNotShow = _prefsData._RemovableNetworkDriveInfoBoxDoNotShow;
			_StorageReminderDoNotShow = _prefsData._StorageReminderDoNotShow;
			_StorageReminderMinRemainingSpaceInMB = _prefsData._StorageReminderMinRemainingSpaceInMB;
			_StorageReminderEnabled = _prefsData._StorageReminderEnabled;

			ImageVault.Create();

			// enable the menu items to open the file preferences available to the user through the UI
			_ChangePreferencesEnabled = true;
			_ChangeVaultSettingEnabled = true;
			_MoveVaultEnabled = true;
		}

		/// <summary>
		/// True only when the older product's registry key exists under HKCU. Its values are not
		/// checked.
		/// </summary>
		public static bool IsCPCInstantiation()
		{
			RegistryKey tmpKey;
			bool isCPCInstantiation = false;

			try
			{
				tmpKey = Registry.CurrentUser.OpenSubKey( sonicPlusKey );
				if( tmpKey != null )
				{
					isCPCInstantiation = true;
				}
				else
				{
					isCPCInstantiation = false;
				}
			}
			catch
			{
				isCPCInstantiation = false;
			}

			return isCPCInstantiation;
		}

		/// <summary>
		/// Returns dflt when the key is missing or the read fails.
		/// </summary>
		public static object GetHkcuValue( string name, object dflt )
		{
			object retVal = dflt;

			try
			{
				RegistryKey tmpKey = Registry.CurrentUser.OpenSubKey( sonicPlusKey );
				if( tmpKey != null )
				{
					retVal = tmpKey.GetValue( name, dflt );
					tmpKey.Close();
				}
			}
			catch
			{
			}

			return retVal;
		}
		/// <summary>
		/// OpenSubKey returns null when the key is absent, so the key must already exist.
		/// </summary>
		public static void SetHkcuValue( string name, object val )
		{
			Registry.CurrentUser.OpenSubKey( sonicPlusKey, true ).SetValue( name, val );
		}
		/// <summary>
		/// Returns dflt on any failure, including a missing subkey.
		/// </summary>
		public static object GetHkcuValue( string subkey, string name, object dflt )
		{
			try
			{
				return Registry.CurrentUser.OpenSubKey( sonicPlusKey + "\\" + subkey ).GetValue( name, dflt );
			}
			catch
			{
				return dflt;
			}
		}
		
		/// <summary>
		/// Method sets the default pref options of the Vault.
		/// </summary>
		/// <param name="prefsData">
		/// A <see cref="VaultPrefsData"/>
		/// </param>
		public static void SetDefaultVaultSettings( ref VaultPrefsData prefsData )
		{
			prefsData._RemoveDeleted = false;
			prefsData._ExcludeVideo = true;
			prefsData._ExcludeAudio = true;
			prefsData._ImageVaultSetting = (int)VaultSettingTypes.CopyModifiedDeleted;
			prefsData._CreateDigitalNegativesInfoBoxDoNotShow = false;
			prefsData._ImageVaultAlertNoSpaceInfoBoxDoNotShow = false;
			prefsData._ImageVaultAlertSpaceBelowMinInfoBoxDoNotShow = false;
			prefsData._RemovableNetworkDriveInfoBoxDoNotShow = false;
			prefsData._StorageReminderDoNotShow = false;
			prefsData._StorageReminderEnabled = true;
			prefsData._StorageReminderMinRemainingSpaceInMB = 100;

			// Old CPC is being replace by this module, and we want to pick up the old settings *once* during our first time 
			// data creation.  After that, we don't look or listen to the HKCU settings for CPC; and don't update them.
			int tmpVault, tmpKeepOrphans;
			try
			{
				if( ImageVault.IsCPCInstantiation() )
				{
					// A value that is not an int throws on the cast, the catch below keeps the
					// defaults, and the second value is then not read either.
					tmpVault = (int)ImageVault.GetHkcuValue( "Vault Active", 1 );
					tmpKeepOrphans = (int)ImageVault.GetHkcuValue( "Keep Orphans", 1 );

					// "Vault Active" = 1 selects CopyAll. Any other value keeps
					// CopyModifiedDeleted.
					switch( tmpVault )
					{
						case 1:
							prefsData._ImageVaultSetting = (int)VaultSettingTypes.CopyAll;
							break;
						default:
							break;
					}
					// "Keep Orphans" = 0 turns on removal of copies whose originals are gone, and
					// 1 keeps them. Other values leave the default.
					switch( tmpKeepOrphans )
					{
						case 1:
							prefsData._RemoveDeleted = false;
							break;
						case 0:
							prefsData._RemoveDeleted = true;
							break;
						default:
							break;
					}
				}
			}
			catch
			{
			}

			ContextManager contextManager;
			try
			{
				contextManager = new ContextManager();
			}
			catch( System.Exception exception )
			{
				Trace.WriteLine( "ImageVault static instantation failed due to ContextManager instantiation failing - Message: " + exception.Message );
				// Returning here leaves _VaultLocation as it was, because the default folder comes
				// from the ContextManager.
				return;
			}
			try
			{
				prefsData._VaultLocation = Path.Combine( contextManager.GetPath( MacroStrings.UserLocalAppDataDir ), "Vault" );
			}
			catch
			{
				Trace.WriteLine( "Problem setting default Vault Directory - path retrieved from Context Manager." );
			}
		}

		/// <summary>
		/// Applies prefsData to the static fields, then either stops cleanup and empties the vault
		/// for DoNotCopy, or starts cleanup for any other setting.
		/// </summary>
		public static void SetSettingsFromPrefsData( VaultPrefsData prefsData )
		{			
			_prefsData = prefsData;

			// variables stored in the .settings file
			_RemoveDeleted = prefsData._RemoveDeleted;
			_ExcludeVideo = prefsData._ExcludeVideo;
			_ExcludeAudio = prefsData._ExcludeAudio;
			_ImageVaultSetting = (ImageVault.VaultSettingTypes)prefsData._ImageVaultSetting;
			_VaultLocation = prefsData._VaultLocation;
			_CreateDigitalNegativesInfoBoxDoNotShow = prefsData._CreateDigitalNegativesInfoBoxDoNotShow;
			_ImageVaultAlertNoSpaceInfoBoxDoNotShow = prefsData._ImageVaultAlertNoSpaceInfoBoxDoNotShow;
			_ImageVaultAlertSpaceBelowMinInfoBoxDoNotShow = prefsData._ImageVaultAlertSpaceBelowMinInfoBoxDoNotShow;
			_RemovableNetworkDriveInfoBoxDoNotShow = prefsData._RemovableNetworkDriveInfoBoxDoNotShow;
			_StorageReminderDoNotShow = prefsData._StorageReminderDoNotShow;
			_StorageReminderEnabled = prefsData._StorageReminderEnabled;
			_StorageReminderMinRemainingSpaceInMB = prefsData._StorageReminderMinRemainingSpaceInMB;

			try
			{
				switch( _ImageVaultSetting )
				{
					case ImageVault.VaultSettingTypes.DoNotCopy:
						// kill the thread, if it's running; and empty the vault (just in case it changed directory or anything crazy)
						BackgroundCleanupVaultTerminate();
						// Empty deletes every copy and recreates an empty vault at the current
						// location.
						ImageVault.Empty();
						break;
					default:
						CleanupVaultThreadExec();
						break;
				}
			}
			catch{}

		}

		// Abort the vault cleanup thread
		private static void BackgroundCleanupVaultTerminate()
		{
			try
			{
				// A null reference means no cleanup thread is running.
				if( _ImageVaultCleanupThread == null ) // not instantiated yet
				{
					return;
				}
				_ImageVaultCleanupThread.Abort();
			}
			catch( System.Exception e )
			{
				Trace.WriteLine( "ImageVault.BackgroundCleanupVaultTerminate - exception: " + e.Message );
			}
		}

		// Execute the thread used to clean up the vault
		private static void CleanupVaultThreadExec()
		{
			try
			{
				if( _ImageVaultCleanupThread == null ) // not instantiated yet
				{
					_ImageVaultCleanupThread = new System.Threading.Thread( new ThreadStart( BackgroundCleanupVault ) );
					_ImageVaultCleanupThread.ApartmentState = ApartmentState.STA;
					_ImageVaultCleanupThread.IsBackground = true;
					_ImageVaultCleanupThread.Name = "ImageVault.CleanupVault" + _ImageVaultCleanupThread.GetHashCode();
					_ImageVaultCleanupThread.Priority = ThreadPriority.Lowest;
					_ImageVaultCleanupThread.Start();
				}
			}
			catch( System.Exception e )
			{
				Trace.WriteLine( "ImageVault.CleanupVaultThreadExec - exception: " + e.Message );
				// Clearing the reference lets a later call try to start the thread again.
				_ImageVaultCleanupThread = null;
			}
		}

		// cleanup the vault - flush out the stale, or residual assets
		private static void BackgroundCleanupVault()
		{
			try
			{
				string[] assetNames, vaultNames;

				ImageVault.AssetMapping( out assetNames, out vaultNames );
				if( assetNames != null || assetNames.Length > 0 )
				{
					for( int index = 0; index < assetNames.Length; ++index )
					{
						if( !File.Exists( assetNames[ index ] ) && _RemoveDeleted )
						{
							// it's an orphan - asset doesn't exist, so delete the copy if we have been told to
							DigitalNegative.Delete( assetNames[ index ] );
						}
						else if( _ExcludeAudio && AssetTypes.IsAudio( assetNames[ index ] ) )
						{
							// the user doesn't want to backup audio - delete the copy
							DigitalNegative.Delete( assetNames[ index ] );
						}
						else if( _ExcludeVideo && AssetTypes.IsVideo( assetNames[ index ] ) )
						{
							// the user doesn't want to backup video - delete the copy
							DigitalNegative.Delete( assetNames[ index ] );
						}
						else
						{
							if( VaultSettingTypes.CopyModifiedDeleted == VaultSetting || VaultSettingTypes.CopyModified == VaultSetting )
							{
								// the copy is identical to the asset and wasn't just created, so remove it
								if( !DigitalNegative.FreshlyCreated( assetNames[index] ) && DigitalNegative.Same( assetNames[ index ] ) )
								{
									DigitalNegative.Delete( assetNames[ index ] );
								}
							}
						}
					}
				}
				// Vault has been completely cleaned up, kill the thread and clear the reference variable
				_ImageVaultCleanupThread.Abort();
			}
			catch( ThreadAbortException threadAbortException )
			{
				Trace.WriteLine( "ImageVault CleanupThread: Normal thread abort exception... Cleaning up ImageVault.  Message: " + threadAbortException.Message );
				_ImageVaultCleanupThread = null;
			}
			catch( ThreadInterruptedException threadInterruptedException )
			{
				Trace.WriteLine( "ImageVault CleanupThread: Normal thread interrupted exception...  Cleaning up ImageVault. Message: " + threadInterruptedException.Message );
				_ImageVaultCleanupThread = null;
			}
			catch
			{
				try
				{
					_ImageVaultCleanupThread.Abort();
				}
				catch{}
				_ImageVaultCleanupThread = null;
			}
		}
		// method to allow early binding with existing parts of the Vault code for mapping the options
		public static void UpdateVaultPrefsFile( bool removeDeleted, bool excludeVideo, bool excludeAudio, string vaultLocation, ImageVault.VaultSettingTypes imageVaultSetting )
		{
			try
			{
				_prefsData._RemoveDeleted = removeDeleted;
				_prefsData._ExcludeVideo = excludeVideo;
				_prefsData._ExcludeAudio = excludeAudio;
				_prefsData._VaultLocation = vaultLocation;
				_prefsData._ImageVaultSetting = (int)imageVaultSetting;
				_prefsData.WriteToFile();
				// update the settings from the volatile memory structure immediately, since we don't want to have to
				// wait until the FileSystemChanged event to propagate to see it take effect.
				SetSettingsFromPrefsData( _prefsData ); 
				CleanupVaultThreadExec();
			}
			catch
			{
				// bury an error
			}

		}

		// method to allow early binding with existing parts of the Vault code for storage reminer options
		public static void UpdateVaultPrefsFile( bool storageReminderEnabled, int storageReminderMinRemainingSpaceInMB )
		{
			try
			{
				_prefsData._StorageReminderEnabled = storageReminderEnabled;
				_prefsData._StorageReminderMinRemainingSpaceInMB = storageReminderMinRemainingSpaceInMB;
				_prefsData.WriteToFile();
				// update the settings from the volatile memory structure immediately, since we don't have to
				// wait until the FileSystemChanged event to propagate to see it take effect.
				SetSettingsFromPrefsData( _prefsData ); 
			}
			catch
			{
				// bury an error
			}

		}

		// method to allow early binding with existing parts of the Vault code for data location immediately - for the specific method calls
		public static void UpdateVaultPrefsFile( string vaultLocation )
		{
			try
			{
				_prefsData._VaultLocation = vaultLocation;
				_prefsData.WriteToFile();
				// update the settings from the volatile memory structure immediately, since we don't want to have to
				// wait until the FileSystemChanged event to propagate to see it take effect.
				SetSettingsFromPrefsData( _prefsData ); 
				// The vault is reopened so that its folders and settings files exist at the new
				// location.
				Create();
			}
			catch
			{
				// bury an error
			}

		}

		// method to allow early binding with existing parts of the Vault code for doNotShow fields
		public static void UpdateVaultPrefsFile( bool doNotShowBoolean, ImageVault.DoNotShowTypes doNotShowType )
		{
			try
			{
				switch( doNotShowType )
				{
					// All does not include StorageReminderDoNotShow.
					case DoNotShowTypes.All:
						_prefsData._CreateDigitalNegativesInfoBoxDoNotShow = doNotShowBoolean;
						_prefsData._ImageVaultAlertNoSpaceInfoBoxDoNotShow = doNotShowBoolean;
						_prefsData._ImageVaultAlertSpaceBelowMinInfoBoxDoNotShow = doNotShowBoolean;
						_prefsData._RemovableNetworkDriveInfoBoxDoNotShow = doNotShowBoolean;
						break;
					case DoNotShowTypes.CreateDigitalNegativesInfoBoxDoNotShow:
						_prefsData._CreateDigitalNegativesInfoBoxDoNotShow = doNotShowBoolean;
						break;
					case DoNotShowTypes.ImageVaultAlertNoSpaceInfoBoxDoNotShow:
						_prefsData._ImageVaultAlertNoSpaceInfoBoxDoNotShow = doNotShowBoolean;
						break;
					case DoNotShowTypes.ImageVaultAlertSpaceBelowMinInfoBoxDoNotShow:
						_prefsData._ImageVaultAlertSpaceBelowMinInfoBoxDoNotShow = doNotShowBoolean;
						break;
					case DoNotShowTypes.RemovableNetworkDriveInfoBoxDoNotShow:
						_prefsData._RemovableNetworkDriveInfoBoxDoNotShow = doNotShowBoolean;
						break;
					default:
						Trace.WriteLine( "UpdateVaultPrefsFile for doNotShow: unknown option." );
						break;
				}
				
				_prefsData.WriteToFile();
				// update the settings from the volatile memory structure immediately, since we don't want to have to
				// wait until the FileSystemChanged event to propagate to see it take effect.
				SetSettingsFromPrefsData( _prefsData ); 
			}
			catch
			{
				// bury an error
			}

		}
		#endregion

		#region ImageVault Class data and event management
		#region Public Events and EvenArgs sub-class
		// This changed just means the various rcv plumbing needs to fixup it's references, if it's coded so.
		public static event EventHandler ChangedToDoNotCopy
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				changedToDoNotCopy += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				changedToDoNotCopy -= value;
			}

		}
		private static EventHandler changedToDoNotCopy;

		public static event EventHandler ChangedToCopyAll
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				changedToCopyAll += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				changedToCopyAll -= value;
			}

		}
		private static EventHandler changedToCopyAll;

		public static event EventHandler ChangedToCopyModifiedDeleted
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				changedToCopyModifiedDeleted += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				changedToCopyModifiedDeleted -= value;
			}

		}
		private static EventHandler changedToCopyModifiedDeleted;

		/// <summary>
		/// Generates an event indicating that one of the two Image Vault Preferences has changed - either on off, or setting types
		/// </summary>
		/// <param name="newSetting">
		/// The new setting of the <see cref="VaultSettingTypes"/>
		/// </param>
		public static void GenerateImageVaultSettingsChangedEvent( ImageVault.VaultSettingTypes newSetting, ImageVault.VaultSettingTypes oldSetting )
		{
			try
			{
				switch( newSetting )
				{
					case VaultSettingTypes.DoNotCopy:
						if( ImageVault.VaultSettingTypes.DoNotCopy != oldSetting ) // are we already there?
						{
							if( changedToDoNotCopy != null )
							{
								changedToDoNotCopy( null, null );
							}
						}
						break;
					case VaultSettingTypes.CopyAll:
						if( ImageVault.VaultSettingTypes.DoNotCopy == oldSetting ) // are we already there?
						{
							if( changedToCopyAll != null )
							{
								changedToCopyAll( null, null );
							}
						}
						break;
					case VaultSettingTypes.CopyModifiedDeleted:
						if( ImageVault.VaultSettingTypes.DoNotCopy == oldSetting ) // are we already there?
						{
							if( changedToCopyModifiedDeleted != null )
							{
								changedToCopyModifiedDeleted( null, null );
							}
						}
						break;
				}
			}
			catch
			{
			}
		}
		#endregion
		/// <summary>
		/// Copies src over dest and creates dest's folder if needed. Does nothing when src is
		/// missing.
		/// </summary>
		public static void UsefulCopy( string srcFilename, string destFilename )
		{
			if( File.Exists( srcFilename ) )
			{
				if( File.Exists( destFilename ) )
				{
					// Clearing attributes first stops a read-only destination from blocking the
					// overwrite.
					File.SetAttributes( destFilename, FileAttributes.Normal );
				}

				String shouldBeDir = Path.GetDirectoryName( destFilename );
				if( !Directory.Exists( shouldBeDir ) )
				{
					Directory.CreateDirectory( shouldBeDir );
				}

				File.Copy( srcFilename, destFilename, true );

				if( File.Exists( destFilename ) )
				{
					// Reset afterwards so the copy does not inherit the source's read-only or
					// hidden attributes.
					File.SetAttributes( destFilename, FileAttributes.Normal );
				}
			}
		}
		#endregion

		#region ImageVault Public Methods
		/* function Create
		   opens or creates a Vault in the directory specified by VaultLocation property
		*/
		public static void Create()
		{
			try
			{
				if( !Directory.Exists( _VaultLocation ) )
				{
					Directory.CreateDirectory( _VaultLocation );
				}
				_TempDigitalNegativesLocation = Path.Combine( _VaultLocation, "temp" );
				if( !Directory.Exists( _TempDigitalNegativesLocation ) )
				{
					Directory.CreateDirectory( _TempDigitalNegativesLocation );
				}
			}
			catch{}	// silence.
			// Any previously opened settings stores are disposed before new ones are opened at
			// VaultLocation.
			if( assetFiles != null )
			{
				try{ 
					assetFiles.Dispose();
					vaultFiles.Dispose(); 
					settings.Dispose();
				}
				catch{}
			}

			// These are opened even if creating the folders failed above, because that error is
			// swallowed.
			assetFiles = new AppSettings( Path.Combine( VaultLocation, "assetFiles.settings" ) );
			vaultFiles = new AppSettings( Path.Combine( VaultLocation, "vaultFiles.settings" ) );
			settings = new AppSettings( Path.Combine( VaultLocation, "vault.settings" ) );
		}

		public static bool Exists()
		{
			if( VaultSettingTypes.DoNotCopy == VaultSetting )
			{
				return false;
			}
			
			return true;
		}

		/* function Empty
		   deletes the vault directory and everything in it, then recreates an empty vault
		*/
		public static void Empty()
		{
			try
			{
				Directory.Delete( VaultLocation, true );
				Create();
			}
			catch( System.Exception e )
			{
				Trace.WriteLine( "ImageVault.Empty - exception: " + e.Message );
			}
			
		}

		/* function Move
		   currently does nothing
		*/
		public static void Move( string newFilePath )
		{
		}


		public static void UpdateVaultAssetList( ImageVault.VaultListUpdateTypes updateType, string sourceFileName, string crcFileName )
		{
			if( ( VaultListUpdateTypes.Add == updateType ) != _VaultAssetList.ContainsKey( sourceFileName ) )
			{
				switch( updateType )
				{
					case VaultListUpdateTypes.Add: // add if it doesn't exist
						_VaultAssetList.Add( sourceFileName, crcFileName );
						break;
					case VaultListUpdateTypes.Delete: // delete it if it exists
						_VaultAssetList.Remove( sourceFileName );
						break;
					default:
						// do nothing - bad parameters; wrong call
						break;
				}
				
			}
		}
		public static bool InVaultDir( string fileNamePath )
		{
			// Case-insensitive prefix check. The trailing separator keeps a sibling folder such as
			// "...\Vault2" from matching.
			return fileNamePath.ToLower().StartsWith( VaultLocation.ToLower() + Path.DirectorySeparatorChar );
		}
		/* bool Remove
		   remove asset with full path fileNamePath from Vault; deletes the saved version
		*/
		public static bool Remove( string fileNamePath )
		{
			bool ret = false;
			if( assetFiles == null )
			{
				ret = false;
				return ret;
			}
			if( assetFiles.Count == 0 )
			{
				ret = true;
				return ret;
			}
			try
			{
				if( assetFiles.Contains( fileNamePath.ToLower() ) )
				{
					// The vault file name is read before the mapping is removed, because the
					// lookup depends on that mapping.
					string vaultFileName = GetVaultFileNameOfAsset( fileNamePath, false );
					string vaultFileNamePath = VaultLocation + Path.DirectorySeparatorChar + vaultFileName;
					assetFiles.Remove( fileNamePath.ToLower() );
					vaultFiles.Remove( vaultFileName );
					try
					{
						// remove the digital negative now!
						if( File.Exists( vaultFileNamePath ) )
						{
							File.Delete( vaultFileNamePath );
						}
						ret = true;
					}
					catch
					{
						ret = false;
					}
				}
			}
			catch
			{
				ret = false;
			}

			return ret;
		}

		/* bool Add
		   Add asset with full path fileNamePath to vault (or update existing entry).  A copy of the asset is placed in the
		   assetFolder (in the ImageVault base directory).  A mapping (in assetFiles) between asset fileName and a vaultFileName
		   is kept in the settings file assetFiles.settings; a mapping (in vaultFiles) between the vaultFileName and an
		   assets metadata object is kept in the vaultFiles.settings.
		*/
		public static bool Add( string fileNamePath )
		{
			bool ret = false;
			
			// Files already inside the vault are never added, so the vault does not back itself
			// up.
			if( !InVaultDir( fileNamePath ) )
			{
				if( File.Exists( fileNamePath ) )
				{
					try
					{
						if( assetFiles.Contains( fileNamePath.ToLower() ) )
						{
							ret = false;
							return ret; // already added
						}

						AssetInfo info = new AssetInfo( fileNamePath );
						if( info != null )
						{
							assetFiles[info.AssetKey] = info;
							vaultFiles[info.VaultKey] = info;
							
							string digitalNegativeFile = Path.Combine( VaultLocation, info.VaultKey );
							// An existing copy with the same vault key is reused instead of being
							// copied again.
							if( !File.Exists( digitalNegativeFile ) )
							{
								UsefulCopy( info.AssetFileName, digitalNegativeFile );
								ret = true;
							}
							else
							{
								ret = true;
							}
						}
					}
					catch( System.Exception ex )
					{
						System.Diagnostics.Trace.WriteLine("Failed trying to add " + fileNamePath + " to the vault: " + ex.Message );
					}
				}
			}
			return ret;
		}


		/* function RestoreVaultFile
		   method to restore the contents of the current vault file directory given a file from another vault.
		   Deprecated... use RestoreVaultFiles(string source, string[] assetFileNames) instead.
		*/
		public static void RestoreVaultFile( string sourceDir, string assetFilename )
		{
			Trace.WriteLine( "Restoring digital negative for " + assetFilename );
			string restoreAssetFilesPath = Path.Combine( sourceDir, "assetFiles.settings" );
			string restoreVaultFilesPath = Path.Combine( sourceDir, "assetFiles.settings" );
			string assetFilePath;
			AssetInfo info;
			
			if( File.Exists( restoreAssetFilesPath ) && File.Exists( restoreAssetFilesPath ) )
			{
				if( restoreAssetFiles == null )
				{
					restoreAssetFiles = new AppSettings( restoreAssetFilesPath );
				}
				if( restoreVaultFiles == null )
				{
					restoreVaultFiles = new AppSettings( restoreVaultFilesPath );
				}
				
				assetFilePath = assetFilename.ToLower();
				
				if( !restoreAssetFiles.Contains( assetFilePath ) )
				{
					// This is a hack to get around a settings file bug
					restoreAssetFiles = new AppSettings( restoreAssetFilesPath );
					restoreVaultFiles = new AppSettings( restoreVaultFilesPath );
				}

				if( restoreAssetFiles.Contains( assetFilePath ) )
				{
					info = (AssetInfo)restoreAssetFiles[assetFilePath];
					if( !vaultFiles.Contains( info.VaultKey ) )
					{
						vaultFiles.Add( info.VaultKey, info );
						assetFiles.Add( info.AssetFileName.ToLower(), info );
						try
						{
							if( !File.Exists( Path.Combine( VaultLocation, info.VaultKey ) ) )
							{
								String src = Path.Combine( sourceDir, info.VaultKey );
								String dst = Path.Combine( VaultLocation, info.VaultKey );	
								UsefulCopy( src, dst );
							}
						}
						catch( Exception e )
						{
							Trace.WriteLine( "Restoring vault file "+info.VaultKey+" failed: "+e.Message );
						}
					}
				}
			}
		}

		/* function RestoreVaultFiles
				 method to restore the contents of the current vault file directory given a file from another vault.
		*/
		public static void RestoreVaultFiles( string sourceDir, string[] assetFilenames )
		{
			string restoreAssetFilesPath = Path.Combine( sourceDir, "assetFiles.settings" );
			string restoreVaultFilesPath = Path.Combine( sourceDir, "assetFiles.settings" );
			if( File.Exists( restoreAssetFilesPath ) && File.Exists( restoreAssetFilesPath ) )
			{
                AppSettings restoreAssetFiles = new AppSettings(restoreAssetFilesPath);
                AppSettings restoreVaultFiles = new AppSettings(restoreAssetFilesPath);

				foreach( string assetFile in assetFilenames )
				{
					if( !vaultIsActive )
					{
						break;
					}

					string assetFilePath = assetFile.ToLower();
					if( restoreAssetFiles.Contains( assetFilePath ) )
					{
						AssetInfo info = (AssetInfo)restoreAssetFiles[assetFilePath];
						if( !vaultFiles.Contains( info.VaultKey ) )
						{
							vaultFiles.Add( info.VaultKey, info );
							assetFiles.Add( info.AssetFileName.ToLower(), info );
							try
							{
								if( !File.Exists( Path.Combine( VaultLocation, info.VaultKey ) ) )
								{
									String src = Path.Combine( sourceDir, info.VaultKey );
									String dst = Path.Combine( VaultLocation, info.VaultKey );
									UsefulCopy( src, dst );
								}
							}
							catch( Exception e )
							{
								Trace.WriteLine("Restoring vault file "+info.VaultKey+" failed: "+e.Message );
							}
						}
					}
				}
			}
		}

		public static FileInfo[] GetVaultFilesForAssetList( string[] assetFilenames )
		{

			Hashtable vaultInfoByKey = new Hashtable();
			foreach( string key in assetFilenames )
			{
				try
				{
					AssetInfo info = assetFiles[key.ToLower()] as AssetInfo;
					if( info != null )
					{
						vaultInfoByKey[info.VaultKey] = info;
					}
				}
				catch( System.Exception ex )
				{
					Trace.WriteLine( ex.Message );
				}
			}
			FileInfo[] ret = new FileInfo[vaultInfoByKey.Count];
			int i = 0;
			foreach( string key in vaultInfoByKey.Keys )
			{
				ret[i++] = new FileInfo( Path.Combine( VaultLocation, key ) );
			}
			return ret;
		}



		/* string GetVaultFileNameOfAsset
		   Get the name of the asset in the vault directory given the fileName of the asset.

		   @return Path to where the revision locked digital negative of the asset is stored in the ImageVault
		*/
		public static string GetVaultFileNameOfAsset( string filename )
		{
			return ImageVault.GetVaultFileNameOfAsset( filename, true );
		}

		public static string GetVaultFileNameOfAsset( string filename, bool attachVaultPath )
		{
			if( filename == null || string.Empty == filename )
			{
				return string.Empty;
			}

			string ret = string.Empty;
			try
			{
				if( assetFiles.Contains( filename.ToLower() ) )
				{
					if( attachVaultPath )
					{
						ret = Path.Combine( VaultLocation, ((AssetInfo)assetFiles[filename.ToLower()]).VaultKey );
					}
					else
					{
						ret = ((AssetInfo)assetFiles[filename.ToLower()]).VaultKey;
					}
				}
			}
			catch( System.Exception e )
			{
				Trace.WriteLine( "ImageVault.GetVaultFileNameOfAsset Exception: " + e.Message );
			}
			return ret;
		}


		/* function RestoreAsset
		   Given the fileName of a file in your File Open dialog or a URL to a file, restore the file into that fileName/URL
		   from the vault (overwrite an existing asset file silently).
		*/
		public static bool RestoreAsset( string filename )
		{
			// Throws while a refresh is running. An IO failure is shown to the user and returns
			// false. An unknown filename returns false.
			bool ret = false;
			if( !FinishedRefreshing )
			{
				throw new Exception( "Not ready to restore; I'm still refreshing!" );
			}
			if( assetFiles.Contains( filename.ToLower() ) )
			{
				string vaultFile = ((AssetInfo)assetFiles[filename.ToLower()]).VaultKey;
				string vaultFileNamePath = Path.Combine( VaultLocation, vaultFile );
				try
				{
					UsefulCopy( vaultFileNamePath, filename );
					ret = true;
				}
				catch( IOException ioException )
				{
					try
					{
						Resources resources = ImageVaultResourcesFactory.Resources;

						string caption = resources.StringResourceManager.GetString( Resources.ErrorTitle );
						string restoreFail = resources.StringResourceManager.GetString( Resources.SysError );

						// A message longer than five characters is shown as-is in place of the
						// generic resource text.
						if( ioException.Message.Length > 5 ) // sysErrors are mostly only in English... try to use the actual msg
						{
							restoreFail = ioException.Message;
						}
						MessageDialog.Show( restoreFail, caption, MessageBoxButtons.OK );
						Trace.WriteLine( "ImageVault.RestoreAsset - exception: " + ioException.ToString() );
					}
					catch { } // swallow any errors that happen in error reporting
				}
			}
			return ret;
		}


		/// <summary>
		/// Lists each vault copy with no existing original as "vaultPath|assetPath". Returns null
		/// on any exception.
		/// </summary>
		public string[] Orphans
		{
			get
			{
				string[] ret = null;
				try
				{
					Hashtable tempOrphans = new Hashtable();
					foreach( object key in vaultFiles.Keys )
					{
						// Every vault key starts unmarked (null) and is marked true below when an
						// existing original maps to it. Keys still null are the orphans.
						tempOrphans[key] = null;
					}
					foreach( DictionaryEntry entry in assetFiles )
					{
						string assetKey = entry.Key as string;
						if( assetKey != null && File.Exists( assetKey ) )
						{
							AssetInfo info = entry.Value as AssetInfo;
							if( info != null )
							{
								tempOrphans[info.VaultKey] = true;
							}
						}
					}
					StringCollection tempReturnStr = new StringCollection();
					foreach( DictionaryEntry entry in tempOrphans )
					{
						if( entry.Value == null )
						{
							string key = entry.Key as string;
							AssetInfo info = vaultFiles[key] as AssetInfo;
							tempReturnStr.Add( Path.Combine( VaultLocation, key ) + "|" + info.AssetFileName );
						}
					}
					ret = new string[tempReturnStr.Count];
					tempReturnStr.CopyTo( ret, 0 );
				}
				catch( System.Exception e )
				{
					Trace.WriteLine( "Exception Messages:  " + e.Message + " " + e.StackTrace + " " + e.ToString() );
				}
				return ret;
			}
		}

		public void Clear()
		{
			foreach( object key in vaultFiles.Keys )
			{
				string keystr = key as string;

				if( keystr != null )
				{
					try
					{
						File.Delete( Path.Combine( VaultLocation, keystr ) );
					}
					catch( IOException ex )
					{
						Trace.WriteLine( "Failed to delete vault file: " + keystr + " Message: " + ex.Message );
					}
				}
				else
				{
					Trace.WriteLine( "Error: Vault key isn't a string: " + key );
				}
			}

			assetFiles.Clear();
			vaultFiles.Clear();
		}

		/// <summary>
		/// Accepts entries in the Orphans format or as bare vault file names. Deletes each file,
		/// then drops its mappings.
		/// </summary>
		public void RemoveOrphans( string[] orphans )
		{
			foreach( string file in orphans )
			{
				string key = file;
				if( key.IndexOf( '|' ) >= 0 )
				{
					key = key.Split( '|' )[0];
				}
				string actualFile = File.Exists( key ) ? key : Path.Combine( VaultLocation, key );
				try
				{
					if( System.IO.File.Exists( actualFile ) )
					{
						System.IO.File.SetAttributes( actualFile, FileAttributes.Normal );
						System.IO.File.Delete( actualFile );
					}
				}
				catch( IOException ex )
				{
					Trace.WriteLine( "Failed to delete orphan file " + actualFile + " Message: " + ex.Message );
				}
				if( key.IndexOf( '\\' ) >= 0 )
				{
					// The key is reduced to the lowercased file name so that it matches the
					// vaultFiles keys.
					key = key.Substring( key.LastIndexOf( '\\' ) + 1 ).ToLower();
				}
				vaultFiles.Remove( key );
				StringCollection temp = new StringCollection();
				foreach( DictionaryEntry entry in assetFiles )
				{
					AssetInfo valueInfo = entry.Value as AssetInfo;
					if( valueInfo.VaultKey == key )
					{
						temp.Add( entry.Key as string );
					}
				}
				// Removals are collected first, because assetFiles cannot be changed while it is
				// being enumerated.
				foreach( string str in temp )
				{
					assetFiles.Remove( str );
				}
			}
		}
		/// <summary>
		/// Copies each orphan back to its recorded original path, creating folders as needed.
		/// Entries with no mapping are skipped.
		/// </summary>
		public void RestoreOrphans( string[] orphans )
		{
			foreach( string file in orphans )
			{
				string key = file;
				if( key.IndexOf( '|' ) >= 0 )
				{
					key = key.Split( '|' )[0];
				}
				string actualFile = File.Exists( key ) ? key : Path.Combine( VaultLocation, key );
				try
				{
					FileInfo fi = new FileInfo( actualFile );
					if( fi.Exists )
					{
						AssetInfo info = vaultFiles[fi.Name.ToLower()] as AssetInfo;
						if( info != null )
						{
							FileInfo placed = new FileInfo( info.AssetFileName );
							if( !Directory.Exists( placed.DirectoryName ) )
							{
								Directory.CreateDirectory( placed.DirectoryName );
							}
							ImageVault.UsefulCopy( actualFile, info.AssetFileName );
						}
					}
				}
				catch( IOException ex )
				{
					Trace.WriteLine( "Failed to restore orphan file: " + actualFile + " Message: " + ex.Message );
				}
			}
		}

		public bool KeepingOrphans
		{
			get
			{
				return keepingOrphans;
			}
			set
			{
				keepingOrphans = value;
			}
		}
		public bool Active
		{
			get
			{
				return vaultIsActive;
			}
			set
			{
				vaultIsActive = value;
			}
		}

		/// <summary>
		/// Implement the background thread for the vault root monitoring process
		/// </summary>
		private void backgroundVaultRefresherWorker()
		{
			if( todoList == null )
			{
				return;
			}
			if( !vaultIsActive )
			{
				return;
			}
			if( refreshing ) // recursion lock - no reentrance!
			{
				return;
			}

			refreshing = true;

			try
			{
				totalFiles = todoList.Length;
				currentFile = 0;
				string actualFile;

				foreach( string file in todoList )
				{
					currentFile++;
					if( !InVaultDir( file ) && File.Exists( file ) )
					{
						try
						{
							string key = file.ToLower();
							if( !assetFiles.Contains( key ) )
							{
								AssetInfo info = new AssetInfo( file );
								if( info != null )
								{
									assetFiles[info.AssetKey] = info;
									vaultFiles[info.VaultKey] = info;
									actualFile = Path.Combine( VaultLocation, info.VaultKey );
									if( !File.Exists( actualFile ) )
									{
										ImageVault.UsefulCopy( info.AssetFileName, actualFile );
									}
								}
							}
						}
						catch( System.Exception ex )
						{
							Trace.WriteLine( "Failed trying to add to the vault: " + file + " Message: " + ex.Message );
						}
					}
					else
					{
						Trace.WriteLine( file + " doesn't exist!" );
					}
				}
				if( !KeepingOrphans )
				{
					string[] orphans = this.Orphans;
					if( orphans != null && orphans.Length > 0 )
					{
						RemoveOrphans( orphans );
					}
				}
			}
			catch( System.Exception e )
			{
				Trace.WriteLine( e.Message );
			}

			// Cleared so that a later refresh needs a new list.
			todoList = null;	// free up some memory
			refreshing = false;
		}

		public bool BusyRefreshing
		{
			get
			{
				return refreshing;
			}
		}
		/// <summary>
		/// With 3 of 12 files done this gives 25. With no files it reports 100.
		/// </summary>
		public int PercentDone
		{
			get
			{
				if( totalFiles > 0 )
				{
					return( ( currentFile * 100 ) / totalFiles );
				}
				else
				{
					return 100;
				}
			}
		}
		public int CurrentFile
		{
			get
			{
				return currentFile;
			}
		}
		public int TotalFiles
		{
			get
			{
				return totalFiles;
			}
		}

		public int VaultFileCount
		{
			get
			{
				// While a refresh is running, the last cached count is returned instead of reading
				// vaultFiles.
				if( FinishedRefreshing )
				{
					// lock a little, just in case another thread is refreshing
					lock ( this )
					{
						if( lastVaultFileCount != vaultFiles.Count )
						{
							lastVaultFileCount = vaultFiles.Count;
						}
					}
				}

				return lastVaultFileCount;
			}
		}

		/// <summary>
		/// Background thread for the vault root monitoring process - try/catch
		/// </summary>
		private void backgroundVaultRefresher()
		{
			try
			{
				backgroundVaultRefresherWorker();  // worker thread
			}
			catch( System.Exception e )
			{
				Trace.WriteLine( "backgroundVaultRefresh: ", e.Message );
			}
			catch
			{
				Trace.WriteLine( "AH HA!   backgroundVaultRefresher() got an exception that is not based on the Exception base class!" );
			}
			FinishedRefreshing = true;
		}

		/// <summary>
		/// Returns false and starts nothing when fileList is null, the vault is inactive, or a
		/// refresh is still running.
		/// </summary>
		public bool RefreshVault( string[] fileList )
		{
			bool ret = false;
			lock ( this )
			{
				if( fileList != null && vaultIsActive && FinishedRefreshing )
				{
					// copy it into position
					FinishedRefreshing = false;
					todoList = fileList;
					Thread refresher = new Thread( new ThreadStart( backgroundVaultRefresher ) );
					refresher.IsBackground = true;
					refresher.Priority = ThreadPriority.BelowNormal;
					refresher.Start();
					ret = true;
				}
			}
			return ret;
		}
		#endregion
	}
}
