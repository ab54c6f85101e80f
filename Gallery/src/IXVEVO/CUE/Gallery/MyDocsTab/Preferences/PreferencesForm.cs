/*
 * Provides the My Documents preferences page, which shows the save and send warning flags, the
 * thumbnail cache switch and the OCR language choice. On construction it builds the controls and
 * scans the install's DocProc folder for OCR dictionary files. It maps each file name to a locale
 * ID and then, through the system cultures, to a DpcOcrLanguage value, binds those to the combo
 * box, and fills every control from the shared preferences object. The host calls GetPreferences
 * for a single page descriptor and GetPageData for the control, which reloads the stored values.
 * UpdateData copies the controls back, sets the static thumbnail cache flag and saves the
 * preferences file.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Globalization;

using IXVEVO.CUE.Utilities.InteropServices;
using IXVEVO.CUE.Utilities.InteropServices.DestinationComponent;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using Control = System.Windows.Forms.Control;
using BandObjects = IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Gallery.MyDocsTab;
using IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources;
using IXVEVO.CUE.Gallery.Interfaces;
using IXVEVO.CUE.Gallery.Thumbnails;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;

namespace IXVEVO.CUE.Gallery.MyDocsTab.Preferences
{
	/// <summary>
	/// This plugin's form.
	/// </summary>
	public class PreferencesForm : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl, IXVEVO.CUE.Gallery.Interfaces.IPreference2
	{
		#region Private members
		/// <summary>
		/// Shared preferences object taken from MyDocsPrefsDataFactory; it is read whenever the
		/// controls are filled, and written and saved by UpdateData.
		/// </summary>
		private MyDocsPrefsData  _MyDocsPrefData;
		private MyDocsResources.Resources _MyDocsRes;
		private BandObjects.GroupBox _Warn;
		private BandObjects.CheckBox _WarnWhenSaving;
		private BandObjects.CheckBox _WarnWhenSending;
		private BandObjects.GroupBox _ThumbnailCacheGroupBox;
		private BandObjects.CheckBox _ThumbnailCacheCheckBox;

		private BandObjects.GroupBox _OCRLanguage;
		private BandObjects.ComboBox _OCRListBox;
		private BandObjects.Label _OCRLabel;
		/// <summary>
		/// Locale IDs of the OCR dictionary files found on disk; it is rebuilt by
		/// GetSupportedOCRLanguages and read only by InitOCRComboBox to filter cultures.
		/// </summary>
		private ArrayList _SupportedLCIDs;
		/// <summary>
		/// Page descriptors handed to the host; a new one-element array replaces it on every
		/// GetPreferences call.
		/// </summary>
		private PreferencePage[] _PreferencesPages;
		private Container components = null;
		#endregion

		#region Construction/Cleanup
		public PreferencesForm()
		{

			// Order matters: InitializeComponent creates the controls the later calls use, and the
			// combo box must be bound to its OCR items before InitializeUIComponents sets
			// SelectedValue, or there is nothing to match against.
			InitializeComponent();
			InitOCRComboBox();
			_MyDocsPrefData = MyDocsPrefsDataFactory.MyDocsPrefsData;
			_MyDocsRes = ResourcesFactory.Resources;
			InitializeUIComponents();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
		}

		#endregion

		#region Private Functions

		/// <summary>
		/// Initialize the preference controls using the preferences data object
		/// </summary>
		private void InitializeUIComponents()
		{
			_WarnWhenSaving.Checked = _MyDocsPrefData.WarnWhenSave;
			_WarnWhenSending.Checked = _MyDocsPrefData.WarnWhenSend;
			_ThumbnailCacheCheckBox.Checked = GenerateThumbnail.CacheEnabled;
			// The stored int is cast to DpcOcrLanguage because the bound items' DictionaryID
			// values are of that enum type, and the value lookup compares against them.
			_OCRListBox.SelectedValue = (DpcOcrLanguage)_MyDocsPrefData.OCRLanguage;
			// The send-warning box is hidden, yet it is still loaded here and written back by
			// UpdateData, so its stored value is carried through unchanged.
			_WarnWhenSending.Hide();
		}

		#endregion

		#region Public Functions

		/// <summary>
		/// Get the plugin preference pages.
		/// </summary>
		/// <returns>A pre-filled PreferencePage Array</returns>
		public PreferencePage[] GetPreferences()
		{
			// Exactly one page is described; GetPageData ignores its pageID, so the ID set below
			// does not choose between controls.
			_PreferencesPages = new PreferencePage[1];

			// this page
			_PreferencesPages[0] = new PreferencePage();
			// these fields belong to the interface and are
			// expected to hold, at a minimum, these values.
			// see the interfaces for detailed information
			_PreferencesPages[0].PageName = _MyDocsRes.StringResourceManager.GetString(Resources.Preferences);		
			_PreferencesPages[0].PageID = 0;	// anything, as you intend to use it
			_PreferencesPages[0].HelpLink = 0;	// set to 0 if you don't have a help page
			return _PreferencesPages;	
		}

		/// <summary>
		/// Get the form controls belonging to a specific preferences page
		/// </summary>
		/// <param name="pageID">unique ID</param>
		/// <returns>Control object with the page controls</returns>
		public Control GetPageData(int pageID)
		{
			// before returning the form, we make sure the UI is
			// properly initialized
			InitializeUIComponents();
			// Reloading from the data object first drops any edits not yet passed to UpdateData,
			// so each fetch shows the stored values; the same control instance is returned for
			// every page ID.
			return this;		
		}

		/// <summary>
		/// Tab activation event
		/// </summary>
		/// <param name="tab">Tab control object that holds this page</param>
		public void Activate(TabControl tab)
		{
		}

		/// <summary>
		/// Updates the current data model with data from the UI components
		/// </summary>
		public void UpdateData()
		{
			// warning states
			_MyDocsPrefData.WarnWhenSave = _WarnWhenSaving.Checked;
			_MyDocsPrefData.WarnWhenSend = _WarnWhenSending.Checked;

			// The cache flag is set on the static GenerateThumbnail setting, not on
			// _MyDocsPrefData.
			GenerateThumbnail.CacheEnabled = _ThumbnailCacheCheckBox.Checked;
			// There is no selection when the list is empty or unbound, for example when no
			// dictionary files were found; -1 is then saved in place of a language value.
			if( _OCRListBox.SelectedItem != null )
			{
				_MyDocsPrefData.OCRLanguage = (int)_OCRListBox.SelectedValue;
			}
			else
			{
				_MyDocsPrefData.OCRLanguage = -1;
			}
			
        	// Write back to the preferences file
			_MyDocsPrefData.WriteToFile();
		}

		private void _ThumbnailCacheFolderBrowseButton_Click(object sender, EventArgs e)
		{

		}

		private void ThumbnailCacheTextBox_Validated(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Wired to the checkbox Click in InitializeComponent but empty, so toggling the box has no
		/// effect until UpdateData copies its state.
		/// </summary>
		public void _ThumbnailCacheCheckBox_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Rebuilds a path with each folder name spelled as it is on disk by walking from the leaf
		/// to the root. For example, "c:\program files\app" stored as "App" under "Program Files"
		/// first becomes "c:\program files\App", then "c:\Program Files\App", and finally
		/// "C:\Program Files\App" once the root is upper-cased.
		/// </summary>
		private string GetDirectoryNameWithCasing(string original)
		{
			string carved = original;
			// A path that is not an existing directory comes back unchanged, since the casing can
			// only be read from the file system.
			if( false == Directory.Exists(original) )
			{
				return carved;
			}
			DirectoryInfo current = new DirectoryInfo(original);
			while (current.Parent != null)
			{
				// Get the cased version of the directory name
				string currentNameWithCorrectCasing = current.Name;
				
				// Get the (current casing version) of the parent's dir name
				DirectoryInfo currentParent = current.Parent;
				
				// Get the correct casing version of this dir entry
				DirectoryInfo[] entry = currentParent.GetDirectories();
				foreach (DirectoryInfo tempDirInfo in entry)
				{
					// The case-insensitive invariant comparison finds the on-disk entry for this
					// level; its FullName keeps the parent path as given but carries the entry's
					// real name.
					if( 0 == String.Compare( current.FullName, tempDirInfo.FullName, true, CultureInfo.InvariantCulture) )
					{
						current = tempDirInfo;
					}
				}
				// Replace this with the current name
				carved = carved.Replace( currentNameWithCorrectCasing, current.Name );
				current = current.Parent;
			}
			// Capitalize
			carved = carved.Replace( current.Name, current.Name.ToUpper(CultureInfo.InvariantCulture) );
			
			return carved;
		}

		private void InitOCRComboBox()
		{
			// When no dictionaries are found or the scan failed, the combo box is left unbound.
			int nCount = GetSupportedOCRLanguages();
			if( nCount > 0)
			{
				// OCR language names collection 
				ArrayList OCRCollection	= new ArrayList();
				// get mapping object
				DpcOcrLanguageDictionary OCRLanguage = new DpcOcrLanguageDictionary();
				OCRLanguage.Initialize();
				
				// Get all the locales and find the matching ones
				CultureInfo[] sortedCultures = CultureInfo.GetCultures(CultureTypes.AllCultures);
				// All cultures are enumerated, and each one whose LCID is in _SupportedLCIDs adds
				// its own item, in enumeration order, labelled with the culture's DisplayName.
				foreach (CultureInfo cultureInfo in sortedCultures)
				{
					// find supported OCR languages
					if( _SupportedLCIDs.Contains( cultureInfo.LCID ) )
					{
						// The indexer returns the enum value mapped to this LCID. The cast relies
						// on DpcOcrLanguageDictionary having a key for every LCID that
						// OCRDictionaries can yield, and both tables list the same 33 LocaleIDName
						// values.
						OCRCollection.Add(new OCRInfo(cultureInfo.DisplayName, (DpcOcrLanguage)OCRLanguage._MapDpcOcrLanguage[cultureInfo.LCID]));
					}
				}
				// add item(s) to list control
				_OCRListBox.DataSource = OCRCollection;
				// These strings name OCRInfo properties, so renaming LanguageName or DictionaryID
				// breaks the binding.
				_OCRListBox.DisplayMember = "LanguageName";
				_OCRListBox.ValueMember = "DictionaryID";
			}
		}

		/// <summary>
		/// Collects the locale IDs of the OCR dictionaries installed with the product
		/// </summary>
		/// <returns>Number of supported OCR languages</returns>
		private int GetSupportedOCRLanguages()
		{
			int nCount = 0;
			try
			{
				// Reset on each call so that a repeated scan does not add the same locale IDs
				// twice.
				_SupportedLCIDs = new ArrayList();
				OCRDictionaries dictionaries = new OCRDictionaries();
				dictionaries.Initialize();

				// locate the OCR dictionaries folder
				ContextManager contextManager = new ContextManager();
				contextManager.ContextID = null;
				string installDir = contextManager.ExpandString("$InstallDir$");
				// Dictionaries are looked for in the DocProc folder under the expanded install
				// directory.
				string docProcDir = Path.Combine(installDir, "DocProc");
				contextManager.Dispose();
				contextManager = null;

				string fileName = null;
				foreach (string filePath in Directory.GetFiles(docProcDir, "*.ytr"))
				{
					// The name is lower-cased because the map's keys are lower case; nop.ytr is
					// excluded by name, and files not in the map are skipped.
					fileName = Path.GetFileName(filePath).ToLower();
					if( fileName != "nop.ytr" && dictionaries._MapOCRDictionaryIDs.Contains(fileName) )
					{
						_SupportedLCIDs.Add(dictionaries._MapOCRDictionaryIDs[fileName]);
						nCount++;
					}
				}
				return nCount;
			}
			catch
			{
				return 0;
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Each control's font, position, size and text are read from the form's resource file
		/// through ResourceManager. Layout is suspended while the children are added and resumed at
		/// the end.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PreferencesForm));
			this._ThumbnailCacheGroupBox = new BandObjects.GroupBox();
			this._ThumbnailCacheCheckBox = new BandObjects.CheckBox();
			this._Warn = new BandObjects.GroupBox();
			this._WarnWhenSending = new BandObjects.CheckBox();
			this._WarnWhenSaving = new BandObjects.CheckBox();
			this._OCRLanguage = new BandObjects.GroupBox();
			this._OCRLabel = new BandObjects.Label();
			this._OCRListBox = new BandObjects.ComboBox();
			this._ThumbnailCacheGroupBox.SuspendLayout();
			this._Warn.SuspendLayout();
			this._OCRLanguage.SuspendLayout();
			this.SuspendLayout();
			// 
			// _ThumbnailCacheGroupBox
			// 
			this._ThumbnailCacheGroupBox.Controls.Add(this._ThumbnailCacheCheckBox);
			this._ThumbnailCacheGroupBox.Font = ((Font)(resources.GetObject("_ThumbnailCacheGroupBox.Font")));
			this._ThumbnailCacheGroupBox.Location = ((Point)(resources.GetObject("_ThumbnailCacheGroupBox.Location")));
			this._ThumbnailCacheGroupBox.Name = "_ThumbnailCacheGroupBox";
			this._ThumbnailCacheGroupBox.Size = ((Size)(resources.GetObject("_ThumbnailCacheGroupBox.Size")));
			this._ThumbnailCacheGroupBox.TabIndex = 3;
			this._ThumbnailCacheGroupBox.TabStop = false;
			this._ThumbnailCacheGroupBox.Text = resources.GetString("_ThumbnailCacheGroupBox.Text");
			// 
			// _ThumbnailCacheCheckBox
			// 
			this._ThumbnailCacheCheckBox.Font = ((Font)(resources.GetObject("_ThumbnailCacheCheckBox.Font")));
			this._ThumbnailCacheCheckBox.Image = null;
			this._ThumbnailCacheCheckBox.ImeMode = ImeMode.NoControl;
			this._ThumbnailCacheCheckBox.Location = ((Point)(resources.GetObject("_ThumbnailCacheCheckBox.Location")));
			this._ThumbnailCacheCheckBox.Name = "_ThumbnailCacheCheckBox";
			this._ThumbnailCacheCheckBox.Size = ((Size)(resources.GetObject("_ThumbnailCacheCheckBox.Size")));
			this._ThumbnailCacheCheckBox.TabIndex = 0;
			this._ThumbnailCacheCheckBox.Text = resources.GetString("_ThumbnailCacheCheckBox.Text");
			this._ThumbnailCacheCheckBox.Click += new EventHandler(this._ThumbnailCacheCheckBox_Click);
			// 
			// _Warn
			// 
			this._Warn.Controls.Add(this._WarnWhenSending);
			this._Warn.Controls.Add(this._WarnWhenSaving);
			this._Warn.Font = ((Font)(resources.GetObject("_Warn.Font")));
			this._Warn.Location = ((Point)(resources.GetObject("_Warn.Location")));
			this._Warn.Name = "_Warn";
			this._Warn.Size = ((Size)(resources.GetObject("_Warn.Size")));
			this._Warn.TabIndex = 1;
			this._Warn.TabStop = false;
			this._Warn.Text = resources.GetString("_Warn.Text");
			// 
			// _WarnWhenSending
			// 
			this._WarnWhenSending.Font = ((Font)(resources.GetObject("_WarnWhenSending.Font")));
			this._WarnWhenSending.Image = null;
			this._WarnWhenSending.ImeMode = ImeMode.NoControl;
			this._WarnWhenSending.Location = ((Point)(resources.GetObject("_WarnWhenSending.Location")));
			this._WarnWhenSending.Name = "_WarnWhenSending";
			this._WarnWhenSending.Size = ((Size)(resources.GetObject("_WarnWhenSending.Size")));
			this._WarnWhenSending.TabIndex = 1;
			this._WarnWhenSending.Text = resources.GetString("_WarnWhenSending.Text");
			// 
			// _WarnWhenSaving
			// 
			this._WarnWhenSaving.Font = ((Font)(resources.GetObject("_WarnWhenSaving.Font")));
			this._WarnWhenSaving.Image = null;
			this._WarnWhenSaving.ImeMode = ImeMode.NoControl;
			this._WarnWhenSaving.Location = ((Point)(resources.GetObject("_WarnWhenSaving.Location")));
			this._WarnWhenSaving.Name = "_WarnWhenSaving";
			this._WarnWhenSaving.Size = ((Size)(resources.GetObject("_WarnWhenSaving.Size")));
			this._WarnWhenSaving.TabIndex = 0;
			this._WarnWhenSaving.Text = resources.GetString("_WarnWhenSaving.Text");
			// 
			// _OCRLanguage
			// 
			this._OCRLanguage.Controls.Add(this._OCRLabel);
			this._OCRLanguage.Controls.Add(this._OCRListBox);
			this._OCRLanguage.Font = ((Font)(resources.GetObject("_OCRLanguage.Font")));
			this._OCRLanguage.ImeMode = ImeMode.On;
			this._OCRLanguage.Location = ((Point)(resources.GetObject("_OCRLanguage.Location")));
			this._OCRLanguage.Name = "_OCRLanguage";
			this._OCRLanguage.Size = ((Size)(resources.GetObject("_OCRLanguage.Size")));
			this._OCRLanguage.TabIndex = 4;
			this._OCRLanguage.TabStop = false;
			this._OCRLanguage.Text = resources.GetString("_OCRLanguage.Text");
			// 
			// _OCRLabel
			// 
			this._OCRLabel.Font = ((Font)(resources.GetObject("_OCRLabel.Font")));
			this._OCRLabel.Image = null;
			this._OCRLabel.ImeMode = ImeMode.On;
			this._OCRLabel.Location = ((Point)(resources.GetObject("_OCRLabel.Location")));
			this._OCRLabel.Name = "_OCRLabel";
			this._OCRLabel.Size = ((Size)(resources.GetObject("_OCRLabel.Size")));
			this._OCRLabel.TabIndex = 1;
			this._OCRLabel.Text = resources.GetString("_OCRLabel.Text");
			// 
			// _OCRListBox
			// 
			this._OCRListBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this._OCRListBox.Font = ((Font)(resources.GetObject("_OCRListBox.Font")));
			this._OCRListBox.ImeMode = ((ImeMode)(resources.GetObject("_OCRListBox.ImeMode")));
			this._OCRListBox.ItemHeight = ((int)(resources.GetObject("_OCRListBox.ItemHeight")));
			this._OCRListBox.Location = ((Point)(resources.GetObject("_OCRListBox.Location")));
			this._OCRListBox.Name = "_OCRListBox";
			this._OCRListBox.Size = ((Size)(resources.GetObject("_OCRListBox.Size")));
			this._OCRListBox.TabIndex = 0;
			this._OCRListBox.Text = resources.GetString("_OCRListBox.Text");
			// 
			// PreferencesForm
			// 
			this.BackColor = Color.White;
			this.Controls.Add(this._OCRLanguage);
			this.Controls.Add(this._Warn);
			this.Controls.Add(this._ThumbnailCacheGroupBox);
			this.Font = ((Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ImeMode.NoControl;
			this.Location = ((Point)(resources.GetObject("$this.Location")));
			this.Name = "PreferencesForm";
			this.Size = ((Size)(resources.GetObject("$this.Size")));
			this._ThumbnailCacheGroupBox.ResumeLayout(false);
			this._Warn.ResumeLayout(false);
			this._OCRLanguage.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Embedded Classes
		/// <summary>
		/// Item type bound to the OCR combo box: LanguageName is the displayed text, and
		/// DictionaryID is the value UpdateData reads back and InitializeUIComponents matches.
		/// </summary>
		public class OCRInfo
		{
			private string  _OCRLanguageName;
			private DpcOcrLanguage _OCRDictID;
			public OCRInfo(string languageName, DpcOcrLanguage dictionaryID) 
			{
				_OCRLanguageName = languageName;
				_OCRDictID = dictionaryID;
			}
			
			// Can add whatever additional members or functions we need, but
			// we'll just use these
			public string LanguageName 
			{
				get { return _OCRLanguageName; }
			}
			public DpcOcrLanguage DictionaryID
			{
				get { return _OCRDictID; }
			}
		}

		/// <summary>
		/// Locale IDs used as the shared keys of the two tables below. The 33 values are distinct,
		/// which matters because ListDictionary.Add rejects duplicate keys.
		/// </summary>
		private class LocaleIDName
		{
			public static readonly int LocID_English_US			= 1033;
			public static readonly int LocID_German				= 7;
			public static readonly int LocID_French				= 12;
			public static readonly int LocID_Spanish			= 10;
			public static readonly int LocID_Italian			= 16;
			public static readonly int LocID_English_UK			= 2057;
			
			public static readonly int LocID_Swedish			= 29;
			public static readonly int LocID_Danish				= 6;
			public static readonly int LocID_Norwegian			= 20;
			public static readonly int LocID_Dutch				= 19;
			public static readonly int LocID_Portuguese			= 22;
			public static readonly int LocID_Brazilian			= 1046;
			public static readonly int LocID_Greek				= 8;
			public static readonly int LocID_Czech				= 5;
			public static readonly int LocID_Hungarian			= 14;
			public static readonly int LocID_Polish				= 21;
			public static readonly int LocID_Romanian			= 24;
			public static readonly int LocID_Slovak				= 27;
			public static readonly int LocID_Croatian			= 26;
			public static readonly int LocID_Slovenian			= 36;
			public static readonly int LocID_Finnish			= 11;
			public static readonly int LocID_Turkish			= 31;
			public static readonly int LocID_Russian			= 25;
			public static readonly int LocID_Ukrainian			= 34;
			public static readonly int LocID_Bulgarian			= 2;
			public static readonly int LocID_Japanese			= 17;
			public static readonly int LocID_Estonian			= 37;
			public static readonly int LocID_Lithuanian			= 39;
			public static readonly int LocID_Albanian			= 28;
			public static readonly int LocID_Catalan			= 3;
			public static readonly int LocID_Korean				= 18;
			public static readonly int LocID_Chinese_Simplified	= 4;
			public static readonly int LocID_Chinese_Traditional= 31748;
		}

		/// <summary>
		/// Maps each OCR dictionary file name, in lower case, to the locale ID of its language;
		/// GetSupportedOCRLanguages checks the files in the install folder against it.
		/// </summary>
		private class OCRDictionaries
		{
			public ListDictionary _MapOCRDictionaryIDs;
			public OCRDictionaries()
			{
				_MapOCRDictionaryIDs = new ListDictionary();
			}
			public void Initialize()
			{
				// Keys must stay lower case to match the lower-cased file names found on disk.
				_MapOCRDictionaryIDs.Add("alb.ytr", LocaleIDName.LocID_Albanian);
				_MapOCRDictionaryIDs.Add("brt.ytr", LocaleIDName.LocID_English_UK);
				_MapOCRDictionaryIDs.Add("brz.ytr", LocaleIDName.LocID_Brazilian);
				_MapOCRDictionaryIDs.Add("bul.ytr", LocaleIDName.LocID_Bulgarian);
				_MapOCRDictionaryIDs.Add("cat.ytr", LocaleIDName.LocID_Catalan);
				_MapOCRDictionaryIDs.Add("cro.ytr", LocaleIDName.LocID_Croatian);
				_MapOCRDictionaryIDs.Add("cze.ytr", LocaleIDName.LocID_Czech);
				_MapOCRDictionaryIDs.Add("dan.ytr", LocaleIDName.LocID_Danish);
				_MapOCRDictionaryIDs.Add("dut.ytr", LocaleIDName.LocID_Dutch);
				_MapOCRDictionaryIDs.Add("eng.ytr", LocaleIDName.LocID_English_US);
				_MapOCRDictionaryIDs.Add("est.ytr", LocaleIDName.LocID_Estonian);
				_MapOCRDictionaryIDs.Add("fin.ytr", LocaleIDName.LocID_Finnish);
				_MapOCRDictionaryIDs.Add("frn.ytr", LocaleIDName.LocID_French);
				_MapOCRDictionaryIDs.Add("grk.ytr", LocaleIDName.LocID_Greek);
				_MapOCRDictionaryIDs.Add("grm.ytr", LocaleIDName.LocID_German);
				_MapOCRDictionaryIDs.Add("hun.ytr", LocaleIDName.LocID_Hungarian);
				_MapOCRDictionaryIDs.Add("itl.ytr", LocaleIDName.LocID_Italian);
				_MapOCRDictionaryIDs.Add("jap.ytr", LocaleIDName.LocID_Japanese);
				_MapOCRDictionaryIDs.Add("kor.ytr", LocaleIDName.LocID_Korean);
				_MapOCRDictionaryIDs.Add("lit.ytr", LocaleIDName.LocID_Lithuanian);
				_MapOCRDictionaryIDs.Add("nrw.ytr", LocaleIDName.LocID_Norwegian);
				_MapOCRDictionaryIDs.Add("pol.ytr", LocaleIDName.LocID_Polish);
				_MapOCRDictionaryIDs.Add("prt.ytr", LocaleIDName.LocID_Portuguese);
				_MapOCRDictionaryIDs.Add("rom.ytr", LocaleIDName.LocID_Romanian);
				_MapOCRDictionaryIDs.Add("rus.ytr", LocaleIDName.LocID_Russian);
				_MapOCRDictionaryIDs.Add("sch.ytr", LocaleIDName.LocID_Chinese_Simplified);
				_MapOCRDictionaryIDs.Add("slk.ytr", LocaleIDName.LocID_Slovak);
				_MapOCRDictionaryIDs.Add("sln.ytr", LocaleIDName.LocID_Slovenian);
				_MapOCRDictionaryIDs.Add("spn.ytr", LocaleIDName.LocID_Spanish);
				_MapOCRDictionaryIDs.Add("swd.ytr", LocaleIDName.LocID_Swedish);
				_MapOCRDictionaryIDs.Add("tch.ytr", LocaleIDName.LocID_Chinese_Traditional);
				_MapOCRDictionaryIDs.Add("trk.ytr", LocaleIDName.LocID_Turkish);
				_MapOCRDictionaryIDs.Add("ukr.ytr", LocaleIDName.LocID_Ukrainian);
			}
		}

		/// <summary>
		/// Maps a locale ID to the DpcOcrLanguage value that is stored in preferences. Keys are
		/// boxed ints, and ListDictionary compares keys with Equals, so a culture's LCID finds its
		/// entry by value.
		/// </summary>
		private class DpcOcrLanguageDictionary
		{
			public ListDictionary _MapDpcOcrLanguage;
			public DpcOcrLanguageDictionary()
			{
				_MapDpcOcrLanguage = new ListDictionary();
			}
			public void Initialize()
			{
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_English_US, DpcOcrLanguage.EnglishUS);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_German, DpcOcrLanguage.German);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_French, DpcOcrLanguage.French);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Spanish, DpcOcrLanguage.Spanish);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Italian, DpcOcrLanguage.Italian);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_English_UK, DpcOcrLanguage.EnglishUK);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Swedish, DpcOcrLanguage.Swedish);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Danish, DpcOcrLanguage.Danish);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Norwegian, DpcOcrLanguage.Norwegian);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Dutch, DpcOcrLanguage.Dutch);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Portuguese, DpcOcrLanguage.Portuguese);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Brazilian, DpcOcrLanguage.Brazilian);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Greek, DpcOcrLanguage.Greek);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Czech, DpcOcrLanguage.Czech);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Hungarian, DpcOcrLanguage.Hungarian);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Polish, DpcOcrLanguage.Polish);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Romanian, DpcOcrLanguage.Romanian);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Slovak, DpcOcrLanguage.Slovak);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Croatian, DpcOcrLanguage.Croatian);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Slovenian, DpcOcrLanguage.Slovenian);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Finnish, DpcOcrLanguage.Finnish);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Turkish, DpcOcrLanguage.Turkish);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Russian, DpcOcrLanguage.Russian);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Ukrainian, DpcOcrLanguage.Ukrainian);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Bulgarian, DpcOcrLanguage.Bulgarian);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Japanese, DpcOcrLanguage.Japanese);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Estonian, DpcOcrLanguage.Estonian);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Lithuanian, DpcOcrLanguage.Lithuanian);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Albanian, DpcOcrLanguage.Albanian);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Catalan, DpcOcrLanguage.Catalan);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Korean, DpcOcrLanguage.Korean);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Chinese_Simplified, DpcOcrLanguage.ChineseSimplified);
				_MapDpcOcrLanguage.Add(LocaleIDName.LocID_Chinese_Traditional, DpcOcrLanguage.ChineseTraditional);
			}
		}
		#endregion
	}
}
