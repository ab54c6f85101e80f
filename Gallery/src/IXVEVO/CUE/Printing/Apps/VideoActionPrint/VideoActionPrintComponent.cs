using System;

using System.Runtime.InteropServices;

using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;
using IXVEVO.CUE.Printing.Apps.BasePrintComponent;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Gallery.PrintTab;


namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
    /// <summary>
    /// Print component for video-frame printing. Every tray and asset callback runs the base
    /// handler first and then forwards to the VideoActionPrintWorkArea created in Initialize.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public class VideoActionPrintComponent : PrintComponentBase
    {
        #region Constants

        const string CLASSNAME = "VideoActionPrintComponent";

        public static readonly string STICKY_XML_FILENAME = "hpqprnsettings.video.xml";

        #endregion

        #region Constructor

        public VideoActionPrintComponent() : base()
        {
            string traceMsg = string.Empty;
            try
            {
                traceMsg = string.Format("{0} entered", "VideoActionPrintComponent Ctor");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "VideoActionPrintComponent Ctor",  traceMsg );

            }
            catch (Exception exp)
            {
                traceMsg = string.Format("***** EXCEPTION *****  Unable to Construct Video Action Print Component!\n{0}\n", exp.Message);
                // The message is traced at Info level and then rethrown, so a failed construction
                // still reaches the caller.
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info ,CLASSNAME  , "VideoActionPrintComponent Ctor",  traceMsg );

                throw exp;
            }
            finally
            {
                traceMsg = string.Format("{0} exited", "VideoActionPrintComponent Ctor");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "VideoActionPrintComponent Ctor", traceMsg );
            }
        }
        #endregion
        #region Overrides

        /// <summary>
        /// This virtual method is called when all the assets in the component
        /// need to be removed/deleted.
        /// </summary>
        protected override void AllAssetsRemoved()
        {
            // need to call base method
            VideoActionPrintWorkArea workAreaObj = null;
            string traceMsg = string.Empty;

            try
            {
                traceMsg = string.Format("{0} entered", "AllAssetsRemoved");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,CLASSNAME, "AllAssetsRemoved", traceMsg);

                base.AllAssetsRemoved ();
                // The cast assumes Initialize has already created a VideoActionPrintWorkArea. If
                // WorkAreaObj is null or another type, the exception is caught below and only
                // traced.
                workAreaObj = (VideoActionPrintWorkArea) this.WorkAreaObj;
                workAreaObj.AllAssetsRemoved();
            }
            catch (Exception exp)
            {
                traceMsg = string.Format(" *** Exception : Unable to Remove All Assets!\n{0}", exp.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "AllAssetsRemoved", traceMsg);
            }
            finally
            {
                traceMsg = string.Format("{0} exited", "AllAssetsRemoved");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,  "AllAssetsRemoved", traceMsg );
            }
        }

        /// <summary>
        /// This virtual method is called when the tray is about to be displayed
        /// and gives the App the opportunity to load a image if required.
        /// </summary>
        protected override void AddTrayAsset(AssetBase asset  , int index)
        {
            VideoActionPrintWorkArea workAreaObj = null;
            string traceMsg = string.Empty;

            try
            {
                traceMsg = string.Format("{0} entered", "AddTrayAsset");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "AddTrayAsset", traceMsg);

                // The base handler runs before the work area is told, so the work area sees the
                // component's updated state.
                base.AddTrayAsset (asset , index);
                workAreaObj = (VideoActionPrintWorkArea) this.WorkAreaObj;
                workAreaObj.AddTrayAsset(asset, index);
            }
            catch (Exception exp)
            {
                traceMsg = string.Format(" *** Exception : Unable to Add Asset!\n{0}", exp.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "AddTrayAsset", traceMsg);
            }
            finally
            {
                traceMsg = string.Format("{0} exited", "AddTrayAsset");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "AddTrayAsset", traceMsg);
            }
        }

        /// <summary>
        /// This virtual method is called each each time an associated Asset class
        /// has it's Update Date Property changed 
        /// </summary>
        protected override void ItemsChangedDates()
        {
            // need to call base method
            VideoActionPrintWorkArea workAreaObj = null;
            string traceMsg = string.Empty;

            try
            {
                traceMsg = string.Format("{0} entered", "ItemsChangedDates");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ItemsChangedDates", traceMsg);

                base.ItemsChangedDates ();
                workAreaObj = (VideoActionPrintWorkArea) this.WorkAreaObj;
                workAreaObj.ItemsChangedDates();
            }
            catch (Exception exp)
            {
                traceMsg = string.Format(" *** Exception : Unable to Change Items Dates!\n{0}", exp.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "ItemsChangedDates", traceMsg);
            }
            finally
            {
                traceMsg = string.Format("{0} exited", "ItemsChangedDates");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "ItemsChangedDates", traceMsg);
            }
        }

        /// <summary>
        /// This virtual method is called each each time an associated Asset class
        /// has it's Title Property changed 
        /// </summary>
        protected override void ItemsRenamed()
        {
            // need to call base method
            VideoActionPrintWorkArea workAreaObj = null;
            string traceMsg = string.Empty;

            try
            {
                traceMsg = string.Format("{0} entered", "ItemsRenamed");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ItemsRenamed", traceMsg);

                base.ItemsRenamed ();
                workAreaObj = (VideoActionPrintWorkArea) this.WorkAreaObj;
                workAreaObj.ItemsRenamed();
            }
            catch (Exception exp)
            {
                traceMsg = string.Format(" *** Exception : Unable to Rename Items!\n{0}", exp.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "ItemsRenamed", traceMsg);
            }
            finally
            {
                traceMsg = string.Format("{0} exited", "ItemsRenamed");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "ItemsRenamed", traceMsg);
            }
        }

        /// <summary>
        /// This virtual method is called when the tray is about to be displayed
        /// and gives the App the opportunity to load a image if required.
        /// </summary>
        protected override void ProcessTrayAssets(IPrintFxTray tray)
        {

            VideoActionPrintWorkArea workAreaObj = null;
            string traceMsg = string.Empty;

            try
            {
                traceMsg = string.Format("{0} entered", "ProcessTrayAssets ... Print Framework Tray signature");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ProcessTrayAssets ... Print Framework Tray signature", traceMsg);

                // Unlike the other overrides there is no catch here, so exceptions reach the
                // caller after the exit trace.
                base.ProcessTrayAssets (tray);
                workAreaObj = (VideoActionPrintWorkArea) this.WorkAreaObj;
                workAreaObj.ProcessTrayAssets(tray);
            }
            finally
            {
                traceMsg = string.Format("{0} exited", "ProcessTrayAssets ... Print Framework Tray signature");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "ProcessTrayAssets ... Print Framework Tray signature", traceMsg);
            }
        }



        /// <summary>
        /// This virtual method is called when the tray is about to be displayed 
        /// and gives the App the opportunity to load an image if required.
        /// </summary>
        protected override void ProcessTrayAssets(PrintTray theTray)
        {
            VideoActionPrintWorkArea workAreaObj = null;
            string traceMsg = string.Empty;

            try
            {
                traceMsg = string.Format("{0} entered", "ProcessTrayAssets ... Print Tray signature");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ProcessTrayAssets ... Print Tray signature", traceMsg);

                // Same forwarding as the IPrintFxTray overload. There is no catch, so exceptions
                // from the base handler or the work area still reach the caller.
                base.ProcessTrayAssets (theTray);
                workAreaObj = (VideoActionPrintWorkArea) this.WorkAreaObj;
                workAreaObj.ProcessTrayAssets(theTray);
            }
            finally
            {
                traceMsg = string.Format("{0} exited", "ProcessTrayAssets ... Print Tray signature");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "ProcessTrayAssets ... Print Tray signature", traceMsg);
            }

        }


        /// <summary>
        /// This virtual method is called whenever an asset in the PrintTray has been
        /// clicked on and displayed to the user.
        /// </summary>
        protected override void SelectedTrayAsset(AssetBase asset, int index)
        {
            // need to call base method
            VideoActionPrintWorkArea workAreaObj = null;
            string traceMsg = string.Empty;

            try
            {
                traceMsg = string.Format("{0} entered", "SelectedTrayAsset");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "SelectedTrayAsset", traceMsg);

                base.SelectedTrayAsset (asset , index);
                workAreaObj = (VideoActionPrintWorkArea) this.WorkAreaObj;
                workAreaObj.SelectedTrayAsset(asset, index);
            }
            catch (Exception exp)
            {
                traceMsg = string.Format(" *** Exception : Unable to Select Asset!\n{0}", exp.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "SelectedTrayAsset", traceMsg);
            }
            finally
            {
                traceMsg = string.Format("{0} exited", "SelectedTrayAsset");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "SelectedTrayAsset", traceMsg);
            }
        }

        /// <summary>
        /// This virtual method is called whenever an asset has been either deleted 
        /// or removed from the Print Tray.  The main thing deteremined here is whether the asset
        /// is current being used and if so it needs to be deselected.
        /// </summary>
        protected override void RemoveTrayAsset(AssetBase asset, int index)
        {
            // we need to find if the asset deleted was selected
            // and if so we need to remove it from the display area
            VideoActionPrintWorkArea workAreaObj = null;
            string traceMsg = string.Empty;

            try
            {
                traceMsg = string.Format("{0} entered", "RemoveTrayAsset");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,CLASSNAME,  "RemoveTrayAsset", traceMsg);

                // The work area needs the removed asset and its index to decide whether the asset
                // on display must be deselected.
                base.RemoveTrayAsset(asset, index);
                workAreaObj = (VideoActionPrintWorkArea) this.WorkAreaObj;
                workAreaObj.RemoveTrayAsset(asset, index);
            }
            catch (Exception exp)
            {
                traceMsg = string.Format(" *** Exception : Unable to Remove Asset!\n{0}", exp.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "RemoveTrayAsset", traceMsg);
            }
            finally
            {
                traceMsg = string.Format("{0} exited", "RemoveTrayAsset");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit,CLASSNAME,  "RemoveTrayAsset", traceMsg);
            }
        }
        #endregion

        /// <summary>
        /// Initializes the WorkAreaObj 
        /// that is used to host the 
        /// component.
        /// </summary>
        public override void Initialize()
        {
            string traceMsg =string.Empty;
            try
            {
                traceMsg = string.Format("{0} entered", "Initialize");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,CLASSNAME,  "Initialize", traceMsg);

                // Guards against a second call, which would replace the work area and lose its
                // state.
                if (_IsInitialized)
                    return;

                // Set before the work area is built, so if construction throws, later calls return
                // early without retrying.
                _IsInitialized = true;

                this.WorkAreaObj = new VideoActionPrintWorkArea();
                // Resources are assigned before the work area's Initialize, which may depend on
                // them.
                this.WorkAreaObj.BasePrintComponentResources = BasePrintComponentResources;


                this.WorkAreaObj.Initialize();


                // Stale files from the last run may still be in the image folder and can be
                // very large, so clean the folder first.

                traceMsg ="Clean Up Image Folder.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,CLASSNAME  ,  "Initialize", traceMsg);
                ((VideoActionPrintWorkArea)this.WorkAreaObj).CleanUpImageFolder();

            }
            finally
            {
                traceMsg = string.Format("{0} exited", "Initialize");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit,CLASSNAME,  "Initialize", traceMsg);
            }
        }
    }
}
