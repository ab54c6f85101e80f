/*
 * A WinForms control for choosing a print package: four ready-made layouts or a custom one, which
 * images to print, and two dialogs, one to customize the package and one for more print options.
 * Each radio handler compares its option with the stored selection and raises a change event only
 * when they differ. The event gets the old value from the property and the new value in its
 * arguments, and the stored value is updated after the event returns. The constructor builds the
 * customize data and form, default more-options data and region-based tooltips, and OnLoad adds
 * culture-based skin images. Hosts can enable or disable the whole control or just the ready-made
 * packages, and the static LocalPhotoSizes and WhoopsCopy are shared by every instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using IXVEVO.CUE.Gallery.PrintTab;
using IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using IXVEVO.CUE.Utilities.InteropServices.CUE;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.CUE.Utilities.WorldPhoto;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using WinForms = global::System.Windows.Forms;
using Resources = IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources;
using ResourcesFactory = IXVEVO.CUE.Printing.Subsystem.PrintResources.ResourcesFactory;
using Tracing = IXVEVO.CUE.Gallery.PrintTab.Tracing;

namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
	/// <summary>
	/// Summary description for PhotoPrintUserControl.
	/// </summary>
	[ComVisible(false)]
	[ClassInterface(ClassInterfaceType.None)]
	public class PhotoPrintUserControl : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl
	{
		/// <summary>
		/// Each panel fills its group box, so enabling or disabling a panel covers every button
		/// inside it.
		/// </summary>
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _PanelImagesToPrint;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _PanelPackageSelection;
		private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _ButtonModify;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton _RadioButtonCustom;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton _RadioButtonIcon4;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton _RadioButtonIcon3;
		private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _ButtonMoreOptions;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton _RadioButtonIcon2;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton _RadioButtonIcon1;
		/// <summary>
		/// The designer starts this group box with Visible set to false, so its two radio buttons
		/// stay hidden until other code shows it.
		/// </summary>
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox _GroupBoxImagesToPrint;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton _RadioButtonSingleSelection;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton _RadioButtonAll;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox _GroupBoxPackageSelection;

		#region Constants

		/// <summary>
		/// Passed as the class label to every PhotoPrintTrace.TraceMsg call in this control.
		/// </summary>
		private const string CLASSNAME = "PhotoPrintUserControl";
		public const int REUSE_COUNT = 8;
		public const int CUSTOM_MIN_SIZE = 66;

		#endregion

		#region Variables
		/// <summary>
		/// The designer checks _RadioButtonAll and _RadioButtonIcon1 before their CheckedChanged
		/// handlers are attached, so those first checks raise no events. This field and
		/// _PackageSelection keep their type defaults until a handler or a setter changes them.
		/// </summary>
		private ImagesToPrintOption _ImagesToPrint;
		private PackageSelectionOption _PackageSelection;
		private string _UserControlID;
		/// <summary>
		/// Starts true, is cleared by DisablePredefinePackageControls and is set again by
		/// EnablePredefinePackageControls.
		/// </summary>
		private bool _PreDefPkgAvailFlag = true;
		/// <summary>
		/// Controls whether DisablePredefinePackageControls shows its message. It is cleared when
		/// the user ticks the dialog's checkbox, and the public setter can turn it back on.
		/// </summary>
		private bool _ShowDialogsFlag = true;
		private static IXVEVO.CUE.Utilities.WorldPhoto.SizeCollection _LocalPhotoSizes = null;
		/// <summary>
		/// Filled from ResourcesFactory.Resources in the constructor. SetPackageSelectionToolTips
		/// reads its strings through this field, while the dialog code in
		/// DisablePredefinePackageControls and buttonMoreOptions_Click reads through
		/// ResourcesFactory directly.
		/// </summary>
		private IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources _PrintResources = null;
		/// <summary>
		/// All the images in the cache.
		/// </summary>
		private VirtualImageCollection _AllImages;
        /// <summary>
        /// Stays null until the first More Options click, which creates the form; later clicks
        /// reuse it.
        /// </summary>
        private IXVEVO.CUE.Printing.Subsystem.MoreOptionsForm _MoreOptionsForm = null;
		/// <summary>
		/// The constructor fills it with defaults. buttonMoreOptions_Click replaces it only when
		/// the dialog returns data that is not cancelled and differs from it.
		/// </summary>
		private IXVEVO.CUE.Printing.Subsystem.MoreOptionsData _MoreOptionsData = null;
		/// <summary>
		/// The constructor creates it, and buttonModify_Click makes a new one if it has become
		/// null.
		/// </summary>
		private CustomizeForm _CustomizeForm = null;
		/// <summary>
		/// The constructor creates this object and hands it to _CustomizeForm, so both start out
		/// referring to the same instance.
		/// </summary>
		private CustomizeData _CustomizeData = null;
		private static int[,] _WhoopsCopy = null;
		private System.Windows.Forms.ToolTip _ToolTip;
		private System.ComponentModel.Container components = null;

		#endregion

		#region Properties

		/// <summary>
		/// Replacing this value does not update _CustomizeForm.CustomizeData, which keeps the
		/// object the constructor created. buttonModify_Click passes the current field to ShowUI.
		/// </summary>
		public CustomizeData CustomizeData
		{
			get {return _CustomizeData; }
			set {_CustomizeData = value; }
		}

		/// <summary>
		/// The setter raises no event and does not change which radio button is checked. It does
		/// change what the handlers compare against, so after it is set, a click on the matching
		/// option raises nothing.
		/// </summary>
		public ImagesToPrintOption ImagesToPrint 
		{
			get {return _ImagesToPrint; }
			set {_ImagesToPrint = value; }
			
		}
        
		/// <summary>
		/// This is the data handed to the More Options dialog, and it is also reported as the
		/// previous value when MorePackageDataChanged fires.
		/// </summary>
		public IXVEVO.CUE.Printing.Subsystem.MoreOptionsData MoreOptionsData 
		{
			get { return _MoreOptionsData; }
			set { _MoreOptionsData = value; }
		}

		/// <summary>
		/// Like ImagesToPrint, setting this moves no radio button and raises no event. It only
		/// changes the value the package handlers compare with.
		/// </summary>
		public PackageSelectionOption PackageSelection
		{
			get { return _PackageSelection; }
			set { _PackageSelection = value; }
		}

		/// <summary>
		/// When set to false, DisablePredefinePackageControls still disables the buttons but shows
		/// no message.
		/// </summary>
		public bool ShowDialogsFlag
		{
			get { return _ShowDialogsFlag; }
			set { _ShowDialogsFlag = value; }
			
		}

		/// <summary>
		/// All the images in the cache.
		/// </summary>
		public VirtualImageCollection AllImages 
		{
		    // buttonModify_Click copies this into _CustomizeData.AllImages before opening the
		    // customize dialog.
		    get {return _AllImages; }
			set {_AllImages = value; }
		}

		public IXVEVO.CUE.Printing.Subsystem.BinPackData Customize_BinPackData
		{ 
			// Reads and writes through _CustomizeData, which the constructor creates; setting
			// CustomizeData to null makes both accessors throw.
			get {return _CustomizeData.BinPackData;}
			set {_CustomizeData.BinPackData = value; }
		}

		public CustomizeForm CustomizeForm 
		{
			get {return _CustomizeForm;}
		}

		/// <summary>
		/// Static, so the size collection is shared by all instances rather than kept per control.
		/// </summary>
		public static IXVEVO.CUE.Utilities.WorldPhoto.SizeCollection LocalPhotoSizes 
		{
			get {return _LocalPhotoSizes;}
			set {_LocalPhotoSizes=value;}
		}

		/// <summary>
		/// Returns null until buttonMoreOptions_Click has run at least once.
		/// </summary>
		public IXVEVO.CUE.Printing.Subsystem.MoreOptionsForm MoreOptionsFormObj 
		{ 
		    get {return _MoreOptionsForm;} 
		}

		/// <summary>
		/// Read-only. It changes only through the Enable/DisablePredefinePackageControls pair.
		/// </summary>
		public bool PreDefPkgAvailFlag 
		{ 
			get { return _PreDefPkgAvailFlag; }
		}

		/// <summary>
		/// Setting Checked on the returned button runs radioButtonCustom_CheckedChanged, just as a
		/// user click would.
		/// </summary>
		public IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton RadioButtonCustom 
		{
			get { return _RadioButtonCustom; }
		}

		public IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton RadioButtonIcon1
		{ 
			get { return _RadioButtonIcon1; }
		}

		public IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton RadioButtonIcon2 
		{ 
			get { return _RadioButtonIcon2; }
		}

		public IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton RadioButtonIcon3
		{ 
			get { return _RadioButtonIcon3; }
		}

		public IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton RadioButtonIcon4 
		{ 
			get { return _RadioButtonIcon4; }
		}

		/// <summary>
		/// Assigning this after construction does not rebuild the tooltips, which were set from the
		/// value present when the constructor ran.
		/// </summary>
		public IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources ResourceAssembly 
		{
			get {return _PrintResources;}
			set {_PrintResources=value;}
		}

		/// <summary>
		/// Stored and returned as given, with no checks.
		/// </summary>
		public string UserControlID
		{ 
			get {return _UserControlID;}
			set {_UserControlID=value;}
		}

		/// <summary>
		/// Static, so every instance of this control shares the same array.
		/// </summary>
		public static int[,] WhoopsCopy 
		{
			get {return _WhoopsCopy;}
			set {_WhoopsCopy=value;}
		}

		#endregion

		#region Events
		/// <summary>
		/// Raised after every close of the customize dialog, whether or not the data changed.
		/// </summary>
		public event CustomPackageDataChangedEventHandler CustomPackageDataChanged;

		/// <summary>
		/// Raised by the All and Single Selection handlers, before ImagesToPrint is updated.
		/// </summary>
		public event ImagesToPrintChangedEventHandler ImagesToPrintChanged;

		/// <summary>
		/// Raised only after the More Options dialog returns data that is not cancelled and differs
		/// from the stored options.
		/// </summary>
		public event MorePackageDataChangedEventHandler MorePackageDataChanged;

		/// <summary>
		/// Raised by the four package handlers and the Custom handler, before PackageSelection is
		/// updated.
		/// </summary>
		public event PackageSelectionChangedEventHandler PackageSelectionChanged;
		#endregion

		#region Ctor & Dtor

		public PhotoPrintUserControl()
		{
			string trace = string.Empty;
			try
			{
				// Each traced method logs entry in its try block and exit in its finally block, so
				// the exit line is written even when the body throws.
				trace = string.Format("{0} entered", "PhotoPrintUserControl Ctor");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "PhotoPrintUserControl Ctor", trace);

				// This call is required by the Windows.Forms Designer.
				InitializeComponent();
				// The data is created before the form so it can be assigned to the form straight
				// away.
				_CustomizeData = new CustomizeData();
				_CustomizeForm = new CustomizeForm();
				_CustomizeForm.CustomizeData = _CustomizeData;

				// Initialize default print options data...This works around a project persist problem.
				_MoreOptionsData = new IXVEVO.CUE.Printing.Subsystem.MoreOptionsData();
				// These three settings are the defaults the More Options dialog receives on its
				// first opening.
				_MoreOptionsData.AutoAdjust = false;
				_MoreOptionsData.CropSetting = CropEnum.CROP_ENTIRE_IMAGE;
				_MoreOptionsData.PrintDate = false;

				// The print resources must be assigned before SetPackageSelectionToolTips runs,
				// because the tooltip text is read through _PrintResources.
				_PrintResources = ResourcesFactory.Resources;
				// Created before SetPackageSelectionToolTips runs, because that method calls
				// SetToolTip on it.
				_ToolTip = new System.Windows.Forms.ToolTip();
				// Tooltips follow the region read from the photo size file, not the UI culture;
				// any failure while reading it is traced and leaves the buttons without tooltips.
				SetPackageSelectionToolTips();
			}
			finally
			{
				trace = string.Format("{0} exited", "PhotoPrintUserControl Ctor");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "PhotoPrintUserControl Ctor", trace);
			}

		}

		/// <summary>
		/// Standard designer dispose: the container is disposed when it is non-null, and then the
		/// base class disposes the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{ 
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoPrintUserControl));
			this._GroupBoxPackageSelection = new IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox();
			this._PanelPackageSelection = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._ButtonModify = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
			this._RadioButtonCustom = new IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton();
			this._RadioButtonIcon4 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton();
			this._RadioButtonIcon3 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton();
			this._ButtonMoreOptions = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
			this._RadioButtonIcon2 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton();
			this._RadioButtonIcon1 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton();
			this._GroupBoxImagesToPrint = new IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox();
			this._PanelImagesToPrint = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._RadioButtonSingleSelection = new IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton();
			this._RadioButtonAll = new IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton();
			this._GroupBoxPackageSelection.SuspendLayout();
			this._PanelPackageSelection.SuspendLayout();
			this._GroupBoxImagesToPrint.SuspendLayout();
			this._PanelImagesToPrint.SuspendLayout();
			this.SuspendLayout();
			// 
			// _GroupBoxPackageSelection
			// 
			this._GroupBoxPackageSelection.Controls.AddRange(new System.Windows.Forms.Control[] {
																									this._PanelPackageSelection});
			this._GroupBoxPackageSelection.Font = ((System.Drawing.Font)(resources.GetObject("_GroupBoxPackageSelection.Font")));
			this._GroupBoxPackageSelection.Location = ((System.Drawing.Point)(resources.GetObject("_GroupBoxPackageSelection.Location")));
			this._GroupBoxPackageSelection.Name = "_GroupBoxPackageSelection";
			this._GroupBoxPackageSelection.Size = ((System.Drawing.Size)(resources.GetObject("_GroupBoxPackageSelection.Size")));
			this._GroupBoxPackageSelection.TabIndex = 0;
			this._GroupBoxPackageSelection.TabStop = false;
			this._GroupBoxPackageSelection.Text = resources.GetString("_GroupBoxPackageSelection.Text");
			// 
			// _PanelPackageSelection
			// 
			this._PanelPackageSelection.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._PanelPackageSelection.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._PanelPackageSelection.Controls.AddRange(new System.Windows.Forms.Control[] {
																								 this._ButtonModify,
																								 this._RadioButtonCustom,
																								 this._RadioButtonIcon4,
																								 this._RadioButtonIcon3,
																								 this._ButtonMoreOptions,
																								 this._RadioButtonIcon2,
																								 this._RadioButtonIcon1});
			this._PanelPackageSelection.Dock = System.Windows.Forms.DockStyle.Fill;
			this._PanelPackageSelection.Font = ((System.Drawing.Font)(resources.GetObject("_PanelPackageSelection.Font")));
			this._PanelPackageSelection.Location = ((System.Drawing.Point)(resources.GetObject("_PanelPackageSelection.Location")));
			this._PanelPackageSelection.Name = "_PanelPackageSelection";
			this._PanelPackageSelection.Size = ((System.Drawing.Size)(resources.GetObject("_PanelPackageSelection.Size")));
			this._PanelPackageSelection.TabIndex = 0;
			// 
			// _ButtonModify
			// 
			this._ButtonModify.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
			this._ButtonModify.Font = ((System.Drawing.Font)(resources.GetObject("_ButtonModify.Font")));
			this._ButtonModify.Image = null;
			this._ButtonModify.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._ButtonModify.Location = ((System.Drawing.Point)(resources.GetObject("_ButtonModify.Location")));
			this._ButtonModify.Name = "_ButtonModify";
			this._ButtonModify.Size = ((System.Drawing.Size)(resources.GetObject("_ButtonModify.Size")));
			this._ButtonModify.TabIndex = 5;
			this._ButtonModify.Text = resources.GetString("_ButtonModify.Text");
			this._ButtonModify.Click += new System.EventHandler(this.buttonModify_Click);
			// 
			// _RadioButtonCustom
			// 
			this._RadioButtonCustom.Font = ((System.Drawing.Font)(resources.GetObject("_RadioButtonCustom.Font")));
			this._RadioButtonCustom.Image = null;
			this._RadioButtonCustom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._RadioButtonCustom.Location = ((System.Drawing.Point)(resources.GetObject("_RadioButtonCustom.Location")));
			this._RadioButtonCustom.Name = "_RadioButtonCustom";
			this._RadioButtonCustom.Size = ((System.Drawing.Size)(resources.GetObject("_RadioButtonCustom.Size")));
			this._RadioButtonCustom.TabIndex = 4;
			this._RadioButtonCustom.Text = resources.GetString("_RadioButtonCustom.Text");
			this._RadioButtonCustom.CheckedChanged += new System.EventHandler(this.radioButtonCustom_CheckedChanged);
			// 
			// _RadioButtonIcon4
			// 
			this._RadioButtonIcon4.Font = ((System.Drawing.Font)(resources.GetObject("_RadioButtonIcon4.Font")));
			this._RadioButtonIcon4.Image = null;
			this._RadioButtonIcon4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._RadioButtonIcon4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._RadioButtonIcon4.Location = ((System.Drawing.Point)(resources.GetObject("_RadioButtonIcon4.Location")));
			this._RadioButtonIcon4.Name = "_RadioButtonIcon4";
			this._RadioButtonIcon4.Size = ((System.Drawing.Size)(resources.GetObject("_RadioButtonIcon4.Size")));
			this._RadioButtonIcon4.TabIndex = 3;
			this._RadioButtonIcon4.Text = resources.GetString("_RadioButtonIcon4.Text");
			this._RadioButtonIcon4.CheckedChanged += new System.EventHandler(this.radioButtonIcon4_CheckedChanged);
			// 
			// _RadioButtonIcon3
			// 
			this._RadioButtonIcon3.Font = ((System.Drawing.Font)(resources.GetObject("_RadioButtonIcon3.Font")));
			this._RadioButtonIcon3.Image = null;
			this._RadioButtonIcon3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._RadioButtonIcon3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._RadioButtonIcon3.Location = ((System.Drawing.Point)(resources.GetObject("_RadioButtonIcon3.Location")));
			this._RadioButtonIcon3.Name = "_RadioButtonIcon3";
			this._RadioButtonIcon3.Size = ((System.Drawing.Size)(resources.GetObject("_RadioButtonIcon3.Size")));
			this._RadioButtonIcon3.TabIndex = 2;
			this._RadioButtonIcon3.Text = resources.GetString("_RadioButtonIcon3.Text");
			this._RadioButtonIcon3.CheckedChanged += new System.EventHandler(this.radioButtonIcon3_CheckedChanged);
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
			this._ButtonMoreOptions.TabIndex = 6;
			this._ButtonMoreOptions.Text = resources.GetString("_ButtonMoreOptions.Text");
			this._ButtonMoreOptions.Click += new System.EventHandler(this.buttonMoreOptions_Click);
			// 
			// _RadioButtonIcon2
			// 
			this._RadioButtonIcon2.Font = ((System.Drawing.Font)(resources.GetObject("_RadioButtonIcon2.Font")));
			this._RadioButtonIcon2.Image = null;
			this._RadioButtonIcon2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._RadioButtonIcon2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._RadioButtonIcon2.Location = ((System.Drawing.Point)(resources.GetObject("_RadioButtonIcon2.Location")));
			this._RadioButtonIcon2.Name = "_RadioButtonIcon2";
			this._RadioButtonIcon2.Size = ((System.Drawing.Size)(resources.GetObject("_RadioButtonIcon2.Size")));
			this._RadioButtonIcon2.TabIndex = 1;
			this._RadioButtonIcon2.Text = resources.GetString("_RadioButtonIcon2.Text");
			this._RadioButtonIcon2.CheckedChanged += new System.EventHandler(this.radioButtonIcon2_CheckedChanged);
			// 
			// _RadioButtonIcon1
			// 
			this._RadioButtonIcon1.Checked = true;
			this._RadioButtonIcon1.Font = ((System.Drawing.Font)(resources.GetObject("_RadioButtonIcon1.Font")));
			this._RadioButtonIcon1.Image = null;
			this._RadioButtonIcon1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._RadioButtonIcon1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._RadioButtonIcon1.Location = ((System.Drawing.Point)(resources.GetObject("_RadioButtonIcon1.Location")));
			this._RadioButtonIcon1.Name = "_RadioButtonIcon1";
			this._RadioButtonIcon1.Size = ((System.Drawing.Size)(resources.GetObject("_RadioButtonIcon1.Size")));
			this._RadioButtonIcon1.TabIndex = 0;
			this._RadioButtonIcon1.TabStop = true;
			this._RadioButtonIcon1.Text = resources.GetString("_RadioButtonIcon1.Text");
			this._RadioButtonIcon1.CheckedChanged += new System.EventHandler(this.radioButtonIcon1_CheckedChanged);
			// 
			// _GroupBoxImagesToPrint
			// 
			this._GroupBoxImagesToPrint.Controls.AddRange(new System.Windows.Forms.Control[] {
																								 this._PanelImagesToPrint});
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
			this._PanelImagesToPrint.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this._RadioButtonSingleSelection,
																							  this._RadioButtonAll});
			this._PanelImagesToPrint.Dock = System.Windows.Forms.DockStyle.Fill;
			this._PanelImagesToPrint.Font = ((System.Drawing.Font)(resources.GetObject("_PanelImagesToPrint.Font")));
			this._PanelImagesToPrint.Location = ((System.Drawing.Point)(resources.GetObject("_PanelImagesToPrint.Location")));
			this._PanelImagesToPrint.Name = "_PanelImagesToPrint";
			this._PanelImagesToPrint.Size = ((System.Drawing.Size)(resources.GetObject("_PanelImagesToPrint.Size")));
			this._PanelImagesToPrint.TabIndex = 0;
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
			// PhotoPrintUserControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this._GroupBoxImagesToPrint,
																		  this._GroupBoxPackageSelection});
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "PhotoPrintUserControl";
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this._GroupBoxPackageSelection.ResumeLayout(false);
			this._PanelPackageSelection.ResumeLayout(false);
			this._GroupBoxImagesToPrint.ResumeLayout(false);
			this._PanelImagesToPrint.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#endregion

		#region Public Methods

		/// <summary>
		/// Enables the control itself as well as both panels; DisableAllControls clears the same
		/// three.
		/// </summary>
		public void EnableAllControls()
		{
			string trace = string.Empty;
			try
			{
				trace = string.Format("{0} entered", "EnableAllControls");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "EnableAllControls", trace);
				// The panels are enabled explicitly as well, so a panel that was disabled on its
				// own is turned back on here.
				this.Enabled = true;
				_PanelPackageSelection.Enabled = true;
				_PanelImagesToPrint.Enabled = true;
			}
			finally
			{
				trace = string.Format("{0} exited", "EnableAllControls");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "EnableAllControls", trace);
			}
			return;
		}

		/// <summary>
		/// Reverses DisablePredefinePackageControls for the four package buttons and marks
		/// ready-made packages as available again; it shows no dialog.
		/// </summary>
		public void EnablePredefinePackageControls()
		{
			// Unlike DisablePredefinePackageControls, this takes no PhotoPrintData and never looks
			// at _ShowDialogsFlag.
			string trace = string.Empty;
			try
			{
				trace = string.Format("{0} entered", "EnablePredefinePackageControls");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "EnablePredefinePackageControls", trace);
				_RadioButtonIcon1.Enabled = true;
				_RadioButtonIcon2.Enabled = true;
				_RadioButtonIcon3.Enabled = true;
				_RadioButtonIcon4.Enabled = true;
				_PreDefPkgAvailFlag = true;
			}
			finally
			{
				trace = string.Format("{0} exited", "EnablePredefinePackageControls");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "EnablePredefinePackageControls", trace);
			}
			return;
		}

		/// <summary>
		/// This is the reverse of EnableAllControls. The enabled state of individual package
		/// buttons and _PreDefPkgAvailFlag are left as they are, so enabling again restores
		/// whatever they held.
		/// </summary>
		public void DisableAllControls()
		{
			string trace = string.Empty;
			try
			{
				trace = string.Format("{0} entered", "DisableAllControls");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "DisableAllControls", trace);
				this.Enabled = false;
				_PanelPackageSelection.Enabled = false;
				_PanelImagesToPrint.Enabled = false;
			}
			finally
			{
				trace = string.Format("{0} exited", "DisableAllControls");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "DisableAllControls", trace);
			}
			return;
		}

		/// <summary>
		/// Disables the four ready-made package buttons and clears PreDefPkgAvailFlag; printData is
		/// read only to pick the region-specific message.
		/// </summary>
		public void DisablePredefinePackageControls(PhotoPrintData printData)
		{
			string trace = string.Empty;
			try
			{
				trace = string.Format("{0} entered", "DisablePredefinePackageControls");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "DisablePredefinePackageControls", trace);
				_RadioButtonIcon1.Enabled = false;
				_RadioButtonIcon2.Enabled = false;
				_RadioButtonIcon3.Enabled = false;
				_RadioButtonIcon4.Enabled = false;
				// The buttons and the flag are changed before any dialog appears. If the dialog
				// code throws, the exception propagates but the controls stay disabled.
				_PreDefPkgAvailFlag = false;

				// you must use the MessageDialog.ShowWithCheckbox for the dialogs to display in the window
				//	that the application is hosted in.
				if (_ShowDialogsFlag)
				{
					// Starts false so the flag ends up true only when the dialog reports the
					// checkbox as ticked.
					bool doNotShowAgain=false;
					// The caption and message are looked up with CurrentCulture.
					// SetPackageSelectionToolTips uses CurrentUICulture instead.
					string dialogCaption=ResourcesFactory.Resources.StringResourceManager.GetString(Resources._HPImageZone, System.Threading.Thread.CurrentThread.CurrentCulture);
					string dialogMessage = string.Empty;
					// Only the US template region gets the US wording; every other region
					// falls through to the non-US message.
					if(printData.TemplateRegion == TemplateRegion.US)
					{
						// printData is read only inside this branch. A null printData throws here
						// only when _ShowDialogsFlag is true; otherwise it is never touched.
						dialogMessage =ResourcesFactory.Resources.StringResourceManager.GetString(Resources.NoPredefinedPkgMsgUS,System.Threading.Thread.CurrentThread.CurrentCulture);
					}
					else
					{
						dialogMessage =ResourcesFactory.Resources.StringResourceManager.GetString(Resources.NoPredefinedPkgMsgNonUS,System.Threading.Thread.CurrentThread.CurrentCulture);
					}
					// The dialog offers only an OK button. The checkbox result comes back through
					// the ref argument.
					MessageDialog.ShowWithCheckbox(dialogMessage,
												   dialogCaption,
												   ref doNotShowAgain,
												   MessageBoxButtons.OK);
					if ( doNotShowAgain )
					{
						_ShowDialogsFlag = false;
					}//end if message flag
				}//end if dialogs enabled
			}
			finally
			{
				trace = string.Format("{0} exited", "DisablePredefinePackageControls");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "DisablePredefinePackageControls", trace);
			}
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Despite the region name, this method is private. It wraps the native call in the same
		/// entry/exit tracing used elsewhere.
		/// </summary>
		private void ResetFPUExceptionMask()
		{
			string trace = string.Empty;

			try
			{
				trace = string.Format("{0} entered", "ResetFPUExceptionMask");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ResetFPUExceptionMask", trace);

				// Passing all bits set writes a full mask to the FPU exception control word.
				CRTWrapper.SetFPUExceptionControlWord(uint.MaxValue);
				// Returning inside the try block still runs the finally block, so the exit trace
				// is always written.
				return;
			}
			finally
			{
				trace = string.Format("{0} exited", "ResetFPUExceptionMask");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "ResetFPUExceptionMask", trace);
			}

		}

		#endregion

		#region Events

		/// <summary>
		/// Skin images are loaded only at run time, since the designer has no skin to read from.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			if (!this.DesignMode)
			{
				LoadOVSkin();
			}
			// The base OnLoad is called after the skin is applied, so Load subscribers already see
			// the skin colour and images.
			base.OnLoad (e);
		}

		/// <summary>
		/// This handler sets the pattern that the other four package handlers and the two image
		/// handlers copy. It skips an unchanged value, raises the event with old and new values,
		/// then stores the new value.
		/// </summary>
		private void radioButtonIcon1_CheckedChanged(object sender, System.EventArgs e)
		{
			PackageSelectionOption newSelection = PackageSelectionOption.PACKAGE_1;
			string trace = string.Empty;
			try 
			{
				trace = string.Format("{0} entered", "radioButtonIcon1_CheckedChanged");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "radioButtonIcon1_CheckedChanged", trace);

				newSelection = PackageSelectionOption.PACKAGE_1;
				// Changing Checked on one radio button of a group also fires CheckedChanged on the
				// button being cleared, so this handler runs for both checking and unchecking.
				// Comparing against the stored selection keeps the event from firing twice for the
				// same value.
				if (newSelection == PackageSelection)
				{
					// An unchanged value is traced at Info level and ends the handler without
					// raising an event.
					trace = string.Format("Value has not changes. [{0}]", newSelection);
					PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "radioButtonIcon1_CheckedChanged", trace);
					return ;
				}
				// Subscribers receive the old value through PackageSelection and the new one
				// through the arguments, because the field is updated only after the event
				// returns. Moving the assignment above the raise would make both values the same.
				if(PackageSelectionChanged!=null)
				{
					PackageSelectionChanged( this, new PackageSelectionChangedEventArgs(PackageSelection,newSelection));
				}
				PackageSelection = newSelection;
				return ;
			}
			finally
			{
				trace = string.Format("{0} exited", "radioButtonIcon1_CheckedChanged");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "radioButtonIcon1_CheckedChanged", trace);
			}
		}

		/// <summary>
		/// Same steps as the Icon1 handler, with PACKAGE_2 as the option.
		/// </summary>
		private void radioButtonIcon2_CheckedChanged(object sender, System.EventArgs e)
		{
			PackageSelectionOption newSelection = PackageSelectionOption.PACKAGE_2;
			string trace = string.Empty;
			try 
			{
				trace = string.Format("{0} entered", "radioButtonIcon2_CheckedChanged");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "radioButtonIcon2_CheckedChanged", trace);

				newSelection = PackageSelectionOption.PACKAGE_2;
				if (newSelection == PackageSelection)
				{
					trace = string.Format("Value has not changes. [{0}]", newSelection);
					PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "radioButtonIcon2_CheckedChanged", trace);
					return ;
				}
				if(PackageSelectionChanged!=null)
				{
					PackageSelectionChanged( this, new PackageSelectionChangedEventArgs(PackageSelection,newSelection));
				}
				PackageSelection = newSelection;
				return ;
			}
			finally
			{
				trace = string.Format("{0} exited", "radioButtonIcon2_CheckedChanged");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "radioButtonIcon2_CheckedChanged", trace);
			}
		}

		/// <summary>
		/// Same steps as the Icon1 handler, with PACKAGE_3 as the option.
		/// </summary>
		private void radioButtonIcon3_CheckedChanged(object sender, System.EventArgs e)
		{
			PackageSelectionOption newSelection = PackageSelectionOption.PACKAGE_3;
			string trace = string.Empty;
			try 
			{
				trace = string.Format("{0} entered", "radioButtonIcon3_CheckedChanged");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "radioButtonIcon3_CheckedChanged", trace);

				newSelection = PackageSelectionOption.PACKAGE_3;
				if (newSelection == PackageSelection)
				{
					trace = string.Format("Value has not changes. [{0}]", newSelection);
					PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "radioButtonIcon3_CheckedChanged", trace);
					return ;
				}
				if(PackageSelectionChanged!=null)
				{
					PackageSelectionChanged ( this, new PackageSelectionChangedEventArgs(PackageSelection,newSelection));
				}
				PackageSelection = newSelection;
				return ;
			}
			finally
			{
				trace = string.Format("{0} exited", "radioButtonIcon3_CheckedChanged");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "radioButtonIcon3_CheckedChanged", trace);
			}
		}

		/// <summary>
		/// Same steps as the Icon1 handler, with PACKAGE_4 as the option.
		/// </summary>
		private void radioButtonIcon4_CheckedChanged(object sender, System.EventArgs e)
		{
			PackageSelectionOption newSelection = PackageSelectionOption.PACKAGE_4;
			string trace = string.Empty;
			try 
			{
				trace = string.Format("{0} entered", "radioButtonIcon4_CheckedChanged");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "radioButtonIcon4_CheckedChanged", trace);
				newSelection = PackageSelectionOption.PACKAGE_4;
				if (newSelection == PackageSelection)
				{
					trace = string.Format("Value has not changes. [{0}]", newSelection);
					PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "radioButtonIcon4_CheckedChanged", trace);
					return ;
				}
				if(PackageSelectionChanged!=null)
				{
					PackageSelectionChanged ( this, new PackageSelectionChangedEventArgs(PackageSelection,newSelection));
				}
				PackageSelection = newSelection;
				return ;
			}
			finally
			{
				trace = string.Format("{0} exited", "radioButtonIcon4_CheckedChanged");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "radioButtonIcon4_CheckedChanged", trace);
 
			}
		}

		/// <summary>
		/// Runs on a user click and also when buttonModify_Click checks the Custom button in code.
		/// In the second case, if Custom is already the stored selection, no event fires.
		/// </summary>
		private void radioButtonCustom_CheckedChanged(object sender, System.EventArgs e)
		{
			PackageSelectionOption newSelection = PackageSelectionOption.PACKAGE_CUSTOM;
			string trace = string.Empty;
			try 
			{
				trace = string.Format("{0} entered", "radioButtonCustom_CheckedChanged");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "radioButtonCustom_CheckedChanged", trace);
				newSelection = PackageSelectionOption.PACKAGE_CUSTOM;
				if (newSelection == PackageSelection)
				{
					trace = string.Format("Value has not changes. [{0}]", newSelection);
					PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "radioButtonCustom_CheckedChanged", trace);
					return ;
				}
				if(PackageSelectionChanged!=null)
				{
					PackageSelectionChanged ( this, new PackageSelectionChangedEventArgs(PackageSelection,newSelection));
				}
				PackageSelection = newSelection;
				return ;
			}
			finally
			{
				trace = string.Format("{0} exited", "radioButtonCustom_CheckedChanged");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "radioButtonCustom_CheckedChanged", trace);

			}
		}

		/// <summary>
		/// Same compare, raise, then store sequence as the package handlers, but applied to
		/// ImagesToPrint.
		/// </summary>
		private void radioButtonAll_CheckedChanged(object sender, System.EventArgs e)
		{
			ImagesToPrintOption newSelection = ImagesToPrintOption.ALL_IMAGES;
			string trace = string.Empty;
			try 
			{
				trace = string.Format("{0} entered", "radioButtonAll_CheckedChanged");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "radioButtonAll_CheckedChanged", trace);

				newSelection = ImagesToPrintOption.ALL_IMAGES;
				if (newSelection == ImagesToPrint)
				{
					trace = string.Format("Value has not changes. [{0}]", newSelection);
					PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "radioButtonAll_CheckedChanged", trace);
					return ;
				}
				if(ImagesToPrintChanged!=null)
				{
					// The event is raised before ImagesToPrint is updated, so handlers still read
					// the previous option from the property.
					ImagesToPrintChanged ( this, new ImagesToPrintChangedEventArgs(ImagesToPrint,newSelection));
				}
				ImagesToPrint = newSelection;
				return ;
			}
			finally
			{
				trace = string.Format("{0} exited", "radioButtonAll_CheckedChanged");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "radioButtonAll_CheckedChanged", trace);
			}
		}

		/// <summary>
		/// Mirrors radioButtonAll_CheckedChanged with SINGLE_SELECTION. Its button sits in the
		/// group box the designer starts hidden.
		/// </summary>
		private void radioButtonSingleSelection_CheckedChanged(object sender, System.EventArgs e)
		{
			ImagesToPrintOption newSelection = ImagesToPrintOption.SINGLE_SELECTION;
			string trace = string.Empty;
			try 
			{
				trace = string.Format("{0} entered", "radioButtonSingleSelection_CheckedChanged");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "radioButtonSingleSelection_CheckedChanged", trace);
				newSelection = ImagesToPrintOption.SINGLE_SELECTION;
				if (newSelection == ImagesToPrint)
				{
					trace = string.Format("Value has not changes. [{0}]", newSelection);
					PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "radioButtonSingleSelection_CheckedChanged", trace);
					return ;
				}
				if(ImagesToPrintChanged!=null)
				{
					ImagesToPrintChanged ( this, new ImagesToPrintChangedEventArgs(ImagesToPrint,newSelection));
				}
				ImagesToPrint = newSelection;
				return ;
			}
			finally
			{
				trace = string.Format("{0} exited", "radioButtonSingleSelection_CheckedChanged");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "radioButtonSingleSelection_CheckedChanged", trace);
			}
		}

		/// <summary>
		/// There is no catch block, so an exception from the dialog reaches the caller after the
		/// exit trace is written.
		/// </summary>
		private void buttonModify_Click(object sender, System.EventArgs e)
		{
			string trace = string.Empty;
			try 
			{
				CustomizeData modifyData;
				trace = string.Format("{0} entered", "buttonModify_Click");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "buttonModify_Click", trace);
				// Checking Custom first raises PackageSelectionChanged, if the selection differs,
				// before the customize dialog opens, so listeners switch to the custom package
				// even when the dialog is later cancelled.
				this.RadioButtonCustom.Checked = true;
				if(this._CustomizeForm==null)
				{
					_CustomizeForm = new CustomizeForm();
				}
				// The dialog works on the image set held at click time; AllImages is copied in on
				// every click because the host may replace it between clicks.
				_CustomizeData.AllImages = _AllImages;
				// The same _CustomizeData object is passed on every click, so whatever the form
				// does to it persists between clicks.
				modifyData = _CustomizeForm.ShowUI( _CustomizeData );

				// The event carries both the stored data and what the dialog returned; nothing
				// here replaces _CustomizeData, so any update is left to subscribers.
				if (CustomPackageDataChanged    != null)
					CustomPackageDataChanged    ( this, new CustomPackageDataChangedEventArgs( _CustomizeData, modifyData ));
			}
			finally
			{
				trace = string.Format("{0} exited", "buttonModify_Click");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "buttonModify_Click", trace);
			}
		}

		/// <summary>
		/// Any exception is handled here. An IOException shows a warning to the user, and every
		/// other exception is only traced.
		/// </summary>
		private void buttonMoreOptions_Click(object sender, System.EventArgs e)
		{
			string trace = string.Empty;
			try 
			{
				trace = string.Format("{0} entered", "buttonMoreOptions_Click");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "buttonMoreOptions_Click", trace);
				// Captured before the dialog opens so the event can report the previous options
				// next to the new ones.
				IXVEVO.CUE.Printing.Subsystem.MoreOptionsData orgMoreOptionsData = this._MoreOptionsData;

				// The form is created on first use and kept for later clicks, so it is built once
				// at most while the field stays set.
				if(this._MoreOptionsForm==null)
				{
					_MoreOptionsForm = new IXVEVO.CUE.Printing.Subsystem.MoreOptionsForm();
				}
				// The current options go in, and the result is compared with them below.
				IXVEVO.CUE.Printing.Subsystem.MoreOptionsData modMoreOptionsData = _MoreOptionsForm.ShowUI( _MoreOptionsData );
                    
				// A cancelled dialog or an unchanged result leaves the stored options alone and
				// raises no event.
				if (modMoreOptionsData.Canceled || modMoreOptionsData.Equals(this._MoreOptionsData))
				{
					trace = string.Format("Value has not changes. [{0}]", modMoreOptionsData);
					PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "buttonMoreOptions_Click", trace);
					return ;
				}
				//	save the new more options data...
				this._MoreOptionsData = modMoreOptionsData;
				if ( MorePackageDataChanged != null )
				{
					MorePackageDataChanged ( this, new MorePackageDataChangedEventArgs( orgMoreOptionsData, modMoreOptionsData ) );
				}//end if changed

				return;
			}
			catch ( IOException ex )
			{
				string caption = string.Format(ResourcesFactory.Resources.StringResourceManager.GetString(Resources._HPImageZoneWDash),
							  ResourcesFactory.Resources.StringResourceManager.GetString(Resources.QuickPrint));
				MessageDialog.Show(ex.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch ( Exception ex )
			{
				PhotoPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Info, CLASSNAME, "buttonMoreOptions_Click", ex.Message);
			}
			finally
			{
				trace = string.Format("{0} exited", "buttonMoreOptions_Click");
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "buttonMoreOptions_Click", trace);
			}
		}
		#endregion

		#region Delegates
		/// <summary>
		/// Each of these four delegates takes the sender and an argument object. Every raise in
		/// this control builds that object with the previous value first and the new value second.
		/// </summary>
		public delegate void CustomPackageDataChangedEventHandler(
			object sender, 
			CustomPackageDataChangedEventArgs e);

		public delegate void ImagesToPrintChangedEventHandler(
			object sender, 
			ImagesToPrintChangedEventArgs e);

		public delegate void MorePackageDataChangedEventHandler(
			object sender, 
			MorePackageDataChangedEventArgs e);

		public delegate void PackageSelectionChangedEventHandler(
			object sender, 
			PackageSelectionChangedEventArgs e);
		#endregion

		#region Initialization code

		/// <summary>
		/// The body is empty, so calling this has no effect.
		/// </summary>
		public void EarlyInitialize()
		{
		}

		private void LoadOVSkin() {
			// The background colour comes from the skin's "White" entry. This runs only outside
			// design mode, via OnLoad.
			BackColor = Skin.GetColor("White");
			
			// Get current culture
			string lang = WinForms.Application.CurrentCulture.Name;
			// Load images
			if (string.Compare(lang, 0, "ja", 0, 2, true, CultureInfo.InvariantCulture) == 0) 
			{
				_RadioButtonIcon1.Image = (Image)Skin.GetBitmapByID("pt\\pt-layout-JP-1.png");
				_RadioButtonIcon2.Image = (Image)Skin.GetBitmapByID("pt\\pt-layout-JP-2.png");
				_RadioButtonIcon3.Image = (Image)Skin.GetBitmapByID("pt\\pt-layout-JP-3.png");
				_RadioButtonIcon4.Image = (Image)Skin.GetBitmapByID("pt\\pt-layout-JP-4.png");
			}
			else // If not Japanese, default to English
			{
				_RadioButtonIcon1.Image = (Image)Skin.GetBitmapByID("pt\\pt-layout-1.png");
				_RadioButtonIcon2.Image = (Image)Skin.GetBitmapByID("pt\\pt-layout-2.png");
				_RadioButtonIcon3.Image = (Image)Skin.GetBitmapByID("pt\\pt-layout-3.png");
				_RadioButtonIcon4.Image = (Image)Skin.GetBitmapByID("pt\\pt-layout-4.png");

			}
		}

		/// <summary>
		/// Has no entry or exit trace. The trace string is used only to report an exception.
		/// </summary>
		private void SetPackageSelectionToolTips()
		{
			string trace = string.Empty;
			try
			{
				// One builder is reused for all four buttons and emptied with Remove(0, Length)
				// after each tooltip that needs more than one string.
				StringBuilder packageString = new StringBuilder();
				IXVEVO.CUE.Utilities.WorldPhoto.PhotoSizes photoSizes = new 
					IXVEVO.CUE.Utilities.WorldPhoto.PhotoSizes();
				// The photo size file is read from the shared data directory that ContextManager
				// resolves. Its region, not the UI culture, chooses the tooltip set.
				photoSizes.ReadPhotoSizeFile(new IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager().GetPath(IXVEVO.CUE.Utilities.InteropServices.ContextManager.MacroStrings.SharedDataDir));
				Locale wplocale = photoSizes.GetRegion();

				
				// The US region gets the letter tooltips; Japan gets its own, and any other
				// region falls back to the A4 text.
				if (wplocale == Locale.LOCALE_USA) 
				{
					// Each tooltip joins two resource strings with a line break; the builder is
					// emptied after each button so texts do not run together.
					packageString.AppendFormat("{0} \n{1}", _PrintResources.StringResourceManager.GetString("PPToolTip_Letter_1_1",
								System.Threading.Thread.CurrentThread.CurrentUICulture),
						_PrintResources.StringResourceManager.GetString("PPToolTip_Letter_1_2",
								System.Threading.Thread.CurrentThread.CurrentUICulture));
					_ToolTip.SetToolTip(this._RadioButtonIcon1, packageString.ToString());
					packageString.Remove(0,packageString.Length);

					packageString.AppendFormat("{0} \n{1}", _PrintResources.StringResourceManager.GetString("PPToolTip_Letter_2_1",
						System.Threading.Thread.CurrentThread.CurrentUICulture),
						_PrintResources.StringResourceManager.GetString("PPToolTip_Letter_2_2",
								System.Threading.Thread.CurrentThread.CurrentUICulture));
					_ToolTip.SetToolTip(this._RadioButtonIcon2, packageString.ToString());
					packageString.Remove(0,packageString.Length);

					// In the US set, the third and fourth buttons each use a single resource
					// string, so the builder is not used for them. The Remove after this line
					// clears a builder that is already empty.
					_ToolTip.SetToolTip(this._RadioButtonIcon3, _PrintResources.StringResourceManager.GetString("PPToolTip_Letter_3_1",
						System.Threading.Thread.CurrentThread.CurrentUICulture)); 
					packageString.Remove(0,packageString.Length);

					_ToolTip.SetToolTip(this._RadioButtonIcon4, _PrintResources.StringResourceManager.GetString("PPToolTip_Letter_4_1",
						System.Threading.Thread.CurrentThread.CurrentUICulture));

				}
				else if (wplocale == Locale.LOCALE_JAPAN) 
				{
					// Japan's first tooltip joins three strings. For example, resource texts A, B
					// and C produce "A \nB \nC", with a space before each line break.
					packageString.AppendFormat("{0} \n{1} \n{2}", _PrintResources.StringResourceManager.GetString("PPToolTip_Jpn_1_1",
						System.Threading.Thread.CurrentThread.CurrentUICulture),
						_PrintResources.StringResourceManager.GetString("PPToolTip_Jpn_1_2",
						System.Threading.Thread.CurrentThread.CurrentUICulture),
						_PrintResources.StringResourceManager.GetString("PPToolTip_Jpn_1_3",
						System.Threading.Thread.CurrentThread.CurrentUICulture));
					_ToolTip.SetToolTip(this._RadioButtonIcon1, packageString.ToString());
					packageString.Remove(0,packageString.Length);

					packageString.AppendFormat("{0} \n{1}", _PrintResources.StringResourceManager.GetString("PPToolTip_Jpn_2_1",
						System.Threading.Thread.CurrentThread.CurrentUICulture),
						_PrintResources.StringResourceManager.GetString("PPToolTip_Jpn_2_2",
						System.Threading.Thread.CurrentThread.CurrentUICulture));
					_ToolTip.SetToolTip(this._RadioButtonIcon2, packageString.ToString());
					packageString.Remove(0,packageString.Length);

					packageString.AppendFormat("{0} \n{1}", _PrintResources.StringResourceManager.GetString("PPToolTip_Jpn_3_1",
						System.Threading.Thread.CurrentThread.CurrentUICulture),
						_PrintResources.StringResourceManager.GetString("PPToolTip_Jpn_3_2",
						System.Threading.Thread.CurrentThread.CurrentUICulture));
					_ToolTip.SetToolTip(this._RadioButtonIcon3, packageString.ToString());
					packageString.Remove(0,packageString.Length);

					packageString.AppendFormat("{0} \n{1}", _PrintResources.StringResourceManager.GetString("PPToolTip_Jpn_4_1",
						System.Threading.Thread.CurrentThread.CurrentUICulture),
						_PrintResources.StringResourceManager.GetString("PPToolTip_Jpn_4_2",
						System.Threading.Thread.CurrentThread.CurrentUICulture));
					_ToolTip.SetToolTip(this._RadioButtonIcon4, packageString.ToString());
				}
				else 
				{
					packageString.AppendFormat("{0} \n{1}", _PrintResources.StringResourceManager.GetString("PPToolTip_A4_1_1",
								System.Threading.Thread.CurrentThread.CurrentUICulture),
						_PrintResources.StringResourceManager.GetString("PPToolTip_A4_1_2",
								System.Threading.Thread.CurrentThread.CurrentUICulture));
					_ToolTip.SetToolTip(this._RadioButtonIcon1, packageString.ToString());
					packageString.Remove(0,packageString.Length);

					packageString.AppendFormat("{0} \n{1}", _PrintResources.StringResourceManager.GetString("PPToolTip_A4_2_1",
								System.Threading.Thread.CurrentThread.CurrentUICulture),
						_PrintResources.StringResourceManager.GetString("PPToolTip_A4_2_2",
								System.Threading.Thread.CurrentThread.CurrentUICulture));
					_ToolTip.SetToolTip(this._RadioButtonIcon2, packageString.ToString());
					packageString.Remove(0,packageString.Length);

					// The A4 set follows the same shape as the US set: two joined strings for the
					// first two buttons and one string each for the last two.
					_ToolTip.SetToolTip(this._RadioButtonIcon3, _PrintResources.StringResourceManager.GetString("PPToolTip_A4_3_1",
								System.Threading.Thread.CurrentThread.CurrentUICulture));
					packageString.Remove(0,packageString.Length);

					_ToolTip.SetToolTip(this._RadioButtonIcon4, _PrintResources.StringResourceManager.GetString("PPToolTip_A4_4_1",
						System.Threading.Thread.CurrentThread.CurrentUICulture));
				}
			}
			catch(Exception e )
			{
				trace = string.Format(" *** Exception : {0}", e.Message);
				PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "SetPackageSelectionToolTips", trace);
			}
		}
		#endregion


	}
}
