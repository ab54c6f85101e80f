/*
 * Adapts the shared print component to photo printing by forwarding each tray event to a
 * PhotoPrintWorkArea. Each event override runs the base handler first, then casts WorkAreaObj to
 * PhotoPrintWorkArea and calls the method of the same name on it, so the photo panel learns of a
 * change only after the base component has handled it. The constructor gets the photo print state
 * object and registers it with PrintTab under a fixed key. Initialize creates the work area that
 * the overrides cast and use. Every method brackets its work with enter and exit trace messages,
 * and the exit message is written in a finally block.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.PrintTab;
using IXVEVO.CUE.Printing.Apps.BasePrintComponent;
using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;

namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class PhotoPrintComponent : PrintComponentBase
    {
        #region Members

        /// <summary>
        /// Class tag passed to PhotoPrintTrace.TraceMsg so trace lines read as
        /// [PhotoPrintComponent.Method].
        /// </summary>
        private const string CLASSNAME = "PhotoPrintComponent";

        public static readonly string STICKY_XML_FILENAME = "hpqprnsettings.photoprint.xml";
        public static readonly string PHOTO_PRINT_STATE_DATA_FILENAME = "PhotoPrintStateData.dat";
        /// <summary>
        /// Key under which the constructor registers _PhotoPrintState with PrintTab.SetPrintState.
        /// </summary>
        public static readonly string PHOTO_PRINT_KEY_TAG = "photoprintstate";

        /// <summary>
        /// Starts as null and is filled in the constructor from
        /// PhotoPrintStateData.PrintStateInstance.
        /// </summary>
        PhotoPrintStateData _PhotoPrintState = null;

        #endregion

        #region "Events"

        ///
        /// A new asset has been added to the tray.  Pass it along to the custom Panel object
        ///
        protected override void AddTrayAsset(IXVEVO.CUE.Gallery.Asset.AssetBase asset, int index)
        {
            PhotoPrintWorkArea oArea = null;
            string strMethodName = string.Empty;
            string strTmp = string.Empty;

            // The try/finally writes the exit trace both on a normal return and when the base call
            // or the work area throws, so every enter line has a matching exit line.
            try
            {
                // The name is assigned inside the try so the finally block reports it. If an
                // exception came before this line, the exit trace would carry an empty name.
                strMethodName = "AddTrayAsset";
                strTmp = string.Format("{0} entered", strMethodName);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, strMethodName, strTmp);

                // The base handler runs before the work area is told, so the work area sees the
                // asset only after the base component has processed it.
                base.AddTrayAsset(asset, index);
                // This is a hard cast. It throws InvalidCastException if WorkAreaObj is some other
                // work area type, and a null WorkAreaObj leads to NullReferenceException on the
                // next line. Initialize is where it is set to a PhotoPrintWorkArea.
                oArea = (PhotoPrintWorkArea)WorkAreaObj;

                oArea.AddTrayAsset(asset, index);
            }
            finally
            {
                strTmp = string.Format("{0} exited", strMethodName);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, strMethodName, strTmp);
            }
        }

        ///
        /// All the assets have been removed from the Tray
        ///
        protected override void AllAssetsRemoved()
        {
            PhotoPrintWorkArea oArea = null;
            string strMethodName = string.Empty;
            string strTmp = string.Empty;

            try
            {
                strMethodName = "AllAssetsRemoved";
                strTmp = string.Format("{0} entered", strMethodName);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, strMethodName, strTmp);

                // Same order as the other events: base first, then the photo work area.
                base.AllAssetsRemoved();
                oArea = (PhotoPrintWorkArea)WorkAreaObj;

                oArea.AllAssetsRemoved();
            }
            finally
            {
                strTmp = string.Format("{0} exited", strMethodName);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, strMethodName, strTmp);
            }
        }

        ///
        /// Some of the tray assets have changed their timestamps, but the tray
        /// has not been reloaded.
        ///
        protected override void ItemsChangedDates()
        {
            PhotoPrintWorkArea oArea = null;
            string strMethodName = string.Empty;
            string strTmp = string.Empty;

            try
            {
                strMethodName = "ItemsChangedDates";
                strTmp = string.Format("{0} entered", strMethodName);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, strMethodName, strTmp);

                // Only timestamps changed, so the work area is told to refresh dates rather than
                // reload the tray.
                base.ItemsChangedDates();
                oArea = (PhotoPrintWorkArea)WorkAreaObj;

                oArea.ItemsChangedDates();
            }
            finally
            {
                strTmp = string.Format("{0} exited", strMethodName);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, strMethodName, strTmp);
            }
        }

        ///
        /// Some of the tray assets have been renamed
        ///
        protected override void ItemsRenamed()
        {
            PhotoPrintWorkArea oArea = null;
            string strMethodName = string.Empty;
            string strTmp = string.Empty;

            try
            {
                strMethodName = "ItemsRenamed";
                strTmp = string.Format("{0} entered", strMethodName);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, strMethodName, strTmp);

                // Base rename handling precedes the work area's update, as in the other forwarded
                // events.
                base.ItemsRenamed();
                oArea = (PhotoPrintWorkArea)WorkAreaObj;

                oArea.ItemsRenamed();
            }
            finally
            {
                strTmp = string.Format("{0} exited", strMethodName);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, strMethodName, strTmp);
            }
        }

        ///
        /// Tray passed down from product tab, using Print Tray object
        ///
        protected override void ProcessTrayAssets(PrintFrameworkInterfaces.PrintTray theTray)
        {
            string strMethodName = string.Empty;
            string strTmp = string.Empty;

            try
            {
                // The suffix separates this overload from the IPrintFxTray overload in the trace
                // output.
                strMethodName = "ProcessTrayAssets ... Print Tray signature";
                strTmp = string.Format("{0} entered", strMethodName);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, strMethodName, strTmp);

                // The base handler sees the tray before the photo panel builds its image
                // collection from it.
                base.ProcessTrayAssets(theTray);

                ((PhotoPrintWorkArea)WorkAreaObj).FullPanelUserCtrl.PhotoPrint.PopulateAllImagesCollection(theTray);
                // The tray is kept in _PrintTray. The photo user control is early-initialized only
                // after the image collection has been filled from the same tray.
                _PrintTray = theTray;

                ((PhotoPrintWorkArea)WorkAreaObj).FullPanelUserCtrl.PhotoPrintUserCtrl.EarlyInitialize();
            }
            finally
            {
                strTmp = string.Format("{0} exited", strMethodName);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, strMethodName, strTmp);
            }
        }

        ///
        /// Tray passed down from product tab, using Print Framework Tray
        ///
        protected override void ProcessTrayAssets(IPrintFxTray tray)
        {
            string strMethodName = string.Empty;
            string strTmp = string.Empty;

            try
            {
                // The suffix separates this overload from the PrintTray overload in the trace
                // output.
                strMethodName = "ProcessTrayAssets ... Print Framework Tray signature";
                strTmp = string.Format("{0} entered", strMethodName);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, strMethodName, strTmp);

                base.ProcessTrayAssets(tray);

                ((PhotoPrintWorkArea)WorkAreaObj).FullPanelUserCtrl.PhotoPrint.PopulateAllImagesCollection(tray);
                // This overload stores the tray on the work area's PrintFrameworkTray instead of
                // _PrintTray. Crop settings are then derived from the images that were just
                // loaded, so they must follow PopulateAllImagesCollection.
                WorkAreaObj.PrintFrameworkTray = tray;

                ((PhotoPrintWorkArea)WorkAreaObj).FullPanelUserCtrl.SetCropSettingsBasedOnImages();
            }
            finally
            {
                strTmp = string.Format("{0} exited", strMethodName);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, strMethodName, strTmp);
            }
        }

        ///
        /// Remove an asset from tray - pass it along to the custom panel object
        ///
        protected override void RemoveTrayAsset(IXVEVO.CUE.Gallery.Asset.AssetBase asset, int index)
        {
            PhotoPrintWorkArea oArea = null;
            string strMethodName = string.Empty;
            string strTmp = string.Empty;

            try
            {
                strMethodName = "RemoveTrayAsset";
                strTmp = string.Format("{0} entered", strMethodName);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, strMethodName, strTmp);

                // The base handler drops the asset before the work area removes it from its panel.
                base.RemoveTrayAsset(asset, index);
                oArea = (PhotoPrintWorkArea)WorkAreaObj;

                oArea.RemoveTrayAsset(asset, index);
            }
            finally
            {
                strTmp = string.Format("{0} exited", strMethodName);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, strMethodName, strTmp);
            }
        }

        ///
        /// An asset has been selected
        ///
        protected override void SelectedTrayAsset(IXVEVO.CUE.Gallery.Asset.AssetBase asset, int index)
        {
            PhotoPrintWorkArea oArea = null;
            string strMethodName = string.Empty;
            string strTmp = string.Empty;

            try
            {
                strMethodName = "SelectedTrayAsset";
                strTmp = string.Format("{0} entered", strMethodName);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, strMethodName, strTmp);

                // Selection goes to the base handler first, then to the photo work area with the
                // same asset and index.
                base.SelectedTrayAsset(asset, index);
                oArea = (PhotoPrintWorkArea)WorkAreaObj;

                oArea.SelectedTrayAsset(asset, index);
            }
            finally
            {
                strTmp = string.Format("{0} exited", strMethodName);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, strMethodName, strTmp);
            }
        }

        #endregion

        #region Methods

        ///
        /// Default constructor for PhotoPrintComponent
        ///
        public PhotoPrintComponent()
        {
            string strMethodName = string.Empty;
            string strTmp = string.Empty;

            try
            {
                strMethodName = String.Format("{0} entered", "PhotoPrintComponent Ctor");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, "PhotoPrintComponent Ctor", strMethodName);

                // The field initializer leaves _PhotoPrintState null, so on every construction
                // this branch runs and fetches the state from PrintStateInstance.
                if (_PhotoPrintState == null)
                {
                    _PhotoPrintState = PhotoPrintStateData.PrintStateInstance();
                }

                // If PrintStateInstance returns null, nothing is registered with PrintTab and
                // construction still succeeds.
                if (_PhotoPrintState != null)
                {
                    PrintTab.SetPrintState(PHOTO_PRINT_KEY_TAG, _PhotoPrintState);
                }
            }
            catch (Exception e)
            {
                // A failure while getting or registering state is traced through the Info switch
                // with its message. It is then rethrown, so construction fails.
                strTmp = string.Format("{0}\n{1}\n",
                    "***** EXCEPTION *****  Unable to Construct Photo Print Component!", e.Message);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                    CLASSNAME, "PhotoPrintComponent Ctor", strTmp);

                // The caught exception object is rethrown, so the caller sees the original
                // exception type and message.
                throw e;
            }
            finally
            {
                strTmp = string.Format("{0} exited", "PhotoPrintComponent Ctor");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, "PhotoPrintComponent Ctor", strTmp);

            }
        }

        ///
        /// Create new PrintWorkArea object for to hold Photo Print specific items.
        /// Make a function call to pass down information to PrintComponentBase Initialize()
        ///
        public override void Initialize()
        {
            string strMethodName = string.Empty;
            string strTmp = string.Empty;

            try
            {
                strMethodName = String.Format("{0} entered", "Initialize");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, "Initialize", strMethodName);

                #region Early Exists

                // Initialize can be called more than once. Every call after the first returns
                // here, and the finally block still writes the exit trace.
                if (_IsInitialized)
                {
                    return;
                }

                #endregion
                
                // The flag is set before the work area is built. If construction or initialization
                // below throws, later calls still return early and do not retry.
                _IsInitialized = true;

                // Creating a PhotoPrintWorkArea here is what makes the casts in the event
                // overrides valid.
                WorkAreaObj = new PhotoPrintWorkArea();

                // Set the Component-specific information.  WorkArea is set to PhotoPrintWorkArea
                WorkAreaObj.BasePrintComponentResources = BasePrintComponentResources;

                // The work area gets the component's resources before its own Initialize runs, so
                // that initialization can draw on them.
                WorkAreaObj.Initialize();
            }
            finally
            {
                strTmp = string.Format("{0} exited", "Initialize");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, "Initialize", strTmp);
            }
        }

        #endregion
    }
}
