/*
 * A message dialog that extends MessageDialogInstance with a checkbox placed between the message
 * and the buttons. The designer code reuses the inherited message label and buttons, reading their
 * positions from resources, and adds the checkbox. Update lays out the message first, puts the
 * checkbox directly under it, places the buttons under the checkbox and then sets the client
 * height. CheckboxChecked reads or presets the checkbox state, before or after the dialog is
 * shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
    /// A message box with a checkbox
	/// </summary>
    internal class MessageDialogWithCheckbox : MessageDialogInstance
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.CheckBox _DoNotShowLabel;
		/// <summary>
		/// Disposed in Dispose; nothing in this class adds components to it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public MessageDialogWithCheckbox()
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
			if( disposing )
			{
				if (components != null)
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MessageDialogWithCheckbox));
            this._DoNotShowLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.CheckBox();
            this.SuspendLayout();
            //			
            // _MessageLabel
            //			
            this._MessageLabel.Name = "_MessageLabel";
            //			
            // _Retry1
            //			
            this._Retry1.Location = ((System.Drawing.Point)(resources.GetObject("_Retry1.Location")));
            this._Retry1.Name = "_Retry1";
            //			
            // _Abort1
            //			
            this._Abort1.Location = ((System.Drawing.Point)(resources.GetObject("_Abort1.Location")));
            this._Abort1.Name = "_Abort1";
            // 
            // _Ignore1
            // 
            this._Ignore1.Location = ((System.Drawing.Point)(resources.GetObject("_Ignore1.Location")));
            this._Ignore1.Name = "_Ignore1";
            //			
            // _OK2
            //			
            this._OK2.Location = ((System.Drawing.Point)(resources.GetObject("_OK2.Location")));
            this._OK2.Name = "_OK2";
            //			
            // _OK3
            //			
            this._OK3.Location = ((System.Drawing.Point)(resources.GetObject("_OK3.Location")));
            this._OK3.Name = "_OK3";
            //			
            // _Cancel3
            //			
            this._Cancel3.Location = ((System.Drawing.Point)(resources.GetObject("_Cancel3.Location")));
            this._Cancel3.Name = "_Cancel3";
            //			
            // _Retry4
            //			
            this._Retry4.Location = ((System.Drawing.Point)(resources.GetObject("_Retry4.Location")));
            this._Retry4.Name = "_Retry4";
            //			
            // _Cancel4
            //			
            this._Cancel4.Location = ((System.Drawing.Point)(resources.GetObject("_Cancel4.Location")));
            this._Cancel4.Name = "_Cancel4";
            //			
            // _Yes5
            //			
            this._Yes5.Location = ((System.Drawing.Point)(resources.GetObject("_Yes5.Location")));
            this._Yes5.Name = "_Yes5";
            //			
            // _No5
            //			
            this._No5.Location = ((System.Drawing.Point)(resources.GetObject("_No5.Location")));
            this._No5.Name = "_No5";
            //			
            // _Yes6
            //			
            this._Yes6.Location = ((System.Drawing.Point)(resources.GetObject("_Yes6.Location")));
            this._Yes6.Name = "_Yes6";
            //			
            // _No6
            //			
            this._No6.Location = ((System.Drawing.Point)(resources.GetObject("_No6.Location")));
            this._No6.Name = "_No6";
            //			
            // _Cancel6
            //			
            this._Cancel6.Location = ((System.Drawing.Point)(resources.GetObject("_Cancel6.Location")));
            this._Cancel6.Name = "_Cancel6";
            //			
            // _DoNotShowLabel
            //			
            this._DoNotShowLabel.Font = ((System.Drawing.Font)(resources.GetObject("_DoNotShowLabel.Font")));
            this._DoNotShowLabel.Image = null;
            this._DoNotShowLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._DoNotShowLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._DoNotShowLabel.Location = ((System.Drawing.Point)(resources.GetObject("_DoNotShowLabel.Location")));
            this._DoNotShowLabel.Name = "_DoNotShowLabel";
            this._DoNotShowLabel.Size = ((System.Drawing.Size)(resources.GetObject("_DoNotShowLabel.Size")));
            this._DoNotShowLabel.TabIndex = 16;
            this._DoNotShowLabel.Text = resources.GetString("_DoNotShowLabel.Text");
            //			
            // MessageDialogWithCheckbox
            //			
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this._DoNotShowLabel);
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "MessageDialogWithCheckbox";
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Controls.SetChildIndex(this._MessageLabel, 0);
            this.Controls.SetChildIndex(this._DoNotShowLabel, 0);
            this.Controls.SetChildIndex(this._OK3, 0);
            this.Controls.SetChildIndex(this._Cancel3, 0);
            this.Controls.SetChildIndex(this._Retry1, 0);
            this.Controls.SetChildIndex(this._Abort1, 0);
            this.Controls.SetChildIndex(this._Ignore1, 0);
            this.Controls.SetChildIndex(this._OK2, 0);
            this.Controls.SetChildIndex(this._Retry4, 0);
            this.Controls.SetChildIndex(this._Cancel4, 0);
            this.Controls.SetChildIndex(this._Yes5, 0);
            this.Controls.SetChildIndex(this._No5, 0);
            this.Controls.SetChildIndex(this._Yes6, 0);
            this.Controls.SetChildIndex(this._No6, 0);
            this.Controls.SetChildIndex(this._Cancel6, 0);
            this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// True if the "do not show again" checkbox is checked
		/// </summary>
		public bool CheckboxChecked
		{
			get 
			{
				return _DoNotShowLabel.Checked;
			}
			set 
			{
				_DoNotShowLabel.Checked = value;
			}
		}

		/// <summary>
		/// Sets the message dialog parameters. Allows the dialog to be reused for repeated prompts.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="title">The title.</param>
		/// <param name="donotshow">The text displayed in the checkbox.</param>
		/// <param name="buttons">The buttons to be displayed.</param>
		public void Update(String message, String title, String donotshow, MessageBoxButtons buttons)
		{
			this._MessageLabel.TextAlign = ContentAlignment.MiddleLeft;
			// Must run before the next two lines, because they read the label's Bottom and Width
			// after it has been sized for this message.
			SizeAndPositionLabelMessage(message, title, buttons);
			// Anchoring to the label's bottom keeps the checkbox just under the message however
			// many lines the message takes.
			this._DoNotShowLabel.Top = _MessageLabel.Bottom;
			// Offset by half the space the label leaves free; for example a width of 400 and a
			// label width of 300 give a Left of 50.
			this._DoNotShowLabel.Left = (this.Width - _MessageLabel.Width) / 2;
			this._DoNotShowLabel.Text = donotshow;
			// The checkbox bottom is passed as the top limit for the buttons, so this must follow
			// the Top assignment above.
			UpdateButtons(buttons, _DoNotShowLabel.Bottom);
			
			// update height of form
			this.ClientSize = new System.Drawing.Size(ClientSize.Width, this._DoNotShowLabel.Height + this._MessageLabel.Height + this._MessageLabel.Top + _Abort1.Height + 30); // 20 is a padding below the buttons, 10 above.
		}
	}
}
