/*
 * Holds one category's default app identifiers, close-button strings, help ID, startup flag and
 * version, all filled by LoadConfig. LoadConfig either fills them from a fixed table or reads them
 * from an XML file in the print-app specs directory. In dynamic mode, category values are read
 * only when the file's first Version element is newer than the built-in version. The reader then
 * finds the element named after the category and copies the known child elements into fields. The
 * properties are read-only views, so LoadConfig must run first; a missing file or an unmatched
 * category leaves the defaults in place.
 */
using System;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Xml;

namespace IXVEVO.CUE.Gallery.PrintTab
{
	[ComVisible(false)]
	public class PrintConfiguration {
		private const string CONFIG_FILENAME = "PrintAppFrameworkConfig.ptcfg";
		private const string CUE_VERSION = "5.5.0.0";
		private const string DEFAULT_STILL_ELEMENT_NAME = "DefaultStillApp";
		private const string DEFAULT_VIDEO_ELEMENT_NAME = "DefaultVideoApp";
		private const string DEFAULT_MIXED_ELEMENT_NAME = "DefaultMixedApp";
		private const string DEFAULT_DOC_ELEMENT_NAME = "DefaultDocApp";
		private const string PRINT_HELP_ID = "PrintHelpID";
		private const string CLOSE_BUTTON_TEXT = "CloseButtonText";
		private const string CLOSE_BUTTON_TOOLTIP = "CloseButtonToolTip";
		private const string CLOSE_BUTTON_ICON = "CloseButtonIcon";
		private const string VERSION_ELEMENT_NAME = "Version";
		private const string LAUNCH_DEFAULT_ON_STARTUP_ELEMENT_NAME = "LaunchDefaultOnStartup";
		private string _DefaultStillApp = string.Empty;
		private string _DefaultVideoApp = string.Empty;
		private string _DefaultMixedApp = string.Empty;
		private string _DefaultDocApp = string.Empty;
		private int _PrintHelpID = 0;
		private string _CloseButtonText = string.Empty;
		private string _CloseButtonToolTip = string.Empty;
		private string _CloseButtonIcon = string.Empty;
		/// <summary>
		/// Stays true unless the file sets it, and both static branches set it to true again.
		/// </summary>
		private bool _LaunchDefaultOnStartup = true;
		/// <summary>
		/// Starts at the built-in version; the file's Version must be strictly greater than this
		/// before anything is loaded from it.
		/// </summary>
		private Version _Version = new Version(CUE_VERSION);
		private readonly CultureInfo _INVARIANT_CULTURE = CultureInfo.InvariantCulture;

		public PrintConfiguration(){}

		public void LoadConfig(Category category, bool loadDynamically) 
		{
			if(loadDynamically)
			{
				string configFilePath	= Path.Combine(ConfigFileLocation, CONFIG_FILENAME);

				if (File.Exists(configFilePath)){
					XmlTextReader xmlReader = null;
					xmlReader = new XmlTextReader(configFilePath);
					try
					{
						// With no resolver, external resources such as DTDs are not fetched while
						// parsing.
						xmlReader.XmlResolver = null;
						xmlReader.WhitespaceHandling = WhitespaceHandling.Significant;
						xmlReader.MoveToContent();
						xmlReader.Read();

						// Find 'Version' to see if we need to upgrade.
						while (!xmlReader.EOF && string.Compare(xmlReader.Name, VERSION_ELEMENT_NAME, true, _INVARIANT_CULTURE) != 0) {
							xmlReader.Skip();
						}

						Version version    = new Version(xmlReader.ReadString());
						
						if (version.CompareTo(_Version) > 0 ) {
							try
							{
								string categoryString		= category.ToString();

								xmlReader.ResetState();
								xmlReader.WhitespaceHandling = WhitespaceHandling.Significant;
								xmlReader.MoveToContent();
								while (!xmlReader.EOF && string.Compare(categoryString, xmlReader.Name, true, _INVARIANT_CULTURE) != 0) {
									xmlReader.Skip();
								}

								// Read first steps past the category start tag, and the loop ends
								// at the next node with the category's name (its end tag) or at
								// end of file. This means only elements inside that section are
								// applied.
								while (xmlReader.Read() && string.Compare(categoryString, xmlReader.Name, true, _INVARIANT_CULTURE) != 0)
								{
									if (XmlNodeType.Element == xmlReader.NodeType)
									{
										// inner switch on xml element name.
										switch(xmlReader.Name.ToString())
										{
											case DEFAULT_STILL_ELEMENT_NAME:
												_DefaultStillApp = xmlReader.ReadString();
												break;
											case DEFAULT_VIDEO_ELEMENT_NAME:
												_DefaultVideoApp = xmlReader.ReadString();
												break;
											case DEFAULT_MIXED_ELEMENT_NAME:
												_DefaultMixedApp = xmlReader.ReadString();
												break;
											case DEFAULT_DOC_ELEMENT_NAME:
												_DefaultDocApp = xmlReader.ReadString();
												break;
											case CLOSE_BUTTON_TEXT:
												_CloseButtonText = xmlReader.ReadString();
												break;
											case CLOSE_BUTTON_TOOLTIP:
												_CloseButtonToolTip = xmlReader.ReadString();
												break;
											case CLOSE_BUTTON_ICON:
												_CloseButtonIcon = xmlReader.ReadString();
												break;
											case PRINT_HELP_ID:
												// Text outside the short range or not a number
												// throws here, which lands in the catch below.
												_PrintHelpID = Convert.ToInt16(xmlReader.ReadString());
												break;
											case VERSION_ELEMENT_NAME:
												// A Version inside the category section replaces the
												// stored version, so a later dynamic LoadConfig
												// compares against it.
												_Version = new Version(xmlReader.ReadString());
												break;
											case LAUNCH_DEFAULT_ON_STARTUP_ELEMENT_NAME:
												// Convert.ToBoolean accepts "true" or "false" in any
												// letter case; any other text throws.
												_LaunchDefaultOnStartup = Convert.ToBoolean(xmlReader.ReadString());
												break;
										}
									}
								}
							}
							catch (Exception)
							{
								// ignore all the exceptions
							}
						}
					}
					finally
					{
						// Runs on every path, including when the version parse throws, so the file
						// handle is released.
						xmlReader.Close();
					}
				}
			}
			else // load statically
			{
				// The ImageApp category gets the same identifier for still and mixed; any category
				// other than ImageApp or DocumentApp leaves every field at its default.
				if(category == Category.ImageApp) 
				{
					// Still
					_DefaultStillApp = "{5C6E086C-651D-49b3-9817-667F28BA0491}";
					// Video
					_DefaultVideoApp = "{2745F56F-2E05-4bf6-8C57-21D13073D627}";
					// Mixed
					_DefaultMixedApp = "{5C6E086C-651D-49b3-9817-667F28BA0491}";

					_LaunchDefaultOnStartup = true;
				}
				else if(category == Category.DocumentApp)
				{
					_DefaultMixedApp = "{3AB1C709-DD51-4300-B980-C36FE8442619}";
					_DefaultDocApp = "{3AB1C709-DD51-4300-B980-C36FE8442619}";
					// These are stored as plain strings here; LoadConfig does not resolve them.
					_CloseButtonText = "CloseButtonTextDocViewer";
					_CloseButtonToolTip = "CloseButtonToolTipDocViewer";
					_CloseButtonIcon = "docViewerBitmap";
					_LaunchDefaultOnStartup = true;
				}
			}
		}

		public string DefaultStillApp
		{
			get
			{
				return this._DefaultStillApp;
			}
		}

		public string DefaultVideoApp
		{
			get
			{
				return this._DefaultVideoApp;
			}
		}


		public string DefaultMixedApp
		{
			get
			{
				return this._DefaultMixedApp;
			}
		}

		public string DefaultDocApp
		{
			get
			{
				return this._DefaultDocApp;
			}
		}

		public int PrintHelpID
		{
			get
			{
				return this._PrintHelpID;
			}
		}

		public string CloseButtonText 
		{ 
			get 
			{
				return this._CloseButtonText;
			}
		}

		public string CloseButtonToolTip 
		{ 
			get 
			{ 
				return this._CloseButtonToolTip;
			}
		}

		public string CloseButtonIcon
		{ 
			get 
			{ 
				return this._CloseButtonIcon;
			}
		}

		public bool LaunchDefaultOnStartup
		{
			get
			{
				return this._LaunchDefaultOnStartup;
			}
		}

		public Version Version
		{
			get
			{
				return _Version;
			}
		}

		public string ConfigFileLocation
		{
			get
			{
				// A new ContextManager is asked for the path on every read, so the value is not
				// cached.
				return new IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager().GetPath(IXVEVO.CUE.Utilities.InteropServices.ContextManager.MacroStrings.PrintAppSpecsDir);
			}
		}
	}
}
