/*
 * Tells the user that no images are selected, in a fixed-border form. InitializeComponent builds
 * two labels and an OK button from resources; the constructor then changes form settings, and
 * OnLoad applies Skin colours and an icon at run time. The OK button is the AcceptButton and
 * carries DialogResult.OK, so pressing Enter or clicking it sets the form's result to OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Windows.Controls;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;


namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Dialog telling the user that no images are selected.
	/// </summary>
	public class NoImagesSelectedDialog : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form
	{
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _TitleLabel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _ParagraphLabel;
		private CommandButton _OKButton;

		//////////////////////////////////////////////////////////////////////
		// Memeber variables

		private System.ComponentModel.Container components = null;
	

		//////////////////////////////////////////////////////////////////////
		// Methods
		public NoImagesSelectedDialog()
		{
			InitializeComponent();
			// These are set after InitializeComponent, so they override whatever the designer code
			// set. Font-based auto scaling is off, and the dialog gets no taskbar entry.
			base.AutoScale = false; 
			base.ShowInTaskbar = false;
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		// Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NoImagesSelectedDialog));
			this._TitleLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._ParagraphLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._OKButton = new CommandButton();
			this.SuspendLayout();

			// _TitleLabel
			//
			this._TitleLabel.Font = ((System.Drawing.Font)(resources.GetObject("_TitleLabel.Font")));
			this._TitleLabel.Image = null;
			this._TitleLabel.Location = ((System.Drawing.Point)(resources.GetObject("_TitleLabel.Location")));
			this._TitleLabel.Name = "_TitleLabel";
			this._TitleLabel.Size = ((System.Drawing.Size)(resources.GetObject("_TitleLabel.Size")));
			this._TitleLabel.TabIndex = 0;
			this._TitleLabel.Text = resources.GetString("_TitleLabel.Text");

			// _ParagraphLabel
			//
			this._ParagraphLabel.Font = ((System.Drawing.Font)(resources.GetObject("_ParagraphLabel.Font")));
			this._ParagraphLabel.Image = null;
			this._ParagraphLabel.Location = ((System.Drawing.Point)(resources.GetObject("_ParagraphLabel.Location")));
			this._ParagraphLabel.Name = "_ParagraphLabel";
			this._ParagraphLabel.Size = ((System.Drawing.Size)(resources.GetObject("_ParagraphLabel.Size")));
			this._ParagraphLabel.TabIndex = 1;
			this._ParagraphLabel.Text = resources.GetString("_ParagraphLabel.Text");

			// _OKButton
			//
			this._OKButton.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
			this._OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._OKButton.Font = ((System.Drawing.Font)(resources.GetObject("_OKButton.Font")));
			this._OKButton.Image = null;
			this._OKButton.Location = ((System.Drawing.Point)(resources.GetObject("_OKButton.Location")));
			this._OKButton.Name = "_OKButton";
			this._OKButton.Size = ((System.Drawing.Size)(resources.GetObject("_OKButton.Size")));
			this._OKButton.TabIndex = 0;
			this._OKButton.Text = resources.GetString("_OKButton.Text");

			// NoImagesSelectedDialog
			//
			this.AcceptButton = this._OKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this._OKButton);
			this.Controls.Add(this._ParagraphLabel);
			this.Controls.Add(this._TitleLabel);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "NoImagesSelectedDialog";
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);
		}
		protected override void OnLoad(EventArgs e)
		{
			// The base call raises the Load event first, so Load subscribers still see the
			// resource colours and icon, not the Skin ones.
			base.OnLoad (e);

			// The Skin colours and icon are applied only at run time. They replace the icon loaded
			// from resources in InitializeComponent.
			if ( !DesignMode )
			{
				BackColor = Skin.GetColor( "White" );
				ForeColor = Skin.GetColor( "Black" );
				Icon = Skin.GetIconByID( "fw\\fw-IZShrek.ico" );
			}
		}
	}
}
