/*
 * Connects catalog entries kept by ImageManager to albums described by MPV files. The
 * PopulateAlbum overloads create an album or extend its MPV file through HPODAlbumInfo, then pass
 * the resulting HPODAI asset list to StoreAlbumAssetList. That method uses StoreNewAlbumAsset to
 * sort each file into an addition list (not yet cataloged) or an update list (size or write time
 * changed), applies both lists to the catalog, and then links the resulting image IDs to the album
 * group. PopulateTemporaryAlbum builds only an addition list in the same way and hands it to the
 * temporary collection. Other members remove album links, fill in missing catalog IDs, and query
 * album type, album IDs per type (through a static cache) and the stored MPV write date. The
 * catalog-changing static methods are marked MethodImplOptions.Synchronized, which locks on the
 * type for static methods, so no two of them run at the same time on different threads.
 */
using System;
using System.IO;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.hpodai.interop;
using IXVEVO.CUE.ImageManager.ClientData.Interop;
using IXVEVO.CUE.Gallery.HPODAlbumInfoHelper;

namespace IXVEVO.CUE.Gallery.ImageManager
{
	/// <summary>
	/// All members are static except RemoveImage, which needs an instance even though it reads no
	/// instance state.
	/// </summary>
	public class Album
	{
		#region "Data"

		/// <summary>
		/// These flags gate the optional trace output; the static constructor reads them once, so a
		/// switch level changed later is not seen.
		/// </summary>
		private static bool _ErrorLog;
		private static bool _DetailedLog;
		private static bool _PerfLog;
		/// <summary>
		/// Holds the album IDs from the last GetAlbumIDList(albumType, true) call, for reuse when
		/// refreshList is false; it starts empty and becomes null when the fetched object is not a
		/// short array.
		/// </summary>
		private static short[] _GetAlbumIDListCache;
		#endregion

		#region "Private Methods"
		static Album()
		{
			_ErrorLog = Tracing.ImageManagerTraceSwitch.Error;
			_DetailedLog = Tracing.ImageManagerTraceSwitch.DetailedInfo;
			_PerfLog = Tracing.ImageManagerTraceSwitch.DetailedInfo;
			// An empty array rather than null, so a non-refreshing lookup before any refresh
			// returns an empty result instead of fetching from the catalog.
			_GetAlbumIDListCache = new short[0];
		}


		/// <summary>
		/// Sorts each listed file into new or changed catalog entries, applies them to the catalog,
		/// adds every resolved image to album albumID and returns the image ID of the first listed
		/// path; every failure before the catalog update returns 0 with the catalog untouched.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static int StoreAlbumAssetList(
			short albumID,
			IHPODAIAssetList hpodaiAssetListProvided,
			bool markAsOriginal)
		{
			if (hpodaiAssetListProvided == null)
			{
				#region "Debug string that is only enabled in debug builds"
				if (_DetailedLog)
				{
					System.Diagnostics.Trace.WriteLine(
						"ImageManager.Album.StoreAlbumAssetList: hpodaiAssetListProvided is null.  Nothing to store.");
				}
				#endregion
				return 0;
			}


			IHPODAIStillAudio	hpodaiStillAudio = null;
			IHPODAIAudio		hpodaiAudio = null;
			IHPODAIVideoAudio	hpodaiVideoAudio = null;

			IHPODAIAssetList	addition = null;
			IHPODAIAssetList	updating = null;
			HPODAlbumInfoClass	albumInfoAddition = null;
			HPODAlbumInfoClass	albumInfoUpdating = null;
			try
			{
				// Two separate album info objects supply two separate foreground lists, one to
				// collect assets to add and one to collect assets to modify.
				albumInfoAddition = new HPODAlbumInfoClass();
				albumInfoUpdating = new HPODAlbumInfoClass();
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(
					"ImageManager.StoreAlbumAssetList: "+
					"exception thrown while trying to initialize and obtain "+
					"hpodai objects. Message: " + ex.Message);

				return 0;
			}

			try
			{
				addition = albumInfoAddition.ForegroundAssetList;
				updating = albumInfoUpdating.ForegroundAssetList;
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(
					"ImageManager.StoreAlbumAssetList: "+
					"exception thrown while trying to obtain hpodai "+
					"ForegroundAssetList. Message: " + ex.Message);

				return 0;
			}

			StringCollection pathNameCollection = new StringCollection();
			string pathName = string.Empty;
			#region "General info supporting code and debug strings"
			if (addition == null || updating == null)
			{
				System.Diagnostics.Trace.WriteLine(
					"ImageManager.StoreAlbumAssetList: "+
					"hpodaiAssetLists are all null.  Cannot proceed to do an add or an update.");
				return 0;
			}
			#endregion
			try
			{
				int ix;
				IHPODAIBase hpodaiBase;
				// The provided list is indexed from 1 through Count, so it is read as a 1-based
				// collection.
				for(ix = 1; ix <= hpodaiAssetListProvided.Count; ix++)
				{
					hpodaiBase = null;
					hpodaiBase = (IHPODAIBase)hpodaiAssetListProvided[ix];//not to be confused with .Item[index] ie. with square brackets
 
					// Each type group keeps its file path in a different property
					// (StillSourceFile, AudioSourceFile or VisualSourceFile), and
					// StoreNewAlbumAsset receives only that path.
					switch ((tagHPODAssetTypeGroup)hpodaiBase.GetAssetTypeGroup())
					{
						case tagHPODAssetTypeGroup.hpodAssetTypeGroupStillAudio:
						{
							hpodaiStillAudio = (IHPODAIStillAudio)hpodaiAssetListProvided[ix];
							pathName = hpodaiStillAudio.StillSourceFile;

							StoreNewAlbumAsset(pathName, addition, updating);
						}
							break;
						case tagHPODAssetTypeGroup.hpodAssetTypeGroupAudio:
						{
							hpodaiAudio = (IHPODAIAudio)hpodaiAssetListProvided[ix];
							pathName = hpodaiAudio.AudioSourceFile;
	
							StoreNewAlbumAsset(pathName, addition, updating);
						}
							break;
						case tagHPODAssetTypeGroup.hpodAssetTypeGroupVideoAudio:
						{
							hpodaiVideoAudio = (IHPODAIVideoAudio)hpodaiAssetListProvided[ix];
							pathName = hpodaiVideoAudio.VisualSourceFile;
		
							StoreNewAlbumAsset(pathName, addition, updating);
						}
							break;
					}

					// The path is collected even when StoreNewAlbumAsset queued nothing for it, so
					// a file that is already cataloged and unchanged is still linked to the album
					// below.
					pathNameCollection.Add(pathName);
				}
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(
					"ImageManager.StoreAlbumAssetList: "+
					"Exception thrown while going through hpodaiAssetListProvided. Message: " +
					ex.Message);

				return 0;
			}
			
			#region "Update catalog"
			// Additions and modifications reach the catalog before the ID lookups below: a new
			// file got ID 0 from GetImageID in StoreNewAlbumAsset, so it can only be found once
			// UpdateCatalog has stored it.
			if (addition.Count > 0)
			{
				ImageManager.UpdateCatalog(ImageManager.CatalogOperation.Add, addition);
				#region "Debug string that is only enabled in debug builds"
				if (_DetailedLog)
				{
					System.Diagnostics.Trace.WriteLine("StoreAlbumAssetList: Adding " + addition.Count
						+ " new assets into catalog.");
				}
				#endregion
			}
			if (updating.Count > 0)
			{
				ImageManager.UpdateCatalog(ImageManager.CatalogOperation.Modify, updating);
				#region "Debug string that is only enabled in debug builds"
				if (_DetailedLog)
				{
					System.Diagnostics.Trace.WriteLine("StoreAlbumAssetList: Updating " + updating.Count
						+ " existing cataloged assets.");
				}
				#endregion
			}
			#endregion
			//matchup image ids
			int imageID = 0;
			int ix2;
			// Paths that still resolve to image ID 0 are left out of the album; the rest join
			// album albumID, and when markAsOriginal is set each non-audio image is also flagged
			// as a photographic original.
			for(ix2 = 0; ix2 < pathNameCollection.Count; ix2++)
			{
				imageID = ImageManager.GetImageID(pathNameCollection[ix2]);
				if (imageID != 0)
				{
					ImageManager.SetImageGroup(
						ImageManager.CatalogOperation.Add, 
						ImageManager.GroupTag.Album,
						albumID,
						imageID); 
					if (markAsOriginal && !AssetTypes.IsAudio(pathNameCollection[ix2])) 
					{
						ImageManager.MarkAsPhotographicOriginal(imageID, true);
					}
				}
			}
			// The image ID of the first listed path becomes the return value, which PopulateAlbum
			// uses as the album cover. An empty provided list leaves pathNameCollection empty, and
			// then 0 is returned, meaning no cover.
			if (pathNameCollection.Count == 0)
			{
				return 0;
			}
			return ImageManager.GetImageID(pathNameCollection[0]);
		}

		/// <summary>
		/// Decides how one file reaches the catalog: a missing file is ignored, an uncataloged file
		/// goes to the addition list, and a cataloged file goes to the update list only when its
		/// write time or size differs from the catalog record; with a null update list, cataloged
		/// files are left alone.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static void StoreNewAlbumAsset(
			string							fileNamePath, 
			IHPODAIAssetList				hpodaiAssetListAddition, 
			IHPODAIAssetList				hpodaiAssetListUpdating)
		{
			int catalogID = 0;

			ClientDataClass clientData = null;
			HPODAIStillAudioClass stillAudio = null;

			// GetImageID gives 0 for a path not yet in the catalog, and that 0 selects the
			// addition branch below.
			catalogID = ImageManager.GetImageID(fileNamePath);

			FileInfo  fi = new FileInfo(fileNamePath);
			if (false == fi.Exists)
			{
				#region "Debug string that is only enabled in debug builds"
				if (_DetailedLog)
				{
					System.Diagnostics.Trace.WriteLine(
						"ImageManager.StoreNewAlbumAsset: " +
						"A non-existent file - ignored: " + fileNamePath);
				}
				#endregion
				return;
			}

			if (catalogID == 0)
			{
				// Each new asset is wrapped as a still-audio object with its path in
				// StillSourceFile, whatever type group the caller read it from.
				stillAudio = new HPODAIStillAudioClass();

				clientData = new ClientDataClass();

				stillAudio.StillSourceFile = fileNamePath;

				// The client data carries ImageID 0 plus the file's current write time and length;
				// PresentationDateSource is set to 0 only on this addition path.
				clientData.ImageID = 0;
				clientData.FileModificationDate = fi.LastWriteTime;
				clientData.FileSize = (int)fi.Length;
				clientData.PresentationDateSource = 0;
				stillAudio.ClientData = clientData;

				hpodaiAssetListAddition.Add((IHPODAIBase)stillAudio);
			}
			else
			{
				if (hpodaiAssetListUpdating != null)
				{
					bool isModDateChange = false;
					bool isSizeChange = false;
					// The stored write time and size are read back from GetImageData and cast; an
					// exception thrown here leaves this method and is caught by the loop of
					// whichever caller is running.
					DateTime dbModTime = (DateTime)ImageManager.GetImageData(
						ImageManager.ImageTagRead.FileModTime, catalogID);
					int dbFileSize = (int)ImageManager.GetImageData(
						ImageManager.ImageTagRead.FileSize, catalogID);
					// Write times are compared through Util.IsDateChanged in its OADate-conversion
					// mode, and sizes are compared directly. Either difference alone queues an
					// update: a 2048-byte file whose catalog size is 1900 is queued even if the
					// date check finds no change.
					if (Util.IsDateChanged(
						fi.LastWriteTime,
						dbModTime,
						Util.IsDateChangedComparisonMode.CompareWithOADateConversion))
					{
						isModDateChange = true;
					}
					if (fi.Length != dbFileSize)
					{
						isSizeChange = true;
					}
					if (isModDateChange || isSizeChange)
					{
						// The update entry carries the same path, write time and size as an
						// addition; StoreAlbumAssetList sends it to the catalog with the Modify
						// operation.
						stillAudio = new HPODAIStillAudioClass();

						clientData = new ClientDataClass();

						stillAudio.StillSourceFile = fileNamePath;

						clientData.ImageID = 0;
						clientData.FileModificationDate = fi.LastWriteTime;
						clientData.FileSize = (int)fi.Length;
						stillAudio.ClientData = clientData;

						hpodaiAssetListUpdating.Add((IHPODAIBase)stillAudio);
					}
				}
			}
		}



		#endregion

		#region "Public Methods"

		#region "Referencing methods between ImageManager.Catalog and Created list of photos"

		/// <summary>
		/// Removes each asset's CatalogID from album albumID, in list order; a null list returns
		/// before any change.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void RemoveImages(AssetList assetList, short albumID)
		{
			
			long nticks = DateTime.Now.Ticks;
			if (assetList == null)
				return;
			//remove references from catalog to photo list
			for (int ix = 0; ix < assetList.Count; ix++)
			{
				ImageManager.SetImageGroup(
					ImageManager.CatalogOperation.Delete, 
					ImageManager.GroupTag.Album,
					albumID,
					assetList[ix].CatalogID);
			}
			#region "Debug string that is only enabled in debug builds"
			if (_PerfLog)
			{
				// Ticks are 100-nanosecond units, so elapsed ticks divided by 10000 give
				// milliseconds: 25,000,000 ticks are logged as 2500 ms.
				System.Diagnostics.Trace.WriteLine(
					"ImageManager.RemoveImages: Removing image-to-album references: " + ((DateTime.Now.Ticks - nticks)/10000) + " ms");
			} 
			#endregion
		}

		/// <summary>
		/// RemoveImages
		/// </summary>
		/// <param name="imageIDs">array of image IDs</param>
		/// <param name="albumID">Album ID</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void RemoveImages(int[] imageIDs, short albumID)
		{
			long nticks = DateTime.Now.Ticks;
			if (imageIDs == null)
				return;
			// Album ID 0 stands for no album, so nothing is removed.
			if (albumID == 0)
				return;
			//remove references from catalog to photo list
			for (int ix = 0; ix < imageIDs.Length; ix++)
			{
				// Zero entries are skipped. Example: {12, 0, 40} issues two deletes, one for 12
				// and one for 40.
				if (imageIDs[ix] != 0)
				{
					ImageManager.SetImageGroup(
						ImageManager.CatalogOperation.Delete, 
						ImageManager.GroupTag.Album,
						albumID,
						imageIDs[ix]);
				}
			}
			#region "Debug string that is only enabled in debug builds"
			if (_PerfLog)
			{
				System.Diagnostics.Trace.WriteLine(
					"ImageManager.RemoveImages: Removing image-to-album references: " + ((DateTime.Now.Ticks - nticks)/10000) + " ms");
			} 
			#endregion
		}

		/// <summary>
		/// Wraps a single ID in a one-element array and delegates, so the rules of
		/// RemoveImages(int[], short) for album ID 0 and zero IDs apply here as well.
		/// </summary>
		public void RemoveImage(int imageID, short albumID)
		{
			int[] imageIDs = new int[1];
			if (imageIDs == null)
			{
				if (_ErrorLog)
				{
					System.Diagnostics.Trace.WriteLine(
						"ImageManager.RemoveImage: Fail to initialize imageIDs.  " +
						"Unexpected failure. Skipping removal operation.");
				}
				return;
			}
			imageIDs[0] = imageID;
			RemoveImages(imageIDs, albumID);
		}
		#endregion
	
		#region "Primary Interfaces"

		#region "PopulateTemporaryAlbum"
		/// <summary>
		/// Fills the temporary collection with the assets listed in the given MPV file
		/// and activates it. If the file cannot be read, the temporary collection is
		/// activated without assets.
		/// </summary>
		/// <param name="tempAlbumMPVFileNamePath">MPV file of the temporary collection</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void PopulateTemporaryAlbum(
			string tempAlbumMPVFileNamePath)
		{
			// Every failure below, from a missing file to an exception while collecting assets,
			// ends with the parameterless SetTempCollectionActive; only the final call passes a
			// list.
			try
			{
				if (File.Exists(tempAlbumMPVFileNamePath) == false)
				{
					#region "Debug string that is only enabled in debug builds"
					if (_DetailedLog)
					{
						System.Diagnostics.Trace.WriteLine(
							"ImageManager.Album.PopulateTemporaryAlbum: File exception on MPV File: " + tempAlbumMPVFileNamePath);
					}
					#endregion
					ImageManager.SetTempCollectionActive();
					return;
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(
					"ImageManager.Album.PopulateTemporaryAlbum: File exception - message: " + ex.Message);
				ImageManager.SetTempCollectionActive();
				return;
			}

			HPODAlbumInfo	albumInfo = null;
			try
			{
				albumInfo = new HPODAlbumInfo();
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(
					"ImageManager.PopulateTemporaryAlbum: Fail to instantiate HPODAlbumInfoClass for mpvAlbum.  Message: " + ex.Message);

				ImageManager.SetTempCollectionActive();
				return;
			}

			// A null result from reading the MPV file is handled like a missing file; an exception
			// from this call is not caught inside this method.
			IHPODAIAssetList assetList = albumInfo.Read_hpodAssetListFromMPVFile(tempAlbumMPVFileNamePath);
			if (assetList == null)
			{
				ImageManager.SetTempCollectionActive();
				return;
			}

			IHPODAIStillAudio		hpodaiStillAudio = null;
			IHPODAIAudio			hpodaiAudio = null;
			IHPODAIVideoAudio		hpodaiVideoAudio = null;
			IHPODAIAssetList		tempList = null;
			HPODAlbumInfoClass		albumInfoNew = null;
			try
			{
				albumInfoNew = new HPODAlbumInfoClass();
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(
					"ImageManager.PopulateTemporaryAlbum: Fail to instantiate HPODAlbumInfoClass for albumInfoNew.  Message: " + ex.Message);

				ImageManager.SetTempCollectionActive();
				return;
			}

			try
			{
				tempList = albumInfoNew.ForegroundAssetList;
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(
					"ImageManager.PopulateTemporaryAlbum: "+
					"Fail to retrieve ForegroundAssetList.  Message: " + ex.Message);

				ImageManager.SetTempCollectionActive();
				return;
			}

			string pathName = string.Empty;

			#region "Other mediums must be stored first"
			if (tempList == null)
			{
				ImageManager.SetTempCollectionActive();
				return;
			}
			
			try
			{
				// Each path goes through StoreNewAlbumAsset with a null update list, so only
				// existing files not yet in the catalog end up in tempList, and cataloged files
				// are neither updated nor added.
				for (int ix = 1; ix <= assetList.Count; ix++)
				{
					IHPODAIBase hpodaiBase = null;
					hpodaiBase = (IHPODAIBase)assetList[ix];//not to be confused with .Item[index] ie. with square brackets

					switch ((tagHPODAssetTypeGroup)hpodaiBase.GetAssetTypeGroup())
					{
						case tagHPODAssetTypeGroup.hpodAssetTypeGroupStillAudio:
						{
							hpodaiStillAudio = (IHPODAIStillAudio)assetList[ix];
							pathName = hpodaiStillAudio.StillSourceFile;
							StoreNewAlbumAsset(pathName, tempList, null);
						}
							break;
						case tagHPODAssetTypeGroup.hpodAssetTypeGroupAudio:
						{
							hpodaiAudio = (IHPODAIAudio)assetList[ix];
							pathName = hpodaiAudio.AudioSourceFile;
							StoreNewAlbumAsset(pathName, tempList, null);
						}
							break;
						case tagHPODAssetTypeGroup.hpodAssetTypeGroupVideoAudio:
						{
							hpodaiVideoAudio = (IHPODAIVideoAudio)assetList[ix];
							pathName = hpodaiVideoAudio.VisualSourceFile;
							StoreNewAlbumAsset(pathName, tempList, null);
						}
							break;
					}
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(
					"ImageManager.PopulateTemporaryAlbum: Exception thrown during "+
					"additions of album assets.  Message: " + ex.Message);

				ImageManager.SetTempCollectionActive();
				return;
			}
			#endregion

			// tempList is handed over without any call to UpdateCatalog, so this method does not
			// write these assets to the catalog.
			ImageManager.SetTempCollectionActive(tempList);
		}
		#endregion

		#region "PopulateAlbum"
		/// <summary>
		/// Creates a new album with the given title and description, links it to the
		/// MPV file and stores the assets listed in that file in the catalog.
		/// </summary>
		/// <param name="mpvFileNamePath">MPV file of the album</param>
		/// <param name="albumTitle">Album title</param>
		/// <param name="albumDescription">Album description</param>
		/// <returns>ID of the new album, or -1 if the album could not be created</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static int PopulateAlbum(
			string mpvFileNamePath, 
			string albumTitle, 
			string albumDescription)
		{
			
			// The group is created before any file check, so title and description are stored even
			// when the MPV file turns out to be missing or unreadable; the ID is then returned for
			// an album with no assets.
			short albumID = ImageManager.CreateGroup(1101);
			
			// A group ID of zero or below means creation failed; -1 is returned and nothing else
			// is written.
			if (albumID <= 0)
			{
				return -1;
			}

			ImageManager.SetGroupInfo(
				ImageManager.GroupTag.Album, 
				(short)albumID, 
				ImageManager.GroupTag.AlbumTitle,
				albumTitle);

			ImageManager.SetGroupInfo(
				ImageManager.GroupTag.Album, 
				(short)albumID, 
				ImageManager.GroupTag.AlbumDescription,
				albumDescription);
			
			// A null path passes this test, and File.Exists returns false for null, so a null path
			// takes the does-not-exist branch.
			if (mpvFileNamePath != string.Empty)
			{
				try
				{
					if (File.Exists(mpvFileNamePath))
					{
						ImageManager.SetGroupInfo(
							ImageManager.GroupTag.Album, 
							albumID, 
							ImageManager.GroupTag.AlbumMPVFile,
							mpvFileNamePath);

						// This write time becomes AlbumMPVFileModDate, the value that
						// IsMPVFileDateChanged later compares against.
						ImageManager.SetGroupInfo(
							ImageManager.GroupTag.Album, 
							albumID, 
							ImageManager.GroupTag.AlbumMPVFileModDate,
							(DateTime)File.GetLastWriteTime(mpvFileNamePath));
					}
					else
					{
						if (_ErrorLog)
						{
							System.Diagnostics.Trace.WriteLine(
								"CatalogValidator.PopulateAlbum: "+
								"MPV file (" + mpvFileNamePath + ") does not exist. "+
								"Do nothing and return.");
						}
						return (int)albumID;
					}
				}
				catch
				{
					// Any exception from the existence check or from the SetGroupInfo calls lands
					// here; whatever was stored before the failure stays on the album.
					System.Diagnostics.Trace.WriteLine(
						"CatalogValidator.PopulateAlbum: "+
						"MPV file (" + mpvFileNamePath + ") exists but could "+
						"not get the last write date. Do nothing and return.");
					return (int)albumID;
				}
			}
			else
			{
				if (_ErrorLog)
				{
					System.Diagnostics.Trace.WriteLine(
						"CatalogValidator.PopulateAlbum: "+
						"MPV file is string.Empty. Do nothing and return.");
				}
				return (int)albumID;
			}

			IHPODAIAssetList hpodaiOriginalAssetList = null;

			HPODAlbumInfo	albumInfo = null;
			try
			{
				albumInfo = new HPODAlbumInfo();
				// A failed read returns the album ID with title, description, MPV path and date
				// stored, but with no assets.
				hpodaiOriginalAssetList = albumInfo.Read_hpodAssetListFromMPVFile(mpvFileNamePath);
			}
			catch
			{
				System.Diagnostics.Trace.WriteLine(
					"CatalogValidator.PopulateAlbum: "+
					"MPV file (" + mpvFileNamePath + ") exists but cannot "+
					"be read. Do nothing and return.");
				return (int)albumID;
			}

			int newCoverImageID;
			// A missing or empty list sets cover 0 explicitly. Otherwise the cover is the ID
			// returned by StoreAlbumAssetList for the first listed path, which is 0 when that path
			// has no ID.
			if (hpodaiOriginalAssetList == null || hpodaiOriginalAssetList.Count == 0)
			{
				newCoverImageID = 0;
				ImageManager.SetGroupInfo(
					ImageManager.GroupTag.Album, 
					(short)albumID, 
					ImageManager.GroupTag.AlbumCoverImageID,
					newCoverImageID);
				return (int)albumID;
			}
			// markAsOriginal is true here, so non-audio images from this MPV file are flagged as
			// photographic originals.
			newCoverImageID = StoreAlbumAssetList(
				(short)albumID, hpodaiOriginalAssetList, true);
			ImageManager.SetGroupInfo(
				ImageManager.GroupTag.Album, 
				(short)albumID, 
				ImageManager.GroupTag.AlbumCoverImageID,
				newCoverImageID);
			return (int)albumID;
		}
		/// <summary>
		/// Writes the given assets into the album's MPV file, stores them in the
		/// catalog, sets the album cover and assigns the album order.
		/// </summary>
		/// <param name="atLocation">
		///		-1 means append
		///		 0 means prepend, insert before (first) element
		///		+n means insert before nth (0-based) element
		/// </param>
		/// <returns>CatalogID of album cover image</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static int PopulateAlbum(
			short albumID,
			int albumCoverImageID,
			AssetList cueAssetListOriginals,
			string mpvFileName,
			short atLocation)
		{
			// Whether the file exists decides between extending the MPV file and creating it, so
			// it is checked before anything is written.
			bool isMPVFileExist = false;
			FileInfo mpvFileInfo = null;
			// The early failures return cover 0 before the MPV file or the catalog is touched.
			try
			{
				mpvFileInfo = new FileInfo(mpvFileName);
				isMPVFileExist = mpvFileInfo.Exists;
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(
					"ImageManager.PopulateAlbum: "+
					"FileInfo throws exception for MPV file: " + mpvFileName + 
					" Return with coverID 0. Message: " + ex.Message);
				return 0;
			}

			IHPODAIAssetList hpodaiAssetList = null;
			HPODAlbumInfo albumInfo = null;
			try
			{
				albumInfo = new HPODAlbumInfo();
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(
					"ImageManager.PopulateAlbum: "+
					"HPODAlbumInfoObj throws exception. "+
					"Return with coverID 0. Message: " + ex.Message);
				return 0;
			}

			if (albumInfo == null)
			{
				if (_ErrorLog)
				{
					System.Diagnostics.Trace.WriteLine(
						"ImageManager.PopulateAlbum: "+
						"HPODAlbumInfoObj is null. Return with coverID 0.");
				}
				return 0;
			}
			bool bHasCoverParameter = false;
			if (isMPVFileExist)
			{
				// For an existing file, the HPODAI list sent to the catalog is converted from
				// cueAssetListOriginals, while the file itself is extended by an append (-1) or an
				// insert at atLocation.
				hpodaiAssetList = albumInfo.ConvertTohpodaiAssetList(cueAssetListOriginals);
				// The default label sits before case 0, which C# allows. Only a prepend (0) marks
				// the cover to be picked again; an append or an insert further in keeps the stored
				// cover.
				switch (atLocation)
				{
					case -1:
						albumInfo.Append_cueAssetListToMPVFile(mpvFileName, cueAssetListOriginals);
						bHasCoverParameter = false;
						break;
					default:
						albumInfo.Insert_cueAssetListToMPVFile(mpvFileName, cueAssetListOriginals, atLocation);
						bHasCoverParameter = false;
						break;
					case 0:
						albumInfo.Insert_cueAssetListToMPVFile(mpvFileName, cueAssetListOriginals, atLocation);
						bHasCoverParameter = true;
						break;
				}
			}
			else
			{
				// A new MPV file is recorded on the album before it is written.
				// Write_cueAssetListToMPVFile returns the HPODAI list used for the catalog, and a
				// newly written file always has its cover picked again.
				ImageManager.SetGroupInfo(
					ImageManager.GroupTag.Album, 
					(short)albumID, 
					ImageManager.GroupTag.AlbumMPVFile,
					mpvFileName);

				hpodaiAssetList = albumInfo.Write_cueAssetListToMPVFile(mpvFileName, cueAssetListOriginals);
				bHasCoverParameter = true;
			}
			
			try
			{
				// FileInfo caches file state from its first access, which came before the write
				// above; Refresh makes LastWriteTime reflect the write.
				mpvFileInfo.Refresh();
				ImageManager.SetGroupInfo(
					ImageManager.GroupTag.Album, 
					albumID, 
					ImageManager.GroupTag.AlbumMPVFileModDate,
					(DateTime)mpvFileInfo.LastWriteTime);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(
					"ImageManager.PopulateAlbum: "+
					"mpvFileInfo.Refresh throws an exception.  "+
					"Setting a very early date.  Message: " + ex.Message);
				// new DateTime(0) equals DateTime.MinValue, a value no real file write time takes.
				DateTime dateTimeMinValue = new DateTime(0);
				ImageManager.SetGroupInfo(
					ImageManager.GroupTag.Album, 
					albumID, 
					ImageManager.GroupTag.AlbumMPVFileModDate,
					dateTimeMinValue);
			}
			// markAsOriginal is false, and the returned first-path ID is ignored; the cover comes
			// from the steps below instead.
			StoreAlbumAssetList(albumID, hpodaiAssetList, false);

			int coverID;
			if (bHasCoverParameter)
			{
				coverID = 0;
				// The cover is albumCoverImageID only if some asset in the list carries that
				// CatalogID, and 0 otherwise. Example: IDs {7, 42} with albumCoverImageID 42 give
				// cover 42, and with 99 they give 0.
				for (int ix = 0; ix < cueAssetListOriginals.Count; ix++)
				{
					if (cueAssetListOriginals[ix].CatalogID == albumCoverImageID)
					{
						coverID = (int)cueAssetListOriginals[ix].CatalogID;
						break;
					}
				} 
	
				ImageManager.SetGroupInfo(
					ImageManager.GroupTag.Album, 
					albumID, 
					ImageManager.GroupTag.AlbumCoverImageID,
					coverID);
			}
			else
			{
				// When the cover is not picked again, the stored AlbumCoverImageID is read back so
				// the return value still names the current cover.
				coverID = (int)ImageManager.GetGroupInfo(
					ImageManager.GroupTag.Album, albumID, (int)ImageManager.GroupTag.AlbumCoverImageID);
			}
				
			
			//assign order
			if (-1 != atLocation)
			{
				// Every inserted asset gets the same AlbumOrder, atLocation + 1: an insert at 3
				// sets 4 on each asset, and a prepend sets 1. Appends (-1) assign no order here.
				for (int ix = cueAssetListOriginals.Count - 1; ix >= 0; ix--)
				{
					ImageManager.SetImageGroupData(
						ImageManager.GroupTag.Album, 
						albumID, 
						(cueAssetListOriginals[ix]).CatalogID, 
						ImageManager.ImageTagModify.AlbumOrder,
						(atLocation+1));
				}
			}
			return (int)coverID;
		}

		/// <summary>
		/// Writes the given assets into the album's MPV file, stores them in the
		/// catalog, sets the album cover and assigns the album order.
		/// </summary>
		/// <param name="atLocation">
		///		-1 means append
		///		 0 means prepend, insert before (first) element
		///		+n means insert before nth (0-based) element
		/// </param>
		/// <returns>CatalogID of album cover image</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static int PopulateAlbum(
			short albumID,
			int albumCoverImageID,
			AssetList cueAssetListOriginals,
			AssetList cueAssetListCopies2,
			string mpvFileName,
			short atLocation)
		{
			// Runs the same sequence as the five-parameter overload: existence check, write or
			// extend, date record, catalog store, cover, then order. Each of those steps reads
			// cueAssetListOriginals.
			bool isMPVFileExist = false;
			FileInfo mpvFileInfo = null;
			try
			{
				mpvFileInfo = new FileInfo(mpvFileName);
				isMPVFileExist = mpvFileInfo.Exists;
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(
					"ImageManager.PopulateAlbum: "+
					"FileInfo throws exception for MPV file: " + mpvFileName + 
					" Return with coverID 0. Message: " + ex.Message);
				return 0;
			}

			IHPODAIAssetList hpodaiAssetList = null;
			HPODAlbumInfo albumInfo = null;
			try
			{
				albumInfo = new HPODAlbumInfo();
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(
					"ImageManager.PopulateAlbum: "+
					"HPODAlbumInfoObj throws exception. "+
					"Return with coverID 0. Message: " + ex.Message);
				return 0;
			}

			if (albumInfo == null)
			{
				if (_ErrorLog)
				{
					System.Diagnostics.Trace.WriteLine(
						"ImageManager.PopulateAlbum: "+
						"HPODAlbumInfoObj is null. Return with coverID 0.");
				}
				return 0;
			}
			bool bHasCoverParameter = false;
			if (isMPVFileExist)
			{
				hpodaiAssetList = albumInfo.ConvertTohpodaiAssetList(cueAssetListOriginals);
				// As in the other overload, the cover is picked again only for atLocation 0 or for
				// a newly written file.
				switch (atLocation)
				{
					case -1:
						albumInfo.Append_cueAssetListToMPVFile(mpvFileName, cueAssetListOriginals);
						bHasCoverParameter = false;
						break;
					default:
						albumInfo.Insert_cueAssetListToMPVFile(mpvFileName, cueAssetListOriginals, atLocation);
						bHasCoverParameter = false;
						break;
					case 0:
						albumInfo.Insert_cueAssetListToMPVFile(mpvFileName, cueAssetListOriginals, atLocation);
						bHasCoverParameter = true;
						break;
				}
			}
			else
			{
				ImageManager.SetGroupInfo(
					ImageManager.GroupTag.Album, 
					(short)albumID, 
					ImageManager.GroupTag.AlbumMPVFile,
					mpvFileName);

				hpodaiAssetList = albumInfo.Write_cueAssetListToMPVFile(mpvFileName, cueAssetListOriginals);
				bHasCoverParameter = true;
			}
			
			try
			{
				// Refresh picks up the write just made; if it fails, the stored date falls back to
				// DateTime.MinValue.
				mpvFileInfo.Refresh();
				ImageManager.SetGroupInfo(
					ImageManager.GroupTag.Album, 
					albumID, 
					ImageManager.GroupTag.AlbumMPVFileModDate,
					(DateTime)mpvFileInfo.LastWriteTime);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(
					"ImageManager.PopulateAlbum: "+
					"mpvFileInfo.Refresh throws an exception.  "+
					"Setting a very early date.  Message: " + ex.Message);
				DateTime dateTimeMinValue = new DateTime(0);
				ImageManager.SetGroupInfo(
					ImageManager.GroupTag.Album, 
					albumID, 
					ImageManager.GroupTag.AlbumMPVFileModDate,
					dateTimeMinValue);
			}
			StoreAlbumAssetList(albumID, hpodaiAssetList, false);

			int coverID;
			if (bHasCoverParameter)
			{
				coverID = 0;
				for (int ix = 0; ix < cueAssetListOriginals.Count; ix++)
				{
					if (cueAssetListOriginals[ix].CatalogID == albumCoverImageID)
					{
						coverID = (int)cueAssetListOriginals[ix].CatalogID;
						break;
					}
				} 
	
				ImageManager.SetGroupInfo(
					ImageManager.GroupTag.Album, 
					albumID, 
					ImageManager.GroupTag.AlbumCoverImageID,
					coverID);
			}
			else
			{
				coverID = (int)ImageManager.GetGroupInfo(
					ImageManager.GroupTag.Album, albumID, (int)ImageManager.GroupTag.AlbumCoverImageID);
			}
				
			
			//assign order
			if (-1 != atLocation)
			{
				// Order value atLocation + 1 again goes to every inserted asset, for example 1 for
				// a prepend.
				for (int ix = cueAssetListOriginals.Count - 1; ix >= 0; ix--)
				{
					ImageManager.SetImageGroupData(
						ImageManager.GroupTag.Album, 
						albumID, 
						(cueAssetListOriginals[ix]).CatalogID, 
						ImageManager.ImageTagModify.AlbumOrder,
						(atLocation+1));
				}
			}
			return (int)coverID;
		}
		#endregion

		/// <summary>
		/// Fills in the catalog ID of every asset whose catalog ID is not set yet.
		/// </summary>
		/// <param name="cueAssetList">Assets to complete</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void FillImageID(AssetList cueAssetList)
		{
			int imageID = 0;
			if (cueAssetList == null)
				return;
			for (int ix = 0; ix < cueAssetList.Count; ix++)
			{
				// Only entries with CatalogID 0 or below are looked up; a lookup that returns 0
				// leaves the entry unchanged.
				if (cueAssetList[ix].CatalogID <= 0)
				{
					imageID = ImageManager.GetImageID(cueAssetList[ix].PathName);
					if (imageID != 0)
					{
						cueAssetList[ix].CatalogID = imageID;
					}
				} 
			}
		}
		#endregion
		#endregion

		#region "ImageManager and AlbumManage"

		#region "Retrieving MPV-related detail of albums from the catalogs"

		/// <summary>
		/// Returns true when any album holding this image has AlbumType 1, and the first match ends
		/// the scan. A null or empty group list, no match, or any exception (a failed cast
		/// included) gives false.
		/// </summary>
		public static bool IsAlbumAssociated(int imageID)
		{
			try
			{
				short[] albumIDs = (short[])ImageManager.GetImageGroups(
					ImageManager.GroupTag.Album, imageID);
				if (albumIDs == null || albumIDs.Length == 0)
				{
					return false;
				}

				short albumType = short.MaxValue;

				for (int ix = 0; ix < albumIDs.Length; ix++)
				{
					albumType = (short)ImageManager.GetGroupInfo(
						ImageManager.GroupTag.Album, albumIDs[ix], (int)ImageManager.GroupTag.AlbumType);
					if (albumType == 1)
					{
						return true;
					}
				}
				return false;

			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Image ID 0 means the path is not cataloged, which gives false without querying any
		/// album.
		/// </summary>
		public static bool IsAlbumAssociated(string fileNamePath)
		{
			int imageID = ImageManager.GetImageID(fileNamePath);
			if (imageID == 0)
				return false;
			return IsAlbumAssociated(imageID);
		}

		public static short[] GetAlbumIDList()
		{
			return new short[0];
		}


		/// <summary>
		/// Passes true, so the cache is always refreshed before filtering.
		/// </summary>
		public static short[] GetAlbumIDList(ImageManager.AlbumTypes albumType)
		{
			return GetAlbumIDList(albumType, true);
		}
		/// <summary>
		/// Takes all album IDs, fresh or from _GetAlbumIDListCache when refreshList is false, and
		/// keeps those whose AlbumType equals albumType, in fetched order. Any exception returns an
		/// empty array.
		/// </summary>
		public static short[] GetAlbumIDList(ImageManager.AlbumTypes albumType, bool refreshList)
		{
			try
			{
				short[] expectedAlbumIDs;
				if (refreshList)
				{
					#region "Retrieve a new list"
					object obj = ImageManager.GetGroupList(ImageManager.GroupTag.Album);
					expectedAlbumIDs = obj as short[];
					// The cache is overwritten even when the cast gave null, so a later
					// non-refreshing call fetches again.
					_GetAlbumIDListCache = expectedAlbumIDs;
					#endregion 
				}//if
				else
				{
					//use existing list from cache.
					//if the cache is null[fail to generate before], then generate new list.
					expectedAlbumIDs = _GetAlbumIDListCache;
					if (expectedAlbumIDs == null)
					{
						object obj = ImageManager.GetGroupList(ImageManager.GroupTag.Album);
						// A list fetched here is not written back to the cache.
						expectedAlbumIDs = obj as short[];		
					}
				}//else

				if (expectedAlbumIDs == null)
				{
					System.Diagnostics.Trace.WriteLine(
						"GetAlbumIDList: GetGroupList is returning an unexpected "+
						"object.  Expecting an array of integers.");
					return new short[0];
				}
				
				// expectedAlbumIDs2 is sized for every ID matching and filled from the front, with
				// count tracking the used slots. Example: IDs {3, 5, 8} where 3 and 8 match give
				// count 2.
				short[] expectedAlbumIDs2 = new short[expectedAlbumIDs.Length];
				int count = 0;
				for (int i = 0; i < expectedAlbumIDs.Length; i++)
				{
					if ((short)albumType 
						== (short)ImageManager.GetGroupInfo(
							ImageManager.GroupTag.Album, expectedAlbumIDs[i], 
							(int)ImageManager.GroupTag.AlbumType))
					{
						expectedAlbumIDs2[count] = expectedAlbumIDs[i];
						count ++;
					}
				}

				int len = count;
				if  (len == 0)
					return new short[0];
				// When every ID matched, the fetched array itself is returned, which after a
				// refresh is the same instance held in the cache; otherwise the first count
				// entries are copied out, giving {3, 8} in the example.
				if (expectedAlbumIDs.Length == len)
				{
					return expectedAlbumIDs;
				}
				short[] ret = new short[len];
				Array.Copy(expectedAlbumIDs2, ret, len);

				return ret;
			}//try
			catch
			{
				return new short[0];
			}//catch
		}
		#endregion

		/// <summary>
		/// Compares each album's stored AlbumMPVFile with mpvFileNamePath, ignoring case under the
		/// invariant culture, and returns the first matching album ID, or 0 when none matches.
		/// </summary>
		public static int FindAlbumID(string mpvFileNamePath)
		{
			//Find album ID.
			short[] albumIDs = null;
			albumIDs = GetAlbumIDList();
			#region "Debug string that is only enabled in debug builds"
			if (_DetailedLog)
			{
				System.Diagnostics.Trace.WriteLine("FindAlbumID: "+
					"Looking for albumID for mpvFileName: " + mpvFileNamePath);
			} 
			#endregion
			if (albumIDs != null)
			{
				for (int ix = 0; ix < albumIDs.Length; ix++)
				{
					string groupMPVFile = (string)ImageManager.GetGroupInfo(
						ImageManager.GroupTag.Album, albumIDs[ix], 
						(int)ImageManager.GroupTag.AlbumMPVFile);
					// A null or empty search path only writes an error trace; the comparison still
					// runs with it.
					if (mpvFileNamePath == null 
						|| mpvFileNamePath == string.Empty)
					{
						if (_ErrorLog)
						{
							System.Diagnostics.Trace.WriteLine(
								"FindAlbumID: mpvFileName is set to null or is empty " +
								"for albumID " + albumIDs[ix]
								+ ".  Incorrect value, but continuing to search for "+
								"album ID.");
						}
					}	
					if (String.Compare(
						groupMPVFile, 
						mpvFileNamePath, 
						true, 
						System.Globalization.CultureInfo.InvariantCulture) == 0)
					{
						return albumIDs[ix];
					}
				}//for
			}//if
			return 0;//zero means no mpvFileNamePath was found in the database.
		}
		/// <summary>
		/// Returns true whenever it cannot show the file is unchanged: for album ID 0, for a path
		/// FileInfo rejects, or for a stored date that cannot be read or cast. Otherwise it returns
		/// what Util.IsDateChanged reports for the file's write time against the
		/// AlbumMPVFileModDate stored by PopulateAlbum.
		/// </summary>
		public static bool IsMPVFileDateChanged(short albumID, string mpvFileNamePath)
		{
			if (albumID == 0)
				return true;
			FileInfo fi = null;
			try
			{
				fi = new FileInfo(mpvFileNamePath);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(
					"FindAlbumID: mpv file, " + mpvFileNamePath + 
					" does not exist. Message: ",
					ex.Message);
				return true;
			}

			DateTime dbLastWriteTime;
			try
			{
				dbLastWriteTime = (DateTime)ImageManager.GetGroupInfo(
					ImageManager.GroupTag.Album, albumID,
					(int)ImageManager.GroupTag.AlbumMPVFileModDate);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(
					"FindAlbumID: mpvFileDateTime in database throws an exception.",
					ex.Message);
				return true;
			}
			if (Util.IsDateChanged(
				fi.LastWriteTime, 
				dbLastWriteTime,
				Util.IsDateChangedComparisonMode.CompareWithOADateConversion)
				)
				{
				return true;
			}
			return false;
		}

		#endregion
	
	}//class
}
