/*
 * Hosts the quick print settings: whether to print all images or a single selection, a photo size
 * picked from a list the caller supplies, a copy count from 1 to 99, and a dialog of further
 * options. The host fills the list with PopulatePhotoSizeCombo and seeds state through the Set
 * methods, and the read-only properties then report it. User edits arrive through the child
 * controls' handlers, which compare against the stored field, update it and raise the matching
 * change event. Whether a programmatic Set also raises an event depends on whether it stores the
 * field before or after touching the control.
 */
using System;
using System.Drawing;
using System.ComponentModel;

using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using IXVEVO.CUE.Printing.Apps.BasePrintComponent;
using Skin = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin;

namespace IXVEVO.CUE.Printing.Apps.QuickPrint
{
	/// <summary>
	/// Quick print settings control.
	/// </summary>
	public class QuickPrintUserControl : UserControl
	{
		/// <summary>
		/// Each panel docks to fill its group box and holds that box's child controls.
		/// </summary>
		private Panel _PanelPhotoSettings;
		private Panel _PanelImagesToPrint;
		private GroupBox _GroupBoxImagesToPrint;
		private RadioButton _RadioButtonAll;
		private RadioButton _RadioButtonSingleSelection;
		private GroupBox _GroupBoxPhotoSettings;
		private CommandButton _ButtonMoreOptions;
		private ComboBox _ComboBoxPhotoSize;
		private Label _LabelPhotoSize;
		private Label _LabelNumberOfCopies;
		private ValidatingNumericUpDown _NumericUpDownCopies;
		/// <summary>
		/// Starts at 0, but the constructor sets it to 1 to match the spinner's initial Value, so
		/// NumberOfCopies agrees with the display before any Set call.
		/// </summary>
		private int _NumberOfCopies = 0;
		private ImagesToPrintOption _ImagesToPrint = ImagesToPrintOption.All_Images;
		/// <summary>
		/// Kept after the dialog closes and disposed only when the next click builds a fresh one.
		/// </summary>
		private MoreOptionsForm _MoreOptionsForm = null;
		private MoreOptionsData _CurrentMoreOptionsData = null;	
		/// <summary>
		/// Null until SetPhotoSize runs or the user picks a PhotoSizeWrapper, so PhotoSize can
		/// return null.
		/// </summary>
		private PhotoSizeWrapper _CurrentPhotoSize = null;
		private string _UserControlID;
		private Resources _ResourceMgr;
		private Container components = null;
		/// <summary>
		/// Passed into each MoreOptionsForm and read back after it closes; exposed as
		/// ShowMessageDialogs.
		/// </summary>
		private bool _ShowWarningDialog = true;

		#region Events

		public delegate void ImagesToPrintChangedEventHandler(
			object sender, ImagesToPrintChangedEventArgs e);
		public delegate void MoreOptionsSettingsChangedEventHandler(
			object sender, MoreOptionsSettingsChangedEventArgs e);
		public delegate void NumCopiesChangedEventHandler(
			object sender, NumCopiesChangedEventArgs e);
		public delegate void PhotoSizeChangedEventHandler(
			object sender, PhotoSizeChangedEventArgs e);				

		/// <summary>
		/// These events fire from the handlers below, after the stored field already holds the new
		/// value.
		/// </summary>
		public event ImagesToPrintChangedEventHandler ImagesToPrintChanged;
		public event MoreOptionsSettingsChangedEventHandler 
			MoreOptionsSettingsChanged;
		public event NumCopiesChangedEventHandler NumCopiesChanged;    
		public event PhotoSizeChangedEventHandler PhotoSizeChanged;                

		/// <summary>
		/// Each On... helper raises its event only when a handler is attached.
		/// </summary>
		private void OnImagesToPrintChanged(
			ImagesToPrintChangedEventArgs args)
		{
			if (ImagesToPrintChanged != null)
			{
				ImagesToPrintChanged(this, args);
			}
		}
		private void OnMoreOptionsSettingsChanged(
			MoreOptionsSettingsChangedEventArgs args)
		{
			if(MoreOptionsSettingsChanged != null)
			{
				MoreOptionsSettingsChanged(this, args);                
			}
		}
		private void OnNumCopiesChanged(
			NumCopiesChangedEventArgs args)
		{
			if(NumCopiesChanged != null)
			{
				NumCopiesChanged(this, args);
			}
		}
		private void OnPhotoSizeChanged(
			PhotoSizeChangedEventArgs args)
		{
			if (PhotoSizeChanged != null)
			{
				PhotoSizeChanged(this, args);
			}
		}
		#endregion

		#region Public Methods

		public QuickPrintUserControl()
		{
			InitializeComponent();
			
			//Default Settings            
			this._NumberOfCopies = 1;
			// InitializeComponent already checked the All button. Setting it again here leaves the
			// field and the radio buttons in agreement.
			this._ImagesToPrint = ImagesToPrintOption.All_Images;
			this._RadioButtonAll.Checked = true;
			// These are the defaults MoreOptionsSettings reports until SetMoreOptions or the
			// dialog replaces them.
			this._CurrentMoreOptionsData = new MoreOptionsData();
			this._CurrentMoreOptionsData.AutoAdjust = false;
			this._CurrentMoreOptionsData.Canceled = false;
			this._CurrentMoreOptionsData.CropSetting = CropEnum.NoCrop;
			this._CurrentMoreOptionsData.PrintDate = false;
		}

		/// <summary>
		/// Populates the picture size combo box.
		/// </summary>
		/// <param name="photoSizes">Options to insert.</param>
		public void PopulatePhotoSizeCombo(PhotoSizeWrapper[] photoSizes) 
		{
            // Clear runs before BeginUpdate, so only the adds are batched. A null array throws at
            // Length after the list is already emptied.
            this._ComboBoxPhotoSize.Items.Clear();
			this._ComboBoxPhotoSize.BeginUpdate();

			// An empty array leaves the combo empty, while _CurrentPhotoSize keeps whatever size
			// it held before.
			for(int i = 0; i < photoSizes.Length; i++)
			{
				this._ComboBoxPhotoSize.Items.Add(photoSizes[i]);
			}

			this._ComboBoxPhotoSize.EndUpdate();
		}

		/// <summary>
		/// Sets the current photo size.
		/// </summary>
		public void SetPhotoSize(PhotoSizeWrapper photoSize)
		{
			// The field is set after SelectedItem, so the resulting SelectedIndexChanged still
			// compares against the old size and raises PhotoSizeChanged for a programmatic set.
			this._ComboBoxPhotoSize.SelectedItem = photoSize;
			this._CurrentPhotoSize = photoSize;			
		}

		/// <summary>
		/// Sets the current more options.
		/// </summary>
		public void SetMoreOptions(MoreOptionsData options) 
		{
			// The control keeps the caller's reference. Later dialog results are compared against
			// it and may replace it.
			this._CurrentMoreOptionsData = options;
		}

		/// <summary>
		/// Sets the current images to print option.
		/// </summary>
		public void SetImagesToPrint(ImagesToPrintOption option) 
		{
			this._ImagesToPrint = option;

			switch (option)
			{
				case ImagesToPrintOption.All_Images:
					// Setting Checked fires CheckedChanged, but _ImagesToPrint was already
					// updated, so the handler returns without raising ImagesToPrintChanged.
					this._RadioButtonAll.Checked = true;
					break;
				// Any value other than All_Images selects the single-selection button.
				default:
					this._RadioButtonSingleSelection.Checked = true;
					break;
			}
		}

		/// <summary>
		/// Sets the current number of copies.
		/// </summary>
		public void SetNumberOfCopies(int copies) 
		{
			try 
			{
				this._NumberOfCopies = copies;
				// Value outside Minimum..Maximum (1..99) makes the control throw. The empty catch
				// swallows that, but _NumberOfCopies has already been set, so the field and the
				// control can disagree.
				this._NumericUpDownCopies.Value = copies;
			}
			catch{}
		}
		#endregion

		#region Public Properties

        /// <summary>
        /// These attributes hide the properties from the property grid and keep the designer from
        /// serializing them, so they are set only from code at run time.
        /// </summary>
        [Browsable(false), 
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         Localizable(false)]
		public bool EnableImagesToPrintOptions
		{
            get
            {
                return this._GroupBoxImagesToPrint.Enabled;
            }
			set
			{
				// Disabling the group box also disables both radio buttons inside it.
				this._GroupBoxImagesToPrint.Enabled = value;
			}
		}

        [Browsable(false), 
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         Localizable(false)]
		public bool DisplayImagesToPrintOptions
		{
            get
            {
                return this._GroupBoxImagesToPrint.Visible;  
            }
            set
            {
                // The group starts hidden in InitializeComponent, so a host must set this to true
                // before the image choice appears.
                this._GroupBoxImagesToPrint.Visible = value;
            }
		}

        [Browsable(false), 
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         Localizable(false)]
		public bool DisplayNumberOfCopies
		{
            get
            {
                // Reports only the spinner's visibility, while the setter moves the label with it.
                return this._NumericUpDownCopies.Visible;  
            }
            set
            {
                this._NumericUpDownCopies.Visible = value;
                this._LabelNumberOfCopies.Visible = value;
            }
		}

		[
			Browsable(false), 
			DesignerSerializationVisibility(DesignerSerializationVisibility.
			Hidden),
			Localizable(false)
		]
		public ImagesToPrintOption ImagesToPrint
		{
			// Read-only here; the value changes through SetImagesToPrint or the radio button
			// handlers.
			get
			{
				return this._ImagesToPrint;
			}
		}

        [Browsable(false), 
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),         
         Localizable(false)]
		public MoreOptionsData MoreOptionsSettings
		{
			get
			{
				// Returns the stored instance itself, so a caller that edits it also changes what
				// the next dialog result is compared against.
				return this._CurrentMoreOptionsData;
			}
		}

        [Browsable(false), 
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         Localizable(false)]
		public int NumberOfCopies
		{
			get
			{
				return this._NumberOfCopies;
			}
		}

		/// <summary>
		/// Gets the currently selected size. 
		/// </summary>
		[Browsable(false), 
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         Localizable(false)]
		public PhotoSizeWrapper PhotoSize
		{
			get
			{
				return this._CurrentPhotoSize;
			}
		}       

		[
			Browsable(false), 
			DesignerSerializationVisibility(DesignerSerializationVisibility.
			Hidden), 
			Localizable(false)
		]
		public Resources ResourceAssembly 
		{
			get 
			{
				return this._ResourceMgr;
			}
			set
			{
				this._ResourceMgr = value;
			}
		}

		[
			Browsable(false), 
			DesignerSerializationVisibility(DesignerSerializationVisibility.
			Hidden),
			Localizable(false)
		]
		public string UserControlID 
		{
			get 
			{
				return this._UserControlID;
			}
			set
			{
				this._UserControlID = value;
			}
		}

        [Browsable(false), 
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         Localizable(false)]
		public bool ShowMessageDialogs
		{
			get
			{
				return this._ShowWarningDialog;
			}
			set
			{
				this._ShowWarningDialog = value;
			}
		}

	#endregion

	#region Overrides

		protected override void Dispose(bool disposing)
		{
			// Child controls are released by base.Dispose through the Controls collection, so only
			// the container is handled here.
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);				
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			#region Load Skin

			// Skin lookup is skipped in the designer. It runs on handle creation, so a recreated
			// handle re-applies the colours.
			if(!DesignMode)
			{
				// Applied before base.OnHandleCreated, so HandleCreated subscribers already see
				// the skin colours.
				LoadOVSkin();
			}
			#endregion
   
			base.OnHandleCreated (e);
		}
		#endregion	

		#region Private Methods

		#region Event Handlers
		/// <summary>
		/// Called on every Checked change of the All button, whether it gains or loses the check;
		/// the compare with ImagesToPrint is its only filter.
		/// </summary>
		private void radioButtonAll_CheckedChanged(
			object sender, EventArgs e)
		{
			ImagesToPrintOption option = ImagesToPrintOption.All_Images;
			
			//Check to see if user click for same radio button
			if (option == ImagesToPrint)
			{
				return;
			}
			_ImagesToPrint = option;
			// ImagesToPrint was assigned on the line above, so both event arguments carry the new
			// option. The old value is not passed on.
			OnImagesToPrintChanged(new ImagesToPrintChangedEventArgs(
				ImagesToPrint, option));
		}

		private void radioButtonSingleSelection_CheckedChanged(
			object sender, EventArgs e)
		{
			ImagesToPrintOption option = ImagesToPrintOption.Single_Selection;
			
			//Check to see if user click for same radio button
			if (option == ImagesToPrint)
			{
				return;
			}
			_ImagesToPrint = option; 
			// Same as the All handler: both arguments hold the new option because the field is
			// updated first.
			OnImagesToPrintChanged(new ImagesToPrintChangedEventArgs(
				ImagesToPrint, option));
		}
        
		private void comboBoxPhotoSize_SelectedIndexChanged(
			object sender, EventArgs e)
		{
			PhotoSizeWrapper newSize = 
				this._ComboBoxPhotoSize.SelectedItem as PhotoSizeWrapper;
			// SelectedItem can be null, e.g. after PopulatePhotoSizeCombo clears the items, or
			// one of the designer's placeholder strings; neither changes the current size.
			if (newSize == null || newSize.Equals(PhotoSize))
			{
				//no change
				return;
			}
			_CurrentPhotoSize = newSize;
			// Both arguments hold newSize because _CurrentPhotoSize is assigned first.
			OnPhotoSizeChanged(new PhotoSizeChangedEventArgs(
				PhotoSize, newSize));
		}

		/// <summary>
		/// Builds a new options dialog on each click, passes the warning preference through it and
		/// reads the result from ShowUI. On a result that is not cancelled and differs from the
		/// stored data, it stores the returned data and raises MoreOptionsSettingsChanged. Both
		/// event arguments then hold the new data because the field is replaced first.
		/// </summary>
		private void buttonMoreOptions_Click(object sender, EventArgs e)
		{
			MoreOptionsData data = null;

			//Always recreate the form so the colors will 
			//be refreshed when skins are used
			if (_MoreOptionsForm != null)
			{
				// Releases the previous form before the field is overwritten with the new one.
				_MoreOptionsForm.Dispose();
			}
			
			this._MoreOptionsForm = new MoreOptionsForm();
			// Copied in before ShowUI, so the dialog starts with the current warning preference.
			this._MoreOptionsForm.ShowMessageDialogs = ShowMessageDialogs;
			
			// ShowUI receives the current data object itself. The Equals check below can only
			// detect a change if the form returns a separate instance rather than editing this
			// one.
			data = this._MoreOptionsForm.ShowUI(this._CurrentMoreOptionsData);
			// The dialog may change the warning preference, so it is copied back here for the next
			// time the form is shown.
			this.ShowMessageDialogs = this._MoreOptionsForm.ShowMessageDialogs;
		
			// A cancelled dialog leaves the stored settings and the event untouched.
			if (!data.Canceled)
			{
				//No Change Made
				if (this._CurrentMoreOptionsData.Equals(data))
				{
					return;
				}
				//Update Data
				this._CurrentMoreOptionsData = data;

				//Fire Event Since Change Made
				OnMoreOptionsSettingsChanged(new MoreOptionsSettingsChangedEventArgs(
					this._CurrentMoreOptionsData, data));
			}
		}

		private void numericUpDownCopies_ValueChanged(object sender, EventArgs e)
		{
			// Value is a decimal, and Convert.ToInt32 rounds it to the nearest integer with halves
			// going to even, so 2.5 would become 2.
			int copies = Convert.ToInt32(this._NumericUpDownCopies.Value);
			 
			// SetNumberOfCopies stores the field before setting Value, so a programmatic set
			// returns here and raises no event. Only user edits reach the event.
			if (copies == NumberOfCopies)
			{
				//No change
				return;
			}
            
			this._NumberOfCopies = copies;
			// Both arguments hold copies because _NumberOfCopies is assigned first.
			OnNumCopiesChanged(
				new NumCopiesChangedEventArgs(NumberOfCopies, copies));
		}
        
		#endregion

		private void LoadOVSkin()
		{
			// The colour is looked up by name on each call, so a skin change takes effect the next
			// time the handle is created.
			this.BackColor = Skin.GetColor("White");            
			this._NumericUpDownCopies.BackColor = Skin.GetColor("White");
		}
        
		/// <summary>
		/// Builds the child controls with fonts, positions, sizes and text taken from the control's
		/// resource file. The handlers are attached after Checked and Value get their first values,
		/// so construction raises no change event. The photo-size combo starts with two resource
		/// strings, which PopulatePhotoSizeCombo clears, and the images-to-print group starts
		/// hidden.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(QuickPrintUserControl));
            this._GroupBoxImagesToPrint = new IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox();
            this._PanelImagesToPrint = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
            this._RadioButtonAll = new IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton();
            this._RadioButtonSingleSelection = new IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton();
            this._GroupBoxPhotoSettings = new IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox();
            this._PanelPhotoSettings = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
            this._ButtonMoreOptions = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
            this._ComboBoxPhotoSize = new IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox();
            this._LabelPhotoSize = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._LabelNumberOfCopies = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._NumericUpDownCopies = new IXVEVO.CUE.Printing.Apps.BasePrintComponent.ValidatingNumericUpDown();
            this._GroupBoxImagesToPrint.SuspendLayout();
            this._PanelImagesToPrint.SuspendLayout();
            this._GroupBoxPhotoSettings.SuspendLayout();
            this._PanelPhotoSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._NumericUpDownCopies)).BeginInit();
            this.SuspendLayout();
            // 
            // _GroupBoxImagesToPrint
            // 
            this._GroupBoxImagesToPrint.Controls.Add(this._PanelImagesToPrint);
            this._GroupBoxImagesToPrint.Font = ((System.Drawing.Font)(resources.GetObject("_GroupBoxImagesToPrint.Font")));
            this._GroupBoxImagesToPrint.Location = ((System.Drawing.Point)(resources.GetObject("_GroupBoxImagesToPrint.Location")));
            this._GroupBoxImagesToPrint.Name = "_GroupBoxImagesToPrint";
            this._GroupBoxImagesToPrint.Size = ((System.Drawing.Size)(resources.GetObject("_GroupBoxImagesToPrint.Size")));
            this._GroupBoxImagesToPrint.TabIndex = 1;
            this._GroupBoxImagesToPrint.TabStop = false;
            this._GroupBoxImagesToPrint.Text = resources.GetString("_GroupBoxImagesToPrint.Text");
            this._GroupBoxImagesToPrint.Visible = false;
            // 
            // _PanelImagesToPrint
            // 
            this._PanelImagesToPrint.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this._PanelImagesToPrint.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this._PanelImagesToPrint.Controls.Add(this._RadioButtonAll);
            this._PanelImagesToPrint.Controls.Add(this._RadioButtonSingleSelection);
            this._PanelImagesToPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this._PanelImagesToPrint.Font = ((System.Drawing.Font)(resources.GetObject("_PanelImagesToPrint.Font")));
            this._PanelImagesToPrint.Location = ((System.Drawing.Point)(resources.GetObject("_PanelImagesToPrint.Location")));
            this._PanelImagesToPrint.Name = "_PanelImagesToPrint";
            this._PanelImagesToPrint.Size = ((System.Drawing.Size)(resources.GetObject("_PanelImagesToPrint.Size")));
            this._PanelImagesToPrint.TabIndex = 0;
            // 
            // _RadioButtonAll
            // 
            this._RadioButtonAll.Checked = true;
            this._RadioButtonAll.Font = ((System.Drawing.Font)(resources.GetObject("_RadioButtonAll.Font")));
            this._RadioButtonAll.Image = null;
            this._RadioButtonAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._RadioButtonAll.Location = ((System.Drawing.Point)(resources.GetObject("_RadioButtonAll.Location")));
            this._RadioButtonAll.Name = "_RadioButtonAll";
            this._RadioButtonAll.Size = ((System.Drawing.Size)(resources.GetObject("_RadioButtonAll.Size")));
            this._RadioButtonAll.TabIndex = 0;
            this._RadioButtonAll.TabStop = true;
            this._RadioButtonAll.Text = resources.GetString("_RadioButtonAll.Text");
            this._RadioButtonAll.CheckedChanged += new System.EventHandler(this.radioButtonAll_CheckedChanged);
            // 
            // _RadioButtonSingleSelection
            // 
            this._RadioButtonSingleSelection.Font = ((System.Drawing.Font)(resources.GetObject("_RadioButtonSingleSelection.Font")));
            this._RadioButtonSingleSelection.Image = null;
            this._RadioButtonSingleSelection.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._RadioButtonSingleSelection.Location = ((System.Drawing.Point)(resources.GetObject("_RadioButtonSingleSelection.Location")));
            this._RadioButtonSingleSelection.Name = "_RadioButtonSingleSelection";
            this._RadioButtonSingleSelection.Size = ((System.Drawing.Size)(resources.GetObject("_RadioButtonSingleSelection.Size")));
            this._RadioButtonSingleSelection.TabIndex = 1;
            this._RadioButtonSingleSelection.Text = resources.GetString("_RadioButtonSingleSelection.Text");
            this._RadioButtonSingleSelection.CheckedChanged += new System.EventHandler(this.radioButtonSingleSelection_CheckedChanged);
            // 
            // _GroupBoxPhotoSettings
            // 
            this._GroupBoxPhotoSettings.Controls.Add(this._PanelPhotoSettings);
            this._GroupBoxPhotoSettings.Font = ((System.Drawing.Font)(resources.GetObject("_GroupBoxPhotoSettings.Font")));
            this._GroupBoxPhotoSettings.Location = ((System.Drawing.Point)(resources.GetObject("_GroupBoxPhotoSettings.Location")));
            this._GroupBoxPhotoSettings.Name = "_GroupBoxPhotoSettings";
            this._GroupBoxPhotoSettings.Size = ((System.Drawing.Size)(resources.GetObject("_GroupBoxPhotoSettings.Size")));
            this._GroupBoxPhotoSettings.TabIndex = 0;
            this._GroupBoxPhotoSettings.TabStop = false;
            this._GroupBoxPhotoSettings.Text = resources.GetString("_GroupBoxPhotoSettings.Text");
            // 
            // _PanelPhotoSettings
            // 
            this._PanelPhotoSettings.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this._PanelPhotoSettings.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this._PanelPhotoSettings.Controls.Add(this._ButtonMoreOptions);
            this._PanelPhotoSettings.Controls.Add(this._ComboBoxPhotoSize);
            this._PanelPhotoSettings.Controls.Add(this._LabelPhotoSize);
            this._PanelPhotoSettings.Controls.Add(this._LabelNumberOfCopies);
            this._PanelPhotoSettings.Controls.Add(this._NumericUpDownCopies);
            this._PanelPhotoSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this._PanelPhotoSettings.Font = ((System.Drawing.Font)(resources.GetObject("_PanelPhotoSettings.Font")));
            this._PanelPhotoSettings.Location = ((System.Drawing.Point)(resources.GetObject("_PanelPhotoSettings.Location")));
            this._PanelPhotoSettings.Name = "_PanelPhotoSettings";
            this._PanelPhotoSettings.Size = ((System.Drawing.Size)(resources.GetObject("_PanelPhotoSettings.Size")));
            this._PanelPhotoSettings.TabIndex = 0;
            // 
            // _ButtonMoreOptions
            // 
            this._ButtonMoreOptions.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
            this._ButtonMoreOptions.Font = ((System.Drawing.Font)(resources.GetObject("_ButtonMoreOptions.Font")));
            this._ButtonMoreOptions.Image = null;
            this._ButtonMoreOptions.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._ButtonMoreOptions.Location = ((System.Drawing.Point)(resources.GetObject("_ButtonMoreOptions.Location")));
            this._ButtonMoreOptions.Name = "_ButtonMoreOptions";
            this._ButtonMoreOptions.Size = ((System.Drawing.Size)(resources.GetObject("_ButtonMoreOptions.Size")));
            this._ButtonMoreOptions.TabIndex = 4;
            this._ButtonMoreOptions.Text = resources.GetString("_ButtonMoreOptions.Text");
            this._ButtonMoreOptions.Click += new System.EventHandler(this.buttonMoreOptions_Click);
            // 
            // _ComboBoxPhotoSize
            // 
            this._ComboBoxPhotoSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ComboBoxPhotoSize.Font = ((System.Drawing.Font)(resources.GetObject("_ComboBoxPhotoSize.Font")));
            this._ComboBoxPhotoSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_ComboBoxPhotoSize.ImeMode")));
            this._ComboBoxPhotoSize.ItemHeight = ((int)(resources.GetObject("_ComboBoxPhotoSize.ItemHeight")));
            this._ComboBoxPhotoSize.Items.AddRange(new object[] {
            resources.GetString("_ComboBoxPhotoSize.Items"),
            resources.GetString("_ComboBoxPhotoSize.Items1")});
            this._ComboBoxPhotoSize.Location = ((System.Drawing.Point)(resources.GetObject("_ComboBoxPhotoSize.Location")));
            this._ComboBoxPhotoSize.Name = "_ComboBoxPhotoSize";
            this._ComboBoxPhotoSize.Size = ((System.Drawing.Size)(resources.GetObject("_ComboBoxPhotoSize.Size")));
            this._ComboBoxPhotoSize.TabIndex = 1;
            this._ComboBoxPhotoSize.Text = resources.GetString("_ComboBoxPhotoSize.Text");
            this._ComboBoxPhotoSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxPhotoSize_SelectedIndexChanged);
            // 
            // _LabelPhotoSize
            // 
            this._LabelPhotoSize.Font = ((System.Drawing.Font)(resources.GetObject("_LabelPhotoSize.Font")));
            this._LabelPhotoSize.Image = null;
            this._LabelPhotoSize.Location = ((System.Drawing.Point)(resources.GetObject("_LabelPhotoSize.Location")));
            this._LabelPhotoSize.Name = "_LabelPhotoSize";
            this._LabelPhotoSize.Size = ((System.Drawing.Size)(resources.GetObject("_LabelPhotoSize.Size")));
            this._LabelPhotoSize.TabIndex = 0;
            this._LabelPhotoSize.Text = resources.GetString("_LabelPhotoSize.Text");
            this._LabelPhotoSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _LabelNumberOfCopies
            // 
            this._LabelNumberOfCopies.Font = ((System.Drawing.Font)(resources.GetObject("_LabelNumberOfCopies.Font")));
            this._LabelNumberOfCopies.Image = null;
            this._LabelNumberOfCopies.Location = ((System.Drawing.Point)(resources.GetObject("_LabelNumberOfCopies.Location")));
            this._LabelNumberOfCopies.Name = "_LabelNumberOfCopies";
            this._LabelNumberOfCopies.Size = ((System.Drawing.Size)(resources.GetObject("_LabelNumberOfCopies.Size")));
            this._LabelNumberOfCopies.TabIndex = 3;
            this._LabelNumberOfCopies.Text = resources.GetString("_LabelNumberOfCopies.Text");
            this._LabelNumberOfCopies.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _NumericUpDownCopies
            // 
            this._NumericUpDownCopies.Font = ((System.Drawing.Font)(resources.GetObject("_NumericUpDownCopies.Font")));
            this._NumericUpDownCopies.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_NumericUpDownCopies.ImeMode")));
            this._NumericUpDownCopies.Location = ((System.Drawing.Point)(resources.GetObject("_NumericUpDownCopies.Location")));
            this._NumericUpDownCopies.Maximum = new System.Decimal(new int[] {
            99,
            0,
            0,
            0});
            this._NumericUpDownCopies.Minimum = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            this._NumericUpDownCopies.Name = "_NumericUpDownCopies";
            this._NumericUpDownCopies.Size = ((System.Drawing.Size)(resources.GetObject("_NumericUpDownCopies.Size")));
            this._NumericUpDownCopies.TabIndex = 2;
            this._NumericUpDownCopies.ThousandsSeparator = ((bool)(resources.GetObject("_NumericUpDownCopies.ThousandsSeparator")));
            this._NumericUpDownCopies.Value = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            this._NumericUpDownCopies.ValueChanged += new System.EventHandler(this.numericUpDownCopies_ValueChanged);
            // 
            // QuickPrintUserControl
            // 
            this.Controls.Add(this._GroupBoxImagesToPrint);
            this.Controls.Add(this._GroupBoxPhotoSettings);
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "QuickPrintUserControl";
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this._GroupBoxImagesToPrint.ResumeLayout(false);
            this._PanelImagesToPrint.ResumeLayout(false);
            this._GroupBoxPhotoSettings.ResumeLayout(false);
            this._PanelPhotoSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._NumericUpDownCopies)).EndInit();
            this.ResumeLayout(false);

		}		
		#endregion		
	}

}
