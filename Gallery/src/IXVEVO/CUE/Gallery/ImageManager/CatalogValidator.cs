/*
 * Reconciles the image catalog with what is on disk for a folder, a single file or an album.
 * ValidateFolder uses the drive type and the unmanaged and excluded folder lists to decide where a
 * folder goes: into the catalog through ValidateFolderCatalog, or into a temporary collection
 * through ValidateFolderCollection. The catalog path reads four parallel per-folder lists from
 * ImageManager and merges them against the filtered, sorted file listing. It then sends
 * modifications, additions and deletions back through ImageManager. Per-file Added, Modified and
 * Deleted events fire as each path is classified, while the list events fire once at the end with
 * the paths gathered in instance lists that InitializeLists resets for every run. The validators
 * poll an AbortRequested flag between steps, and any check that finds it set clears it and returns
 * 0.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using IXVEVO.CUE.Gallery;
using IXVEVO.CUE.Gallery.HPODAlbumInfoHelper;
using IXVEVO.CUE.hpodai.interop;
using IXVEVO.CUE.ImageManager.ClientData.Interop;
using System.Globalization;
using System.Runtime.CompilerServices;
using IXVEVO.CUE.Gallery.Asset;
using System.IO.Compression;
using IXVEVO.CUE.Gallery.ImageManager;


namespace IXVEVO.CUE.Gallery.ImageManager
{
	public partial class CatalogValidator
	{
		// ImageData used in the ImageManager when using add operation - must be kept in sync with the ImageData in ImageManager as it is used for marshalling (across the interop boundary)
		private struct ImageData
		{
			public string fullName;
			/// <summary>
			/// Catalog image ID of the file; the sorted-list CreateHpodaiAssetList fills it from
			/// catalogImageIDs for modified files, and CreateHpodaiAsset copies it into the client
			/// data.
			/// </summary>
			public int imageID;
			public int length;
			public DateTime lastWriteTime;

			// we might be able to get a presentation date out of metadata - so it might be an exif date time originial
			public bool exifDateAvailable;
			/// <summary>
			/// Read only when exifDateAvailable is true; CreateHpodaiAsset then copies it into the
			/// presentation date. Nothing in this class sets the flag, so the assets built here for
			/// modified files keep it false.
			/// </summary>
			public DateTime exifDateTime;
		}

		// Operation for CatalogValidator.ValidateFolderCatalog
		public enum CreateOperation : short
		{
			/// <summary>
			/// SendImageAttributeLists acts only on Add, and the sorted-list CreateHpodaiAssetList
			/// acts only on Mod. Any other value is logged, when error logging is on, and the entry
			/// is skipped.
			/// </summary>
			Add,
			Mod,
			Del
		} ;

		// catalogListIndex is the index in the catalog lists, fileInfoIndex is the index in the folder's file list
		private struct IndexStorage
		{
			/// <summary>
			/// Points into all four catalog arrays (path, modification time, size, image ID), which
			/// share one row index. Entries built from the file listing hold notFound here. Entries
			/// built from an asset list hold the asset's 1-based index.
			/// </summary>
			public int catalogListIndex;
			/// <summary>
			/// Indexes the folder's FileInfo array. Entries built from catalog paths or asset lists
			/// hold notFound here. A name match in the merge carries both indexes, so the catalog
			/// values and the file on disk can be compared directly.
			/// </summary>
			public int fileInfoIndex;
		} ;

		/// <summary>
		/// ValidateAlbumID produces Unknown, AlbumMPVFileNotSetInDB, AlbumDeletedByUser,
		/// AlbumEmptyOrEmptiedByUser and AlbumOkay from this set.
		/// </summary>
		public enum ResultTypes : short
		{
			Unknown = 0,
			NothingDone = 1,
			AlbumOkay = 2,
			AlbumOkayNoMPV = 3,
			AlbumDeletedByUser = 4,
			AlbumEmptyOrEmptiedByUser = 5,
			AlbumMPVFileRefreshed = 6,
			AlbumMPVFileNotSetInDB = 7,
			AlbumMPVFileDateProblemInDB = 8,
			AlbumMPVFileAccessProblem = 9,
			AlbumAssetsExistInDB_MPVFileDeleted = 10
		};

		/// <summary>
		/// Marks the side of an IndexStorage that does not apply, because -1 can never be a valid
		/// array index.
		/// </summary>
		private const int notFound = -1;

		// SortedList items exist during a call to CatalogValidator.ValidateFolderCatalog and the class members are intended to be used after the call to facilitate communication bookkeeping
		private System.Collections.SortedList _add;
		/// <summary>
		/// Together with _add, these keep the last run's results for callers. _add and _mod are
		/// keyed by full path and hold IndexStorage values. _del holds catalog image IDs as boxed
		/// ints. The DeleteAll mode does not touch them.
		/// </summary>
		private System.Collections.SortedList _mod;
		private System.Collections.ArrayList _del;
		/// <summary>
		/// The FileInfo array whose positions IndexStorage.fileInfoIndex refers to. It is set to
		/// null when the folder listing fails.
		/// </summary>
		private FileInfo[] _filesInFolder;

		/// <summary>
		/// Copies of the ImageManager log switches, taken once in the static constructor and used
		/// by the static methods.
		/// </summary>
		private static bool _ErrorLogStatic;
		private static bool _DetailedLogStatic;
		#region Validate folder/file contents events and fields
		// ValidateEventHandler - delegate and events to handle sending back who is add,mod each file at a time

		public delegate void ValidateEventHandler(string fileNamePath);

		/// <summary>
		/// Each event's add and remove accessors are marked Synchronized, so subscription changes
		/// take a lock on this instance. Raising an event goes through GenerateValidateEvent, which
		/// discards any exception a handler throws.
		/// </summary>
		private ValidateEventHandler _ValidatedAdded;
		public event ValidateEventHandler Added
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this._ValidatedAdded += value;
			}
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this._ValidatedAdded -= value;
			}
		}
		private ValidateEventHandler _ValidatedModified;
		public event ValidateEventHandler Modified
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this._ValidatedModified += value;
			}
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this._ValidatedModified -= value;
			}
		}
		private ValidateEventHandler _ValidatedDeleted;
		public event ValidateEventHandler Deleted
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this._ValidatedDeleted += value;
			}
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this._ValidatedDeleted -= value;
			}
		}

		//
		// events and handling for after a whole list is validated
		//
		public delegate void ValidatedListEventHandler(string[] fileNamePathList);

		/// <summary>
		/// The list events are raised once at the end of ValidateFolderCatalog. Whether a handler
		/// is attached also decides whether AddToList records paths at all, so a handler attached
		/// partway through a run receives only the paths recorded after it was attached.
		/// </summary>
		private ValidatedListEventHandler _ValidatedListEventAdd;
		public event ValidatedListEventHandler AddedListAfterValidate
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this._ValidatedListEventAdd += value;
			}
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this._ValidatedListEventAdd -= value;
			}
		}
		private ValidatedListEventHandler _ValidatedListEventMod;
		public event ValidatedListEventHandler ModifiedListAfterValidate
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this._ValidatedListEventMod += value;
			}
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this._ValidatedListEventMod -= value;
			}
		}
		private ValidatedListEventHandler _ValidatedListEventDel;
		public event ValidatedListEventHandler DeletedListAfterValidate
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this._ValidatedListEventDel += value;
			}
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this._ValidatedListEventDel -= value;
			}
		}
		#endregion
		// defining lists of paths that have been add,mod,del'd through this validator - should not be affected by updating anyplace else in the system
		// so it should be past true or false as to whether the folder contains managed content or not
		// furthermore, we need to keep from adding folders that only contain unsupported files or empty files


		ArrayList _ListOfAdded;
		/// <summary>
		/// These lists collect the paths reported by the list events. InitializeLists creates them
		/// on first use and clears them on later runs, so one instance reuses the same lists.
		/// </summary>
		ArrayList _ListOfModified;
		ArrayList _ListOfDeleted;
		/// <summary>
		/// Chooses which of the three path lists AddToList appends to.
		/// </summary>
		private enum AddToListTypes : short
		{
			Added,
			Modified,
			Deleted
		};

		// GenerativeValidation*  item next to a name is a method that ends up calling that item - everything with none besides it is one that the method called

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static bool UseTemporaryCatalogCollection(string folderNamePath)
		{
			// Synchronized on a static method locks on the type, so concurrent callers run this
			// check one at a time. Only the root of the folder's path decides the drive type.
			DirectoryInfo dirInfo = new DirectoryInfo(folderNamePath);
			Util.DriveTypes driveType = Util.GetTypeOfDrive(dirInfo.Root.ToString());
			bool useTempCol;

			if (driveType == Util.DriveTypes.Unknown)
			{
				if (_ErrorLogStatic)
					Trace.WriteLine("UseTemporaryCatalogCollection: Unknown drive type: " + dirInfo.Root.ToString());
			}

			// Only a Fixed drive can keep its folders in the catalog. Every other listed type, and
			// any value outside the listed cases, sends the folder to the temporary collection.
			switch (driveType)
			{
				case Util.DriveTypes.Unknown:
				case Util.DriveTypes.NoRootDir:
				case Util.DriveTypes.Removable:
				case Util.DriveTypes.Remote:
				case Util.DriveTypes.CDROM:
				case Util.DriveTypes.RamDisk:
					useTempCol = true;
					break;
				case Util.DriveTypes.Fixed:
					useTempCol = false;
					break;
				default:
					useTempCol = true;
					break;
			}

			if (useTempCol)
				return useTempCol;


			// A folder on a fixed drive still uses the temporary collection when it is itself an
			// unmanaged folder (ExactMatch) or when an excluded folder's path appears inside its
			// path (Contains).
			string[] unmanagedFolders = ImageManager.GetUnmanagedFolders();
			string[] excludedFolders = ImageManager.GetExcludedFolders();

			bool isInList = false;
			// Example: with unmanaged "D:\Scans" and excluded "D:\Tmp", the folder "d:\scans"
			// matches exactly, "D:\Tmp\A" contains "d:\tmp\", and "D:\Pics" matches neither, so
			// only "D:\Pics" stays on the catalog.
			isInList = StringInList(unmanagedFolders, folderNamePath, StringListOperation.ExactMatch);
			if (!isInList)
				isInList = StringInList(excludedFolders, folderNamePath, StringListOperation.Contains);

			if (isInList)
				useTempCol = true;
			else
				useTempCol = false;

			return useTempCol;
		}

		const int _StringNotFound = -1;
		public enum StringListOperation : short
		{
			Contains,
			ExactMatch
		};

		/// <summary>
		/// Case-insensitive test of stringToTest against each entry, after both are lower-cased
		/// with the invariant culture and given a trailing directory separator. A null list or a
		/// null test string returns false, and the scan stops at the first match. Example with
		/// Contains: "C:\Temp" becomes "c:\temp\", and "C:\Temp\Pics" becomes "c:\temp\pics\",
		/// which contains it, so the result is true. "C:\Temporary" becomes "c:\temporary\", which
		/// does not contain it.
		/// </summary>
		public static bool StringInList(string[] stringList, string stringToTest, StringListOperation stringListOption)
		{
			bool retVal = false;

			if (stringList == null || stringToTest == null)
				return retVal;

			string stringListLower = null;
			string stringToTestLower = null;
			string dirSep = Path.DirectorySeparatorChar.ToString();
			int index;

			// Using lower case so that we use a case-insensitive search.
			try
			{
				stringToTestLower = stringToTest.ToLower(CultureInfo.InvariantCulture);
				// The trailing separator makes matches fall on whole folder names, so an entry for
				// "temp" does not match a folder named "temporary".
				if (!stringToTestLower.EndsWith(dirSep))
					stringToTestLower += dirSep;
			}
			catch (Exception e)
			{
				if (_ErrorLogStatic)
					Trace.WriteLine("CatalogValidator.stringInList: Exception thrown while processing stringToTest: " + stringToTest + " Match is assumed not found.  Message: " + e.Message);
				retVal = false;
				return retVal;
			}
			
			for (index = 0; index < stringList.Length; index++)
			{
				try
				{
					stringListLower = stringList[index].ToLower(CultureInfo.InvariantCulture);
					if (!stringListLower.EndsWith(dirSep))
						stringListLower += dirSep;
				}
				catch (Exception e)
				{
					if (_ErrorLogStatic)
						Trace.WriteLine("CatalogValidator.stringInList: Exception thrown while trying when to convert to lower. Message: " + e.Message);

					// An entry that cannot be lowered, such as a null element, is skipped and the
					// scan continues with the next one. It never ends the whole search.
					retVal = false;
					continue;
				}
				switch (stringListOption)
				{
					case StringListOperation.ExactMatch:
						try
						{
							if (stringListLower.Equals(stringToTestLower))
								retVal = true;
						}
						catch (Exception e)
						{
							if (_ErrorLogStatic)
								Trace.WriteLine("CatalogValidator.stringInList: Exception thrown while going through a list. Message: " + e.Message);

							retVal = false;
						}
						break;
					case StringListOperation.Contains:
						try
						{
							// Contains finds the entry anywhere in the tested path, not only at
							// its start, so "c:\a\" also matches "d:\x\c:\a\..." style strings
							// that embed it.
							if (stringToTestLower.IndexOf(stringListLower) != _StringNotFound)
								retVal = true;
						}
						catch (Exception e)
						{
							if (_ErrorLogStatic)
								Trace.WriteLine("CatalogValidator.stringInList: Exception thrown while going through a list. Message: " + e.Message);
							retVal = false;
						}
						break;
					default:
						retVal = false;
						break;
				}
				if (retVal == true)
					break;
			}
			return retVal;
		}

		/// <summary>
		/// Instance log switches are read from ImageManager when the object is constructed. Later
		/// changes to those settings reach only validators created afterwards.
		/// </summary>
		private bool _PerfLog = ImageManager.PerformanceLog;
		private bool _ErrorLog = ImageManager.ErrorLog;
		private bool _DetailedLog = ImageManager.DetailedLog;

		/// <summary>
		/// Runs once before the type is first used and fills the static log switches for the static
		/// methods.
		/// </summary>
		static CatalogValidator()
		{
			_ErrorLogStatic = ImageManager.ErrorLog;
			_DetailedLogStatic = ImageManager.DetailedLog;
			_ErrorLogStatic = ImageManager.ErrorLog;
		}

		/// <summary>
		/// The result fields start empty and are set only by validation runs.
		/// </summary>
		public CatalogValidator()
		{
			this._add = null;
			this._mod = null;
			this._del = null;
			this._filesInFolder = null;
		}

		/// <summary>
		/// Polled between steps of the validators. Each check that finds it true resets it to false
		/// and returns 0, so one request cancels at most the run in progress. Helpers that return
		/// early on it leave the flag set so their caller's check can see it.
		/// </summary>
		bool _AbortRequested=false;
		public bool AbortRequested
		{
			get
			{
				return (this._AbortRequested);
			}
			set
			{
				this._AbortRequested = value;
			}
		}
		/******************************************************************************
		* Method: GenerateValidateListEvent(ValidatedListEventHandler vleh, ArrayList fileNamePathList)

		* Description:  we need to invoke the callback function from here if the add or mod or del generators exist for lists

		* Parameters:
		*  vleh - what is to get called (add,mod,del) 
		*  fileNamePathList - list of matched files that were done and need collecting

		* Return Value:
		*  None

		* Notes:
		******************************************************************************/

		private void GenerateValidatedListEvent(ValidatedListEventHandler vleh, ArrayList fileNamePathList)
		{
			// A null or empty list raises nothing. The list is copied into a new string array
			// before the handler runs, and any exception the handler throws is discarded.
			if (vleh != null)
			{
				try
				{
					if (fileNamePathList != null && fileNamePathList.Count > 0)
					{
						string[] fileNames = new string[fileNamePathList.Count];
						fileNamePathList.CopyTo(fileNames, 0);
						vleh(fileNames);
					}
				}
				catch
				{
				}
			}
		}

		/******************************************************************************
		* Method: GenerateValidatedListEvents()

		* Description:  This function takes a generator function to do what with file name lists after a total validation
		* and post it to that method for the right Add/Mod/Del list based on existence of the delegate

		* Parameters:
		*  None 

		* Return Value:
		*  None

		* Notes:
		******************************************************************************/
		private void GenerateValidatedListEvents()
		{
			try
			{
				// Raised in the order Added, Deleted, Modified. Each call fires only if that event
				// has a subscriber.
				GenerateValidatedListEvent(_ValidatedListEventAdd, _ListOfAdded);
				GenerateValidatedListEvent(_ValidatedListEventDel, _ListOfDeleted);
				GenerateValidatedListEvent(_ValidatedListEventMod, _ListOfModified);
			}
			catch (Exception ex)
			{
				Trace.WriteLine("CatalogValidator.GenerateValidateedListEvents: exception thrown.  Message: " + ex.Message);
			}
		}

		/******************************************************************************
		* Method: GenerateValidateEvent

		* Description:  This function takes a generator function to do what with file name and parameters
		*  and posts it over to that method if it exists

		* Parameters:
		*  veh - validate event handler - what to do (Add/Mod/Del)
		*  fileNamePath - the matched file name with the path
		
		* Return Value:
		*  None

		* Notes:
		******************************************************************************/
		private void GenerateValidateEvent(ValidateEventHandler veh, string fileNamePath)
		{
			// Exceptions from handlers are discarded, so a failing subscriber cannot stop
			// validation.
			if (veh != null)
			{
				try
				{
					veh(fileNamePath);
				}
				catch
				{
				}
			}
		}


		/// <summary>
		/// Resets the three path lists at the start of ValidateFolderCatalog, so the list events
		/// report only that run's paths.
		/// </summary>
		void InitializeLists()
		{
			if (_ListOfAdded == null)
				_ListOfAdded = new ArrayList();
			else
				_ListOfAdded.Clear();

			if (_ListOfModified == null)
				_ListOfModified = new ArrayList();
			else
				_ListOfModified.Clear();

			if (_ListOfDeleted == null)
				_ListOfDeleted = new ArrayList();
			else
				_ListOfDeleted.Clear();
		}
		
		/// <summary>
		/// Records a path only when the matching list event has a subscriber, which keeps the lists
		/// empty when nobody will receive them. The lists must already exist, which InitializeLists
		/// ensures.
		/// </summary>
		private void AddToList(AddToListTypes listType, string fileNamePath)
		{
			switch (listType)
			{
				case (AddToListTypes.Added):
					if (_ValidatedListEventAdd != null)
						_ListOfAdded.Add(fileNamePath);
					break;
				case (AddToListTypes.Deleted):
					if (_ValidatedListEventDel != null)
						_ListOfDeleted.Add(fileNamePath);
					break;
				case (AddToListTypes.Modified):
					if (_ValidatedListEventMod != null)
						_ListOfModified.Add(fileNamePath);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Array form of AddToList with the same subscriber rule. DeleteAll uses it to record every
		/// catalog path of the folder in one call.
		/// </summary>
		private void AddToList(AddToListTypes listType, string[] fileNamePaths)
		{
			switch (listType)
			{
				case (AddToListTypes.Added):
					if (_ValidatedListEventAdd != null)
						_ListOfAdded.AddRange(fileNamePaths);
					break;
				case (AddToListTypes.Deleted):
					if (_ValidatedListEventDel != null)
						_ListOfDeleted.AddRange(fileNamePaths);
					break;
				case (AddToListTypes.Modified):
					if (_ValidatedListEventMod != null)
						_ListOfModified.AddRange(fileNamePaths);
					break;
				default:
					break;
			}
		}

		// *** GenerativeValidation
		public bool IsAssetModified(IClientData clientData, FileInfo fileInfo)
		{
			// Compares the dates first and then the sizes; a difference in either marks the asset
			// modified. The date comparison is left to Util.IsDateChanged in its OA-date
			// conversion mode.
			if (Util.IsDateChanged(clientData.FileModificationDate, fileInfo.LastWriteTime, Util.IsDateChangedComparisonMode.CompareWithOADateConversion))
				return true;
			if (clientData.FileSize != fileInfo.Length)
				return true;

			return false;
		}

		// *** GenerativeValidation
		public bool IsAssetModified(int fileSizeInCatalog, DateTime fileModificationDateTimeInCatalog, FileInfo fileInfo)
		{
			// Same test as the overload above, but takes the size and date straight from the
			// catalog arrays, which is how the merge in ValidateFolderCatalog checks name matches.
			// Example: catalog size 2048 and file size 2050 return true even when the dates agree.
			if (Util.IsDateChanged(fileModificationDateTimeInCatalog, fileInfo.LastWriteTime, Util.IsDateChangedComparisonMode.CompareWithOADateConversion))
				return true;
			if (fileSizeInCatalog != fileInfo.Length)
				return true;

			return false;
		}
		// private will be used by GenerativeValidation
		bool IsAssetModified(IClientData clientData, string fileNamePath)
		{
			// A file that no longer exists is reported as not modified, and the fact is logged.
			bool isModified = false;

			FileInfo fileInfo = new FileInfo(fileNamePath);
			if (!fileInfo.Exists)
			{
				if (_ErrorLog)
					Trace.WriteLine("CatalogValidator.isAssetModified: File " + fileNamePath + " does not exist.");
				return false;
			}

			isModified = IsAssetModified(clientData, fileInfo);
			return isModified;
		}

		// *** GenerativeValidation
		int UpdateCatalogWith_hpodaiAssetLists(IHPODAIAssetList hpodaiAssetListNew, IHPODAIAssetList hpodaiAssetListModified, IHPODAIAssetList hpodaiAssetListDeleted)
		{
			// Sends deletions first, then modifications, then additions; a null or empty list
			// skips its step. Any UpdateCatalog failure returns 0 at once, even when earlier steps
			// already reached the catalog. Otherwise the result is the sum of the three list
			// counts.
			int NumberOfUpdatedAssets = 0;
			int addedCount = 0;
			int deletedCount = 0;
			int modifiedCount = 0;
			long cvStart = 0;
			if (hpodaiAssetListDeleted != null)
			{
				cvStart = DateTime.Now.Ticks;
				if (hpodaiAssetListDeleted.Count > 0)
				{
					deletedCount = hpodaiAssetListDeleted.Count;
					try
					{
						ImageManager.UpdateCatalog(ImageManager.CatalogOperation.Delete, hpodaiAssetListDeleted);
					}
					catch (Exception e)
					{
						Trace.WriteLine("CatalogValidator.ValidateFolder: Fail to UpdateCatalog for Deleted Assets via ImgMgr. Message: " + e.Message);
						// Returning here leaves the modified and new lists unsent.
						return 0;
					}
				}
				if (_PerfLog)
					Trace.WriteLine("UpdateCatalogWith_hpodaiAssetLists call UpdateCatalog for deleting " + deletedCount + " assets. - time: " +
						(DateTime.Now.Ticks - cvStart) / TimeSpan.TicksPerMillisecond + " ms");
			}

			if (hpodaiAssetListModified != null)
			{
				if (hpodaiAssetListModified.Count > 0)
				{
					cvStart = DateTime.Now.Ticks;
					modifiedCount = hpodaiAssetListModified.Count;
					try
					{
						ImageManager.UpdateCatalog(ImageManager.CatalogOperation.Modify, hpodaiAssetListModified);
					}
					catch (Exception e)
					{
						Trace.WriteLine("CatalogValidator.ValidateFolder: Fail to UpdateCatalog for Modified Assets via ImgMgr. Message: " + e.Message);
						return 0;
					}
				}
				if (_PerfLog)
					Trace.WriteLine("UpdateCatalogWith_hpodaiAssetLists call UpdateCatalog for updating modified " + modifiedCount + " assets. - time: " +
						(DateTime.Now.Ticks - cvStart) / TimeSpan.TicksPerMillisecond + " ms");
			}

			if (hpodaiAssetListNew != null)
			{
				cvStart = DateTime.Now.Ticks;
				if (hpodaiAssetListNew.Count > 0)
				{
					addedCount = hpodaiAssetListNew.Count;
					try
					{
						ImageManager.UpdateCatalog(ImageManager.CatalogOperation.Add, hpodaiAssetListNew);
					}
					catch (Exception e)
					{
						Trace.WriteLine("CatalogValidator.ValidateFolder: Fail to UpdateCatalog for New Assets found via ImgMgr. Message: " + e.Message);
						return 0;
					}
				}
				if (_PerfLog)
					Trace.WriteLine("UpdateCatalogWith_hpodaiAssetLists call UpdateCatalog to add " + addedCount + " assets. - time: " +
						(DateTime.Now.Ticks - cvStart) / TimeSpan.TicksPerMillisecond + " ms");
			}

			// Example: 2 deleted, 3 modified and no new list gives 5.
			NumberOfUpdatedAssets = deletedCount + addedCount + modifiedCount;

			return NumberOfUpdatedAssets;
		}

		// GenerativeValidation*
		public int ValidateFolder(CatalogValidatorOperation operation, string folderName)
		{
			// Validates a folder in this order: choose catalog or temporary collection, read the
			// directory, reject hidden folders, then run the matching validator. Any exception in
			// these steps is logged and turned into a 0 result.
			bool useTempCol = false; 

			try
			{
				useTempCol = UseTemporaryCatalogCollection(folderName);
			}
			catch (Exception e)
			{
				Trace.WriteLine("ValidateFolder: Cannot determine catalog or temp collection for " + folderName + " Exception thrown.  Message: " + e.Message);
				return 0;
			}
			catch
			{
				Trace.WriteLine("ValidateFolder: Cannot determine catalog or temp collection for " + folderName + " Exception thrown but not a System.Exception.  No message.");
				return 0;
			}

			int NumOfUpdatedAssets = 0;
			DirectoryInfo dirInfo = null;
			try
			{
				dirInfo = new DirectoryInfo(folderName);
				// Refresh makes the attribute check below read current state rather than data
				// cached from an earlier query.
				dirInfo.Refresh();
			}
			catch (Exception e)
			{
				Trace.WriteLine("ValidateFolder: Cannot obtain directory info for " + folderName + " Exception thrown.  Message: " + e.Message);
				return 0;
			}
			catch
			{
				Trace.WriteLine("ValidateFolder: Cannot obtain directory info for " + folderName + " Exception thrown but not a System.Exception.  No message.");
				return 0;
			}

			try
			{
				bool isHiddenOrSpecial = false;
				// For a root such as "C:\", DirectoryInfo.Name equals Root.FullName, so drive
				// roots skip the hidden-attribute test and are never rejected here.
				if (!dirInfo.Name.Equals(dirInfo.Root.FullName))
					isHiddenOrSpecial = Util.AttributesSet(FileAttributes.Hidden, dirInfo.Attributes);
				if (isHiddenOrSpecial)
				{
					// A hidden folder that would use the catalog is also dropped from the managed
					// folder list. Either way nothing is validated.
					if (useTempCol == false)
						ImageManager.RemoveManagedFolder(folderName);

					return 0;
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine("ValidateFolder: Cannot determine if folder is hidden or not hidden for " + folderName + " Exception thrown.  Message: " + e.Message);
				return 0;
			}
			catch
			{
				Trace.WriteLine("ValidateFolder: Cannot determine if folder is hidden or not hidden for " + folderName + " Exception thrown but not a System.Exception.  No message.");
				return 0;
			}

			if (useTempCol == false)
			{
				try
				{
					NumOfUpdatedAssets = ValidateFolderCatalog(operation, folderName);
				}
				catch (Exception e)
				{
					Trace.WriteLine("Catalog.ValidatorFolder: Call to ValidateFolderCatalog fails.  Message: " + e.Message);
					return 0;
				}
				catch
				{
					Trace.WriteLine("Catalog.ValidatorFolder: Call to ValidateFolderCatalog fails - overall exception catch used - not a System.Exception.  No error message available.");
					return 0;
				}
			}
			else
			{
				// Background validation never fills a temporary collection, so it ends here with
				// 0.
				if (CatalogValidatorOperation.Background == operation)
					return 0;

				try
				{
					NumOfUpdatedAssets = ValidateFolderCollection(operation, folderName);
				}
				catch (Exception e)
				{
					Trace.WriteLine("Catalog.ValidatorFolder: Call to ValidateFolderCollection fails.  Message: " + e.Message);
					// The temporary collection for the folder is still made active after a
					// failure.
					ImageManager.SetTempCollectionActive(folderName);
					return 0;
				}
				catch
				{
					Trace.WriteLine("Catalog.ValidatorFolder: Call to ValidateFolderCollection fails - overall exception catch used - not a System.Exception.  No error message available.");
					ImageManager.SetTempCollectionActive(folderName);
					return 0;
				}
			}
			return NumOfUpdatedAssets;
		}

		// GenerativeValidation*
        public int ValidateFolderCatalog(CatalogValidatorOperation operation, string folderName)
        {
            // Reconciles the catalog rows of one folder with its files. It classifies each file as
            // added, modified or deleted and pushes the changes through ImageManager. The result
            // counts the assets sent; every abort or failed precondition returns 0.
            long cvStart;
            long cvTotalStart;


            int NumOfUpdatedAssets = 0;
            FileInfo[] filesInFolder;
            bool callUpdateCatalog = false;

            string[] catalogPathNames;
            DateTime[] catalogModTimes;
            int[] catalogFileSizes, catalogImageIDs;
            int numOfFilesInFolderOnSystem, numOfFilesInFolderFromCatalog;

            ValidateFolderOperationalModes validateFolderOperationalMode;

            cvTotalStart = DateTime.Now.Ticks;

            // Must run before any path is recorded, so the list events at the end carry only this
            // run's paths.
            InitializeLists();

            // pre-rendering
            if (_PerfLog)
                Trace.WriteLine("BEGIN - CatalogValidator.ValidateFolderCatalog: Timing Information for folder: " + folderName);


            cvStart = DateTime.Now.Ticks;
            if (_PerfLog)
                Trace.WriteLine("CatalogValidator.ValidateFolderCatalog: Timing Information for clearing image attributes: " +
                    (DateTime.Now.Ticks - cvStart) / TimeSpan.TicksPerMillisecond + " ms");

            cvStart = DateTime.Now.Ticks;
            try
            {
                // Called before the four catalog reads below. If it throws, validation ends with 0
                // before the folder is read.
                ImageManager.SetCatalogActive();
            }
            catch (Exception e)
            {
                Trace.WriteLine("Catalog.Validator exception in SetCatalogActive. Message: " + e.Message);
                return NumOfUpdatedAssets = 0; 
            } 
            if (_PerfLog)
                Trace.WriteLine("CatalogValidator.ValidateFolderCatalog - Time for SetCatalogActive: " + (DateTime.Now.Ticks - cvStart) / TimeSpan.TicksPerMillisecond + " ms");

            // Get directory information first
            // during directory access, give an error when folder does not exist
            filesInFolder = GetFilesFromFolder(folderName);
            // A missing or unreadable folder yields null from GetFilesFromFolder; the method then
            // clears _filesInFolder and stops with 0.
            if (filesInFolder == null)
            {
                _filesInFolder = null;
                return NumOfUpdatedAssets = 0;
            }

            _filesInFolder = filesInFolder;
            cvStart = DateTime.Now.Ticks;

            // Each abort check clears the flag and returns 0, so the lists read so far are dropped
            // and nothing is written to the catalog.
            if (_AbortRequested)
            {
                _AbortRequested=false;
                return 0;
            }

            // The four reads return parallel arrays for the folder, in which row i of each
            // describes the same image. IndexStorage.catalogListIndex depends on that alignment.
            catalogPathNames= (string[])ImageManager.GetListFromValue(ImageManager.ImageTagRead.Pathname, ImageManager.ImageTagSearch.Folder, folderName);

            if (_AbortRequested)
            {
                _AbortRequested=false;
                return 0;
            }

            catalogModTimes = (DateTime[])ImageManager.GetListFromValue(ImageManager.ImageTagRead.FileModTime, ImageManager.ImageTagSearch.Folder, folderName);

            if (_AbortRequested)
            {
                _AbortRequested=false;
                return 0;
            }

            catalogFileSizes = (int[])ImageManager.GetListFromValue(ImageManager.ImageTagRead.FileSize, ImageManager.ImageTagSearch.Folder, folderName);

            if (_AbortRequested)
            {
                _AbortRequested=false;
                return 0;
            }

            catalogImageIDs = (int[])ImageManager.GetListFromValue(ImageManager.ImageTagRead.ImageID, ImageManager.ImageTagSearch.Folder, folderName);

            if (_AbortRequested)
            {
                _AbortRequested=false;
                return 0;
            }

            if (_PerfLog)
                Trace.WriteLine("CatalogValidator.ValidateFolderCatalog call to ImageManager.GetListFromValue for path, filemodtime, filesize, imageID - time: " +
                    (DateTime.Now.Ticks - cvStart) / TimeSpan.TicksPerMillisecond + " ms" +
                    " Number of items in database: " +  catalogPathNames.Length );

            // Validate to make sure old catalog data is valid

            if (_ErrorLog)
            {
                if (catalogPathNames == null)
                    Trace.WriteLine("ValidateFolderCatalog: catalogPathNames is null; It should not be null.");
                if (catalogModTimes == null)
                    Trace.WriteLine("ValidateFolderCatalog: catalogModTimes is null; It should not be null.");
                if (catalogFileSizes == null)
                    Trace.WriteLine("ValidateFolderCatalog: catalogFileSizes is null; It should not be null.");
                if (catalogImageIDs == null)
                    Trace.WriteLine("ValidateFolderCatalog: catalogImageIDs is null; It should not be null.");
            }
            // Any missing list makes the rows impossible to line up, so the method stops before
            // comparing.
            if (catalogPathNames == null || catalogModTimes == null || catalogFileSizes == null || catalogImageIDs == null)
            {
                if (_ErrorLog)
                    Trace.WriteLine("ValidateFolderCatalog: One of the lists returned from ImageManager is null; Returning to caller - Abnormal operation.");

                return 0;
            }

            // The three comparisons together force all four lengths to be equal: paths equal mod
            // times, mod times equal sizes, and sizes equal IDs.
            if (catalogPathNames.Length != catalogModTimes.Length || catalogFileSizes.Length != catalogImageIDs.Length || catalogFileSizes.Length != catalogModTimes.Length)
            {
                if (_ErrorLog)
                {
                    Trace.WriteLine("ValidateFolderCatalog: catalogPathNames, catalogModTimes, catalogFileSizes, and catalogImageIDs are not of equal lengths: "
                        + catalogPathNames.Length + " vs " + catalogModTimes.Length + " vs " + catalogFileSizes.Length + " vs " + catalogImageIDs.Length
                        + " Returning to caller - Abnormal operation.");
                }

                return 0;
            }

            // These counts include hidden and unsupported files, because the mode is chosen before
            // any filtering.
            numOfFilesInFolderOnSystem = filesInFolder.Length;
            numOfFilesInFolderFromCatalog = catalogPathNames.Length;

            // This will check for a few possible cases that are further divided into possible actions later
            validateFolderOperationalMode = DetermineValidateFolderMode(numOfFilesInFolderOnSystem, numOfFilesInFolderFromCatalog);
            if (_AbortRequested)
            {
                _AbortRequested=false;
                return 0;
            }

            switch (validateFolderOperationalMode)
            {
                case (ValidateFolderOperationalModes.AddAll):
                    cvStart = DateTime.Now.Ticks;
                    // Only supported, non-hidden files reach the sorted list. A folder holding
                    // only unsupported files therefore adds nothing, and callUpdateCatalog stays
                    // false.
                    SortedList sortedList = CreateSortedList(filesInFolder);
                    if (_PerfLog)
                        Trace.WriteLine("CatalogValidator.ValidateFolderCatalog: Filtering and sorting supported files to add to catalog: " + sortedList.Count.ToString() +
                        " files - out of " + filesInFolder.Length.ToString() + " files total. - time: " +
                        (DateTime.Now.Ticks - cvStart) / TimeSpan.TicksPerMillisecond + " ms");

                    if (_AbortRequested)
                    {
                        _AbortRequested=false;
                        return 0;
                    }

                    _add = sortedList;
                    if (sortedList.Count > 0)
                    {
                        callUpdateCatalog = true;
                        cvStart = DateTime.Now.Ticks;
                        // The count comes from the sorted list, not from the return value of
                        // SendImageAttributeLists, so it counts files even when CreateImages
                        // reports failure.
                        SendImageAttributeLists(sortedList, filesInFolder, CreateOperation.Add);
                        NumOfUpdatedAssets = sortedList.Count;
                        if (_PerfLog)
                            Trace.WriteLine("CatalogValidator.ValidateFolderCatalog create asset list to add " + sortedList.Count + " assets  - time: " +
                                (DateTime.Now.Ticks - cvStart) / TimeSpan.TicksPerMillisecond + " ms");
                    }
                    else
                    {
                        callUpdateCatalog = false;
                    }
                    break;
                case (ValidateFolderOperationalModes.DeleteAll):
                    // The folder has no files at all, so every catalog row is deleted by ID
                    // without building any sorted list.
                    cvStart = DateTime.Now.Ticks;
                    // Every catalog row for the folder is deleted at once. Paths are reported to
                    // the per-file delete handlers and added to the deleted list.
                    if (catalogImageIDs != null && catalogImageIDs.Length > 0)
                    {
                        ImageManager.DeleteImages(catalogImageIDs);
                        if (_PerfLog)
                            Trace.WriteLine("CatalogValidator.ValidateFolderCatalog UpdateCatalog Delete # of items " + catalogImageIDs.Length + " - time: " +
                                (DateTime.Now.Ticks - cvStart) / TimeSpan.TicksPerMillisecond + " ms");

                        NumOfUpdatedAssets = catalogImageIDs.Length;
                        // Send a file name event for each file that is getting deleted (so updmgr can get notified)  
                        // and also add it to a list and let the list be generated on the return - at much the same time for whoom is using the API
                        if (_ValidatedDeleted != null)
                        {
                            // The rows are already deleted at this point, so an abort during the
                            // event loop returns 0 without undoing the deletion.
                            for (int index = 0; index < catalogImageIDs.Length; index++)
                            {
                                if (_AbortRequested)
                                {
                                    _AbortRequested=false;
                                    return 0;
                                }
                                GenerateValidateEvent(_ValidatedDeleted, catalogPathNames[index]);
                            }
                        }
                        // do this in one big swoop
                        AddToList(AddToListTypes.Deleted, catalogPathNames);
                    }
                    else
                        NumOfUpdatedAssets = 0;

                    callUpdateCatalog = false;
                    // The folder leaves the managed list even when it had no IDs to delete.
                    ImageManager.RemoveManagedFolder(folderName);
                    break;
                case (ValidateFolderOperationalModes.AddModDel):
                    //  First, sorted lists need built - then the next step to see which ones are add/mod/del'd
                    bool validate = true;
                    int indexImageManagerArrays=0, indexFilesInFolder=0;

                    // Build the list(s)
                    cvStart = DateTime.Now.Ticks;
                    // Duplicate catalog paths are dropped by CreateSortedList, so only the first
                    // row for a path takes part in the merge.
                    SortedList sortedListImageManager = CreateSortedList(catalogPathNames);
                    if (_PerfLog)
                        Trace.WriteLine("CatalogValidator.ValidateFolderCatalog: Creating sorted list for filenames from the catalog - time: " +
                        (DateTime.Now.Ticks - cvStart) / TimeSpan.TicksPerMillisecond + " ms");

                    if (_AbortRequested)
                    {
                        _AbortRequested=false;
                        return 0;
                    }

                    cvStart = DateTime.Now.Ticks;
                    SortedList sortedListFilesInFolder = CreateSortedList(filesInFolder);
                    if (_PerfLog)
                        Trace.WriteLine("CatalogValidator.ValidateFolderCatalog: Creating sorted list for filenames from the file system - time: " +
                        (DateTime.Now.Ticks - cvStart) / TimeSpan.TicksPerMillisecond + " ms");

                    if (_AbortRequested)
                    {
                        _AbortRequested=false;
                        return 0;
                    }

                    // Hidden files and unsupported files will create a sorted list with count = 0 - and that is okay, so we need to set mode to just skip doing an add,del,mod for unsupported files
                    if (sortedListFilesInFolder.Count == 0)
                    {
                        // No visible supported file remains, so the merge loop is skipped. The
                        // tail code below then sees every catalog entry as unprocessed and deletes
                        // them all.
                        validate = false;  // still okay just need to not validate
                        if (_DetailedLog)
                            Trace.WriteLine("CatalogValidator.ValidateFolderCatalog: All files in the folder are unsupported or hidden - folder: " + folderName);
                    }

                    // Do the adds, deletes, and mods
                    cvStart = DateTime.Now.Ticks;

                    // add and mod map path to IndexStorage, while del collects catalog image IDs
                    // ready for DeleteImages.
                    SortedList add = new SortedList();
                    SortedList mod = new SortedList();
                    IndexStorage indexStorage;

                    ArrayList del = new ArrayList();
                    if (_PerfLog)
                        Trace.WriteLine("CatalogValidator.ValidateFolderCatalog Instantiating 3 lists for add, mod, del - time: " +
                        (DateTime.Now.Ticks - cvStart) / TimeSpan.TicksPerMillisecond + " ms");

                    cvStart = DateTime.Now.Ticks;

                    // Example: catalog {a, c} and folder {a, b, d}. The pair a/a matches and goes
                    // to mod. Then b sorts before c, so b goes to add. Then d sorts after c, so c
                    // goes to del. The catalog side is now used up; the tail adds d, giving add
                    // {b, d}, mod {a}, del {c}.
                    while (validate)
                    {
                        if (_AbortRequested)
                        {
                            _AbortRequested=false;
                            return 0;
                        }

                        // Both GetKey calls need indexes below Count. The exit test at the end of
                        // each pass keeps them in range.
                        string sortedListImageManagerFileName = (string)sortedListImageManager.GetKey(indexImageManagerArrays);
                        string sortedListFilesInFolderFileName = (string)sortedListFilesInFolder.GetKey(indexFilesInFolder);
                        // The comparison ignores case under the invariant culture, so "A.JPG" on
                        // disk and "a.jpg" in the catalog count as the same file.
                        int compareResult = string.Compare(sortedListFilesInFolderFileName, sortedListImageManagerFileName, true, CultureInfo.InvariantCulture);
                        // With detailed logging, each mismatched pair is printed character by
                        // character with numeric codes. Names that look equal but differ in a
                        // character show up in this output.
                        if (_DetailedLog && compareResult != 0)
                        {
                            Trace.WriteLine("ImageManager.ValidateFolderCatalog: START - printing character values. ");
                            try
                            {

                                char[] charArray1 = sortedListFilesInFolderFileName.ToCharArray();
                                char[] charArray2 = sortedListImageManagerFileName.ToCharArray();
                                Trace.Write("FileName retrieved through DirectoryInfo.GetFiles:");
                                for (int i1 = 0; i1 < sortedListFilesInFolderFileName.Length; i1++)
                                    Trace.Write(" " + sortedListFilesInFolderFileName[i1] + "-" + (int)charArray1[i1]);
                                Trace.WriteLine("");
                                Trace.Write("FileName retrieved from ImageManager:");
                                for (int i1 = 0; i1 < sortedListImageManagerFileName.Length; i1++)
                                    Trace.Write(" " + charArray2[i1] + "-" + (int)charArray2[i1]);
                                Trace.WriteLine("");
                            }
                            catch
                            {
                                Trace.WriteLine("Exception caught while printing out character values.");
                            }
                            Trace.WriteLine("ImageManager.ValidateFolderCatalog: STOP - printing character values. ");
                        }
                        if (compareResult < 0) // ImageManager file is behind the sorted list file (need to report that there is an add)
                        {
                            // The file name sorts before the current catalog name, so no catalog
                            // row has it. The entry keeps its folder-side IndexStorage, with
                            // catalogListIndex set to notFound.
                            add.Add(sortedListFilesInFolderFileName, sortedListFilesInFolder.GetByIndex(indexFilesInFolder));
                            indexFilesInFolder++;
                        }
                        else if (compareResult == 0) // The names are the same, so now see if it is a mod or nothing. 
                        {
                            IndexStorage catalogEntry;
                            catalogEntry = (IndexStorage)sortedListImageManager.GetByIndex(indexImageManagerArrays);
                            IndexStorage folderEntry;
                            folderEntry = (IndexStorage)sortedListFilesInFolder.GetByIndex(indexFilesInFolder);
                            // A name match holds the file's listing index and the catalog row
                            // together. The modification check below needs both.
                            indexStorage.fileInfoIndex = folderEntry.fileInfoIndex;
                            indexStorage.catalogListIndex = catalogEntry.catalogListIndex;
                            mod.Add(sortedListImageManagerFileName, indexStorage);
                            // this determines the match, so move both along
                            indexFilesInFolder++;
                            indexImageManagerArrays++;
                        }
                        else
                        {
                            IndexStorage catalogEntry;
                            catalogEntry = (IndexStorage)sortedListImageManager.GetByIndex(indexImageManagerArrays);
                            // The catalog name sorts before the current file name, so the file is
                            // gone. The Deleted event and the list entry go out now, before
                            // DeleteImages actually removes the row later.
                            del.Add(catalogImageIDs[catalogEntry.catalogListIndex]);
                            indexImageManagerArrays++;
                            GenerateValidateEvent(_ValidatedDeleted, catalogPathNames[catalogEntry.catalogListIndex]);
                            AddToList(AddToListTypes.Deleted, catalogPathNames[catalogEntry.catalogListIndex]);
                        }

                        // The loop ends as soon as either side runs out; the leftover entries of
                        // the other side are handled below.
                        if (indexFilesInFolder >= sortedListFilesInFolder.Count || indexImageManagerArrays >= sortedListImageManager.Count)
                            validate = false;
                    }

                    // to cover the case when one of the lists has more entries than the others - to process the rest

                    if (indexImageManagerArrays < sortedListImageManager.Count)
                    {
                        // the remain have been deleted, not included in the folder anymore
                        validate = false;
                        // Leftover catalog entries have no file. indexImageManagerArrays advances
                        // in step with i1, so each pass reads the next remaining row.
                        for (int i1 = indexImageManagerArrays; i1 < sortedListImageManager.Count; i1++)
                        {
                            IndexStorage catalogEntry;
                            catalogEntry = (IndexStorage)sortedListImageManager.GetByIndex(indexImageManagerArrays);
                            del.Add(catalogImageIDs[catalogEntry.catalogListIndex]);
                            indexImageManagerArrays++;
                            GenerateValidateEvent(_ValidatedDeleted, catalogPathNames[catalogEntry.catalogListIndex]);
                            AddToList(AddToListTypes.Deleted, catalogPathNames[catalogEntry.catalogListIndex]);
                        }
                    }
                    else if (indexFilesInFolder < sortedListFilesInFolder.Count)
                    {
                        // the remaining are added, but need to insert them in the sorted list and maintain the sort
                        validate = false;
						// Leftover files have no catalog row. Because add is a SortedList, each
						// one lands in key order regardless of when it is inserted.
						for (int i1 = indexFilesInFolder; i1 < sortedListFilesInFolder.Count; i1++)
						{
							// now insert at the right position into the file sorted add list
							string sortFileName = (string)sortedListFilesInFolder.GetKey(i1);
							add.Add(sortFileName, sortedListFilesInFolder.GetByIndex(i1));
						}
					}

                    if (_PerfLog)
                        Trace.WriteLine("CatalogValidator.ValidateFolderCatalog found add " + add.Count + ", del " + del.Count + ", modifed (to be checked) " + mod.Count +
                        " - time: " +
                        (DateTime.Now.Ticks - cvStart) / TimeSpan.TicksPerMillisecond + " ms");

                    // now check to see if the mods need to be done (are they really different or not?)
                    cvStart = DateTime.Now.Ticks;
                    // mod so far holds every name match. This pass keeps only files whose size or
                    // date differs from the catalog.
                    System.Collections.ArrayList notActuallyModified = new ArrayList();
                    for (int i1 = 0; i1 < mod.Count; i1++)
                    {
                        if (_AbortRequested)
                        {
                            _AbortRequested=false;
                            return 0;
                        }
                        indexStorage = (IndexStorage)mod.GetByIndex(i1);
                        // Example: catalog size 2048 with the same date as the file, and a file of
                        // 2048 bytes, is unchanged, so its key is queued for removal from mod.
                        if (!IsAssetModified(catalogFileSizes[indexStorage.catalogListIndex], catalogModTimes[indexStorage.catalogListIndex], filesInFolder[indexStorage.fileInfoIndex]))
                            notActuallyModified.Add(mod.GetKey(i1)); // this is the list of keys to remove from mod that are not actually needing to be modified
                    }
                    if (_PerfLog)
                        Trace.WriteLine("CatalogValidator.ValidateFolderCatalog Find unchanged assets - unchanged: " + notActuallyModified.Count + " changed: " + (mod.Count - notActuallyModified.Count) + " - time: " +
                        (DateTime.Now.Ticks - cvStart) / TimeSpan.TicksPerMillisecond + " ms");

                    cvStart = DateTime.Now.Ticks;
                    // proceed to fix mod to only include static assets that need to be updated - and remove the ones that actually have already been updated from the sortedlist
                    if (mod.Count == notActuallyModified.Count)
                    {
                        // This also covers the case of no name matches at all (0 == 0). No
                        // modification is sent, and _mod ends up empty.
                        mod.Clear();
                        _mod = mod;
                        if (_PerfLog)
                            Trace.WriteLine("CatalogValidator.ValidateFolderCatalog: Nothing was modified or needed updating - skipping: " + notActuallyModified.Count + " unchanged assets - time: " +
                        (DateTime.Now.Ticks - cvStart) / TimeSpan.TicksPerMillisecond + " ms");
                    }
                    else
                    {
                        for (int index1 = 0; index1 < notActuallyModified.Count; index1++)
                        {
                            if (_AbortRequested)
                            {
                                _AbortRequested=false;
                                return 0;
                            }
                            // Keys are removed after the scan rather than during it, so the
                            // positions used by GetByIndex stay valid while scanning.
                            mod.Remove((string)notActuallyModified[index1]);
                        }
                        if (_PerfLog)
                            Trace.WriteLine("CatalogValidator.ValidateFolderCatalog: Remove " + notActuallyModified.Count + " unchanged assets - time: " +
                        (DateTime.Now.Ticks - cvStart) / TimeSpan.TicksPerMillisecond + " ms");

                        IHPODAIAssetList hpodaiAssetListModified = null;
                        _mod = mod;
                        if (mod.Count > 0)
                        {
                            cvStart = DateTime.Now.Ticks;
                            // The asset list carries each file's catalog image ID, and building it
                            // fires the Modified events.
                            hpodaiAssetListModified = CreateHpodaiAssetList(mod, filesInFolder, catalogImageIDs, CreateOperation.Mod);
                            if (_PerfLog)
                                Trace.WriteLine("CatalogValidator.ValidateFolderCatalog create asset list to modify " + hpodaiAssetListModified.Count + " assets - time: " +
                                    (DateTime.Now.Ticks - cvStart) / TimeSpan.TicksPerMillisecond + " ms");
                            if (_DetailedLog)
                            {
                                for (int index1 = 0; index1 < mod.Count; index1++)
                                {
                                    indexStorage = (IndexStorage)mod.GetByIndex(index1);
                                    Trace.WriteLine("CatalogValidator.ValidateFolderCatalog: asset being updated due to modification: " + filesInFolder[indexStorage.fileInfoIndex].FullName);
                                    Trace.WriteLine("                                        date from db: " + catalogModTimes[indexStorage.catalogListIndex] + " vs date from OS: " + filesInFolder[indexStorage.fileInfoIndex].LastWriteTime);
                                    Trace.WriteLine("                                        file size from db: " + catalogFileSizes[indexStorage.catalogListIndex] + " vs file size from OS: " + filesInFolder[indexStorage.fileInfoIndex].Length);
                                }
                            }
                        }
                        if (_AbortRequested)
                        {
                            _AbortRequested=false;
                            return 0;
                        }
                        // Adds the count that UpdateCatalogWith_hpodaiAssetLists reports, which is
                        // 0 if the catalog update threw.
                        NumOfUpdatedAssets += UpdateCatalogWith_hpodaiAssetLists(null, hpodaiAssetListModified, null);
                    }

                    _add = add;
                    if (add.Count > 0)
                    {
                        cvStart = DateTime.Now.Ticks;
                        if (_AbortRequested)
                        {
                            _AbortRequested=false;
                            return 0;
                        }
                        // The Added events fire inside SendImageAttributeLists, and the count
                        // grows by add.Count whatever CreateImages reports.
                        SendImageAttributeLists(add, filesInFolder, CreateOperation.Add);
                        NumOfUpdatedAssets += add.Count;
                        if (_PerfLog)
                            Trace.WriteLine("CatalogValidator.ValidateFolderCatalog create asset list to add " + add.Count + " assets  - time: " +
                                (DateTime.Now.Ticks - cvStart) / TimeSpan.TicksPerMillisecond + " ms");
                    }

                    _del = del;
                    if (del != null && del.Count > 0)
                    {
                        //need to convert to an int array for the delete cause it can't take an ArrayList as a parameter by automation contraints - and dword SafeArrays not available with old VB
                        try
                        {
                            // DeleteImages takes an int array, so the boxed IDs are copied out one
                            // by one. An abort midway returns 0 before anything is deleted.
                            int[] safeDel = new int[del.Count];
                            for (indexFilesInFolder = 0; indexFilesInFolder < del.Count; indexFilesInFolder++)
                            {
                                if (_AbortRequested)
                                {
                                    _AbortRequested=false;
                                    return 0;
                                }
                                safeDel[indexFilesInFolder] = (int)del[indexFilesInFolder];
                            }
                            ImageManager.DeleteImages(safeDel);

                            NumOfUpdatedAssets += (del == null) ? 0 : del.Count;
                        }
                        catch (Exception e)
                        {
                            Trace.WriteLine("ImageManager.ValidateFolderCatalog fails to create an array of IDs. Message: ", e.Message);
                        }

                    }

                    // Example: 3 catalog rows and a folder holding only 2 unsupported files gives
                    // del = 3 and add = 0. The folder is then treated as empty and removed from
                    // the managed folders.
                    if (del.Count == catalogPathNames.Length && add.Count == 0)  // all were deleted so, this managed folder is effectively empty and does not need to be tabulated anymore in the database itself
                    {
                        callUpdateCatalog = false;
                        ImageManager.RemoveManagedFolder(folderName);
                    }
                    else
                    {
                        callUpdateCatalog = true;
                    }

                    break;
                case (ValidateFolderOperationalModes.Error):
                case (ValidateFolderOperationalModes.DoNothing):
                    // Error and DoNothing change nothing. With empty folder and empty catalog,
                    // only the list events at the end still run.
                    NumOfUpdatedAssets = 0;
                    callUpdateCatalog = false;
                    break;
            }   // switch (validateFolderOperationalMode)


            // Put the folder in the managed catalog only for foreground!!! and only if there are indexed new files
            if (CatalogValidatorOperation.Foreground == operation)
            {
                // Only a foreground run adds the folder to the managed list, and only when this
                // run pushed at least one change.
                if (callUpdateCatalog && NumOfUpdatedAssets > 0)
                    ImageManager.AddManagedFolder(folderName);
            }

            // Reached only on the normal exit, so an aborted or failed run raises no list events.
            GenerateValidatedListEvents();

            if (_PerfLog)
                Trace.WriteLine("END - CatalogValidator.ValidateFolderCatalog: Timing Information - total spent: " +
                    (DateTime.Now.Ticks - cvTotalStart) / TimeSpan.TicksPerMillisecond + " ms");

            return NumOfUpdatedAssets;
        }

        

        #region FileInfo[] helper functions
        // *** GenerativeValidation

        public System.Collections.SortedList CreateSortedList(string[] pathNames)
        {
            long vStart = DateTime.Now.Ticks;
            // Keys the catalog paths with SortedList's default comparer, each value pointing back
            // to its row. SortedList.Add throws on a duplicate or null key; that entry is logged
            // and skipped, so the first occurrence of a path wins.
            SortedList sortedList = new SortedList();
            IndexStorage indexStorage;
            for (int index = 0; index < pathNames.Length; index++)
            {
                indexStorage.fileInfoIndex = CatalogValidator.notFound;
                indexStorage.catalogListIndex = index;
                try
                {
                    sortedList.Add(pathNames[index], indexStorage);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("public System.Collections.SortedList CreateSortedList (string [] pathNames): sortedList.Add throws an exception when adding: " + pathNames[index] + " Message: " + ex.Message);
                }
                catch
                {
                    Trace.WriteLine("public System.Collections.SortedList CreateSortedList (string [] pathNames): sortedList.Add throws an exception when adding: " + pathNames[index] + " No exception message - not a system.exception.");
                }
            } // for index

            return sortedList;
        }

        // *** GenerativeValidation
        public System.Collections.SortedList CreateSortedList(FileInfo[] files)
        {
            long vStart = DateTime.Now.Ticks;
            SortedList sortedList = new SortedList();
            IndexStorage indexStorage;
            for (int index = 0; index < files.Length; index++)
            {
                // On abort the partial list is returned and the flag stays set, so the caller's
                // next check ends the run.
                if (_AbortRequested)
                    return sortedList;

                // Only files of a supported type without the Hidden attribute are keyed; every
                // other file is left out of the merge and of any add.
                if (AssetTypes.IsSupportedType(files[index].Extension)
                    && !Util.AttributesSet(FileAttributes.Hidden, files[index].Attributes))
                {
                    indexStorage.fileInfoIndex = index;
                    indexStorage.catalogListIndex = CatalogValidator.notFound;  // means it is not from the database
                    try
                    {
                        // Keys are full paths, so the catalog paths they are compared with must
                        // also be full paths for names to line up.
                        sortedList.Add(files[index].FullName, indexStorage);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("public System.Collections.SortedList CreateSortedList (FileInfo [] files): sortedList.Add throws an exception when adding: " +
                            files[index].FullName + " into sorted list. Message: " + ex.Message);
                    }
                    catch
                    {
                        Trace.WriteLine("CreateSortedList (FileInfo [] files) throws exception. No exception message - not a system.exception.");
                    }
                } // if supported type

            } // for index

            return sortedList;
        }
        // *** GenerativeValidation

        // Extracts the filenames from an asset list as a SortedList
        public System.Collections.SortedList CreateSortedList(IHPODAIAssetList assetList)
        {
            long vStart = DateTime.Now.Ticks;
            SortedList sortedList = new SortedList();
            IndexStorage indexStorage;
			IHPODAIStillAudio currentAsset=null;
            // The asset list is indexed from 1, and that 1-based index is what catalogListIndex
            // stores for these entries.
            for (int index = 1; index <= assetList.Count; index++)
            {
                if (_AbortRequested)
                    return sortedList;

                currentAsset = (IHPODAIStillAudio)assetList[index];
                indexStorage.fileInfoIndex = CatalogValidator.notFound;
                indexStorage.catalogListIndex = index;
                try
                {
					sortedList.Add(currentAsset.StillSourceFile, indexStorage);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("public System.Collections.SortedList CreateSortedList  sortedList.Add throws an exception when adding: " +
						currentAsset.StillSourceFile + " into sorted list. Message: " + ex.Message);
                }
                catch
                {
                    Trace.WriteLine("CreateSortedList (IXVEVO.CUE.hpodai.interop.IHPODAIAssetList assetList) throws an exception. No exception message - not a system.exception.");
                }

            } // for index

            return sortedList;
        }
        #endregion

        // 3 - always add so that the design is to clear out the whole structure first and then add anything found to the structure
        // *** GenerativeValidation
        public IHPODAIAssetList CreateHpodaiAssetList(ArrayList files)
        {
            // Each element must be a boxed ImageData. Any other element throws
            // InvalidCastException, which is logged and skipped while the loop goes on.
            HPODAlbumInfoClass albumInfo = new HPODAlbumInfoClass();
            IHPODAIAssetList hpodaiAssetListNew = (IHPODAIAssetList)albumInfo.ForegroundAssetList;
            IHPODAIBase currentAsset = null;
            for (int index = 0; index < files.Count; index++)
            {
                if (_AbortRequested)
                    return hpodaiAssetListNew;

                try
                {
                    ImageData imageData = (ImageData)files[index];
                    currentAsset = CreateHpodaiAsset(imageData);
                    // Quite often the GUID might be the same in the case of duplicate files or duplicate IDs on asset objects
					hpodaiAssetListNew.Add(currentAsset);
                    // The Added event and list entry follow a successful Add to the asset list, so
                    // a failed Add reports nothing for that file.
                    GenerateValidateEvent(_ValidatedAdded, imageData.fullName);
                    AddToList(AddToListTypes.Added, imageData.fullName);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("CreateHpodaiAssetList: hpodaiAssetListNew.Add fails - throws exception. Message: " + ex.Message);
                }
                catch
                {
                    Trace.WriteLine("CreateHpodaiAssetList: hpodaiAssetListNew.Add fails - throws exception. Not system.exception - no Message");
                }

            }

            return hpodaiAssetListNew;
        }
        // 3 - the assets of the files of a sorted list; a modified file's asset carries its catalog image ID
        public IHPODAIAssetList CreateHpodaiAssetList(System.Collections.SortedList sortedFiles, FileInfo[] filesInFolder, int[] catalogImageIDs, CreateOperation operation)
        {
            HPODAlbumInfoClass albumInfo = new HPODAlbumInfoClass();
            IHPODAIAssetList hpodaiAssetListNew = (IHPODAIAssetList)albumInfo.ForegroundAssetList;
            for (int index = 0; index < sortedFiles.Count; index++)
            {
                if (_AbortRequested)
                    return hpodaiAssetListNew;

                try
                {
                    IndexStorage tempQueue = (IndexStorage)sortedFiles.GetByIndex(index);
                    // Only Mod is supported; any other operation logs and skips every entry, which
                    // returns an empty list.
                    if (operation != CreateOperation.Mod)
                    {
                        if (_ErrorLog)
                            Trace.WriteLine("CatalogValidator.CreateHpodaiAssetList: Passing in an operation other than CreateOperation.Mod - not supported.");
                        continue;
                    }
                    ImageData imageData = new ImageData();
                    // A Mod entry must carry both indexes: the file index for current size and
                    // date, and the catalog index for the existing image ID.
                    imageData.fullName = filesInFolder[tempQueue.fileInfoIndex].FullName;
                    imageData.imageID = catalogImageIDs[tempQueue.catalogListIndex];
                    imageData.length = (int)filesInFolder[tempQueue.fileInfoIndex].Length;
                    imageData.lastWriteTime = filesInFolder[tempQueue.fileInfoIndex].LastWriteTime;
                    hpodaiAssetListNew.Add(CreateHpodaiAsset(imageData));
                    GenerateValidateEvent(_ValidatedModified, imageData.fullName);
                    AddToList(AddToListTypes.Modified, imageData.fullName);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("CreateHpodaiAssetList: hpodaiAssetListNew.Add fails - throws exception. Message: " + ex.Message);
                }
            }

            return hpodaiAssetListNew;
        }
        // 3
        private int SendImageAttributeLists(System.Collections.SortedList sortedFiles, FileInfo[] filesInFolder, CreateOperation operation)
        {
            int NumOfUpdatedAssets = 0;
            // A null or empty input returns 0 before any event fires or CreateImages is called.
            if (sortedFiles == null || filesInFolder == null)
            {
                return NumOfUpdatedAssets = 0;
            }
            if (sortedFiles.Count == 0 || filesInFolder.Length == 0)
            {
                return NumOfUpdatedAssets = 0;
            }

            // The three arrays run in parallel in the sorted key order, so position i describes
            // the same file in each.
            string[] pathNamesQueue = new string[sortedFiles.Count];
            DateTime[] lastWriteTimeQueue = new DateTime[sortedFiles.Count];
            int[] fileLengths = new int[sortedFiles.Count];
            for (int index = 0; index < sortedFiles.Count; index++)
            {
                try
                {
                    IndexStorage tempQueue = (IndexStorage)sortedFiles.GetByIndex(index);
                    switch (operation)
                    {
                        case CreateOperation.Add:
                            pathNamesQueue[index] = filesInFolder[tempQueue.fileInfoIndex].FullName;
                            lastWriteTimeQueue[index] = filesInFolder[tempQueue.fileInfoIndex].LastWriteTime;
                            fileLengths[index] = (int)filesInFolder[tempQueue.fileInfoIndex].Length;

                            // The Added event fires while the arrays are being filled. Listeners
                            // hear of each add before CreateImages runs, even if CreateImages
                            // later reports failure.
                            GenerateValidateEvent(_ValidatedAdded, pathNamesQueue[index]);
                            AddToList(AddToListTypes.Added, pathNamesQueue[index]);

                            break;
                        case CreateOperation.Del:
                            if (_ErrorLog)
                                Trace.WriteLine("CatalogValidator.CreateImageAttributeLists: Passing in CreateOperation.Del - not supported.");
                            break;
                        case CreateOperation.Mod:
                            if (_ErrorLog)
                                Trace.WriteLine("CatalogValidator.CreateImageAttributeLists: Passing in CreateOperation.Mod - not supported.");
                            break;
                        default:
                            if (_ErrorLog)
                                Trace.WriteLine("CatalogValidator.CreateImageAttributeLists: Passing in unknown operation - not supported.");
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("CatalogValidator.CreateImageAttributeLists: an exception is thrown.  Message: " + ex.Message);
                    // An exception stops the send with 0, and CreateImages is not called. Events
                    // already fired for earlier entries remain fired.
                    return NumOfUpdatedAssets = 0;
                }
            }

            bool success = false;
            if (pathNamesQueue.Length > 0)
            {
                // Send the array queues to the automation layer
                success = ImageManager.CreateImages(pathNamesQueue, fileLengths, lastWriteTimeQueue);
                if (success)
                    NumOfUpdatedAssets = pathNamesQueue.Length;
                else
                {
                    NumOfUpdatedAssets = 0;
                    if (_ErrorLog)
                        Trace.WriteLine("ImageManager.SendImageAttributeLists: CreateImages returned value indicates failure - not succesful.");
                }
            }
            else
                NumOfUpdatedAssets = 0;

            return NumOfUpdatedAssets;
        }

        private IHPODAIBase CreateHpodaiAsset(ImageData imageData)
        {
            // Wraps the path and catalog values in a still-audio asset, whose client data carries
            // ID, modification date and size for the catalog update.
            HPODAIStillAudioClass hpodaiStillAudio = new HPODAIStillAudioClass();
            hpodaiStillAudio.StillSourceFile = imageData.fullName;

            ClientDataClass clientData = new ClientDataClass();
            clientData.ImageID = imageData.imageID;
            clientData.FileModificationDate = imageData.lastWriteTime;
            clientData.FileSize = imageData.length;

            // Putting in the presentation date from the database 
            // Note: not safe taking the ImageManager alone to be informed with the right presentation date
            // Type 
            // 0=undetermined,
            // 1=manual,
            // 2=exifdate,
            // 3=exifdigitized
            // 4=filesystem
            if (imageData.exifDateAvailable)
            {
                // An available EXIF date is stored with source code 3 from the list above;
                // otherwise code 0 leaves the choice to the image manager.
                clientData.PresentationDate = imageData.exifDateTime;
                clientData.PresentationDateSource = 3;
            }
            else
                clientData.PresentationDateSource = 0; // image manager is free to use/detect any other better option (exifdate, filedate)

            hpodaiStillAudio.ClientData = clientData;
            return (IHPODAIBase)hpodaiStillAudio;
        }

        #region Constants, Enums, and Members for ValidateFolderCatalog

        // determineValidateFolderMode is an internal structure for ValidateFolderCatalog
        private ValidateFolderOperationalModes DetermineValidateFolderMode(int numOfFilesInFolderOnSystem, int numOfFilesInFolderInCatalog)
        {
            // Decides from raw counts only. Example: 0 files and 5 rows give DeleteAll, 3 files
            // and 0 rows give AddAll, and any negative count falls through to Error.
            if (numOfFilesInFolderOnSystem == 0 && numOfFilesInFolderInCatalog == 0)
                return ValidateFolderOperationalModes.DoNothing;
            if (numOfFilesInFolderOnSystem == 0 && numOfFilesInFolderInCatalog > 0)
                return ValidateFolderOperationalModes.DeleteAll; ;
            if (numOfFilesInFolderOnSystem > 0 && numOfFilesInFolderInCatalog == 0)
                return ValidateFolderOperationalModes.AddAll;
            if (numOfFilesInFolderOnSystem > 0 && numOfFilesInFolderInCatalog > 0)
                return ValidateFolderOperationalModes.AddModDel; ;

            return ValidateFolderOperationalModes.Error;
        }

        private enum ValidateFolderOperationalModes : short
        {
            Error,
            DoNothing,
            DeleteAll,
            AddAll,
            AddModDel
        }
        #endregion

        // GenerativeValidation*

        public System.IO.FileInfo[] GetFilesFromFolder(string folderName)
        {
            long StartGetFiles = DateTime.Now.Ticks;

            DirectoryInfo dirInfo = null;
            FileInfo[] filesInFolder = null;
            try
            {
                // Returns null both when the folder is missing and when reading it throws; callers
                // treat null as the signal to stop.
                dirInfo = new DirectoryInfo(folderName);
                dirInfo.Refresh();
                if (dirInfo.Exists)
                    filesInFolder = dirInfo.GetFiles();
                else
                {
                    if (_ErrorLog)
                        Trace.WriteLine("GetFilesFromFolder: Directory " + folderName + "does not exist.");
                    return null;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("GetFilesFromFolder: Fail to access dir info. Message:" + ex.Message);
                return null;
            }

            if (_PerfLog)
                Trace.WriteLine("GetFilesFromFolder: Time getting directory information: " + (DateTime.Now.Ticks - StartGetFiles) / TimeSpan.TicksPerMillisecond + " ms");

            return filesInFolder;
        }

		/// <summary>
		/// Brings one catalog entry in line with its file and returns the image ID, or 0. A missing
		/// or hidden file loses its entry. A file with no entry gets one if it is a supported type.
		/// A file with an entry has its stored date and size updated when they differ.
		/// </summary>
		public int ValidateImage(CatalogValidatorOperation operation, string fileNamePath)
		{
			int imageID = 0;

			FileInfo fileInfo;
			try
			{
				fileInfo = new FileInfo(fileNamePath);
				// Refresh makes Exists and Attributes reflect the file as it is now.
				fileInfo.Refresh();
				if (!fileInfo.Exists || Util.AttributesSet(FileAttributes.Hidden, fileInfo.Attributes))
				{
					// The entry is deleted and 0 is returned regardless of what DeleteImage
					// reports.
					imageID = ImageManager.DeleteImage(fileNamePath);
					return 0;
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine("CatalogValidator.ValidateImage could not obtain file information for: " + fileNamePath + " message: " + e.Message);
				return 0;
			}

			imageID = ImageManager.GetImageID(fileNamePath);
			// An ID of 0 means the catalog has no entry for the path, so a supported existing file
			// is created. The returned value is the new ID, or 0 if creation did not take.
			if (imageID == 0)
			{
				// possible to get a zero if something goes wrong and the image is not in the database so we must make sure to add it
				FileInfo fi = new FileInfo(fileNamePath);
				if (fi.Exists && AssetTypes.IsSupportedType(fileNamePath))
				{
					ImageManager.CreateImage(fileNamePath, (int)fi.Length, fi.LastWriteTime);
					imageID = ImageManager.GetImageID(fileNamePath);
				}
				else
					imageID = 0;

				if (_DetailedLog)
					Trace.WriteLine("ValidateImage: Adding a file to the database - file: " + fileNamePath);

				return imageID;
			}

			// now we know an ID exists, and it is supposed to exist, so we must see if there is anything different that needs updated in the database file modification time or file length
			bool timesChanged = false;
			bool sizeChanged = false;
			DateTime fileModTimeInImageManager = new DateTime(0);
			// Either stored value being null stops the check with 0, and nothing is updated.
			object tempObject = ImageManager.GetImageData(ImageManager.ImageTagRead.FileModTime, imageID);
			if (tempObject == null)
				return 0;
			fileModTimeInImageManager = (DateTime)tempObject;

			int fileLengthInImageManager = 0;
			tempObject = ImageManager.GetImageData(ImageManager.ImageTagRead.FileSize, imageID);
			if (tempObject == null)
				return 0;
			fileLengthInImageManager = (int)tempObject;

			FileInfo fileInfoLatest = null;

			try
			{
				// A fresh FileInfo reads the file's current size and date when first queried,
				// rather than values cached by the earlier object.
				fileInfoLatest = new FileInfo(fileNamePath);
			}
			catch
			{
				return 0;
			}

			if (Util.IsDateChanged(fileInfoLatest.LastWriteTime, fileModTimeInImageManager, Util.IsDateChangedComparisonMode.CompareWithOADateConversion))
				timesChanged = true;
			if (fileInfoLatest.Length != fileLengthInImageManager)
				sizeChanged = true;

			if (timesChanged || sizeChanged)
			{
				// Changes are bracketed by MergeDisplayUpdates and UpdateDisplay, so a date and a
				// size change for the same file reach the display together.
				ImageManager.MergeDisplayUpdates();
				if (timesChanged)
				{
					if (_DetailedLog)
						Trace.WriteLine("ValidateImage: Updating the file modification time for: " + fileNamePath + " old time: " + fileModTimeInImageManager.Ticks +
						" or " + fileModTimeInImageManager.ToString() + " new time:" + fileInfoLatest.LastWriteTime.Ticks + " or " + fileInfoLatest.LastWriteTime.ToString());
					ImageManager.SetImageData(ImageManager.ImageTagModify.FileModTime, imageID, fileInfoLatest.LastWriteTime);
				}
				if (sizeChanged)
				{
					if (_DetailedLog)
						Trace.WriteLine("ValidateImage: Updating the file size info for: " + fileNamePath + " old size: " + fileLengthInImageManager + " new size: " + fileInfoLatest.Length);
					ImageManager.SetImageData(ImageManager.ImageTagModify.FileSize, imageID, (int)fileInfoLatest.Length);
				}
				ImageManager.UpdateDisplay();
			}
			else if (_DetailedLog)
				Trace.WriteLine("ValidateImage: Nothing changed for: " + fileNamePath + " size: " + fileLengthInImageManager + " filemodtime: " + fileInfoLatest.LastWriteTime + " or " +
					fileInfoLatest.LastWriteTime.Ticks);

			return imageID;
		}

		/// <summary>
		/// Validates an image against the catalog
		/// </summary>
		/// <param name="fileNamePath">Path of the image</param>
		/// <returns>A <see cref="System.Int32"/> the image ID</returns>
		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static int ValidateImage(string fileNamePath)
		{
			// Works like the instance ValidateImage with three differences: it locks on the type,
			// it does not call Refresh, and for a missing or hidden file it returns the value from
			// DeleteImage instead of 0. Logging uses the static switches.
			int imageID = 0;

			FileInfo fileInfo;
			try
			{
				fileInfo = new FileInfo(fileNamePath);
				if (!fileInfo.Exists || Util.AttributesSet(FileAttributes.Hidden, fileInfo.Attributes))
				{
					imageID = ImageManager.DeleteImage(fileNamePath);
					return imageID;
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine("CatalogValidator.ValidateImage could not obtain file information for: " + fileNamePath + " message: " + e.Message);
				return 0;
			}

			imageID = ImageManager.GetImageID(fileNamePath);
			if (imageID == 0)
			{
				// possible to get a zero if something goes wrong and the image is not in the database so we must make sure to add it
				FileInfo fi = new FileInfo(fileNamePath);
				if (fi.Exists && AssetTypes.IsSupportedType(fileNamePath))
				{
					ImageManager.CreateImage(fileNamePath, (int)fi.Length, fi.LastWriteTime);
					imageID = ImageManager.GetImageID(fileNamePath);
				}
				else
					imageID = 0;

				if (_DetailedLogStatic)
					Trace.WriteLine("ValidateImage: Adding a file to the database - file: " + fileNamePath);

				return imageID;
			}

			// now we know an ID exists, and it is supposed to exist, so we must see if there is anything different that needs updated in the database file modification time or file length

			// not taking over file end year issues
			bool timesChanged = false;
			bool sizeChanged = false;
			DateTime fileModTimeInImageManager = new DateTime(0);
			object tempObject = ImageManager.GetImageData(ImageManager.ImageTagRead.FileModTime, imageID);
			if (tempObject == null)
				return 0;
			fileModTimeInImageManager = (DateTime)tempObject;

			int fileLengthInImageManager = 0;
			tempObject = ImageManager.GetImageData(ImageManager.ImageTagRead.FileSize, imageID);
			if (tempObject == null)
				return 0;
			fileLengthInImageManager = (int)tempObject;

			FileInfo fileInfoLatest = null;

			try
			{
				fileInfoLatest = new FileInfo(fileNamePath);
			}
			catch
			{
				return 0;
			}

			if (Util.IsDateChanged(fileInfoLatest.LastWriteTime, fileModTimeInImageManager, Util.IsDateChangedComparisonMode.CompareWithOADateConversion))
				timesChanged = true;
			if (fileInfoLatest.Length != fileLengthInImageManager)
				sizeChanged = true;

			if (timesChanged || sizeChanged)
			{
				ImageManager.MergeDisplayUpdates();
				if (timesChanged)
				{
					if (_DetailedLogStatic)
						Trace.WriteLine("ValidateImage: Updating the file modification time for: " + fileNamePath + " old time: " + fileModTimeInImageManager.Ticks +
						" or " + fileModTimeInImageManager.ToString() + " new time:" + fileInfoLatest.LastWriteTime.Ticks + " or " + fileInfoLatest.LastWriteTime.ToString());
					ImageManager.SetImageData(ImageManager.ImageTagModify.FileModTime, imageID, fileInfoLatest.LastWriteTime);
				}
				if (sizeChanged)
				{
					if (_DetailedLogStatic)
						Trace.WriteLine("ValidateImage: Updating the file size info for: " + fileNamePath + " old size: " + fileLengthInImageManager + " new size: " + fileInfoLatest.Length);
					ImageManager.SetImageData(ImageManager.ImageTagModify.FileSize, imageID, (int)fileInfoLatest.Length);
				}
				ImageManager.UpdateDisplay();
			}
			else if (_DetailedLogStatic)
				Trace.WriteLine("ValidateImage: Nothing changed for: " + fileNamePath + " size: " + fileLengthInImageManager + " filemodtime: " + fileInfoLatest.LastWriteTime + " or " +
					fileInfoLatest.LastWriteTime.Ticks);

			return imageID;
		}


		// GenerativeValidation*
		public int ValidateFolderCollection(CatalogValidatorOperation operation, string folderName)
		{
			// Fills the temporary collection with every visible supported file in the folder,
			// without comparing against existing entries. It returns the number of such files, or
			// 0.
			int indexerRetVal = 0;

			long cvStart;
			cvStart = DateTime.Now.Ticks;
			long cvTotalStart = cvStart;
			if (_PerfLog)
				Trace.WriteLine("BEGIN - CatalogValidator.ValidateFolderCollection: Timing Information for folder: " + folderName);

			SortedList sortedList = null;

			// Background runs end here before anything is made active.
			if (CatalogValidatorOperation.Background == operation)
				return 0;

			// The temporary collection is made active before the folder is read, so it is active
			// even if the folder then turns out to be unreadable.
			ImageManager.SetTempCollectionActive(folderName);

			cvStart = DateTime.Now.Ticks;
			FileInfo[] filesInFolder = null;
			filesInFolder = GetFilesFromFolder(folderName);
			if (filesInFolder == null)
			{
				_filesInFolder = null;
				return indexerRetVal = 0;
			}

			_filesInFolder = filesInFolder;

			if (_PerfLog)
				Trace.WriteLine("CatalogValidator.ValidateFolderCollection Time getting directory information: " +
						(DateTime.Now.Ticks - cvStart) / TimeSpan.TicksPerMillisecond + " ms");

			try
			{
				cvStart = DateTime.Now.Ticks;

				sortedList = CreateSortedList(filesInFolder);
				if (_PerfLog)
					Trace.WriteLine("CatalogValidator.ValidateFolderCollection: Filtering and sorting supported files to add to catalog: " + sortedList.Count.ToString() +
						" files - out of " + filesInFolder.Length.ToString() + " files total. - time: " +
						(DateTime.Now.Ticks - cvStart) / TimeSpan.TicksPerMillisecond + " ms");

				// A folder with no visible supported files returns 0 here, after the temporary
				// collection is already active.
				if (sortedList.Count > 0)
					indexerRetVal = sortedList.Count;
				else
				{ 
					indexerRetVal = 0;
					return indexerRetVal;
				}

			}
			catch (Exception e)
			{
				Trace.WriteLine("CatalogValidator.ValidateFolderCollection: Exception thrown while filtering for supported files.  Message: " + e.Message);
			}
			catch 
			{
				Trace.WriteLine("CatalogValidator.ValidateFolderCollection: Exception thrown while filtering for supported files.  No message - Not a system.exception.");
			}

			try
			{
				// If the filtering above threw, sortedList is still null. The Count access then
				// throws, and the catch below turns that into a 0 result.
				_add = sortedList;
				// This overwrite routine has no concern for the existence of anything in the collection
				// even if there are previous entries that aren't valid anymore (perhaps deleted or orig folder deleted) 

				if (sortedList.Count > 0)
				{
					cvStart = DateTime.Now.Ticks;
					SendImageAttributeLists(sortedList, filesInFolder, CreateOperation.Add);
					// The result counts the sorted files whether or not CreateImages succeeds.
					indexerRetVal = sortedList.Count;
					if (_PerfLog)
						Trace.WriteLine("CatalogValidator.ValidateFolderCollection create asset list to add " + sortedList.Count + " assets  - time: " +
							(DateTime.Now.Ticks - cvStart) / TimeSpan.TicksPerMillisecond + " ms");
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine("CatalogValidator.ValidateFolderCollection: Exception trying to enumerate through files in folder: " + folderName + " Message: " + ex.Message);
				return indexerRetVal = 0;
			}
			catch
			{
				Trace.WriteLine("CatalogValidator.ValidateFolderCollection: Overall Exception handler - trying to enumerate through files in folder: " + folderName + " No Message.");
				return indexerRetVal = 0;
			}

			if (_PerfLog)
				Trace.WriteLine("END - CatalogValidator.ValidateFolderCollection: Timing Information - total spent: " +
					(DateTime.Now.Ticks - cvTotalStart) / TimeSpan.TicksPerMillisecond + " ms");

			return indexerRetVal;
		}

		public static int ValidateAlbumCoverID(int coverID, short albumID)
		{
			// Makes sure an album's cover points at an image that still exists and belongs to the
			// album. It returns the cover ID kept or chosen, or 0.
			string coverIDPathname = string.Empty;
			coverIDPathname = (string)ImageManager.GetImageData(ImageManager.ImageTagRead.Pathname, coverID);

			bool coverIDPathnameRemoved = false;
			FileInfo fileInfo;
			try
			{
				fileInfo = new FileInfo(coverIDPathname);
				// A missing or hidden cover file, or any failure checking it (such as a null path
				// from the lookup), deletes the cover's catalog entry.
				if (!fileInfo.Exists || Util.AttributesSet(FileAttributes.Hidden, fileInfo.Attributes))
					coverIDPathnameRemoved = true;
				else
					coverIDPathnameRemoved = false;
			}
			catch (Exception e)
			{
				if (_ErrorLogStatic)
					Trace.WriteLine("CatalogValidator.ValidateAlbumCoverID: Exception trying to see if file (" + coverIDPathname + ") exists. Exception: " + e.Message + " Removing file from database - this will cause a different cover ID to be selected.");
				coverIDPathnameRemoved = true;
			}
			if (coverIDPathnameRemoved)
				ImageManager.DeleteImage(coverIDPathname);

			object tempObject;
			// The image list is read after any deletion above, so a removed cover is no longer in
			// it.
			tempObject = ImageManager.GetListFromGroup(ImageManager.ImageTagRead.ImageID, ImageManager.GroupTag.Album, (short)albumID);
			if (tempObject == null)
				return 0;

			// Get album contents and validate

			int[] imageIDs;
			imageIDs = (int[])tempObject;

			if (imageIDs.Length == 0)
			{
				// An empty album gets cover 0, and 0 is returned.
				ImageManager.SetGroupInfo(ImageManager.GroupTag.Album, (short)albumID, ImageManager.GroupTag.AlbumCoverImageID, 0);
				return 0;
			}

			bool coverIDValidated;
			coverIDValidated = false;

			for (int index = 0; index < imageIDs.Length; index++)
			{
				if (coverID == imageIDs[index])
				{
					coverIDValidated = true;
					break;
				}
			}


			if (!coverIDValidated)
			{
				// Example: cover 17 was just removed and the album holds IDs {22, 31}, so cover 22
				// is set and returned.
				ImageManager.SetGroupInfo(ImageManager.GroupTag.Album, (short)albumID, ImageManager.GroupTag.AlbumCoverImageID, imageIDs[0]);
				return (int)imageIDs[0];
			}

			return coverID;
		}

		public static ResultTypes ValidateAlbumID(int albumID)
		{

			// Classifies an album from two facts: whether its MPV file exists, and whether any of
			// its image files exists. Album ID 0 is Unknown, and an album without a stored MPV
			// path is AlbumMPVFileNotSetInDB.
			if (albumID == 0)
				return ResultTypes.Unknown;

			// Validate MPV file
			bool atLeastOneFileExists;
			bool mpvFileExists;
			string mpvFileName = (string)ImageManager.GetGroupInfo(ImageManager.GroupTag.Album, (short)albumID, (short)ImageManager.GroupTag.AlbumMPVFile);

			if (mpvFileName == null || mpvFileName == string.Empty)
				return ResultTypes.AlbumMPVFileNotSetInDB;

			try
			{
				// An error while checking the MPV file counts as the file being absent.
				mpvFileExists = System.IO.File.Exists(mpvFileName);
			}
			catch (Exception ex)
			{
				if (_ErrorLogStatic)
					Trace.WriteLine("CatalogValidator.ValidateAlbumID: problem accessing mpv file, " + mpvFileName + " Message: ", ex.Message);
				mpvFileExists = false;
			}

			// Get the album contents and validate

			string[] imageIDList = ImageManager.GetListFromGroup(ImageManager.ImageTagRead.Pathname, ImageManager.GroupTag.Album, (short)albumID) as string[];
			// A null path list reports the album as empty without checking the MPV file.
			if (imageIDList == null)
				return ResultTypes.AlbumEmptyOrEmptiedByUser; ;
			if (imageIDList.Length > 0)
			{
				atLeastOneFileExists = false;
				// The scan stops at the first path that exists. A path whose check throws is
				// treated as absent.
				for (int i1 = 0; i1 < imageIDList.Length; i1++)
				{
					try
					{
						if (System.IO.File.Exists(imageIDList[i1]))
						{
							atLeastOneFileExists = true;
							break;
						}
					}
					catch
					{
					}
				}
			}
			else
			{
				atLeastOneFileExists = false;
			}

			// Neither the files nor the MPV file gives DeletedByUser. Exactly one of them gives
			// EmptyOrEmptiedByUser. Both give AlbumOkay.
			if (!atLeastOneFileExists && !mpvFileExists)
				return ResultTypes.AlbumDeletedByUser;
			if (!atLeastOneFileExists)
			{
				if (mpvFileExists)
					return ResultTypes.AlbumEmptyOrEmptiedByUser;
			}
			if (atLeastOneFileExists && !mpvFileExists)
				return ResultTypes.AlbumEmptyOrEmptiedByUser;
			if (atLeastOneFileExists)
			{
				if (mpvFileExists)
					return ResultTypes.AlbumOkay;
			}

			return ResultTypes.Unknown;
		}

		public static int ValidateAlbumContents(CatalogValidatorOperation operation, int albumID)
		{
			// Get list of image IDs from the album.
			object tempObject = ImageManager.GetListFromGroup(ImageManager.ImageTagRead.Pathname, ImageManager.GroupTag.Album, (short)albumID);
			// Checks each image path in the album against disk and rewrites the album's MPV file
			// with the paths that still exist. It returns how many paths were written, or 0.
			if (tempObject == null)
				return 0;
			int imageID;
			bool updatedDisplay;
			System.Collections.Specialized.StringCollection vStringCollection = new StringCollection();

			string[] imageIDList;
			imageIDList = (string[])tempObject;

			if (imageIDList.Length == 0)
				return 0;

			updatedDisplay = false;

			for (int i1 = 0; i1 < imageIDList.Length; i1++)
			{
				// Looks the ID up before the existence test, so a missing file can still be
				// removed from the catalog by ID.
				imageID = ImageManager.GetImageID(imageIDList[i1]);

				if (!File.Exists(imageIDList[i1]))
				{
					// An ID of 0 means the path has no catalog entry, so there is nothing to
					// delete.
					if (imageID != 0)
						ImageManager.DeleteImage(imageID);
				}
				else
				{
					DateTime lastWriteTime;
					int lastLength;
					// For a file that exists, its stored date and size are read by ID and compared
					// with the file on disk.
					lastWriteTime = (DateTime)ImageManager.GetImageData(ImageManager.ImageTagRead.FileModTime, imageID);
					lastLength = (int)ImageManager.GetImageData(ImageManager.ImageTagRead.FileSize, imageID);
					FileInfo currentFI = new FileInfo(imageIDList[i1]);

					if (currentFI.Length != lastLength)
					{
						// MergeDisplayUpdates runs at most once, before the first change, and the
						// single UpdateDisplay after the loop closes the batch for every file.
						if (!updatedDisplay)
						{
							ImageManager.MergeDisplayUpdates();
							updatedDisplay = true;
						}
						ImageManager.SetImageData(ImageManager.ImageTagModify.FileSize, imageID, currentFI.Length);
					}

					if (Util.IsDateChanged(currentFI.LastWriteTime,lastWriteTime, Util.IsDateChangedComparisonMode.CompareWithOADateConversion))
					{
						if (!updatedDisplay)
						{
							ImageManager.MergeDisplayUpdates();
							updatedDisplay = true;
						}
						ImageManager.SetImageData(ImageManager.ImageTagModify.FileModTime, imageID, currentFI.LastWriteTime);
					}
					// Only existing files are collected; they make up the new content of the MPV
					// file.
					vStringCollection.Add(imageIDList[i1]);
				}
			}

			if (updatedDisplay)
				ImageManager.UpdateDisplay();

			int albumsValid = 0;
			if (vStringCollection.Count > 0)
			{
				try
				{
					// Rewrites the album's MPV file with the surviving paths and stores the file's
					// new write time as the album's MPV modification date.
					HPODAlbumInfo album = new HPODAlbumInfo();
					string fileName = (string) ImageManager.GetGroupInfo(ImageManager.GroupTag.Album, (short)albumID, (short)ImageManager.GroupTag.AlbumMPVFile);
					album.WriteToMPVFile(vStringCollection, fileName);
					ImageManager.SetGroupInfo(ImageManager.GroupTag.Album, (short)albumID, ImageManager.GroupTag.AlbumMPVFileModDate, System.IO.File.GetLastWriteTime(fileName));							
					albumsValid = vStringCollection.Count;
				}
				catch (Exception e)
				{
					if (_ErrorLogStatic)
						Trace.WriteLine ("CatalogValidator.ValidateAlbumContents: Cannot create MPV file. Message: " + e.Message);
					// A failure while writing the MPV file or storing its date yields 0, though
					// the catalog updates above remain.
					albumsValid = 0;
				}
			}
			else
				return 0;

			return albumsValid;
		}
	}
}
