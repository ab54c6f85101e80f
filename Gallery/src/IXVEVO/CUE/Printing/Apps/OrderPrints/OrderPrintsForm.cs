/*
 * Shows a modal notice about ordering prints, with title and text taken either from a supplied
 * service description or from localized print resources, and lets the user opt out of seeing it
 * again. The public ShowDialog overload skips the window and reports OK when the caller's flag is
 * already set. Otherwise it fills the labels, shows the form modally, and writes the checkbox
 * state back through the ref parameter. The OK button handler is the only code that reads the
 * checkbox, so the caller's flag can change only when the user confirms with OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;

namespace IXVEVO.CUE.Printing.Apps.OrderPrints
{
	/// <summary>
	/// Dialog used to display message to user about Order Prints page layout.
	/// Summary description for OrderPrintsForm.
	/// </summary>
	public class OrderPrintsForm : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form
	{
		/// <summary>
		/// Created the first time the dialog is shown and reused if the same form is shown again.
		/// </summary>
		private IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources _Resources = null;

		private const string CLASSNAME = "OrderPrintsForm";
		private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton	_OKButton;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label	    _TitleLabel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label	    _DialogMsg1;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label	    _DialogMsg2;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.CheckBox	_DoNotShowCheckbox;
		/// <summary>
		/// Checkbox state as confirmed with OK. ShowDialog seeds it with false, so closing by the
		/// title bar returns false.
		/// </summary>
		private bool _DoNotShowCheckboxFlag = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public OrderPrintsForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// Keeps the close box but hides minimize and maximize, so the dialog can only be
			// confirmed or closed.
			this.ControlBox = true;
			this.MinimizeBox = false;
			this.MaximizeBox = false;

			//Initialize event handling
			this._OKButton.Click += new System.EventHandler(this._OKButton_Click);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			//Remove event handling
			if( disposing )
			{
				// A new delegate with the same target and method compares equal, so this removes
				// the handler added in the constructor.
				this._OKButton.Click -= new System.EventHandler(this._OKButton_Click);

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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OrderPrintsForm));
            this._TitleLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._DialogMsg1 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._DialogMsg2 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._DoNotShowCheckbox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.CheckBox();
            this._OKButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
            this.SuspendLayout();
            // 
            // _TitleLabel
            // 
            this._TitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._TitleLabel.Font = ((System.Drawing.Font)(resources.GetObject("_TitleLabel.Font")));
            this._TitleLabel.Image = null;
            this._TitleLabel.Location = ((System.Drawing.Point)(resources.GetObject("_TitleLabel.Location")));
            this._TitleLabel.Name = "_TitleLabel";
            this._TitleLabel.Size = ((System.Drawing.Size)(resources.GetObject("_TitleLabel.Size")));
            this._TitleLabel.TabIndex = 0;
            this._TitleLabel.Text = resources.GetString("_TitleLabel.Text");
            // 
            // _DialogMsg1
            // 
            this._DialogMsg1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._DialogMsg1.Font = ((System.Drawing.Font)(resources.GetObject("_DialogMsg1.Font")));
            this._DialogMsg1.Image = null;
            this._DialogMsg1.Location = ((System.Drawing.Point)(resources.GetObject("_DialogMsg1.Location")));
            this._DialogMsg1.Name = "_DialogMsg1";
            this._DialogMsg1.Size = ((System.Drawing.Size)(resources.GetObject("_DialogMsg1.Size")));
            this._DialogMsg1.TabIndex = 1;
            this._DialogMsg1.Text = resources.GetString("_DialogMsg1.Text");
            // 
            // _DialogMsg2
            // 
            this._DialogMsg2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._DialogMsg2.Font = ((System.Drawing.Font)(resources.GetObject("_DialogMsg2.Font")));
            this._DialogMsg2.Image = null;
            this._DialogMsg2.Location = ((System.Drawing.Point)(resources.GetObject("_DialogMsg2.Location")));
            this._DialogMsg2.Name = "_DialogMsg2";
            this._DialogMsg2.Size = ((System.Drawing.Size)(resources.GetObject("_DialogMsg2.Size")));
            this._DialogMsg2.TabIndex = 2;
            this._DialogMsg2.Text = resources.GetString("_DialogMsg2.Text");
            // 
            // _DoNotShowCheckbox
            // 
            this._DoNotShowCheckbox.Font = ((System.Drawing.Font)(resources.GetObject("_DoNotShowCheckbox.Font")));
            this._DoNotShowCheckbox.Image = null;
            this._DoNotShowCheckbox.Location = ((System.Drawing.Point)(resources.GetObject("_DoNotShowCheckbox.Location")));
            this._DoNotShowCheckbox.Name = "_DoNotShowCheckbox";
            this._DoNotShowCheckbox.Size = ((System.Drawing.Size)(resources.GetObject("_DoNotShowCheckbox.Size")));
            this._DoNotShowCheckbox.TabIndex = 5;
            this._DoNotShowCheckbox.Text = resources.GetString("_DoNotShowCheckbox.Text");
            // 
            // _OKButton
            // 
            this._OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._OKButton.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
            this._OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._OKButton.Font = ((System.Drawing.Font)(resources.GetObject("_OKButton.Font")));
            this._OKButton.Image = null;
            this._OKButton.Location = ((System.Drawing.Point)(resources.GetObject("_OKButton.Location")));
            this._OKButton.Name = "_OKButton";
            this._OKButton.Size = ((System.Drawing.Size)(resources.GetObject("_OKButton.Size")));
            this._OKButton.TabIndex = 4;
            this._OKButton.Text = resources.GetString("_OKButton.Text");
            // 
            // OrderPrintsForm
            // 
            this.AcceptButton = this._OKButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this._OKButton,
                                                                          this._DoNotShowCheckbox,
                                                                          this._DialogMsg2,
                                                                          this._DialogMsg1,
                                                                          this._TitleLabel});
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "OrderPrintsForm";
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.ResumeLayout(false);

        }
		#endregion

		

		/// <summary>
		/// Show this upsell dialog if it hasn't been disabled. This function will
		///	save the users "never show" setting back into the provided doNotShowAgain variable.
		/// </summary>
		/// <returns>DialgoResult</returns>
		public DialogResult ShowDialog( ref bool doNotShowAgainFlag, IXVEVO.InstantShare.ServiceClassInfo serviceClassInfo )
		{
			DialogResult retVal = DialogResult.Cancel;

			// Example: passing true returns OK at once and the flag stays true. Passing false
			// shows the form, and the flag comes back true only if the box was ticked and OK
			// pressed.
			if(doNotShowAgainFlag == false)
			{
				this._DoNotShowCheckbox.Checked = doNotShowAgainFlag;
				this._DoNotShowCheckboxFlag = doNotShowAgainFlag; 

				if( _Resources == null)
				{
					_Resources = new IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources();
				}
				
				//show dialog
				this.Text = this._Resources.GetString(Resources._HPImageZone,
					System.Globalization.CultureInfo.CurrentUICulture);

				//title
				if( serviceClassInfo != null )
				{
					// A supplied service description replaces both the title and the first
					// message. The second message always comes from resources.
					this._TitleLabel.Text = serviceClassInfo.ServiceClassName;
					this._DialogMsg1.Text = serviceClassInfo.Description;
				}
				else
				{
					this._TitleLabel.Text = this._Resources.GetString(Resources.OrderPrints,
						System.Globalization.CultureInfo.CurrentUICulture);
					//msg1
					this._DialogMsg1.Text = this._Resources.GetString(Resources.OrderPrintsMessage1,
						System.Globalization.CultureInfo.CurrentUICulture);
				}
				
				//msg2
				this._DialogMsg2.Text = this._Resources.GetString(Resources.OrderPrintsMessage2,
					System.Globalization.CultureInfo.CurrentUICulture);

				//show dialog
				retVal = base.ShowDialog();

				//update user's "do not show again" setting
				doNotShowAgainFlag = this._DoNotShowCheckboxFlag;
			}
			else
			{
				//return OK
				retVal = DialogResult.OK;
			}
			return retVal;
		}

		#region event handlers
		/// <summary>
		/// Copies the checkbox into the field before closing. ShowDialog reads that field after the
		/// modal loop returns.
		/// </summary>
		private void _OKButton_Click(object sender, EventArgs e)
		{
			//save settings
			this._DoNotShowCheckboxFlag = this._DoNotShowCheckbox.Checked;
			
			//close
			this.Close();
		}



		#endregion
	}
}
