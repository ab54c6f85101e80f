/*
 * Saves and restores Image Vault preferences as a binary-serialized VaultPrefsData file in the
 * user's local app data folder. ReadFromFileorCreate loads that file if it exists. Otherwise it
 * tries a one-time migration from an isolated-storage copy. It falls back to defaults from
 * ImageVault.SetDefaultVaultSettings whenever loading fails or the stored version does not match,
 * and writes the file back after a migration or reset. Deserialization goes through a binder that
 * admits only this type. RetrieveAssignmentsFromImageVault copies the live ImageVault settings
 * into the fields so WriteToFile can save them.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using IXVEVO.CUE;
using IXVEVO.CUE.Utilities;

namespace IXVEVO.CUE.Gallery.ImageVault
{
	[Serializable]
	public class VaultPrefsData
	{
		/// <summary>
		/// A loaded version that differs from this one, for example 1, causes the file's data to be
		/// replaced by defaults stamped with 2.
		/// </summary>
		const int _CurrentVersion = 2;
		
		public int     _Version;
		public string  _VaultLocation;
		public bool    _RemoveDeleted;
		public bool    _ExcludeVideo;
		public bool    _ExcludeAudio;
		public int     _ImageVaultSetting;
		public bool    _CreateDigitalNegativesInfoBoxDoNotShow;
		public bool    _ImageVaultAlertNoSpaceInfoBoxDoNotShow;
		public bool    _ImageVaultAlertSpaceBelowMinInfoBoxDoNotShow;
		public bool    _RemovableNetworkDriveInfoBoxDoNotShow;
		public bool    _StorageReminderDoNotShow;
		public bool    _StorageReminderEnabled;
		public int		 _StorageReminderMinRemainingSpaceInMB;

		
	public VaultPrefsData()
	{
	}

	private sealed class VaultPrefsBinder : SerializationBinder
	{
		/// <summary>
		/// The assembly name is ignored, so only the full type name must match. Any other name
		/// throws, and both readers catch that and reset to defaults.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			if (typeName == typeof(VaultPrefsData).FullName)
				return typeof(VaultPrefsData);
			throw new SerializationException("Unexpected type in preferences data: " + typeName);
		}
	}

	/// <summary>
	/// Reads the older isolated-storage copy into tempData. If no .dat file exists or any step
	/// fails, needToResetToDefaults is set instead. The existence check accepts any .dat file but
	/// only VaultPrefs.dat is opened, so a store holding other .dat files ends in the catch.
	/// </summary>
	private void CheckIsoStorage(ref VaultPrefsData tempData, ref bool needToResetToDefaults)
	{
		IsolatedStorageFile isoStore = null;
		IsolatedStorageFileStream stream = null;
		try
		{
			isoStore = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
			string[] fileNames = isoStore.GetFileNames("*.dat");
			if (fileNames.Length > 0)
			{
				stream = new IsolatedStorageFileStream("VaultPrefs.dat", FileMode.Open, isoStore);
				IFormatter formatter = new BinaryFormatter();
				formatter.Binder = new VaultPrefsBinder();
				tempData = (VaultPrefsData)formatter.Deserialize(stream);
			}
			else
			{
				needToResetToDefaults = true;
			}
		}
		catch
		{
			needToResetToDefaults = true;
		}
		// The stream is closed first because the file is deleted just below.
		if (stream != null)
		{
			stream.Close();
			stream = null;
		}
		if (isoStore != null)
		{
			// The older copy is deleted after one read, so it is consulted at most once whether or
			// not it loaded. Only the file goes: the store (user and assembly) also holds My
			// Documents' preferences (MyDocsPrefsData).
			try
			{
				isoStore.DeleteFile("VaultPrefs.dat");
				isoStore.Dispose();
			}
			catch
			{
			}
			isoStore = null;
		}
	}

	/// <summary>
	/// _Version is copied too, so the version check in ReadFromFileorCreate sees the value stored
	/// in the loaded file.
	/// </summary>
	public void CopyData(VaultPrefsData prefsData)
	{
		_Version = prefsData._Version;
		_VaultLocation = prefsData._VaultLocation;
		_RemoveDeleted = prefsData._RemoveDeleted;
		_ExcludeVideo = prefsData._ExcludeVideo;
		_ExcludeAudio = prefsData._ExcludeAudio;
		_ImageVaultSetting = prefsData._ImageVaultSetting;
		_CreateDigitalNegativesInfoBoxDoNotShow = prefsData._CreateDigitalNegativesInfoBoxDoNotShow;
		_ImageVaultAlertNoSpaceInfoBoxDoNotShow = prefsData._ImageVaultAlertNoSpaceInfoBoxDoNotShow;
		_ImageVaultAlertSpaceBelowMinInfoBoxDoNotShow = prefsData._ImageVaultAlertSpaceBelowMinInfoBoxDoNotShow;
		_RemovableNetworkDriveInfoBoxDoNotShow = prefsData._RemovableNetworkDriveInfoBoxDoNotShow;
		_StorageReminderDoNotShow = prefsData._StorageReminderDoNotShow;
		_StorageReminderEnabled = prefsData._StorageReminderEnabled;
		_StorageReminderMinRemainingSpaceInMB = prefsData._StorageReminderMinRemainingSpaceInMB;
	}
	
	/// <summary>
	/// VaultSetting is stored as its int value, so the serialized data holds a plain integer rather
	/// than the enum.
	/// </summary>
	public void RetrieveAssignmentsFromImageVault()
	{
		_VaultLocation = ImageVault.VaultLocation;
		_RemoveDeleted = ImageVault.RemoveDeleted;
		_ExcludeVideo = ImageVault.ExcludeVideo;
		_ExcludeAudio = ImageVault.ExcludeAudio;
		_ImageVaultSetting = (int)ImageVault.VaultSetting;
		_CreateDigitalNegativesInfoBoxDoNotShow = ImageVault.CreateDigitalNegativesInfoBoxDoNotShow;
		_ImageVaultAlertNoSpaceInfoBoxDoNotShow = ImageVault.ImageVaultAlertNoSpaceInfoBoxDoNotShow;
		_ImageVaultAlertSpaceBelowMinInfoBoxDoNotShow = ImageVault.ImageVaultAlertSpaceBelowMinInfoBoxDoNotShow;
		_RemovableNetworkDriveInfoBoxDoNotShow = ImageVault.RemovableNetworkDriveInfoBoxDoNotShow;
		_StorageReminderDoNotShow = ImageVault.StorageReminderDoNotShow;
		_StorageReminderMinRemainingSpaceInMB = ImageVault.StorageReminderMinRemainingSpaceInMB;
	}

	public void ReadFromFileorCreate()
	{
		Stream stream = null;
		VaultPrefsData tempData = null;
		bool needToResetToDefaults = false;
		bool needToWriteLatestDataToFile = false;

		try
		{
			IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager cm = 
				new IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager();
			string appDir = cm.GetPath(IXVEVO.CUE.Utilities.InteropServices.ContextManager.MacroStrings.UserLocalAppDataDir);
			string fileName = Path.Combine(appDir, "VaultPrefs.dat");
			if (File.Exists(fileName))  // is the file there?
			{
				IFormatter formatter = new BinaryFormatter();
				formatter.Binder = new VaultPrefsBinder();
				stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);

				// pull off the data from the file on disk
				tempData = (VaultPrefsData)formatter.Deserialize(stream);
		   }
		   else 
		   {
				// Isolated storage is consulted only when the app-data file is missing. The file
				// is then written either way, so later starts read from disk.
				CheckIsoStorage(ref tempData, ref needToResetToDefaults);

				needToWriteLatestDataToFile = true;   
		   }

			// if pull off data or have something to pull off
			if (tempData != null)
			{
				CopyData(tempData);
			}

			// This also covers the case where nothing was loaded. On a new instance _Version is
			// still 0, which differs from 2, so defaults are applied.
			if (_Version != _CurrentVersion)
			{   
				needToResetToDefaults = true;
			}

		}
		catch (Exception)
		{
			// A corrupt file, a binder rejection or a failed path lookup all land here.
			needToResetToDefaults = true;
		}

		if (needToResetToDefaults)
		{
			needToWriteLatestDataToFile = true;

			// The defaults are built on a fresh instance and then copied in. Any field
			// SetDefaultVaultSettings leaves unset arrives as zero or null, which also clears
			// leftovers from a rejected file.
			VaultPrefsData tdata = new VaultPrefsData();
			ImageVault.SetDefaultVaultSettings(ref tdata);
			tdata._Version = _CurrentVersion;
			CopyData(tdata);
		}

		// The catch above does not close the read stream, so it is closed here. This must happen
		// before WriteToFile, which deletes and recreates the same file.
		if (stream != null)
		{
			stream.Close();
			stream = null;
		}

		if (needToWriteLatestDataToFile)
		{
			WriteToFile();
		}
	}

	public void WriteToFile()
	{
		Stream stream = null;
		IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager cm = 
			new IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager();
		string appDir = cm.GetPath(IXVEVO.CUE.Utilities.InteropServices.ContextManager.MacroStrings.UserLocalAppDataDir);
		string fileName = Path.Combine(appDir, "VaultPrefs.dat");
		// The old file is deleted before writing. Errors during writing are swallowed, and a
		// missing or partly written file is later handled by ReadFromFileorCreate's fallback to
		// defaults.
		if (File.Exists(fileName))
		{
			File.Delete(fileName);
		}
		try
		{
			IFormatter formatter = new BinaryFormatter();
			// create the file stream
			stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);

			// Serialize to the file stream
			formatter.Serialize(stream, this);
		}
		catch
		{
		}    

		if (stream != null)
			stream.Close();
		stream = null;
	}


	}
}
