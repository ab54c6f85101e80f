/*
 * Caches image and video thumbnails on disk so they need not be rebuilt. Each thumbnail is
 * Exif-encoded and appended, followed by an 8-byte marker, to a numbered .db file in the cache
 * directory. A matching .dat file holds one binary-serialized FileData record per thumbnail,
 * giving the source path, its write ticks and length, and the blob's offset and size. A
 * DirectoryMap ties one source directory to one .db/.dat pair, the maps are listed in
 * DirectoryMap.dat, and a dictionary keyed by full path indexes every loaded record. A named mutex
 * guards the files across processes, and LastWrite.txt's write time tells each process that
 * another one changed them, prompting a rescan.
 */
#region Using directives
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.InteropServices;

using LEAD.Drawing;
using LEAD.Drawing.Imaging;
using LEAD.Drawing.Imaging.Codecs;
#endregion

namespace IXVEVO.CUE.Gallery.Thumbnails
{

	public partial class GenerateThumbnail: System.IDisposable
	{
		public const int MaxCachedThumbnailWidth = 160;
		public const int MaxCachedThumbnailHeight = 160;
		/// <summary>
		/// Field positions in the '?'-separated string built by MakeCommentString: version, write
		/// ticks, length, audio flag, supported flag, the embedded-thumbnail field carrying
		/// ':'-separated width and height, then the path, _TIFFieldCount fields in all. For example
		/// version 6, ticks 100, length 2048, no audio, supported, not embedded, 160 by 120 and
		/// C:\a.jpg give 6?100?2048?0?1?0:160:120?C:\a.jpg.
		/// </summary>
		const int _VersionField = 0;
		const int _LastWriteField = 1;
		const int _FileLengthField = 2;
		const int _HasAudioField = 3;
		const int _IsSupportedField = 4;
		const int _FromEmbeddedThumbnailField = 5;
		const int _PathNameField = 6;
		/// <summary>
		/// A record read back from a .dat with a lower version than this is rejected by
		/// DeserializeFileData, which then deletes that whole cache pair.
		/// </summary>
		const byte _FileDataVersion = 6;
		const int _TIFFieldCount = 7;
		/// <summary>
		/// Shutdown compacts a map's .db once it holds more than this many deleted records.
		/// </summary>
		const int _DeletedThumbnailThreshold = 10;

		/// <summary>
		/// Positions inside the embedded-thumbnail field once split on ':': the flag at 0, width at
		/// 1, height at 2, three parts in all.
		/// </summary>
		const int _OriginalWidth = 1;
		const int _OriginalHeight = 2;
		const int _FromEmbeddedThumbnailFieldCount = 3;
		/// <summary>
		/// DateTime ticks are 100 ns each, so 10,000 of them make one millisecond; tick differences
		/// are divided or scaled by this.
		/// </summary>
		const int _TicksPerMilliSecond = 10000;
		static string _PreferencesFileName = "ThumbnailPrefs.dat";
		/// <summary>
		/// A stored preferences file carrying any other version is ignored and overwritten with
		/// defaults by DeserializePreferences.
		/// </summary>
		const byte _PreferencesVersion = 2;

		static ThumbnailPreferences _Preferences;
		static string _PreferencesDirectory;
		static string _PreferencesFile;

		/// <summary>
		/// Write time, in ticks, of LastWrite.txt as last seen by this process; UpdateDirectoryMap
		/// rescans the cache directory only when the file's current time differs.
		/// </summary>
		static long _LastWriteTime = 0;
		static string _LastWriteFileName;
		/// <summary>
		/// Caller value stored with the current background request and handed back through
		/// UserData.
		/// </summary>
		static int _UserData = 0;
		/// <summary>
		/// The single generation thread; while it is alive, DeleteCache, DeleteThumbnail,
		/// UpdateFileInfo, the CacheDirectory setter and GenerateThumbnailInForeground refuse to
		/// run.
		/// </summary>
		static Thread _GeneratorThread = null;
		static Thread _RefreshSystemCacheThread = null;
		/// <summary>
		/// Ticks of the last refresh start or finish; RefreshDBInSysFileCache starts a new pass
		/// only after more than _MinSystemCacheRefreshMS has passed since then.
		/// </summary>
		static long _LastSystemCacheRefresh = 0;
		static string _DefaultCacheDirectory;
		static string _DirectoryMapCache;
		/// <summary>
		/// Two minutes: 120000 ms times _TicksPerMilliSecond gives 1,200,000,000 ticks between
		/// refresh passes.
		/// </summary>
		const int _MinSystemCacheRefreshMS = 120000;
		/// <summary>
		/// Separators of the record string built by MakeCommentString, held as char arrays for
		/// splitting and as strings for building.
		/// </summary>
		static char[] _FieldSeparator = {'?'};
		static char[] _SubFieldSeparator = {':'};
		static string _FieldSeparatorString = "?";
		static string _SubFieldSeparatorString = ":";
		/// <summary>
		/// AddThumbnailToCache only appends to a map holding fewer than this many records, deleted
		/// ones included, so a directory with 450 thumbnails ends up in three .db files holding
		/// 200, 200 and 50.
		/// </summary>
		const int _MaxThumbnailsPerDBFile = 200;
		/// <summary>
		/// All known cache maps, null until InitDirectoryMap builds it; several maps may share one
		/// source directory.
		/// </summary>
		static ArrayList _DirectoryMapList = null;
		/// <summary>
		/// Index of the map found by the last FindDirectoryMap or FindDirectoryMapByImageFile call,
		/// tried first on the next lookup; -1 means none, and it is range-checked because maps can
		/// be removed.
		/// </summary>
		static int _CurrentMapListIndex = -1;
		/// <summary>
		/// Highest numeric .db name seen so far; FindDirectoryMap increments it to name the next
		/// cache file.
		/// </summary>
		static int _CacheNumber = 0;
		/// <summary>
		/// In-memory link between one source directory and one .db/.dat pair, holding the records
		/// loaded from the .dat and the scratch flags that Shutdown and FindDirMapFiles set while
		/// checking it.
		/// </summary>
		class DirectoryMap 
		{
			public byte version;
			/// <summary>
			/// Source directory; a bare drive such as C: is stored as C:\ by AddToDirMapList.
			/// </summary>
			public string directory;
			public string imageFilePath;
			public string dataFilePath;
			/// <summary>
			/// Number parsed from the .db name, or -1 when the name is not a number;
			/// FindDirMapFiles matches files by it when both sides have one.
			/// </summary>
			public int imageFilePathNumber;
			/// <summary>
			/// Write times of the .db and .dat recorded after loading or saving them, compared by
			/// FindDirMapFiles to notice that another process rewrote the pair; 0 means not
			/// recorded.
			/// </summary>
			public long imageLastWriteTicks;
			public long dataLastWriteTicks;
			/// <summary>
			/// Set whenever fileDataList changes; SerializeFileDataUnsafe rewrites the .dat only
			/// for maps with this set.
			/// </summary>
			public bool needToSerialize;
			/// <summary>
			/// Scratch flags for Shutdown's drive and directory checks, reset at the start of each
			/// Shutdown.
			/// </summary>
			public bool directoryChecked;
			public bool directoryExists;
			public bool driveChecked;
			public bool driveFixed;
			public bool verifiedImageFilePath;
			public bool verifiedImageFileCount;
			/// <summary>
			/// Every record read from or added to the .dat, deleted ones included, in .dat order;
			/// an empty list means the pair has not been loaded yet.
			/// </summary>
			public ArrayList fileDataList;
			/// <summary>
			/// Scratch flag for FindDirMapFiles, set once a .db in the cache directory has been
			/// matched to this map.
			/// </summary>
			public bool found;
			/// <summary>
			/// Count of deleted records still in fileDataList whose blobs still take space in the
			/// .db; reset when the list is cleared or the file compacted.
			/// </summary>
			public int deletedThumbnails;
			public DirectoryMap()
			{
				fileDataList = new ArrayList();
			}
		}
		/// <summary>
		/// Settings persisted with BinaryFormatter in ThumbnailPrefs.dat under the user's local
		/// application data directory.
		/// </summary>
		[Serializable]
		public class ThumbnailPreferences 
		{
			public byte PreferencesVersion;
			public bool CacheEnabled;
			public string CacheDirectory;

			/// <summary>
			/// Creates or truncates filePath and writes this object to it. A failure to open is
			/// traced and ignored, and a failure while serializing still closes the stream,
			/// possibly leaving a partial file that the next DeserializePreferences replaces with
			/// defaults.
			/// </summary>
			public void SerializePreferences(string filePath)
			{
				Stream stream = null;
				try
				{
					stream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);
				}
				catch (Exception exc)
				{
					Trace.WriteLine("Thumbnail generator -- could not serialize preferences: " + filePath + ": " + exc.Message);
					return;
				}
				catch
				{
					return;
				}
				try 
				{
					IFormatter bf = new BinaryFormatter();
					bf.Serialize(stream, this);
				} catch {}
				stream.Close();
				return;
			}

			/// <summary>
			/// Sets the defaults first (current version, cache enabled, defaultCacheDirectory),
			/// then takes the stored values only when filePath deserializes and carries the current
			/// version. An unreadable or other-version file is overwritten with the defaults; a
			/// missing file leaves the defaults in memory without writing anything.
			/// </summary>
			public void DeserializePreferences(string filePath, string defaultCacheDirectory)
			{
				PreferencesVersion = _PreferencesVersion;
				CacheEnabled = true;
				CacheDirectory = defaultCacheDirectory;

				if (File.Exists(filePath))
				{
					// Read the file
					ThumbnailPreferences prefs = null;
					Stream stream = null;

					try
					{
						stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None);
						IFormatter bf = new BinaryFormatter();
						// The binder throws for any type but the three cache types, which lands in
						// the catch below like any other unreadable file.
						bf.Binder = new CacheTypeBinder();
						prefs = (ThumbnailPreferences) bf.Deserialize(stream);
					}
					catch
					{
						if (stream != null)
						{
							stream.Close();
						}
						// The defaults set at the top of this method are what gets written back.
						SerializePreferences(filePath);
						return;
					}
					stream.Close();

					if (prefs.PreferencesVersion == _PreferencesVersion)
					{
						CacheEnabled = prefs.CacheEnabled;
						CacheDirectory = prefs.CacheDirectory;
						return;
					}
					SerializePreferences(filePath);
				}
				return;
			}
		}
		/// <summary>
		/// Cache file extensions: blobs go in .db, record lists in .dat, and .tif files are
		/// leftovers that DeserializeDirectoryData and FindDirectoryMap delete.
		/// </summary>
		const string _ImageFileSuffix = ".db";
		const string _DataFileSuffix = ".dat";
		const string _OldImageFileSuffix = ".tif";
		/// <summary>
		/// The part of a DirectoryMap stored in DirectoryMap.dat; AddToDirMapList derives the data
		/// path, number and counters again when it is read back.
		/// </summary>
		[Serializable]
		class DirectoryMapBase
		{
			public string directory;
			public string imageFilePath;
		}

		// only the cache's own types may be read back from cache and preference files
		class CacheTypeBinder: SerializationBinder
		{
			/// <summary>
			/// Maps by full type name only, ignoring assemblyName, and throws
			/// SerializationException for anything else, which every deserializing caller here
			/// treats as an unreadable file.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				if (typeName == typeof(FileData).FullName)
				{
					return typeof(FileData);
				}
				if (typeName == typeof(DirectoryMapBase).FullName)
				{
					return typeof(DirectoryMapBase);
				}
				if (typeName == typeof(ThumbnailPreferences).FullName)
				{
					return typeof(ThumbnailPreferences);
				}
				throw new SerializationException("Unexpected type in thumbnail cache: " + typeName);
			}
		}

		/// <summary>
		/// Win32 call returning the kind of drive for a root path, with the values listed in
		/// DriveTypes; Shutdown keeps cache files only for Fixed drives.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern uint GetDriveType(string lpRootPathName);

		enum DriveTypes: int
		{
			Unknown=0,
			NoRootDir = 1,
			Removable = 2,
			Fixed = 3,
			Remote = 4,
			CDROM = 5,
			RamDisk = 6
		}

		/// <summary>
		/// How the generation pass treats a thumbnail embedded in the source file; the overloads
		/// without this argument pass IfLargeEnough.
		/// </summary>
		public enum EmbeddedThumbnailPreference: int
		{
			Always = 0,
			IfLargeEnough = 1,
			Never = 2
		}

		/// <summary>
		/// Scaling choice for thumbnails built from the full image; the overloads without this
		/// argument pass BetterQuality.
		/// </summary>
		public enum OriginalScalingPreference: int
		{
			Fastest = 0,
			BetterQuality = 1
		}

		/// <summary>
		/// State of the last request: both generation entry points set Pending, and
		/// MakeThumbnailFromVideo sets FailedTryAgainLater when opening the video throws
		/// FileLoadException.
		/// </summary>
		public enum ThumbnailResultCode: int
		{
			OK = 0,
			Failed = 1,
			FailedTryAgainLater = 2,
			Pending = 3
		}

		/// <summary>
		/// Eight bytes written after every blob in a .db and compared by FindFile after each read;
		/// a mismatch means the recorded offset or size no longer fits the file, and the whole pair
		/// is deleted.
		/// </summary>
		static byte[] _ThumbnailMarker = new byte [8] {13, 14, 10, 13, 11, 14, 14, 15 };

		[DllImport("kernel32", SetLastError = true, CharSet = CharSet.Auto)]
		public static extern int GetShortPathName(string longPath, StringBuilder shortPath, int shortPathSize);

		/// <summary>
		/// One cached thumbnail: the source file's identity (path, write ticks, length), where its
		/// blob sits in the .db (dbAddress offset and dbSize bytes, marker excluded), and the facts
		/// returned with it. Every field, imageFilePath included, is written to the .dat.
		/// </summary>
		[Serializable]
		class FileData 
		{
			public byte version;
			public long lastWrite;
			public long fileLength;
			public long dbAddress;
			public int dbSize;
			/// <summary>
			/// Soft-delete flag: the record stays in its map's list and its blob stays in the .db
			/// until CompactDB drops both.
			/// </summary>
			public bool deleted;
			public bool hasAudio;
			public bool isSupported;
			public bool fromEmbeddedThumbnail;
			public string pathName;
			public int originalWidth;
			public int originalHeight;

			public string imageFilePath;
			public int dirMapIndex;
		}

		/// <summary>
		/// Typed wrapper over DictionaryBase keyed by full source path; the getter returns null for
		/// a missing key and Add throws on a duplicate, so callers test for null before adding.
		/// Keys compare as exact strings, unlike the case-insensitive directory matching elsewhere.
		/// </summary>
		class FileDataDictionary: System.Collections.DictionaryBase
		{
			public FileData this[string key]
			{
				get { return ((FileData) Dictionary[key]); }
				set { Dictionary[key] = value; }
			}

			public System.Collections.ICollection Keys
			{
				get{return Dictionary.Keys;}
			}

			public System.Collections.ICollection Values
			{
				get{return Dictionary.Values;}
			}							

			public void Add(string key, FileData value)
			{
				Dictionary.Add(key, value);
			}

			public bool Contains(string key)
			{
				return Dictionary.Contains(key);
			}

			public void Remove(string key)
			{
				Dictionary.Remove(key);
			}
		}
		/// <summary>
		/// Index of every live loaded record by full path; deleted records are removed from it, and
		/// records of maps not yet loaded are absent.
		/// </summary>
		static FileDataDictionary _FileDataDictionary = new FileDataDictionary();

		/// <summary>
		/// One-entry memo of the last directory LoadDirectoryData finished, so repeated lookups in
		/// one folder skip its loop.
		/// </summary>
		static string _LastDirectoryLoaded = "";

		/// <summary>
		/// Read stream left open on one .db across FindFile calls; it shares only reading, so any
		/// code that appends to, replaces or deletes a .db calls CloseThumbnailDBStream first.
		/// </summary>
		static System.IO.Stream _ThumbnailDBStream;
		static string _ThumbnailDBStreamFile;

		/// <summary>
		/// Preferences are read before the cache paths are built because LastWrite.txt and
		/// DirectoryMap.dat live in the configured cache directory.
		/// </summary>
		static GenerateThumbnail()
		{
			IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager cm = 
				new IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager();

			_LEADCodec = new Codecs();

			_PreferencesDirectory = cm.GetPath(IXVEVO.CUE.Utilities.InteropServices.ContextManager.MacroStrings.UserLocalAppDataDir);
			_PreferencesFile = Path.Combine(_PreferencesDirectory, _PreferencesFileName);
			_DefaultCacheDirectory = Path.Combine(_PreferencesDirectory, "cache");
			_CacheNumber = 0;
			_CurrentMapListIndex = -1;
			_DirectoryMapList = null;
			_FileDataDictionary = new FileDataDictionary();


			// Get preferences
			_Preferences = new ThumbnailPreferences();
			_Preferences.DeserializePreferences(_PreferencesFile, _DefaultCacheDirectory);
			_LastWriteFileName = Path.Combine(_Preferences.CacheDirectory, "LastWrite.txt");
			_DirectoryMapCache = Path.Combine(_Preferences.CacheDirectory, "DirectoryMap.dat"); 

			// Named mutex shared by every process that opens this name, so two processes do not
			// write the cache files at once.
			_MtxGenerateThumbNail = new Mutex(false, "HPGalleryThumbnailGenerator1");
			// Backdates the last refresh by the full interval so the first RefreshDBInSysFileCache
			// call may start a pass at once.
			_LastSystemCacheRefresh = DateTime.Now.Ticks - ((long) _MinSystemCacheRefreshMS * _TicksPerMilliSecond);

			if (!CreateCacheDirectory())
			{
				// something weird happened like the cache directory was pointing to a bogus network
				// location.  set back to default and try again
				_Preferences.CacheDirectory = _DefaultCacheDirectory;
				if (CreateCacheDirectory())
				{
					_Preferences.SerializePreferences(_PreferencesFile);
				}
			}
		}
		#region LEAD specific stuff
		/// <summary>
		/// Shared LEAD codec; AddThumbnailToCache and FindFile dispose and recreate it after a LEAD
		/// failure.
		/// </summary>
		static LEAD.Drawing.Imaging.Codecs.Codecs _LEADCodec = null;
		/// <summary>
		/// Facts gathered about the last processed file, read back through HasAudio,
		/// FromEmbeddedThumbnail, SizeOriginal, FileTypeIsSupported and the EXIF properties.
		/// </summary>
		static bool _HasAudio = false;

		static bool _MayHaveEmbeddedThumbnail = false;
		static string _EXIFDateTimeOriginal;
		static byte[] _EXIFUserComment = null;
		static int [] _EXIFGPSLatitude = null;
		static string _EXIFGPSRefLatitude;
		static int [] _EXIFGPSLongitude = null;
		static string _EXIFGPSRefLongitude;

		enum ViewPerspRotate: int
			{NoRotate = 0, Rotate90 = 1, 
			Rotate180 = 2, Rotate270 = 3};
		static bool _FileTypeIsSupported = false;
		static bool _FromEmbeddedThumbnail = false;
		static System.Drawing.Size _SizeOriginal = new System.Drawing.Size(0,0);

		#endregion
		/// <summary>
		/// Filled lazily by GetResourceBitmaps; a bitmap left null after a failed load is tried
		/// again on the next call.
		/// </summary>
		static ThumbnailResources _res = null;
		static System.Drawing.Bitmap _AudioBitmap = null; 
		static System.Drawing.Bitmap _VideoBitmap = null;
		static System.Drawing.Bitmap _BadImageBitmap = null; 

		/// <summary>
		/// The request shared with the generation code that Start runs: target file and size,
		/// preferences, and the panel and delegate used to report back; written under
		/// lock(typeof(GenerateThumbnail)).
		/// </summary>
		static MethodInvoker _MethodInvoker = null;
		static Panel _MethodInvokerPanel = null;
		static string _FileName;
		static int _ImageWidth;
		static int _ImageHeight;
		/// <summary>
		/// Coordination flags between StopBackgroundThread, GenerateThumbnailInBackground and the
		/// generator thread: a stop request, the thread waiting on the UI thread, and a new request
		/// to pick up after that wait.
		/// </summary>
		static bool _StopBackgroundThread = false;
		static bool _WaitingForUIThread = false;
		static LEAD.Drawing.Image _ThumbnailImage;
		static ThumbnailResultCode _ThumbnailResult;
		static EmbeddedThumbnailPreference _EmbeddedThumbnailPreference;
		static OriginalScalingPreference _OriginalScalingPreference;
		static bool _DoAnotherImage = false;
		/// <summary>
		/// Video helper created on first use by MakeThumbnailFromVideo and replaced when closing it
		/// fails.
		/// </summary>
		static IXVEVO.CUE.Video.VideoUtility _VidUtil = null;

		#region Database initialization
		/// <summary>
		/// Builds the map list on first use, rescans the cache directory when LastWrite.txt
		/// changed, and loads the .dat of every map whose list is still empty, all under the
		/// cross-process mutex. Exceptions are swallowed, and the finally block writes any dirty
		/// .dat files before releasing the mutex.
		/// </summary>
		public static void InitDB()
		{
			_MtxGenerateThumbNail.WaitOne();
			try
			{
				if (_DirectoryMapList == null)
				{
					InitDirectoryMap();
				}
				UpdateDirectoryMap();

				// load the file data of every cache file that isn't loaded yet
				for (int i=0; i<_DirectoryMapList.Count; i++)
				{
					DirectoryMap dirMap = (DirectoryMap) _DirectoryMapList[i];
					if (dirMap.fileDataList.Count == 0)
					{
						DeserializeFileData(dirMap);
					}
				}
			}
			catch (Exception) {}
			catch {}
			finally
			{
				SerializeFileData();
				_MtxGenerateThumbNail.ReleaseMutex();
			}
		}

		/// <summary>
		/// Starts at most one lowest-priority background pass, and only when more than two minutes
		/// have passed since the last one started or finished; otherwise returns at once.
		/// </summary>
		public static void RefreshDBInSysFileCache()
		{
			if (_RefreshSystemCacheThread == null || !_RefreshSystemCacheThread.IsAlive)
			{
				if (DateTime.Now.Ticks - _LastSystemCacheRefresh > ((long) _MinSystemCacheRefreshMS * _TicksPerMilliSecond))
				{
					_LastSystemCacheRefresh = DateTime.Now.Ticks;
					_RefreshSystemCacheThread = new Thread(new ThreadStart(RefreshDBInSysFileCacheThread));
					_RefreshSystemCacheThread.IsBackground = true;
					_RefreshSystemCacheThread.Priority = ThreadPriority.Lowest;
					_RefreshSystemCacheThread.Name = "Thumbnail System Cache";
					_RefreshSystemCacheThread.Start();
				}
			}
		}

		/// <summary>
		/// Reads one byte of each .db, taking the mutex per file rather than for the whole pass so
		/// other users can get in between files. The finish time is stored so the next interval
		/// counts from the end of the pass.
		/// </summary>
		static void RefreshDBInSysFileCacheThread()
		{
			try
			{
				if (_DirectoryMapList == null)
				{
					return;
				}
				for (int i=0; i<_DirectoryMapList.Count; i++)
				{
					DirectoryMap dirMap = (DirectoryMap) _DirectoryMapList[i];
					_MtxGenerateThumbNail.WaitOne();
					try
					{
						// touch the db file so the system keeps it in its file cache
						Stream stream = new FileStream(dirMap.imageFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
						try
						{
							stream.ReadByte();
						}
						catch {}
						stream.Close();
					}
					catch {}
					_MtxGenerateThumbNail.ReleaseMutex();
				}
			}
			catch {}
			_LastSystemCacheRefresh = DateTime.Now.Ticks;
		}
		#endregion

		#region Retrieve file info
		public static LEAD.Drawing.Image ThumbnailImage
		{
			get {return _ThumbnailImage;}
		}

		public static int UserData
		{
			get {return _UserData;}
		}

		public static bool HasAudio
		{
			get {return _HasAudio;}
		}

		public static System.Drawing.Size SizeOriginal
		{
			get{return _SizeOriginal;}
		}

		public static System.Drawing.Size GetSizeOriginal(string file)
		{
			return GetSizeOriginal(file, false);
		}

		/// <summary>
		/// With the cache enabled and UseOrientation false, returns the stored size while the
		/// record's ticks and length still match the file; otherwise asks a fresh LEAD codec. When
		/// UseOrientation is false, a Rotate90 or Rotate270 view perspective swaps the two, so a
		/// 3000 by 2000 image tagged Rotate90 yields 2000 by 3000. Any failure, or a missing file,
		/// yields 0 by 0.
		/// </summary>
		public static System.Drawing.Size GetSizeOriginal(string file, bool UseOrientation)
		{
			FileInfo fileInfo = null;
			if (_Preferences.CacheEnabled && !UseOrientation)
			{
				try
				{
					// Get file info	
					fileInfo = new FileInfo(file);
				}
				catch (Exception)
				{
					return new System.Drawing.Size(0,0);
				}
				if (fileInfo == null || !fileInfo.Exists)
				{
					return new System.Drawing.Size(0,0);
				}
				FileData fileData = _FileDataDictionary[file];
				if (fileData != null)
				{
					if (fileData.lastWrite == fileInfo.LastWriteTime.Ticks && fileData.fileLength == fileInfo.Length)
					{
						return new System.Drawing.Size(fileData.originalWidth, fileData.originalHeight);
					}
				}
			}


			Codecs cdx = null;
			bool gotInfo = false;	
			System.Drawing.Size originalSize = new System.Drawing.Size(0,0);
			try
			{
				cdx = new Codecs();
				try
				{
					cdx.GetInfo(file, 1, 0);
					gotInfo = true; 
				}
				catch (LEAD.Exception lex)
				{
					// The codec could not open the path; if the file is there, one retry uses its
					// legacy short name, and a failed retry leaves gotInfo false so the result is
					// 0 by 0.
					if (lex.Code == LEAD.Exception.FileOpenError)  // Problem opening file
					{
						if (System.IO.File.Exists(file))   // file exists
						{
							string fileShort = String.Empty;

							// Try this when file name has UTF-8 characters
							try
							{
								fileShort = IXVEVO.CUE.IO.PathUtilities.LegacyPaths.GetShortFilename(file, false);
							}
							catch {}
							if (fileShort.Length > 0 && System.IO.File.Exists(fileShort))
							{
								try
								{
									cdx.GetInfo(fileShort, 1, 0);
									gotInfo = true; 
								}
								catch {}
							}
						}
					}
						
				}

				if (gotInfo)
				{
					originalSize = new System.Drawing.Size(cdx.InfoSize.Width, cdx.InfoSize.Height);
					if (!UseOrientation)
					{
						LEAD.Drawing.Drawing2D.ViewPerspective THePerspective = cdx.InfoViewPerspective;
						switch (THePerspective)
						{
							case LEAD.Drawing.Drawing2D.ViewPerspective.Rotate90:
							case LEAD.Drawing.Drawing2D.ViewPerspective.Rotate270:
								originalSize = new System.Drawing.Size(cdx.InfoSize.Height, cdx.InfoSize.Width);
								break;
							default:
								break;
						}
					}

				}

				cdx.Dispose();
				return originalSize;
			}
			catch
			{
				if (cdx != null)
				{
					cdx.Dispose();
				}
				return new System.Drawing.Size(0,0);
			}
		}

		public static bool FileTypeIsSupported
		{
			get {return _FileTypeIsSupported;}
		}

		/// <summary>
		/// A loaded record answers from its stored flag; a file without a loaded record is reported
		/// as supported.
		/// </summary>
		public static bool IsSupported(string file)
		{
			if (_Preferences.CacheEnabled)
			{
				FileData fileData = _FileDataDictionary[file];

				if (fileData != null)
				{
					return fileData.isSupported;
				}
			}

			if (IXVEVO.CUE.Gallery.Asset.AssetTypes.IsVideo(file))
			{
				return true;
			}
			else
			{
				return true;
			}
		}

		public static bool FromEmbeddedThumbnail
		{
			get {return _FromEmbeddedThumbnail;}
		}

		public static string EXIFDateTimeOriginal
		{
			get {return _EXIFDateTimeOriginal;}
		}

		public static int [] EXIFGPSLatitude
		{
			get { return _EXIFGPSLatitude; }
		}
		public static int [] EXIFGPSLongitude
		{
			get { return _EXIFGPSLongitude; }
		}
		public static string EXIFGPSRefLatitude
		{
			get { return _EXIFGPSRefLatitude; }
		}
		public static string EXIFGPSRefLongitude
		{
			get { return _EXIFGPSRefLongitude; }
		}

		public static byte[] EXIFUserComment
		{
			get {return _EXIFUserComment;}
		}


		/// <summary>
		/// True while the generator thread runs; several cache operations refuse to run then.
		/// </summary>
		public static bool Active
		{
			get
			{
				if (_GeneratorThread != null && _GeneratorThread.IsAlive)
				{
					return true;
				}
				return false;
			}
		}
		#endregion

		#region Private helper functions
		/// <summary>
		/// Closes the shared read stream if there is one and forgets its path, ignoring close
		/// errors.
		/// </summary>
		static void CloseThumbnailDBStream()
		{
			if (_ThumbnailDBStream != null)
			{
				try
				{
					_ThumbnailDBStream.Close();
				}
				catch {}
			}
			_ThumbnailDBStream = null;
			_ThumbnailDBStreamFile = String.Empty;
		}

		/// <summary>
		/// Decodes fileName with System.Drawing and converts it to a LEAD bitmap. Only on success
		/// is the caller's bitmap disposed and replaced and sizeOriginal set to the full image
		/// size; the result tells whether bitmap now refers to the new image. The GDI image is
		/// disposed in the finally block.
		/// </summary>
		static bool MakeThumbnailFromOriginalUsingGDI(ref Bitmap bitmap, string fileName, ref System.Drawing.Size sizeOriginal)
		{
			Bitmap newBitmap = null;
			System.Drawing.Image IMG = null;
			try
			{
				IMG = System.Drawing.Image.FromFile(fileName);
				newBitmap = (Bitmap)LEAD.Drawing.Image.FromImage(IMG);
				if (newBitmap != null)
				{						      
					if (bitmap != null)
					{
						bitmap.Dispose();
					}
					bitmap = newBitmap;
					sizeOriginal = newBitmap.Size;
				}
			}
			catch {}		
			finally
			{
				if (IMG != null)
				{
					IMG.Dispose();
					IMG = null;
				}

			}
			return ((object) bitmap == (object) newBitmap);
		}

		/// <summary>
		/// Takes a frame from a video: position 0, or 1.5*1000 for a seekable clip whose Duration
		/// is at least 30*1000. Without a frame it falls back to the stock video bitmap, so a true
		/// result does not mean the video itself was decoded; sizeOriginal is set only from a real
		/// frame. A FileLoadException sets currentResult to FailedTryAgainLater.
		/// </summary>
		static bool MakeThumbnailFromVideo(ref Bitmap bitmap, string fileName, ref bool isSupported, 
			ref ThumbnailResultCode currentResult, ref System.Drawing.Size sizeOriginal)
		{
			bool retVal = false;					// return value of whole function
			if (_VidUtil == null)
			{
				// Create instance of video utility
				try
				{
					_VidUtil = new IXVEVO.CUE.Video.VideoUtility();
				}
				catch (Exception exc)
				{
					Trace.WriteLine("GenerateThumbnail creating VidUtil Class failed: " + exc.Message);
					return false;
				}
			}
			try
			{
				// Open the video file
				_VidUtil.OpenVideo(fileName);
				// Get some video file info
				IXVEVO.CUE.Video.VideoProperties pr = _VidUtil.GetVideoProperties();
				// Try to get a frame from the video file
				double pos = 0;
				if ((pr.IsSeekable) && (pr.Duration >= 30*1000))  // we can set the frame position to display the first frame, else it doesn;t matter
					pos = 1.5*1000;

				// Get bitmap from the video file
				System.Drawing.Bitmap loTemp = _VidUtil.GetBitmapAtTime(pos, IXVEVO.CUE.Video.EnhancementType.Normal);

				// Save to bitmap
				if (loTemp != null) 
				{
					if (bitmap != null)
					{
						bitmap.Dispose();
						bitmap = null;
					}
					retVal = true;
					try
					{
						bitmap = new LEAD.Drawing.Bitmap(LEAD.Drawing.Image.FromImage((System.Drawing.Image)loTemp));
						loTemp.Dispose();
						loTemp = null;
					}
					catch
					{
						retVal = false;
					}
					sizeOriginal.Width = bitmap.Width;
					sizeOriginal.Height = bitmap.Height;
				}
			}
			catch(Exception exc)
			{
				if (exc is System.IO.FileLoadException)
				{
					currentResult = ThumbnailResultCode.FailedTryAgainLater;
				}
				retVal = false;
			}
			finally
			{
				// The shared utility is closed after every attempt; if closing throws, a fresh
				// instance takes its place for the next call.
				try
				{
					// Close the video file
					_VidUtil.Close();
				}
				catch
				{
					// Hate to do this, but if I don't something later doesn't work
					_VidUtil = new IXVEVO.CUE.Video.VideoUtility();
				}
			}
			// If a bitmap was not produced, use default video thumbnail
			if (retVal == false) 
			{
				GetResourceBitmaps();	
				System.Drawing.Bitmap retTmp = _VideoBitmap;
				if (retTmp != null)
				{
					if (bitmap != null)
					{
						bitmap.Dispose();
						bitmap = null;
					}
					retVal = true;
					try
					{
						bitmap = new LEAD.Drawing.Bitmap(LEAD.Drawing.Image.FromImage((System.Drawing.Image)retTmp));
					}
					catch
					{
						retVal = false;
					}
				}
			}
			// Return status
			return retVal;
		}

		/// <summary>
		/// Loads the stock video, bad-image and audio bitmaps once each; a load that fails leaves
		/// its field null to be tried again next time.
		/// </summary>
		static void GetResourceBitmaps()
		{
			if (_res == null)
			{
				_res = new ThumbnailResources();
			}
			if (_res != null)
			{
				if (_VideoBitmap == null)
				{
					try
					{
						_VideoBitmap = (System.Drawing.Bitmap) _res.GraphicsResourceManager.GetObject(ThumbnailResources._Video);
					}
					catch {}
				}
				if (_BadImageBitmap == null)
				{
					try
					{
						_BadImageBitmap = (System.Drawing.Bitmap) _res.GraphicsResourceManager.GetObject(ThumbnailResources._BadImage);
					}
					catch {}
				}
				if (_AudioBitmap == null)
				{
					try
					{
						_AudioBitmap = (System.Drawing.Bitmap) _res.GraphicsResourceManager.GetObject(ThumbnailResources._Audio);
					}
					catch {}
				}

			}
		}

		/// <summary>
		/// Unloads a map: removes each of its records' paths from the shared dictionary, empties
		/// the list and zeroes the deleted count, leaving the files on disk untouched.
		/// </summary>
		static void ClearFileDataList(DirectoryMap dirMap)
		{
			dirMap.deletedThumbnails = 0;
			for (int i=0; i< dirMap.fileDataList.Count; i++)
			{
				_FileDataDictionary.Remove(((FileData) dirMap.fileDataList[i]).pathName);
			}
			dirMap.fileDataList.Clear();
		}

		/// <summary>
		/// Returns false only when the configured directory is missing and cannot be created.
		/// </summary>
		static bool CreateCacheDirectory()
		{
			// make sure the cache directory exists
			if (!Directory.Exists(_Preferences.CacheDirectory))
			{
				try
				{
					Directory.CreateDirectory(_Preferences.CacheDirectory);					
				}
				catch (Exception exc)
				{
					Trace.Write("GenerateThumbnail: Unable to create cache directory: " + _Preferences.CacheDirectory + ": " + exc.Message);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Falls back to the default cache directory, saving that choice, when the configured one
		/// cannot be created, and returns with the list unchanged if even that fails. Maps come
		/// from DirectoryMap.dat, and a directory scan runs when that file is missing or any record
		/// in it fails. _CacheNumber restarts at zero and AddToDirMapList raises it to the highest
		/// number added.
		/// </summary>
		static void InitDirectoryMap()
		{
			long nowTicks = DateTime.Now.Ticks;
			if (!CreateCacheDirectory())
			{
				// something weird happened like the cache directory was pointing to a bogus network
				// location.  set back to default and try again
				_Preferences.CacheDirectory = _DefaultCacheDirectory;
				if (CreateCacheDirectory())
				{
					_Preferences.SerializePreferences(_PreferencesFile);
				}
				else
				{
					return;
				}
			}

			if (_DirectoryMapList == null)
			{
				_DirectoryMapList = new ArrayList();
			}
			_CacheNumber = 0;
			if (!DeserializeDirectoryData())
			{
				FindDirMapFiles();
			}
		}

		/// <summary>
		/// Rescans the cache directory only when LastWrite.txt's write time differs from the one
		/// seen at the last scan or write, which is how changes made by another process are picked
		/// up.
		/// </summary>
		static void UpdateDirectoryMap()
		{
			if (_DirectoryMapList == null)
			{
				return;
			}

			if (_LastWriteTime == GetLastWriteTime())
			{
				// Nothing has changed with the cache files.  No need to perform a DirectoryMap update
				return;
			}

			// some cache file has changed!
			long nowTicks = DateTime.Now.Ticks;

			// search for all db files in the cache directory
			FindDirMapFiles();
		}

		/// <summary>
		/// Maps on drives other than Fixed, or whose source directory no longer exists, have their
		/// .db and .dat deleted and are dropped; up to 5 remaining maps with more than 10 deleted
		/// records are compacted. GetDriveType runs once per drive root and Directory.Exists once
		/// per distinct directory, each result copied to later maps with the same root or
		/// directory.
		/// </summary>
		public static void Shutdown()
		{
			if (_DirectoryMapList == null || _DirectoryMapList.Count == 0)
			{
				return;
			}

			// Fix up data structure
			DirectoryMap dirMap, dirMap2;
			bool somethingRemoved = false;
			int i, j;
			
			// Reset the check flags
			for (i=0; i<_DirectoryMapList.Count; i++)
			{
				dirMap = (DirectoryMap) _DirectoryMapList[i];
				dirMap.directoryExists = true;
				dirMap.directoryChecked = false;
				dirMap.driveChecked = false;
			}


			string drv;
			DriveTypes drvTyp;
			// determine if each drive and directory still exist as they were pointing to
			for (i=0; i<_DirectoryMapList.Count; i++)
			{
				dirMap = (DirectoryMap) _DirectoryMapList[i];

				// if we already checked this directory or drive then we already set flags directoryChecked, driveChecked and driveFixed
				if (dirMap.directoryChecked == true)
				{
					continue;
				}
				dirMap.directoryChecked = true;

				if (!dirMap.driveChecked)
				{

					// only check the directory or drive if necessary
					drv = System.IO.Path.GetPathRoot(dirMap.directory);
					dirMap.driveChecked = true;
					try
					{
						// A failing call counts as Unknown, so that drive is treated as not fixed.
						drvTyp = (DriveTypes)GetDriveType(drv);
					}
					catch (Exception exc)
					{
						Trace.WriteLine("GenerateThumbnail GetDriveType exception for directory: " + drv + " Message: " + exc.Message);
						drvTyp = DriveTypes.Unknown;
					}
					switch (drvTyp)
					{
						// set everything else to false because of vulnerability
						case DriveTypes.Unknown:
						case DriveTypes.NoRootDir:
						case DriveTypes.Removable:
						case DriveTypes.Remote:
						case DriveTypes.CDROM:
						case DriveTypes.RamDisk:
							dirMap.driveFixed = false;
							break;
						case DriveTypes.Fixed:
							dirMap.driveFixed = true;
							break;
						default:
							dirMap.driveFixed = false;
							break;
					}

					// we will set this flag to the remaining dirMap's for this drive that match the same drive
					for (j=i+1; j<_DirectoryMapList.Count; j++)
					{
						dirMap2 = (DirectoryMap) _DirectoryMapList[j];
						// only do this if the driveChecked is false.
						if (dirMap2.driveChecked == false && 
							String.Compare(drv, System.IO.Path.GetPathRoot(dirMap2.directory), true, CultureInfo.InvariantCulture) == 0)
						{
							dirMap2.driveChecked = true;
							dirMap2.driveFixed = dirMap.driveFixed;
						}
					}
				}
				// only check for existance if we know the drive is fixed (so we won;t just get OK from some outdated cache or the network that we can't deal with)
				if (dirMap.driveFixed)
				{
					// Set the starting state of the flag
					dirMap.directoryExists = Directory.Exists(dirMap.directory);

					// Loop through Map List to make directory flags uniform
					for (j=i+1; j<_DirectoryMapList.Count; j++)
					{
						dirMap2 = (DirectoryMap) _DirectoryMapList[j];
						// Set directory flag so that we don;t need to check again
						if (dirMap2.directoryChecked == false && 
							String.Compare(dirMap.directory , dirMap2.directory, true, CultureInfo.InvariantCulture) == 0)
						{
							dirMap2.directoryChecked = true;
							dirMap2.directoryExists = dirMap.directoryExists;
						}
					}
				}

			}  // end of for loop

			// now loop through and throw away all the records that aren't "driveFixed" or where the directory doesn't exist
			// these are probably boggus network drive or remote directories

			int compactCount = 0;
			// Walks backward so RemoveAt does not shift maps not yet visited.
			for (i=_DirectoryMapList.Count-1; i>=0; i--)
			{
				dirMap = (DirectoryMap) _DirectoryMapList[i];
				if (dirMap.driveFixed == false || dirMap.directoryExists == false)
				{
					somethingRemoved = true;
					// delete our database files, so we wont ever see this again
					if (System.IO.File.Exists(dirMap.imageFilePath))
					{
						System.IO.File.Delete(dirMap.imageFilePath);
					}
					if (System.IO.File.Exists(dirMap.dataFilePath))
					{
						System.IO.File.Delete(dirMap.dataFilePath);
					}
					_DirectoryMapList.RemoveAt(i);
				}
				else if (compactCount < 5 && dirMap.deletedThumbnails > _DeletedThumbnailThreshold)
				{
					// compact db file if conditions are met
					compactCount++;
					CompactDB(dirMap);
				}
			}
			if (somethingRemoved)
			{
				// only serialize directory data if we need to
				SerializeDirectoryData();
			}
		}
		/// <summary>
		/// Drops deleted records from the list, copies each remaining blob plus a fresh marker into
		/// a .tmp file, and points each record's dbAddress at its new offset. For example, a
		/// deleted 5000-byte blob at 0 and a live 4000-byte blob at 5008 leave the live one at 0
		/// and any next blob at 4008. The .tmp then replaces the .db, the old .dat is deleted and
		/// SerializeFileData writes the new one.
		/// </summary>
		private static void CompactDB(DirectoryMap dirMap)
		{
			string tempFilePath = dirMap.imageFilePath + ".tmp";
			Stream dbStream = null;
			Stream tempStream = null;
			FileData fd = null;

			try
			{
				dbStream = new FileStream(dirMap.imageFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
				tempStream = new FileStream(tempFilePath, FileMode.Create, FileAccess.Write, FileShare.Read);
				// Marked dirty before anything changes so the new offsets reach the .dat even if
				// the copy stops part way.
				dirMap.needToSerialize = true;
				// Removed back to front so RemoveAt does not skip the record after each removed
				// one.
				for (int i=dirMap.fileDataList.Count-1; i >= 0; i--)
				{
					if  (((FileData) dirMap.fileDataList[i]).deleted)
					{
						dirMap.fileDataList.RemoveAt(i);
					}
				}

				for (int i=0; i< dirMap.fileDataList.Count; i++)
				{
					fd = (FileData) dirMap.fileDataList[i];			
					try
					{
						dbStream.Seek(fd.dbAddress, SeekOrigin.Begin);
						byte [] b = new byte[fd.dbSize];
						dbStream.Read(b, 0, fd.dbSize);
						// Taken before writing, so the offset points at the blob's first byte in
						// the .tmp.
						fd.dbAddress = tempStream.Position;
						tempStream.Write(b, 0, b.Length);
						tempStream.Write(_ThumbnailMarker, 0, _ThumbnailMarker.Length);
					}
					catch
					{
						// A blob that cannot be copied is flagged deleted rather than left
						// pointing into the old file.
						fd.deleted = true;
					}
				}
			}
			catch (Exception exc)
			{
				Trace.WriteLine("ThumbnailGenerator CompactDB failure " + System.IO.Path.GetFileName(dirMap.imageFilePath) + " " + exc.Message);
			}

			finally
			{
				if (dbStream != null)
				{
					dbStream.Close();
				}
				if (tempStream != null)
				{
					tempStream.Close();
				}
				// The shared read stream has to be closed before the .db can be deleted and
				// replaced.
				CloseThumbnailDBStream();
				if (File.Exists(tempFilePath))
				{
					try
					{
						File.Delete(dirMap.dataFilePath);
						File.Delete(dirMap.imageFilePath);
						File.Move(tempFilePath, dirMap.imageFilePath);
						dirMap.deletedThumbnails = 0;
					}
					catch (Exception exc)
					{
						Trace.WriteLine("ThumbnailGenerator CompactDB failure " + System.IO.Path.GetFileName(dirMap.imageFilePath) + " " + exc.Message);
					}
				}
				SerializeFileData();
			}
		}

		/// <summary>
		/// Matches every .db in the cache directory to a known map, by number when both have one
		/// and otherwise by full path. A matched map with loaded records is reloaded when either
		/// file's write time differs from the recorded one; an unloaded map is left for lazy
		/// loading. An unmatched .db whose .dat yields a first record becomes a new map for that
		/// record's directory, after which the map list is saved. The current LastWrite.txt time is
		/// remembered at the end.
		/// </summary>
		private static void FindDirMapFiles()
		{
			DirectoryInfo dirInfo;
			FileInfo [] fileInfo;
			bool serializeNeeded = false;

			long nowTicks = DateTime.Now.Ticks;

			dirInfo = new DirectoryInfo(_Preferences.CacheDirectory);
			try
			{
				fileInfo = dirInfo.GetFiles();
			}
			catch (Exception)
			{
				// this shouldn't happen.  We just created this directory.
				return;
			}

			if (_DirectoryMapList != null)
			{
				for (int j=0; j< _DirectoryMapList.Count; j++)
				{
					((DirectoryMap) _DirectoryMapList[j]).found = false;
				}
			}
						
			for (int i=0; i<fileInfo.Length; i++)
			{
				// Only .db files count, the extension compared case-insensitively.
				if (String.Compare(fileInfo[i].Extension, _ImageFileSuffix, true, CultureInfo.InvariantCulture) == 0)
				{					
					bool found = false;
					int cachePathNumber = -1;
					try
					{
						// A non-numeric name leaves -1, which forces the full-path comparison
						// below.
						cachePathNumber = int.Parse(System.IO.Path.GetFileNameWithoutExtension(fileInfo[i].FullName));
					}
					catch {}
					for (int j=0; j<_DirectoryMapList.Count; j++)
					{
						DirectoryMap dirMap = (DirectoryMap) _DirectoryMapList[j];
						if (dirMap.found)
						{
							continue;
						}
						if (dirMap.imageFilePathNumber != -1 && cachePathNumber != -1)
						{
							// compare numbers
							if (dirMap.imageFilePathNumber == cachePathNumber)
							{
								dirMap.found = true;
							}
						}
						else
						{
							// compare string froms file names
							if (String.Compare(dirMap.imageFilePath, fileInfo[i].FullName, true, CultureInfo.InvariantCulture) == 0)
							{
								dirMap.found = true;
							}
						}
						if (dirMap.found)
						{
							found = true;
							if (dirMap.fileDataList.Count == 0)
							{
								// we do this to avoid having to reload a new data map file.
								break;
							}
							long imageTicks = fileInfo[i].LastWriteTime.Ticks;
							long dataTicksOld = dirMap.imageLastWriteTicks;
							FileInfo fileTemp = new FileInfo(dirMap.dataFilePath);
							long dataTicks = fileTemp.LastWriteTime.Ticks;
							long dataTicksNew = dirMap.dataLastWriteTicks;

							if (imageTicks == dataTicksOld && dataTicks == dataTicksNew)
							{	// data lastwrite time and image lastwrite time haven't changed
								break;
							}

							// if we got here there is a new data file, usually another computer just added cached image data to the
							// data and image files.  We need to re-read it and update dirMap.dataTicks and imageTicks
							ClearFileDataList(dirMap);
							dirMap.imageLastWriteTicks = imageTicks;
							dirMap.dataLastWriteTicks = dataTicks;
							DeserializeFileData(dirMap);
							break;
						}
					}
					if (!found)
					{

						// if we get here this is image is in the cache directory, but not in the map list
						// most definitely someone just added a cache file to this directory

						string dataFileName = fileInfo[i].FullName.Replace(_ImageFileSuffix, _DataFileSuffix);

						if (File.Exists(dataFileName))
						{
							// read the data file
							IFormatter bf = null;
							Stream stream = null;
							FileData fileData = null;
							try
							{
								bf = new BinaryFormatter();
								bf.Binder = new CacheTypeBinder();
								stream = new FileStream(dataFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
								fileData = (FileData) bf.Deserialize(stream);
							}
							catch { }
							finally
							{
								if (stream != null)
								{
									stream.Close();
								}
							}

							if (fileData != null)
							{
								serializeNeeded = true;
								AddToDirMapList(System.IO.Path.GetDirectoryName(fileData.pathName), fileInfo[i].FullName, true);
							}
						}
					}
				}
			}
						
			_LastWriteTime = GetLastWriteTime();  // this is used to find when another computer changes the databases - we can only check these cached data base
			if (serializeNeeded)
			{
				// if a new data file was added then we need to serialize the directory map list in trhe directory map cache file
				SerializeDirectoryData();
			}

			long duration = ((DateTime.Now.Ticks - nowTicks)/_TicksPerMilliSecond);
		}

		/// <summary>
		/// Creates and appends a map with zeroed counters and write times; the .dat path is the .db
		/// path with its extension swapped, so cache\12.db pairs with cache\12.dat. A numeric name
		/// above _CacheNumber raises it, so FindDirectoryMap numbers new files above it.
		/// </summary>
		private static DirectoryMap AddToDirMapList(string directory, string imageFilePath, bool verified)
		{
			// Create a new directoryMap
			DirectoryMap dirMap = new DirectoryMap();
			dirMap.verifiedImageFilePath = verified;
			dirMap.verifiedImageFileCount = false;
			dirMap.version = 0;
			dirMap.directory = directory;
			if (dirMap.directory.Length == 2 && dirMap.directory[1] == ':')
			{
				dirMap.directory = dirMap.directory + "\\";
			}

			int cacheNumber = -1;
			try
			{
				cacheNumber = int.Parse(System.IO.Path.GetFileNameWithoutExtension(imageFilePath));
			}
			catch {}
			dirMap.deletedThumbnails = 0;
			dirMap.imageFilePath = imageFilePath;
			dirMap.imageFilePathNumber = cacheNumber;
			dirMap.dataFilePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(imageFilePath), System.IO.Path.GetFileNameWithoutExtension(imageFilePath)); 
			dirMap.dataFilePath += _DataFileSuffix;
			dirMap.imageLastWriteTicks = 0;
			dirMap.dataLastWriteTicks = 0;
			_DirectoryMapList.Add(dirMap);
			if (cacheNumber > _CacheNumber)
			{
				_CacheNumber = cacheNumber;
			}
			return dirMap;
		}

		/// <summary>
		/// Returns a map for dir, matched case-insensitively, trying the last hit first; with
		/// create set only a map holding fewer than 200 records qualifies. When none does, the next
		/// number not used by a .db on disk or a known map is taken, e.g. with _CacheNumber at 7
		/// and 8.db present the new file is 9.db; the map list is saved at once and a stray .dat
		/// and .tif with that number deleted. Returns null without create or when the file checks
		/// throw.
		/// </summary>
		private static DirectoryMap FindDirectoryMap(string dir, bool create)
		{
			DirectoryMap dirMap;

			// We don't need to do the whole search if we found it last time.
			if (_CurrentMapListIndex != -1 && _CurrentMapListIndex < _DirectoryMapList.Count)
			{
				if (String.Compare(((DirectoryMap) _DirectoryMapList[_CurrentMapListIndex]).directory, dir, true, CultureInfo.InvariantCulture) == 0)
				{
					dirMap = (DirectoryMap) _DirectoryMapList[_CurrentMapListIndex];
					if (!create || (create && dirMap.fileDataList.Count < _MaxThumbnailsPerDBFile))
					{
						return dirMap;
					}
				}
			}

			for (int i=0; i<_DirectoryMapList.Count; i++)
			{
				if (String.Compare(((DirectoryMap) _DirectoryMapList[i]).directory, dir, true, CultureInfo.InvariantCulture) == 0)
				{
					dirMap = (DirectoryMap) _DirectoryMapList[i];
					if (!create || (create && dirMap.fileDataList.Count < _MaxThumbnailsPerDBFile))
					{
						_CurrentMapListIndex = i;
						return dirMap;
					}
				}
			}
			if (!create)
			{
				return null;
			}
			// if we get here _DirectoryMapList doesn't exist or the directory isn't in the cache
			// so we need to allocate another DirectoryMap

			// we need to allocate another cache file
			// _CacheNumber always holds the last (highest) cache number, so ++ it allocate the next one.
			// then make sure it doesn't already exist in case someone added something to this dir

			// find the next cache number that isn;t a file and hasn't been used yet
			bool found;
			string cachePath;
			try
			{
				do
				{
					found = false;
					_CacheNumber++;
					cachePath = _Preferences.CacheDirectory + "\\" + _CacheNumber + _ImageFileSuffix;
					string dataPath = _Preferences.CacheDirectory + "\\" + _CacheNumber + _DataFileSuffix;
					if (!File.Exists(cachePath))
					{
						found = true;
						for (int i=0; i<_DirectoryMapList.Count && found != false; i++)
						{
							dirMap = (DirectoryMap) _DirectoryMapList[i];
							if (String.Compare(dirMap.imageFilePath, cachePath, true, CultureInfo.InvariantCulture) == 0)
							{
								found = false;
							}
						}
					}
				}
				while (!found);
			}
			catch (Exception)
			{
				return null;
			}
			dirMap = AddToDirMapList(dir, cachePath, true);
			SerializeDirectoryData();

			// delete the old cache data, just in case some left over stuff is there
			if (File.Exists(dirMap.dataFilePath))
			{
				try
				{
					File.Delete(dirMap.dataFilePath);
					string tifFile = dirMap.dataFilePath.Replace(_DataFileSuffix, _OldImageFileSuffix);
					if (File.Exists(tifFile))
					{
						File.Delete(tifFile);
					}
				}
				catch {}
			}

			_CurrentMapListIndex = _DirectoryMapList.Count-1;

			return dirMap;
		}
		/// <summary>
		/// Finds the map owning a .db path, compared case-insensitively, trying the last hit first;
		/// null when none does.
		/// </summary>
		private static DirectoryMap FindDirectoryMapByImageFile(string imageFilePath)
		{
			// We don't need to do the whole search if we found it last time.
			if (_CurrentMapListIndex != -1 && _CurrentMapListIndex < _DirectoryMapList.Count)
			{
				if (String.Compare(((DirectoryMap) _DirectoryMapList[_CurrentMapListIndex]).imageFilePath, imageFilePath, true, CultureInfo.InvariantCulture) == 0)
				{
					return (DirectoryMap) _DirectoryMapList[_CurrentMapListIndex];
				}
			}

			for (int i=0; i<_DirectoryMapList.Count; i++)
			{
				if (String.Compare(((DirectoryMap) _DirectoryMapList[i]).imageFilePath, imageFilePath, true, CultureInfo.InvariantCulture) == 0)
				{
					_CurrentMapListIndex = i;
					return (DirectoryMap) _DirectoryMapList[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Packs a record into one '?'-separated string whose positions are the field constants at
		/// the top of the class.
		/// </summary>
		static string MakeCommentString(FileData fd)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(_FileDataVersion.ToString());
			sb.Append(_FieldSeparatorString);
			sb.Append(fd.lastWrite.ToString());
			sb.Append(_FieldSeparatorString);
			sb.Append(fd.fileLength.ToString());
			sb.Append(_FieldSeparatorString);
			sb.Append(fd.hasAudio ? "1" : "0");
			sb.Append(_FieldSeparatorString);
			sb.Append(fd.isSupported ? "1" : "0");
			sb.Append(_FieldSeparatorString);
			sb.Append(fd.fromEmbeddedThumbnail ? "1" : "0");
			sb.Append(_SubFieldSeparatorString);
			sb.Append(fd.originalWidth.ToString());
			sb.Append(_SubFieldSeparatorString);
			sb.Append(fd.originalHeight.ToString());
			sb.Append(_FieldSeparatorString);
			sb.Append(fd.pathName);
			return sb.ToString();
		}
		/// <summary>
		/// Appends an Exif-encoded 24-bit copy of thumbnail, then the marker, to a map for the
		/// file's directory that has room, recording offset and size. Nothing happens when the
		/// cache is disabled, an argument is null, no map can be had, or writing fails. The record
		/// joins the map's list and the dictionary only after a successful write; the .dat is not
		/// written here, so SerializeFileData must follow.
		/// </summary>
		private static void AddThumbnailToCache(LEAD.Drawing.Image thumbnail, FileInfo fileInfo, bool hasAudio,
			bool isSupported, bool fromEmbeddedThumbnail, System.Drawing.Size sizeOriginal)
		{
			if (thumbnail == null || fileInfo == null || !_Preferences.CacheEnabled)
			{
				return;
			}

			DirectoryMap dirMap = FindDirectoryMap(fileInfo.DirectoryName, true);
			if (dirMap == null)
			{
				return;
			}

			FileData fileData = new FileData();
			fileData.version = _FileDataVersion;
			fileData.lastWrite = fileInfo.LastWriteTime.Ticks;
			fileData.fileLength = fileInfo.Length;
			fileData.hasAudio = hasAudio;
			fileData.isSupported = isSupported;
			fileData.fromEmbeddedThumbnail = fromEmbeddedThumbnail;
			fileData.originalWidth = sizeOriginal.Width;
			fileData.originalHeight = sizeOriginal.Height;

			fileData.pathName = fileInfo.FullName;
			fileData.imageFilePath = dirMap.imageFilePath;
			fileData.dirMapIndex = -1;

			Stream dbStream = null;

			try
			{
				CloseThumbnailDBStream();
				dbStream = new FileStream(dirMap.imageFilePath, FileMode.Append, FileAccess.Write, FileShare.Read);
				byte [] b = _LEADCodec.Save(thumbnail, ImageFormat.Exif, PixelFormat.Format24bppRgb);
				// Append mode puts Position at the current end of the file, which is the blob's
				// offset.
				fileData.dbAddress = dbStream.Position;
				fileData.dbSize = b.Length;
				dbStream.Write(b, 0, b.Length);
				dbStream.Write(_ThumbnailMarker, 0, _ThumbnailMarker.Length);
				dbStream.Close();
				dbStream = null;
			}
			catch (LEAD.Exception lex)
			{
				Trace.WriteLine("LEAD exception: Failed to add " + fileInfo.FullName + " to cache file because: " + lex.Message);
				_LEADCodec.Dispose();	// we have to do this because of LEAD bug (no hr returned as err discriptor
				_LEADCodec = new Codecs();
				return;
			}
			catch (Exception exc)
			{
				Trace.WriteLine("Failed to add " + fileInfo.FullName + " to cache file because: " + exc.Message);
				return;
			}
			finally
			{
				if (dbStream != null)
				{
					dbStream.Close();
					dbStream = null;
				}
			}

			dirMap.needToSerialize = true;
			dirMap.fileDataList.Add(fileData);
			// An entry already in the dictionary for this path is kept; the new record then lives
			// only in the map's list.
			if (_FileDataDictionary[fileData.pathName] == null)
			{
				_FileDataDictionary.Add(fileData.pathName, fileData);
			}
		}

		/// <summary>
		/// Reads records one after another until the end or the first failure. A read failure, a
		/// record older than _FileDataVersion, or a missing .db or .dat marks the whole pair
		/// invalid, and DeleteCachePrivate removes it. Deleted records are kept in the list and
		/// counted but not indexed, and an existing dictionary entry for a path wins. On success
		/// both files' write times are recorded for FindDirMapFiles.
		/// </summary>
		private static void DeserializeFileData(DirectoryMap dirMap)
		{
			long nowTicks = DateTime.Now.Ticks;
			dirMap.dataLastWriteTicks = 0;
			dirMap.imageLastWriteTicks = 0;
			dirMap.deletedThumbnails = 0;
			ClearFileDataList(dirMap);

			FileData fileData;
			FileInfo fileInfo;
			bool invalidDataFile = true;

			if (File.Exists(dirMap.dataFilePath) && File.Exists(dirMap.imageFilePath))
			{
				dirMap.verifiedImageFileCount = false;

				// read the file
				IFormatter bf = new BinaryFormatter();
				bf.Binder = new CacheTypeBinder();
				Stream stream = new FileStream(dirMap.dataFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
				do
				{
					fileData = null;
					try
					{
						fileData = (FileData) bf.Deserialize(stream);
					}
					catch (System.Runtime.Serialization.SerializationException)
					{
						invalidDataFile = true;
					}
					catch (Exception)
					{
						invalidDataFile = true;
					}
					
					// throw away fileData if it has the wrong version (old version);
					if (fileData != null && fileData.version < _FileDataVersion)
					{
						invalidDataFile = true;
						fileData = null;
					}
					if (fileData != null)
					{
						invalidDataFile = false;
						dirMap.fileDataList.Add(fileData);
						if (fileData.deleted == true)
						{
							dirMap.deletedThumbnails++;
						}
						else if (_FileDataDictionary[fileData.pathName] == null)
						{
							_FileDataDictionary.Add(fileData.pathName, fileData);
						}
					}
				}
				while (fileData != null && stream.Position != stream.Length);
			
				stream.Close();
			}
			if (invalidDataFile)
			{
				// we should delete our cache files - this can happen if another machine writes a cache data image to a shared directory
				// and then something goes nuttso
				try
				{
					DeleteCachePrivate(dirMap);
				}
				catch {}
			}
			else
			{
				fileInfo = new FileInfo(dirMap.dataFilePath);
				dirMap.dataLastWriteTicks = fileInfo.LastWriteTime.Ticks;
				fileInfo = new FileInfo(dirMap.imageFilePath);
				dirMap.imageLastWriteTicks = fileInfo.LastWriteTime.Ticks;
			}

			long duration = ((DateTime.Now.Ticks - nowTicks)/_TicksPerMilliSecond);
		}

		/// <summary>
		/// The runtime re-raises ThreadAbortException after SerializeFileDataUnsafe's own catch, so
		/// the abort is reset here and the write repeated once, which rewrites the maps still
		/// flagged dirty.
		/// </summary>
		private static void SerializeFileData()
		{
			bool didAbort = false;
			try
			{
				SerializeFileDataUnsafe();
			}
			catch (System.Threading.ThreadAbortException)
			{
				Thread.ResetAbort();
				didAbort = true;
			}
			finally
			{
				if (didAbort)
				{
					// do serialization a second time after a thread abort.  
					SerializeFileDataUnsafe();
				}
			}
		}
		/// <summary>
		/// Writes every record, deleted ones included, of each dirty map to a freshly created .dat;
		/// a map with no records keeps no .dat. Each written pair's write times are recorded so
		/// FindDirMapFiles does not mistake this process's own writes for another's. If anything
		/// was written, LastWrite.txt is touched and its new time remembered, so other processes
		/// rescan but this one does not. On an exception the .dat of the map in progress is deleted
		/// and that map stays dirty.
		/// </summary>
		private static void SerializeFileDataUnsafe()
		{
			DirectoryMap dirMap = null;
			Stream stream = null;

			bool someSerializationWasDone = false;
			bool deleteOldDataFile = false;

			if (_DirectoryMapList == null)
            {
                return;
            }
			try
			{
				for (int i=0; i<_DirectoryMapList.Count; i++)
				{
					dirMap = (DirectoryMap) _DirectoryMapList[i];
					if (dirMap.needToSerialize)
					{
						someSerializationWasDone = true;
						if (File.Exists(dirMap.dataFilePath))
						{
							File.Delete(dirMap.dataFilePath);
						}

						if (dirMap.fileDataList.Count == 0)
						{
							dirMap.needToSerialize = false;
							continue;
						}

						IFormatter bf = new BinaryFormatter();
						stream = new FileStream(dirMap.dataFilePath, FileMode.Create, FileAccess.Write, FileShare.None);

						for (int j=0; j<dirMap.fileDataList.Count; j++)
						{
							bf.Serialize(stream, dirMap.fileDataList[j]);
						}
						stream.Close();
						stream = null;
						dirMap.needToSerialize = false;

						FileInfo fileInfo = new FileInfo(dirMap.dataFilePath);
						if (fileInfo != null && fileInfo.Exists)
						{
							dirMap.dataLastWriteTicks = fileInfo.LastWriteTime.Ticks;
						}
						fileInfo = new FileInfo(dirMap.imageFilePath);
						if (fileInfo != null && fileInfo.Exists)
						{
							dirMap.imageLastWriteTicks = fileInfo.LastWriteTime.Ticks;
						}

					}
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				Trace.WriteLine("GenerateThumbnail SerializeFileData thread abort.  Deleting " + dirMap.dataFilePath);
				deleteOldDataFile = true;
			}
			catch (Exception exc)
			{
				Trace.WriteLine("GenerateThumbnail SerializeFileData exception.  Deleting " + dirMap.dataFilePath + " exception " + exc.Message);
				deleteOldDataFile = true;
			}
			finally
			{
				try
				{
					if (someSerializationWasDone)
					{
						SetLastWriteTime();
						_LastWriteTime = GetLastWriteTime();
					}
					if (deleteOldDataFile)
					{
						if (stream != null)
						{
							stream.Close();
							stream = null;
						}
						if (dirMap != null && File.Exists(dirMap.dataFilePath))
						{
							File.Delete(dirMap.dataFilePath);
						}
					}
				}
				catch {}

			}
		}

		/// <summary>
		/// Adds a map for each record in DirectoryMap.dat, stopping at the first record that fails;
		/// it returns false then, or when the file is missing, so the caller rescans the directory.
		/// Records naming old .tif files are not added; the .tif and its .dat are deleted instead.
		/// </summary>
		private static bool DeserializeDirectoryData()
		{
			bool deserOK = true;

			IFormatter bf = new BinaryFormatter();
			bf.Binder = new CacheTypeBinder();
			DirectoryMapBase dirMapBase;
			if (!File.Exists(_DirectoryMapCache))
			{
				return false;
			}
			Stream stream = new FileStream(_DirectoryMapCache, FileMode.Open, FileAccess.Read, FileShare.Read);
			do
			{
				dirMapBase = null;
				try
				{
					dirMapBase = (DirectoryMapBase) bf.Deserialize(stream);
				}
				catch (System.Runtime.Serialization.SerializationException)
				{
					deserOK = false;
				}
				catch (Exception)
				{
					deserOK = false;
				}
				if (dirMapBase != null)
				{
					// if this is the old tif cache file delete all remnants
					if (dirMapBase.imageFilePath.EndsWith(_OldImageFileSuffix))
					{
						try
						{
							if (File.Exists(dirMapBase.imageFilePath))
							{
								File.Delete(dirMapBase.imageFilePath);
							}
							string dataFile = dirMapBase.imageFilePath.Replace(_OldImageFileSuffix, _DataFileSuffix);
							if (File.Exists(dataFile))
							{
								File.Delete(dataFile);
							}
						}
						catch {}
					}
					else
					{
						AddToDirMapList(dirMapBase.directory, dirMapBase.imageFilePath, false);
					}
				}
			}
			while (dirMapBase != null && stream.Position != stream.Length);
			
			stream.Close();
			return deserOK;
		}

		/// <summary>
		/// Recreates DirectoryMap.dat with only each map's source directory and .db path; one
		/// DirectoryMapBase is reused and serialized with each map's values in turn. Returns
		/// without touching the file when the list is empty, and gives up if the file cannot be
		/// created.
		/// </summary>
		private static void SerializeDirectoryData()
		{
			if (_DirectoryMapList == null || _DirectoryMapList.Count == 0)
			{
				return;
			}

			if (File.Exists(_DirectoryMapCache))
			{
				File.Delete(_DirectoryMapCache);
			}

			DirectoryMap dirMap;
			DirectoryMapBase dirMapBase = new DirectoryMapBase();
			Stream stream = null;
			try 
			{
				stream = new FileStream(_DirectoryMapCache, FileMode.Create, FileAccess.Write, FileShare.None);
			}
			catch (Exception exc)
			{
				Trace.WriteLine("GenerateThumbnail: could not serialize directory data: " + _DirectoryMapCache + ": " + exc.Message);
				return;
			}
			catch
			{
				return;
			}
			IFormatter bf = new BinaryFormatter();
			for (int i=0; i<_DirectoryMapList.Count; i++)
			{
				dirMap = (DirectoryMap) _DirectoryMapList[i];
				dirMapBase.imageFilePath = dirMap.imageFilePath;
				dirMapBase.directory = dirMap.directory;
				bf.Serialize(stream, dirMapBase);
			}
			stream.Close();
		}

		/// <summary>
		/// Loads every unloaded map for dir so lookups in that folder hit the dictionary. If the
		/// thread is aborted part way, the memo is cleared and that directory's maps are unloaded,
		/// so a later call reloads them whole instead of keeping a partial load.
		/// </summary>
		private static void LoadDirectoryData(string dir)
		{
			// get the root of the directory if it is a logical drive.  Otherwise the data isn't properly loaded sometimes
			// when passing a directory that windows considers an error
			if (dir.Length == 2 && dir[1] == ':')
			{
				dir = dir + "\\";
			}

			// if we did this directory in the last exec, don't do it again
			if (String.Compare(_LastDirectoryLoaded, dir, true, CultureInfo.InvariantCulture) == 0)
			{
				return;
			}

			DirectoryMap dirMap;
			try
			{
				for (int i=0; i<_DirectoryMapList.Count; i++)
				{
					dirMap = (DirectoryMap) _DirectoryMapList[i];
					if (dirMap.fileDataList.Count == 0 && String.Compare(dirMap.directory, dir, true, CultureInfo.InvariantCulture) == 0)
					{
						DeserializeFileData(dirMap);
					}
				}
				_LastDirectoryLoaded = dir;
			}
			catch (System.Threading.ThreadAbortException)
			{
				Trace.WriteLine("GenerateThumbnail LoadDirectoryData() thread abort: unload data for " + dir);
				_LastDirectoryLoaded = "";
				for (int i=0; i<_DirectoryMapList.Count; i++)
				{
					if (String.Compare(((DirectoryMap) _DirectoryMapList[i]).directory, dir, true, CultureInfo.InvariantCulture) == 0)
					{
						dirMap = (DirectoryMap) _DirectoryMapList[i];
						ClearFileDataList(dirMap);
					}
				}
			}
		}

		/// <summary>
		/// A record counts only while not deleted and while the file exists with the same write
		/// ticks and length; otherwise it is soft-deleted and false returned. With bitmap set, the
		/// blob is read through the shared stream and its marker checked: a mismatch deletes the
		/// whole pair, and a read or decode error resets bitmap to an empty one. With bitmap null
		/// only metadata is checked and copied out. deleteEmbeddedThumbnail soft-deletes a record
		/// taken from an embedded thumbnail.
		/// </summary>
		private static bool FindFile(FileInfo fileInfo, ref Bitmap bitmap, ref bool hasAudio, 
			ref bool isSupported, ref bool fromEmbeddedThumbnail, 
			ref System.Drawing.Size sizeOriginal, bool deleteEmbeddedThumbnail)
		{
			hasAudio = false;

			bool retVal = false;

			if (!_Preferences.CacheEnabled)
			{
				// if cache disalbed we go out here.
				return retVal;
			}
			if (_DirectoryMapList == null)
			{
				// this should never happen unless we get a shell eror while opening the DB at startup
				InitDirectoryMap();
			}

			// See if it's in the cache and see if it is up to date
			FileData fileData = _FileDataDictionary[fileInfo.FullName];

			if (fileData == null)
			{
				// On a miss the file's directory is loaded, since its records may simply not be in
				// memory yet.
				LoadDirectoryData(fileInfo.DirectoryName);
				fileData = _FileDataDictionary[fileInfo.FullName];
			}

			if (fileData != null)
			{
				if (deleteEmbeddedThumbnail && fileData.fromEmbeddedThumbnail == true)
				{
					DeleteThumbnail(fileData);
					return retVal;
				}
			}
			if (fileData != null && fileData.deleted == false)
			{
				if (fileInfo.Exists)
				{
					if (fileData.lastWrite == fileInfo.LastWriteTime.Ticks &&
						fileData.fileLength == fileInfo.Length)
					{
						retVal = true;
						bool deleteThumbnail = false;

						// Get the thumbnail
						if (bitmap != null)
						{
							try
							{
								// The open stream is reused when the record is in the same .db, so
								// reading many thumbnails from one folder opens the file once.
								if (_ThumbnailDBStream != null && String.Compare(fileData.imageFilePath, _ThumbnailDBStreamFile, true, CultureInfo.InvariantCulture) != 0)
								{
									CloseThumbnailDBStream();
								}
								if (_ThumbnailDBStream == null)
								{
									// open new file
									_ThumbnailDBStream = new FileStream(fileData.imageFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
									_ThumbnailDBStreamFile = fileData.imageFilePath;
								}
								// The blob is read first, then the next 8 bytes, which have to be
								// the marker written right after it.
								_ThumbnailDBStream.Seek(fileData.dbAddress, SeekOrigin.Begin);
								byte [] b = new byte[fileData.dbSize];
								_ThumbnailDBStream.Read(b, 0, fileData.dbSize);
								byte [] compare = new byte[_ThumbnailMarker.Length];
								_ThumbnailDBStream.Read(compare, 0, _ThumbnailMarker.Length);
								for (int i=0; i<_ThumbnailMarker.Length; i++)
								{
									if (compare[i] != _ThumbnailMarker[i])
									{
										retVal = false;
										deleteThumbnail = true;
										break;
									}
								}
								if (deleteThumbnail == false)
								{
									_LEADCodec.Load(bitmap, b, PixelFormat.Format32bppPArgb, 1, 1);
								}
							}
							catch (Exception exc)
							{
								retVal = false;
								Trace.WriteLine("ThumbnailGenerator failed to read thumbnail " 
									+ fileInfo.Name + " from " + System.IO.Path.GetFileName(fileData.imageFilePath)
									+ " " + exc.Message);
								if (bitmap != null)
								{
									bitmap.Dispose();
									// The caller gets an empty bitmap back in place of the one
									// whose load failed.
									bitmap = new Bitmap();
								}
								_LEADCodec.Dispose();	// we have to do this because of LEAD bug (no hr returned as err discriptor
								_LEADCodec = new Codecs();
							}
						}
						if (retVal)
						{
							hasAudio = fileData.hasAudio;
							isSupported = fileData.isSupported;
							fromEmbeddedThumbnail = fileData.fromEmbeddedThumbnail;
							sizeOriginal.Width = fileData.originalWidth;
							sizeOriginal.Height = fileData.originalHeight;
						}
						else if (deleteThumbnail)
						{
							// there is a data integrity problem with this guy, we will delete it!
							Trace.WriteLine("ThumbnailGenerator deleting bad cache file "
								+ System.IO.Path.GetFileName(fileData.imageFilePath));
							// The owning map is looked up by .db path because a record stores its
							// file, not its map.
							DirectoryMap dirMap = FindDirectoryMapByImageFile(fileData.imageFilePath);
							if (dirMap != null)
							{
								DeleteCachePrivate(dirMap);
							}
						}
					}
					else
					{
						DeleteThumbnail(fileData);
					}
				}
				else
				{
					DeleteThumbnail(fileData);
				}
			}
			return retVal;
		}

		/// <summary>
		/// Soft delete: drops the path from the dictionary and, when a map owns the record's .db,
		/// flags the record, counts it toward compaction and marks the map dirty. The blob stays in
		/// the .db until CompactDB. A repeat call does nothing, and the result is always true.
		/// </summary>
		private static bool DeleteThumbnail(FileData fd)
		{
			if (fd.deleted)
			{
				return true;
			}

			_FileDataDictionary.Remove(fd.pathName);
			DirectoryMap dirMap = FindDirectoryMapByImageFile(fd.imageFilePath);
			if (dirMap != null)
			{
				dirMap.needToSerialize = true;
				dirMap.deletedThumbnails++;
				fd.deleted = true;
			}
			return true;
		}
		/// <summary>
		/// Deletes the .db and .dat of every map for dir under the lock and the mutex, unless the
		/// generator thread is running. The maps stay in the list with empty records, and the map
		/// list is saved again.
		/// </summary>
		public static void DeleteCache(string dir)
		{
			lock (typeof(GenerateThumbnail))
			{
				if (_GeneratorThread != null && _GeneratorThread.IsAlive)
				{
					Trace.WriteLine("GenerateThumbnail: can't delete cache files because background thread is running");
					return;
				}

				if (_DirectoryMapList == null)
				{
					return;
				}
				_MtxGenerateThumbNail.WaitOne();
				for (int i=0; i<_DirectoryMapList.Count; i++)
				{
					DirectoryMap dirMap = (DirectoryMap) _DirectoryMapList[i];
					if (String.Compare(dirMap.directory, dir, true, CultureInfo.InvariantCulture) == 0)
					{
						DeleteCachePrivate(dirMap);
					}
				}
				SerializeDirectoryData();
				_MtxGenerateThumbNail.ReleaseMutex();
			}
		}

		/// <summary>
		/// Closes the shared read stream so the files can be deleted, removes the pair and unloads
		/// its records, then touches LastWrite.txt so other processes rescan. Errors are traced,
		/// not thrown.
		/// </summary>
		private static void DeleteCachePrivate(DirectoryMap dirMap)
		{
			try
			{
				CloseThumbnailDBStream();
				if (File.Exists(dirMap.imageFilePath))
				{
					File.Delete(dirMap.imageFilePath);
				}
				if (File.Exists(dirMap.dataFilePath))
				{
					File.Delete(dirMap.dataFilePath);
				}
				ClearFileDataList(dirMap);
				SetLastWriteTime();
			}
			catch (Exception exc)
			{
				Trace.WriteLine("ThumbnailGenerator DeleteCachePrivate " + exc.Message);
			}
		}

		/// <summary>
		/// Setting saves the new value right away. Disabling also deletes every cache pair, the map
		/// list and DirectoryMap.dat and resets the counters, unless the generator thread is
		/// running, in which case only the saved flag changes.
		/// </summary>
		public static bool CacheEnabled
		{
			get{return (_Preferences.CacheEnabled);}
			set
			{
				lock(typeof(GenerateThumbnail))
				{
					if (_Preferences.CacheEnabled == value)
						return;
					_Preferences.CacheEnabled = value;
					_Preferences.SerializePreferences(_PreferencesFile);
					if (!_Preferences.CacheEnabled)
					{
						// delete all cache files that we know about
						if (_GeneratorThread != null && _GeneratorThread.IsAlive)
						{
							Trace.WriteLine("GenerateThumbnail: can't delete cache files because background thread is running");
							return;
						}

						_MtxGenerateThumbNail.WaitOne();
						if (_DirectoryMapList != null)
						{
							for (int i=0; i<_DirectoryMapList.Count; i++)
							{
								DirectoryMap dirMap = (DirectoryMap) _DirectoryMapList[i];
								DeleteCachePrivate(dirMap);
							}
							_DirectoryMapList.Clear();
						}
						if (File.Exists(_DirectoryMapCache))
						{
							File.Delete(_DirectoryMapCache);
						}
						_MtxGenerateThumbNail.ReleaseMutex();
						_CacheNumber = 0;
						_CurrentMapListIndex = -1;
	
					}
				}
			}
		}
		/// <summary>
		/// Moves the cache into an existing directory; does nothing while the generator runs, when
		/// value is unchanged or when it does not exist. InitDB first loads all records, then each
		/// .db moves under its own name, its old .dat is deleted, and every path in maps and
		/// records points at the new place, with maps marked dirty. LastWrite.txt and
		/// DirectoryMap.dat are then deleted and repointed.
		/// </summary>
		public static string CacheDirectory
		{
			get{return(_Preferences.CacheDirectory);}
			set
			{
				if (_GeneratorThread != null && _GeneratorThread.IsAlive)
				{
					Trace.WriteLine("GenerateThumbnail: Changing cache directory failed because background thread is running");
					return;
				}
				lock(typeof(GenerateThumbnail))
				{
					if (_Preferences.CacheDirectory == value)
					{
						return;
					}
					if (!Directory.Exists(value))
					{
						return;
					}

					// read all the cache directory, so that we can fix up notations inside the directory map cache.
					InitDB();

					// we have to fix up the directory map cache with new places for the data
					if (_DirectoryMapList != null)
					{
						for (int i=0; i<_DirectoryMapList.Count; i ++)
						{
							DirectoryMap dirMap = (DirectoryMap) _DirectoryMapList[i];

							// we will make the new image file path with the cache name in the new location
							string newCacheImageFilePath = System.IO.Path.Combine(value, Path.GetFileName(dirMap.imageFilePath));
							string newCacheDataFilePath = System.IO.Path.Combine(value, Path.GetFileName(dirMap.dataFilePath));

							// move the old image file to the new location
							if (File.Exists(dirMap.imageFilePath))
							{
								try
								{
									File.Move(dirMap.imageFilePath, newCacheImageFilePath);
								}
								catch {}
							}
							if (File.Exists(dirMap.dataFilePath))
							{
								File.Delete(dirMap.dataFilePath);
							}
							for (int j=0; j<dirMap.fileDataList.Count; j++)
							{
								FileData fileData = (FileData) dirMap.fileDataList[j];
								fileData.imageFilePath = newCacheImageFilePath;
							}
							dirMap.imageFilePath = newCacheImageFilePath;
							dirMap.dataFilePath = newCacheDataFilePath;
							dirMap.needToSerialize = true;
						}
					}

					// now this is all done, set the new cache directory and write all the haphazard changes out
					_Preferences.CacheDirectory = value;
					_Preferences.SerializePreferences(_PreferencesFile);
					if (File.Exists(_LastWriteFileName))
					{
						File.Delete(_LastWriteFileName);
					}
					_LastWriteFileName = Path.Combine(_Preferences.CacheDirectory, "LastWrite.txt");
					if (File.Exists(_DirectoryMapCache))
					{
						File.Delete(_DirectoryMapCache);
					}
					_DirectoryMapCache = Path.Combine(_Preferences.CacheDirectory, "DirectoryMap.dat");

					// The .dat files are written, and their write times recorded, before the
					// rescan, so FindDirMapFiles sees the moved pairs as unchanged instead of
					// reloading them.
					SerializeFileData();
					InitDirectoryMap();
					SerializeDirectoryData();
				}
			}
		}

		/// <summary>
		/// Sets a loaded record's stored write ticks and length to the file's current values, so
		/// FindFile accepts the existing thumbnail again, and returns whether a record exists.
		/// Returns false at once when the cache is disabled or the generator runs.
		/// </summary>
		public static bool UpdateFileInfo(string file)
		{
			bool retVal = false;

			if (!_Preferences.CacheEnabled)
			{
				// if cache disalbed we go out here.
				return false;
			}
			if (_GeneratorThread != null && _GeneratorThread.IsAlive)
			{
				Trace.WriteLine("GenerateThumbnail: can't update file info because background thread is running");
				return false;
			}

			lock(typeof(GenerateThumbnail))
			{
				try
				{
					_MtxGenerateThumbNail.WaitOne();

					FileInfo fileInfo = new FileInfo(file);

					// See if it's in the cache and see if it is up to date
					FileData fileData = _FileDataDictionary[fileInfo.FullName];

					if (fileData == null)
					{
						LoadDirectoryData(fileInfo.DirectoryName);
						fileData = _FileDataDictionary[fileInfo.FullName];
					}

					if (fileData != null)
					{
						// check to see if it needs fixing, then fix it
						if (fileData.lastWrite != fileInfo.LastWriteTime.Ticks ||
							fileData.fileLength != fileInfo.Length)
						{
							fileData.lastWrite = fileInfo.LastWriteTime.Ticks;
							fileData.fileLength = fileInfo.Length;
							SerializeFileData();
						}
						retVal = true;
					}
				}
				catch {}
				finally
				{
					_MtxGenerateThumbNail.ReleaseMutex();
				}
			}
			return retVal;
		}
		#endregion

		#region Public commands
		/// <summary>
		/// True when a live record for the exact path is loaded, whether or not it still matches
		/// the file; records of unloaded directories do not count.
		/// </summary>
		public static bool IsFileCached(string file)
		{
			if (!_Preferences.CacheEnabled)
			{
				return false;
			}
			return !(null == _FileDataDictionary[file]);
		}

		/// <summary>
		/// Like IsFileCached but also requires the file to exist with the recorded write ticks and
		/// length; nothing is loaded from disk.
		/// </summary>
		public static bool IsCachedThumbnailUpToDate(string file)
		{
			System.IO.FileInfo fileInfo = null;
			if (!_Preferences.CacheEnabled)
			{
				return false;
			}
			// Get file info	
			try
			{
				fileInfo = new FileInfo(file);
			}
			catch (Exception)
			{
				return false;
			}
			if (fileInfo == null || !fileInfo.Exists)
			{
				return false;
			}
			FileData fileData = _FileDataDictionary[file];
			if (fileData == null)
			{
				return false;
			}
			if (fileData.lastWrite != fileInfo.LastWriteTime.Ticks || fileData.fileLength != fileInfo.Length)
			{
				return false;	// new file in file system
			}
			return true;
		}
	
		/// <summary>
		/// Soft-deletes the thumbnail of file and saves dirty .dat files. FindFile with a null
		/// bitmap checks only metadata and itself soft-deletes a stale record, so only an
		/// up-to-date one reaches the explicit delete. Returns false only when the generator thread
		/// runs.
		/// </summary>
		public static bool DeleteThumbnail(string file)
		{
			if (_GeneratorThread != null && _GeneratorThread.IsAlive)
			{
				Trace.WriteLine("GenerateThumbnail: DeleteThumbnail failed because background thread is running");
				return false;
			}
			lock(typeof(GenerateThumbnail))
			{
				Bitmap bitmap = null; 
				System.Drawing.Size sizeOriginal = new System.Drawing.Size(0,0);

				FileInfo fileInfo;
				try
				{
					// Get file info	
					fileInfo = new FileInfo(file);
				}
				catch (Exception)
				{
					return true;
				}
				if (fileInfo != null)
				{
					_MtxGenerateThumbNail.WaitOne();
					UpdateDirectoryMap();

					// Check to make sure thumbnail is still present
					bool hasAudio = false;
					bool isSupported = true;
					bool fromEmbeddedThumbnail = false;
					if (GenerateThumbnail.FindFile(fileInfo, ref bitmap, 
						ref hasAudio, ref isSupported, ref fromEmbeddedThumbnail, 
						ref sizeOriginal, false))
					{
						// Make sure metadata is still present
						FileData fileData = _FileDataDictionary[fileInfo.FullName];
						if (fileData != null)
						{
							DeleteThumbnail(fileData);
						}
					}
					SerializeFileData();
					_MtxGenerateThumbNail.ReleaseMutex();
				}
			}
			return true;
		}

		#endregion

		public static ThumbnailResultCode ThumbnailResult
		{
			get {return _ThumbnailResult;}
		}

		#region Coordinate background thread
		public static void GenerateThumbnailInBackground(string file, int width, int height, 
			Panel panel, MethodInvoker methodInvoker, int userData)
		{
			GenerateThumbnailInBackground(file, width, height, panel, methodInvoker, userData, EmbeddedThumbnailPreference.IfLargeEnough,
				OriginalScalingPreference.BetterQuality);
		}

		/// <summary>
		/// Publishes the request in the shared fields and sets the result to Pending. A running
		/// generator that is waiting on the UI thread is told to do another image; one that is not
		/// waiting is stopped. If no generator is alive after that, a new below-normal background
		/// thread runs Start.
		/// </summary>
		public static void GenerateThumbnailInBackground(string file, int width, int height, 
			Panel panel, MethodInvoker methodInvoker, int userData, EmbeddedThumbnailPreference embeddedThumbnailPreference,
			OriginalScalingPreference originalScalingPreference)
		{
			lock(typeof(GenerateThumbnail))
			{
				_FileName = file;
				_ImageWidth = width;
				_ImageHeight = height;
				_MethodInvokerPanel = panel;
				_MethodInvoker = methodInvoker;
				_UserData = userData;
				_OriginalScalingPreference = originalScalingPreference;
				_EmbeddedThumbnailPreference = embeddedThumbnailPreference;

				_ThumbnailResult = ThumbnailResultCode.Pending;
				// If thread is running
				if (_GeneratorThread != null && _GeneratorThread.IsAlive)
				{
					if (_WaitingForUIThread)
					{
						// Set flag for continuation after this thread exits.
						_DoAnotherImage = true;
					}
					else
					{
						// Stop thread
						StopBackgroundThread();
					}
				}
				// If thread is dead
				if (_GeneratorThread == null || !_GeneratorThread.IsAlive)
				{
					// Create background thread
					_GeneratorThread = new Thread(new ThreadStart(Start));
					_GeneratorThread.IsBackground = true;
					_GeneratorThread.Priority = ThreadPriority.BelowNormal; 
					_GeneratorThread.Name = "Thumbnail Generator";
					_GeneratorThread.Start();
				}
			}
		}

		public static LEAD.Drawing.Image GenerateThumbnailInForeground(string file, int width, int height)
		{
			return GenerateThumbnailInForeground(file, width, height, EmbeddedThumbnailPreference.IfLargeEnough, OriginalScalingPreference.BetterQuality);
		}

		/// <summary>
		/// Runs Start on the calling thread with no callback and returns _ThumbnailImage; returns
		/// null without doing anything while the background generator runs.
		/// </summary>
		public static LEAD.Drawing.Image GenerateThumbnailInForeground(string file, int width, int height,
			EmbeddedThumbnailPreference embeddedThumbnailPreference, OriginalScalingPreference originalScalingPreference)
		{
			if (_GeneratorThread != null && _GeneratorThread.IsAlive)
			{
				Trace.WriteLine("GenerateThumbnail: GenerateThumbnailInForeground failed because background thread is running");
				return null;
			}

			lock(typeof(GenerateThumbnail))
			{
				_FileName = file;
				_ImageWidth = width;
				_ImageHeight = height;
				_MethodInvokerPanel = null;
				_MethodInvoker = null;
				_UserData = 0;
				_OriginalScalingPreference = originalScalingPreference;
				_EmbeddedThumbnailPreference = embeddedThumbnailPreference;

				_ThumbnailResult = ThumbnailResultCode.Pending;

				// Start in this thread
				Start();
			
				// Return bitmap
				return _ThumbnailImage;

			}
		}

		/// <summary>
		/// Sets the stop flag and gives a live generator up to 10 × 50 ms, 500 ms in all, to reach
		/// its wait on the UI thread, then aborts it if still alive, waits up to
		/// _TicksPerMilliSecond (10,000) ms for it to end, and aborts again if needed. An abort
		/// arriving in SerializeFileData or LoadDirectoryData is handled there.
		/// </summary>
		public static void StopBackgroundThread()
		{
			_StopBackgroundThread = true;
			if (_GeneratorThread != null && _GeneratorThread.IsAlive)
			{
				for (int j=0; j<10; j++)
				{
					if (_WaitingForUIThread)
					{
						break;
					}
					Thread.Sleep(50);
				}
				if (_GeneratorThread.IsAlive)
				{
					_GeneratorThread.Abort();
				}
				_GeneratorThread.Join(_TicksPerMilliSecond);
				if (_GeneratorThread.IsAlive)
				{
					_GeneratorThread.Abort();
				}
				_GeneratorThread = null;
			}
			_StopBackgroundThread = false;
		}
		#endregion

		#region Sync with other PC's on the LAN
		/// <summary>
		/// Returns LastWrite.txt's write ticks, creating the file when missing; if it still cannot
		/// be read, the current time is returned, which callers see as a change.
		/// </summary>
		static long GetLastWriteTime()
		{
			FileInfo fileInfo = new FileInfo(_LastWriteFileName);
			if (fileInfo != null && fileInfo.Exists)
			{
				return(fileInfo.LastWriteTime.Ticks);
			}
			else
			{
				SetLastWriteTime();
				fileInfo = new FileInfo(_LastWriteFileName);
				if (fileInfo != null && fileInfo.Exists)
				{
					return(fileInfo.LastWriteTime.Ticks);
				}
			}
			return DateTime.Now.Ticks;
		}

		/// <summary>
		/// Rewrites LastWrite.txt with the current time; only the file's write time is read back,
		/// by GetLastWriteTime. Errors are ignored.
		/// </summary>
		static void SetLastWriteTime()
		{
			try
			{
				using (StreamWriter sw = new StreamWriter(_LastWriteFileName))
				{
					sw.WriteLine(DateTime.Now);
				}
			}
			catch {}
		}
		#endregion

		#region Multithreading synchronization stuff
		/// <summary>
		/// Named mutex created by the static constructor; the cross-process counterpart of
		/// lock(typeof(GenerateThumbnail)).
		/// </summary>
		static Mutex _MtxGenerateThumbNail;
		#endregion

		/// <summary>
		/// Closes the static mutex, which every instance and every static method here share.
		/// </summary>
		public void Dispose()
		{
			_MtxGenerateThumbNail.Close();
		}
	}
}
