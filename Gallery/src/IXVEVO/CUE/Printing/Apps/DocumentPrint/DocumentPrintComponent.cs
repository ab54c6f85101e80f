/*
 * A print plugin that takes a tray of assets and builds the document list its UI shows.
 * SendTrayAssets stores the tray. ProcessTrayAssets then turns each document image asset into a
 * doc asset, writes some later pages of multipage images out as temp files, subscribes to tray
 * selection, and passes the list, the tray and a temp-to-source path map to DocumentPrintUI.
 * ActivateWorkArea docks that UI into the host panel and starts following tray selection, and
 * DeactivateWorkArea removes it and stops following. TerminateComponent unhooks events, deletes
 * the temp files and disposes the UI's design surfaces. Most methods trace enter, exit and any
 * exception instead of rethrowing.
 */
using System;
using System.Globalization;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Resources;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.IO.PathUtilities;
using IXVEVO.CUE.LeadUtilities;
using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;
using LEAD.Drawing.Imaging.Codecs;
using IXVEVO.CUE.Utilities;
using IXVEVO.CUE.Utilities.PlugInUtilities;

namespace IXVEVO.CUE.Printing.Apps.DocumentPrint
{
    /// <summary>
    /// Document Print plugin class
    /// </summary>
    public class DocumentPrintComponent : IPrintComponent, IDynamicResources
    {
        private const string CLASSNAME = "DocumentPrintComponent";
        private IPrintFramework _IPrintFramework;
        private DocumentPrintUI _DocumentPrintUI = new DocumentPrintUI();
        /// <summary>
        /// Starts true, so tray selections are ignored until ActivateWorkArea runs;
        /// DeactivateWorkArea sets it back to true.
        /// </summary>
        private bool _IgnoreTray = true;
        /// <summary>
        /// Set by SendTrayAssets; RegisterEvents, UnRegisterEvents, ProcessTrayAssets and
        /// ActivateWorkArea all read this field rather than a parameter, so it must be assigned
        /// before they are useful.
        /// </summary>
        private PrintTray _PrintTray;
        private Panel _WorkArea;
        private Resources _Resources = ResourcesFactory.Resources;
        /// <summary>
        /// Holds only the per-page files this class writes in ProcessTrayAssets, never the tray's
        /// source files, so CleanupTempFiles cannot delete a user's original image.
        /// </summary>
        private StringCollection _TempFiles = new StringCollection();

        /// <summary>
        /// the hash table for temp file to keeps 
        /// </summary>
        private TempFileTable _TempFileTable = new TempFileTable();
        public DocumentPrintComponent()
        {
        }
        /// <summary>
        /// cleanup the docprint ui
        /// </summary>
        private void CleanupDocPrintUI()
        {
            // The same variable serves as the trace text for the enter, exception and exit
            // messages in turn, a pattern repeated in every traced method below.
            string methodName = string.Empty;

            try
            {
                methodName = string.Format("{0} entered", "CleanupDocPrintUI");
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "CleanupDocPrintUI", methodName);

                // Stop trackng for print cancel from main UI    
                _DocumentPrintUI.StopTrackingPrintCancel();

                // Dispose Design surfaces explicitly to letf GraphicsDesignControls stop rasterising
                _DocumentPrintUI.DisposeDesignSurfaces();
            }
            catch (Exception e)
            {
                methodName = string.Format("***** EXCEPTION *****\n{0}", e.Message);
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "CleanupDocPrintUI", methodName);
            }
            finally
            {
                methodName = string.Format("{0} exited", "CleanupDocPrintUI");
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "CleanupDocPrintUI", methodName);
            }
        }
        /// <summary>
        /// Deletes every path in _TempFiles, one at a time, so that a single locked or failing file
        /// does not stop the rest from being removed.
        /// </summary>
        private void CleanupTempFiles()
        {
            string methodName = string.Empty;
            try
            {
                methodName = string.Format("{0} entered", "CleanupTempFiles");
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "CleanupTempFiles", methodName);

                int fileCount = _TempFiles.Count;

                for (int i = 0; i < fileCount; i++)
                {
                    string tempFilename = _TempFiles[i];

                    try
                    {
                        // File.Delete does not throw when the file is already gone, so only real
                        // failures such as locked files or access errors reach the catch.
                        System.IO.File.Delete(tempFilename);
                    }
                    catch
                    {
                        methodName = string.Format("***** Unable to delete file: \n{0}", tempFilename);
                        DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "CleanupTempFiles", methodName);
                    }
                }

                // Runs even when some deletes failed, so files that could not be removed are
                // dropped from tracking and are not retried later.
                _TempFiles.Clear();
            }
            catch (Exception e)
            {
                methodName = string.Format("***** EXCEPTION *****\n{0}", e.Message);
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "CleanupTempFiles", methodName);
            }
            finally
            {
                methodName = string.Format("{0} exited", "CleanupTempFiles");
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "CleanupTempFiles", methodName);
            }
        }
        /// <summary>
        /// handle new item selected
        /// </summary>
        private void PrintTray_NewItemSelected(object sender, TrayBase.TrayEventArgs e)
        {
            // Keeps selections from driving the UI while it is not attached to a work area,
            // including before the first ActivateWorkArea.
            if (_IgnoreTray)
            {
                return;
            }

            // Passes the selected asset's own path; for multipage images that is the source file,
            // not any generated page file.
            _DocumentPrintUI.ForcePageTo(e.Asset.PathName);
        }
        #region IPrintComponent interface members

        /// <summary>
        /// register the events
        /// </summary>
        public void RegisterEvents()
        {
            // Does nothing before SendTrayAssets has stored a tray; each call adds another
            // subscription, so repeated tray sends must be balanced by as many UnRegisterEvents
            // calls to detach fully.
            if (_PrintTray != null)
            {
                _PrintTray.NewItemSelected += new TrayBase.TrayItemHandler(PrintTray_NewItemSelected);
            }
        }
        /// <summary>
        /// unregister events
        /// </summary>
        public void UnRegisterEvents()
        {
            if (_PrintTray != null)
            {
                // Removing with a new delegate instance works because delegates compare equal when
                // they share the target and method.
                _PrintTray.NewItemSelected -= new TrayBase.TrayItemHandler(PrintTray_NewItemSelected);
            }
        }
        /// <summary>
        /// activate the work area
        /// </summary>
        public void ActivateWorkArea(IPrintFramework framework, Panel workArea)
        {
            string methodName = string.Empty;

            try
            {
                methodName = string.Format("{0} entered", "ActivateWorkArea");
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ActivateWorkArea", methodName);

                // The framework reference is stored here, but the code shown never reads it again.
                _IPrintFramework = framework;
                _WorkArea = workArea;
                // From here on, tray selections are forwarded to the UI through
                // PrintTray_NewItemSelected.
                _IgnoreTray = false;

                // Size and display ourself
                _DocumentPrintUI.Width = _WorkArea.Width;
                _DocumentPrintUI.Height = _WorkArea.Height;
                _DocumentPrintUI.Left = 0;
                // Fill docking sizes the UI to the panel and keeps it matching when the panel
                // resizes, so the explicit Width and Height matter only until layout runs.
                _DocumentPrintUI.Dock = DockStyle.Fill;
                _DocumentPrintUI.Visible = true;
                _WorkArea.Controls.Add(_DocumentPrintUI);

                // Force the UI settings to reload
                _DocumentPrintUI.ReloadPrintSettingsInUI();

                // select the currently selected tray item
                _DocumentPrintUI.ForcePageTo(_PrintTray.CurrentItem().PathName);
            }
            catch (Exception e)
            {
                methodName = string.Format("***** EXCEPTION *****\n{0}", e.Message);
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "ActivateWorkArea", methodName);
            }
            finally
            {
                methodName = string.Format("{0} exited", "ActivateWorkArea");
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "ActivateWorkArea", methodName);
            }
        }
        /// <summary>
        /// deactivate the work area
        /// </summary>
        public void DeactivateWorkArea()
        {
            string methodName = string.Empty;

            try
            {
                methodName = string.Format("{0} entered", "DeactivateWorkArea");
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "DeactivateWorkArea", methodName);

                // Look like we aren't being shown
                _IgnoreTray = true;

                // Hide ourselves
                if (_WorkArea != null &&
                    _WorkArea.Contains(_DocumentPrintUI))
                {
                    // The Contains check makes a second deactivate, or one before any activate, a
                    // no-op instead of a removal attempt.
                    _WorkArea.Controls.Remove(_DocumentPrintUI);
                }
            }
            catch (Exception e)
            {
                methodName = string.Format("***** EXCEPTION *****\n{0}", e.Message);
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "DeactivateWorkArea", methodName);
            }
            finally
            {
                methodName = string.Format("{0} exited", "DeactivateWorkArea");
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "DeactivateWorkArea", methodName);
            }
        }
        /// <summary>
        /// Initialize the component when the application starts
        /// </summary>
        public void Load(string plugInData)
        {
            string methodName = string.Empty;

            try
            {
                methodName = string.Format("{0} entered", "Load");
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "Load", methodName);

                methodName = "Not Implemented";
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "Load", methodName);
            }
            catch (Exception e)
            {
                methodName = string.Format("***** EXCEPTION *****\n{0}", e.Message);
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "Load", methodName);
            }
            finally
            {
                methodName = string.Format("{0} exited", "Load");
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "Load", methodName);
            }
        }
        /// <summary>
        /// whether it's okay to deactivate the work area
        /// </summary>
        public bool OkToDeactivateWorkArea()
        {
            string methodName = string.Empty;

            try
            {
                methodName = string.Format("{0} entered", "OkToDeactivateWorkArea");
                // The finally block still runs after the return value is chosen, so the exit trace
                // is written in every case.
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "OkToDeactivateWorkArea", methodName);

                // Always okay to deactivate work area
                return true;
            }
            catch (Exception e)
            {
                methodName = string.Format("***** EXCEPTION *****\n{0}", e.Message);
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "OkToDeactivateWorkArea", methodName);

                // If exception, return true
                // Don't want to trap users
                return true;
            }
            finally
            {
                methodName = string.Format("{0} exited", "OkToDeactivateWorkArea");
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "OkToDeactivateWorkArea", methodName);
            }
        }
        /// <summary>
        /// whether it's okay to terminate the component
        /// </summary>
        public bool OkToTerminateComponent()
        {
            string methodName = string.Empty;

            try
            {
                methodName = string.Format("{0} entered", "OkToTerminateComponent");
                // Same pattern as OkToDeactivateWorkArea: the result is always true, and enter and
                // exit are traced.
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "OkToTerminateComponent", methodName);

                // Always okay to terminate
                return true;
            }
            catch (Exception e)
            {
                methodName = string.Format("***** EXCEPTION *****\n{0}", e.Message);
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "OkToTerminateComponent", methodName);

                // If exception, return true
                // Don't want to trap users
                return true;
            }
            finally
            {
                methodName = string.Format("{0} exited", "OkToTerminateComponent");
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "OkToTerminateComponent", methodName);
            }
        }
        /// <summary>
        /// terminate component and cleanup
        /// </summary>
        public void TerminateComponent()
        {
            string methodName = string.Empty;

            try
            {
                methodName = string.Format("{0} entered", "TerminateComponent");
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "TerminateComponent", methodName);

                // Unhook event handlers
                UnRegisterEvents();

                // Deletes the temp page files; nothing in the shown code recreates them unless
                // ProcessTrayAssets runs again.
                CleanupTempFiles();

                // Cleanup
                CleanupDocPrintUI();
            }
            catch (Exception e)
            {
                methodName = string.Format("***** EXCEPTION *****\n{0}", e.Message);
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "TerminateComponent", methodName);
            }
            finally
            {
                methodName = string.Format("{0} exited", "TerminateComponent");
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "TerminateComponent", methodName);
            }
        }
        /// <summary>
        /// process the trays assets
        /// </summary>
        private void ProcessTrayAssets(PrintTray theTray)
        {
            // Builds the list the UI displays: each DocImageAsset becomes one doc asset, and any
            // other asset type in the tray is left out of the output.
            AssetList assets = null;
            AssetList outputAssetList = null;
            string methodName = string.Empty;

            try
            {
                methodName = string.Format("{0} entered", "ProcessTrayAssets");
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ProcessTrayAssets", methodName);

                // Get the assets from the tray
                assets = _PrintTray.AllItems();

                // Convert one asset type to another, if necessary
                outputAssetList = new AssetList();

                // Cleanup temp files created by Document Print Dialog
                CleanupTempFiles();

                // Process the assets
                for (int i = 0; i < assets.Count; i++)
                {
                    // Convert and put in outputAssetList based on output asset type
                    if (assets[i] is DocImageAsset)
                    {
                        // The source path is added to the output before any page inspection, so
                        // the asset stays in the list even if the multipage handling below fails.
                        string assetPath = assets[i].PathName;

                        // Create outputAsset                        
                        outputAssetList.Add(AssetBase.CreateDocAsset(assetPath));
                        // Mapping the source path to itself lets GetAssocKeyFile resolve original
                        // and generated paths the same way.
                        _TempFileTable.AddEntry(assetPath, assetPath);

                        // Check if Image has multiple pages - This section is added to support TWAIN Scan Plugin. As it sends back TIFF multipage image
                        // we need to iterate thru all pages and add it to Asset List so that DocumentPrint can display.

                        try
                        {
                            if (System.IO.File.Exists(assetPath))
                            {
                                IXVEVO.CUE.LeadUtilities.Codecs _codecs = new IXVEVO.CUE.LeadUtilities.Codecs();
                                _codecs.PDFOptions = new PDFOptions();
                                _codecs.PDFOptions.SaveUseDPI = true;
                                // GetInfo fills InfoTotalPages, InfoImageFormat and
                                // InfoPixelFormat, which are used below to count pages and save
                                // each page in the source's own format.
                                _codecs.GetInfo(assetPath);
                                int pageCount = _codecs.InfoTotalPages;

                                // If Image has more than 1 page, we need to iterate thru all pages & add it to Asset List
                                // so that DocumentPrint can display.
                                if (pageCount > 1)
                                {
                                    bool getImageSizeSuccess = false;
                                    System.Drawing.Size firstPageSize = System.Drawing.Size.Empty;

                                    // If the first page cannot be loaded, getImageSizeSuccess
                                    // stays false, and every later page is then written out
                                    // without a size comparison.
                                    try
                                    {
                                        using (LEAD.Drawing.Bitmap bitmap = new LEAD.Drawing.Bitmap())
                                        {
                                            _codecs.LoadStamp(bitmap, assetPath);

                                            firstPageSize = bitmap.Size;
                                            getImageSizeSuccess = true;
                                        }
                                    }
                                    catch 
                                    {
                                        getImageSizeSuccess = false;   
                                    } 

                                    // Iterate thru rest of the pages & add it to AssetList
                                    for (int index = 2; index <= pageCount; index++)
                                    {
                                        try
                                        {
                                            using (LEAD.Drawing.Bitmap bmp = new LEAD.Drawing.Bitmap())
                                            {
                                                // Loads exactly one page (first and last page both
                                                // index) as 32bpp ARGB. Each page gets a fresh bitmap,
                                                // disposed at the end of the using block.
                                                _codecs.Load(bmp, assetPath, LEAD.Drawing.Imaging.PixelFormat.Format32bppArgb, index, index);

                                                // A page gets its own temp file only when its size
                                                // differs from the first page's, or that size is
                                                // unknown. For example, if page 1 gives 850x1100,
                                                // page 2 is 850x1100 and page 3 is 1100x850, only
                                                // page 3 is saved and added.
                                                if (!getImageSizeSuccess || firstPageSize != bmp.Size)
                                                {
                                                    // The source extension is kept so the temp file has
                                                    // a matching extension, which the IsDocImage check
                                                    // is then applied to.
                                                    string extension = System.IO.Path.GetExtension(assetPath);
                                                    string filename = TempFileUtil.GetTempFile(extension);
                                                    _codecs.Save(bmp, filename, _codecs.InfoImageFormat, _codecs.InfoPixelFormat);

                                                    // A file that fails this check is still recorded in
                                                    // _TempFiles and the table below, so it is deleted
                                                    // at the next cleanup even though it was never
                                                    // shown.
                                                    if (AssetTypes.IsDocImage(filename))
                                                    {
                                                        outputAssetList.Add(AssetBase.CreateDocAsset(filename));
                                                    }

                                                    _TempFiles.Add(filename);
                                                    // Links the generated page back to its source path,
                                                    // so the UI can find where the page came from
                                                    // through the shared table.
                                                    _TempFileTable.AddEntry(filename, assetPath);
                                                }
                                            }
                                        }
                                        catch(Exception x)
                                        {
                                            // A failure on one page is only stored here and not
                                            // traced; the loop continues with the next page.
                                            methodName = x.Message;
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                // Signup for tray events
                RegisterEvents();

                // Initialize UI with the new assets
                _DocumentPrintUI.InitializeUI(outputAssetList, _PrintTray, _TempFileTable);
            }
            catch (Exception e)
            {
                methodName = string.Format("***** EXCEPTION *****\n{0}", e.Message);
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "ProcessTrayAssets", methodName);
            }
            finally
            {
                methodName = string.Format("{0} exited", "ProcessTrayAssets");
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "ProcessTrayAssets", methodName);
            }
        }
        public void SendTray(IPrintFxTray tray)
        {
            string methodName = string.Empty;

            try
            {
                methodName = string.Format("{0} entered", "SendTray");
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "SendTray", methodName);

                methodName = "Not Implemented";
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "SendTray", methodName);
            }
            catch (Exception e)
            {
                methodName = string.Format("***** EXCEPTION *****\n{0}", e.Message);
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "SendTray", methodName);
            }
            finally
            {
                methodName = string.Format("{0} exited", "SendTray");
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "SendTray", methodName);
            }
        }
        /// <summary>
        /// send tray assets
        /// </summary>
        public void SendTrayAssets(PrintTray theTray)
        {
            string methodName = string.Empty;

            try
            {
                methodName = string.Format("{0} entered", "SendTrayAssets");
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "SendTrayAssets", methodName);

                // Save the tray
                _PrintTray = theTray;

                // Get the assets and process them
                ProcessTrayAssets(theTray);
            }
            catch (Exception e)
            {
                methodName = string.Format("***** EXCEPTION *****\n{0}", e.Message);
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "SendTrayAssets", methodName);
            }
            finally
            {
                methodName = string.Format("{0} exited", "SendTrayAssets");
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "SendTrayAssets", methodName);
            }
        }

        #endregion IPrintComponent interface members

        #region IDynamicResources implementation

        /// <summary>
        /// get L10N object
        /// </summary>
        public object GetObject(string name, CultureInfo culture)
        {
            // Public overload taking an explicit culture; it forwards to the graphics resource
            // manager from the shared Resources instance.
            return _Resources.GraphicsResourceManager.GetObject(name, culture);
        }
        /// <summary>
        /// The explicit interface overloads without a culture can only be called through an
        /// IDynamicResources reference.
        /// </summary>
        object IDynamicResources.GetObject(string name)
        {
            return _Resources.GraphicsResourceManager.GetObject(name);
        }
        /// <summary>
        /// get L10N string
        /// </summary>
        public string GetString(string name, CultureInfo culture)
        {
            // Strings come from a separate string resource manager, not the graphics one used for
            // objects.
            return _Resources.StringResourceManager.GetString(name, culture);
        }
        string IDynamicResources.GetString(string name)
        {
            return _Resources.StringResourceManager.GetString(name);

        }
        #endregion IDynamicResources implementation
    }

    /// <summary>
    /// manage temp file as you want
    /// </summary>
    public sealed class TempFileTable
    {
        private const string CLASSNAME = "TempFileTable";
        private Hashtable _HashTable = null;
        public TempFileTable()
        {
            _HashTable = new Hashtable();
        }
        /// <summary>
        /// when add temp file, you can give your associated temp file
        /// </summary>
        /// <param name="tempFileName">link to it's source file</param>
        public void AddEntry(string tempFileName, string assocKeyFile)
        {
            // The indexer overwrites an existing key instead of throwing, so a repeated source
            // path simply keeps its latest mapping; a null key throws ArgumentNullException.
            _HashTable[tempFileName] = assocKeyFile;
        }
        /// <summary>
        /// Returns the source path recorded for a generated file, the path itself for a source, or
        /// null for any path never added.
        /// </summary>
        public string GetAssocKeyFile(string tempFileName)
        {

            if (_HashTable == null)
            {
                return null;
            }

            // Hashtable.Contains throws ArgumentNullException on a null key, so callers must pass
            // a non-null path.
            if (_HashTable.Contains(tempFileName))
            {
                return (string)_HashTable[tempFileName];
            }
            else
            {
                return null;
            }

        }

    }

}
