using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using IXVEVO.CUE.Gallery.Asset;
using IM = IXVEVO.CUE.Gallery.ImageManager.ImageManager;

namespace IXVEVO.CUE.Gallery.ImageVault
{
	/// <summary>
	/// The digital negative of an asset: the untouched copy of the original that the vault keeps
	/// under a name made from the original's full path.
	/// </summary>
	public sealed class DigitalNegative
	{
		public enum RecoveringEventTypes : short
		{
			Starting = 0,
			AllDone
		}

		public delegate void RecoveringEventHandler( string[] fileNamePaths, RecoveringEventTypes eventType );

		/// <summary>
		/// Raised before and after originals are recovered from the vault.
		/// </summary>
		public static event RecoveringEventHandler Recovering;

		private static Thread _VacuumThread = null;

		/// <summary>
		/// The copies that were in the vault when the program started.
		/// </summary>
		private static Hashtable _NegativesAtStart = new Hashtable();

		static DigitalNegative()
		{
			try
			{
				foreach( string file in Directory.GetFiles( ImageVault.VaultLocation ) )
				{
					_NegativesAtStart[Path.GetFileName( file )] = null;
				}
			}
			catch( Exception e )
			{
				Trace.WriteLine( "DigitalNegative - the vault could not be read: " + e.Message );
			}
		}

		private DigitalNegative()
		{
		}

		/// <summary>
		/// The vault file name of an original: the CRC-32 of its lower-cased full path in hex, with
		/// the original's extension.
		/// </summary>
		public static string CalcDigitalNegativeFileName( string originalPath )
		{
			uint crc = 0xFFFFFFFF;
			foreach( byte b in Encoding.UTF8.GetBytes( originalPath.ToLower() ) )
			{
				crc ^= b;
				for( int bit = 0; bit < 8; bit++ )
				{
					crc = ( crc & 1 ) != 0 ? ( crc >> 1 ) ^ 0xEDB88320 : crc >> 1;
				}
			}
			return ( ~crc ).ToString( "x8" ) + Path.GetExtension( originalPath ).ToLower();
		}

		/// <summary>
		/// Full path of the original's copy in the vault, or empty when the vault has no record of it.
		/// </summary>
		public static string PathInVault( string fileNamePath )
		{
			return ImageVault.GetVaultFileNameOfAsset( fileNamePath );
		}

		/// <summary>
		/// Drops the original's record and deletes its copy in the vault.
		/// </summary>
		public static bool Delete( string fileNamePath )
		{
			return ImageVault.Remove( fileNamePath );
		}

		/// <summary>
		/// True when the copy was made since the program started, so an edit of the original may
		/// still be on its way.
		/// </summary>
		public static bool FreshlyCreated( string fileNamePath )
		{
			string negative = PathInVault( fileNamePath );
			return File.Exists( negative ) && !_NegativesAtStart.ContainsKey( Path.GetFileName( negative ) );
		}

		/// <summary>
		/// True when the original and its copy in the vault hold the same bytes.
		/// </summary>
		public static bool Same( string fileNamePath )
		{
			string negative = PathInVault( fileNamePath );
			if( !File.Exists( fileNamePath ) || !File.Exists( negative ) )
			{
				return false;
			}
			using( FileStream original = File.OpenRead( fileNamePath ), copy = File.OpenRead( negative ) )
			{
				if( original.Length != copy.Length )
				{
					return false;
				}
				int b;
				while( ( b = original.ReadByte() ) != -1 )
				{
					if( b != copy.ReadByte() )
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Deletes every copy in the vault and forgets their originals.
		/// </summary>
		public static void ClearNegativesList()
		{
			new ImageVault().Clear();
		}

		/// <summary>
		/// Starts copying every image of the catalog into the vault, in the background.
		/// </summary>
		public static void ReVacuum()
		{
			StopVacuum();
			_VacuumThread = new Thread( new ThreadStart( Vacuum ) );
			_VacuumThread.IsBackground = true;
			_VacuumThread.Priority = ThreadPriority.Lowest;
			_VacuumThread.Name = "DigitalNegative.Vacuum";
			_VacuumThread.Start();
		}

		/// <summary>
		/// Stops the copying that ReVacuum started, if it is still running.
		/// </summary>
		public static void StopVacuum()
		{
			Thread vacuum = _VacuumThread;
			_VacuumThread = null;
			if( vacuum != null && vacuum.IsAlive )
			{
				vacuum.Abort();
			}
		}

		private static void Vacuum()
		{
			try
			{
				string[] files = IM.GetList( IM.ImageTagRead.Pathname, IM.ImageTagExtended.All ) as string[];
				if( files == null )
				{
					return;
				}
				foreach( string file in files )
				{
					if( ( ImageVault.ExcludeVideo && AssetTypes.IsVideo( file ) ) || ( ImageVault.ExcludeAudio && AssetTypes.IsAudio( file ) ) )
					{
						continue;
					}
					ImageVault.Add( file );
				}
			}
			catch( ThreadAbortException )
			{
				Trace.WriteLine( "DigitalNegative.Vacuum stopped." );
			}
			catch( Exception e )
			{
				Trace.WriteLine( "DigitalNegative.Vacuum - exception: " + e.Message );
			}
		}

		public static void GenerateRecoveringEvent( string[] fileNamePaths, RecoveringEventTypes eventType )
		{
			if( Recovering != null )
			{
				Recovering( fileNamePaths, eventType );
			}
		}
	}
}
