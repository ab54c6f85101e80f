/*
 * Yes/no dialog that warns a save path was not found, opened through the static Show method. Show
 * stores the file name before calling ShowDialog, so OnLoad can put it into the first paragraph
 * label. Outside design mode, OnLoad also applies the skin's colors and icon. The two click
 * handlers set Yes or No as the result and then close the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IXVEVO.CUE.Windows.Controls;
using IXVEVO.CUE.Skinning.OneVoiceSkin;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Asks whether to continue when the save path cannot be found.
	/// </summary>
	public class SavePathNotFoundDialog : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form
	{
		string _Filename = String.Empty;

		static public System.Windows.Forms.DialogResult Show( System.Windows.Forms.IWin32Window owner, string filename )
		{
			SavePathNotFoundDialog h = new SavePathNotFoundDialog();
      // This has to be set before ShowDialog, because OnLoad reads _Filename while the dialog
      // loads.
      h._Filename = filename;
			
      return h.ShowDialog( owner );
		}

		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Par1Label;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Par2Label;
    private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _TitleLabel;
    private System.ComponentModel.IContainer components = null;
    private CommandButton _NoButton;
    private CommandButton _YesButton;

    public SavePathNotFoundDialog()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      this.TopMost = true;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if( components != null )
          components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// This method is required for Windows Form Designer support.
    /// Do not modify the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SavePathNotFoundDialog));
			this._NoButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
			this._Par1Label = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._Par2Label = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._TitleLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._YesButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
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
			// SavePathNotFoundDialog
			// 
			this.AcceptButton = this._YesButton;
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
			this.Name = "SavePathNotFoundDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);
		}
		#endregion
    
    private void _NoButton_Click(object sender, System.EventArgs e)
    {
      // The button's designer DialogResult of Cancel is assigned to the form before this handler
      // runs, so this line replaces it and callers see No. Escape goes through CancelButton and
      // lands here as well.
      this.DialogResult = System.Windows.Forms.DialogResult.No;
      this.Close();
    }

    protected override void OnLoad( EventArgs e )
    {
      base.OnLoad( e );

      if ( !DesignMode )
      {
        Color bg, fg;
        Skin.GetApplicationColors( out bg, out fg );
        this.BackColor = bg;
        this.ForeColor = fg;

        this.Icon = Skin.GetIconByID( "fw\\fw-IZShrek.ico" );

        string fmtString = Resources.StringResourceManager.GetString( Resources.SaveAsPathNotFoundWarning );
        // The resource string is a format whose {0} receives the file name, so an empty file name
        // leaves that spot blank.
        _Par1Label.Text = String.Format( fmtString, _Filename );

        // Must init this before making call to Select.
        //
        _YesButton.BackColor = this.BackColor;
        _YesButton.ForeColor = this.ForeColor;

        _YesButton.Select();
      }

    }

    private void _YesButton_Click(object sender, System.EventArgs e)
    {
      // Replaces the Cancel that _YesButton's designer DialogResult assigns first.
      this.DialogResult = System.Windows.Forms.DialogResult.Yes;
      this.Close();
    }

  }
}
