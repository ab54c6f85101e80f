/*
 * Shows a modal print-options dialog that edits an auto-adjust flag, a print-date flag and one of
 * three crop modes. ShowUI copies a MoreOptionsData into the controls, opens the form, and builds
 * a new MoreOptionsData from the controls once it closes. The OK, Cancel and Closing handlers
 * share _OkPressed and write Canceled into the object ShowUI created. When OK replaces an existing
 * custom crop, a warning can still restore the old crop. That warning can be turned off for later
 * calls on the same form instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Threading;

using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using Control = System.Windows.Forms.Control;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.CUE.Skinning.OneVoiceSkin;

using IXVEVO.CUE.Printing.Subsystem.PrintResources;

namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// Modal options dialog. ShowUI loads a MoreOptionsData into the controls, shows the form, and
	/// returns a new MoreOptionsData built from the controls.
	/// </summary>
	public class MoreOptionsForm : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form
	{
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox _AutoEnhancements;
		private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _OK;
		private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _Cancel;
		private IXVEVO.CUE.Windows.Controls.OneVoice.ImageRadioButton _ShrinkToFit;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox _ImageCropping;
		private IXVEVO.CUE.Windows.Controls.OneVoice.ImageRadioButton _CustomCrop;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _PrintOptionsLabel;
		private IXVEVO.CUE.Windows.Controls.OneVoice.ImageRadioButton _CropToFit;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _CropPanel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _EnhancePanel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.CheckBox _AutoAdjust;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox _PrintDate;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _PrintDatePanel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.CheckBox _PrintImgDate;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Created by ShowUI before the dialog opens, and the handlers write Canceled into it, so
		/// the form has to be shown through ShowUI.
		/// </summary>
		private MoreOptionsData _MoreOptionsData = null;
		/// <summary>
		/// Lets the Closing and Cancel handlers tell a close started by OK from any other close;
		/// ShowUI resets it on each call.
		/// </summary>
		private bool _OkPressed = false;
		/// <summary>
		/// Kept across ShowUI calls on the same instance, so once the user ticks the warning's
		/// checkbox, later calls skip the warning.
		/// </summary>
		private bool _ShowMessageDialogs = true;

		public MoreOptionsForm()
		{
			InitializeComponent();

			// These run after InitializeComponent, so they override the designer's ControlBox and
			// FixedSingle values.
			this.ControlBox = true;
			this.MinimizeBox = false;
			this.MaximizeBox = true;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;

			_OK.Click += new EventHandler(_OK_Click);
			_Cancel.Click += new EventHandler(_Cancel_Click);
		
			// Every close applies the Cancel handling, including the title-bar close and the
			// close started by OK.
			this.Closing += new CancelEventHandler(_CloseButton_Click);
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MoreOptionsForm));
			this._OK = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
			this._Cancel = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
			this._AutoEnhancements = new IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox();
			this._EnhancePanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._AutoAdjust = new IXVEVO.CUE.Windows.Controls.LimitedL10N.CheckBox();
			this._ImageCropping = new IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox();
			this._CropPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._CustomCrop = new IXVEVO.CUE.Windows.Controls.OneVoice.ImageRadioButton();
			this._ShrinkToFit = new IXVEVO.CUE.Windows.Controls.OneVoice.ImageRadioButton();
			this._CropToFit = new IXVEVO.CUE.Windows.Controls.OneVoice.ImageRadioButton();
			this._PrintDate = new IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox();
			this._PrintDatePanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._PrintImgDate = new IXVEVO.CUE.Windows.Controls.LimitedL10N.CheckBox();
			this._PrintOptionsLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._AutoEnhancements.SuspendLayout();
			this._EnhancePanel.SuspendLayout();
			this._ImageCropping.SuspendLayout();
			this._CropPanel.SuspendLayout();
			this._PrintDate.SuspendLayout();
			this._PrintDatePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _OK
			// 
			this._OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._OK.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
			this._OK.Font = ((System.Drawing.Font)(resources.GetObject("_OK.Font")));
			this._OK.Image = null;
			this._OK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._OK.Location = ((System.Drawing.Point)(resources.GetObject("_OK.Location")));
			this._OK.Name = "_OK";
			this._OK.Size = ((System.Drawing.Size)(resources.GetObject("_OK.Size")));
			this._OK.TabIndex = 4;
			this._OK.Text = resources.GetString("_OK.Text");
			// 
			// _Cancel
			// 
			this._Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._Cancel.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
			this._Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._Cancel.Font = ((System.Drawing.Font)(resources.GetObject("_Cancel.Font")));
			this._Cancel.Image = null;
			this._Cancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._Cancel.Location = ((System.Drawing.Point)(resources.GetObject("_Cancel.Location")));
			this._Cancel.Name = "_Cancel";
			this._Cancel.Size = ((System.Drawing.Size)(resources.GetObject("_Cancel.Size")));
			this._Cancel.TabIndex = 5;
			this._Cancel.Text = resources.GetString("_Cancel.Text");
			// 
			// _AutoEnhancements
			// 
			this._AutoEnhancements.Controls.Add(this._EnhancePanel);
			this._AutoEnhancements.Font = ((System.Drawing.Font)(resources.GetObject("_AutoEnhancements.Font")));
			this._AutoEnhancements.Location = ((System.Drawing.Point)(resources.GetObject("_AutoEnhancements.Location")));
			this._AutoEnhancements.Name = "_AutoEnhancements";
			this._AutoEnhancements.Size = ((System.Drawing.Size)(resources.GetObject("_AutoEnhancements.Size")));
			this._AutoEnhancements.TabIndex = 1;
			this._AutoEnhancements.TabStop = false;
			this._AutoEnhancements.Text = resources.GetString("_AutoEnhancements.Text");
			// 
			// _EnhancePanel
			// 
			this._EnhancePanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._EnhancePanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._EnhancePanel.Controls.Add(this._AutoAdjust);
			this._EnhancePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._EnhancePanel.Font = ((System.Drawing.Font)(resources.GetObject("_EnhancePanel.Font")));
			this._EnhancePanel.Location = ((System.Drawing.Point)(resources.GetObject("_EnhancePanel.Location")));
			this._EnhancePanel.Name = "_EnhancePanel";
			this._EnhancePanel.Size = ((System.Drawing.Size)(resources.GetObject("_EnhancePanel.Size")));
			this._EnhancePanel.TabIndex = 0;
			// 
			// _AutoAdjust
			// 
			this._AutoAdjust.Font = ((System.Drawing.Font)(resources.GetObject("_AutoAdjust.Font")));
			this._AutoAdjust.Image = null;
			this._AutoAdjust.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._AutoAdjust.Location = ((System.Drawing.Point)(resources.GetObject("_AutoAdjust.Location")));
			this._AutoAdjust.Name = "_AutoAdjust";
			this._AutoAdjust.Size = ((System.Drawing.Size)(resources.GetObject("_AutoAdjust.Size")));
			this._AutoAdjust.TabIndex = 0;
			this._AutoAdjust.Text = resources.GetString("_AutoAdjust.Text");
			// 
			// _ImageCropping
			// 
			this._ImageCropping.Controls.Add(this._CropPanel);
			this._ImageCropping.Font = ((System.Drawing.Font)(resources.GetObject("_ImageCropping.Font")));
			this._ImageCropping.Location = ((System.Drawing.Point)(resources.GetObject("_ImageCropping.Location")));
			this._ImageCropping.Name = "_ImageCropping";
			this._ImageCropping.Size = ((System.Drawing.Size)(resources.GetObject("_ImageCropping.Size")));
			this._ImageCropping.TabIndex = 2;
			this._ImageCropping.TabStop = false;
			this._ImageCropping.Text = resources.GetString("_ImageCropping.Text");
			// 
			// _CropPanel
			// 
			this._CropPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._CropPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._CropPanel.Controls.Add(this._CustomCrop);
			this._CropPanel.Controls.Add(this._ShrinkToFit);
			this._CropPanel.Controls.Add(this._CropToFit);
			this._CropPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._CropPanel.Font = ((System.Drawing.Font)(resources.GetObject("_CropPanel.Font")));
			this._CropPanel.Location = ((System.Drawing.Point)(resources.GetObject("_CropPanel.Location")));
			this._CropPanel.Name = "_CropPanel";
			this._CropPanel.Size = ((System.Drawing.Size)(resources.GetObject("_CropPanel.Size")));
			this._CropPanel.TabIndex = 0;
			// 
			// _CustomCrop
			// 
			this._CustomCrop.Font = ((System.Drawing.Font)(resources.GetObject("_CustomCrop.Font")));
			this._CustomCrop.Image = null;
			this._CustomCrop.Location = ((System.Drawing.Point)(resources.GetObject("_CustomCrop.Location")));
			this._CustomCrop.Name = "_CustomCrop";
			this._CustomCrop.Size = ((System.Drawing.Size)(resources.GetObject("_CustomCrop.Size")));
			this._CustomCrop.TabIndex = 2;
			this._CustomCrop.Text = resources.GetString("_CustomCrop.Text");
			// 
			// _ShrinkToFit
			// 
			this._ShrinkToFit.Font = ((System.Drawing.Font)(resources.GetObject("_ShrinkToFit.Font")));
			this._ShrinkToFit.Image = null;
			this._ShrinkToFit.Location = ((System.Drawing.Point)(resources.GetObject("_ShrinkToFit.Location")));
			this._ShrinkToFit.Name = "_ShrinkToFit";
			this._ShrinkToFit.Size = ((System.Drawing.Size)(resources.GetObject("_ShrinkToFit.Size")));
			this._ShrinkToFit.TabIndex = 1;
			this._ShrinkToFit.Text = resources.GetString("_ShrinkToFit.Text");
			// 
			// _CropToFit
			// 
			this._CropToFit.Font = ((System.Drawing.Font)(resources.GetObject("_CropToFit.Font")));
			this._CropToFit.Image = null;
			this._CropToFit.Location = ((System.Drawing.Point)(resources.GetObject("_CropToFit.Location")));
			this._CropToFit.Name = "_CropToFit";
			this._CropToFit.Size = ((System.Drawing.Size)(resources.GetObject("_CropToFit.Size")));
			this._CropToFit.TabIndex = 0;
			this._CropToFit.Text = resources.GetString("_CropToFit.Text");
			// 
			// _PrintDate
			// 
			this._PrintDate.Controls.Add(this._PrintDatePanel);
			this._PrintDate.Font = ((System.Drawing.Font)(resources.GetObject("_PrintDate.Font")));
			this._PrintDate.Location = ((System.Drawing.Point)(resources.GetObject("_PrintDate.Location")));
			this._PrintDate.Name = "_PrintDate";
			this._PrintDate.Size = ((System.Drawing.Size)(resources.GetObject("_PrintDate.Size")));
			this._PrintDate.TabIndex = 3;
			this._PrintDate.TabStop = false;
			this._PrintDate.Text = resources.GetString("_PrintDate.Text");
			// 
			// _PrintDatePanel
			// 
			this._PrintDatePanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._PrintDatePanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._PrintDatePanel.Controls.Add(this._PrintImgDate);
			this._PrintDatePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._PrintDatePanel.Font = ((System.Drawing.Font)(resources.GetObject("_PrintDatePanel.Font")));
			this._PrintDatePanel.Location = ((System.Drawing.Point)(resources.GetObject("_PrintDatePanel.Location")));
			this._PrintDatePanel.Name = "_PrintDatePanel";
			this._PrintDatePanel.Size = ((System.Drawing.Size)(resources.GetObject("_PrintDatePanel.Size")));
			this._PrintDatePanel.TabIndex = 0;
			// 
			// _PrintImgDate
			// 
			this._PrintImgDate.Font = ((System.Drawing.Font)(resources.GetObject("_PrintImgDate.Font")));
			this._PrintImgDate.Image = null;
			this._PrintImgDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._PrintImgDate.Location = ((System.Drawing.Point)(resources.GetObject("_PrintImgDate.Location")));
			this._PrintImgDate.Name = "_PrintImgDate";
			this._PrintImgDate.Size = ((System.Drawing.Size)(resources.GetObject("_PrintImgDate.Size")));
			this._PrintImgDate.TabIndex = 0;
			this._PrintImgDate.Text = resources.GetString("_PrintImgDate.Text");
			// 
			// _PrintOptionsLabel
			// 
			this._PrintOptionsLabel.Font = ((System.Drawing.Font)(resources.GetObject("_PrintOptionsLabel.Font")));
			this._PrintOptionsLabel.Image = null;
			this._PrintOptionsLabel.Location = ((System.Drawing.Point)(resources.GetObject("_PrintOptionsLabel.Location")));
			this._PrintOptionsLabel.Name = "_PrintOptionsLabel";
			this._PrintOptionsLabel.Size = ((System.Drawing.Size)(resources.GetObject("_PrintOptionsLabel.Size")));
			this._PrintOptionsLabel.TabIndex = 0;
			this._PrintOptionsLabel.Text = resources.GetString("_PrintOptionsLabel.Text");
			// 
			// MoreOptionsForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this._PrintOptionsLabel);
			this.Controls.Add(this._PrintDate);
			this.Controls.Add(this._ImageCropping);
			this.Controls.Add(this._AutoEnhancements);
			this.Controls.Add(this._Cancel);
			this.Controls.Add(this._OK);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "MoreOptionsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this._AutoEnhancements.ResumeLayout(false);
			this._EnhancePanel.ResumeLayout(false);
			this._ImageCropping.ResumeLayout(false);
			this._CropPanel.ResumeLayout(false);
			this._PrintDate.ResumeLayout(false);
			this._PrintDatePanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#region IDisposable Members

		/// <summary>
		/// The handlers are removed before the components are disposed, so no click or closing
		/// event reaches them during teardown.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			_OK.Click -= new EventHandler(_OK_Click);
			_Cancel.Click -= new EventHandler(_Cancel_Click);
			this.Closing -= new System.ComponentModel.CancelEventHandler(this._CloseButton_Click);

			if( disposing )
				if (components != null) 
					components.Dispose();

			base.Dispose( disposing );
		}

		#endregion

		private void _Cancel_Click(object sender, EventArgs e)
		{
			// Closing also fires after OK, so this guard keeps OK's Canceled = false from being
			// overwritten.
			if (!_OkPressed)
				_MoreOptionsData.Canceled = true;

			this.Close();
		}

		private void _CloseButton_Click(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!_OkPressed)
				_MoreOptionsData.Canceled = true;
		}

		private void LoadOVColors()
		{
			// Set the background color
			this.BackColor = Skin.GetColor("White");

			// The crop buttons get their images here rather than in InitializeComponent, where
			// Image is set to null.
			_ShrinkToFit.Image = Skin.GetBitmapByID("pt\\pt-shrinktofit.png");
			_CropToFit.Image = Skin.GetBitmapByID("pt\\pt-croptofit.png");
		}


		/// <summary>
		/// Canceled is set before Close because Close raises Closing, and that handler reads
		/// _OkPressed.
		/// </summary>
		private void _OK_Click(object sender, EventArgs e)
		{
			_MoreOptionsData.Canceled = false;
			_OkPressed = true;
			this.Close();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Skin lookups are skipped in the designer.
			if (!this.DesignMode)
			{
				LoadOVColors();
			}
		}

		public MoreOptionsData ShowUI(MoreOptionsData settings)
		{
			return ShowUI((IntPtr)0, settings);
		}

		public MoreOptionsData ShowUI(IntPtr parentHandle, MoreOptionsData settings)
		{
			// Reset here so a form shown a second time does not treat the new close as an OK.
			_OkPressed = false;

			// Each call fills a fresh object, so the caller's settings are left unchanged.
			_MoreOptionsData = new MoreOptionsData();

			_AutoAdjust.Checked = settings.AutoAdjust;
			_PrintImgDate.Checked = settings.PrintDate;
			// Custom crop can stay selected only if it was already the setting; otherwise it is
			// disabled. Unknown values fall back to CropToFit.
			switch(settings.CropSetting)
			{
				case CropEnum.CropToFit:
					this._CustomCrop.Enabled = false;
					_CropToFit.Checked = true;
					break;
				case CropEnum.ShrinkToFit:
					this._CustomCrop.Enabled = false;
					_ShrinkToFit.Checked = true;
					break;
				case CropEnum.CustomCrop:
					_CustomCrop.Checked = true;
					break;
				default:
					this._CustomCrop.Enabled = false;
					_CropToFit.Checked = true;
					break;
			}

			if (parentHandle != IntPtr.Zero)
			{
				// FromHandle returns a control only when the handle belongs to a Windows Forms
				// control in this process; otherwise it returns null and the dialog opens without
				// an owner.
				this.ShowDialog(Control.FromHandle(parentHandle));
			}
			else
			{
				this.ShowDialog();
			}

			// The checkboxes are copied even after Cancel, so callers must check Canceled.
			_MoreOptionsData.AutoAdjust = _AutoAdjust.Checked;
			_MoreOptionsData.PrintDate = _PrintImgDate.Checked;

			// Starts at OK so that when no warning is shown, the crop mode is taken from the radio
			// buttons below. For example, old CustomCrop with ShrinkToFit chosen and OK pressed
			// shows the warning. OK on the warning returns ShrinkToFit, while Cancel on it returns
			// CustomCrop with Canceled still false.
			System.Windows.Forms.DialogResult result = DialogResult.OK;
			bool messageBoxChecked = false;
			// Warns only when OK drops an existing custom crop and warnings are still enabled.
			if (!_MoreOptionsData.Canceled && ShowMessageDialogs && settings.CropSetting == CropEnum.CustomCrop && !_CustomCrop.Checked)
			{
				string caption = PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString("HPImageZone", Thread.CurrentThread.CurrentCulture);
				string message = PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString("MoreOptionsCropMessage", Thread.CurrentThread.CurrentCulture);
				result = MessageDialog.ShowWithCheckbox(message, caption, ref messageBoxChecked, MessageBoxButtons.OKCancel);
			}

			if(result == DialogResult.OK) {
				// The checkbox turns off later warnings for this instance, and only when the user
				// confirms.
				if (messageBoxChecked) {_ShowMessageDialogs = false;}
				// If no radio button is checked, CropSetting keeps the value from the new
				// MoreOptionsData.
				if(_CropToFit.Checked) {
					_MoreOptionsData.CropSetting = CropEnum.CropToFit;
				}
				else if (_ShrinkToFit.Checked) {
					_MoreOptionsData.CropSetting = CropEnum.ShrinkToFit;
				}
				else if (_CustomCrop.Checked) {
					_MoreOptionsData.CropSetting = CropEnum.CustomCrop;
				}
			}
			else {
				// Cancelling the warning keeps the caller's crop while the checkbox choices still
				// apply.
				_MoreOptionsData.CropSetting = settings.CropSetting;
			}			

			return _MoreOptionsData;
		}
		/// <summary>
		/// Callers can set this to turn the crop warning back on or suppress it before calling
		/// ShowUI.
		/// </summary>
		public bool ShowMessageDialogs { get { return _ShowMessageDialogs;} set { _ShowMessageDialogs = value;}}
	}
}
