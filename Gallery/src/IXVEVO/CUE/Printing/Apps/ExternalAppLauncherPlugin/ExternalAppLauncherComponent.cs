/*
 * Launches an external print program for the assets in a print tray. The component collects the
 * tray's assets, turns each one into an asset print option, and passes them, together with an
 * exe-path option, to PrintApplicationWrapper. The wrapper takes the exe path from that option, or
 * else resolves one from a print-type string against the program directory that a ContextManager
 * expands for a context ID. When the exe exists, the wrapper writes the options and assets to a
 * launch XML file through PrintAppLaunchDataWriter and starts the exe, passing the XML declaration
 * constant and that file path as quoted arguments. Load is the entry point; after the request has
 * run it calls PlugInClosing on the framework.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Resources;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;

using IXVEVO.CUE.Gallery;
using IXVEVO.CUE.Gallery.Asset;

using IXVEVO.CUE.Utilities;
using IXVEVO.CUE.Utilities.PrintAppLaunchUtils;
using IXVEVO.CUE.IO.PathUtilities;
using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;


namespace IXVEVO.CUE.Printing.Apps.ExternalAppLauncherPlugin
{
    /// <summary>
    /// Print component whose host callbacks only store references; the real work happens in Load,
    /// which relies on those references being set.
    /// </summary>
    public sealed class ExternalAppLauncherComponent : IPrintComponent
    {
        /// <summary>
        /// Set by ActivateWorkArea and used at the end of Load, so it stays null until the work
        /// area has been activated.
        /// </summary>
        private IPrintFramework _IPrintFramework = null;
        /// <summary>
        /// Set by SendTrayAssets; when this is non-null, Load takes its assets from here and
        /// ignores _PrintFxTray.
        /// </summary>
        private PrintTray _PrintTray;
        /// <summary>
        /// Set by SendTray and used by Load only when _PrintTray is null.
        /// </summary>
        private IPrintFxTray _PrintFxTray;

        /// <summary>
        /// Text handed to Load, used as an exe path relative to the program directory.
        /// </summary>
        string _PluginSpecificData;

        #region IPrintFxComponent Members

        public ExternalAppLauncherComponent()
        {
        }

        /// <summary>
        /// Returns true because the component holds no unsaved work, so the host may switch away at
        /// any time.
        /// </summary>
        public bool OkToDeactivateWorkArea()
        {
            return true;
        }

        public void TerminateComponent()
        {
        }

        public void SendTrayAssets(PrintTray theTray)
        {
            // A later call replaces the earlier tray.
            _PrintTray = theTray;
        }

        public void SendTray(IPrintFxTray tray)
        {
            _PrintFxTray = tray;
        }

        public void DeactivateWorkArea()
        {
        }

        public bool OkToTerminateComponent()
        {
            return true;
        }

        public void ActivateWorkArea(IPrintFramework framework, Panel workArea)
        {
            // Only the framework is kept for Load; nothing is placed in the panel.
            _IPrintFramework = framework;
        }

        #endregion

        /// <summary>
        /// Order of calls: SendTray (or SendTrayAssets) and ActivateWorkArea must both run before Load.
        /// Otherwise there is no tray or _IPrintFramework is null and this throws.
        /// </summary>
        public void Load(string plugInData)
        {
            // Kept in a field, although Load uses it only right away.
            _PluginSpecificData = plugInData;

            PrintOptionCollection printAppLaunchDataOptions = new PrintOptionCollection();
            PrintOptionCollection assetPrintOptions = new PrintOptionCollection();

            IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager cm = new IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager();
            // The ContextManager here has no ContextID set, unlike the one in ResolvePrintAppName;
            // it is disposed straight after, and only the expanded string is kept.
            string appWorkDir = cm.ExpandString(IXVEVO.CUE.Utilities.InteropServices.ContextManager.MacroStrings.ProgramDir);
            cm.Dispose();
            cm = null;

            // For example, program dir "C:\Prog" and plugin data "apps\print.exe" give
            // "C:\Prog\apps\print.exe"; if the plugin data is an absolute path, Path.Combine
            // returns it unchanged.
            PrintExePathPrintOption exePathOption = new PrintExePathPrintOption(Path.Combine(appWorkDir, _PluginSpecificData));
            // Because this option is present, ExecutePrintRequest uses its path and skips
            // print-type resolution, which is why null context and print type are passed below.
            printAppLaunchDataOptions.Add(exePathOption);

            // Determine the asset list to be printed
            assetPrintOptions = PrintApplicationWrapper.CreateAssetPrintOptions(_PrintTray != null ? _PrintTray.AllItems() : _PrintFxTray.GetAssets());

            // Start Print Application
            PrintApplicationWrapper.InvokePrintRequest(null, null, assetPrintOptions, printAppLaunchDataOptions);

            // Runs after the launch call returns; Process.Start does not wait for the print
            // program to exit, so the plugin closes while that program keeps running. An exception
            // thrown earlier skips this call.
            _IPrintFramework.PlugInClosing();
        }
    }

    /// <summary>
    /// This sealed non-creatable class is a wrapper for acquiring context-safe information about
    /// supported print applications, their location (exe path), and invocation details.
    /// </summary>
    public sealed class PrintApplicationWrapper
    {
        /// <summary>
        /// Hardwired print app names, resolved against the program directory
        /// obtained from the ContextManager, as the print app name must be
        /// known before it is launched.
        /// </summary>
        private class HardwiredPrintAppNames
        {
            /// <summary>
            /// The private constructor blocks instances; the names are read only through the static
            /// fields.
            /// </summary>
            private HardwiredPrintAppNames(){}

            /// <summary>
            /// An empty exe name fails the length check in ExecutePrintRequest, so nothing is
            /// launched for unrecognised print types.
            /// </summary>
            public static readonly string UnknownPrint = String.Empty;
            public static readonly string IndexPrint = "hpqindex.exe";
            public static readonly string PhotoPrint = "hpqpos.exe";
            public static readonly string QuickPrint = "hpqqpa.exe";
            public static readonly string VideoFramePrint = "hpqvfpa.exe";
            public static readonly string VideoActionPrint = "hpqvapa.exe";
        }

        /// <summary>
        /// The resolved launch details for one print type, built only by ResolvePrintAppName.
        /// </summary>
        private class HardwiredPrintAppAttributes
        {
            /// <summary>
            /// Holds the program directory combined with the exe name, or the empty unknown name.
            /// </summary>
            public string ExeName;
            /// <summary>
            /// A flag set, for example XML | MPV, which has the value 3.
            /// </summary>
            public LaunchProtocol SupportedLaunchProtocols;
            /// <summary>
            /// InvokePrintRequest(AssetList) goes on only when this is XML.
            /// </summary>
            public LaunchProtocol PreferredLaunchProtocol;
            /// <summary>
            /// When true and the caller gave no image-folder option, ExecutePrintRequest inserts an
            /// ImageFolderPrintOption first.
            /// </summary>
            public bool RequiresImageFolderOption;

            public HardwiredPrintAppAttributes(string exeName, LaunchProtocol supported, LaunchProtocol preferred, bool requiresImageFolderOption)
            {
                this.ExeName = exeName;
                this.SupportedLaunchProtocols = supported;
                this.PreferredLaunchProtocol = preferred;
                this.RequiresImageFolderOption = requiresImageFolderOption;
            }
        };


        /// <summary>
        /// The default context ID used when the supplied context ID is invalid.
        /// </summary>
        public static readonly string DEFAULT_CONTEXT_ID = "#MellaDor";


        /// <summary>
        /// Flags, so protocols combine bitwise, with Unknown = 0 as the empty set.
        /// </summary>
        [Flags] 
        public enum LaunchProtocol { Unknown = 0, MPV = 1, XML = 2 }

        /// <summary>
        /// This class cannot be instantiated.
        /// </summary>
        private PrintApplicationWrapper() { }

        /// <summary>
        /// This method determines the correct description file to launch.  Currently
        /// hard coded to print request file, could later be switched to launch the
        /// generic launcher app.
        /// </summary>
        /// <remarks>
        /// Starts up the External Print App using the exePath in the supplied context,
        /// printType, and PrintOptionCollection
        /// </remarks>
        public static void InvokePrintRequest(string contextID, string printType, AssetList assetList, PrintOptionCollection printOptions)
        {
            // A null or empty list goes to DisplayNothingToPrintMessage and launches nothing.
            if (assetList != null && assetList.Count > 0)
            {
                // Here this decides only the protocol; ExecutePrintRequest resolves the exe again.
                // For example, "PhotoPrint" yields XML and goes on, while null or an unrecognised
                // type yields Unknown and reaches the silent default.
                HardwiredPrintAppAttributes httAppAttribs = ResolvePrintAppName(contextID, printType);
                if (httAppAttribs != null)
                {
                    // Note, we are explicitly switching on the launch protocol here as we
                    // now only support the XML protocol.  We retain the other planned launch
                    // options for future use.
                    switch (httAppAttribs.PreferredLaunchProtocol)
                    {
                        case LaunchProtocol.XML:
                        {
                            // Create the asset list
                            PrintOptionCollection printAssets = new PrintOptionCollection();
                            // Only still, video and audio assets are accepted here, unlike in
                            // CreateAssetPrintOptions. The whole collection is built before
                            // launching, so one other asset type throws before any program starts.
                            for (int i = 0; i < assetList.Count; i++)
                            {
                                AssetBase curItem = assetList[i];
                                string assetType = null;
                                bool isVoiceTagged = false;
                            
                                if (curItem is StillImageAsset)
                                {
                                    assetType = StringConstants.ASSET_ATTRIBUTEVALUE_TYPE_STILL;
                                    // Only stills carry a voice-tag flag; other types keep false.
                                    isVoiceTagged = ((StillImageAsset)curItem).HasAudio;
                                }
                                else if (curItem is VideoAsset)
                                {
                                    assetType = StringConstants.ASSET_ATTRIBUTEVALUE_TYPE_VIDEO;
                                }
                                else if (curItem is AudioAsset)
                                {
                                    assetType = StringConstants.ASSET_ATTRIBUTEVALUE_TYPE_AUDIO;
                                }
                                else
                                {
                                    // unsupported - invalid asset type
                                    throw new ArgumentException("InvokePrintRequest: invalid asset type in assetList", "assetList");
                                }

                                AssetPrintOption aspo = new AssetPrintOption(curItem.PathName,
                                                                            assetType,
                                                                            isVoiceTagged,
                                                                            false);
                                printAssets.Add(aspo);
                            }

                            // Binds to the PrintOptionCollection overload by the argument's static
                            // type, so this is not a recursive call.
                            InvokePrintRequest(contextID, printType, printAssets, printOptions);
                            break;
                        }
                        // Any preferred protocol other than XML, including Unknown, returns
                        // without launching or telling the user.
                        default:
                        {
                            // Unsupported launch protocol
                            return;
                        }
                    }
                }
            }
            else
            {
                DisplayNothingToPrintMessage();
            }
        }

        /// <summary>
        /// Entry point for assets that are already converted, as Load passes them.
        /// </summary>
        public static void InvokePrintRequest(string contextID, string printType, PrintOptionCollection assets, PrintOptionCollection printOptions)
        {
            ExecutePrintRequest(contextID, printType, assets, printOptions);
        }


        /// <summary>
        /// Splits the exe-path option from the other options, picks the exe, adds an image folder
        /// if needed, writes the launch XML and starts the process.
        /// </summary>
        private static void ExecutePrintRequest(string contextID, string printType, PrintOptionCollection assets, PrintOptionCollection printOptions)
        {
            PrintOptionCollection filteredLaunchOptions = new PrintOptionCollection();

            // Filter out the PrintExePath print option
            bool getImageFolderFromContext = false;
            PrintOption passedExePathOptions = null;

            // With null options the filtered list stays empty and the exe comes from the print
            // type.
            if (printOptions != null)
            {
                for (int i = 0; i < printOptions.Count; i++)
                {
                    PrintOption curItem = printOptions[i];
                    // Matched case-sensitively; if several exe-path options are given, the last
                    // one wins, and none of them reaches the launch XML.
                    if (String.Compare(curItem.Tag, PrintExePathPrintOption.TAG_NAME, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    {
                        passedExePathOptions = curItem;
                    }
                    else
                    {
                        // Any image-folder option sets the flag, and the option itself is still
                        // passed on.
                        if (String.Compare(curItem.Tag, StringConstants.IMAGEFOLDER_TAG, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
                        {
                            getImageFolderFromContext = true;
                        }

                        filteredLaunchOptions.Add(curItem);
                    }
                }
            }

            string printAppExeName = String.Empty;
            bool requiresImageFolderOption = false;

            // Require launch parameters <PrintExePath> 
            // else resolve the print app and valid launch protocol in context 
            if (passedExePathOptions == null)
            {
                // With the default case this never returns null; an unknown type leaves
                // printAppExeName empty.
                HardwiredPrintAppAttributes httAppAttribs = ResolvePrintAppName(contextID, printType);
                if (httAppAttribs != null)
                {
                    // The app and supporting attributes were successfully resolved
                    printAppExeName = httAppAttribs.ExeName;
                    // This is the only place the flag can become true; in the exe-path branch it
                    // stays false.
                    requiresImageFolderOption = httAppAttribs.RequiresImageFolderOption;
                }
            }
            else
            {
                // Retrieve launch parameters from the passed in <PrintExePath> attributes 
                StringDictionary sd = passedExePathOptions.Attributes;
                // The Path key is matched ignoring case; other keys are only checked for a launch
                // protocol.
                foreach (System.Collections.DictionaryEntry de in sd)
                {
                    if (String.Compare((string)de.Key, PrintExePathPrintOption.PATH_ATTRIBUTE_NAME, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    {
                        printAppExeName = (string)de.Value;
                    }
                    else if (String.Compare((string)de.Key, "LaunchProtocol", false, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    {
                        try
                        {
                            // Enum.Parse ignores case here, so "xml" gives XML and "XML, MPV"
                            // gives 3. The value is discarded, and a bad value's exception is
                            // swallowed so the launch still goes ahead.
                            LaunchProtocol protocolOption = (LaunchProtocol)Enum.Parse(typeof(LaunchProtocol), (string)de.Value, true);

                            // Currently not using this option - always use the preferred protocol.
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // Setup the image folder and launch the print app
            if (printAppExeName.Length > 0 && File.Exists(printAppExeName))
            {
                // A missing or nonexistent exe ends the request silently. Inserting at index 0
                // writes the image folder ahead of the other options.
                if (requiresImageFolderOption && !getImageFolderFromContext)
                {
                    ImageFolderPrintOption ifo = new ImageFolderPrintOption();
                    filteredLaunchOptions.Insert(0, ifo);
                }

                // A null or empty path means no XML file was produced, and then nothing is
                // started.
                string tempFile = PrintAppLaunchDataWriter.CreateLaunchDataXML(filteredLaunchOptions, assets);

                if (tempFile != null && tempFile.Length > 0)
                {
                    // For example, the arguments read "<declaration>" "C:\Temp\a.xml", each quoted
                    // so that spaces stay inside one argument.
                    string arguments = String.Format("\"{0}\" \"{1}\"", StringConstants.XML_DECLARATION, tempFile);

                    Process p = new Process();

                    p.StartInfo.FileName = printAppExeName;
                    p.StartInfo.Arguments = arguments;
                    // Returns without waiting for the program; a start failure throws to the
                    // caller.
                    p.Start();
                }
            }
        }

        /// <summary>
        /// Writes the options into a temp XML file and returns its path, or null if writing failed.
        /// </summary>
        private static string CreateWrapperXML(string printType, PrintOptionCollection printOptions)
        {
            string temp = TempFileUtil.GetTempFile(StringConstants.XML_FILE_EXTENSION);
            UnicodeEncoding encoding = null;
            XmlTextWriter textWriter = null;
            try
            {
                encoding = new UnicodeEncoding();
                // UnicodeEncoding writes UTF-16 with a byte-order mark.
                textWriter = new XmlTextWriter(temp, encoding);
                // Formatting is indented to assist in debugging invalid data
                textWriter.Formatting = Formatting.Indented;
                textWriter.WriteStartDocument();

                string docComment = String.Format("{0} Launch Data XML Document", printType);
                // For example, "PhotoPrint" gives the root element "PhotoPrintMpvLaunchData", and
                // a null print type gives just "MpvLaunchData".
                string documentRootTag = String.Format("{0}MpvLaunchData", printType);
                textWriter.WriteComment(docComment);
                textWriter.WriteStartElement(documentRootTag);

                if (printOptions != null)
                {
                    for (int i = 0; i < printOptions.Count; i++)
                    {
                        PrintOption curItem = printOptions[i];
                        try
                        {
                            curItem.WriteXML(textWriter);
                        }
                        catch (Exception ex)
                        {
                            // The rethrow reaches the outer catch, so one failing option makes the
                            // method return null.
                            throw ex;
                        }
                    }
                }

                textWriter.WriteEndElement();
                textWriter.WriteEndDocument();
            }
            catch
            {
                // Callers see failure as a null path, not as an exception.
                temp = null;
            }
            finally
            {
                // Runs on failure too, so the file handle is released either way.
                if (textWriter != null)
                {
                    textWriter.Flush();
                    textWriter.Close();
                }
            }

            return temp;
        }

        /// <summary>
        /// This method locates the print applications exe in the current context.
        /// The ContextManager is used to get the program directory of the context and
        /// the proper filename is taken from the list of known filenames.
        /// </summary>
        /// <param name="contextID"></param>
        /// <param name="printType"></param>
        private static HardwiredPrintAppAttributes ResolvePrintAppName(string contextID, string printType)
        {
            HardwiredPrintAppAttributes httAppAttribs = null;

            // A null or empty ID uses DEFAULT_CONTEXT_ID.
            if (contextID == null || contextID.Length == 0)
            {
                contextID = PrintApplicationWrapper.DEFAULT_CONTEXT_ID;
            }

            IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager cm = new IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager();
            // Set before ExpandString so the ProgramDir macro expands for that context.
            cm.ContextID = contextID;
            string appWorkDir = cm.ExpandString(IXVEVO.CUE.Utilities.InteropServices.ContextManager.MacroStrings.ProgramDir);
            cm.Dispose();
            cm = null;

            // A null printType falls to the default case; the case labels must be compile-time
            // constants, which is why WellKnownPrintTypes uses const.
            switch (printType)
            {
                // Each known type maps to its exe name in the program directory, supports XML and
                // MPV, prefers XML, and needs no image folder.
                case WellKnownPrintTypes.IndexPrint: { httAppAttribs = new HardwiredPrintAppAttributes(Path.Combine(appWorkDir, HardwiredPrintAppNames.IndexPrint), LaunchProtocol.XML | LaunchProtocol.MPV, LaunchProtocol.XML, false); break; }
                case WellKnownPrintTypes.PhotoPrint: { httAppAttribs = new HardwiredPrintAppAttributes(Path.Combine(appWorkDir, HardwiredPrintAppNames.PhotoPrint), LaunchProtocol.XML | LaunchProtocol.MPV, LaunchProtocol.XML, false); break; }
                case WellKnownPrintTypes.QuickPrint: { httAppAttribs = new HardwiredPrintAppAttributes(Path.Combine(appWorkDir, HardwiredPrintAppNames.QuickPrint), LaunchProtocol.XML | LaunchProtocol.MPV, LaunchProtocol.XML, false); break; }
                case WellKnownPrintTypes.VideoFramePrint: { httAppAttribs = new HardwiredPrintAppAttributes(Path.Combine(appWorkDir, HardwiredPrintAppNames.VideoFramePrint), LaunchProtocol.XML | LaunchProtocol.MPV, LaunchProtocol.XML, false); break; }
                case WellKnownPrintTypes.VideoActionPrint: { httAppAttribs = new HardwiredPrintAppAttributes(Path.Combine(appWorkDir, HardwiredPrintAppNames.VideoActionPrint), LaunchProtocol.XML | LaunchProtocol.MPV, LaunchProtocol.XML, false); break; }
                // An unrecognised type gets an empty exe name and Unknown protocols, so callers
                // launch nothing.
                default: { httAppAttribs = new HardwiredPrintAppAttributes(HardwiredPrintAppNames.UnknownPrint, LaunchProtocol.Unknown, LaunchProtocol.Unknown, false); break; }
            }

            return httAppAttribs;
        }

        private static void DisplayNothingToPrintMessage()
        {
        }

        /// <summary>
        /// Converts assets to AssetPrintOption entries in list order; a null list throws at Count,
        /// an empty list yields an empty collection, and any unsupported type throws
        /// ArgumentException.
        /// </summary>
        public static PrintOptionCollection CreateAssetPrintOptions(AssetList assetList)
        {
            PrintOptionCollection assetOptions = new PrintOptionCollection();

            // Create the asset list
            for (int i = 0; i < assetList.Count; i++)
            {
                AssetBase curItem = assetList[i];
                string assetType = null;
                bool isVoiceTagged = false;
            
                if (curItem is StillImageAsset)
                {
                    assetType = StringConstants.ASSET_ATTRIBUTEVALUE_TYPE_STILL;
                    isVoiceTagged = ((StillImageAsset)curItem).HasAudio;
                }
                else if (curItem is VideoAsset)
                {
                    assetType = StringConstants.ASSET_ATTRIBUTEVALUE_TYPE_VIDEO;
                }
                else if (curItem is AudioAsset)
                {
                    assetType = StringConstants.ASSET_ATTRIBUTEVALUE_TYPE_AUDIO;
                }
                else if (curItem is DocImageAsset)
                {
                    // The two document asset types are accepted here but not by
                    // InvokePrintRequest(AssetList).
                    assetType = StringConstants.ASSET_ATTRIBUTEVALUE_TYPE_DOCIMAGE;
                }
                else if (curItem is EditableDocAsset)
                {
                    assetType = StringConstants.ASSET_ATTRIBUTEVALUE_TYPE_EDITABLEDOC;
                }
                else
                {
                    // unsupported - invalid asset type
                    throw new ArgumentException("InvokePrintRequest: invalid asset type in assetList", "assetList");
                }

                // Records the file path, the type value and the voice-tag flag, which is true only
                // for stills with audio.
                AssetPrintOption aspo = new AssetPrintOption(curItem.PathName,
                                                             assetType,
                                                             isVoiceTagged,
                                                             false);

                assetOptions.Add(aspo);
            }

            return assetOptions;
        }
    }

    /// <summary>
    /// An option tagged PrintExePath that carries the exe location in its Path attribute; Load
    /// creates it and ExecutePrintRequest takes it back out before writing the launch XML.
    /// </summary>
    public class PrintExePathPrintOption : PrintOption
    {
        public PrintExePathPrintOption(string printExePath)
            : base(TAG_NAME)
        {
            this.AddAttribute(PATH_ATTRIBUTE_NAME, printExePath);
        }

        /// <summary>
        /// ExecutePrintRequest matches this tag case-sensitively but the Path attribute ignoring
        /// case.
        /// </summary>
        public static readonly string TAG_NAME = "PrintExePath";
        public static readonly string PATH_ATTRIBUTE_NAME = "Path";
    }




    /// <summary>
    /// Print-type names that ResolvePrintAppName switches on; they are const so that they can serve
    /// as case labels.
    /// </summary>
    public sealed class WellKnownPrintTypes
    {
        public const string IndexPrint = "IndexPrint";
        public const string PhotoPrint = "PhotoPrint";
        public const string QuickPrint = "QuickPrint";
        public const string VideoFramePrint = "VideoFramePrint";
        public const string VideoActionPrint = "VideoActionPrint";

        /// <summary>
        /// Blocks instances; only the constants are used.
        /// </summary>
        private WellKnownPrintTypes() { }
    }
}
