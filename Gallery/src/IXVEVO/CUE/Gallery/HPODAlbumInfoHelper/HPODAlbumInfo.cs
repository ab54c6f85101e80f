using System;
using System.IO;
using System.Collections.Specialized;
using System.Diagnostics;
using IXVEVO.CUE.Util;
using IXVEVO.CUE.IO.PathUtilities;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.hpodai.interop;
using IXVEVO.CUE.hpodmpv_md.interop;



namespace IXVEVO.CUE.Gallery.HPODAlbumInfoHelper
{
	/// <summary>
	/// Summary description for HPODAlbumInfo.
	/// 
	///		This class serves as a proxy for the unmanaged dlls:  hpodai.dll (which creates the
	///	AlbumInfo object) and hpodmpv_md.dll (which allows reading and writing of an MPV file
	///	based on an AlbumInfo object).
	/// </summary>
	public class HPODAlbumInfo : MpvAssetData
	{

		//
		//	Add member variables:
		//
		private IXVEVO.CUE.hpodai.interop.HPODAlbumInfoClass				_albumInfo	= null;
		private IXVEVO.CUE.hpodmpv_md.interop.HPODAIMapperClass				_mapper		= null;
		private bool														_lastWriteFailed	= false;

		// special construcor for HPODAlbumInfo
		public HPODAlbumInfo() : base()
		{
			try 
			{
				// If the first object cannot be created, the method returns before creating
				// _mapper, so both fields stay null. Later calls that use them throw
				// NullReferenceException, which their own catch blocks then trace.
				_albumInfo		= new IXVEVO.CUE.hpodai.interop.HPODAlbumInfoClass();
			} 
			catch(Exception e) 
			{
				Trace.WriteLine("HPODAlbumInfo constructor: Cannot instantiate HPODAlbumInfoClass object. Message: " + e.Message);
				// no point in continuing here
				return;
			}
			try 
			{
				_mapper = new IXVEVO.CUE.hpodmpv_md.interop.HPODAIMapperClass();
			} 
			catch(Exception e) 
			{
				Trace.WriteLine("HPODAlbumInfo constructor: Cannot instantiate HPODAIMapperClass object. Message: " + e.Message);
			}
		}


		//
		//	Public Methods:
		//

		/// <summary>
		/// This method assumes that the input string collection is a list of fully qualified file names
		/// which are valid gallery file types.
		/// 
		/// It takes the collection and creates a list of cueAssetBase objects, then returns the
		/// list, if at least one file name conversion succeeds.
		/// </summary>
		/// <param name="fileList"></param>
		/// <returns></returns>
		public AssetList ConvertToCueAssetList(StringCollection fileList)
		{
			AssetList						assetList	= new AssetList();

			// Files whose type is not recognised are skipped. If any recognised file fails to
			// become an asset, the whole result is null rather than a partial list; an empty input
			// gives an empty list.
			foreach(string filename in (fileList)) 
			{
				if(AssetTypes.IsStillImage(filename)) 
				{
					try 
					{
						StillImageAsset			still		= new StillImageAsset();
						still.PathName						= filename;
						assetList.Add(still); 

					} 
					catch(Exception e) 
					{
						Trace.WriteLine("ConvertToCueAssetList: fail creating cueAssetList for file: " + filename + 
							" Message: " + e.Message);
						return null;
					}
				}
				else if(AssetTypes.IsAudio(filename))
				{
					try 
					{
						AudioAsset			audio		= new AudioAsset();
						audio.PathName					= filename;
						assetList.Add(audio);
					} 
					catch(Exception e) 
					{
						Trace.WriteLine(
							"ConvertToCueAssetList: fail creating cueAssetList for file: " + filename +
							" Message: " + e.Message);
						return null;
					}
				}
				else if(AssetTypes.IsVideo(filename))
				{
					try 
					{
						VideoAsset			video		= new VideoAsset();
						video.PathName					= filename;
						assetList.Add(video);
					} 
					catch(Exception e) 
					{
						Trace.WriteLine(
							"ConvertToCueAssetList: failed creating cueAssetList for file: " + filename +
							" Message: " + e.Message);
						return null;
					}
				}
				// do nothing if format is not recognized

			} // end foreach loop	

			return assetList;
		} // end ConvertToCueAssetList
		
		
		/// <summary>
		/// This method converts a list of file names into an MPV file whose foreground
		/// asset list consists of assets whose file names correspond to the input file names.
		/// 
		/// (Note that the possible types of files is restricted to those in the asset list as
		/// defined in the gallery.)
		/// </summary>
		/// <param name="fileList">input list of fully qualified file names</param>
		/// <param name="MPVFilePath">output MPV file path & name</param>
		public void WriteToMPVFile(StringCollection fileList, string MPVFilePath)
		{
			IHPODAIAssetList						hpodaiAssetList	= null;

			// Convert listing of file names into a team6 AssetList:
			AssetList								cueAssetList	= ConvertToCueAssetList(fileList);

			// Only a null result stops the write. An empty list, which can come from input with no
			// recognised files, is still converted and saved as an album with no assets.
			if(cueAssetList == null) 
			{
				Trace.WriteLine("WriteToMPVFile: the resultant cueAssetList is null.  No MPV file created.");
				return;
			}
			else 
			{
				// convert cue asset list to HPODAIAssetList:
				hpodaiAssetList = ConvertTohpodaiAssetList(cueAssetList);

				if(hpodaiAssetList == null) 
				{
					Trace.WriteLine("WriteToMPVFile: the resultant hpodaiAssetList is null.  No MPV file created.");
				}
				else 
				{
					// The cast to the concrete class is needed because WriteToFile assigns a
					// HPODAIAssetList; a different implementation of the interface throws
					// InvalidCastException here.
					WriteToFile(MPVFilePath, (HPODAIAssetList) hpodaiAssetList);
				}
			}
		} // end WriteToMPVFile


		/// <summary>
		/// This function is used to write a list of files to an MPV file as specified
		/// by MPVFilePath
		/// </summary>
		/// <param name="assetList">HPODAIAssetList which holds an asset list class used by HPODAlbum</param>
		/// <param name="fileNamePath">path and name of destination MPV file</param>
		private void WriteToFile(string fileNamePath, HPODAIAssetList assetList)
		{

			string									originalName	= fileNamePath;
			_lastWriteFailed = false;

			// Commit the cue asset list to the MPV file
			try 
			{
				// The list is assigned before the path is reworked, so if a later step throws,
				// _albumInfo keeps the new list even though nothing was saved.
				_albumInfo.ForegroundAssetList	= assetList;

				//	correct the drive letter occurance of double slash: X:\\ becomes X:\
				fileNamePath = CorrectDriveLetterPath(fileNamePath);
					
				// correct occurances of excessive back slash separators:
				fileNamePath = CorrectExcessiveSeparators(fileNamePath);

				// determine the shortened filename (for destination file):
				fileNamePath = LegacyPaths.GetShortFilename(fileNamePath, true);

				// When saving to Manifest, use the short filename alias used to create the file instead of the fullname.
				// This is important when the gallery subdirectory prefix is of the longfilename type.
				// IMPORTANT: ALWAYS use the short version of a gallery anchor when saving to the manifest.
				// After reading a .MPV from a manifest, it is preferable to convert the AssetList, so the embedded
				// assets (video, stills, and audio) can be iterated.
				_mapper.saveToManifest(_albumInfo, fileNamePath);
			} 
			catch(Exception e) 
			{
				_lastWriteFailed = true;
				Trace.WriteLine("WriteToFile to create MPV file: Exception Caught - Message: " + e.Message +
					" Inner: " + (e.InnerException != null ? e.InnerException.Message : string.Empty) + " for MPV filenamepath: " + originalName);
			}
			catch 
			{
				_lastWriteFailed = true;
				Trace.WriteLine("WriteToFile to create MPV file: Exception Caught - for MPV filenamepath: " + originalName);
			}
		} // end WriteToFile

		/// <summary>Collapses doubled separators that follow the drive letter.</summary>
		/// <param name="fileNamePath"></param>
		/// <returns></returns>
		private string CorrectDriveLetterPath( string fileNamePath )
		{
			// Look for Drive letter problem (unncessary when "\" replaced by [TAB]) First occurance X:\\
			int							counter			= 0;
			string						origFileNamePath= fileNamePath;
			// The loop stops once no ":\\" pair remains; because Replace rewrites every occurrence
			// each pass, a run like ":\\\\" needs several passes, each removing one separator. The
			// index must be greater than zero, so a match at the very start is not treated as a
			// drive letter.
			while(fileNamePath.IndexOf(":\\\\") > 0) 
			{
				counter++;
				// so we don't get caught in an endless loop...
				if(counter > 1000) 
				{
					Trace.WriteLine("WriteToFile to create MPV file found problem with MPV filenamepath: " + origFileNamePath);
					// get out of this loop...
					break;
				}
				fileNamePath = fileNamePath.Replace(":\\\\", ":\\");
			}
			return fileNamePath;
		}

		/// <summary>Collapses doubled back slash separators that are not at the front of the path.</summary>
		/// <param name="fileNamePath"></param>
		/// <returns></returns>
		private string CorrectExcessiveSeparators(string fileNamePath)
		{
			// correct occurances of excessive back slash separators:
			int							counter			= 0;
			const string				DOUBLE_SLASH	= "\\\\";
			string						origFileNamePath= fileNamePath;
			int							doubleSlashIndex= fileNamePath.IndexOf(DOUBLE_SLASH);
			
			while(doubleSlashIndex > -1) 
			{
				counter++;
				// so we don't get caught in an endless loop...
				if(counter > 1000) 
				{
					Trace.WriteLine("WriteToFile to create MPV file found problem with MPV filenamepath: " + origFileNamePath);
					// get out of this loop...
					break;
				}
				if(doubleSlashIndex == 0) 
				{
					// ignore and look for next (index of search target string):
					doubleSlashIndex = fileNamePath.IndexOf(DOUBLE_SLASH, (doubleSlashIndex + DOUBLE_SLASH.Length));

				}
				// Found a doubleslash, but its not at the front:
				else 
				{
					// Only the part from this pair onward is collapsed, so a leading "\\" is kept.
					fileNamePath = fileNamePath.Substring(0, doubleSlashIndex) + fileNamePath.Substring(doubleSlashIndex).Replace(DOUBLE_SLASH, @"\");
					doubleSlashIndex = fileNamePath.IndexOf(DOUBLE_SLASH);
				}
			}
			return fileNamePath;
		}

		/// <summary>
		/// This function is used when you just want to extract an MPV file to Manifest, maybe for further parsing.
		/// On failure to extract the file to the Manifest, the failure is traced and the exception
		/// is rethrown.
		/// </summary>
		/// <param name="MPVFilePath"></param>
		private void ExtractFromManifest(string MPVFilePath)
		{
			try 
			{
				// correct the drive letter occurance of double slash: X:\\ becomes X:\
				MPVFilePath = CorrectDriveLetterPath(MPVFilePath);

				// correct occurances of excessive back slash separators:		
				MPVFilePath = CorrectExcessiveSeparators(MPVFilePath);

				//	Use the short file name version when extracting from .MPV file. This enables the .MPV
				// to be inspected, copied, etc. and still be able to run (without having to have the user
				// to modify the Gallery.ini file to reflect modified absolute paths to the .MPV file.)
				// Note: ONLY use the short file naming when extracted from .MPV file; when saving, do NOT use
				// the short filename...use the longfilename, or the media refresh engine (scanclient.exe) will
				// fail when locating the image files to burn.

				MPVFilePath = LegacyPaths.GetShortFilename(MPVFilePath, false);
			} 
			catch 
			{
				try 
				{
					Trace.WriteLine("HPODAlbumInfo.ExtractFromManifest: Can't obtain shortfilename version of MPVFilePath.  MPVFilePath is: " + MPVFilePath);
				} 
				catch 
				{
				}
			}

			// Attempt to read from manifest
			try 
			{
				// obtain the short name version of .MPV file for purposes of scanclient.exe (Snapfish) success.
				// Otherwise, attempting to play a .MPV in backgroundKiosk video playlist will fail to burn correctly).
				_mapper.extractFromManifest(MPVFilePath, _albumInfo);
			} 
			catch(Exception e) 
			{
				Trace.WriteLine("HPODAlbumInfo.ExtractFromManifest: HPODAlbum Mapper (extractFromManifest call) fails to extract from file: " + MPVFilePath + " Message: " + e.Message); 
				throw;
			}
		}


		/// <summary>
		/// This method allows the user of the gallery (client) to read a compressed format of AlbumInfo
		/// into an AlbumInfo object created here.
		/// </summary>
		/// <param name="MPVFilePath">name of the file (fully qualified path name) to be read in</param>
		/// <returns>list of file names read from the MPV file</returns>
		public StringCollection ReadFromMPVFile(string MPVFilePath)
		{
			StringCollection					fileList		= new StringCollection();
			IHPODAIAssetList					assetList		= null;
			IHPODAIStillAudio					singleAudioStill= null;
			IHPODAIAudio						audio			= null;
			IHPODAIVideoAudio					singleAudioVideo= null;
			IHPODAIBase							asset			= null;
		
			
			// First extract the asset list from the MPV file if possible:
			try 
			{
				// Use short filename when referencing the .MPV file into system, so user can inspect, copy, etc.
				// and still have everything function correctly.
				ExtractFromManifest(MPVFilePath);
			} 
			catch 
			{
				try 
				{
					Trace.WriteLine("HPODAlbumInfo.ReadFromMPVFile: ExtractFromManifest fails for file: " + MPVFilePath);
				} 
				catch 
				{
				}
				StringCollection					emptyList		= new StringCollection();
				// Clearing the newly created collection has no effect, because it is already
				// empty.
				emptyList.Clear();
				return emptyList;
			}

			// the MPVFile has been successfully opened and loaded into the manifest, represented as an AlbumInfo object.
			// That object now needs to be mined for the asset types.
			try 
			{
				assetList = _albumInfo.ForegroundAssetList;
				int						numAssets = assetList.Count;

				// The interop asset list is indexed from 1, so the loop runs from 1 up to and
				// including Count; starting at 0 would fail on the first element.
				for(int index = 1; index <= numAssets; index++) 
				{

					// a starting place...
					asset = (IHPODAIBase) assetList[index];
					// An asset from the asset list can have either stills, audio, or video associated with it, but not
					// more than one of these types.

					tagHPODAssetTypeGroup GroupType = asset.GetAssetTypeGroup();

					switch((int) GroupType) 
					{
						case (int) tagHPODAssetTypeGroup.hpodALBUMGROUP_STILL:
						{
							singleAudioStill = (IHPODAIStillAudio) asset;

							// Then a still image has been obtained from the asset list.  Return it to the client.
							fileList.Add(singleAudioStill.StillSourceFile);
							break;
						}
						case (int) tagHPODAssetTypeGroup.hpodALBUMGROUP_AUDIO:
						{
							audio = (IHPODAIAudio) asset;

							// Then a single audio stream has been obtained from the asset list.  Return it to the client.
							fileList.Add(audio.AudioSourceFile);
							break;
						}
						case (int) tagHPODAssetTypeGroup.hpodALBUMGROUP_VIDEO:
						{
							singleAudioVideo = (IHPODAIVideoAudio) asset;

							// Then a video object has been obtained from the asset list.  Return it to the client.
							fileList.Add(singleAudioVideo.VisualSourceFile);
							break;
						}
					} // end switch
				} // end for loop
			} 
			catch(Exception e) 
			{
				// set to no files in the manifest (on failure to obtain foreground asset list)
				Trace.WriteLine("HPODAlbumInfo.ReadFromMPVFile: cannot retrieve foreground asset list: " + MPVFilePath + 
					" Message: " + e.Message);
				// Any failure partway through the list discards the paths already collected, so
				// the caller gets either every path or none.
				fileList		= new StringCollection();
				fileList.Clear();
				return fileList;
			}
			
			return fileList;
		} // end ReadFromMPVFile

		/// <summary>
		/// This method is used when you don't really want a StringCollection of file names, but rather, you want the
		/// actual asset list for the given MPV file..
		/// </summary>
		/// <param name="MPVFilePath">MPV file</param>
		/// <returns>the foreground asset list for the given MPV file</returns>
		public IHPODAIAssetList Read_hpodAssetListFromMPVFile(string MPVFilePath)
		{
			IHPODAIAssetList				assetList		= null;
			
			// First extract the asset list from the MPV file if possible:
			try 
			{
				// Use short filename when referencing the .MPV file into system, so user can inspect, copy, etc.
				// and still have everything function correctly.
				ExtractFromManifest(MPVFilePath);
			} 
			catch 
			{
				try 
				{
					Trace.WriteLine("HPODAlbumInfo.ReadFromMPVFile: ExtractFromManifest fails for file: " + MPVFilePath);
					// Reached when ExtractFromManifest cannot extract the file.
					return null;
				} 
				catch 
				{
					return null;
				}
			}

			// the MPVFile has been successfully opened and loaded into the manifest, represented as an AlbumInfo object.
			// That object now needs to be mined for the asset types.
			try 
			{

				//	When using a hpodaL assetlist directly, since there's no extractFromManifest call in the caller
				//	this function: Read_hpodAssetListFromMPVFile() does the extraction for us
				
				// Obtain foreground asset list & return it.
				assetList = _albumInfo.ForegroundAssetList;


			} 
			catch(Exception e) 
			{
				// Return failure (null) on failure to obtain foreground asset list:
				Trace.WriteLine("HPODAlbumInfo.Read_hpodAssetListFromMPVFile: exception... cannot retrieve foreground asset list: " + MPVFilePath + 
					" Message: " + e.Message);
				return null;
			}
			
			return assetList;
		} // end Read_hpodAssetListFromMPVFile


		/// <summary>
		/// This method writes the given asset list into the given MPV file.
		/// </summary>
		/// <param name="MPVFilePath">MPV file</param>
		/// <param name="hpodAssetList">the foreground asset list to write to the given MPV file</param>
		public void Write_hpodAssetListToMPVFile(string MPVFilePath, IHPODAIAssetList hpodAssetList)
		{
				// This cast throws if hpodAssetList is some other implementation. A null list
				// passes the cast and is written as the foreground list.
				WriteToFile(MPVFilePath, (HPODAIAssetList) hpodAssetList);
		} // end Write_hpodAssetListToMPVFile

		/// <summary>
		/// This method converts an cue asset list into an hpodai asset list, in preparation for use with the
		/// underlying unmanaged hpodmpv_md dlls that allow us to read and write MPV file formatted contained
		/// Album Info.
		/// </summary>
		/// <param name="cueAssetList">input asset list from gallery</param>
		/// <returns>output asset list compatible with MPV file</returns>
		public IHPODAIAssetList ConvertTohpodaiAssetList(AssetList cueAssetList)
		{
			IHPODAIAssetList							hpodaiAssetList	= null;
			
			// Create AssetList object and the necessary video, audio and still objects:
			try 
			{
				hpodaiAssetList = new IXVEVO.CUE.hpodai.interop.HPODAIAssetListClass ();
			} 
			catch(Exception e) 
			{
				Trace.WriteLine(
					"HPODAlbumInfo.ConvertTohpodaiAssetList: Cannot create HPODAIAssetListClass - exception thrown.  Message: " + e.Message);
				return null;
			}
			
			HPODAIAudioClass							audio			= null;
			HPODAIVideoAudioClass						videoAudio		= null;
			HPODAIStillAudioClass						stillAudio		= null;
			
			// Convert the AssetList list of file paths into an HPODAIAssetList, and commit to the AlbumInfo:
			foreach(IXVEVO.CUE.Gallery.Asset.AssetBase theAsset in (cueAssetList)) 
			{
				// The type is taken again from the file name, not from the asset's class, so the
				// cast on the next line throws if a still-image name is held by a non-still asset,
				// and the whole conversion returns null.
				if(AssetTypes.IsStillImage(theAsset.PathName)) 
				{
					try 
					{
						StillImageAsset					stillToConvert = (StillImageAsset) theAsset;
						stillAudio = new HPODAIStillAudioClass();
						stillAudio.StillSourceFile = theAsset.PathName;
						// assuming that only "still" or "still w/audio" combination are our choices for asset type within gallery:
						if(stillToConvert.HasAudio) 
						{
							stillAudio.AssetType = tagHPODAssetType.hpodEMBEDDEDSTILLAUDIO;
						}
						else 
						{
							stillAudio.AssetType = tagHPODAssetType.hpodEMBEDDEDSTILL;
						}
						hpodaiAssetList.Add(stillAudio);
					} 
					catch(Exception e) 
					{
						Trace.WriteLine("HPODAlbumInfo.ConvertTohpodaiAssetList for stills: Fail to create hpodaiAssetList. Message: " + e.Message);
						return null;
					}
				}
				else if(AssetTypes.IsAudio(theAsset.PathName))
				{
					try 
					{
						audio										= new HPODAIAudioClass();
						audio.AssetType 							= tagHPODAssetType.hpodAUDIO;
						audio.AudioSourceFile 						= theAsset.PathName;
						hpodaiAssetList.Add(audio);
					} 
					catch(Exception e) 
					{
						Trace.WriteLine("HPODAlbumInfo.ConvertTohpodaiAssetList for Audio: Fail to create hpodaiAssetList. Message: " + e.Message);
						return null;
					}
				}
				else if(AssetTypes.IsVideo(theAsset.PathName))
				{
					try 
					{
						videoAudio									= new HPODAIVideoAudioClass();
						videoAudio.AssetType						= tagHPODAssetType.hpodVIDEO;
						videoAudio.VisualSourceFile					= theAsset.PathName;
						hpodaiAssetList.Add(videoAudio);
					} 
					catch(Exception e) 
					{
						Trace.WriteLine("HPODAlbumInfo.ConvertTohpodaiAssetList for Video: Fail to create hpodaiAssetList. Message: " + e.Message);
						return null;
					}
				}
				// do nothing if format is not recognized

			} // end foreach loop
			

			return hpodaiAssetList;
		} // end ConvertTohpodaiAssetList


		/// <summary>
		/// This method uses a cueAssetListInsert AssetList and inserts the list into an MPV file at a given location
		/// </summary>
		/// <param name="MPVFilePath">target MPV file</param>
		/// <param name="cueAssetListInsert">Input team6 AssetList</param>
		/// <param name="atLocation">Position in the MPV where the the input AssetList should be inserted</param>
		/// <returns>success => an IHPODAIAssetList, failure => null</returns>
		public IHPODAIAssetList Insert_cueAssetListToMPVFile(string MPVFilePath, AssetList cueAssetListInsert, short atLocation)
		{

			// check to see if the mpv file exists
			bool						fileExists		= false;
			try 
			{
				// File.Exists does not normally throw, returning false on a bad path instead, so a
				// missing or unreachable file takes the branch that returns null.
				fileExists	= File.Exists(MPVFilePath);
			} 
			catch(Exception e) 
			{
				Trace.WriteLine("HPODAlbumInfo.Insert_cueAssetListToMPVFile: File Exception thrown for MPV file: " + MPVFilePath +
					" Message: " + e.Message);
				return null;
			}

			IHPODAIAssetList			MPVAssetList	= null;

			try
			{
				// if the MPV file exists, then insert the team6 AssetList into existing MPV file via an intermediate file:
				if(fileExists)
				{
					AssetList					cueAssetListRead = null;

					// insert the asset into the asset list that has been read from the MPV file:
					AssetList					intermediateAssetList = new AssetList();

					// Read the cueAssetList from the given MPV file:
					cueAssetListRead = Read_cueAssetListFromMPVFile(MPVFilePath);
					// asset to insert at a location within the MPV file is out of bounds...to the right of the list:
					if(atLocation > cueAssetListRead.Count)
					{
						return null;
					}
					// build up an intermediate list with the asset list to be inserted "inserted" at the given location:
					for(int index = 0; index <= cueAssetListRead.Count; index++) 
					{
						// asset to insert at a location within the MPV file:
						if(index == atLocation) 
						{
							for(int idxInsert = 0; idxInsert < cueAssetListInsert.Count; idxInsert++) 
							{
								intermediateAssetList.Add(cueAssetListInsert[idxInsert]);
							}
						}
						// Adding the assets up to the list to be inserted; see inner for loop above:
						if(index < cueAssetListRead.Count) 
						{
							// Only existing assets in the range 0 to Count-1 are copied; the extra
							// pass at index Count adds nothing unless it is the insertion point.
							intermediateAssetList.Add(cueAssetListRead[index]);
						}
					}
					// write the intermediate list to the MPV file:
					MPVAssetList = Write_cueAssetListToMPVFile(MPVFilePath, intermediateAssetList);
					return MPVAssetList;
				}
				// the MPV file doesn't exist, so there is nothing to insert into:
				else 
				{
					return null;
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine("HPODAlbumInfo.Insert_cueAssetListToMPVFile: Exception thrown while trying to insert an asset list into the MPV file.  Message: " + e.Message);
				return null;
			}
		} // end Insert_cueAssetListToMPVFile


		/// <summary>
		/// This method takes an input AssetList and appends its assets to the existing MPV file.
		/// 
		/// It reads the asset list from file, adds the input asset list to the asset list, and
		/// then writes out the file via a sort of "2-phase commit"
		/// </summary>
		/// <param name="MPVFilePath">MPV file to write to</param>
		/// <param name="cueAssetList">Input AssetList to write to MPV file.</param>
		/// <returns></returns>
		public IHPODAIAssetList Append_cueAssetListToMPVFile(string MPVFilePath, AssetList cueAssetList)
		{
			IHPODAIAssetList				MPVAssetList	= null;

			// check to see if the mpv file exists
			bool							fileExists		= false;

			try 
			{
				fileExists	= File.Exists(MPVFilePath);
			} 
			catch(Exception e) 
			{
				Trace.WriteLine("HPODAlbumInfo.Append_cueAssetListToMPVFile: File Exception thrown for MPV file: " + MPVFilePath +
					" Message: " + e.Message);
				return null;
			}
			// if the MPV file exists, then append the input file list:
			if(fileExists) 
			{
				AssetList				assetList	= null;
				// Read the cueAssetList from the given MPV file:
				assetList = Read_cueAssetListFromMPVFile(MPVFilePath);
				// Read_cueAssetListFromMPVFile returns null when the foreground asset list cannot
				// be read, and the append then stops without writing, so the existing file is not
				// overwritten with only the new assets.
				if(assetList == null) 
				{
					return null;
				}

				// iterate through asset list for number of assets and insert into the compound asset list:
				for(int index = 0; index < cueAssetList.Count; index++) 
				{
					assetList.Add(cueAssetList[index]);
				}
				// write the compound asset list into the MPV file:
				MPVAssetList = Write_cueAssetListToMPVFile(MPVFilePath, assetList);

			} 
			else 
			{
				// the MPV file doesn't exist, so write out the cue asset list to empty MPV file:
				MPVAssetList = Write_cueAssetListToMPVFile(MPVFilePath, cueAssetList);
			}
			return MPVAssetList;
		} // end Append_cueAssetListToMPVFile


		/// <summary>
		/// Wrapper function to write a Team6 asset list into an MPV file and return the
		/// corresponding MPV asset list, or null if writing the file fails.
		/// </summary>
		/// <param name="MPVFilePath">File path of MPV file to write</param>
		/// <param name="cueAssetList">input asset list to write to the MPV file</param>
		/// <returns></returns>
		public IHPODAIAssetList Write_cueAssetListToMPVFile(string MPVFilePath, AssetList cueAssetList)
		{
			// Conversion can return null; the write is still attempted, and its cast lets null
			// through, so this method may return null even when no exception occurred.
			IHPODAIAssetList hpodAssetList = ConvertTohpodaiAssetList(cueAssetList);

			try 
			{
				Write_hpodAssetListToMPVFile(MPVFilePath, hpodAssetList);
				if(_lastWriteFailed)
				{
					return null;
				}
			} 
			catch(System.Runtime.InteropServices.COMException e) 
			{
				Trace.WriteLine("Write_hpodAssetListToMPVFile: Exception - " +
					e.Message + 	
					" Error Code: " +
					e.ErrorCode + "Inner: " +
					(e.InnerException != null ? e.InnerException.Message : string.Empty) + "Stack Trace: " +
					e.StackTrace );

				// let the client deal with the error:
				return null;
			} 
			catch(Exception e) 
			{
				Trace.WriteLine("HPODAlbumInfo.Write_cueAssetListToMPVFile: Exception while calling Write_hpodAssetListToMPVFile. Message: " + e.Message);
				return null;
			}
			return hpodAssetList;
		} // end Write_cueAssetListToMPVFile

		
		
		/// <summary>
		/// internal function: Extracts a Team6 asset list from an MPV file and returns it.
		/// </summary>
		/// <param name="MPVFilePath"></param>
		/// <returns></returns>
		public AssetList Read_cueAssetListFromMPVFile(string MPVFilePath)
		{
			IHPODAIAssetList								hpodaiAssetList	= null;
			IHPODAIBase										asset			= null;
			AssetList										cueAssetList	= new AssetList();

			try 
			{
				// A failed extract is traced and the method returns null.
				// Unlike ExtractFromManifest, the path is passed here without separator correction
				// or short-name conversion.
				_mapper.extractFromManifest(MPVFilePath, _albumInfo);
			}
			catch(Exception e) 
			{
				Trace.WriteLine("Read_cueAssetListFromMPVFile: extractFromManifest for MPVFile, " + MPVFilePath +
					" Message: " + e.Message);
				return null;
			}

			try 
			{
				hpodaiAssetList = _albumInfo.ForegroundAssetList;
				
				// iterate through asset list:
				int											numAssetsInList	= hpodaiAssetList.Count;
				// Indexed from 1 through Count, the same as in ReadFromMPVFile. Assets whose group
				// is not still, audio or video are skipped without notice.
				for(int index = 1; index <= numAssetsInList; index++) 
				{
					asset										= (IHPODAIBase) hpodaiAssetList[index];
					switch((int) asset.GetAssetTypeGroup())
					{
						case (int) tagHPODAssetTypeGroup.hpodALBUMGROUP_STILL:
						{
							StillImageAsset						still	= new StillImageAsset();
							IHPODAIStillAudio					stillAudio = (IHPODAIStillAudio) asset;

							still.PathName = stillAudio.StillSourceFile;
							cueAssetList.Add(still);
							break;
						}
						case (int) tagHPODAssetTypeGroup.hpodALBUMGROUP_AUDIO:
						{
							IHPODAIAudio						audio	= (IHPODAIAudio) asset;
							AudioAsset							audioAsset = new AudioAsset();

							audioAsset.PathName = audio.AudioSourceFile;
							cueAssetList.Add(audioAsset);
							break;
						}
						case (int) tagHPODAssetTypeGroup.hpodALBUMGROUP_VIDEO:
						{
							IHPODAIVideoAudio					videoAudio	= (IHPODAIVideoAudio) asset;
							VideoAsset							video = new VideoAsset();

							video.PathName = videoAudio.VisualSourceFile;
							cueAssetList.Add(video);
							break;
						}
						
					} // end switch

				} // end for loop
			} 
			catch(Exception e) 
			{
				Trace.WriteLine("HPODAlbumInfo.Read_cueAssetListFromMPVFile: Cannot obtain foreground asset list. Message: " + e.Message);
				return null;
			}

			return cueAssetList;
		} // end Read_cueAssetListFromMPVFile


		/// <summary>
		/// This is a cast-back (to old look and style of things) function.  It converts an hpodaiAssetList (which
		/// is what an MPV file really is) into a string version which emulates the MXP file formats of the past,
		/// allowing the client to better deal with the changed conversions...
		/// This function only obtains the filepath and name portion of the string for each file in the
		/// input asset list;
		/// </summary>
		/// <param name="hpodaiAssetList">input asset list based on hpodai namespace</param>
		/// <returns>Big String built of filename PATHS (e.g., filename and pathname) from MPV asset list</returns>
		public string GenerateStringOfFileNamesFrom_hpodaiAssetList(IHPODAIAssetList hpodaiAssetList)
		{

			IHPODAIBase								original							= null;
			IHPODAIStillAudio						originalAsStill				= null;
			string									bigString							= string.Empty;

			try 
			{
				if(hpodaiAssetList != null) 
				{
					// One-based indexing, as in the other readers of the interop asset list.
					for(int index = 1; index <= hpodaiAssetList.Count; index++) 
					{
						// Get base object from the asset list:
						original   						= (IHPODAIBase) hpodaiAssetList[index];
						
						// get the type:
						tagHPODAssetTypeGroup						type		= original.GetAssetTypeGroup();

						// only process the still types -- that's all RFE1.0 does:
						if(type == tagHPODAssetTypeGroup.hpodALBUMGROUP_STILL) 
						{
							// retrieve actual asset list object here:
							originalAsStill = (IHPODAIStillAudio) hpodaiAssetList[index];
							// add the filenames to our unbounded list:
							bigString += originalAsStill.StillSourceFile + "|";
						}
					}
				}
			} 
			catch(Exception e) 
			{
				Trace.WriteLine("HPODAlbumInfo.GenerateStringOfFileNamesFrom_hpodaiAssetList: exception thrown. Message: " + e.Message);
				return string.Empty;
			}
			return bigString;
		} // end GenerateStringOfFileNamesFrom_hpodaiAssetList

	} // end class HPODAlbumInfo
} // end namespace CUE.HPODAlbumInfoHelper
