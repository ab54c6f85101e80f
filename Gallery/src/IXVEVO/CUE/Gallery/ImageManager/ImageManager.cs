using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.CodeDom;
using System.Diagnostics;
using System.Security;
using System.IO;
using System.Threading;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Windows.Forms;

using IXVEVO.CUE.ImageManager.Interop;
using IXVEVO.CUE.Utilities.InteropServices.RedboxEventLogger;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.hpodai.interop;

namespace IXVEVO.CUE.Gallery.ImageManager
{
	/// <summary>
	/// ImageManager is exposing the interface for managed applications to get and set Image
	/// information from or to the ImageManager COM object.
	/// </summary>
	public class ImageManager
	{
		#region Constants

		/// <summary>
		/// Maximum length of an album description.
		/// </summary>
		public const int AlbumDescriptionMaxLength = 255;

		/// <summary>
		/// Maximum length of a caption.
		/// </summary>
		public const int CaptionMaxLength = 70;

		/// <summary>
		/// Characters that are not allowed in a caption.
		/// </summary>
		public const string CaptionInvalidCharacters = "&><";

		/// <summary>
		/// Characters that are not allowed in a keyword.
		/// </summary>
		public const string KeywordInvalidCharacters = ";";

		//Keeping these constant values here is intentional. If there is a change in the tag definition in ImgTag.h then the following should reflect the change.

		/// <summary>
		/// Specifies the ImageTagRead values know to the ImageManager COM object that are read only. For more information,
		/// see evbenor.cs.
		/// </summary>
		public enum ImageTagRead : short
		{
			SearchType = 10,			// int - const

			SearchData = 11,			// int - const

			SearchOperator = 12,		// int - const

			ImageID = 101,			// int              - not displayed

			OriginalState = 102,	// int              - not displayed

			Hidden = 103,			// int

			OriginalID = 104,		// int

            Archive = 105,          // short

            PhotographicOriginal = 106, // short

			Pathname = 111,			// string           - not displayed

			Filename = 112,			// string           - not displayed

			FileSize = 113,			// int              - not displayed

			FileModTime = 114,		// DateTime         - not displayed

			Folder = 115,			// string

			FolderTree = 116,		// string

			DateTime = 121,			// DateTime

			TimeSource = 123,		// short

			GPS = 131,			// CUEGpsSet

			GPSSource = 132,		// short

			PlaceName = 133,		// string

			Width = 141,			// int

			Height = 142,			// int

			ExifDateTime = 161,

			EXIFGPS = 162,

			Caption = 200,
			
			AlbumOrder = 201,		// int

			AlbumCaption = 202,		// string

			/// <summary>
			/// The album IDs are carried in the low 2 bytes of the returned value.
			/// </summary>
			Album = 1101,			// int      - ulong containing Album ID's in low 2 bytes

			RollOfFilm = 1103,		// int

			/// <summary>
			/// The keyword IDs are carried in the low 2 bytes of the returned value.
			/// </summary>
			Keyword = 1104,			// int      - ulong containing Keyword ID's in low 2 bytes

		}// ImageTagRead


		/// <summary>
		/// Specifies the ImageTagModify values known to the ImageManager COM object that can be modified. For more information,
		/// see evbenor.cs.
		/// </summary>
		public enum ImageTagModify : short
		{
			None = 0,			// used in SetImageDataOnSelectedList

			Hidden = 103,			// int

            Archive = 105,          // short
            
            PhotographicOriginal = 106, // short

			Pathname = 111,			// string

			Filename = 112,			// string

			FileSize = 113,			// int

			FileModTime = 114,		// DateTime

			DateTime = 121,			// DateTime

			TimeOffset = 122,		// TimeSpan

			TimeSource = 123,		// short

			GPS = 131,			// CUEGpsSet

			GPSSource = 132,		// short

			Width = 141,			// int

			Height = 142,			// int

			ExifDateTime = 161,

			EXIFGPS = 162,

			Caption = 200,
			
			AlbumOrder = 201,		// int

			AlbumCaption = 202,		// string

		}// Enum ImageTagModify


		/// <summary>
		/// Image tags that can NOT be modified.
		/// </summary>
		public enum ImageTagExtended : short
		{
			None = 0,			// used in setting search tags

			All = 1,			// no code coverage

			ImageID = 101,			// int

			Hidden = 103,			// int

			Pathname = 111,			// string no code coverage

			Filename = 112,			// string
			
			FileSize = 113,			// int no code coverage

			FileModTime = 114,		// DateTime

			DateTime = 121,			// DateTime

			TimeSource = 123,		// short no code coverage

			GPS = 131,			// CUEGpsSet

			GPSSource = 132,		// short no code coverage

			Width = 141,			// int

			Height = 142,			// int

			AlbumOrder = 201,		// int

			AlbumCaption = 202,		// string

		}// Enum ImageTagExtended


		/// <summary>
		/// Tags recognized by the VC COM object that can be searched.
		/// </summary>
		public enum ImageTagSearch : short
		{
			None = 0,			// used in Tag Info

			All = 1,			// all

			ImageID = 101,			// int		no code coverage

			Hidden = 103,			// int		no code coverage

			Duplicate = 107,		// no code coverage

			Pathname = 111,			// string

			Folder = 115,			// string	no code coverage

			Directory = 116,		// string of ;folder path names for search

			DateTime = 121,			// DateTime

			TimeSource = 123,		// short

			GPS = 131,			// CUEGpsSet

			GPSSource = 132,		// short		no code coverage

			Width = 141,			// int		no code coverage

			Height = 142,		// int		no code coverage

		}// Enum ImageTagSearch


		/// <summary>
		/// Defines the search operations performed on the scope.
		/// </summary>
		public enum SearchGroupOperatorTypes : int
		{
			OR					= 0,
			AND					= 1,
			OR_NOT				= 2,
			AND_NOT				= 3
		}// SearchGroupOperator type


		/// <summary>
		/// Specifies the CatalogOperation for the VC COM object.
		/// </summary>
		public enum CatalogOperation : short
		{
			Add = 1,

			Delete,

			Modify,

			Merge

		}// Enum CatalogOperation

		public enum RecentlyListOperation : short
		{
			Add = 0,

			Delete,
			
			CreateNew
		}// enum RecentlyListOperation

		private enum RecentlyUsedAlbumIDOperationTypes : short
		{
			Set = 0,
			Get
		}// enum RecentlyUsedAlbumIDOperationTypes

		/// <summary>
		/// Specifies what RecentlyUsedTypes to use.
		/// </summary>
		public enum RecentlyUsedTypes : short
		{
			Edited = 0,

			Printed,

			Shared,

			ImportedCamera,
			
			ImportedScan,
			
			ImportedRemovableSources
			
		}// Enum RecentlyUsedTypes

		/// <summary>
		/// Specifies what item to call the type. 
		/// </summary>
		public enum LimitRecentlyUsedTypes : short
		{
			/// <summary>
			/// Used to limit the length of the recently used lists.
			/// </summary>
			UsedLists = 0,

			/// <summary>
			/// Used to limit the number of imports kept track of.
			/// </summary>
			ImportedLists

		}// Enum LimitRecentlyUsedTypes

		/// <summary>
		/// Tags for the various group types known by the image manager.
		/// </summary>
		public enum GroupTag : short
		{
			Album = 1101,		// ulong

			CD = 1102,	// ulong

			RollOfFilm = 1103,	// ulong

			Keyword = 1104,		// ulong

			Person = 1105,		// ulong

			Action = 1106,		// ulong

			AlbumTitle = 1111,	// string

			AlbumDescription = 1112,	// string

			AlbumMPVFile = 1113,	// string		no code coverage

			AlbumCoverImageID = 1114, // int

			AlbumMPVFileModDate = 1115,	// DateTime	no code coverage

			AlbumType = 1116,		// short - DateTime, Event, Custom

			AlbumImagesPerPage = 1117,	// int

			RollDateID = 1121,	// DateTime

			RollDescription = 1122,	// string

			CDTagAsciiLabel = 1131,	// CUE Wide Asceii - earlier tag name CDAsciiLabel
			CDTagCDLabel = 1132,	// string		no code coverage - earlier tag name CDLabel
			CDTagCoverImageID = 1133,	// int		no code coverage	- earlier tag name CDCoverImageID

			KeywordTitle = 1141,	// string

			KeywordDescription = 1142,	// string		no code coverage

			KeywordParentID = 1143,	// ushort		no code coverage

			KeywordIcon = 1144,	// int		no code coverage

			PersonTitle = 1151,	// string		no code coverage

			PersonDescription = 1152,	// string	no code coverage

			PersonParentID = 1153,	// ushort		no code coverage

			PersonIcon = 1154	// int			no code coverage

		}// Enum GroupTag

		/// <summary>
		/// Specifies the type of the album
		/// </summary>
		public enum AlbumTypes : short
		{
			User = 1,				// regular user created album type

			Camera = 2,				// default, created on camera import

			Scan = 3,				// default, created on scan import

			RemovableSources = 4,	// deaflut, created on removable sources import

			RecentlyEdited = 5,		// recently edited set

			RecentlyPrinted = 6,	// recently printed set

			RecentlyShared = 7,		// recently shared set

			/// <summary>
			/// 32767 is short.MaxValue. SetSearchGroup treats it as the reset value for the album
			/// search.
			/// </summary>
			Invalid = 32767			// special type used for Get/SetSearchGroup

		}// Enum AlbumTypes
		
		/// <summary>
		/// Tags for the managed folders and folder trees. At this point we don't need to
		/// recognize any ImageTagRead enums as these are not image based.
		/// </summary>
		public enum ManagedFolderTag : short
		{
			ManagedFolder = 1,

			ManagedFolderTree,

			UnManagedFolder,

			ExcludedFolder,

			FolderToUpdate,

			FolderTreeToUpdate

		}// Enum ManagedFolderTag

		/// <summary>
		/// Specifies the source of the information to the ImageManager.
		/// </summary>
		public enum SourceTypes : short
		{
			None = 0,

			FileSystem,

			User,

			EXIF

		}// Enum SourceTypes


		/// <summary>
		/// Defines the Relationship of the image to another through an OriginalType value.
		/// </summary>
		public enum RelationShipTypes : short
		{
			None = 0,			// freshly added image

			Original,			// this image is original

			Duplicate,			// this is logically the same original as an Original but not
			// physically due to multiple imports

			Edit,				// this is an Edit of some Original

			CopyCharacteristics	// just copied characteristics from one image to another, don't know
			// whether inherent or not.

		}// RelationshipTypes


		public enum SearchCriteria : int
		{
			None = 0,

			Keyword,

			DateRange,

			Place,

			People

		}


		/// <summary>
		/// Defines the sort order types that can be passed into the SetSortOrder method.
		/// </summary>
		public enum SortOrderTypes : short
		{
			SortDateTime = 0, // descending date order
			SortPathName = 1, // ascending name order a-z
			SortAlbumOrder = 2, // ascending album order
			/// <summary>
			/// Named as descending, but the engine's order for this value is ascending date.
			/// </summary>
			SortDateDescend = 3, // ascending date order
			SortPathNameDescend = 4, // descending name order: Z-A
			/// <summary>
			/// Pseudo descending date order groups dates into 30 buckets.
			/// </summary>
			SortDatePseudoDescend = 5, // pseudo descending date order numOfBuckets = 30
			SortFilename = 6, // sort by filename default extension a-z
			SortFilenameDescend = 7, // sort by filename default extension z-a
		}// Enum SortOrderTypes

		/// <summary>
		/// Defines the modify operation that is done to the list that the customer gets back from ImageManager.
		/// </summary>
		public enum KeywordListModified : int
		{
			Add = 0,			// Added Icon

			Delete,				// Deleted Icon

			Modify				// Modified Icon
		}// Enum KeywordListModified

		/// <summary>
		/// Type of error to generate.
		/// </summary>
		public enum ErrorTypes : short
		{
			DivideByZero = 1,

			ThrowException
		}// Enum ErrorTypes

		#endregion


		#region EventArgs

		/// <summary>
		/// Specifies Keyword List Modified Event Arguments.
		/// </summary>
		public class KeywordListModifiedEventArgs : System.EventArgs
		{
			/// <summary>
			/// Flags that specifies what change has occurred to the Keyword list - add, delete, and modify.
			/// </summary>
			public KeywordListModified Change;
			
			/// <summary>
			/// Refers to the KeywordID of keyword that is being added, deleted, or modified.
			/// </summary>
			public short KeywordID;

			/// <summary>
			/// Constructor to be created for the KeywordListModifiedEventArgs class.
			/// </summary>
			/// <param name="change"> Specifies whether add, delete, or modify</param>
			/// <param name="keywordID">The keyword to be live updated</param>
			public KeywordListModifiedEventArgs ( KeywordListModified change , short keywordID)
			{ 
				Change = change;
				KeywordID = keywordID;
			}// Constructor
		}// Class KeywordListModifiedEventArgs


		public class ImageKeywordListModifiedEventArgs : System.EventArgs
		{
			/// <summary>
			/// Flags that specifies what change has occurred to the Keyword list - add, delete, and modify.
			/// </summary>
			public KeywordListModified Change;

			/// <summary>
			/// Refers to the ImageID that is being updated.
			/// </summary>
			public int ImageID;

			/// <summary>
			/// Refers to the KeywordID of keyword that is being added, deleted, or modified.
			/// </summary>
			public short KeywordID;

			/// <summary>
			/// Constructor to be created for the KeywordListModifiedEventArgs class.
			/// </summary>
			/// <param name="change"> Specifies whether add, delete, or modify</param>
			/// <param name="keywordID">The keyword to be live updated</param>
			public ImageKeywordListModifiedEventArgs (KeywordListModified change , int imageID , short keywordID)
			{ 
				Change = change;
				ImageID = imageID;
				KeywordID = keywordID;
			}// Constructor
		}// Class ImageKeywordListModifiedEventArgs

		/// <summary>
		/// Allows one to intercept the event of a PreEXIFWrite so appropriate action (copying data from one exif area to 
		/// another can take place prior to the exif write action occuring). Will only be sent if the incoming file is valid
		/// EXIF (only in the current set of supported filetypes at this point: .JPG or .JPEG.
		/// </summary>
		public class PreEXIFWriteEventArgs : System.EventArgs
		{
			string _fileNamePath;
			public PreEXIFWriteEventArgs (string fileNamePath)
			{
				_fileNamePath = fileNamePath;
			}
			public string FileNamePath
			{
				get
				{
					return _fileNamePath;
				}
			}
		}// Class PreEXIFWriteEventArgs


		/// <summary>
		/// Delegate to tie in listening methods to the event.
		/// </summary>
		public delegate void PreEXIFWriteHandler (object sender, PreEXIFWriteEventArgs e);
		#endregion

		#region VARIABLES

		/// <summary>
		/// These trace flags are read once in the static constructor from the trace switch and do
		/// not change afterwards.
		/// </summary>
		static bool _PerfLog;
		static bool _ErrorLog;
		static bool _MultThreadLog;
		static bool _DetailedLog;
		/// <summary>
		/// True only after SetCatalogActive. It is cleared by every temporary collection switch and
		/// by creation of a new instance.
		/// </summary>
		static bool _SetCatalogActive;

		// COM object that we are abstracting the interface for...
		static ImageMgrClass	_ImageManagerClass;

		/// <summary>
		/// Lowercased system folders already sent to the engine as excluded. Created on the first
		/// UpdateSystemExcludedFolders call.
		/// </summary>
		static StringCollection _ExcludedSystemFolders;

		//Location of image databases
		static string _DatabaseDirectory;
		static string _DatabaseDirectoryLong;

		/// <summary>
		/// Thread name to COM instance map. It is created case-insensitive (the HybridDictionary
		/// constructor argument), so names differing only in case share one instance.
		/// </summary>
		static HybridDictionary	_ThreadList;
		/// <summary>
		/// Name of the thread whose instance is currently held in _ImageManagerClass.
		/// </summary>
		static string			_StoredThreadName;

		static RedboxEventLogger _Rbe;

		static PreEXIFWriteHandler _PreEXIFWriteHandlers;

		/// <summary>
		/// Default cap on images kept in each recently used album.
		/// </summary>
		const int _LengthOfRecentlyUsedToKeepDefault = 10;
		/// <summary>
		/// Default number of rolls returned per import type.
		/// </summary>
		const int _NumberOfRecentlyImportedRollsToReturnDefault = 10;

		static int _LengthOfRecentlyUsedToKeep;
		static int _NumberOfRecentlyImportedRollsToReturn;

		static short _RecentlyImportedScanAlbumID;
		static short _RecentlyImportedCameraAlbumID;
		static short _RecentlyImportedRemovableSourcesAlbumID;
		static short _RecentlyEditedAlbumID;
		static short _RecentlyPrintedAlbumID;
		static short _RecentlySharedAlbumID;

		/// <summary>
		/// Set at the start of InitializeRecentlyUsedAlbumIDs and cleared by
		/// RefreshRecentlyUsedAlbumIDs.
		/// </summary>
		static bool _RecentlyUsedAlbumIDsInitialized;
		/// <summary>
		/// Set once the database path has been sent to the current instance, and reset whenever a
		/// new instance is created.
		/// </summary>
		static bool _DBPathAlreadySet;
		#endregion

		#region Properties

		/// <summary>
		/// Readonly shared property reflects the PerformanceLog Trace setting.
		/// </summary>
		public static bool PerformanceLog
		{
			get
			{
				return _PerfLog;
			}// get
		}// PerformanceLog

		/// <summary>
		/// Readonly shared property reflects the ErrorLog Trace setting.
		/// </summary>
		public static bool ErrorLog
		{
			get
			{
				return _ErrorLog;
			}// get
		}// ErrorLog

		/// <summary>
		/// Readonly shared property reflects the MultiThreadLog Trace setting.
		/// </summary>
		public static bool MultiThreadLog
		{
			get
			{
				return _MultThreadLog;
			}// get
		}// MultiThreadLog

		public static bool DetailedLog
		{
			get
			{
				return _DetailedLog;
			}// get
		}// DetailedLog

		/// <summary>
		/// Property to get the logic related to whether that the image database is in temporary collection or not.
		/// </summary>
		public static bool InTemporaryCollection
		{
			get
			{
				// The catalog flag starts false and is cleared by every SetTempCollectionActive
				// overload and by new instances. The wrapper therefore reports temporary mode
				// until SetCatalogActive succeeds in setting the flag.
				return !(_SetCatalogActive);
			}// get
		}// InTemporaryCollection

		#endregion

		
		#region Event Handler Registration

		/// <summary>
		/// Method to allow one to tie into events surrounding processing of pre-EXIF writes. 
		/// </summary>
		public static event PreEXIFWriteHandler PreEXIFWrite
		{
			// Synchronized accessors serialize subscription on the type lock, the same lock held
			// by all other synchronized static members here.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_PreEXIFWriteHandlers += value;
			}// add

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{	
				_PreEXIFWriteHandlers -= value;
			}// remove
		} // PreEXIFWrite


		/// <summary>
		/// Call this to generate the pre-exif write event to clients.
		/// </summary>
		/// <param name="fileNamePath"></param>
		public static void PreEXIFWriteEventGenerate (string fileNamePath)
		{
			// validate file before accessing...
			try
			{
				// Only JPEG files raise the event. Any failure reading the file is treated as not
				// JPEG and nothing is raised.
				if (!EXIF.isJPEG (fileNamePath))
				{
					return;
				}// not a jpeg file, get out...
			}
			catch
			{
				return;
			}

			ImageManager.PreEXIFWriteEventArgs arguments = new ImageManager.PreEXIFWriteEventArgs (fileNamePath);
			
			//Alert all the implementers that exif is going to be written...
			if (_PreEXIFWriteHandlers != null)
			{
				try
				{
					// The sender is null because the event is static. Handler exceptions are
					// swallowed so that the EXIF write that follows still happens. An exception
					// thrown by one handler stops the rest of the invocation list.
					_PreEXIFWriteHandlers (null, arguments );
				}
				catch {}
			} // if

		}// void PreEXIFWriteEventGenerate (string fileNamePath)

		#endregion


		#region Recent Lists

        /// <summary>
        /// Gets or sets the length of the recently used to keep.
        /// </summary>
        /// <value>The length of the recently used to keep.</value>
		public static int LengthOfRecentlyUsed
		{
			get
			{
				return _LengthOfRecentlyUsedToKeep;
			}
			set
			{
				if (value != _LengthOfRecentlyUsedToKeep)
				{
					// Only shrinking needs work on the stored albums. Growing just raises the
					// limit that later Add calls are checked against. The imported-roll albums are
					// not trimmed here.
					if (value < _LengthOfRecentlyUsedToKeep)
					{
						// The field is assigned before trimming because AdjustRecentlyUsedLength
						// may initialize the IDs, and the initializer can create new albums that
						// should see the new limit.
						_LengthOfRecentlyUsedToKeep = value;
						AdjustRecentlyUsedLength (value , _RecentlyPrintedAlbumID);
						AdjustRecentlyUsedLength (value , _RecentlySharedAlbumID);
						AdjustRecentlyUsedLength (value , _RecentlyEditedAlbumID);
					} // if bigger or smaller
					else
					{
						_LengthOfRecentlyUsedToKeep = value;
					}// if we just need to increase the length.
				}// if the length is not yet equal to what is set.
			}//set

		}// LengthOfRecentlyUsed()


		private static void AdjustRecentlyUsedLength (int length, short recentlyUsedID)
		{
			// When the IDs are not loaded yet, loading them is enough. The trimming below needs a
			// valid album ID, and the initializer does not trim.
			if (!_RecentlyUsedAlbumIDsInitialized)
			{
				// Just that the initializer DOES update the album lengths as it loads them, so we don't
				// have to do anything. 
				InitializeRecentlyUsedAlbumIDs ();
				return;
			}

			try
			{
				// The list is assumed to be ordered oldest first, so deleting from index 0 keeps
				// the newest entries. For example, with 13 images and a length of 10, checkLength
				// is 3 and list[0] to list[2] are removed.
				int [] list = (int [])GetListFromGroup (ImageTagRead.ImageID , GroupTag.Album , recentlyUsedID );
				int checkLength = list.Length - length;
				if (checkLength > 0)
				{
					for (int i = 0 ; i < checkLength ; i++ )
					{
						// Each removal goes through the synchronized wrapper, so the display is
						// refreshed once after the loop instead of once per image.
						SetImageGroup (CatalogOperation.Delete , GroupTag.Album , recentlyUsedID , list[i]);
					}

					//make sure the view has everything cleaned up.
					UpdateDisplay ();
				}// if there are too many items in it.
			}
			catch {}// eat the exception but don't do anything
		
		}

		/// <summary>
		/// Property to change the number of rolls that are to be kept for the various lists. Also indicates the number
		/// of rolls that will be returned when a client requests a group of recently imported rolls.
		/// </summary>
		public static int NumberOfImportedRollsToReturn
		{
			get
			{
				return _NumberOfRecentlyImportedRollsToReturn;
			}//get
			set
			{
				_NumberOfRecentlyImportedRollsToReturn = value;
			}//set
		}// NumberOfKeptRecentlyUsed Property


		/// <summary>
		/// Forgets all tracked IDs and rescans the albums. This may create new recently used albums
		/// if the ones found are gone.
		/// </summary>
		public static void RefreshRecentlyUsedAlbumIDs ()
		{
			//clean out what we know
			_RecentlyImportedScanAlbumID = 0;
			_RecentlyImportedCameraAlbumID = 0;
			_RecentlyImportedRemovableSourcesAlbumID = 0;
			_RecentlyEditedAlbumID = 0;
			_RecentlyPrintedAlbumID = 0;
			_RecentlySharedAlbumID = 0;
			_RecentlyUsedAlbumIDsInitialized = false;
			//re-initialize from the source.
			InitializeRecentlyUsedAlbumIDs ();
		}// RefreshRecentlyUsedAlbumIDs()

		/// <summary>
		/// Collects up to _NumberOfRecentlyImportedRollsToReturn camera, scan and removable-source
		/// album IDs, newest last. On any failure, it returns false with three empty arrays.
		/// </summary>
		private static bool GetRecentlyImportedRolls (out short [] cameraIDs, out short [] scanIDs, out short [] remSourcesIDs )
		{
			try
			{
				short [] groupList = (short [])GetGroupList (GroupTag.Album );

				cameraIDs = new short[0];
				scanIDs = new short[0];
				remSourcesIDs = new short[0];

				if (groupList == null)
				{
					return false;
				}// seriously bad news - none will get updated. get out of here
				// A limit of zero returns success with the empty arrays assigned above.
				if (groupList.Length == 0 || _NumberOfRecentlyImportedRollsToReturn == 0)
				{
					return true;
				} // assume the lists are initialized to nothing - nothing to return.

				ArrayList cameraList = new ArrayList ();
				ArrayList scanList = new ArrayList ();
				ArrayList remSourcesList = new ArrayList ();
				bool foundAllCamera = false;
				bool foundAllScan = false;
				bool foundAllRem = false;
				// Groups are walked from the end, which are taken as the newest. Inserting at
				// index 0 keeps each result list in oldest-to-newest order.
				for (int i = groupList.Length -1 ; i > -1 ; i-- )
				{ //loop through all the groups
					// The loop stops early only once all three types have hit the limit. One more
					// album of a full type must be seen to set its found flag, so a type with
					// fewer albums than the limit keeps the scan going to the start.
					if (foundAllCamera)
					{
						if (foundAllScan)
						{
							if (foundAllRem )
							{
								break;
							} // if all collections are filled up, get out of the loop.
						}
					}
					AlbumTypes aType = (AlbumTypes)GetGroupInfo (GroupTag.Album , groupList[i] , (short)GroupTag.AlbumType ) ;
	
					switch (aType)
					{
						case AlbumTypes.Camera :
						{ // this is a rolled album, check to make sure we have valid information then deal with it
							if (cameraList.Count == _NumberOfRecentlyImportedRollsToReturn )
							{
								foundAllCamera = true;
							}
							else
							{
								cameraList.Insert (0 , groupList[i] );
							}//add to the list
							break;
						}//case Rolled - Album Type

						case AlbumTypes.Scan	:
						{ // this is an event album
							if (scanList.Count == _NumberOfRecentlyImportedRollsToReturn )
							{
								foundAllScan = true;
							}
							else
							{
								scanList.Insert (0 , groupList[i] );
							}//add to the list
							break;
						}//case event - Album Type

						case AlbumTypes.RemovableSources	:
						{ // this is a user add'l album type.
							if (remSourcesList.Count == _NumberOfRecentlyImportedRollsToReturn )
							{
								foundAllRem = true;
							}
							else
							{
								remSourcesList.Insert (0 , groupList[i] );
							}//add to the list
							break;
						}//case additional - Album Type

						// do nothing for all other types
						default					: {break;}
					}// switch - evaluate Album Type..
				} // for - iterate over available groups

				remSourcesIDs = new short [remSourcesList.Count];
				remSourcesList.CopyTo (remSourcesIDs);

				cameraIDs = new short [cameraList.Count];
				cameraList.CopyTo (cameraIDs);

				scanIDs = new short [scanList.Count];
				scanList.CopyTo (scanIDs);
				return true;
			}//try
			catch
			{
				cameraIDs = new short [0];
				scanIDs = new short [0];
				remSourcesIDs = new short [0];
				return false;
			}//catch

		}// GetRecentlyImported

		/// <summary>
		/// Method to init the album ids that we will use to drive our recently album type sets.
		/// </summary>
		public static void InitializeRecentlyUsedAlbumIDs ()
		{
			try
			{
				// The flag is set before the work so that the nested calls below
				// (CreateNewRecentlyListAlbum through CreateGroup and SetGroupInfo) cannot
				// re-enter initialization through AccessRecentlyUsedAlbumID.
				_RecentlyUsedAlbumIDsInitialized = true;
				short [] groupList = (short [])GetGroupList (GroupTag.Album );
				
				if (groupList != null)
				{
					if (groupList.Length > 0)
					{
						for (int i = groupList.Length - 1 ; i > -1 ; i-- )
						{ //loop through all the groups
							// A null album type (after a failed GetGroupInfo) throws on the
							// unboxing cast. The outer catch then stops the scan, leaving the IDs
							// found so far.
							AlbumTypes aType = (AlbumTypes)GetGroupInfo (GroupTag.Album , groupList[i] , (short)GroupTag.AlbumType ) ;
							switch (aType)
							{
								case AlbumTypes.RecentlyEdited :
								{ // this is a recently edited album.
									//check and see if we have a higher one that is a recently edited album id.
									if (_RecentlyEditedAlbumID < groupList[i] )
									{
										_RecentlyEditedAlbumID = groupList[i];
									}
									break;
								}//case RecentlyEdited
								
								case AlbumTypes.RecentlyPrinted :
								{ // this is a recently printed album.
									//check and see if we have a higher one that is a recently printed album id.
									if (_RecentlyPrintedAlbumID < groupList[i] )
									{
										_RecentlyPrintedAlbumID = groupList[i];
									}
									break;
								}//case RecentlyPrinted
								
								case AlbumTypes.RecentlyShared :
								{ // this is a recently shared album.
									//check and see if we have a higher one that is a recently shared album id.
									if (_RecentlySharedAlbumID < groupList[i] )
									{
										_RecentlySharedAlbumID = groupList[i];
									}
									break;
								}//case RecentlyShared

								case AlbumTypes.Camera :
								{ // this is a camera import, check and see if we have a higher one that is an imported roll.
									if (_RecentlyImportedCameraAlbumID < groupList[i] )
									{
										_RecentlyImportedCameraAlbumID = groupList[i];
									}
									break;
								}//case Camera

								case AlbumTypes.Scan :
								{ // this is a scan import, check and see if we have a higher one.
									if (_RecentlyImportedScanAlbumID < groupList[i] )
									{
										_RecentlyImportedScanAlbumID = groupList[i];
									}
									break;
								}//case Scan

								case AlbumTypes.RemovableSources :
								{ // this is a removable sources import, check and see if we have a higher one.
									if (_RecentlyImportedRemovableSourcesAlbumID < groupList[i] )
									{
										_RecentlyImportedRemovableSourcesAlbumID = groupList[i];
									}
									break;
								}//case RemovableSources

								default : break; // we don't use user typed albums.
							}// switch
						} // for
					}// if items already exist
				}// if the group count was valid.

				// now, if we didn't find a value, use the recently updated lists. This might result in initializing them if this is a new db.
				if (_RecentlyEditedAlbumID == 0 )
				{
					CreateNewRecentlyListAlbum (RecentlyUsedTypes.Edited , true);
				}
				if (_RecentlyPrintedAlbumID == 0 )
				{
					CreateNewRecentlyListAlbum (RecentlyUsedTypes.Printed  , true);
				}
				if (_RecentlySharedAlbumID == 0 )
				{
					CreateNewRecentlyListAlbum (RecentlyUsedTypes.Shared  , true);
				}		
			}//try
			catch
			{

			} // catch
		}//InitializeRecentlyUsedAlbumIDs


		/// <summary>
		/// Method that will create a new recently used album for use in sorting stuff. Takes in an type so we can make sure there is
		/// a valid recently used album around, for each type of rolled stuff. Returns the id of the album created.
		/// </summary>
		/// <param name="recentlyUsedTypeSelected"></param>
		/// <param name="useAsCurrent"></param>
		/// <returns></returns>
		private static short CreateNewRecentlyListAlbum (RecentlyUsedTypes recentlyUsedTypeSelected , bool useAsCurrent)
		{
			//have to create the new one
			short newIdCreated = 0;
			
			// CreateGroup returns 0 on failure. The title and type are then written against group
			// 0.
			newIdCreated = CreateGroup ((short)GroupTag.Album);
			switch (recentlyUsedTypeSelected )
			{
				case RecentlyUsedTypes.Edited : 
				{
					// The new ID is appended to the title so that several albums of the same type
					// keep distinct titles. For example, ID 42 gives "RecentlyEdited42".
					SetGroupInfo (GroupTag.Album , newIdCreated , GroupTag.AlbumTitle , "RecentlyEdited"+newIdCreated.ToString() );
					SetGroupInfo (GroupTag.Album , newIdCreated , GroupTag.AlbumType , AlbumTypes.RecentlyEdited );
					if (useAsCurrent)
					{
						_RecentlyEditedAlbumID = newIdCreated;
					}//if set as current
					break;
				}//case edited

				case RecentlyUsedTypes.Printed : 
				{
					SetGroupInfo (GroupTag.Album , newIdCreated , GroupTag.AlbumTitle , "RecentlyPrinted"+newIdCreated.ToString() );
					SetGroupInfo (GroupTag.Album , newIdCreated , GroupTag.AlbumType , AlbumTypes.RecentlyPrinted );
					if (useAsCurrent) 
					{
						_RecentlyPrintedAlbumID = newIdCreated;
					}//if set as current
					break;
				}//case printed

				case RecentlyUsedTypes.Shared : 
				{
					SetGroupInfo (GroupTag.Album , newIdCreated , GroupTag.AlbumTitle , "RecentlyShared"+newIdCreated.ToString() );
					SetGroupInfo (GroupTag.Album , newIdCreated , GroupTag.AlbumType , AlbumTypes.RecentlyShared );
					if (useAsCurrent) 
					{
						_RecentlySharedAlbumID = newIdCreated;
					}//if set as current
					break;
				}//case shared

				case RecentlyUsedTypes.ImportedCamera : 
				{
					SetGroupInfo (GroupTag.Album , newIdCreated , GroupTag.AlbumTitle , "ImportedCamera"+newIdCreated.ToString() );
					SetGroupInfo (GroupTag.Album , newIdCreated , GroupTag.AlbumType , AlbumTypes.Camera );
					if (useAsCurrent) 
					{
						_RecentlyImportedCameraAlbumID = newIdCreated;
					}//if set as current
					break;
				}//case Imported_Camera

				case RecentlyUsedTypes.ImportedScan : 
				{
					SetGroupInfo (GroupTag.Album , newIdCreated , GroupTag.AlbumTitle , "ImportedScan"+newIdCreated.ToString() );
					SetGroupInfo (GroupTag.Album , newIdCreated , GroupTag.AlbumType , AlbumTypes.Scan );
					if (useAsCurrent)
					{
						_RecentlyImportedScanAlbumID = newIdCreated;
					}//if set as current
					break;
				}//case Imported_Scan

				case RecentlyUsedTypes.ImportedRemovableSources : 
				{
					SetGroupInfo (GroupTag.Album , newIdCreated , GroupTag.AlbumTitle , "ImportedRemovableSources"+newIdCreated.ToString() );
					SetGroupInfo (GroupTag.Album , newIdCreated , GroupTag.AlbumType , AlbumTypes.RemovableSources );
					if (useAsCurrent)
					{
						_RecentlyImportedRemovableSourcesAlbumID = newIdCreated;
					}//if set as current
					break;
				}//case Imported_RemovableSources
				default : {newIdCreated = 0; break;}
			}// switch
			return newIdCreated;
		}// CreateNewRecentlyListAlbum


		/// <summary>
		/// Sets the managed ID values of the album IDs. 
		/// </summary>
		/// <param name="recentlyListSelected">The recently list to set the id for.</param>
		/// <param name="albumID">The albumID to set it to.</param>
		public static void SetRecentlyUsedAlbumID (RecentlyUsedTypes recentlyListSelected , short albumID)
		{
			AccessRecentlyUsedAlbumID (RecentlyUsedAlbumIDOperationTypes.Set , recentlyListSelected , ref albumID);
		}// SetManagedAlbumID ()


		/// <summary>
		/// Gets the recently managed AlbumID for a given Recently...List Type. Useful in doing live updates and all that. If the album was not yet
		/// initiaized, it will be initialized on first call to retrieve.
		/// </summary>
		/// <param name="recentlyListSelected">The type of the recently used set to retrieve the id for.</param>
		/// <returns></returns>
		public static short RecentlyUsedAlbumID (RecentlyUsedTypes recentlyListSelected)
		{
			short albumID = 0;
			AccessRecentlyUsedAlbumID (RecentlyUsedAlbumIDOperationTypes.Get , recentlyListSelected , ref albumID );
			return albumID;
		}// RecentlyManagedAlbumID (...)

		/// <summary>
		/// A single switch serves both Get and Set for the six tracked album IDs.
		/// </summary>
		private static void AccessRecentlyUsedAlbumID (RecentlyUsedAlbumIDOperationTypes operation , RecentlyUsedTypes recentlyListSelected , ref short albumID )
		{
			try
			{
				// The IDs are loaded lazily, so Get and Set also trigger album creation on a new
				// database.
				if (!_RecentlyUsedAlbumIDsInitialized)
				{
					InitializeRecentlyUsedAlbumIDs ();
				}

				switch( recentlyListSelected )
				{
					case RecentlyUsedTypes.Edited			: 
					{
						if (RecentlyUsedAlbumIDOperationTypes.Get == operation)
							albumID = _RecentlyEditedAlbumID;
						else _RecentlyEditedAlbumID = albumID;
						break;
					}	
					case RecentlyUsedTypes.Printed			: 
					{
						if (RecentlyUsedAlbumIDOperationTypes.Get == operation)
							albumID = _RecentlyPrintedAlbumID;
						else _RecentlyPrintedAlbumID = albumID;
						break;
					}
					case RecentlyUsedTypes.Shared			: 
					{
						if (RecentlyUsedAlbumIDOperationTypes.Get == operation)
							albumID = _RecentlySharedAlbumID;
						else _RecentlySharedAlbumID = albumID;
						break;
					}
					case RecentlyUsedTypes.ImportedCamera	: 
					{
						if (RecentlyUsedAlbumIDOperationTypes.Get == operation)
							albumID = _RecentlyImportedCameraAlbumID;
						else _RecentlyImportedCameraAlbumID = albumID;
						break;
					}
					case RecentlyUsedTypes.ImportedScan		: 
					{
						if (RecentlyUsedAlbumIDOperationTypes.Get == operation)
							albumID = _RecentlyImportedScanAlbumID;
						else _RecentlyImportedScanAlbumID = albumID;
						break;
					}
					case RecentlyUsedTypes.ImportedRemovableSources		: 
					{
						if (RecentlyUsedAlbumIDOperationTypes.Get == operation)
							albumID = _RecentlyImportedRemovableSourcesAlbumID;
						else _RecentlyImportedRemovableSourcesAlbumID = albumID;
						break;
					}
					// Unknown list types read back 0. On Set, they also overwrite the caller's
					// value with 0.
					default					: { albumID = 0; break; } // no families supported
				}// switch
			}// try
			catch
			{
				albumID = 0;
			}// catch
		}//AccessRecentlyUsedAlbumID()

		/// <summary>
		/// Method to limit the number of objects that are kept track of in various recently used lists.
		/// </summary>
		/// <param name="limitType">The list type to set - whether the recent lists or the recently imported lists.</param>
		/// <param name="lengthOfList">The length to set the list to.</param>
		public static void LimitRecentlyUsed (LimitRecentlyUsedTypes limitType , int lengthOfList)
		{
			switch (limitType)
			{
				case LimitRecentlyUsedTypes.ImportedLists :
				{
					_NumberOfRecentlyImportedRollsToReturn = lengthOfList;
                    break;
				}//case importedlists
				
				case LimitRecentlyUsedTypes.UsedLists :
				{
					_LengthOfRecentlyUsedToKeep = lengthOfList;
                    break;
				}//case usedlists
				default: {break;}
			}// switch
		}// Method LimitRecentlyUsed (LimitRecentlyUsedTypes limitType , int lengthOfList)


		/// <summary>
		/// Add and Delete act on the album currently recorded for the type. CreateNew first creates
		/// a fresh album and makes it current.
		/// </summary>
		public static void UpdateRecentlyUsed (RecentlyListOperation operation , RecentlyUsedTypes recentlyListSelected , int imageID)
		{
			short albumID = 0;
			try
			{

				if (!_RecentlyUsedAlbumIDsInitialized)
				{
					InitializeRecentlyUsedAlbumIDs ();
				}// if not yet initialized.

				switch (operation)
				{
					case RecentlyListOperation.Add :
					{
						albumID = RecentlyUsedAlbumID (recentlyListSelected);
						// An ID of 0 means no album of this type exists yet. The image is not
						// added anywhere.
						if (albumID == 0)
						{
							return;
						}// if we don't have a valid album
						SetImageGroup (CatalogOperation.Add , GroupTag.Album , albumID , imageID);
						// Only the three recently used album types are trimmed after an add. The
						// import albums keep every image.
						AlbumTypes aType = (AlbumTypes)GetGroupInfo (GroupTag.Album , albumID , (short)GroupTag.AlbumType ) ;
						switch (aType)
						{
							case AlbumTypes.RecentlyEdited :
							case AlbumTypes.RecentlyPrinted :
							case AlbumTypes.RecentlyShared :
							{
								AdjustRecentlyUsedLength (LengthOfRecentlyUsed , albumID);
								break;
							} // case RecentlyUsedtypes
							default : {break;}
						}// switch
						
						break;
					}// case operation is add


					case RecentlyListOperation.Delete : 
					{
						albumID = RecentlyUsedAlbumID (recentlyListSelected);
						if (albumID == 0)
						{
							return;
						}// if we don't have a valid album
						SetImageGroup (CatalogOperation.Delete , GroupTag.Album , albumID , imageID);
						break;
					}// case operation is delete

					case RecentlyListOperation.CreateNew:
					{
						albumID = CreateNewRecentlyListAlbum (recentlyListSelected , true);
						SetImageGroup (CatalogOperation.Add , GroupTag.Album , albumID , imageID);
						break;
					}// case CreateNew
					default : 
					{
						Trace.WriteLine ("ImageManager.UpdateRecentlyUsed: Not implemented.");
						break;
					}// default
				}// switch
		
			}//try
			catch
			{
			}// Catch  - base ImageManager exceptions...
		}// UpdateRecentlyUsed()

		public static void UpdateRecentlyUsed (RecentlyListOperation operation , RecentlyUsedTypes recentlyListSelected , string fullFileNamePath)
		{
			// ValidateImage returns 0 when the file cannot be matched to a catalog entry, and the
			// update is skipped.
			int id = CatalogValidator.ValidateImage (fullFileNamePath);
			if (id == 0 )
			{
				// we didn't get a valid id for the current image
				return;
			}// if no id.
			UpdateRecentlyUsed (operation , recentlyListSelected , id);
		}// UpdateRecentlyUsed()

		public static void UpdateRecentlyUsed (RecentlyListOperation operation , RecentlyUsedTypes recentlyListSelected , int[] imageIDs)
		{
			if ( imageIDs == null)
			{
				// A null array is ignored. An empty array is not checked for here.
				return;
			}// if no ids.
			int cnt = 0;
			if (operation == RecentlyListOperation.CreateNew)
			{
				// For CreateNew, the first ID is passed to the CreateNew operation. The loop then
				// restarts at 0 and adds every nonzero ID to the current album.
				UpdateRecentlyUsed ( RecentlyListOperation.CreateNew , recentlyListSelected , imageIDs[0]);
				cnt ++;
			}
			cnt = 0;
			// Zero entries are skipped. They come from paths that failed validation in the
			// string-array overload.
			for (; cnt < imageIDs.Length ; cnt++ )
			{
				if (imageIDs[cnt] != 0)
				{
					UpdateRecentlyUsed ( RecentlyListOperation.Add , recentlyListSelected , imageIDs[cnt]);
				}// if we get an id back, add it to the list.
			}// iterate over all passed in identifiers

		}// UpdateRecentlyUsed()

		public static void UpdateRecentlyUsed (RecentlyListOperation operation , RecentlyUsedTypes recentlyListSelected , string [] fullFileNamePaths)
		{
			if (fullFileNamePaths == null)
			{
				return;
			}
			if (fullFileNamePaths.Length == 0)
			{
				return;
			}
			// IDs are resolved for all paths first, then handed to the int-array overload in one
			// go. The positions match the input paths, with 0 for failures.
			int [] ids = new int[fullFileNamePaths.Length];
			for (int i = 0 ; i < fullFileNamePaths.Length ; i++ )
			{
				ids[i] = 0;
				ids[i] = CatalogValidator.ValidateImage (fullFileNamePaths[i]);
			}// iterate over list to get ids
			UpdateRecentlyUsed (operation , recentlyListSelected , ids);

		}// UpdateRecentlyUsed()

		#endregion


		/// <summary>
		/// Constructor to read in any initialization parameters
		/// </summary>
		static ImageManager ()
		{
			// The static constructor runs once per AppDomain, before the first use of any member.
			// Every step below therefore happens exactly once, and a failure in it leaves later
			// calls to rely on Init or ReInitialize.
			_PerfLog = Tracing.ImageManagerTraceSwitch.Performance;
			_ErrorLog = Tracing.ImageManagerTraceSwitch.Error;
			_MultThreadLog = Tracing.ImageManagerTraceSwitch.Info;
			_DetailedLog = Tracing.ImageManagerTraceSwitch.DetailedData;

			long startticks = System.DateTime.Now.Ticks;
			if (_PerfLog)
			{
				Trace.WriteLine ("ImageManager Constructor: BEGIN");
			}

			_RecentlyImportedScanAlbumID = 0; 
			_RecentlyImportedCameraAlbumID = 0; 
			_RecentlyImportedRemovableSourcesAlbumID = 0;
			_RecentlyEditedAlbumID = 0; 
			_RecentlyPrintedAlbumID = 0; 
			_RecentlySharedAlbumID = 0;
			_RecentlyUsedAlbumIDsInitialized = false;

			_NumberOfRecentlyImportedRollsToReturn = _NumberOfRecentlyImportedRollsToReturnDefault;
			_LengthOfRecentlyUsedToKeep = _LengthOfRecentlyUsedToKeepDefault;

			_DBPathAlreadySet = false;
			_SetCatalogActive = false;
			_ExcludedSystemFolders = null;
			_ThreadList = new HybridDictionary (true);
			_StoredThreadName = String.Empty;
			try
			{
				// Creates the calling thread's COM instance early, so that a registration failure
				// is seen here rather than inside the database path logic.
				InstanceSwitcher();
			}
			catch (Exception ex)
			{
				Trace.WriteLine ("ImageManager static instantation failed: "+ex.Message );
				ReInitialize ();
				return;
			}

			ContextManager cm;
			try 
			{
				cm = new ContextManager();
			}
			catch (Exception ex)
			{
				Trace.WriteLine ("ImageManager static instantation failed due to Context Manager instantiation failing - Message: "+ex.Message );
				return;
			}
			if (cm != null)
			{
				try
				{
					// Note that the long directory path is only being saved for tracing purposes
					_DatabaseDirectoryLong  =  Path.Combine ( cm.GetPath (MacroStrings.UserLocalAppDataDir), @"db");
					if (DetailedLog)
					{
						Trace.WriteLine ("ImageManager Constructor: the path returned by ContextManager is: "+ _DatabaseDirectoryLong);
					}
					// The short (8.3) form of the path is what is handed to the COM engine and
					// used for the conversion file checks. The long form is kept only for tracing
					// and for the older profile lookup in DBConversionNeeded.
					_DatabaseDirectory = Util.GetShortPathName (_DatabaseDirectoryLong );
					if (DetailedLog)
					{
						Trace.WriteLine ("Imagemanager Constructor: the directory path (using short pathname format) is: "+_DatabaseDirectory );
					}
				}
				catch (Exception ex)
				{
					//non-fatal error condition
					if (_ErrorLog)
					{
						Trace.WriteLine ("ImageManager static instantation failed while forming the database path: "+ex.Message );
					}
				}
			}
			else
			{
				return;
			} // if we didn't get a cm..
				
			//Do the DB conversion
			if ( DBConversionNeeded () )
			{
				DBConversionExecute();
			}

			//Now finish initialization
			Init ();
			
			if (_PerfLog)
			{
				Trace.WriteLine ("ImageManager Constructor: END Total time - " + ((System.DateTime.Now.Ticks - startticks)/10000) + " ms");
			}
		}// ImageManager() Constructor


		/// <summary>
		/// Synchronized on the type lock, shared with the other synchronized members. It is called
		/// from the static constructor before any instance is in use.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static bool DBConversionNeeded ()
		{
			try
			{
				string dbName = _DatabaseDirectory+@"\imagecatalog.mdb";
				string newDBVerify =  _DatabaseDirectory+@"\administrativeInfo.dbf";
				// The presence of administrativeInfo.dbf marks an already converted (current
				// format) database. It is checked first, so a leftover imagecatalog.mdb never
				// triggers a second conversion.
				if ( File.Exists (newDBVerify))
				{
					return false; // we don't need to convert if this exists.
				}

				if (File.Exists (dbName))
				{
					return true; // yep, need to convert.
				}

				// Try getting the prior database from the non-roaming profile. Convert if it exists.
				PlatformID thisOS;
				try 
				{
					thisOS = Environment.OSVersion.Platform;
					// Only non-NT platforms look for an older database under a profile path with a
					// "$" inserted before the matching segment. If one is found, it is copied into
					// the current directory so the normal conversion can pick it up.
					if (thisOS != PlatformID.Win32NT)
					{ // Win 32  -9x only, win crippled.
						string tempString = _DatabaseDirectoryLong+@"\imagecatalog.mdb";
						string lowerString = tempString.ToLower (CultureInfo.InvariantCulture );
						// The comparison uses the lowercased invariant copy, but the insert uses
						// the original string at the same offset. Lowercasing does not change the
						// length, so the offset stays valid.
						int offset = lowerString.LastIndexOf (@"\hp\digital imaging\db");
						// An offset of 0 is treated as no match, as well as -1, because a rooted
						// path never starts with that segment.
						if (offset > 0)
						{
							tempString = tempString.Insert (offset , @"$" );
							if ( ! File.Exists (tempString))
							{
								return false;
							}// get out of here - the file being convert from doesn't exist anywhere.
							try
							{
								File.Copy (tempString , dbName);
								if (File.Exists (dbName))
								{
									return true;
								}
								else
								{
									return false;
								}
							}//try
							catch
							{
								return false;
							}//catch
						} // if there was a path structure matching
						return false;
					} // if a supported OS
					return false;
				}// try
				catch
				{
					return false;
				}//catch
			}// try
			catch(Exception ex)
			{
				Trace.WriteLine ("DBConversionNeeded: exception was thrown. Exception: "+ex.Message );
				return false;
			}// catch
			catch
			{
				Trace.WriteLine ("DBConversionNeeded: exception was thrown. Unknown exception" );
				return false;
			}// catch
		}// DBConversionNeeded.

		
		/// <summary>
		/// Executes the database conversion. Should be called from ImageManager constructor only. Is a one time only event. 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void DBConversionExecute ()
		{
			try
			{
				CBConversion.CBConversion f5 = new CBConversion.CBConversion ();
				// ConversionNeeded is asked again by the conversion form itself.
				// DBConversionNeeded only checks files, while the form decides whether the data
				// actually needs work.
				if(f5.ConversionNeeded())
				{
					f5.Show();
					// The form is shown topmost and refreshed before the blocking ConvertDB call.
					// The conversion runs on this thread, so without the refresh the form would
					// stay unpainted until it finishes.
					f5.TopMost = true;
					f5.Refresh();
					f5.ConvertDB ();
					f5.Close();
				}//if values needs to be converted
			} 
			catch(Exception e)
			{
				if(_ErrorLog)
					Trace.WriteLine("Database Conversion exception during ImageManager construction: " + e.Message );		
			} 
			catch
			{
				if(_DetailedLog)
					Trace.WriteLine("Database Conversion exception during ImageManager construction - exception unknown" );		
			}
		}// DBConversionExecute
		

		/// <summary>
		/// This method returns the database directory. Useful for initializing image members.
		/// </summary>
		/// <returns></returns>
		public static string GetDatabaseDirectory ()
		{
			return _DatabaseDirectory;
		}// GetDatabaseDirectory


		/// <summary>
		/// This method initializes connections between the C# code and the VC ImageManager COM object. 
		/// It additionally does the same for the remaining managed object, DPMApi. 
		/// This method must be called once before the ImageManager class is used.
		/// After Term has been called ImageManager can be re-used by calling Init only.
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void Init ()
		{
			long ticks = System.DateTime.Now.Ticks;
			
			// Ensures the calling thread has its own instance before Init is sent to it.
			InstanceSwitcher ();
			try
			{
				// initialize the VC COM interface
				_ImageManagerClass.Init();

				// tell the VC COM interface where the db path is - thereby initializing the database...
				SetDatabaseDirectory( _DatabaseDirectory );
				
				if (_PerfLog)
				{
					Trace.WriteLine ("ImageManager.Init: Initialization time - " + ((System.DateTime.Now.Ticks - ticks)/10000) + " ms");
				}
			}	
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.Init exception: "+e.Message );
				// A failed Init tears down this thread's instance and clears the stored name, so
				// the next call creates a fresh one.
				Term();
				_StoredThreadName = String.Empty;
			}
		}// Init


		/// <summary>
		/// When this method is called all connections made by Init are removed. If it is desired to use the 
		/// ImageManager once again after being terminated the method Init must be called again.
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void Term ()
		{
			InstanceSwitcher ();

			if (null == _ImageManagerClass)
			{
				Trace.WriteLine ("ImageManager.Term: _ImageManagerClass is already null.  Removing instance from the ThreadList.");
				try 
				{
					// With no instance, only the thread-map entry is cleaned up. Remove on a
					// missing key does nothing, and the catch covers a thread with a null name.
					_ThreadList.Remove (Thread.CurrentThread.Name);
				}
				catch {} // catch on the belief that other thread under the same name already terminated, so nothing there.
				return;
			}
			
			try
			{
				_ImageManagerClass.Term();
				_StoredThreadName = String.Empty;
				bool self = _ThreadList.Contains (Thread.CurrentThread.Name);
				if (self)
				{
					_ThreadList.Remove (Thread.CurrentThread.Name);
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.Term exception: "+e.Message );
				try 
				{
					_ThreadList.Remove (Thread.CurrentThread.Name);
				}
				catch {} // catch on the belief that other thread under the same name already terminated, so nothing there.
			}
			// Nulled even when the COM Term threw, so the next InstanceSwitcher call on another
			// thread or after a rename builds or fetches a valid instance.
			_ImageManagerClass = null;
		}// Term


		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void TermRelease ()
		{
			InstanceSwitcher ();

			if (null == _ImageManagerClass)
			{
				if (_ErrorLog)
				{
					Trace.WriteLine ("ImageManager.Term: _ImageManagerClass is already null.  Removing instance from the ThreadList.");
				}
				try 
				{
					_ThreadList.Remove (Thread.CurrentThread.Name);
				}
				catch {} // catch on the belief that other thread under the same name already terminated, so nothing there.
				return;
			}
			
			try
			{
				_ImageManagerClass.Term();
				// Releases the runtime callable wrapper right after Term, so the COM object can
				// unload without waiting for garbage collection.
				Release();
				_StoredThreadName = String.Empty;
				bool self = _ThreadList.Contains (Thread.CurrentThread.Name);
				if (self)
				{
					_ThreadList.Remove (Thread.CurrentThread.Name);
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.Term exception: "+e.Message );
				try 
				{
					_ThreadList.Remove (Thread.CurrentThread.Name);
				}
				catch {} // catch on the belief that other thread under the same name already terminated, so nothing there.
			}
			_ImageManagerClass = null;
		}// Term




		/// <summary>
		/// Registers a callback in the C# world that gets called upon notification of certain events in
		/// the catalog. Used particularly on switch between the temporary and cataloged.
		/// </summary>
		/// <param name="intf"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void RegisterCallback (ICallback intf)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.RegisterCallback (intf);
			}
			catch (Exception e)
			{
				Trace.WriteLine("ImageManager.RegisterCallBack exception caught: "+e.Message);
				ReInitialize ();
			} 
		}// RegisterCallback

		/// <summary>
		/// Unregisters a given callback in the C# world.
		/// </summary>
		/// <param name="intf"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void UnRegisterCallback (ICallback intf)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.UnRegisterCallback (intf);
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.UnRegisterCallback exception caught: "+e.Message);
				ReInitialize ();
			} 
		}// UnRegisterCallback

		
		/// <summary>
		/// This method is used to return the full collection of image data known to the ImageManager.
		/// This method works on a list CBImageInput objects called collection.
		/// </summary>
		/// <param name="target"></param>
		/// <param name="viewBegin"></param>
		/// <param name="viewEnd"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void UpdateTargetImage ( int target, int viewBegin, int viewEnd )
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.UpdateTargetImage( target, viewBegin, viewEnd );
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.UpdateTargetImage exception caught: "+e.Message);
				ReInitialize ();
			}
		}// UpdateTargetImage


		/// <summary>
		/// Sets the dir path for ImageManager to both initialize in Init and in Term. Deprecated at this point.
		/// There are traces of the prior approach WRT selecting what user to associate the database with. This has 
		/// been migrated to the VC views. There is still code to get the current user from the GetUserName Win32 API
		/// - but now it doesn't alter the database dir value set in the constructor.
		/// </summary>
		/// <param name="dir"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SetDatabaseDirectory ( string dir )
		{
			InstanceSwitcher ();
			try {if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);}
			catch (Exception e) {Trace.WriteLine("ImageManager.SetDatabaseDirectory - directory exception"+e.Message );return;}

			try
			{
				// The path is sent to a given COM instance only once. The flag is reset whenever
				// InstanceSwitcher creates a new instance, so each instance still gets the path
				// exactly once.
				if (!_DBPathAlreadySet)
				{
					_ImageManagerClass.SetDatabaseDirectory( dir );
					_DBPathAlreadySet = true;
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.SetDatabaseDirectory exception caught: "+e.Message);
				// Try re-initializing the com object and then calling the setdatabasedirectory again...
				Term ();
				InstanceSwitcher ();
				try
				{
					_ImageManagerClass.Init ();
					_ImageManagerClass.SetDatabaseDirectory( dir );
				}
				catch (Exception ee)
				{
					Trace.WriteLine ("ImageManager.SetDatabaseDirectory exception caught while trying to re-initialize - second try failed: "+ee.Message);
				}
			}
		}// SetDatabaseDirectory


		/// <summary>
		/// Method checks the current thread against a collection that is maintained of threadnames and 
		/// corresponding ImageManager instances. If threadnames don't match it switches the actual instance that the
		/// current connection points to.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static void InstanceSwitcher ()
		{
			// The instance map is keyed by thread name, so a thread must have a stable, non-empty
			// name before any lookup. Unnamed threads are given a name built from their hash code,
			// which then stays on the thread for later calls.
			string currentThreadName = Thread.CurrentThread.Name;
			int currentHashCode = Thread.CurrentThread.GetHashCode ();
			if (currentThreadName == null || currentThreadName == String.Empty)
			{
				currentThreadName = "hpqmyimg" + Thread.CurrentThread.GetHashCode();
				Thread.CurrentThread.Name = currentThreadName;
			}
			if (_MultThreadLog)
			{
				Trace.WriteLine ("ImageManager.InstanceSwitcher - currentThreadName: "+currentThreadName+" - storedThreadName: "+_StoredThreadName);
			}

			// Fast path. The same thread as the previous call keeps the COM instance already held
			// in _ImageManagerClass.
			if (_StoredThreadName == currentThreadName)
			{
				if (_MultThreadLog)
				{
					Trace.WriteLine ("ImageManager.InstanceSwitcher - currentThreadName and _StoredThreadName identical: no switching done.");
				}
				return;
			}

			bool ret = _ThreadList.Contains (currentThreadName);
			// Note that the _StoredThreadName is updated in all cases - whether or not the instance is newly created.
			_StoredThreadName = currentThreadName;
			if (ret)
			{
				// Found and already have a created instance; switch to that.
				// Note that _StoredThreadName is updated outside instance creation at this point.
				
				_ImageManagerClass = (ImageMgrClass)(_ThreadList[currentThreadName]);
				if (_MultThreadLog)
				{
					Trace.WriteLine ("ImageManager.InstanceSwitcher - currentThreadName: "+currentThreadName+" - Retrieving stored instance of Image Manager.");
				}
			}
			else
			{
				// not found and not yet created; instantiate object, switch to it, and store in the hash table
				// baseline that stuff is not yet initialized, since there is a new instance to work with.
				_DBPathAlreadySet = false;
				_SetCatalogActive = false;
				try
				{
					_ImageManagerClass = new ImageMgrClass();
					_ThreadList.Add (currentThreadName , _ImageManagerClass);
					if (_MultThreadLog)
					{
						Trace.WriteLine ("ImageManager.InstanceSwitcher - currentThreadName: "+currentThreadName+" - Creating, storing, and switching to new instance of Image Manager.");
					}
				}
				catch (Exception e)
				{
					Trace.WriteLine ("ImageManager.InstanceSwitcher - currentThreadName: "+currentThreadName+" Failed to create an ImageManager object. Message: "+e.Message);
					_ImageManagerClass = null;
					// Clearing the stored name makes the next call from this thread attempt
					// creation again instead of taking the fast path with a null instance.
					_StoredThreadName = String.Empty;
				}
			}
		}// InstanceSwitcher 


		[MethodImpl(MethodImplOptions.Synchronized)]
		public static bool SetTempCollectionActive ()
		{
			try
			{
				// This overload does not call InstanceSwitcher, so it acts on whichever instance
				// was selected last, which may belong to another thread.
				_ImageManagerClass.SetTempCollectionActive();
				_SetCatalogActive = false;
				if (_DetailedLog)
				{
					Trace.WriteLine ("ImageManager.SetTempCollectionActive: Temporary collection is now active.  Blanking out any previous temporary collection.");
				}
				return true;
			} 
			catch (Exception e)
			{
				Trace.WriteLine("ImageManager.SetTempCollectionActive: failed. Message: "+e.Message);
				ReInitialize ();
				return false;
			} 
		}// SetTempCollectionActive


		/// <summary>
		/// This method initializes the temporary collection state of the database. There
		/// is both a filesystem and sql collection; both are initialized to blank.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static bool SetTempCollectionActive (string sCurFolder)
		{
			try
			{
				// The temporary collection is seeded with a single still asset whose source is the
				// folder path and whose description is "TEMP". The engine resets all of its file
				// system state from this list.
				IHPODAIAssetList alTmp = new HPODAIAssetListClass();
				HPODAIStillAudioClass sa = new HPODAIStillAudioClass();
				sa.StillSourceFile = sCurFolder;
				sa.AssetDescription = "TEMP";
				alTmp.Add((IHPODAIBase) sa);

				_ImageManagerClass.SetCollectionActive(alTmp); // intializes ALL Filesystem internals
				_SetCatalogActive = false;
				if (_DetailedLog)
				{
					Trace.WriteLine ("ImageManager.SetCollectionActive: Temporary collection is now active.  Blanking out any previous temporary collection.");
				}
				return true;
			} 
			catch (Exception e)
			{
				Trace.WriteLine("ImageManager.SetCollectionActive: failed. Message: "+e.Message);
				ReInitialize ();
				return false;
			} 
		}// SetTempCollectionActive


		/// <summary>
		/// This method sets the passed in list of CBImageInput objects as being the temporary collection.
		/// object becomes the collection. It is important to have a collections object
		/// every time the temporary collection is made active. In this usage, the 
		/// collections object is a ADODB._Recordset protected by IDispatch. The developer
		/// is required to verify that the collections object has the sufficient field names.
		/// </summary>
		/// <param name="collection"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SetTempCollectionActive (object collection)
		{
			InstanceSwitcher ();
			// The collection object is passed to the engine unchanged. A null collection is
			// allowed and is traced as no initial collection being supplied.
			try
			{
				_ImageManagerClass.SetCollectionActive( collection );
				_SetCatalogActive = false;
				if (_DetailedLog)
				{
					Trace.Write ("ImageManager.SetTempCollectionActive: Temporary collection is now active. ");
					if (collection == null)
					{
						Trace.WriteLine ("Initial collection not provided.");
					}
					else
					{
						Trace.WriteLine ("Initial collection provided.");
					} 
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.SetCollectionActive exception caught: "+e.Message);
				ReInitialize ();
			}
		}// SetTempCollectionActive


		/// <summary>
		/// To be called when real catalog is to be accessed instead of the temporary collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SetCatalogActive ()
		{
			// The flag is set before the COM call. If the call throws, ReInitialize sees catalog
			// mode and retries SetCatalogActive on the instance.
			if (_SetCatalogActive)
			{
				if (_DetailedLog)
				{
					Trace.WriteLine ("ImageManager.SetCatalogActive: The catalog is already active. Nothing done.");
				}
			}
			else
			{
				_SetCatalogActive = true;
				InstanceSwitcher ();
				try
				{
					_ImageManagerClass.SetCatalogActive();
					if (_DetailedLog)
					{
						Trace.WriteLine ("ImageManager.SetCatalogActive: The catalog is active.");
					} 
				}
				catch (Exception e)
				{
					Trace.WriteLine ("ImageManager.SetCatalogActive exception caught: "+e.Message);
					ReInitialize ();
				}
			}
			// Runs on every call, even when the catalog was already active. The method only pushes
			// folders to the engine when the excluded list actually grew.
			UpdateSystemExcludedFolders ();
		}// SetCatalogActive


		/// <summary>
		/// Provides ImageManager with the data required and the search tag to search based on a value. For use with ISAPI UI type behavior.
		/// Note on Usage: When searching a range (and you specified a range to search on, like a starting date and ending date) - you must
		/// call SetSearchOperator (ImageTagSearch.DateTime , 4); - to tell the ImageManager to search a range.
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="value"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SetSearchValue (ImageTagSearch tag, object value)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.SetSearchValue( (short) tag, value );
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.SetSearchValue exception caught: "+e.Message);
				ReInitialize ();
			}
		}// SetSearchValue

		/// <summary>
		/// Provides the ImageManager with the data required and the search tag to search a range of values. For use with the ISAPI UI type behaviors. 
		/// Note on Usage: When searching a range (and you specified a range to search on, like a starting date
		/// and ending date) - you must call SetSearchOperator (ImageTagSearch.DateTime , 4); - to tell the ImageManager to search a range.
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="range"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SetSearchRange (ImageTagSearch tag, object range)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.SetSearchRange( (short) tag, range );
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.SetSearchRange exception caught: "+e.Message);
				ReInitialize ();
			}
		}// SetSearchRange

		/// <summary>
		/// Provides the system with the required search tag and the operations you want to perform on the search. For use with ISAPI UI style behaviors.
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="operation"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SetSearchOperator (ImageTagSearch tag, int operation)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.SetSearchOperator( (short) tag, operation );
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.SetSearchOperator exception caught: "+e.Message);
				ReInitialize ();
			}
		}// SetSearchOperator


		/// <summary>
		/// Clears the information with respective to the tag and removes it from the search.
		/// </summary>
		/// <param name="tag"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void ClearSearch (ImageTagSearch tag)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.ClearSearch ( (short) tag );
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.ClearSearch exception caught:"+e.Message);
				ReInitialize ();
			} 
		}// ClearSearch

		
		/// <summary>
		/// This methods reinitializes the system. This method is supposed to be called in case of a unknown error and when a method 
		/// throws an error, and the system is not in an unknown state. WARNING: use with caution.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static void ReInitialize ()
		{
			// Recovery path for every wrapper. It re-selects whichever mode the flags say is
			// active, either the catalog or the temporary collection. If that also throws, the
			// current thread's instance is terminated and an event is logged, so the next call
			// creates a fresh COM object through InstanceSwitcher.
			try
			{
				InstanceSwitcher ();
				if (_SetCatalogActive)
				{
					_ImageManagerClass.SetCatalogActive();
				} 
				else
				{
					_ImageManagerClass.SetTempCollectionActive();
				}
			}
			catch (Exception e) 
			{
				// Term nulls _ImageManagerClass and removes this thread's entry, so the following
				// InstanceSwitcher call builds a new instance.
				Term ();
				
				try
				{
					if (null == _Rbe)
					{
						_Rbe = new RedboxEventLogger();
					}
					if (null != _Rbe)
					{
						_Rbe.SendEvent (1 , RedboxEventLogger.GALLERY_MYIMAGES_EVENTSOURCE , 1 , RedboxEventLogger.GALLERY_MYIMAGES_EVENTDESCRIPTION+": ImageManager ReInitialize() failed!" , 10 , 100 , null);
					}
				} 
				catch
				{
					Trace.WriteLine ("ImageManager.ReInitialize: not successful.  Redbox SendEvent() call failed. ");
				}
				if (_ErrorLog)
				{
					Trace.WriteLine ("ImageManager.ReInitialize: not successful.  Message: "+e.Message);
				}
			}
		}// ReInitialize

		/// <summary>
		/// For debugging purpose only.  This method generates an error code specified.
		/// </summary>
		/// <param name="ErrorType"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void GenerateError (ErrorTypes ErrorType)
		{
			InstanceSwitcher ();
			try
			{
				if (_ErrorLog)
				{ 
					Trace.WriteLine ("ImageManager.GenerateError - Generating an exception");
				}
				_ImageManagerClass.GenerateError ( (short) ErrorType );
			}
			catch (Exception e)
			{
				Trace.WriteLine("ImageManager.GenerateError exception caught: "+e.Message);
				ReInitialize ();
			}
		}// GenerateError


		/// <summary>
		/// To set the image search group which will be used for the search. If you need to add more than one groupID
		/// to search you need to call SetSearchGroupOperator separately.
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="groupID"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SetSearchGroup (GroupTag tag, short groupID)
		{
			InstanceSwitcher ();
			try
			{
				// AlbumTypes.Invalid (32767) used as a group ID resets the album search. All
				// earlier search criteria are cleared before the group is sent to the engine.
				if ( GroupTag.Album == tag && AlbumTypes.Invalid == (AlbumTypes)groupID)
				{
					ClearSearch (ImageTagSearch.All);
				}// if they are getting back to 0 for the search group, re-Init improper search history.
				_ImageManagerClass.SetSearchGroup ((short)tag , groupID);
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.SetSearchGroup exception caught: "+e.Message);
				ReInitialize ();
			}
		}// SetSearchGroup
		
		 
		/// <summary>
		/// To set the search group operator. Refer to SearchGroupOperator type definintion.
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="operation"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SetSearchGroupOperator ( GroupTag tag, SearchGroupOperatorTypes operation )
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.SetSearchGroupOperator( (short) tag, (int)operation );
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.SetSearchGroupOperator: Operation value passed in is: "+operation+" causes exception.  Exception message: "+e.Message);
				ReInitialize ();
			}
		}// SetSearchGroupOperator

		/// <summary>
		/// To clear any information you have already set rewarding the group type. Refer to the GroupTag type.
		/// </summary>
		/// <param name="tag"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void ClearSearchGroup ( GroupTag tag )
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.ClearSearchGroup ( (short) tag );
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.ClearSearchGroup Exception caught: "+e.Message);
				ReInitialize ();
			} 
		}// ClearSearchGroup


		/// <summary>
		/// Returns a list from the collection from a specified tag, extendOnTag tells on what tag the list should be extended.
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="extendOnTag"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static object GetList (ImageTagRead tag, ImageTagExtended extendOnTag)
		{
			// Returns null when the engine call fails. Callers must check the result before
			// casting it to an array.
			object list = null;
			InstanceSwitcher ();
			try
			{
				list = _ImageManagerClass.GetList( (short) tag, (short) extendOnTag );
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.GetList exception caught: "+e.Message);
				ReInitialize ();
			} 
			return list;
		}// GetList


		/// <summary>
		/// Allows interested users to retrieve a list is of Image ID's of the current Selection list.
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static object GetSelectionList ()
		{
			object list = null;
			InstanceSwitcher ();
			try
			{
				list = _ImageManagerClass.GetSelectionList();
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.GetSelectionList exception caught: "+e.Message);
				ReInitialize ();
				list = null;
			} 
			return list;
		}// GetSelectionList



		/// <summary>
		/// Method to get back the current collection..!. 
		/// </summary>
		/// <param name="extendOnTag"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static object GetCollection (ImageTagRead extendOnTag)
		{
			object collection = null;
			InstanceSwitcher ();
			try
			{
				collection = _ImageManagerClass.GetCollection( (short)extendOnTag );
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.GetCollection exception caught: "+e.Message);
				ReInitialize ();
				collection = null;
			} 
			return collection;
		}// GetCollection



		/// <summary>
		/// To get the ImageTagRead information of a given image ID, which can be obtained by calling GetImageID( path ).
		/// You must pass one of the imageIDs returned by the call to GetList.
		/// If the tag being passed in is Tag Type PlaceName: You'll get back either a full place name with city, state province
		/// and country, or just state province and country, or just country. If there is no info for a given imageID, make sure you've
		/// set a valid place path like "D:\\Program Files\\Microsoft Money" etc. in the registry. refer to the document for setting place path.
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="imageID"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static object GetImageData (ImageTagRead tag, int imageID)
		{
			object info = null;
			InstanceSwitcher ();
			try
			{
				info = _ImageManagerClass.GetImageData( (short) tag, imageID );
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.GetImageData exception caught: "+e.Message);
				ReInitialize ();
				info = null;
			} 
			// Dates are only checked when error tracing is on. Year 1899 is traced as suspect,
			// since it is the year of the zero OLE Automation date that an unset COM DATE converts
			// to.
			if (_ErrorLog && info != null)
			{
				switch (tag)
				{
					case ImageTagRead.FileModTime :
					{
						// The unboxing casts assume the engine returns a DateTime for these tags.
						// Any other type throws out of this method, because it is outside the try.
						DateTime d = (DateTime) info;
						if (d.Year == 1899)
						{
							Trace.WriteLine ("ImageManager.GetImageData: Year returned for ImageTagRead.FileModTime does not appear valid - date: "+d);
						}
						break;
					}//case FileModTime
					case ImageTagRead.ExifDateTime :
					{
						DateTime d = (DateTime) info;
						if (d.Year == 1899)
						{
							Trace.WriteLine ("ImageManager.GetImageData: Year returned for ImageTagRead.ExifDateTime does not appear valid - date: "+d);
						}
						break;
					}//case ExifDateTime
					case ImageTagRead.DateTime :
					{
						DateTime d = (DateTime) info;
						if (d.Year == 1899)
						{
							Trace.WriteLine ("ImageManager.GetImageData: Year returned for ImageTagRead.DateTime does not appear valid - date: "+d);
						}
						break;
					}//case DateTime
					default: 
					{
						break;
					}// nothing to check for..
				}// switch
			} // if we are indeed in an error trace situation
			return info;
		}// GetImageData

		/// <summary>
		/// To get any ImageTagRead data, based on the index in the Display list. More effecient than GetImageData()
		/// as the index is passed in directly. No lookup required.
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="displayIndex"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static object GetDisplayImageData (ImageTagRead tag , int displayIndex)
		{
			object dataValue = null;
			InstanceSwitcher ();
			try
			{
				dataValue = _ImageManagerClass.GetDisplayImageData ((short) tag , displayIndex );
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.GetDisplayImageData exception caught: "+e.Message);
				ReInitialize ();
				dataValue = null;
			} 
			return dataValue;
		}// GetDisplayImageData (tag , displayIndex)

		/// <summary>
		/// This method returns the number of Images in the current view.
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static long GetNumDispImages ()
		{
			long count = 0;
			InstanceSwitcher ();
			try
			{
				count = _ImageManagerClass.GetNumDisplayImages();
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.GetNumDisplayImages exception caught: "+e.Message);
				ReInitialize ();
				count = 0;
			} 
			return count;
		}// GetNumDispImages


		/// <summary>
		/// Sets the sort order of the view.
		/// </summary>
		/// <param name="eSortOrder"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SetSortOrder (SortOrderTypes eSortOrder)
		{
			short iSortOrder = (short)eSortOrder;
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.SetSortOrder( iSortOrder );
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.SetSortOrder exception caught: "+e.Message);
				ReInitialize ();
			} 
		}// SetSortOrder


		/// <summary>
		/// Returns the collection of a folder.
		/// </summary>
		/// <param name="folder"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static object GetFolderCollection (string folder)
		{
			object fldCollection = null;
			InstanceSwitcher ();
			try
			{
				fldCollection = _ImageManagerClass.GetFolderCollection(folder);
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.GetFolderCollection exception caught: "+e.Message);
				ReInitialize ();
				fldCollection = null;
			} 
			return fldCollection;
		}// GetFolderCollection


		/// <summary>
		/// Returns the engine's collection for one album, or null on failure.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static object GetAlbumCollection (short albumID)
		{
			object albumCollection = null;
			InstanceSwitcher ();
			try
			{
				albumCollection = _ImageManagerClass.GetAlbumCollection ( albumID );
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.GetAlbumCollection exception caught: "+e.Message);
				ReInitialize ();
				albumCollection = null;
			} 
			return albumCollection;
		}// GetAlbumCollection


		/// <summary>
		/// Maps an image ID to its full path, never returning null.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static string GetFullPathFileName (int imageID)
		{
			string name;
			try
			{
				// Null and failure both become an empty string, so callers such as the EXIF writes
				// always receive a non-null path.
				name  = (string)(GetImageData (ImageTagRead.Pathname , imageID));
				if (name == null)
				{
					name = String.Empty;
				}
			}
			catch (Exception e)
			{
				name = String.Empty;
				Trace.WriteLine ("ImageManager.GetFullPathFileName exception caught: "+e.Message);
			}
			return name;
		}// GetFullPathFileName

		/// <summary>
		/// Method to return the full thumbnail as a bitmap image, for rendering. Is to be used only in special circumstances when all other methods
		/// stream us friggin access denied messages. For example, to read image .exif data, you can use the return param quite easily, but when you 
		/// try to set the exif data back to the file it returns. Hence the theory that this MIGHT be a bit of a microsoft bug, some stream being over
		/// utilized or overlooked some place.
		/// </summary>
		/// <param name="imagePath"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static object GetImage (string imagePath)
		{
			object imageObj = null;
			InstanceSwitcher ();
			try
			{
				imageObj = _ImageManagerClass.GetImage (imagePath);
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.GetImage exception caught: "+e.Message);
				ReInitialize ();
				imageObj = null;
			} 
			return imageObj;
		}// GetImage


		/// <summary>
		/// Method to create a group of the given tag.
		/// </summary>
		/// <param name="groupTag"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static short CreateGroup (short groupTag)
		{
			// Returns 0 when creation fails.
			short id = 0;
			InstanceSwitcher ();
			try
			{
				id = _ImageManagerClass.CreateGroup (groupTag);
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.CreateGroup exception caught: "+e.Message);
				ReInitialize ();
				id = 0;
			} 
			return id;
		}// CreateGroup

		/// <summary>
		/// Returns a list of all groups that we already know about on the passed in tag.
		/// </summary>
		/// <param name="groupTag"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static object GetGroupList (GroupTag groupTag )
		{
			long st = System.DateTime.Now.Ticks;
			object ret = null;
			InstanceSwitcher ();
			try
			{
				ret = _ImageManagerClass.GetGroupList( (short)groupTag );
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.GetGroupList exception caught: "+e.Message);
				ReInitialize ();
				ret = null;
			} 
			if (_PerfLog)
			{
				Trace.WriteLine ("ImageManager.GetGroupList: "+((System.DateTime.Now.Ticks - st)/10000 ) + " ms");
			}// tracing
			return ret;
		}// GetGroupList


		/// <summary>
		/// Method to retrieve relevant group information such as Album.Title, Album.Description etc.
		/// </summary>
		/// <param name="groupTag"></param>
		/// <param name="groupID"></param>
		/// <param name="fieldTag"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static object GetGroupInfo ( GroupTag groupTag, short groupID, short fieldTag)
		{
			object retval = null;
			InstanceSwitcher ();
			try
			{
				retval = _ImageManagerClass.GetGroupInfo ((short)groupTag , groupID , fieldTag);
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.GetGroupInfo exception caught: "+e.Message);
				ReInitialize ();
				retval = null;
			} 
			return retval;
		}// GetGroupInfo


		/// <summary>
		/// Method to set group information, such as Album.Title, Album.Description..
		/// </summary>
		/// <param name="groupTag"></param>
		/// <param name="groupID"></param>
		/// <param name="fieldTag"></param>
		/// <param name="value"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SetGroupInfo ( GroupTag groupTag, short groupID, GroupTag fieldTag, object value)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.SetGroupInfo ((short)groupTag , groupID , (short)fieldTag , value);
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.SetGroupInfo exception caught: "+e.Message);
				ReInitialize ();
			} 
			return ;
		}// SetGroupInfo



		/// <summary>
		/// Method to delete the specified group. Does NOT delete images within the group at this point - this may be
		/// useful in the future. For now, its deemed as a bad idea.
		/// </summary>
		/// <param name="groupTag"></param>
		/// <param name="groupID"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void DeleteGroup ( GroupTag groupTag, short groupID)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.DeleteGroup ((short)groupTag , groupID);
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.DeleteGroup exception caught: "+e.Message);
				ReInitialize ();
			} 
			return;
		}// DeleteGroup



		/// <summary>
		/// IMPORTANT - SHOULD BE CALLED ONLY TO DO TEMPORARY OPERATIONS ON THE ACTIVE COLLECTION - EG USE WHEN THE 
		/// CLIENT ALREADY HAS ITS OWN VALIDATED LISTS. Adds or deletes the supplied list from the active database
		/// Collection. This is provided so that a client who is using a Collections object themselves can verify their
		/// own information is up to date, then update a copy of the data as part of the collection. 
		/// </summary>
		/// <param name="operation"></param>
		/// <param name="AssetList"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void UpdateActiveCollection (CatalogOperation operation , object AssetList)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.UpdateActiveCollection( (short) operation, AssetList);
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.UpdateActiveCollection exception caught: "+e.Message);
				ReInitialize ();
			} 
		}// UpdateActiveCollection


		/// <summary>
		/// IMPORTANT - SHOULD BE CALLED ONLY FOR CATALOGING OPERATIONS! USE IN TEMP COLLECTION MODE CAUSES THINGS TO GO IN WRONG WAYS!
		/// Adds or deletes the supplied list from the data store specified by the type of operation. Note that no
		/// release is done by calling this method. 
		/// </summary>
		/// <param name="operation"></param>
		/// <param name="AssetList"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void UpdateCatalog (CatalogOperation operation , object AssetList)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.UpdateCatalog ( (short) operation, AssetList);
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.UpdateCatalog exception caught.  Message: "+e.Message);
				ReInitialize ();
			} 
		}// UpdateCatalog

		/// <summary>
		/// This method is used to add the CUE specific binary tags to the catalog database. The method is deprecated 
		/// but still provided for backwards compatibility. 
		/// Returns a short value indicating the ID used to later reference the value.
		/// </summary>
		/// <param name="handler"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static short SetupBinaryFieldTag( ref object handler )
		{
			InstanceSwitcher ();
			short retVal = 0;
			try
			{
				retVal = _ImageManagerClass.SetupBinaryFieldTag( ref handler );
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.SetupBinaryFieldTag exception caught.  Message: "+e.Message);
				ReInitialize ();
				retVal = 0;
			} 
			return retVal;
		}// SetupBinaryFieldTag 


		/// <summary>
		/// This method is to be used for fixed property set items. 
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="imageID"></param>
		/// <param name="value"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SetImageData (ImageTagModify tag, int imageID, object value)
		{
			SetImageData (tag , imageID , value , false);
		}// SetImageData

		/// <summary>
		/// Calls through to the VC COM object to set the image data. Only difference is that the parameter 
		/// updateDBOnly is used to indicate whether or not the catalog itself is to be updated in cases where
		/// the data can really be written to the exif of the original file - currently this matters in case
		/// of the caption. 
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="imageID"></param>
		/// <param name="value"></param>
		/// <param name="updateDBOnly"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SetImageData (ImageTagModify tag, int imageID, object value , bool updateDBOnly)
		{
			SetImageData(tag, imageID, value, updateDBOnly, true);
		}// SetImageData (tag, imageId, value, updateDBOnly)

		/// <summary>
		/// Calls through to the VC COM object to set the image data. Only difference is that the parameter 
		/// updateDBOnly is used to indicate whether or not the catalog itself is to be updated in cases where
		/// the data can really be written to the exif of the original file - currently this matters in case
		/// of the caption. 
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="imageID"></param>
		/// <param name="value"></param>
		/// <param name="updateDBOnly"></param>
		/// <param name="preEXIFWriteEvent"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SetImageData(ImageTagModify tag, int imageID, object value , bool updateDBOnly, bool preEXIFWriteEvent)
		{
			InstanceSwitcher();
			// With updateDBOnly false, the caption is also written into the file's EXIF caption.
			// Failures there are ignored, and the catalog update below still runs either way.
			if (!updateDBOnly)
			{
				try
				{
					// the idea here is to access the "true original" file and write the caption to its IZCaption metadata field
					// The database hasn't (and won't) be updated by the caption method - updating the exif doesn't modify the
					// filemoddate on the original.
					switch (tag)
					{
						case ImageTagModify.Caption :
						{
							string fullPathName = GetFullPathFileName (imageID);
							EXIF.WriteIZCaption (fullPathName , (string)value , false);
							break;
						}// case Caption

							// do nothing for all other types.
						default					: {break;}
					}// switch() - tag value is being modified.
				}// try
				catch{}
			}// if we are not supposed to update the database only 

			// Generate any exif write events on outgoing notification, if required. Only for the time change
			// event
			switch (tag)
			{
				// Date and GPS changes rewrite EXIF in the file, so subscribers are notified
				// first, giving them a chance to copy EXIF data before it is overwritten.
				case ImageTagModify.DateTime :
				{ // date time change does exif write
					string fullPathName = GetFullPathFileName (imageID);
					if (preEXIFWriteEvent)
					{ // pre-exif processing required...
						PreEXIFWriteEventGenerate (fullPathName );
					}
					
					break;
				} // case DateTime mod

				case ImageTagModify.GPS :
				{ // gps change does write..
					string fullPathName = GetFullPathFileName (imageID);
					if (preEXIFWriteEvent)
					{ // pre-exif processing required...
						PreEXIFWriteEventGenerate (fullPathName );
					}

					break;
				} // case GPS mod

				// do nothing for all other types.
				default					: {break;}
			}// switch() - tag value is being modified.

			try
			{
				// The engine update always runs, whatever the outcome of the file-side steps
				// above.
				_ImageManagerClass.SetImageData( (short)tag, imageID, value );
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.SetImageData exception caught.  Message: "+e.Message);
				ReInitialize ();
			}
		}// SetImageData (tag , imageID , value , preEXIFWriteEvent)

		/// <summary>
		/// Sets image data in the catalog.
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="imageID"></param>
		/// <param name="value"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SetCatalogImageData (ImageTagModify tag , int imageID , object value)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.SetCatalogImageData( (short)tag , imageID , value );
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.SetCatalogImageData exception caught.  Message: "+e.Message);
				ReInitialize ();
			}
		}// SetCatalogImageData

		/// <summary>
		/// Sets image data on the selected list.  Note that it doesn't use temporary collection.
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="value"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SetImageDataOnSelections (ImageTagModify tag , object value)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.SetImageDataOnSelections( (short)tag , value );
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.SetImageDataOnSelections exception caught.  Message: "+e.Message);
				ReInitialize ();
			}
		}// SetImageDatasOnSelections

		/// <summary>
		/// Method visible to clear the selection list if required by the client. 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void ClearSelectionList ()
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.ClearSelectionList();
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.ClearSelectionList exception caught.  Message: "+e.Message);
				ReInitialize ();
			}
		}// ClearSelectionList


		/// <summary>
		/// Method to add or modify an image to or from a group. The image tag will logically be manipulated in the DB
		/// as well as the view. The catalog will be marked as dirty until the modifications are committed. This 
		/// method takes a single image ID value.
		/// </summary>
		/// <param name="groupTag"></param>
		/// <param name="groupID"></param>
		/// <param name="imageID"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SetImageGroup ( CatalogOperation operation , GroupTag groupTag, short groupID, int imageID)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.SetImageGroup ((short) operation, (short) groupTag , groupID , imageID );
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.SetImageGroup exception caught.  Message: "+e.Message);
				ReInitialize ();
			}
		}// SetImageGroup

		
		/// <summary>
		/// Method to set data in the scope of a Keyword or Album or RollOfFilm using CBVariant objects. Right now
		/// the group itself is always assumed to be already created. Some work needs to be done to create a group
		/// on the fly. Note that once the method is called, the group tag should have a defined value - else you'd
		/// get the exception ERROR_BAD_TAG. Devs can additionally just create one manually with the CreateGroup call
		/// and then set the tag info...
		/// </summary>
		/// <param name="groupTag"></param>
		/// <param name="groupID"></param>
		/// <param name="imageID"></param>
		/// <param name="value"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SetImageGroupData (GroupTag groupTag , short groupID , int imageID , ImageTagModify tag , object value)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.SetImageGroupData( (short) groupTag, groupID , imageID , (short)tag , value );
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.SetImageGroupData exception caught.  Message: "+e.Message);
				ReInitialize ();
			}
		}// SetImageGroupData


		/// <summary>
		/// Gets back the data value for a given image tag in the scope of a Keywords, RollOfFilms or PhotoAlbums.
		/// </summary>
		/// <param name="groupTag"></param>
		/// <param name="groupID"></param>
		/// <param name="imageID"></param>
		/// <param name="tag"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static object GetImageGroupData (GroupTag groupTag , short groupID , int imageID , ImageTagRead tag)
		{
			object retval = null;
			InstanceSwitcher ();
			try
			{
				retval = _ImageManagerClass.GetImageGroupData( (short) groupTag, groupID , imageID , (short)tag );
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.GetImageGroupData exception caught.  Message: "+e.Message);
				ReInitialize ();
				retval = null;
			}
			return retval;
		}// GetImageGroupData


		/// <summary>
		/// Gets the groups of the given type associated with a image. 
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static object GetImageGroups ( GroupTag groupTag, int imageID)
		{
			InstanceSwitcher ();
			try
			{
				 return _ImageManagerClass.GetImageGroups( (short) groupTag, imageID);
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.GetImageGroups exception caught.  Message: "+e.Message);
				ReInitialize ();
				return null;
			}
		}// GetImageGroups		


		/// <summary>
		/// This sets the relationship of the child to the original.
		/// relationship type is defined in the IMFilename.h file
		/// </summary>
		/// <param name="original"></param>
		/// <param name="child"></param>
		/// <param name="relationshipType"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SetOriginal ( RelationShipTypes relationshipType , int original, int child)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.SetOriginal( (short)relationshipType , original, child );
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.SetOriginal exception caught.  Message: "+e.Message);
				ReInitialize ();
			}
		}// SetOriginal

		/// <summary>
		/// To get all the folders that UI should update. This method thus does virtually the same thing
		/// as "GetManagedFolders" but doesn't actually return all available managed folders. 
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static string [] GetManagedFoldersToUpdate ()
		{
			string [] folders = null;
			InstanceSwitcher ();
			try
			{
				folders = (string [])_ImageManagerClass.GetManagedFolders ((short)ManagedFolderTag.FolderToUpdate);
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.GetManagedFoldersToUpdate exception caught.  Message: "+e.Message);
				ReInitialize ();
				folders = null;
			}
			return folders;
		}


		/// <summary>
		/// To get all the foldertree names that UI should update. This method thus does virtually the same thing
		/// as "GetManagedFolders" but doesn't actually return all available managed folders. 
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static string [] GetManagedFolderTreesToUpdate ()
		{
			string [] folders = null;
			InstanceSwitcher ();
			try
			{
				folders = (string [])_ImageManagerClass.GetManagedFolders ((short)ManagedFolderTag.FolderTreeToUpdate);
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.GetManagedFolderTreesToUpdate exception caught.  Message: "+e.Message);
				ReInitialize ();
				folders = null;
			}
			return folders;
		}


		/// <summary>
		/// To get all the folders that has been managed by the user.
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static string [] GetManagedFolders ()
		{
			string [] folders = null;
			InstanceSwitcher ();
			try
			{
				folders = (string [])_ImageManagerClass.GetManagedFolders ((short)ManagedFolderTag.ManagedFolder);
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.GetManagedFolders exception caught.  Message: "+e.Message);
				ReInitialize ();
				folders = null;
			}
			return folders;
		}// GetManagedFolders


		/// <summary>
		/// To get all the foldertree names that has been managed by the user.
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static string [] GetManagedFolderTrees ()
		{
			string [] folders = null;
			InstanceSwitcher ();
			try
			{
				folders = (string [])_ImageManagerClass.GetManagedFolders ((short)ManagedFolderTag.ManagedFolderTree);
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.GetManagedFolderTrees exception caught.  Message: "+e.Message);
				ReInitialize ();
				folders = null;
			}
			return folders;
		}// GetManagedFolder Trees


		/// <summary>
		/// To get all the \Unmanaged\ folders in the catalog.
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static string [] GetUnmanagedFolders ()
		{
			string [] folders = null;
			InstanceSwitcher ();
			try
			{
				folders = (string [])_ImageManagerClass.GetManagedFolders ((short)ManagedFolderTag.UnManagedFolder);
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.GetUnmanagedFolders exception caught.  Message: "+e.Message);
				ReInitialize ();
				folders = null;
			}
			return folders;
		}// GetUnmanaged Folders

		
		/// <summary>
		/// To get and keep updated, a list of system excluded folders that can not be used etc. Method evaluates
		/// the current system folders, and updates the excluded folder list if required.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void UpdateSystemExcludedFolders ()
		{
			//check to see if it has already been initialized.
			if (null == _ExcludedSystemFolders)
			{
				// we need to set it up
				_ExcludedSystemFolders = new StringCollection ();
				// The excluded list is created once and only grows. Folders that move (for example
				// after a profile change) are added, and old entries stay.
				_ExcludedSystemFolders.Clear ();
			}
			// initialize boolean to track change and return to client.
			bool foundNew = false;

			//ignore the value returned, only check if modified
			if (AddNewExcludedFolders (_ExcludedSystemFolders , Environment.GetFolderPath ( Environment.SpecialFolder.InternetCache ) ))
			{
				foundNew = true;
			}// if new..

			//ignore the value returned, only check if modified
			if (AddNewExcludedFolders ( _ExcludedSystemFolders , Environment.GetFolderPath ( Environment.SpecialFolder.Cookies )))
			{
				foundNew = true;
			}// if new..

			//ignore the value returned, only check if modified
			if (AddNewExcludedFolders ( _ExcludedSystemFolders , Environment.GetFolderPath ( Environment.SpecialFolder.CommonProgramFiles  )))
			{
				foundNew = true;
			}// if new..

			//ignore the value returned, only check if modified
			if (AddNewExcludedFolders ( _ExcludedSystemFolders , Environment.GetFolderPath ( Environment.SpecialFolder.History )))
			{
				foundNew = true;
			}// if new..

			//ignore the value returned, only check if modified
			if (AddNewExcludedFolders ( _ExcludedSystemFolders , Environment.GetFolderPath ( Environment.SpecialFolder.ProgramFiles ) ))
			{
				foundNew = true;
			}// if new..

			//ignore the value returned, only check if modified
			if (AddNewExcludedFolders ( _ExcludedSystemFolders , Environment.GetFolderPath ( Environment.SpecialFolder.System)))
			{
				foundNew = true;
			}// if new..

			//ignore the value returned, only check if modified
			if (AddNewExcludedFolders ( _ExcludedSystemFolders , Environment.GetFolderPath ( Environment.SpecialFolder.LocalApplicationData  )))
			{
				foundNew = true;
			}// if new..

			//add excluded system folders to the don't manage list
			if (foundNew)
			{
				// The whole list is resent whenever any new folder was found, not just the new
				// entries. The engine receives repeat adds for folders it already has.
				AddExcludedFolder (_ExcludedSystemFolders );
			}// if the list changed.
		}// UpdateSystemExcludedFolders


		/// <summary>
		/// Internal helper method to check and see if the possible folder name is in the current list 
		/// of system folders.
		/// </summary>
		/// <param name="folderName"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static bool AddNewExcludedFolders (StringCollection excludedSystemFolders ,  string folderName)
		{
			// Folders are stored lowercased with the invariant culture, so the same folder in
			// different casing is recognized as already present.
			if (excludedSystemFolders.Contains (folderName.ToLower(CultureInfo.InvariantCulture) ) )
			{
				return false;
			}// if its already in there, return that nothing was changed.
			//add the new value
			excludedSystemFolders.Add (folderName.ToLower(CultureInfo.InvariantCulture) );
			// send back a changed state
			return true;
		}// AddNewExcludedFolders


		/// <summary>
		/// To get all the Excluded folders in the catalog.
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static string [] GetExcludedFolders ()
		{
			string [] folders = null;
			InstanceSwitcher ();
			try
			{
				folders = (string [])_ImageManagerClass.GetManagedFolders ((short)ManagedFolderTag.ExcludedFolder);
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.GetExcludedFolder exception caught.  Message: "+e.Message);
				ReInitialize ();
				folders = null;
			}
			return folders;
		}// GetExcludedFolders


		/// <summary>
		/// Takes in a collection of string folder names, and sends each folder to the exclusion list.
		/// </summary>
		/// <param name="excludedFolders"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void AddExcludedFolder (StringCollection excludedFolders )
		{
			InstanceSwitcher ();
			for (int i = 0 ; i < excludedFolders.Count ; i ++ )
			{
				AddExcludedFolder (excludedFolders[i]);
			}// for - each folder in the list.
		}// AddExcludedFolder ( StringCollection )


		/// <summary>
		/// To tell the database to exclude the specified folder from cataloging.
		/// </summary>
		/// <param name="excludedFolder"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void AddExcludedFolder (string excludedFolder)
		{
			InstanceSwitcher ();
			try
			{
				// For SetManagedFolder, operation 1 adds the folder to the given list and 2
				// removes it, as used consistently by the Add and Remove wrappers below.
				_ImageManagerClass.SetManagedFolder ((short)ManagedFolderTag.ExcludedFolder , 1 , excludedFolder);
				if (_DetailedLog)
				{
					Trace.WriteLine ("ImageManager.AddExcludedFolder: Adding "+excludedFolder+" as an excluded folder.");
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.AddExcludedFolder exception caught.  Message: "+e.Message);
				ReInitialize ();
				excludedFolder = null;
			}
		}// AddExcludedFolder


		/// <summary>
		/// To tell the database to un-set the folder as excluded before cataloging begins.
		/// </summary>
		/// <param name="excludedFolder"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void RemoveExcludedFolder (string excludedFolder)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.SetManagedFolder ((short)ManagedFolderTag.ExcludedFolder , 2 , excludedFolder);
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.AddExcludedFolder exception caught.  Message: "+e.Message);
				ReInitialize ();
				excludedFolder = null;
			}
		}// RemExcludedFolder


		/// <summary>
		/// To tell the database to include the specific folder as being managed by the user.
		/// </summary>
		/// <param name="folder"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void AddManagedFolder (string folder)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.SetManagedFolder ((short)ManagedFolderTag.ManagedFolder , 1 , folder);
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.AddManagedFolder exception caught.  Message: "+e.Message);
				ReInitialize ();
			}
		}// AddManagedFolder


		/// <summary>
		/// To tell the database to remove the specific folder from the list of available managed folders.
		/// </summary>
		/// <param name="folder"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void RemoveManagedFolder (string folder)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.SetManagedFolder ((short)ManagedFolderTag.ManagedFolder , 2 , folder);
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.RemoveManagedFolder exception caught.  Message: "+e.Message);
				ReInitialize ();
			}
		}// RemManagedFolder


		/// <summary>
		/// To tell the database to include the specific folderTree as a managed folderTree
		/// by the user.
		/// </summary>
		/// <param name="folder"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void AddManagedFolderTree (string folder)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.SetManagedFolder ((short)ManagedFolderTag.ManagedFolderTree , 1 , folder);
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.AddManagedFolderTree exception caught.  Message: "+e.Message);
				ReInitialize ();
			}
		}// AddManagedFolderTree


		/// <summary>
		/// To tell the dabase to remove the specic folderTree from list of managed folderTrees.
		/// </summary>
		/// <param name="folder"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void RemoveManagedFolderTree (string folder)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.SetManagedFolder ((short)ManagedFolderTag.ManagedFolderTree , 2 , folder);
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.RemoveManagedFolderTree exception caught.  Message: "+e.Message);
				ReInitialize ();
			}
		}// RemManagedFolderTree


		/// <summary>
		/// To tell the database that the folder should be managed by the user but not with infinite tree gettings.
		/// </summary>
		/// <param name="folder"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void AddUnmanagedFolder (string folder)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.SetManagedFolder ((short)ManagedFolderTag.UnManagedFolder , 1 , folder);
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.AddUnmanagedFolder exception caught.  Message: "+e.Message);
				ReInitialize ();
			}
		}// AddUnmanagedFolder


		/// <summary>
		/// To tell the database that the folder should not be managed by the user any more.
		/// </summary>
		/// <param name="folder"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void RemoveUnmanagedFolder (string folder)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.SetManagedFolder ((short)ManagedFolderTag.UnManagedFolder , 2 , folder);
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.RemoveUnmanagedFolder exception caught.  Message: "+e.Message);
				ReInitialize ();
			}
		}// RemUnmanagedFolder


		/// <summary>
		/// To set all managed and unmanaged folders at once. for e.g. when loading the UI first time.
		/// </summary>
		/// <param name="ManagedFolders"></param>
		/// <param name="ManagedFolderTrees"></param>
		/// <param name="UnManagedFolders"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SetManagementOnFolders (string [] ManagedFolders , string [] ManagedFolderTrees , string [] UnManagedFolders)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.SetManagementOnFolders (ManagedFolders, ManagedFolderTrees , UnManagedFolders );
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.SetManagementOnFolders exception caught.  Message: "+e.Message);
				ReInitialize ();
			}
		}// SetManagementOnFolders


		/// <summary>
		/// To set the specified image as selected. Note that a successive call with this method will cause deselection.
		/// </summary>
		/// <param name="operation"></param>
		/// <param name="imageID"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SetImageSelection (short operation , int imageID)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.SetImageSelection ((short)operation , imageID);
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.SetImageSelection exception caught.  Message: "+e.Message);
				ReInitialize ();
			}
		}// SetImageSelection


		/// <summary>
		/// To make sure all changes to the keyword structure are updated quickly to the view.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void UpdateFinal ()
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.UpdateFinal ();
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.UpdateFinal exception caught.  Message: "+e.Message);
				ReInitialize ();
			}
		}// UpdateFinal


		/// <summary>
		/// To set the ids of the selected images based on the passed in list.
		/// </summary>
		/// <param name="idList"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SetSelectionList (int [] idList)
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.SetSelectionList (idList);
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.SetSelectionList() exception: "+e.Message);
				ReInitialize ();
			}
		}// SetSelectionList

		
		/// <summary>
		/// Gets back the two lists required to do the time line. Sends back null list
		/// in case of failure.
		/// </summary>
		/// <param name="dateTimeList"></param>
		/// <param name="idList"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void GetTimeLineLists (out System.DateTime[] dateTimeList , out int [] idList)
		{
			dateTimeList = null;
			idList = null;
			InstanceSwitcher ();
			object retVal;
			try 
			{
				// The ID list and the date list both come from GetList extended on DateTime, so
				// index i of each is meant to refer to the same image.
				retVal = GetList (ImageTagRead.ImageID , ImageTagExtended.DateTime);
			}
			catch (Exception e) 
			{
				Trace.WriteLine ("ImageManager.GetTimeLineLists exception caught when calling ImageManager.GetList using ImageTagRead.ImageID: "+e.Message);
				retVal = null;
			}
			if (retVal == null)
			{
				return;
			}
			// A result of the wrong array type is treated like a failure. The out lists are left
			// null together so callers get either both lists or neither.
			idList = retVal as int [];	//int list...
			if (idList == null)
			{
				return;
			}
			// get the other list..
			try 
			{
				retVal = GetList (ImageTagRead.DateTime , ImageTagExtended.DateTime);
			}
			catch (Exception e) 
			{
				Trace.WriteLine ("ImageManager.GetTimeLineLists exception caught when calling ImageManager.GetList for ImageTagRead.DateTime: "+e.Message);
				retVal = null;
			}
			if (retVal == null)
			{
				idList = null;
				return;
			}
			dateTimeList = retVal as DateTime [];	// date time list..
			if (dateTimeList == null)
			{
				idList = null;
				return;
			}
		}// GetTimeLineLists



		/// <summary>
		/// Gets back the three lists required to do the thumbnail view. Sends back null lists
		/// in case of failure.
		/// </summary>
		/// <param name="pathNameList"></param>
		/// <param name="idList"></param>
		/// <param name="dateTimeList"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void GetThumbViewLists (out string[] pathNameList , out int [] idList , out System.DateTime[] dateTimeList)
		{
			pathNameList = null;
			idList = null;
			dateTimeList = null;
			InstanceSwitcher ();
			object retVal;
			try 
			{
				// All three lists use the same extension tag (None) so that their indexes line up.
				retVal = GetList (ImageTagRead.ImageID , ImageTagExtended.None);
			}
			catch (Exception e) 
			{
				Trace.WriteLine ("ImageManager.GetThumbViewLists exception caught when calling ImageManager.GetList for ImageTagRead.ImageID: "+e.Message);
				retVal = null;
			}
			if (retVal == null)
			{
				return;
			}
			idList = retVal as int [];	//int list...
			if (idList == null)
			{
				return;
			}
			// get the other list..
			try 
			{
				retVal = GetList (ImageTagRead.Pathname , ImageTagExtended.None);
			}
			catch (Exception e) 
			{
				Trace.WriteLine ("ImageManager.GetThumbViewLists exception caught when calling ImageManager.GetList for ImageTagRead.Pathname: "+e.Message);
				retVal = null;
			}
			if (retVal == null)
			{
				idList = null;
				return;
			}
			pathNameList = retVal as string [];	// path name list..
			if (pathNameList == null)
			{
				idList = null;
				return;
			}
			// get the other list..
			try 
			{
				retVal = GetList (ImageTagRead.DateTime , ImageTagExtended.None);
			}
			catch (Exception e) 
			{
				Trace.WriteLine ("ImageManager.GetThumbViewLists exception caught when calling ImageManager.GetList for ImageTagRead.DateTime: "+e.Message);
				retVal = null;
			}
			if (retVal == null)
			{
				idList = null;
				pathNameList = null;
				return;
			}
			dateTimeList = retVal as DateTime [];	// date time list..
			if (dateTimeList == null)
			{
				idList = null;
				pathNameList = null;
				return;
			}
		}// GetThumbViewLists



		/// <summary>
		/// Method to return an image ID based on a full filename path. Returns 0 if no image found.
		/// </summary>
		/// <param name="fileNamePath"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static int GetImageID (string fileNamePath)
		{
			// Returns 0 when the engine finds no image for the path, and -1 when the call throws.
			int retVal = 0;
			InstanceSwitcher ();
			try
			{ // not available as inline - subself calls fail
				retVal = _ImageManagerClass.GetImageID (fileNamePath );
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.GetImageID exception caught: "+ e.Message );
				ReInitialize ();
				// Returns -1 when the call throws, unlike the 0 the engine returns for an unknown
				// path. Callers that only test for 0 treat the error case as a valid ID.
				retVal = -1;
			}
			return retVal;
		}// GetImageID

		
		/// <summary>
		/// This method merges the CurrentAssetList with the SelectionAssetList. It initializes a new AssetList
		/// for each SelectionAsset not found in the CurrentAssetList
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void MergeDisplayUpdates ()
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.MergeDisplayUpdates();
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.MergeDisplayUpdates exception caught: "+e.Message);
				ReInitialize ();
			}
		}// MergeDisplayUpdate


		/// <summary>
		/// Explicit update of the display, in a case wnere something changes on the ADO / catalog side of things.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void UpdateDisplay ()
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.UpdateDisplay ();
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.UpdateDisplay exception caught: "+e.Message);
				ReInitialize ();
			}
		}// UpdateDisplay()


		/// <summary>
		/// This method validates the file by adding or updating the catalog tables with the file information,
		/// returns the image ID for the validated file.
		/// </summary>
		/// <param name="fileNamePath"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static int AddOrUpdateFileToCatalog (string fileNamePath)
		{
			int retVal = 0;
			CatalogValidator cv = new CatalogValidator();
			try
			{
				retVal = cv.ValidateImage (CatalogValidatorOperation.Add_Or_Update , fileNamePath);
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.AddOrUpdateFileToCatalog exception caught when calling cv.ValidateImage: "+e.Message);
				retVal = 0;
			}
			return retVal;
		}// AddOrUpdateFileToCatalog


		/// <summary>
		/// This method is deprecated. Used ImageReference class for this functionality.
		/// This is a convenience method to figure out the image ID and then change the filename in the catalog to the new path.
		/// </summary>
		/// <param name="newFileNamePath"></param>
		/// <param name="oldFileNamePath"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static long RenameFileInCatalog (string newFileNamePath , string oldFileNamePath)
		{
			// GET THE OLD IMAGEID
			int imageID = GetImageID (oldFileNamePath);

			// SET THE NEW PATH TO OLD IMAGE ID
			RenameFileInCatalog (imageID , newFileNamePath);
			
			return imageID;
		} // RenameFileInCatalog()


		/// <summary>
		/// This method gets a imageID for more continuation on the renameApplicationActivity.
		/// </summary>
		/// <param name="imageID"></param>
		/// <param name="newFileNamePath"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static long RenameFileInCatalog (int imageID , string newFileNamePath)
		{
			// if the imageID is invalid ADD OR UPDATE NEW FILE CATALOG
			if (imageID == 0)
			{
				// An unknown image (ID 0) is catalogued fresh at the new path rather than renamed.
				imageID = AddOrUpdateFileToCatalog (newFileNamePath);
				return imageID;
			} // if not a valid imageID

			// SET THE NEW PATH TO THE OLD IM PATH
			SetImageData (ImageTagModify.Pathname , imageID , newFileNamePath );
			return imageID;
		}// RenameFileInCatalog


		/// <summary>
		/// This method actually deletes the images from the catalog. After calling this method
		/// you don't need to go and delete the images manually.
		/// </summary>
		/// <param name="assetList"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void DeleteImages (IXVEVO.CUE.Gallery.Asset.AssetList assetList)
		{
			// Use the ImageID to call DeleteImages and pass it a array of int
			long tick = 0;
			tick = System.DateTime.Now.Ticks;

			// Catalog IDs are collected first so that the engine deletes everything in one call.
			int [] ids = new int[assetList.Count];
			for (int i = 0 ; i < assetList.Count ; i ++)
			{
				ids[i] = assetList[i].CatalogID;
			}// for
			DeleteImages (ids);
			if (PerformanceLog)
			{
				Trace.WriteLine ("ImageManager.DeleteImages: Deleting assets takes: " + ((System.DateTime.Now.Ticks - tick)/10000) + " ms");
			} // if perflog
		}// DeleteImages() 

		/// <summary>
		/// This deletes from the catalog database the image entry, as well as any album references to the image.
		/// </summary>
		/// <param name="assetList"></param>
		/// <param name="albumID">The specific album that you want images removed from.</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void DeleteImages (IXVEVO.CUE.Gallery.Asset.AssetList assetList , short albumID)
		{
			long tick = System.DateTime.Now.Ticks;

			// Album links are removed first, one image at a time. The catalog entries are then
			// deleted in the same way as the single-list overload.
			for (int i = 0 ; i < assetList.Count; i ++)
			{
				SetImageGroup (CatalogOperation.Delete , GroupTag.Album , albumID , assetList[i].CatalogID );
			} // for - getting rid of image to album references..

			if (PerformanceLog)
			{
				Trace.WriteLine ("ImageManager.DeleteAssets: Removing image-to-album references: " + ((System.DateTime.Now.Ticks - tick)/10000) + " ms");
			} // if perflog

			DeleteImages (assetList);

		}// DeleteImages (assetlist , albumID)


		/// <summary>
		/// Returns the given image tag for every image in a group, or null on failure.
		/// AdjustRecentlyUsedLength casts the result to int[].
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static object GetListFromGroup (ImageTagRead imageTag , GroupTag groupTag , short groupID)
		{
			object retVal = null;
			InstanceSwitcher ();
			try
			{
				retVal = _ImageManagerClass.GetListFromGroup ( (short)imageTag , (short)groupTag , groupID );
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.GetListFromGroup exception: "+e.Message);
				ReInitialize ();
				retVal = null;
			}
			return retVal;
		}// GetListFromGroup


		/// <summary>
		/// Returns the given image tag for images whose search tag matches the value, or null on
		/// failure.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static object GetListFromValue (ImageTagRead imageTag , ImageTagSearch searchTag , object value)
		{
			object retVal = null;
			InstanceSwitcher ();
			try
			{
				retVal = _ImageManagerClass.GetListFromValue ( (short)imageTag , (short)searchTag , value );
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.GetListFromValue exception: "+e.Message);
				ReInitialize ();
				retVal = null;
			}
			return retVal;
		}
				
		/// <summary>
		/// This function is necessary to force the k2storage engine to clean out all the holes in the pages
		/// of memory that are used for storage. (It fix's data alignment.) This has not been handled by the
		/// engine automatically, no it is done by hand. This is extremely im.portant to making certain
		/// that the transfer of the database to another machine will result in a valid DB using the engine
		/// there. 
		/// The sequence of events in a good vacuum (which is a pretty complex operation) requires the following:
		/// 
		/// 1. Unregister the vacuum MUST be the first step. The calling client MUST catch the first EVENT after this call.
		/// 2. Terminate the database (which unregister all internal engine events)
		/// 3. Delete the database (this deletes the imagecatalog.mdb file)
		/// 4. Call the VacuumPrep function which will create a new database (image catalog.mdb) 
		///    as well as reinitialize the database.
		/// 5. Register for callbacks so we can track the init
		/// 6. Wait for initialization on the backend to complete.
		/// 7. At this point, a Vacuum Transaction is pending in the engine. The other wait for initialization is complete. 
		/// 8. Terminate everything.
		/// 9. Call the VacuumFinal function which will open the N.mdb and T.mdb database files to copy the N.dbf to
		///    the t.dbf file. This is the data file which is optimized for storage.
		/// 
		/// All old files: (im.atachediskaccessmethod.administationdisplayname)
		/// hpqimagedbN.dbf, hpqimagedbN.mdx, hpqimagedbT.dbf, hpqimagedbT.mdx, hpqimagecatalog.lwt.
		/// imgdbN.dbf, imgdbN.mdx, imgdbT.dbf, imgdbT.mdx, imagecatalog.lwt.
		/// imagecatalog.mdb, imgcatalog.mdx
		/// n.dbf, n.mdx, t.dbf, t.mdx
		/// administrativeInfo.dbf, administrativeInfo.mdx
		/// activecollectionN.dbf, activecollectionN.mdx, activecollectionT.dbf, activecollectionT.mdx
		/// activesearch.dbf, activesearch.mdx
		/// activeTables.dbf, activeTables.mdx
		/// AssetsN.dbf, AssetsN.mdx, AssetsT.dbf, AssetsT.mdx
		/// ******* AssetExtendedN.dbf, AssetExtendedN.mdx 
		/// ******* AssetExtendedT.dbf, AssetExtendedT.mdx
		/// CDImages.dbf, CDImages.mdx
		/// Cluster.dbf, Cluster.mdx
		/// ClusterImages.dbf, ClusterImages.mdx
		/// ExclusionFolder.dbf, ExclusionFolder.mdx
		/// GroupInfo.dbf, GroupInfo.mdx
		/// ImageFolderLinks.dbf, ImageFolderLinks.mdx
		/// ImageGroupLinks.dbf, ImageGroupLinks.mdx
		/// ImageKeywordLinks.dbf, ImageKeywordLinks.mdx
		/// ImageMap.dbf, ImageMap.mdx
		/// ImageMetaInfo.dbf, ImageMetaInfo.mdx
		/// ImageTimeAndSource.dbf, ImageTimeAndSource.mdx
		/// ImageTimeOffsets.dbf, ImageTimeOffsets.mdx
		/// Keywords.dbf, Keywords.mdx
		/// LocationSource.dbf, LocationSource.mdx
		/// OriginalFileList.dbf, OriginalFileList.mdx
		/// SearchResults.dbf, SearchResults.mdx
		/// SetupValues.dbf, SetupValues.mdx
		/// Variables.dbf, Variables.mdx
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static bool InitialVacuumCompleted ()
		{
			short retVal = -1;
			bool returnVal = false;
			InstanceSwitcher ();
			try
			{
				retVal = _ImageManagerClass.InitialVacuumCompleted ();
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.InitialVacuumCompleted exception: "+e.Message);
				ReInitialize ();
			}
			// The engine reports 1 for done and 0 for not done. The initial -1 stays when the call
			// throws, and it lands in the default branch as false.
			switch (retVal)
			{
				case 1 : { returnVal = true; break;}
				case 0 : { returnVal = false; break;}
				default: { returnVal = false; 
							 if (ErrorLog)
							 {  //Error 
								Trace.WriteLine ("ImageManager.InitialVacuumCompleted: Unexpected status value - value: "+returnVal);
							 }
							 break;
						 }
			}// switch
			return returnVal;
		}// InitialVacuumCompleted

		/// <summary>
		/// This method prepares the database for the vacuum operation by initializing and intiating a transaction with
		/// the engine to create the N.dbf file. The N.dbf file is the "new" database file but it has the added benefit 
		/// of being totaly optimized after completing the VacuumFinal method. Must call Init() before using this method.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void VacuumPrep ()
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.VacuumPrep ( );
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.VacuumPrep exception: "+e.Message);
				ReInitialize ();
			}
		}// VacuumPrep


		/// <summary>
		/// This method performs the second step in the vacuum operation. It copies the N.dbf file to the T.dbf file,
		/// which is the one used by SQL OLE DB to access the database. It is important to call the Term() method
		/// on this and ALL connections, because the engine will not release the file and will therefore error
		/// out when vacuumprep is called a second time. Call the method
		/// VacuumPrep again and then Init to activate the database for file overwrite.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void VacuumFinal ()
		{
			InstanceSwitcher ();
			try
			{
				_ImageManagerClass.VacuumFinal();
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager VacuumFinal() exception: "+e.Message);
				ReInitialize ();
			}
		}// VacuumFinal


		/// <summary>
		/// Method to test to see if an image is a duplicate image or not.
		/// </summary>
		/// <param name="imageID"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static bool IsDuplicate (int imageID)
		{
			// ID 0 means no catalog entry, which is reported as not a duplicate.
			if (imageID == 0)
			{
				return false;
			} // original files are always not a duplicate file..

			try
			{

				// A null from a failed GetImageData throws on the cast and is reported as not a
				// duplicate through the catch.
				RelationShipTypes type = (RelationShipTypes)(GetImageData (ImageTagRead.OriginalState , imageID));
				if (type == RelationShipTypes.Duplicate)
				{
					return true;
				} // we have a duplicate...

				return false;
			}// try
			catch (Exception e)
			{
				if (ErrorLog)
				{
					Trace.WriteLine ("isDuplicate: " + e.Message);
				}// tracing is on
				ReInitialize ();
				return false;
			}//catch
		} // isDupe()


		/// <summary>
		/// Method to determine if an image is actually a photographic original.
		/// </summary>
		/// <param name="imageID"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static bool IsPhotographicOriginal (int imageID)
		{
			// ID 0 counts as a photographic original. This includes paths GetImageID could not
			// resolve, so unknown files are handled as originals.
			if (imageID == 0)
			{
				return true;
			} // bad imageID specified.

			try
			{

				object retVal = GetImageData (ImageTagRead.PhotographicOriginal , imageID );
				short val = (short)retVal;
				// The engine stores the flag as a short, where only 1 means original.
				return (1 == val) ? true : false;
			}// try
			catch (Exception e)
			{
				if (ErrorLog)
				{
					Trace.WriteLine ("isOriginal: " + e.Message);
				}// tracing is on
				ReInitialize ();
				return false;
			}//catch
		} // IsPhotographicOriginal()

		/// <summary>
		/// Writes 1 or 0 as a short to match what IsPhotographicOriginal reads back. This goes
		/// through SetImageData, so no pre-EXIF event or caption write applies.
		/// </summary>
		public static void MarkAsPhotographicOriginal (int imageID , bool photographicOriginal)
		{
			if (photographicOriginal)
			{
				SetImageData (ImageTagModify.PhotographicOriginal , imageID , (short)1);
			}
			else
			{
				SetImageData (ImageTagModify.PhotographicOriginal , imageID , (short)0);
			}
		}// MarkAsPhotographicOriginal


		/// <summary>
		/// Method to determine if an image is actually a photographic original.
		/// </summary>
		/// <param name="fileNamePath"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static bool IsPhotographicOriginal (string fileNamePath)
		{
			int imageID = GetImageID (fileNamePath);
			return IsPhotographicOriginal (imageID);
		} // IsPhotographicOriginal()


		/// <summary>
		/// Method to determine if any of the images is photographic originals in a given asset list.
		/// </summary>
		/// <param name="cueAssetList"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static bool IsPhotographicOriginalInCUEAssetList (IXVEVO.CUE.Gallery.Asset.AssetList cueAssetList)
		{
			if (cueAssetList == null)
			{
				return false;
			}// no list supplied, return false - no M.Y. images being printed...
			for (int cnt = 0 ; cnt < cueAssetList.Count ; cnt ++ )
			{
				// Each asset is looked up by path, one engine call per asset. The loop stops at
				// the first original found.
				if (IsPhotographicOriginal (cueAssetList[cnt].PathName ))
				{
					return true;
				}// if this is an original..
			} // iterate over list..
			return false;
		}// IsPhotographicOriginalInCUEAssetList

		/// <summary>
		/// Method to release a reference on the image manager class.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void Release ()
		{
			if (_ImageManagerClass == null)
			{
				if (_DetailedLog)
				{
					Trace.WriteLine ("ImageManager.Release: ImageManager instance is null.");
				} 
				return;
			}// if the class reference is null, get out of here.
			int count = 0;
			try
			{
				// ReleaseComObject decrements the wrapper's reference count and returns the
				// remaining count. The field is not cleared here, so callers such as TermRelease
				// null it themselves.
				count = Marshal.ReleaseComObject (_ImageManagerClass);
				if (_DetailedLog)
				{
					Trace.WriteLine ("ImageManager.Release: count is: "+count);
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.Release: Releasing COM object (decrementing the .NET RCW) fails. Message: "+e.Message);
			} //catch
		}


		#region OVERLOADS OF PUBLIC METHODS

		/// <summary>
		/// This method actually deletes the images from the catalog and from the view.
		/// You don't need to go and delete images manually after calling this method
		/// </summary>
		/// <param name="imageIDs"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void DeleteImages (int [] imageIDs)
		{
			// Null or empty input returns before any COM call.
			if ( (imageIDs == null) || (imageIDs.Length == 0) )
			{
				return;
			} // if there are no images to delete..
			try
			{
				_ImageManagerClass.DeleteImages (imageIDs);
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.DeleteImages: Deleting images failed. Message: "+e.Message);
				ReInitialize ();
			}
		} // DeleteImages()


		/// <summary>
		/// This method actually deletes the image from the catalog and from the view.
		/// You don't need to go and delete image manually after calling this method.
		/// </summary>
		/// <param name="fileNamePath"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static int DeleteImage (string fileNamePath)
		{
			int imageID = GetImageID (fileNamePath);
			return DeleteImage (imageID);
		}// DeleteImage

		/// <summary>
		/// This method actually deletes the image from the catalog and from the view.
		/// You don't need to go and delete the image manually after calling this method.
		/// </summary>
		/// <param name="imageID"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static int DeleteImage (int imageID)
		{
			// ID 0 is returned unchanged without calling the engine. Both 0 return values mean
			// nothing was deleted.
			if (imageID == 0)
			{
				return imageID;
			}
			int [] imageIDs = new int [1];
			imageIDs [0] = imageID;
			try
			{
				_ImageManagerClass.DeleteImages (imageIDs);
				return imageID;
			}
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.DeleteImage: Deleting one image failed. ImageID is: "+imageID+" Message: "+e.Message);
				ReInitialize ();
				return 0;
			}
		}// DeleteImage


		/// <summary>
		/// This method actually deletes the images with given imageIDs from the catalog but doesnt delete from the view.
		/// Used with ImageReference.DeleteImageReference so gracefully handle file delete failure.
		/// </summary>
		/// <param name="imageIDs"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void DeleteCatalogImages (int [] imageIDs)
		{
			// Unlike DeleteImages, null input is not filtered here and goes straight to the
			// engine.
			try
			{
				_ImageManagerClass.DeleteCatalogImages (imageIDs);
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.DeleteCatalogImages: Exception thrown."+e.Message);
				ReInitialize ();
			}
		}// DeleteCatalogImages()

		/// <summary>
		/// ImageDescriptionList creates a list that can be used for creating images in the Image Manager catalog.
		/// Call this method first, then the required ImageTagModify methods to build the list, then call CreateImagesFromLists.
		/// ImageTagModify.Pathname, ImageTagModify.FileSize, and ImageTagModify.FileModTime are the only required list.
		/// The lists must be parallel and only contain properly formatted values.
		/// (ex. For two images to be added the Pathname list would be {"D:PicOne.jpg" , "D:PicTwo.jpg"}, 
		/// the FileSize list would be {111 , 222}, the FileModTime list would be {"3/1/2004 9:30:00 AM" , "3/1/2004 9:30:01 AM"}.  
		/// (NOTE: the unique part of the times "9:30:00 , 9:30:01" can be actually anything, wanted to clarify that).
		/// </summary>
		/// <param name="descriptionListTag"></param>
		/// <param name="list"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static bool ImageDescriptionList (ImageTagModify descriptionListTag , object list)
		{
			// Returns false on failure. CreateImages stops at the first list that fails.
			try
			{
				_ImageManagerClass.ImageDescriptionList ((short) descriptionListTag , list);
				return true;
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.ImageDescriptionList: failed. List being passed in is of type: "+(list == null ? "null" : list.GetType().ToString())+" Message: "+e.Message);
				ReInitialize ();
				return false;
			}
		}// ImageDescriptionList()


		/// <summary>
		/// CreateImagesFromLists uses the lists built using ImageTagModify to create images in the Image Manager catalog.
		/// The return value is equal to the number of images added.  
		/// If returnIDsAfterCreation == true ImageManager will supply an array of image ids that represents the ids of the images that were added to the catalog.
		/// </summary>
		/// <param name="returnIDsAfterCreation"></param>
		/// <param name="imageIDs"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static bool CreateImagesFromLists (bool returnIDsAfterCreation , out int[] imageIDs)
		{
			try
			{
				object idList = null;
				// The engine takes 1 to mean return the created IDs and 0 for none.
				short returnType = returnIDsAfterCreation ? (short)1 : (short)0;
				int length = _ImageManagerClass.CreateImagesFromLists ( returnType , out idList );

				if (returnIDsAfterCreation)
				{
					if (idList == null)
					{
						imageIDs = null;
						return false;
					}// if we received no list, and we requested the ids be returned.

					imageIDs = (int[])idList;

					// A negative count means the engine failed, even when an ID list came back.
					if (length < 0)
					{
						return false;
					}// if there was a failure - length doesn't match up with returnIDsAfterCreation
					// The created count must equal the number of returned IDs. Otherwise the list
					// cannot be matched to the input paths.
					if (length != imageIDs.Length)
					{
						if (ErrorLog)
						{
							Trace.WriteLine ("ImageManagerClass.CreateImagesFromLists: Number of IDs returned is not the same as the length of ID array returned. Error expecting equal values.");
						}// if tracing is on.
						return false;
					}// if a problem.

					// if we get here, the values are equal - return success.
					return true;
				}// if ids are being passed back..

				imageIDs = null;
				return true;
			}
			catch(Exception e)
			{
				Trace.WriteLine ("ImageManager.ImageDescriptionList: failed - Exception thrown. Message: "+e.Message);
				ReInitialize ();
				imageIDs = null;
				return false;
			}
		}// CreateImagesFromLists()


		/// <summary>
		/// CreateImages takes in three lists to create a number of images within the catalog.  The two ways to look at it are:
		/// the first:
		/// 1)  Call ImageDescriptionList with a null parameter.  This will prepare the ImageManager to hold new lists.
		/// 2) Call ImageDescriptionList with an ImageTagModify.Pathname (that's a enum constant) and the first list (someone's version of the list is the List property of image descriptions)
		/// 3) Do steps 1 and 2 for the size and date times.
		/// 4) Call CreateImagesFromLists.
		/// OR just call this method and save the hassles.  Difference is that this one returns the image ids of the id's that it created.
		/// </summary>
		/// <param name="returnIDs"></param>
		/// <param name="pathNameList"></param>
		/// <param name="fileSizeList"></param>
		/// <param name="dateList"></param>
		/// <param name="imageIDs"></param>
		/// <returns></returns>
		public static bool CreateImages (bool returnIDs , string[] pathNameList , int[] fileSizeList , System.DateTime [] dateList , out int[] imageIDs)
		{

			bool retVal = true;
			// A None tag with null resets the engine's pending description lists. This must come
			// first so that lists from an earlier batch are not mixed into this one.
			retVal = ImageDescriptionList (ImageTagModify.None , null);	// prepare the tag
			if (retVal == false)
			{
				imageIDs = null;
				return false;
			}

			// The path, size and date lists must be parallel: index i of each describes the same
			// file. For example, two paths need two sizes and two dates.
			retVal = ImageDescriptionList (ImageTagModify.Pathname , pathNameList);	// set the pathName
			if (retVal == false)
			{
				imageIDs = null;
				return false;
			}

			retVal = ImageDescriptionList (ImageTagModify.FileSize , fileSizeList);	// set the filesize
			if (retVal == false)
			{
				imageIDs = null;
				return false;
			}

			retVal = ImageDescriptionList (ImageTagModify.FileModTime , dateList);	// set the datetime list
			if (retVal == false)
			{
				imageIDs = null;
				return false;
			}

			//ok, all values are passed in, let's invoke the ImageManager class's methid to create a bundle of images
			retVal = CreateImagesFromLists (returnIDs , out imageIDs );
			if (ErrorLog)
			{
				if (retVal)
				{
					//success condition...
					if (imageIDs == null)
					{
						if (returnIDs)
						{
							Trace.WriteLine ("ImageManager.CreateImages: imageIDs array returned by ImageManager.CreateImagesFromLists is null even though the API is indicated to return IDs.");
						}// if we get a null array of image ids and we were supposed to get the id array back from ImageManager...
					}// if null imageids
				} // if images were created more or less successfully (eg valid images created..).
				else
				{
					//failure condition...
					Trace.WriteLine ("ImageManager.CreateImages: Calling ImageManager.CreateImagesFromLists was not successful.");
				}// images are not created..
			}// if doing an error log
			return retVal;
		}// CreateImages()

		/// <summary>
		/// A overload - this one takes in only three parameters and returns the ID of the id of the image being created. You don't get to call 
		/// repetitively in a loop AND you also don't get to specify if ImageManager is to return the id of the image created back to you. 
		/// It does specify this parameter as being true, so the api.createImages sets the returnIDs value to true and then ... 
		/// </summary>
		/// <param name="pathName"></param>
		/// <param name="fileSize"></param>
		/// <param name="date"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static int CreateImage (string pathName, int fileSize, System.DateTime date)
		{

			String[] pathNameList = new string [1];
			Int32[]	fileSizeList = new Int32 [1];
			DateTime[] dateList = new DateTime [1];
			int[] imageID = new Int32[1];

			pathNameList[0] = pathName;
			fileSizeList[0] = fileSize;
			dateList[0] = date;

			// The result flag is not checked. Success is judged only by whether an ID array came
			// back.
			CreateImages (true , pathNameList , fileSizeList , dateList , out imageID);

			// A null or empty array covers a failed creation, IDs not being returned and no image
			// being created. Each way the result is 0.
			if (imageID == null || imageID.Length == 0)
			{
				return 0;
			}

			return imageID [0];
		}// CreateImage()


		/// <summary>
		/// CreateImages takes in three lists to create a number of images within the catalog.  The two ways to look at it are:
		/// the first:
		/// 1)  Call ImageDescriptionList with a null parameter.  This will prepare the ImageManager to hold new lists.
		/// 2) Call ImageDescriptionList with an ImageTagModify.Pathname (that's a enum constant) and the first list (someone's version of the list is the List property of image descriptions)
		/// 3) Do steps 1 and 2 for the size and date times.
		/// 4) Call CreateImagesFromLists.
		/// OR just call this method and save the hassles.  This one does not return the image ids.
		/// </summary>
		/// <param name="pathNameList"></param>
		/// <param name="fileSizeList"></param>
		/// <param name="dateList"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static bool CreateImages (string[] pathNameList , int[] fileSizeList , System.DateTime [] dateList)
		{
			int [] tmp;
			// No IDs are requested (returnIDs is false).
			bool retVal = CreateImages (false , pathNameList , fileSizeList , dateList , out tmp );
			if (! retVal)
			{
				if (ErrorLog)
				{
					Trace.WriteLine ("ImageManager.CreateImages: failed.  Not able to create images from list");
				}// if we need to trace  the failure
			}// if not successful
			return retVal;
		}// CreateImages


		/// <summary>
		/// Builds a single catalog entry from a fixed path, size and date, and traces the resulting
		/// ID.
		/// </summary>
		public static void TestCreateImage ()
		{
			String path1		= @"d:\local2003\test5.jpg";
			Int32 size1			= 1234;
			DateTime date1		= new System.DateTime (2003,10,14);

			System.IO.FileInfo fInfo;
			fInfo = new System.IO.FileInfo(path1);

			int id = ImageManager.CreateImage (fInfo.FullName, size1, date1);

			
			System.Diagnostics.Trace.WriteLine (@"ImageID for file: " + path1 + @" is " + id);
		}// test image creation
		#endregion

		/// <summary>
		/// Method to move a folder in the cataloging engine using the cataloging API.
		/// </summary>
		/// <param name="oldFolderName"></param>
		/// <param name="newFolderName"></param>
		[MethodImpl (MethodImplOptions.Synchronized)]
		public static void MoveFolder (string oldFolderName , string newFolderName)
		{
			try	
			{
				// The engine is only told about the move once the new folder exists on disk.
				// Otherwise the call is traced and skipped.
				if (false == Directory.Exists (newFolderName) )
				{
					if (ErrorLog)
					{
						Trace.WriteLine ("ImageManager.MoveFolder: Failed to rename a folder: "+oldFolderName+" to a new invalid folder name: "+newFolderName+" New folder does not appear to exist.");
					}
				}
				else if (Directory.Exists (newFolderName))
				{
					_ImageManagerClass.MoveFolder (oldFolderName , newFolderName);
				} // a moved folder exists
			} //try
			catch (Exception e)
			{
				Trace.WriteLine ("ImageManager.MoveFolder: Exception while trying to rename folder: "+oldFolderName+" to a new name: "+newFolderName+" Message: "+e.Message);
				ReInitialize ();
			} // catch
		}// MoveFolder()

	}// Class ImageManager

}// IXVEVO.CUE.Gallery.ImageManager
