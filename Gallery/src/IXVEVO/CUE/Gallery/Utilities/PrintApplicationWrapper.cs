using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Globalization;
using System.Collections.Specialized;

using Microsoft.Win32;


using IXVEVO.CUE.Utilities;
using IXVEVO.CUE.Gallery.Framework;
using IXVEVO.CUE.Utilities.PrintAppLaunchUtils;
using IXVEVO.CUE.Gallery.Framework.Tray;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;
using IXVEVO.CUE.Windows.Controls.OneVoice;

using IXVEVO.CUE.Gallery.HPODAlbumInfoHelper;
using IXVEVO.CUE.Gallery.Asset;

using IXVEVO.CUE.IO.PathUtilities;

namespace IXVEVO.CUE.Gallery.Utilities
{
	/// <summary>
	/// Summary description for PrintApplicationWrapper.
	/// </summary>
	public class PrintApplicationWrapper
	{
		/// <summary>
		/// Flags so an application can declare several supported protocols at once, e.g. XML | MPV.
		/// </summary>
		[Flags]
		public enum LaunchProtocol
		{
			Unknown	=	0x00,
			MPV		=	0x01,
			XML		=	0x02
		}		

		#region Internal Classes
		private class HardwiredPrintAppNames
		{
			private HardwiredPrintAppNames() {}

			public static readonly string   UnknownPrint            = String.Empty;
			public static readonly string   IndexPrint              = "hpqindex.exe";
			public static readonly string	PhotoPrint				= "hpqpos.exe";
			public static readonly string	QuickPrint				= "hpqqpa.exe";
			public static readonly string	VideoFramePrint			= "hpqvfpa.exe";
			public static readonly string	VideoActionPrint		= "hpqvapa.exe";
		}// private class HardwiredPrintAppNames

		private class HardwiredPrintAppAttributes
		{
			public HardwiredPrintAppAttributes(string exeName, LaunchProtocol supported, LaunchProtocol preferred, bool requiresImageFolderOption)
			{
				ExeName				= exeName;
				SupportedLaunchProtocols	= supported;
				PreferredLaunchProtocol		= preferred;
				RequiresImageFolderOption	= requiresImageFolderOption;
			}
			
			public string			ExeName;
			public LaunchProtocol	SupportedLaunchProtocols;
			public LaunchProtocol	PreferredLaunchProtocol;
			public bool				RequiresImageFolderOption;
		}// private class HardwiredPrintAppAttributes
		#endregion Internal Classes

		#region Class Members
		private const string	MPVDOCUMENT_OPTION_TAG									="MPVDocument";
		private const string	MPVDOCUMENT_ATTRIBUTE_NAME								="location";

		/// <summary>
		/// Context used by ResolvePrintAppName when the caller passes null or an empty context ID.
		/// </summary>
		public static readonly string   DEFAULT_CONTEXT_ID = "#Velvito-Calmelix";
		#endregion Class Members

		#region Private Constructor
		/// <summary>
		/// Initializes a new instance of the PrintApplicationWrapper class.
		/// </summary>
		private PrintApplicationWrapper()
		{

		}// Public constructor
		#endregion 

		#region Static Public Methods

		public static void InvokePrintRequest(string contextID, string printType, ItemTray tray, PrintOptionCollection printOptions)
		{
			// All items in the tray are printed, not only the selected one.
			AssetList assetList = tray.AllItems();			
			InvokePrintRequest(contextID, printType, assetList, printOptions);
		}//InvokePrintRequest

		/// <summary>
		/// Launch a print wizard with an asset list and any others parameters required.
		/// Each print wizard will have its own requirements and deal with getting the
		/// output to hardware.
		/// </summary>
		/// <param name="contextID">Context in which request is originating. Determines executable to be launched.</param>
		/// <param name="printType">Type of print wizard to invoke - determined from the invokeing UI.</param>
		/// <param name="assets">List of assets to be printed.</param>
		/// <param name="printOptions">Optional list of parameters to be passed into the print wizard.</param>
		public static void InvokePrintRequest(string contextID, string printType, AssetList assetList, PrintOptionCollection printOptions)
		{
			// An empty or null list goes to DisplayNothingToPrintMessage, which does nothing, so
			// the call returns silently.
			if(assetList != null && assetList.Count > 0)
			{
				PrintApplicationWrapper.HardwiredPrintAppAttributes attributes = ResolvePrintAppName(contextID, printType);
				if(attributes != null)
				{
					// Every known print type prefers XML; the default Unknown entry matches no
					// case, so an unknown print type launches nothing.
					switch(attributes.PreferredLaunchProtocol)
					{
						case PrintApplicationWrapper.LaunchProtocol.XML:
							// convert the asset list to <PrintOption> entities.
							PrintOptionCollection pOptions = new PrintOptionCollection();
							for( int i = 0; i < assetList.Count; i++ )
							{
								AssetBase asset = assetList[i];
								string type = null;
								bool hasAudio = false;
								if( asset is StillImageAsset )
								{
									type = IXVEVO.CUE.Utilities.PrintAppLaunchUtils.StringConstants.ASSET_ATTRIBUTEVALUE_TYPE_STILL;
									// Only still images carry an audio flag; video and audio
									// assets always pass false.
									hasAudio = (asset as IXVEVO.CUE.Gallery.Asset.StillImageAsset).HasAudio;
								}//if(asset is StillImageAsset)
								else if( asset is VideoAsset )
								{
									type = IXVEVO.CUE.Utilities.PrintAppLaunchUtils.StringConstants.ASSET_ATTRIBUTEVALUE_TYPE_VIDEO;
								}//else if( asset is VideoAsset )
								else if( asset is AudioAsset )
								{
									type = IXVEVO.CUE.Utilities.PrintAppLaunchUtils.StringConstants.ASSET_ATTRIBUTEVALUE_TYPE_AUDIO;
								}//else if(  asset is AudioAsset )
								else
								{
									// Any other asset type stops the whole request before anything
									// is launched.
									throw new System.ArgumentException("InvokePrintRequest: invalid asset type in assetList", "assetList");
								}//else{}
								
								// Build Asset print option
								AssetPrintOption op ;
								op = new AssetPrintOption(asset.PathName, type, hasAudio, false);
							
								pOptions.Add(op);
							}//for each asset
							InvokePrintRequest(contextID, printType, pOptions, printOptions);
							break;
						case PrintApplicationWrapper.LaunchProtocol.MPV:
							// convert the asset list to an MPV file and then execute the request.
							string mpvFileName = GenerateMPVName();
							// The MPV file is created empty first and then filled from the asset
							// list before the wizard is started.
							CreateMPVFileFromAssetList(mpvFileName, assetList);
							ExecutePrintRequest(contextID, printType, mpvFileName, printOptions);
							break;
					}// switch(attributes.PreferredLaunchProtocol)
				}//if(attributes != null)
			}//if tray is not empty
			else
			{
				DisplayNothingToPrintMessage();
			}//else display an error message
		}//InvokePrintRequest
		
		/// <summary>
		/// Launch a print wizard with a list of assets and any others parameters required.
		/// Each print wizard will have its own requirements and deal with getting the
		/// output to hardware.
		/// </summary>
		/// <param name="contextID">Context in which request is originating. Determines executable to be launched.</param>
		/// <param name="printType">Type of print wizard to invoke - determined from the invokeing UI.</param>
		/// <param name="assets">List of assets to be printed.</param>
		/// <param name="printOptions">Optional list of parameters to be passed into the print wizard.</param>
		public static void InvokePrintRequest(string contextID, string printType, PrintOptionCollection assets, PrintOptionCollection printOptions)
		{
			// This launch method will always use the XML launching protocol
			// due to the fact that assets is of type PrintOptionCollection

			ExecutePrintRequest(contextID, printType, assets, printOptions);
		}//InvokePrintRequest
		#endregion Private Static Public
		#region Private Methods

		/// <summary>
		/// Expands the XML data file and launches the different print applications.
		/// </summary>
		/// <param name="contextID">Context in which the print originated.</param>
		/// <param name="printType">The type of print application that has to be invoked.</param>
		/// <param name="assetList">List of asset objects which have to be printed.</param>
		/// <param name="printOptions">List of print options to be passed to the calling print application.</param>
		private static void ExecutePrintRequest(string contextID, string printType, PrintOptionCollection assets, PrintOptionCollection printOptions) 
		{
			// Build the set of options to pass into the wizard. This consists of the
			// set passed into this method plus any fill ins.
			PrintOptionCollection newOptions		= new PrintOptionCollection();
			bool imageFolderOptionFound				= false;
			PrintOption printExePathOption			= null;
			// A PrintExePath option is taken out and used to choose the executable; it is never
			// forwarded. Every other option is passed through in order.
			for(int i=0; printOptions != null && i < printOptions.Count; i++)
			{
				PrintOption op = printOptions[i];
				if(string.Compare(op.Tag, PrintExePathPrintOption.TAG_NAME, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
				{
					printExePathOption = op;
				}else
				{
					if(string.Compare(op.Tag, IXVEVO.CUE.Utilities.PrintAppLaunchUtils.StringConstants.IMAGEFOLDER_TAG, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
					{
						imageFolderOptionFound = true;
					}//if(string.Compare... 
					newOptions.Add(op);
				}
			}//for... 
		
			// Resolve the print application name
			string				wrapperWizardWithPath			= string.Empty;
			bool				requiresImageFolderOption		= false;
			// Without an explicit path, the executable comes from the print type and the folder of
			// the context.
			if(printExePathOption == null)
			{
				// use the resolver function to determine "well known" name
				HardwiredPrintAppAttributes attributes              = ResolvePrintAppName(contextID, printType);
        		    
				if(attributes != null)
				{
					wrapperWizardWithPath           = attributes.ExeName;
					requiresImageFolderOption       = attributes.RequiresImageFolderOption;
					LaunchProtocol format           = attributes.PreferredLaunchProtocol;
				}//if(attributes != null)
			}//if(printExePathOption == null) 
			else
			{
				// resolve it from the option passed in
				StringDictionary dict = printExePathOption.Attributes;
				foreach(System.Collections.DictionaryEntry item in dict)
				{
					if(string.Compare((string)item.Key, PrintExePathPrintOption.PATH_ATTRIBUTE_NAME, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
					{
						wrapperWizardWithPath = (string)item.Value;
					}//if(item.Key == PRINT_EXE_PATH_OPTION_TAG)
					else if(string.Compare((string)item.Key, "LaunchProtocol", false, System.Globalization.CultureInfo.InvariantCulture) == 0)
					{
						// A LaunchProtocol attribute is parsed case-insensitively, with XML kept
						// if parsing fails; the result is not used further in this method.
						LaunchProtocol format = LaunchProtocol.XML;
						try
						{
							format = (LaunchProtocol)System.Enum.Parse(typeof(LaunchProtocol), ((string)item.Value), true);
						}//try
						catch
						{
							// Defaulting to xml at this state, since the string format might not be valid.
						}//catch
					}//else if
				}//foreach(System.Collections.DictionaryEntry item in dict)
			}//else
		
			// first lets see if the app is accessible by checking for existence of executable file
			if(wrapperWizardWithPath.Length > 0) 
			{
				// If the path is empty or the file does not exist, nothing is launched and no
				// error is reported.
				if(System.IO.File.Exists(wrapperWizardWithPath))
				{
					if(requiresImageFolderOption && !imageFolderOptionFound)
					{
						ImageFolderPrintOption imageFolderOption = new ImageFolderPrintOption();
						// The image folder option goes first in the list, and only when the
						// application requires it and the caller did not supply one.
						newOptions.Insert(0, imageFolderOption);
					}//if(requireImageFolderOption && !imageFolderOptionFound)

					// convert the list of assets and parameters to some app specific form (xml etc)
					// Currently, only XML launching protocol is supported by the Print applications.
					string xmlPath = IXVEVO.CUE.Utilities.PrintAppLaunchUtils.PrintAppLaunchDataWriter.CreateLaunchDataXML(newOptions, assets);
				
					// now, launch
					if(xmlPath != null && xmlPath.Length > 0)
					{
						// The wizard receives two quoted arguments: the XML declaration constant
						// and then the path of the launch data file.
						string args = string.Format("\"{0}\" \"{1}\"", IXVEVO.CUE.Utilities.PrintAppLaunchUtils.StringConstants.XML_DECLARATION , xmlPath);

						System.Diagnostics.Process ps = new System.Diagnostics.Process();
						ps.StartInfo.FileName = wrapperWizardWithPath;
						ps.StartInfo.Arguments = args;
						ps.Start();
					}//if(xmlPath != null && xmlPath.Length > 0)
				}//if(System.IO.File.Exists(wrapperWizardWithPath))
			}//if(wrapperWizardWithPath.Length > 0) 
		}//ExecutePrintRequest		

		/// <summary>
		/// Expands the XML data file, combines it with the MPV file and launches the different print applications.
		/// </summary>
		/// <param name="contextID">Context in which the print originated.</param>
		/// <param name="printType">The type of print application that has to be invoked.</param>
		/// <param name="mpvFileName">File containing the list of assets which have to be printed.</param>
		/// <param name="printOptions">List of print options to be passed to the calling print application.</param>
		private static void ExecutePrintRequest(string contextID, string printType, string mpvFileName, PrintOptionCollection printOptions) 
		{
			// Build the set of options to pass into the wizard. This consists of the
			// set passed into this method plus any fill ins.
			PrintOptionCollection newOptions		= new PrintOptionCollection();
			bool imageFolderOptionFound				= false;
			PrintOption printExePathOption			= null;
			for(int i=0; printOptions != null && i < printOptions.Count; i++)
			{
				PrintOption op = printOptions[i];
				if(string.Compare(op.Tag, PrintExePathPrintOption.TAG_NAME, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
				{
					printExePathOption = op;
				}else
				{
					if(string.Compare(op.Tag, IXVEVO.CUE.Utilities.PrintAppLaunchUtils.StringConstants.IMAGEFOLDER_TAG, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
					{
						imageFolderOptionFound = true;
					}//if(string.Compare... 
					newOptions.Add(op);
				}
			}//for... 
		
			// Resolve the print application name
			string				wrapperWizardWithPath			= string.Empty;
			bool				requiresImageFolderOption		= false;
			if(printExePathOption == null)
			{
				// use the resolver function to determine "well known" name
				HardwiredPrintAppAttributes attributes              = ResolvePrintAppName(contextID, printType);			
				if(attributes != null)
				{
					wrapperWizardWithPath           = attributes.ExeName;
					requiresImageFolderOption       = attributes.RequiresImageFolderOption;
				}//if(attributes != null)
			}//if(printExePathOption == null) 
			else
			{
				// resolve it from the option passed in
				StringDictionary dict = printExePathOption.Attributes;
				foreach(System.Collections.DictionaryEntry item in dict)
				{
					if(string.Compare((string)item.Key, PrintExePathPrintOption.PATH_ATTRIBUTE_NAME, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
					{
						wrapperWizardWithPath = (string)item.Value;
					}//if(item.Key == PRINT_EXE_PATH_OPTION_TAG)
				}//foreach(System.Collections.DictionaryEntry item in dict)
			}//else
		
			// first lets see if the app is accessible by checking for existence of executable file
			if(wrapperWizardWithPath.Length > 0) 
			{
				if(System.IO.File.Exists(wrapperWizardWithPath))
				{
					if(requiresImageFolderOption && !imageFolderOptionFound)
					{
						ImageFolderPrintOption imageFolderOption = new ImageFolderPrintOption();
						newOptions.Insert(0, imageFolderOption);
					}//if(requireImageFolderOption && !imageFolderOptionFound)

					// Construct an MPV document option
					PrintOption mpvDocumentOption = new PrintOption(MPVDOCUMENT_OPTION_TAG);
					mpvDocumentOption.AddAttribute(MPVDOCUMENT_ATTRIBUTE_NAME, mpvFileName);
					// The MPV file reaches the wizard as the last option, with its path in the
					// location attribute.
					newOptions.Add(mpvDocumentOption);

					// Create the wrapper XML file. This serves as a container for all the
					// other arguments.
					string xmlFileName = CreateWrapperXML(printType, newOptions);
				
					// now, launch
					if(xmlFileName != null && xmlFileName.Length > 0)
					{
						// Same two-argument form as the XML launch, but with the MPV declaration
						// constant.
						string args = string.Format("\"{0}\" \"{1}\"", IXVEVO.CUE.Utilities.PrintAppLaunchUtils.StringConstants.MPV_DECLARATION , xmlFileName);

						System.Diagnostics.Process ps = new System.Diagnostics.Process();
						ps.StartInfo.FileName = wrapperWizardWithPath;
						ps.StartInfo.Arguments = args;
						ps.Start();
					}//if(xmlFileName != null && xmlFileName.Length > 0)
				}//if(System.IO.File.Exists(wrapperWizardWithPath))
			}//if(wrapperWizardWithPath.Length > 0) 
		}//ExecutePrintRequest

		/// <summary>
		/// Creates a wrapper XML file which contains all the arguments
		/// to be passed to the individual print applications.
		/// </summary>
		/// <param name="printType">Type of print process.</param>
		/// <param name="printOptions">List of print options to be writtent to the XML file.</param>
		/// <returns></returns>
		private static string CreateWrapperXML(string printType, PrintOptionCollection printOptions)
		{
			// The file is written as UTF-16 through UnicodeEncoding.
			string xmlFileName							= TempFileUtil.GetTempFile(IXVEVO.CUE.Utilities.PrintAppLaunchUtils.StringConstants.XML_FILE_EXTENSION);
			
			System.Text.UnicodeEncoding ue				= null;
			System.Xml.XmlTextWriter writer				= null;
			try
			{
				ue						= new System.Text.UnicodeEncoding();
				writer          		= new System.Xml.XmlTextWriter(xmlFileName, ue);
				writer.Formatting		= System.Xml.Formatting.Indented;
				writer.WriteStartDocument();
				string comment			= string.Format("{0} Launch Data XML Document", printType);
				// The root element name starts with the print type, e.g. "PhotoPrint" gives
				// PhotoPrintMpvLaunchData, so printType must be a valid XML name.
				string startTag			= string.Format("{0}MpvLaunchData", printType);
				
				writer.WriteComment(comment);
				writer.WriteStartElement(startTag);
				for(int i = 0; printOptions != null && i < printOptions.Count; i++)
				{
					PrintOption item = printOptions[i];
					try
					{
						item.WriteXML(writer);
					}
					catch(System.Exception exc)
					{
						// The only way this will ever happen is if the tag names or the
						// attribute names do not match the schema. Since this is read/eval/print
						// and if evn design time testing there is no possibility of a retail
						// user ever passing something that failes a schema check, this will
						// never happen anywhere except during development. That makes it 
						// simple to debug - find out why the schema check failed and fix it.
						throw exc;
					}					
				}
				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
			catch
			{
				// On any failure the caller gets null and does not launch the wizard.
				xmlFileName = null;
			}
			finally
			{
				// Runs even after a failure; a writer that was never created has nothing to close.
				if (writer != null)
				{
					writer.Flush();
					writer.Close();
				}
			}

			return xmlFileName;
		}//CreateWrapperXML

		/// <summary>
		/// Add extension to the temp file created by TempFileUtil to make
		/// the XML file easier to locate later.
		/// </summary>
		/// <returns></returns>
		private static string GenerateMPVName()
		{
			return TempFileUtil.GetTempFile(IXVEVO.CUE.Utilities.PrintAppLaunchUtils.StringConstants.MPV_FILE_EXTENSION);
		}//GenerateMPVName()

		/// <summary>
		/// Creates an empty MPV file.
		/// </summary>
		/// <param name="mpvFileName">Name of the MPV file.</param>
		private static void CreateEmptyMPV(string mpvFileName)
		{
			System.IO.FileStream fileStream;
			fileStream = System.IO.File.Create(mpvFileName);
			if ( fileStream != null )
			{
				fileStream.Close();
			}//if ( fileStream != null )

		}//CreateEmptyMPV(mpvFileName)

		/// <summary>
		/// Creates an MPV file out of the asset list. There will be slight loss
		/// of information since the asset models are not identical.
		/// </summary>
		/// <param name="mpvFileName">File into which the MPV asset list is to be written.</param>
		/// <param name="assetList">Assets to be written out to the MPV file.</param>
		private static void CreateMPVFileFromAssetList(string mpvFileName, AssetList assetList)
		{
			// Creates the file before the converted asset list is written into it.
			CreateEmptyMPV(mpvFileName);

			HPODAlbumInfo dataHelper = null;
            dataHelper = new HPODAlbumInfo();
            
            IXVEVO.CUE.hpodai.interop.IHPODAIAssetList newList = dataHelper.ConvertTohpodaiAssetList(assetList);
            dataHelper.Write_hpodAssetListToMPVFile(mpvFileName, newList);            
		}// CreateMPVFileFromAssetList(string mpvFileName, AssetList assetList)

		/// <summary>
		/// Resolves the name of the print app from the printtype alone
		/// the default context.
		/// </summary>
		/// <param name="printType"></param>
		/// <returns></returns>
		private static HardwiredPrintAppAttributes ResolvePrintAppName(string contextID, string printType)
		{
			HardwiredPrintAppAttributes attrib = null;
			
			if (contextID == null || contextID.Length == 0)
			{
				contextID = DEFAULT_CONTEXT_ID;
			}//if (contextID == null || contextID.Length == 0)
			
			ContextManager contextManager   = new ContextManager();
			contextManager.ContextID        = contextID;
			// The context is disposed as soon as its program directory has been expanded.
			string appDir                   = contextManager.ExpandString(MacroStrings.ProgramDir);
			contextManager.Dispose();
			contextManager                  = null;
			
			switch (printType) 
			{
				case "IndexPrint":
					attrib = new HardwiredPrintAppAttributes(System.IO.Path.Combine(appDir, HardwiredPrintAppNames.IndexPrint), LaunchProtocol.XML | LaunchProtocol.MPV, LaunchProtocol.XML, false);
					break;
				case "PhotoPrint":
					attrib = new HardwiredPrintAppAttributes(System.IO.Path.Combine(appDir, HardwiredPrintAppNames.PhotoPrint), LaunchProtocol.XML | LaunchProtocol.MPV, LaunchProtocol.XML, false);
					break;
				case "QuickPrint":
					attrib = new HardwiredPrintAppAttributes(System.IO.Path.Combine(appDir, HardwiredPrintAppNames.QuickPrint), LaunchProtocol.XML | LaunchProtocol.MPV, LaunchProtocol.XML, false);
					break;
				case "VideoFramePrint":
					attrib = new HardwiredPrintAppAttributes(System.IO.Path.Combine(appDir, HardwiredPrintAppNames.VideoFramePrint), LaunchProtocol.XML | LaunchProtocol.MPV, LaunchProtocol.XML, false);
					break;
				case "VideoActionPrint":
					attrib = new HardwiredPrintAppAttributes(System.IO.Path.Combine(appDir, HardwiredPrintAppNames.VideoActionPrint), LaunchProtocol.XML | LaunchProtocol.MPV, LaunchProtocol.XML, false);
					break;
				default:
					// Unknown print types get an empty executable name, which the callers treat as
					// nothing to launch.
					attrib = new HardwiredPrintAppAttributes(HardwiredPrintAppNames.UnknownPrint, LaunchProtocol.Unknown, LaunchProtocol.Unknown, false);
					break;
			}// switch (printType) 
			
			return attrib;
		}//ResolvePrintAppName

		/// <summary>
		/// Displays the message saying that nothing can be printed very basic version, do not use this
		/// should use special labels.
		/// </summary>
		private static void DisplayNothingToPrintMessage()
		{
		}//DisplayNothingToPrintMessage
		#endregion Methods
	}// public class PrintApplicationWrapper
}//IXVEVO.CUE.Gallery.Utilities
