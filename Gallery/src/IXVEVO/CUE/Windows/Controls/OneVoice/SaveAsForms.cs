/*
 * Two modal Windows Forms dialogs used when saving. SaveAsImageDialog extends the file-save dialog
 * with a 0 to 10 JPEG quality slider and an image resize list. The caller sets its one-based
 * public properties before showing it, OnLoad copies them into the controls, and the OK handler
 * copies the controls back, so the properties hold the user's choice only after OK. A change of
 * file type switches the slider and its captions on or off. SaveExistsWarningDialog asks whether
 * to overwrite an existing file, and its static Show puts the file name into the message before
 * the dialog loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Skinning.OneVoiceSkin;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Summary description for SaveAsImageDialog.
	/// </summary>
	public class SaveAsImageDialog : IXVEVO.CUE.Windows.Controls.OneVoice.SaveAsFileDialog
	{
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _JpegCompressionLabel;
		/// <summary>
		/// Range 0 to 10 with steps of 1, or 5 for large changes, as set in InitializeComponent;
		/// its value is read back only in the OK handler.
		/// </summary>
		private Slider _JpegCompressionTrackBar;
		/// <summary>
		/// This and the next three labels caption the ends of the slider scale; they take the skin
		/// colours in OnLoad and follow the slider's Enabled state.
		/// </summary>
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SmallFileLabel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _LargeFileLabel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _LowQualityLabel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _HighQualityLabel;
		/// <summary>
		/// A drop-down list style, so the user can only pick an entry, never type one; it is filled
		/// from ImageResizeList in OnLoad.
		/// </summary>
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox _ImageResizeComboBox;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _ImageResizeLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public SaveAsImageDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// components is never assigned in this class, so this check skips it and cleanup
				// falls to base.Dispose.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SaveAsImageDialog));
			this._ImageResizeComboBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox();
			this._ImageResizeLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._JpegCompressionLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._JpegCompressionTrackBar = new Slider();
			this._SmallFileLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._LargeFileLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._LowQualityLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._HighQualityLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this.SuspendLayout();
			// 
			// _CancelButton
			// 
			this._CancelButton.Location = ((System.Drawing.Point)(resources.GetObject("_CancelButton.Location")));
			this._CancelButton.Name = "_CancelButton";
			this._CancelButton.TabIndex = 17;
			// 
			// _OKButton
			// 
			this._OKButton.Location = ((System.Drawing.Point)(resources.GetObject("_OKButton.Location")));
			this._OKButton.Name = "_OKButton";
			this._OKButton.TabIndex = 16;
			this._OKButton.Click += new System.EventHandler(this._OKButton_Click);
			// 
			// _TypeLabel
			// 
			this._TypeLabel.Name = "_TypeLabel";
			// 
			// _TypeComboBox
			// 
			this._TypeComboBox.Name = "_TypeComboBox";
			this._TypeComboBox.SelectedIndexChanged += new System.EventHandler(this._TypeComboBox_SelectedIndexChanged);
			// 
			// _BrowseButton
			// 
			this._BrowseButton.Name = "_BrowseButton";
			// 
			// _FileNameLabel
			// 
			this._FileNameLabel.Name = "_FileNameLabel";
			// 
			// _LocationLabel
			// 
			this._LocationLabel.Name = "_LocationLabel";
			// 
			// _FileNameTextBox
			// 
			this._FileNameTextBox.Name = "_FileNameTextBox";
			// 
			// _LocationTextBox
			// 
			this._LocationTextBox.Name = "_LocationTextBox";
			// 
			// _TitleLabel
			// 
			this._TitleLabel.Name = "_TitleLabel";
			// 
			// _HelpButton
			// 
			this._HelpButton.Location = ((System.Drawing.Point)(resources.GetObject("_HelpButton.Location")));
			this._HelpButton.Name = "_HelpButton";
			this._HelpButton.TabIndex = 18;
			// 
			// _ImageResizeComboBox
			// 
			this._ImageResizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._ImageResizeComboBox.Font = ((System.Drawing.Font)(resources.GetObject("_ImageResizeComboBox.Font")));
			this._ImageResizeComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_ImageResizeComboBox.ImeMode")));
			this._ImageResizeComboBox.ItemHeight = ((int)(resources.GetObject("_ImageResizeComboBox.ItemHeight")));
			this._ImageResizeComboBox.Location = ((System.Drawing.Point)(resources.GetObject("_ImageResizeComboBox.Location")));
			this._ImageResizeComboBox.MaxDropDownItems = 10;
			this._ImageResizeComboBox.Name = "_ImageResizeComboBox";
			this._ImageResizeComboBox.Size = ((System.Drawing.Size)(resources.GetObject("_ImageResizeComboBox.Size")));
			this._ImageResizeComboBox.TabIndex = 15;
			this._ImageResizeComboBox.Text = resources.GetString("_ImageResizeComboBox.Text");
			// 
			// _ImageResizeLabel
			// 
			this._ImageResizeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._ImageResizeLabel.Font = ((System.Drawing.Font)(resources.GetObject("_ImageResizeLabel.Font")));
			this._ImageResizeLabel.Image = null;
			this._ImageResizeLabel.Location = ((System.Drawing.Point)(resources.GetObject("_ImageResizeLabel.Location")));
			this._ImageResizeLabel.Name = "_ImageResizeLabel";
			this._ImageResizeLabel.Size = ((System.Drawing.Size)(resources.GetObject("_ImageResizeLabel.Size")));
			this._ImageResizeLabel.TabIndex = 14;
			this._ImageResizeLabel.Text = resources.GetString("_ImageResizeLabel.Text");
			this._ImageResizeLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// _JpegCompressionLabel
			// 
			this._JpegCompressionLabel.Font = ((System.Drawing.Font)(resources.GetObject("_JpegCompressionLabel.Font")));
			this._JpegCompressionLabel.Image = null;
			this._JpegCompressionLabel.Location = ((System.Drawing.Point)(resources.GetObject("_JpegCompressionLabel.Location")));
			this._JpegCompressionLabel.Name = "_JpegCompressionLabel";
			this._JpegCompressionLabel.Size = ((System.Drawing.Size)(resources.GetObject("_JpegCompressionLabel.Size")));
			this._JpegCompressionLabel.TabIndex = 8;
			this._JpegCompressionLabel.Text = resources.GetString("_JpegCompressionLabel.Text");
			this._JpegCompressionLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// _JpegCompressionTrackBar
			// 
			this._JpegCompressionTrackBar.Cursor = System.Windows.Forms.Cursors.Hand;
			this._JpegCompressionTrackBar.Font = ((System.Drawing.Font)(resources.GetObject("_JpegCompressionTrackBar.Font")));
			this._JpegCompressionTrackBar.LargeChange = 5;
			this._JpegCompressionTrackBar.Location = ((System.Drawing.Point)(resources.GetObject("_JpegCompressionTrackBar.Location")));
			this._JpegCompressionTrackBar.Maximum = 10;
			this._JpegCompressionTrackBar.Minimum = 0;
			this._JpegCompressionTrackBar.Name = "_JpegCompressionTrackBar";
			this._JpegCompressionTrackBar.NudgerButtonsVisible = true;
			this._JpegCompressionTrackBar.Size = ((System.Drawing.Size)(resources.GetObject("_JpegCompressionTrackBar.Size")));
			this._JpegCompressionTrackBar.SmallChange = 1;
			this._JpegCompressionTrackBar.TabIndex = 11;
			this._JpegCompressionTrackBar.TickFrequency = 1;
			this._JpegCompressionTrackBar.TickStyle = TickStyles.Below;
			this._JpegCompressionTrackBar.Value = 0;
			// 
			// _SmallFileLabel
			// 
			this._SmallFileLabel.Font = ((System.Drawing.Font)(resources.GetObject("_SmallFileLabel.Font")));
			this._SmallFileLabel.Image = null;
			this._SmallFileLabel.Location = ((System.Drawing.Point)(resources.GetObject("_SmallFileLabel.Location")));
			this._SmallFileLabel.Name = "_SmallFileLabel";
			this._SmallFileLabel.Size = ((System.Drawing.Size)(resources.GetObject("_SmallFileLabel.Size")));
			this._SmallFileLabel.TabIndex = 9;
			this._SmallFileLabel.Text = resources.GetString("_SmallFileLabel.Text");
			this._SmallFileLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// _LargeFileLabel
			// 
			this._LargeFileLabel.Font = ((System.Drawing.Font)(resources.GetObject("_LargeFileLabel.Font")));
			this._LargeFileLabel.Image = null;
			this._LargeFileLabel.Location = ((System.Drawing.Point)(resources.GetObject("_LargeFileLabel.Location")));
			this._LargeFileLabel.Name = "_LargeFileLabel";
			this._LargeFileLabel.Size = ((System.Drawing.Size)(resources.GetObject("_LargeFileLabel.Size")));
			this._LargeFileLabel.TabIndex = 10;
			this._LargeFileLabel.Text = resources.GetString("_LargeFileLabel.Text");
			this._LargeFileLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// _LowQualityLabel
			// 
			this._LowQualityLabel.Font = ((System.Drawing.Font)(resources.GetObject("_LowQualityLabel.Font")));
			this._LowQualityLabel.Image = null;
			this._LowQualityLabel.Location = ((System.Drawing.Point)(resources.GetObject("_LowQualityLabel.Location")));
			this._LowQualityLabel.Name = "_LowQualityLabel";
			this._LowQualityLabel.Size = ((System.Drawing.Size)(resources.GetObject("_LowQualityLabel.Size")));
			this._LowQualityLabel.TabIndex = 12;
			this._LowQualityLabel.Text = resources.GetString("_LowQualityLabel.Text");
			// 
			// _HighQualityLabel
			// 
			this._HighQualityLabel.Font = ((System.Drawing.Font)(resources.GetObject("_HighQualityLabel.Font")));
			this._HighQualityLabel.Image = null;
			this._HighQualityLabel.Location = ((System.Drawing.Point)(resources.GetObject("_HighQualityLabel.Location")));
			this._HighQualityLabel.Name = "_HighQualityLabel";
			this._HighQualityLabel.Size = ((System.Drawing.Size)(resources.GetObject("_HighQualityLabel.Size")));
			this._HighQualityLabel.TabIndex = 13;
			this._HighQualityLabel.Text = resources.GetString("_HighQualityLabel.Text");
			this._HighQualityLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// SaveAsImageDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this._ImageResizeComboBox);
			this.Controls.Add(this._SmallFileLabel);
			this.Controls.Add(this._LargeFileLabel);
			this.Controls.Add(this._LowQualityLabel);
			this.Controls.Add(this._HighQualityLabel);
			this.Controls.Add(this._ImageResizeLabel);
			this.Controls.Add(this._JpegCompressionLabel);
			this.Controls.Add(this._JpegCompressionTrackBar);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "SaveAsImageDialog";
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Controls.SetChildIndex(this._HelpButton, 0);
			this.Controls.SetChildIndex(this._TitleLabel, 0);
			this.Controls.SetChildIndex(this._JpegCompressionTrackBar, 0);
			this.Controls.SetChildIndex(this._JpegCompressionLabel, 0);
			this.Controls.SetChildIndex(this._ImageResizeLabel, 0);
			this.Controls.SetChildIndex(this._HighQualityLabel, 0);
			this.Controls.SetChildIndex(this._LowQualityLabel, 0);
			this.Controls.SetChildIndex(this._LargeFileLabel, 0);
			this.Controls.SetChildIndex(this._SmallFileLabel, 0);
			this.Controls.SetChildIndex(this._ImageResizeComboBox, 0);
			this.Controls.SetChildIndex(this._LocationLabel, 0);
			this.Controls.SetChildIndex(this._FileNameLabel, 0);
			this.Controls.SetChildIndex(this._BrowseButton, 0);
			this.Controls.SetChildIndex(this._TypeComboBox, 0);
			this.Controls.SetChildIndex(this._TypeLabel, 0);
			this.Controls.SetChildIndex(this._OKButton, 0);
			this.Controls.SetChildIndex(this._CancelButton, 0);
			this.Controls.SetChildIndex(this._LocationTextBox, 0);
			this.Controls.SetChildIndex(this._FileNameTextBox, 0);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Called on the OnLoad
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			// Skin colours are applied only at run time, so the designer never calls Skin.
			if(!DesignMode)
			{
				// Each label and the resize combo get the skin's White background and Black text,
				// looked up by name on every call.
				_JpegCompressionLabel.BackColor = Skin.GetColor("White");
				_JpegCompressionLabel.ForeColor = Skin.GetColor("Black");
				_SmallFileLabel.BackColor = Skin.GetColor("White");
				_SmallFileLabel.ForeColor = Skin.GetColor("Black");
				_LargeFileLabel.BackColor = Skin.GetColor("White");
				_LargeFileLabel.ForeColor = Skin.GetColor("Black");
				_HighQualityLabel.BackColor = Skin.GetColor("White");
				_HighQualityLabel.ForeColor = Skin.GetColor("Black");
				_LowQualityLabel.BackColor = Skin.GetColor("White");
				_LowQualityLabel.ForeColor = Skin.GetColor("Black");
				_ImageResizeLabel.BackColor = Skin.GetColor("White");
				_ImageResizeLabel.ForeColor = Skin.GetColor("Black");
				_ImageResizeComboBox.BackColor = Skin.GetColor("White");
				_ImageResizeComboBox.ForeColor = Skin.GetColor("Black");
				// Entries are separated by '|'. An empty list still splits into one blank entry,
				// so the combo always gets at least one item.
				string resizes = ImageResizeList;
				//Populate the Image Reduction comboBox
				string[] resizeEntries = resizes.Split(new char[] {'|'});
				if(resizeEntries.Length >= 0)
				{
					// Entries keep their list order, so for "50%|75%|100%" the combo gets three
					// items and ImageResizeIndex 2 selects "75%"; a blank between two bars, as in
					// "a||b", becomes a blank item.
					for(int i = 0;i < resizeEntries.Length;i++)
					{
						_ImageResizeComboBox.Items.Add(resizeEntries[i]);
					}
					// ImageResizeIndex must lie between 1 and the number of entries, or be 0 for
					// no selection. Outside that range, setting SelectedIndex throws.
					_ImageResizeComboBox.SelectedIndex = ImageResizeIndexZeroBased;
				}
				//Positioning it here makes the slider invisible until the form loads. 
				_JpegCompressionTrackBar.Value = _JpegCompression;
			}
		}

		/// <summary>
		/// Wired to the OK button in InitializeComponent; it only copies the control values back
		/// into the properties.
		/// </summary>
		protected void _OKButton_Click(object sender, System.EventArgs e)
		{
			// Values are copied back only on OK, so Cancel leaves the properties as the caller set
			// them.
			JpegCompression = _JpegCompressionTrackBar.Value;
			// With nothing selected, SelectedIndex is -1 and ImageResizeIndex becomes 0.
			ImageResizeIndexZeroBased = _ImageResizeComboBox.SelectedIndex;
		}

		/// <summary>
		/// Hooked to the type combo's SelectedIndexChanged, so these controls keep their designer
		/// state until the selection first changes.
		/// </summary>
		private void _TypeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The quality slider and its captions are usable only while the JPEG type is selected.
			_JpegCompressionTrackBar.Enabled = (_TypeComboBox.SelectedIndex == JpegFilterIndexZeroBased);
			// All six controls switch together. With JpegFilterIndex 0 the compare is against -1,
			// so the slider is enabled only while the type combo has no selection.
			_JpegCompressionLabel.Enabled = _JpegCompressionTrackBar.Enabled;
			_SmallFileLabel.Enabled = _JpegCompressionTrackBar.Enabled;
			_LargeFileLabel.Enabled = _JpegCompressionTrackBar.Enabled;
			_HighQualityLabel.Enabled = _JpegCompressionTrackBar.Enabled;
			_LowQualityLabel.Enabled = _JpegCompressionTrackBar.Enabled;
		}

		/// <summary>
		/// One-based: 1 picks the first resize entry, 0 picks none.
		/// </summary>
		private int _ImageResizeIndex = 1;
		/// <summary>
		/// Bar-separated resize entries, read in OnLoad.
		/// </summary>
		private string _ImageResizeList = "";
		/// <summary>
		/// One-based position of the JPEG entry in the type combo.
		/// </summary>
		private int _JpegFilterIndex = 0;
		/// <summary>
		/// Copied into the slider at load and replaced from it on OK.
		/// </summary>
		private int _JpegCompression = 0;

		[Browsable(false)]
		protected int JpegFilterIndexZeroBased
		{
			// JpegFilterIndex counts from 1, with 0 meaning none, while the type combo counts from
			// 0. So JpegFilterIndex 2 matches combo index 1.
			get { return JpegFilterIndex-1; }
			set { JpegFilterIndex = value+1; }
		}

		[Browsable(false)]
		protected int ImageResizeIndexZeroBased
		{
			// ImageResizeIndex also counts from 1. The default of 1 selects the first list entry,
			// and choosing the third entry before OK stores 3.
			get { return ImageResizeIndex-1; }
			// Setting -1 stores 0, which OnLoad turns back into -1, the combo's value for no
			// selection.
			set { ImageResizeIndex = value+1; }
		}

		[
			Category("Behavior"),
			DefaultValue(""),
			Browsable(true), 
			Description("Set the List of Image Resize Options.")
		]
		public string ImageResizeList
		{
			get { return _ImageResizeList; }
			set { _ImageResizeList = value; }
		}

		[
			Category("Behavior"),
			DefaultValue(0),
			Browsable(true), 
			Description("Set the selected Index number in the Resize List.")
		]
		public int ImageResizeIndex
		{
			get { return _ImageResizeIndex; }
			set { _ImageResizeIndex = value; }
		}

		[
			Category("Behavior"),
			DefaultValue(0),
			Browsable(true), 
			Description("Set the index of the JPeg filter on the Filter List.  0 means 'none'.")
		]
		public int JpegFilterIndex
		{
			get { return _JpegFilterIndex; }
			set { _JpegFilterIndex = value; }
		}

		[
			Category("Appearance"),
			DefaultValue(9),
			Browsable(true), 
			Description("Set the JPegCompression (between 0 and 10.)")
		]
		public int JpegCompression
		{
			// This should stay within 0 to 10, the range given to the slider in
			// InitializeComponent.
			get { return _JpegCompression; }
			set { _JpegCompression = value; }
		}
	}

	/// <summary>
	/// Summary description for SaveExistsWarningDialog.
	/// </summary>
	public class SaveExistsWarningDialog : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form
	{
		/// <summary>
		/// Its designer text is replaced in OnLoad by the formatted overwrite warning.
		/// </summary>
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Par1Label;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Par2Label;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _TitleLabel;
		private CommandButton _NoButton;
		private CommandButton _YesButton;
		/// <summary>
		/// Set by Show before the dialog loads; it stays empty when the dialog is created directly,
		/// so {0} then formats as empty text.
		/// </summary>
		private string _Filename = string.Empty;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SaveExistsWarningDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Assigned after InitializeComponent, so this is the last value set during
			// construction.
			TopMost = false;
		}

		/// <summary>
		/// Sets the file name before ShowDialog because OnLoad formats it into the first paragraph.
		/// Only DialogResult.Yes means overwrite. The No button, Enter and Esc all give No, and
		/// closing from the title bar gives Cancel.
		/// </summary>
		public static DialogResult Show(IWin32Window owner, string filename)
		{
			// A new instance for each call, so one call's file name never carries into another.
			SaveExistsWarningDialog msgBox = new SaveExistsWarningDialog();
			msgBox._Filename = filename;
			return msgBox.ShowDialog(owner);
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SaveExistsWarningDialog));
			this._NoButton = new CommandButton();
			this._Par1Label = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._Par2Label = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._TitleLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._YesButton = new CommandButton();
			this.SuspendLayout();
			// 
			// _NoButton
			// 
			this._NoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._NoButton.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
			this._NoButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._NoButton.Font = ((System.Drawing.Font)(resources.GetObject("_NoButton.Font")));
			this._NoButton.Image = null;
			this._NoButton.Location = ((System.Drawing.Point)(resources.GetObject("_NoButton.Location")));
			this._NoButton.Name = "_NoButton";
			this._NoButton.Size = ((System.Drawing.Size)(resources.GetObject("_NoButton.Size")));
			this._NoButton.TabIndex = 2;
			this._NoButton.Text = resources.GetString("_NoButton.Text");
			this._NoButton.Click += new System.EventHandler(this._NoButton_Click);
			// 
			// _Par1Label
			// 
			this._Par1Label.Font = ((System.Drawing.Font)(resources.GetObject("_Par1Label.Font")));
			this._Par1Label.Image = null;
			this._Par1Label.Location = ((System.Drawing.Point)(resources.GetObject("_Par1Label.Location")));
			this._Par1Label.Name = "_Par1Label";
			this._Par1Label.Size = ((System.Drawing.Size)(resources.GetObject("_Par1Label.Size")));
			this._Par1Label.TabIndex = 3;
			this._Par1Label.Text = resources.GetString("_Par1Label.Text");
			this._Par1Label.UseMnemonic = false;
			// 
			// _Par2Label
			// 
			this._Par2Label.Font = ((System.Drawing.Font)(resources.GetObject("_Par2Label.Font")));
			this._Par2Label.Image = null;
			this._Par2Label.Location = ((System.Drawing.Point)(resources.GetObject("_Par2Label.Location")));
			this._Par2Label.Name = "_Par2Label";
			this._Par2Label.Size = ((System.Drawing.Size)(resources.GetObject("_Par2Label.Size")));
			this._Par2Label.TabIndex = 4;
			this._Par2Label.Text = resources.GetString("_Par2Label.Text");
			// 
			// _TitleLabel
			// 
			this._TitleLabel.Font = ((System.Drawing.Font)(resources.GetObject("_TitleLabel.Font")));
			this._TitleLabel.Image = null;
			this._TitleLabel.Location = ((System.Drawing.Point)(resources.GetObject("_TitleLabel.Location")));
			this._TitleLabel.Name = "_TitleLabel";
			this._TitleLabel.Size = ((System.Drawing.Size)(resources.GetObject("_TitleLabel.Size")));
			this._TitleLabel.TabIndex = 5;
			this._TitleLabel.Text = resources.GetString("_TitleLabel.Text");
			// 
			// _YesButton
			// 
			this._YesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._YesButton.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
			this._YesButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._YesButton.Font = ((System.Drawing.Font)(resources.GetObject("_YesButton.Font")));
			this._YesButton.Image = null;
			this._YesButton.Location = ((System.Drawing.Point)(resources.GetObject("_YesButton.Location")));
			this._YesButton.Name = "_YesButton";
			this._YesButton.Size = ((System.Drawing.Size)(resources.GetObject("_YesButton.Size")));
			this._YesButton.TabIndex = 6;
			this._YesButton.Text = resources.GetString("_YesButton.Text");
			this._YesButton.Click += new System.EventHandler(this._YesButton_Click);
			// 
			// SaveExistsWarningDialog
			// 
			this.AcceptButton = this._NoButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.CancelButton = this._NoButton;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this._YesButton);
			this.Controls.Add(this._TitleLabel);
			this.Controls.Add(this._Par2Label);
			this.Controls.Add(this._Par1Label);
			this.Controls.Add(this._NoButton);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "SaveExistsWarningDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);
		}
		#endregion

		private void _NoButton_Click(object sender, System.EventArgs e)
		{
			// The designer gives both buttons DialogResult.Cancel. The click handlers replace that
			// with No or Yes.
			DialogResult = DialogResult.No;
			// Close ends the modal loop with the result set just above.
			Close();
		}

		/// <summary>
		/// Called on the OnLoad
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			if(!DesignMode)
			{
				//First set generic form values that may be changed later.
				Color back;
				Color fore;
				// The form takes the skin's application colours in place of the ControlLightLight
				// background set in InitializeComponent.
				Skin.GetApplicationColors(out back, out fore);
				BackColor = back;
				ForeColor = fore;
				// Replaces the icon that InitializeComponent loaded from the form's resources.
				Icon = Skin.GetIconByID("fw\\fw-IZShrek.ico");
				// The warning text comes from the string resources, not from the first paragraph's
				// designer text.
				string par1 = Resources.StringResourceManager.GetString(Resources.SaveAsFileExistsWarning);
				// The resource text takes the file name as {0}, and a null name formats as empty.
				// The label has UseMnemonic off, so an ampersand in the name shows as typed.
				_Par1Label.Text = string.Format(par1,_Filename);
				// Focus starts on No so that a stray Enter never overwrites.
				_NoButton.Select();
			}
		}

		private void _YesButton_Click(object sender, System.EventArgs e)
		{
			// Set before Close so the caller of ShowDialog sees Yes rather than the button's
			// designer value of Cancel.
			DialogResult = DialogResult.Yes;
			Close();
		}
	}
}
