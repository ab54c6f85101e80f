/*
 * Loads and saves the photo-print settings, currently one flag that controls a warning for
 * unsupported paper sizes, and holds a four-slot cache of page data keyed by package choice.
 * PrintStateInstance creates one shared PhotoPrintStateData on first use by reading an XML file
 * from the user's local application data folder with DataContractSerializer, falling back to
 * defaults if the file is absent or unreadable. SaveData writes that shared instance back to the
 * same file. PhotoPageCache holds an array of PhotoPageCacheData, and GetPhotoPageCacheIndex maps
 * a PackageSelectionOption to the slot used for it.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using IXVEVO.CUE.Gallery.PrintTab;
using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Utilities;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;
using Project = IXVEVO.CUE.Gallery.Projects.Project;

namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
    [Serializable]
    public class PhotoPrintStateData : IPrintState
    {
        /// <summary>
        /// Shared instance returned by PrintStateInstance; it stays null until that method first
        /// runs, and SerializeState always writes this field rather than the instance it is called
        /// on.
        /// </summary>
        private static PhotoPrintStateData _PhotoPrintStateData;

        //   ------- "DisplayWarning.UnSupportedPaperSize" --------
        private bool _ShowDialogsFlag_UnSupportedPaperSize;
        /// <summary>
        /// Defaults to true for a new instance; a loaded instance takes whatever value was stored
        /// in the state file.
        /// </summary>
        public bool ShowDialogsFlag_UnSupportedPaperSize
        {
            get { return _ShowDialogsFlag_UnSupportedPaperSize; }
            set { _ShowDialogsFlag_UnSupportedPaperSize = value; }
        }


        /// <summary>
        /// DataContractSerializer does not run this constructor when it reads an object, so the
        /// true default only applies when no usable state file exists.
        /// </summary>
        protected PhotoPrintStateData()
        {
            _ShowDialogsFlag_UnSupportedPaperSize = true;
        }

        //Method to deserialize from the state file or create a new instance
        public static PhotoPrintStateData PrintStateInstance()
        {
            // The second null check inside the lock matters because another thread may have loaded
            // the state between the first check and taking the lock; without it the file could be
            // read twice and one instance replaced.
            if (_PhotoPrintStateData == null)
                lock (typeof(PhotoPrintStateData))
                    if (_PhotoPrintStateData == null)//some one else could be done this!
                        _PhotoPrintStateData = DeserializeState();
            return _PhotoPrintStateData;
        }
        /// <summary>
        /// Shallow copy: the only instance field is a bool, so the copy's flag changes
        /// independently, but saving through the copy still writes the shared instance.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }


        /// <summary>
        /// This method Serializes the current PhotoPrintStateData set, so that it is 
        /// Persisted to a file.
        /// </summary>
        public override void SaveData()
        {
            SerializeState();
        }

        //Method to serialize the state and save in the state file
        private void SerializeState()
        {
            // Ticks are 100 ns units, so dividing the elapsed ticks by 10000 gives milliseconds;
            // for example 250000 ticks is reported as 25ms.
            long startTime = DateTime.Now.Ticks;
            //__________________ Open a write stream to the state file __________________
            Stream WStream = null;

            ContextManager contextMgr = new ContextManager();
            string strPath = contextMgr.GetPath(MacroStrings.UserLocalAppDataDir);
            String filepath = Path.Combine(strPath, PhotoPrintComponent.PHOTO_PRINT_STATE_DATA_FILENAME);

            // The old file is deleted outside the try, so a failure here propagates to the caller.
            // Once it is gone, a failed write leaves no file or a partial one, and the next load
            // falls back to default values.
            if (File.Exists(filepath))
                File.Delete(filepath);
            // Every exception from creating the serializer, opening the stream or writing is
            // swallowed, so the caller is never told the save failed.
            try
            {
                XmlObjectSerializer formatter = new DataContractSerializer(typeof(PhotoPrintStateData));

                // FileMode.Create with FileShare.None truncates any file and blocks other readers
                // or writers while the write is in progress.
                WStream = new FileStream(filepath, FileMode.Create, FileAccess.Write, FileShare.None);
                //write the info 
                formatter.WriteObject(WStream, _PhotoPrintStateData);
            }
            catch
            {
            }
            // Closing happens after the try rather than in a finally; this is still reached
            // because the catch swallows everything thrown inside the try.
            if (WStream != null)
            {
                WStream.Close();
                WStream = null;
            }

            // The timing line is written only when performance tracing is on; otherwise the start
            // time is measured and discarded.
            if (Tracing.GetTrace().Performance)
                System.Diagnostics.Trace.WriteLine("Print: write state: " + ((DateTime.Now.Ticks - startTime)/10000) + "ms");
        }

        /// <summary>
        /// Never returns null: it gives the stored state when the file reads cleanly and a default
        /// instance when the file is missing or cannot be read or cast.
        /// </summary>
        private static PhotoPrintStateData DeserializeState()
        {
            PhotoPrintStateData iPhotoPrintState;
            Stream RStream = null;

            long startTime = DateTime.Now.Ticks;
            ContextManager contextMgr = new ContextManager();
            string stratupPath = contextMgr.GetPath(MacroStrings.UserLocalAppDataDir);

            String filepath = Path.Combine(stratupPath, PhotoPrintComponent.PHOTO_PRINT_STATE_DATA_FILENAME);

            if (File.Exists(filepath))
            {
                try
                {
                    XmlObjectSerializer formatter = new DataContractSerializer(typeof(PhotoPrintStateData));
                    //Open the state file read the data and populate the state
                    RStream = new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    // The cast throws if the file holds a different root type; that case is
                    // handled by the same catch as a read failure.
                    iPhotoPrintState = (PhotoPrintStateData) formatter.ReadObject(RStream);
                }
                catch
                {
                    // Any failure, including a corrupt or partial file, silently yields a default
                    // instance with the warning flag set to true.
                    iPhotoPrintState = new PhotoPrintStateData();
                }
            }
            else
            {
                //State file not found create a new instance
                iPhotoPrintState = new PhotoPrintStateData();
            }

            //Close the file
            if (RStream != null)
            {
                RStream.Close();
                RStream = null;
            }

            // Elapsed milliseconds use the same ticks-to-ms division as in SerializeState.
            if (Tracing.GetTrace().Performance)
                System.Diagnostics.Trace.WriteLine("Print: write state: " + ((DateTime.Now.Ticks - startTime)/10000) + "ms");

            return iPhotoPrintState;
        }
    } //end of class PhotoPrintStateData

    /// <summary>
    /// Hidden from COM and given no generated class interface, so COM clients cannot reach it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class PhotoPageCache
    {
        //*************************************************************************************
        //*    DataMembers
        //*************************************************************************************
        private const string CLASSNAME = "PhotoPageCache";
        //**********************************************************************
        private PhotoPageCacheData[] _PhotoPageCacheArray;

        /// <summary>
        /// Public and writable, but it is read only when the constructor sizes the array, so a
        /// later change does not resize existing caches; GetPhotoPageCacheIndex only returns 0 to
        /// 3.
        /// </summary>
        public static int NUM_TEMPLATE_OPTIONS = 4;
        public PhotoPageCacheData[] PhotoPageCacheArray { get { return _PhotoPageCacheArray; } }


        //*************************************************************************************
        //*    Constructors/Deconstructors
        //*************************************************************************************
        public PhotoPageCache()
        {
            string strMsg = String.Empty;

            // The try/finally makes sure the exit trace is logged even if building the array
            // throws.
            try
            {
                strMsg = String.Format("{0} entered",
                                       "PhotoPageCache Ctor");
                PhotoPrintTrace.TraceMsg
                    (
                        Tracing.GetTrace().Enter,
                        CLASSNAME,
                        "PhotoPageCache Ctor",
                        strMsg
                    );

                //*** Construct Index Page Cache Array Object.
                strMsg = "Construct Index Page Cache Array Object.";
                PhotoPrintTrace.TraceMsg
                    (
                        Tracing.GetTrace().Info,
                        CLASSNAME,
                        "PhotoPageCache Ctor",
                        strMsg
                    );
                // Every slot starts empty, and nothing in this class fills it; callers store
                // PhotoPageCacheData through PhotoPageCacheArray.
                _PhotoPageCacheArray = new PhotoPageCacheData[NUM_TEMPLATE_OPTIONS];

                //*** go through array and make them all null
                for (int i = 0; i < NUM_TEMPLATE_OPTIONS; ++i)
                {
                    _PhotoPageCacheArray[i] = null;
                }

            } //END: try
            finally
            {
                strMsg = String.Format("{0} exited",
                                       "PhotoPageCache Ctor");
                PhotoPrintTrace.TraceMsg
                    (
                        Tracing.GetTrace().Exit,
                        CLASSNAME,
                        "PhotoPageCache Ctor",
                        strMsg
                    );
            } //END: finally
        } //END: Public PhotoPageCache() [Constructor]

        /// <summary>
        /// Maps PACKAGE_1 to PACKAGE_4 onto slots 0 to 3; for example PACKAGE_3 gives 2. Any other
        /// value is logged as an error and gives 0, so callers never get an exception and must not
        /// treat 0 as proof of PACKAGE_1.
        /// </summary>
        public static int GetPhotoPageCacheIndex(PackageSelectionOption package)
        {
            const string METHODNAME = "GetIndexPageCacheIndex";
            const string CLASSNAME = "PhotoPageCache";
            string strMsg = String.Empty;
            // Starts at 0 so that the fallback path returns slot 0 without assigning it again.
            int returnIndex = 0;

            try
            {
                strMsg = String.Format("{0} entered",
                                       METHODNAME);
                PhotoPrintTrace.TraceMsg
                    (
                        Tracing.GetTrace().Enter,
                        CLASSNAME,
                        METHODNAME,
                        strMsg
                    );


                switch (package)
                {
                    case PackageSelectionOption.PACKAGE_1:
                        returnIndex = 0;
                        break;
                    case PackageSelectionOption.PACKAGE_2:
                        returnIndex = 1;
                        break;
                    case PackageSelectionOption.PACKAGE_3:
                        returnIndex = 2;
                        break;
                    case PackageSelectionOption.PACKAGE_4:
                        returnIndex = 3;
                        break;
                    default:
                        // This throw is caught by the method's own catch just below, so it only
                        // causes the error trace and the fallback to slot 0.
                        strMsg = String.Format("Unrecognized PackageSelectionOption value encountered.");
                        throw new ArgumentException(strMsg);
                } //ENDSWITCH
            } //END: try
            catch (ArgumentException exception)
            {
                // The message names the Letter paper type as the default, but what the method
                // returns is slot index 0.
                strMsg = String.Format("***** ERROR ***** {0}\n Using {1} as Default!",
                                       exception.Message,
                                       PaperTypes.Letter.ToString());
                PhotoPrintTrace.TraceMsg
                    (
                        Tracing.GetTrace().Exception,
                        CLASSNAME,
                        METHODNAME,
                        strMsg
                    );
            } //END: catch (ArgumentException exception)
            finally
            {
                strMsg = String.Format("{0} exited",
                                       METHODNAME);
                PhotoPrintTrace.TraceMsg
                    (
                        Tracing.GetTrace().Exit,
                        CLASSNAME,
                        METHODNAME,
                        strMsg
                    );
            } //END: finally

            // Reached on both the normal and the fallback path, since the catch handles the only
            // exception thrown inside the try.
            return returnIndex;
        } //END: GetPhotoPageCacheIndex
    }

    /// <summary>
    /// One cached page setup for a single package slot: its design surfaces, project, input XML
    /// text, paper type and package choice.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)] 
[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class PhotoPageCacheData
    {
        //*************************************************************************************
        //*    DataMembers
        //*************************************************************************************
        private const string CLASSNAME = "PhotoPageCacheData";
        //**********************************************************************
        private DesignSurfaceCollection _DesignSurfaces;
        /// <summary>
        /// Project here is the Gallery project type, through the alias in the using block.
        /// </summary>
        private Project _PhotoPrj;

        private string _InputXmlDoc;
        private PaperTypes _PaperTypesObj;
        private PackageSelectionOption _PackageSelectionOption;


        //*************************************************************************************
        //*    Properties
        //*************************************************************************************
        public DesignSurfaceCollection DesignSurfaces
        {
            get { return _DesignSurfaces; }
            set { _DesignSurfaces = value; }
        } //END: Public DesignSurfaces { Get; Set; }

        public Project PhotoPrj
        {
            get { return _PhotoPrj; }
            set { _PhotoPrj = value; }
        } //END: Public PhotoPrj { Get; Set; }

        public string InputXmlDoc
        {
            get { return _InputXmlDoc; }
            set { _InputXmlDoc = value; }
        } //END: Public InputXmlDoc { Get; Set; }

        public PaperTypes PaperTypesObj
        {
            get { return _PaperTypesObj; }
            set { _PaperTypesObj = value; }
        } //END: Public PaperTypesObj { Get; Set; }

        public PackageSelectionOption PackageSelectionOption
        {
            get { return _PackageSelectionOption; }
            set { _PackageSelectionOption = value; }
        } //END: Public PackageSelectionOption { Get; Set; }

        //*************************************************************************************
        //*    Constructors/Deconstructors
        //*************************************************************************************
        public PhotoPageCacheData()
        {
            string strMsg = String.Empty;

            try
            {
                strMsg = String.Format("{0} entered",
                                       "IndexPageCacheData Ctor");
                PhotoPrintTrace.TraceMsg
                    (
                        Tracing.GetTrace().Enter,
                        CLASSNAME,
                        "IndexPageCacheData Ctor",
                        strMsg
                    );

                // Surfaces start as an empty collection rather than null, so callers can add to it
                // right away; the project stays null until one is assigned.
                DesignSurfaces = new DesignSurfaceCollection();
                PhotoPrj = null;
                InputXmlDoc = String.Empty;
                // Paper defaults to Letter; PackageSelectionOption is not set here, so it keeps
                // the enum's zero value.
                PaperTypesObj = PaperTypes.Letter;
            } //END: try
            finally
            {
                strMsg = String.Format("{0} exited",
                                       "IndexPageCacheData Ctor");
                PhotoPrintTrace.TraceMsg
                    (
                        Tracing.GetTrace().Exit,
                        CLASSNAME,
                        "IndexPageCacheData Ctor",
                        strMsg
                    );
            } //END: finally
        } //END: Public PhotoPageCacheData() [Constructor]
    } //END: Public Class PhotoPageCacheData
} //END: namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
