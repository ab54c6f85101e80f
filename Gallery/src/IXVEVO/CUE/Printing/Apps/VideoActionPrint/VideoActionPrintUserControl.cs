/*
 * Presents the print output options for video frames as a Windows Forms user control. The options
 * are frames per page, an optional page title, frame number and frame time flags, and the number
 * of copies. Each control's change handler reads the control, compares it with a cached field, and
 * returns early when nothing differs. Otherwise it raises a matching event with the old and new
 * values, then updates the cache, so subscribers still read the old value through the property
 * during the callback. The constructor builds the controls, selects the first grid entry, seeds
 * the caches, and locks the title box until the title checkbox is checked. Most methods write
 * enter and exit trace messages from a try/finally, so the exit message is written even when the
 * body throws.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.PrintTab;
using IXVEVO.CUE.Printing.Apps.BasePrintComponent;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using Resources = IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources;
using IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Utilities;
using LimitedL10N = IXVEVO.CUE.Windows.Controls.LimitedL10N;
using Tracing=IXVEVO.CUE.Gallery.PrintTab.Tracing;

#endregion

namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
	/// <summary>
	/// Summary description for VideoActionPrintUserControl.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class VideoActionPrintUserControl : LimitedL10N.UserControl
	{
		#region Member Declarations
		/// <summary>
		/// Passed as the class name argument to every VideoActionPrintTrace.TraceMsg call in this
		/// class.
		/// </summary>
		private const string CLASSNAME = "VideoActionPrintUserControl";
		/// <summary>
		/// Applied to textBoxPageTitle.MaxLength in the constructor, so the title text box accepts
		/// at most 48 characters.
		/// </summary>
		public const int _TitleMaxLength = 48;
		/// <summary>
		/// Seeds _FramesPerPage in the constructor; 4 is also what GetFramesPerPage returns for
		/// combo index 0 (the 2x2 entry), so the cache and the initial selection agree.
		/// </summary>
		public const int _DefaultFramesPerPage = 4;  //4 is icons, but can't specify base icon enum
		public const int _DefaultGridSizeIndex = 1; //your index within your combobox grid arrangement list to select
		public const GridSizeEnum _DefaultGridSize = GridSizeEnum.Grid_2x2;
		/// <summary>
		/// Also the starting value of iValue in numericUpDownCopies_ValueChanged, and equal to the
		/// designer's initial Value of 1 for numericUpDownCopies, so the first real change to 2
		/// raises NumCopiesChanged with old value 1.
		/// </summary>
		public const int _DefaultNumCopies = 1;	//Print 1 copy
		private LimitedL10N.CheckBox checkBoxAddPageTitle;
		private LimitedL10N.CheckBox checkBoxFrameNumber;
		private LimitedL10N.CheckBox checkBoxFrameTime;
		private LimitedL10N.ComboBox comboBoxNumberOfFrames;
		private LimitedL10N.GroupBox groupBoxOutputOptions;
		private LimitedL10N.Label labelCopies;
		private LimitedL10N.Label labelNumberOfFrames;
		private LimitedL10N.Panel _PanelOutputOptions;
		private IXVEVO.CUE.Printing.Apps.BasePrintComponent.ValidatingNumericUpDown numericUpDownCopies;
		private LimitedL10N.TextBox textBoxPageTitle;
		/// <summary>
		/// Cached last-known option values. Each handler compares the control's current state
		/// against its cache and raises an event only when the two differ.
		/// </summary>
		private bool _AddPageTitleFlag;
        //properties
		private int _FramesPerPage;
		private int _NumberOfCopies;
		/// <summary>
		/// Updated by textBoxPageTitle_TextChanged even while the title checkbox is unchecked, so
		/// it always reflects the text box contents.
		/// </summary>
		private string _PageTitle;
		private bool _PrintFrameNumberFlag;
		private bool _PrintFrameTimeFlag;
		private Resources _resourceMgr;
        private string _UserControlID;
		/// <summary>
		/// Designer container. InitializeComponent here never assigns it, and Dispose checks it for
		/// null before disposing it.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Accessors
		/// <summary>
		/// Like the other plain setters below, assigning this changes only the cache: the visible
		/// control keeps its state and no event fires. The next real control change is then
		/// compared against the assigned value, so setting it to match the control suppresses that
		/// change's event.
		/// </summary>
		public bool AddPageTitleFlag
		{
			set { _AddPageTitleFlag = value;}
			get{return _AddPageTitleFlag;}
		}
		/// <summary>
		/// Exposes the combo box itself. Changing its SelectedIndex from outside still runs
		/// comboBoxNumberOfFrames_SelectedIndexChanged and can raise NumFramesChanged.
		/// </summary>
		public LimitedL10N.ComboBox ComboBoxNumberOfFramesCtrl
		{
			set { comboBoxNumberOfFrames = value;}
			get{return comboBoxNumberOfFrames;}
		}
		

		public int FramesPerPage
		{
			set { _FramesPerPage = value;}
			get{return _FramesPerPage;}
		}

		public int NumberOfCopies
		{
			set { _NumberOfCopies = value;}
			get{return _NumberOfCopies;}
		}
		
		public string PageTitle
		{
			set { _PageTitle = value;}
			get{return _PageTitle;}
		}

		public bool PrintFrameNumberFlag
		{
			set { _PrintFrameNumberFlag = value;}
			get{return _PrintFrameNumberFlag;}
		}
		
		public bool PrintFrameTimeFlag
		{
			set { _PrintFrameTimeFlag = value;}
			get{return _PrintFrameTimeFlag;}
		}
		
		public Resources ResourceAssembly
		{
            set
            {
                _resourceMgr = value;
            }
            get
            {
                return _resourceMgr;
            }
		}

		/// <summary>
		/// Exposes the title text box. Writing its Text from outside runs
		/// textBoxPageTitle_TextChanged and updates PageTitle.
		/// </summary>
		public LimitedL10N.TextBox TextBoxPageTitle 
		{
			set { textBoxPageTitle = value;}
			get{return textBoxPageTitle;}
		}

        public string UserControlID 
		{
			set { _UserControlID = value;}
			get{return _UserControlID;}
		}


		#endregion

		#region Events
		//Define a delegate
        public delegate void AddPageTitleFlagChangedEventHandler(object sender, AddPageTitleFlagChangedEventArgs e);

        //Define an event
		public event AddPageTitleFlagChangedEventHandler AddPageTitleFlagChanged;

        //Define a delegate
        public delegate void PrintTitleChangedEventHandler(object sender, PrintTitleChangedEventArgs e);

        //Define an event
		public event PrintTitleChangedEventHandler PrintTitleChanged;
		
        //Define a delegate
        public delegate void PrintFrameNumFlagChangedEventHandler(object sender, PrintFrameNumFlagChangedEventArgs e);

        //Define an event
		public event PrintFrameNumFlagChangedEventHandler PrintFrameNumFlagChanged;


        //Define a delegate
        public delegate void PrintFrameTimeFlagChangedEventHandler(object sender, PrintFrameTimeFlagChangedEventArgs e);

        //Define an event
		public event PrintFrameTimeFlagChangedEventHandler PrintFrameTimeFlagChanged;

        //Define a delegate
        public delegate void NumCopiesChangedEventHandler(object sender, NumCopiesChangedEventArgs e);

        //Define an event
		public event NumCopiesChangedEventHandler NumCopiesChanged;


        //Define a delegate
        public delegate void NumFramesChangedEventHandler(object sender, NumFramesChangedEventArgs e);

        //Define an event
		public event NumFramesChangedEventHandler NumFramesChanged;


		#endregion

		#region Public Methods
        /// <summary>
		/// Constructor for VideoActionPrintUserControl class
	    /// </summary>
        public VideoActionPrintUserControl()
		{
            // The order matters: controls must exist before they are configured, and the caches
            // are read from them afterwards.
            string s = string.Empty;

            try
            {
                s = string.Format("{0} entered", "VideoActionPrintUserControl Ctor");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "VideoActionPrintUserControl Ctor", s);

                ////////////////////////
                // Required designer variable.
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();
                // Must follow InitializeComponent because that call creates textBoxPageTitle. The
                // next step sets SelectedIndex to 0, which runs
                // comboBoxNumberOfFrames_SelectedIndexChanged while _FramesPerPage is still 0. The
                // handler sees 4 versus 0, finds no subscribers yet during construction, and sets
                // FramesPerPage to 4.
                textBoxPageTitle.MaxLength = _TitleMaxLength;


                //the base class will auto check the top item in the checkbox control list,
                // we need to verify that this is correct
                comboBoxNumberOfFrames.SelectedIndex = 0; //this is required for proper initialization and processing from constructor start

                //Store initial values
                _AddPageTitleFlag = checkBoxAddPageTitle.Checked;
                _PrintFrameNumberFlag = checkBoxFrameNumber.Checked;
                _PrintFrameTimeFlag = checkBoxFrameTime.Checked;
                // Re-assigns the same 4 that the selection of index 0 already stored through the
                // handler.
                _FramesPerPage = _DefaultFramesPerPage;  //4 is icons, but can't specify base icon enum
                _NumberOfCopies = _DefaultNumCopies;	//Print 1 copy
                _PageTitle = string.Empty;
                // The title box starts read-only; checkBoxAddPageTitle_CheckedChanged is the only
                // code here that makes it editable again.
                textBoxPageTitle.ReadOnly = true;
            }
            finally
            {
                s = string.Format("{0} exited", "VideoActionPrintUserControl Ctor");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "VideoActionPrintUserControl Ctor", s);
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose; base.Dispose runs in
			// both cases so the control's own handle is freed.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoActionPrintUserControl));
            this.groupBoxOutputOptions = new LimitedL10N.GroupBox();
            this._PanelOutputOptions = new LimitedL10N.Panel();
            this.textBoxPageTitle = new LimitedL10N.TextBox();
            this.checkBoxAddPageTitle = new LimitedL10N.CheckBox();
            this.labelCopies = new LimitedL10N.Label();
            this.checkBoxFrameTime = new LimitedL10N.CheckBox();
            this.comboBoxNumberOfFrames = new LimitedL10N.ComboBox();
            this.checkBoxFrameNumber = new LimitedL10N.CheckBox();
            this.labelNumberOfFrames = new LimitedL10N.Label();
            this.numericUpDownCopies = new IXVEVO.CUE.Printing.Apps.BasePrintComponent.ValidatingNumericUpDown();
            this.groupBoxOutputOptions.SuspendLayout();
            this._PanelOutputOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCopies)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxOutputOptions
            // 
            this.groupBoxOutputOptions.Controls.Add(this._PanelOutputOptions);
            this.groupBoxOutputOptions.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxOutputOptions.Font")));
            this.groupBoxOutputOptions.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxOutputOptions.Location")));
            this.groupBoxOutputOptions.Name = "groupBoxOutputOptions";
            this.groupBoxOutputOptions.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxOutputOptions.Size")));
            this.groupBoxOutputOptions.TabIndex = 0;
            this.groupBoxOutputOptions.TabStop = false;
            this.groupBoxOutputOptions.Text = resources.GetString("groupBoxOutputOptions.Text");
            // 
            // _PanelOutputOptions
            // 
            this._PanelOutputOptions.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this._PanelOutputOptions.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this._PanelOutputOptions.Controls.Add(this.numericUpDownCopies);
            this._PanelOutputOptions.Controls.Add(this.textBoxPageTitle);
            this._PanelOutputOptions.Controls.Add(this.checkBoxAddPageTitle);
            this._PanelOutputOptions.Controls.Add(this.labelCopies);
            this._PanelOutputOptions.Controls.Add(this.checkBoxFrameTime);
            this._PanelOutputOptions.Controls.Add(this.comboBoxNumberOfFrames);
            this._PanelOutputOptions.Controls.Add(this.checkBoxFrameNumber);
            this._PanelOutputOptions.Controls.Add(this.labelNumberOfFrames);
            this._PanelOutputOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this._PanelOutputOptions.Font = ((System.Drawing.Font)(resources.GetObject("_PanelOutputOptions.Font")));
            this._PanelOutputOptions.Location = ((System.Drawing.Point)(resources.GetObject("_PanelOutputOptions.Location")));
            this._PanelOutputOptions.Name = "_PanelOutputOptions";
            this._PanelOutputOptions.Size = ((System.Drawing.Size)(resources.GetObject("_PanelOutputOptions.Size")));
            this._PanelOutputOptions.TabIndex = 0;
            // 
            // textBoxPageTitle
            // 
            this.textBoxPageTitle.Font = ((System.Drawing.Font)(resources.GetObject("textBoxPageTitle.Font")));
            this.textBoxPageTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxPageTitle.ImeMode")));
            this.textBoxPageTitle.Location = ((System.Drawing.Point)(resources.GetObject("textBoxPageTitle.Location")));
            this.textBoxPageTitle.Name = "textBoxPageTitle";
            this.textBoxPageTitle.Size = ((System.Drawing.Size)(resources.GetObject("textBoxPageTitle.Size")));
            this.textBoxPageTitle.TabIndex = 3;
            this.textBoxPageTitle.Text = resources.GetString("textBoxPageTitle.Text");
            this.textBoxPageTitle.TextChanged += new System.EventHandler(this.textBoxPageTitle_TextChanged);
            // 
            // checkBoxAddPageTitle
            // 
            this.checkBoxAddPageTitle.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxAddPageTitle.Font")));
            this.checkBoxAddPageTitle.Image = null;
            this.checkBoxAddPageTitle.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxAddPageTitle.Location")));
            this.checkBoxAddPageTitle.Name = "checkBoxAddPageTitle";
            this.checkBoxAddPageTitle.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxAddPageTitle.Size")));
            this.checkBoxAddPageTitle.TabIndex = 2;
            this.checkBoxAddPageTitle.Text = resources.GetString("checkBoxAddPageTitle.Text");
            this.checkBoxAddPageTitle.CheckedChanged += new System.EventHandler(this.checkBoxAddPageTitle_CheckedChanged);
            // 
            // labelCopies
            // 
            this.labelCopies.Font = ((System.Drawing.Font)(resources.GetObject("labelCopies.Font")));
            this.labelCopies.Image = null;
            this.labelCopies.Location = ((System.Drawing.Point)(resources.GetObject("labelCopies.Location")));
            this.labelCopies.Name = "labelCopies";
            this.labelCopies.Size = ((System.Drawing.Size)(resources.GetObject("labelCopies.Size")));
            this.labelCopies.TabIndex = 7;
            this.labelCopies.Text = resources.GetString("labelCopies.Text");
            this.labelCopies.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxFrameTime
            // 
            this.checkBoxFrameTime.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxFrameTime.Font")));
            this.checkBoxFrameTime.Image = null;
            this.checkBoxFrameTime.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxFrameTime.Location")));
            this.checkBoxFrameTime.Name = "checkBoxFrameTime";
            this.checkBoxFrameTime.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxFrameTime.Size")));
            this.checkBoxFrameTime.TabIndex = 5;
            this.checkBoxFrameTime.Text = resources.GetString("checkBoxFrameTime.Text");
            this.checkBoxFrameTime.CheckedChanged += new System.EventHandler(this.checkBoxFrameTime_CheckedChanged);
            // 
            // comboBoxNumberOfFrames
            // 
            this.comboBoxNumberOfFrames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNumberOfFrames.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxNumberOfFrames.Font")));
            this.comboBoxNumberOfFrames.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxNumberOfFrames.ImeMode")));
            this.comboBoxNumberOfFrames.ItemHeight = ((int)(resources.GetObject("comboBoxNumberOfFrames.ItemHeight")));
            this.comboBoxNumberOfFrames.Items.AddRange(new object[] {
            resources.GetString("comboBoxNumberOfFrames.Items"),
            resources.GetString("comboBoxNumberOfFrames.Items1"),
            resources.GetString("comboBoxNumberOfFrames.Items2"),
            resources.GetString("comboBoxNumberOfFrames.Items3")});
            this.comboBoxNumberOfFrames.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxNumberOfFrames.Location")));
            this.comboBoxNumberOfFrames.Name = "comboBoxNumberOfFrames";
            this.comboBoxNumberOfFrames.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxNumberOfFrames.Size")));
            this.comboBoxNumberOfFrames.TabIndex = 1;
            this.comboBoxNumberOfFrames.Text = resources.GetString("comboBoxNumberOfFrames.Text");
            this.comboBoxNumberOfFrames.SelectedIndexChanged += new System.EventHandler(this.comboBoxNumberOfFrames_SelectedIndexChanged);
            // 
            // checkBoxFrameNumber
            // 
            this.checkBoxFrameNumber.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxFrameNumber.Font")));
            this.checkBoxFrameNumber.Image = null;
            this.checkBoxFrameNumber.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxFrameNumber.Location")));
            this.checkBoxFrameNumber.Name = "checkBoxFrameNumber";
            this.checkBoxFrameNumber.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxFrameNumber.Size")));
            this.checkBoxFrameNumber.TabIndex = 4;
            this.checkBoxFrameNumber.Text = resources.GetString("checkBoxFrameNumber.Text");
            this.checkBoxFrameNumber.CheckedChanged += new System.EventHandler(this.checkBoxFrameNumber_CheckedChanged);
            // 
            // labelNumberOfFrames
            // 
            this.labelNumberOfFrames.Font = ((System.Drawing.Font)(resources.GetObject("labelNumberOfFrames.Font")));
            this.labelNumberOfFrames.Image = null;
            this.labelNumberOfFrames.Location = ((System.Drawing.Point)(resources.GetObject("labelNumberOfFrames.Location")));
            this.labelNumberOfFrames.Name = "labelNumberOfFrames";
            this.labelNumberOfFrames.Size = ((System.Drawing.Size)(resources.GetObject("labelNumberOfFrames.Size")));
            this.labelNumberOfFrames.TabIndex = 0;
            this.labelNumberOfFrames.Text = resources.GetString("labelNumberOfFrames.Text");
            this.labelNumberOfFrames.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownCopies
            // 
            this.numericUpDownCopies.Font = ((System.Drawing.Font)(resources.GetObject("numericUpDownCopies.Font")));
            this.numericUpDownCopies.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericUpDownCopies.ImeMode")));
            this.numericUpDownCopies.Location = ((System.Drawing.Point)(resources.GetObject("numericUpDownCopies.Location")));
            this.numericUpDownCopies.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numericUpDownCopies.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownCopies.Name = "numericUpDownCopies";
            this.numericUpDownCopies.Size = ((System.Drawing.Size)(resources.GetObject("numericUpDownCopies.Size")));
            this.numericUpDownCopies.TabIndex = 8;
            this.numericUpDownCopies.ThousandsSeparator = ((bool)(resources.GetObject("numericUpDownCopies.ThousandsSeparator")));
            this.numericUpDownCopies.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownCopies.ValueChanged += new System.EventHandler(this.numericUpDownCopies_ValueChanged);
            // 
            // VideoActionPrintUserControl
            // 
            this.Controls.Add(this.groupBoxOutputOptions);
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "VideoActionPrintUserControl";
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.groupBoxOutputOptions.ResumeLayout(false);
            this._PanelOutputOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCopies)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// disable all controls that are user selectable,
		/// </summary>
		public void DisableAllControls()
		{
            string s = string.Empty;

            try
            {
                s = string.Format("{0} entered", "DisableAllControls");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "DisableAllControls", s);

                // Every option control sits inside _PanelOutputOptions, so disabling the panel
                // disables them all at once while the group box and its caption stay as they are.
                _PanelOutputOptions.Enabled = false;
            }
            finally
            {
                s = string.Format("{0} exited", "DisableAllControls");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "DisableAllControls", s);
            }
		}


		/// <summary>
		/// enable all controls that are user selectable,
		/// </summary>
		public void EnableAllControls()
		{
            string s = string.Empty;

            try
            {
                s = string.Format("{0} entered", "EnableAllControls");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "EnableAllControls", s);

                // Re-enables the panel. The title box's ReadOnly state is separate from Enabled
                // and is left unchanged.
                _PanelOutputOptions.Enabled = true;
            }
            finally
            {
                s = string.Format("{0} exited", "EnableAllControls");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "EnableAllControls", s);
            }
        }

		/// <summary>
		/// Handler for when the Page Title checkbox state changes
		/// </summary>
		private void checkBoxAddPageTitle_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unlike the other checkbox handlers, this one also switches the title box between
			// editable and read-only and moves focus.
			bool bVal = false;
            string s = string.Empty;

            try
            {
                s = string.Format("{0} entered", "checkBoxAddPageTitle_CheckedChanged");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "checkBoxAddPageTitle_CheckedChanged", s);

                //Check to see if value has actually changed
                bVal = checkBoxAddPageTitle.Checked;
                // True when AddPageTitleFlag was set externally to the checkbox's new state, so
                // neither the text box nor the event is touched.
                if (bVal == AddPageTitleFlag)
                {
                    s = string.Format("Value has not changes. [{0}]", bVal);
                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "checkBoxAddPageTitle_CheckedChanged", s);
                    return;
                }

                // Checked makes the title editable and focuses it; unchecked locks it and returns
                // focus to the checkbox. The event then receives the old flag (the cache is not
                // yet updated), the new flag, and the current PageTitle.
                if (bVal)
                {
                    textBoxPageTitle.ReadOnly = false;
                    textBoxPageTitle.Focus();
                }
                else
                {
                    textBoxPageTitle.ReadOnly = true;
                    checkBoxAddPageTitle.Focus();
                }
                //Raise the event
                if (AddPageTitleFlagChanged != null)
                {
                    //Call the user-defined callback
                    AddPageTitleFlagChanged(this, new AddPageTitleFlagChangedEventArgs(
                        AddPageTitleFlag,
                        bVal, PageTitle));
                }
                //Update reference variable
                AddPageTitleFlag = bVal;
            }
            finally
            {
                s = string.Format("{0} exited", "checkBoxAddPageTitle_CheckedChanged");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "checkBoxAddPageTitle_CheckedChanged", s);
            }

        }

		/// <summary>
		/// Handler for when the Frame Number checkbox state changes
		/// </summary>
		private void checkBoxFrameNumber_CheckedChanged(object sender, System.EventArgs e)
		{
			bool bVal = false;
            string s = string.Empty;

            try
            {
                s = string.Format("{0} entered", "checkBoxFrameNumber_CheckedChanged");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "checkBoxFrameNumber_CheckedChanged", s);

                //Check to see if value has actually changed
                bVal = checkBoxFrameNumber.Checked;
                // Same compare, raise and update sequence as the title flag: the event args carry
                // the cached old flag followed by the new checkbox state.
                if (bVal == PrintFrameNumberFlag)
                {
                    s = string.Format("Value has not changes. [{0}]", bVal);
                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "checkBoxFrameNumber_CheckedChanged", s);
                    return;
                }
                //Raise the event
                if (PrintFrameNumFlagChanged != null)
                {
                    //Call the user-defined callback
                    PrintFrameNumFlagChanged(this, new PrintFrameNumFlagChangedEventArgs(
                        PrintFrameNumberFlag,
                        bVal));
                }
                //Update reference variable
                PrintFrameNumberFlag = bVal;
            }
            finally
            {
                s = string.Format("{0} exited", "checkBoxFrameNumber_CheckedChanged");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "checkBoxFrameNumber_CheckedChanged", s);
            }
        }

		/// <summary>
		/// Handler for when the Frame Time checkbox state changes
		/// </summary>
		private void checkBoxFrameTime_CheckedChanged(object sender, System.EventArgs e)
		{
			bool bVal = false;
            string s = string.Empty;

            try
            {
                s = string.Format("{0} entered", "checkBoxFrameTime_CheckedChanged");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "checkBoxFrameTime_CheckedChanged", s);

                //Check to see if value has actually changed
                bVal = checkBoxFrameTime.Checked;
                // Mirrors the frame number handler for the frame time checkbox and its
                // PrintFrameTimeFlagChanged event.
                if (bVal == PrintFrameTimeFlag)
                {
                    s = string.Format("Value has not changes. [{0}]", bVal);
                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "checkBoxFrameTime_CheckedChanged", s);
                    return;
                }
                //Raise the event
                if (PrintFrameTimeFlagChanged != null)
                {
                    //Call the user-defined callback
                    PrintFrameTimeFlagChanged(this, new PrintFrameTimeFlagChangedEventArgs(
                        PrintFrameTimeFlag,
                        bVal));
                }
                //Update reference variable
                PrintFrameTimeFlag = bVal;
            }
            finally
            {
                s = string.Format("{0} exited", "checkBoxFrameTime_CheckedChanged");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "checkBoxFrameTime_CheckedChanged", s);
            }
        }

        /// <summary>
        /// DesignMode is false at run time, so the skin color is applied only in the running
        /// product and not inside the designer; base.OnLoad runs afterwards so Load subscribers see
        /// the skinned background.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // this indicates that we're running in the actual product
            if (!DesignMode)
            {
                LoadOVSkin();
            }

            base.OnLoad(e);
        }

		/// <summary>
		/// Num Copies control has changed
		/// </summary>
		private void numericUpDownCopies_ValueChanged(object sender, System.EventArgs e)
		{
			// The designer limits numericUpDownCopies to 1 through 99. Convert.ToInt32 rounds the
			// decimal Value to an int, which is then compared with the cached NumberOfCopies.
			int iValue = _DefaultNumCopies;
            string s = string.Empty;

            try
            {
                s = string.Format("{0} entered", "numericUpDownCopies_ValueChanged");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "numericUpDownCopies_ValueChanged", s);

                //Check to see if value has actually changed
                iValue = Convert.ToInt32(numericUpDownCopies.Value);
                if (iValue == NumberOfCopies)
                {
                    s = string.Format("Value has not changes. [{0}]", iValue);
                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "numericUpDownCopies_ValueChanged", s);
                    return;
                }
                //Raise the event
                if (NumCopiesChanged != null)
                {
                    //Call the user-defined callback
                    NumCopiesChanged(this, new NumCopiesChangedEventArgs(
                        NumberOfCopies,
                        iValue));
                }

                //Update reference variable
                NumberOfCopies = iValue;
            }
            finally
            {
                s = string.Format("{0} exited", "numericUpDownCopies_ValueChanged");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "numericUpDownCopies_ValueChanged", s);
            }
        }

		/// <summary>
		/// combobox control has changed
		/// </summary>
		private void comboBoxNumberOfFrames_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The early return needs both an unchanged count and
			// FullPanelUserControl.ActivePreviewInitialized being true. Before previews are
			// initialized, re-selecting the same count still raises NumFramesChanged. Example:
			// with FramesPerPage 4 and initialized previews, picking index 1 gives 9, raises the
			// event with (4, 9), then stores 9.
			int iValue = 0;
            string s = string.Empty;

            try
            {
                s = string.Format("{0} entered", "comboBoxNumberOfFrames_SelectedIndexChanged");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "comboBoxNumberOfFrames_SelectedIndexChanged", s);


                //Check to see if value has actually changed
                iValue = GetFramesPerPage(comboBoxNumberOfFrames.SelectedIndex);

                //important to not do anything if values haven't changed, particularly important at startup time.
                // the base control will call this method once to intitialize the active preview grid size, and then
                // whenever this method is called after the previews have been initialized then we will pass along
                // to the parent to initialize the previews to the specifed grid size
                if ((iValue == FramesPerPage) && (FullPanelUserControl.ActivePreviewInitialized == true))
                {
                    s = string.Format("Value has not changes. [{0}]", iValue);
                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "comboBoxNumberOfFrames_SelectedIndexChanged", s);
                    return;
                }
                //Raise the event
                if (NumFramesChanged != null)
                {
                    //Call the user-defined callback
                    NumFramesChanged(this, new NumFramesChangedEventArgs(
                        FramesPerPage,
                        iValue));
                }

                //Update reference variable
                FramesPerPage = iValue;
            }
            finally
            {
                s = string.Format("{0} exited", "comboBoxNumberOfFrames_SelectedIndexChanged");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "comboBoxNumberOfFrames_SelectedIndexChanged", s);
            }
        }

		/// <summary>
		/// textBox control text changed for the Title
		/// </summary>
		private void textBoxPageTitle_TextChanged(object sender, System.EventArgs e)
		{
			// The event fires only when the title checkbox is checked, but PageTitle is updated
			// either way. Text set programmatically while the box is unchecked is therefore
			// carried later in AddPageTitleFlagChanged's args when the box is checked.
			string sVal = string.Empty;
            string s = string.Empty;

            try
            {
                s = string.Format("{0} entered", "textBoxPageTitle_TextChanged");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "textBoxPageTitle_TextChanged", s);

                // The comparison is case-sensitive and uses the current culture, so "Title" and
                // "title" count as a change.
                sVal = textBoxPageTitle.Text;

                //Check to see if value has actually changed
                if (string.Compare(sVal, PageTitle, false, CultureInfo.CurrentCulture) == 0)
                {
                    s = string.Format("Value has not changes. [{0}]", sVal);
                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "textBoxPageTitle_TextChanged", s);
                    return;
                }
                //Raise the event
                if ((checkBoxAddPageTitle.Checked == true) && (PrintTitleChanged != null))
                {
                    //Call the user-defined callback
                    PrintTitleChanged(this, new PrintTitleChangedEventArgs(
                        PageTitle,
                        sVal));
                }

                //Update reference variable
                PageTitle = sVal;
            }
            finally
            {
                s = string.Format("{0} exited", "textBoxPageTitle_TextChanged");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "textBoxPageTitle_TextChanged", s);
            }
        }
		#endregion

		#region Private Methods

		/// <summary>
		/// Maps a combo index to the cell count of a square grid: 0→4, 1→9, 2→16, 3→25. Any other
		/// index, including -1 for no selection, falls back to 4.
		/// </summary>
		private int GetFramesPerPage(int comboIndex)
		{
            string s = string.Empty;
            int iReturn;

            try
            {
                s = string.Format("{0} entered", "GetFramesPerPage");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "GetFramesPerPage", s);

                switch (comboIndex)
                {
                    case 0: //2x2
                        iReturn = 4;
                        break;
                    case 1: //3x3
                        iReturn = 9;
                        break;
                    case 2: //4x4
                        iReturn = 16;
                        break;
                    case 3: //5x5
                        iReturn = 25;
                        break;
                    default: //2x2
                        iReturn = 4;
                        break;
                }
            }
            finally
            {
                s = string.Format("{0} exited", "GetFramesPerPage");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "GetFramesPerPage", s);
            }

            // Returned after the finally block; every switch branch assigns iReturn, so it is
            // always definitely assigned here.
            return iReturn;
        }
        /// <summary>
        /// Writes only an exit trace message: there is no entry message and no state change.
        /// </summary>
        public void InitControl()
        {
            string s = string.Empty;
            s = string.Format("{0} exited", "InitControl");
            VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "InitControl", s);
        }

        /// <summary>
        /// Load default OneVoice skin
        /// </summary>
        private void LoadOVSkin()
        {
            // Called only from OnLoad outside design mode; the color comes from the skin's "White"
            // entry.
            BackColor = Skin.GetColor("White");
        }

		#endregion
	}
}
