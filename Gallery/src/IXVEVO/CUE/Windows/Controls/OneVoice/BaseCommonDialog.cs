/*
 * Builds a fixed dialog with a title inside a gray border, a white content area, an optional help
 * link, an optional do-not-show checkbox and a button strip, and callers put their content into
 * the public developer panels. ShowHelp, ShowDoNotShowCheckbox, RemoveButtonPanel and
 * RemoveGrayBorder only set flags. OnLoad reads those flags once, then hides controls, moves
 * panels and shrinks the form, so the calls must come before the form loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using IXVEVO.CUE.Utilities.InteropServices;
using IXVEVO.CUE.Skinning.OneVoiceSkin;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	public class BaseCommonDialog : LimitedL10N.Form
	{
		private LimitedL10N.Panel _GrayPanel;
		private LimitedL10N.Panel _WhitePanel;
		private LimitedL10N.Label _TitleLabel;
		private LimitedL10N.PictureBox _HelpButtonPicturebox;
		private LimitedL10N.Label _HelpButtonLabel;
		private TapasCode _HelpSystemID;
		public LimitedL10N.Panel _DeveloperPanel;
		public LimitedL10N.CheckBox _DoNotShowCheckbox;
		private LimitedL10N.Panel _OuterButtonPanel;
		public LimitedL10N.Panel _DeveloperButtonPanel;
		private bool _ShowHelp;
		private bool _ShowDoNotShow;
		private bool _RemoveGrayBorder;
		private bool _RemoveButtonPanel;
		
		private System.ComponentModel.Container components = null;

		public BaseCommonDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			// Skipped in the designer, where the skin lookups and resizing below are not applied.
			if (!DesignMode)
			{
				try
				{
					// Docked at run time, so the developer panels fill their parents.
					_DeveloperPanel.Dock = System.Windows.Forms.DockStyle.Fill;
					_DeveloperButtonPanel.Dock = System.Windows.Forms.DockStyle.Fill;

					if (!_ShowDoNotShow)
					{
						_DoNotShowCheckbox.Visible = false;
					}

					if (!_ShowHelp)
					{
						this.SuspendLayout();

						// The gray panel is unanchored while the form shrinks, so it keeps its new
						// position and size; its anchors are restored afterwards.
						AnchorStyles temp = _GrayPanel.Anchor;
						_GrayPanel.Anchor = AnchorStyles.None;
						_HelpButtonLabel.Visible = false;
						_HelpButtonPicturebox.Visible = false;

						_GrayPanel.Location = new Point(_GrayPanel.Location.X, 
							4);

						_OuterButtonPanel.Location = new Point(_OuterButtonPanel.Location.X, 
							_GrayPanel.Bottom);
					    
						// Shrinks the form by the help label height less 3; a 16-pixel label takes
						// 13 pixels off.
						Height = Height - (_HelpButtonLabel.Height - 3);
						_GrayPanel.Anchor = temp;

						this.ResumeLayout(false);
					}
					else
					{
						_HelpButtonPicturebox.Image = Skin.GetBitmapByID("fw\\fw-help-16.png");
					}

					if (!_RemoveGrayBorder)
					{
						_GrayPanel.BackColor = Skin.GetColor("Grey1");
						_TitleLabel.BackColor = _GrayPanel.BackColor;
					}
					else
					{
						// Takes off the border the gray panel adds around the white one; a
						// 200-high gray panel holding a 180-high white panel removes 20 pixels.
						Height = Height - (_GrayPanel.Height - _WhitePanel.Height);
						Width = Width - (_GrayPanel.Width - _WhitePanel.Width);
						_WhitePanel.Location = _GrayPanel.Location;

						_TitleLabel.Hide();
					}

					if (_RemoveButtonPanel)
					{
						_DeveloperButtonPanel.Visible = false;
						_OuterButtonPanel.Visible = false;

						// Without the Bottom anchor, the form can lose the strip's height while
						// the gray panel keeps its own; all four anchors are set back afterwards.
						_GrayPanel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);

						Height = Height - _OuterButtonPanel.Height;

						_GrayPanel.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
					}

					_WhitePanel.BackColor = Skin.GetColor("White");
				}
				#region Catch/Final
				catch
				{
				}
				#endregion
			}

			// Runs even if the layout above threw, because the empty catch swallows the exception.
			base.OnLoad (e);
		}

		public void ShowHelp(TapasCode helpSystemID)
		{
			_ShowHelp = true;
			_HelpSystemID = helpSystemID;
		}

		public void ShowDoNotShowCheckbox()
		{
			_ShowDoNotShow = true;
		}

		public void SetTitle(string title)
		{
			// Unlike the flag setters, this writes the label directly and works at any time after
			// construction.
			_TitleLabel.Text = title;
		}

		public void RemoveButtonPanel()
		{
			_RemoveButtonPanel = true;
		}

		public void RemoveGrayBorder()
		{
			_RemoveGrayBorder = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BaseCommonDialog));
			this._GrayPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._TitleLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._WhitePanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._DeveloperPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._DoNotShowCheckbox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.CheckBox();
			this._HelpButtonPicturebox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.PictureBox();
			this._HelpButtonLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._OuterButtonPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._DeveloperButtonPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._GrayPanel.SuspendLayout();
			this._WhitePanel.SuspendLayout();
			this._OuterButtonPanel.SuspendLayout();
			this._DeveloperButtonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _GrayPanel
			// 
			this._GrayPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._GrayPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._GrayPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._GrayPanel.Controls.Add(this._TitleLabel);
			this._GrayPanel.Controls.Add(this._WhitePanel);
			this._GrayPanel.Font = ((System.Drawing.Font)(resources.GetObject("_GrayPanel.Font")));
			this._GrayPanel.Location = ((System.Drawing.Point)(resources.GetObject("_GrayPanel.Location")));
			this._GrayPanel.Name = "_GrayPanel";
			this._GrayPanel.Size = ((System.Drawing.Size)(resources.GetObject("_GrayPanel.Size")));
			this._GrayPanel.TabIndex = 0;
			// 
			// _TitleLabel
			// 
			this._TitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._TitleLabel.Font = ((System.Drawing.Font)(resources.GetObject("_TitleLabel.Font")));
			this._TitleLabel.Image = null;
			this._TitleLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._TitleLabel.Location = ((System.Drawing.Point)(resources.GetObject("_TitleLabel.Location")));
			this._TitleLabel.Name = "_TitleLabel";
			this._TitleLabel.Size = ((System.Drawing.Size)(resources.GetObject("_TitleLabel.Size")));
			this._TitleLabel.TabIndex = 1;
			this._TitleLabel.Text = resources.GetString("_TitleLabel.Text");
			this._TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _WhitePanel
			// 
			this._WhitePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._WhitePanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._WhitePanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._WhitePanel.Controls.Add(this._DeveloperPanel);
			this._WhitePanel.Font = ((System.Drawing.Font)(resources.GetObject("_WhitePanel.Font")));
			this._WhitePanel.Location = ((System.Drawing.Point)(resources.GetObject("_WhitePanel.Location")));
			this._WhitePanel.Name = "_WhitePanel";
			this._WhitePanel.Size = ((System.Drawing.Size)(resources.GetObject("_WhitePanel.Size")));
			this._WhitePanel.TabIndex = 0;
			// 
			// _DeveloperPanel
			// 
			this._DeveloperPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._DeveloperPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._DeveloperPanel.Font = ((System.Drawing.Font)(resources.GetObject("_DeveloperPanel.Font")));
			this._DeveloperPanel.Location = ((System.Drawing.Point)(resources.GetObject("_DeveloperPanel.Location")));
			this._DeveloperPanel.Name = "_DeveloperPanel";
			this._DeveloperPanel.Size = ((System.Drawing.Size)(resources.GetObject("_DeveloperPanel.Size")));
			this._DeveloperPanel.TabIndex = 0;
			// 
			// _DoNotShowCheckbox
			// 
			this._DoNotShowCheckbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._DoNotShowCheckbox.Font = ((System.Drawing.Font)(resources.GetObject("_DoNotShowCheckbox.Font")));
			this._DoNotShowCheckbox.Image = null;
			this._DoNotShowCheckbox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._DoNotShowCheckbox.Location = ((System.Drawing.Point)(resources.GetObject("_DoNotShowCheckbox.Location")));
			this._DoNotShowCheckbox.Name = "_DoNotShowCheckbox";
			this._DoNotShowCheckbox.Size = ((System.Drawing.Size)(resources.GetObject("_DoNotShowCheckbox.Size")));
			this._DoNotShowCheckbox.TabIndex = 0;
			this._DoNotShowCheckbox.Text = resources.GetString("_DoNotShowCheckbox.Text");
			// 
			// _HelpButtonPicturebox
			// 
			this._HelpButtonPicturebox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._HelpButtonPicturebox.Cursor = System.Windows.Forms.Cursors.Hand;
			this._HelpButtonPicturebox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._HelpButtonPicturebox.Location = ((System.Drawing.Point)(resources.GetObject("_HelpButtonPicturebox.Location")));
			this._HelpButtonPicturebox.Name = "_HelpButtonPicturebox";
			this._HelpButtonPicturebox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_HelpButtonPicturebox.RightToLeft")));
			this._HelpButtonPicturebox.Size = ((System.Drawing.Size)(resources.GetObject("_HelpButtonPicturebox.Size")));
			this._HelpButtonPicturebox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("_HelpButtonPicturebox.SizeMode")));
			this._HelpButtonPicturebox.TabIndex = 1;
			this._HelpButtonPicturebox.TabStop = false;
			this._HelpButtonPicturebox.Click += new System.EventHandler(this._HelpButtonPicturebox_Click);
			// 
			// _HelpButtonLabel
			// 
			this._HelpButtonLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._HelpButtonLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this._HelpButtonLabel.Font = ((System.Drawing.Font)(resources.GetObject("_HelpButtonLabel.Font")));
			this._HelpButtonLabel.Image = null;
			this._HelpButtonLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this._HelpButtonLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._HelpButtonLabel.Location = ((System.Drawing.Point)(resources.GetObject("_HelpButtonLabel.Location")));
			this._HelpButtonLabel.Name = "_HelpButtonLabel";
			this._HelpButtonLabel.Size = ((System.Drawing.Size)(resources.GetObject("_HelpButtonLabel.Size")));
			this._HelpButtonLabel.TabIndex = 2;
			this._HelpButtonLabel.Text = resources.GetString("_HelpButtonLabel.Text");
			this._HelpButtonLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this._HelpButtonLabel.Click += new System.EventHandler(this._HelpButtonLabel_Click);
			// 
			// _OuterButtonPanel
			// 
			this._OuterButtonPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._OuterButtonPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._OuterButtonPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._OuterButtonPanel.Controls.Add(this._DeveloperButtonPanel);
			this._OuterButtonPanel.Font = ((System.Drawing.Font)(resources.GetObject("_OuterButtonPanel.Font")));
			this._OuterButtonPanel.Location = ((System.Drawing.Point)(resources.GetObject("_OuterButtonPanel.Location")));
			this._OuterButtonPanel.Name = "_OuterButtonPanel";
			this._OuterButtonPanel.Size = ((System.Drawing.Size)(resources.GetObject("_OuterButtonPanel.Size")));
			this._OuterButtonPanel.TabIndex = 3;
			// 
			// _DeveloperButtonPanel
			// 
			this._DeveloperButtonPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._DeveloperButtonPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._DeveloperButtonPanel.Controls.Add(this._DoNotShowCheckbox);
			this._DeveloperButtonPanel.Font = ((System.Drawing.Font)(resources.GetObject("_DeveloperButtonPanel.Font")));
			this._DeveloperButtonPanel.Location = ((System.Drawing.Point)(resources.GetObject("_DeveloperButtonPanel.Location")));
			this._DeveloperButtonPanel.Name = "_DeveloperButtonPanel";
			this._DeveloperButtonPanel.Size = ((System.Drawing.Size)(resources.GetObject("_DeveloperButtonPanel.Size")));
			this._DeveloperButtonPanel.TabIndex = 0;
			// 
			// BaseCommonDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this._OuterButtonPanel);
			this.Controls.Add(this._HelpButtonLabel);
			this.Controls.Add(this._HelpButtonPicturebox);
			this.Controls.Add(this._GrayPanel);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "BaseCommonDialog";
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this._GrayPanel.ResumeLayout(false);
			this._WhitePanel.ResumeLayout(false);
			this._OuterButtonPanel.ResumeLayout(false);
			this._DeveloperButtonPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void _HelpButtonPicturebox_Click(object sender, EventArgs e)
		{
			// Uses the code stored by ShowHelp; without that call, OnLoad hides the help controls.
			LaunchHelp(_HelpSystemID);
		}

		private void _HelpButtonLabel_Click(object sender, EventArgs e)
		{
			LaunchHelp(_HelpSystemID);
		}

		private void LaunchHelp(TapasCode helpID)
		{
			Tapas.LaunchHelp(helpID);
		}
	}
}
