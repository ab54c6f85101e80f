/*
 * A message-box style form that shows one message label and one of six fixed button sets, each
 * button carrying its own DialogResult. Update is the layout entry point:
 * SizeAndPositionLabelMessage first fixes the form width from the message and button widths and
 * estimates the label height, then UpdateButtons places the chosen set just below the label, and
 * finally the client height is fitted around both. UpdateButtons reads this.Width and the label's
 * bottom, so it has to run after the sizing step. SelectButton is called on its own to focus the
 * default button of a set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using IXVEVO.CUE.Windows.Controls.LimitedL10N;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Message box style dialog with localisable controls.
	/// </summary>
	internal class MessageDialogInstance : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form
	{
        #region GUI constants
        /// <summary>
        /// Horizontal margin between label and form, applied both ways: form width = label width +
        /// 50, and label width = form width - 50.
        /// </summary>
        private const int _WidthDifference = 50;
		protected const int _HeightExtraSpace = 30;
		/// <summary>
		/// Vertical gap between the label bottom and the button row; SizeAndPositionLabelMessage
		/// also adds it as horizontal spacing for the three-button sets.
		/// </summary>
		protected const int _HeightDifference = 20;
		/// <summary>
		/// Form width clamps. A 120-pixel message gives 170, raised to 300 with a 250-pixel label;
		/// a 600-pixel message gives 650, cut to 500 with a 450-pixel label.
		/// </summary>
		private const int _MinWidth = 300;
		private const int _MaxWidth = 500;
		/// <summary>
		/// Spacing added to the estimated row width of the two-button sets.
		/// </summary>
		private const int _MinDistanceBetweenButtons = 10;
        #endregion

		//The button width is updated in the UpdateButtons function
		private int _ButtonWidth;

		//The message label and it's default height
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _MessageLabel;
		/// <summary>
		/// Height of one text line, taken from the form font; SizeAndPositionLabelMessage
		/// multiplies it to size the label.
		/// </summary>
		private int _StartLabelHeight;

		//All their buttons and their combinations.
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Button _Retry1;
		/// <summary>
		/// The number suffix groups buttons by layout: 1 AbortRetryIgnore, 2 OK, 3 OKCancel, 4
		/// RetryCancel, 5 YesNo, 6 YesNoCancel.
		/// </summary>
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Button _Abort1;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Button _Ignore1;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Button _OK2;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Button _OK3;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Button _Cancel3;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Button _Retry4;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Button _Cancel4;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Button _Yes5;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Button _No5;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Button _Yes6;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Button _No6;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Button _Cancel6;

		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MessageDialogInstance()
		{
			InitializeComponent();
			// Turns off font-based rescaling so the pixel sizes computed in the layout methods
			// stay as computed.
			this.AutoScale = false;
			_MessageLabel.UseMnemonic = false;//by default, the '&' is scanned in controls
		}

        /// <summary>
        /// Select the default button given what kind of buttons we have
        /// </summary>
        public void SelectButton(MessageBoxButtons buttons,
            MessageBoxDefaultButton buttonToSelect)
        {
            // Button1 picks the leftmost button of the set as UpdateButtons lays it out. In the
            // two-button sets, both Button2 and Button3 pick the second button, and OK selects
            // nothing.
            switch (buttons)
            {
                case MessageBoxButtons.AbortRetryIgnore:
                    if (buttonToSelect == MessageBoxDefaultButton.Button1)
                        _Abort1.Select();
                    else if (buttonToSelect == MessageBoxDefaultButton.Button2)
                        _Retry1.Select();
                    else
                        _Ignore1.Select();
                    break;
                case MessageBoxButtons.OK:
                    break;
                case MessageBoxButtons.OKCancel:
                    if (buttonToSelect == MessageBoxDefaultButton.Button1)
                        _OK3.Select();
                    else
                        _Cancel3.Select();
                    break;
                case MessageBoxButtons.RetryCancel:
                    if (buttonToSelect == MessageBoxDefaultButton.Button1)
                        _Retry4.Select();
                    else
                        _Cancel4.Select();
                    break;
                case MessageBoxButtons.YesNo:
                    if (buttonToSelect == MessageBoxDefaultButton.Button1)
                        _Yes5.Select();
                    else
                        _No5.Select();
                    break;
                case MessageBoxButtons.YesNoCancel:
                    if (buttonToSelect == MessageBoxDefaultButton.Button1)
                        _Yes6.Select();
                    else if (buttonToSelect == MessageBoxDefaultButton.Button2)
                        _No6.Select();
                    else
                        _Cancel6.Select();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Update the size and visibility of the buttons
        /// </summary>
        /// <param name="buttons"></param>
        /// <param name="bottomLocation"></param>
		public void UpdateButtons (MessageBoxButtons buttons, int bottomLocation)
		{
			//hide all buttons
			_Abort1.Visible = _Retry1.Visible = _Ignore1.Visible = _OK2.Visible = _OK3.Visible = _Cancel3.Visible = _Retry4.Visible = false;
			_Cancel4.Visible = _Yes5.Visible = _No5.Visible = _Yes6.Visible = _No6.Visible = _Cancel6.Visible = false;
			
			// Buttons are centred at Width/2 for one button, Width/3 and 2*Width/3 for two, and
			// Width/4, Width/2 and 3*Width/4 for three. The first button's width is used as the
			// offset for the whole set. Example: with a width of 300 and a 75-pixel button, the
			// two-button lefts are 100-37=63 and 200-37=163.
			switch (buttons)
			{
				case MessageBoxButtons.AbortRetryIgnore:
					_ButtonWidth = _Abort1.Width;
					_Abort1.Visible = true;
					_Abort1.Location = new Point (this.Width/4 - _ButtonWidth/2, bottomLocation + _HeightDifference);
					_Retry1.Visible = true;
					_Retry1.Location = new Point (this.Width/2 - _ButtonWidth/2, bottomLocation + _HeightDifference);
					_Ignore1.Visible = true;
					_Ignore1.Location = new Point (3*(this.Width/4) - _ButtonWidth/2, bottomLocation + _HeightDifference);
					break;
				case MessageBoxButtons.OK:
					_ButtonWidth = _OK2.Width;
					_OK2.Visible = true;
					_OK2.Location = new Point (this.Width/2 - _ButtonWidth/2, bottomLocation + _HeightDifference);
					break;
				case MessageBoxButtons.OKCancel:
                    _ButtonWidth = _OK3.Width;
					_OK3.Visible = true;
					_OK3.Location = new Point (this.Width/3 - _ButtonWidth/2, bottomLocation + _HeightDifference);
					_Cancel3.Visible = true;
					_Cancel3.Location = new Point (2*(this.Width/3) - _ButtonWidth/2, bottomLocation + _HeightDifference);
					break;
				case MessageBoxButtons.RetryCancel:
					_ButtonWidth = _Retry4.Width;
					_Retry4.Visible = true;
					_Retry4.Location = new Point (this.Width/3 - _ButtonWidth/2, bottomLocation + _HeightDifference);
					_Cancel4.Visible = true;
					_Cancel4.Location = new Point (2*(this.Width/3) - _ButtonWidth/2, bottomLocation + _HeightDifference);
					break;
				case MessageBoxButtons.YesNo:
					_ButtonWidth = _Yes5.Width;
					_Yes5.Visible = true;
					_Yes5.Location = new Point (this.Width/3 - _ButtonWidth/2, bottomLocation + _HeightDifference);
					_No5.Visible = true;
					_No5.Location = new Point (2*(this.Width/3) - _ButtonWidth/2, bottomLocation + _HeightDifference);
					break;
				case MessageBoxButtons.YesNoCancel:
					_ButtonWidth = _Yes6.Width;
					_Yes6.Visible = true;
					_Yes6.Location = new Point (this.Width/4 - _ButtonWidth/2, bottomLocation + _HeightDifference);
					_No6.Visible = true;
					_No6.Location = new Point (this.Width/2 - _ButtonWidth/2, bottomLocation + _HeightDifference);
					_Cancel6.Visible = true;
					_Cancel6.Location = new Point (3*(this.Width/4) - _ButtonWidth/2, bottomLocation + _HeightDifference);
					break;
				default: break;
			}
		}
		/// <summary>
		/// Sets the text and title, fixes the form and label widths, then grows the label height to
		/// fit the wrapped lines plus extra rows. Leaves the label at x=25.
		/// </summary>
		public void SizeAndPositionLabelMessage (string message, string title, MessageBoxButtons buttons)
		{
			_StartLabelHeight = this.Font.Height;
			_ButtonWidth = _Abort1.Width;
			int ButtonsWidth=0;
			
			//Set the default width and add the message and title, so we can calculate the correct width
			_MessageLabel.Text = message;
			this.Text = title;
			// Starts from the width the text needs on one line, before any clamping.
			_MessageLabel.Width = _MessageLabel.PreferredWidth;
			
			//Constraint the width between limits
			this.Width = _MessageLabel.Width + _WidthDifference;
			if (this.Width < _MinWidth)
			{
				_MessageLabel.Width = 250;
				this.Width = _MinWidth;
			}
			if (this.Width > _MaxWidth)
			{
				_MessageLabel.Width = _MaxWidth-_WidthDifference;
				this.Width = _MaxWidth;
			}
            // Rough row width: twice the first button plus the others plus spacing. For
            // YesNoCancel with 75-pixel buttons, 150+75+75+20=320, so the form grows to 370 and
            // the label to 320. This check runs after the max clamp, so it can push the form past
            // 500.
            switch (buttons)
            {
                case MessageBoxButtons.AbortRetryIgnore:
                    ButtonsWidth = 2 * _Abort1.Width + _Retry1.Width + _Ignore1.Width + _HeightDifference;
                    break;
                case MessageBoxButtons.OK:
                    ButtonsWidth = _OK2.Width;
                    break;
                case MessageBoxButtons.OKCancel:
                    ButtonsWidth = 2 * _OK3.Width + _Cancel3.Width + _MinDistanceBetweenButtons;
                    break;
                case MessageBoxButtons.RetryCancel:
                    ButtonsWidth = 2 * _Retry4.Width + _Cancel4.Width + _MinDistanceBetweenButtons;
                    break;
                case MessageBoxButtons.YesNo:
                    ButtonsWidth = 2 * _Yes5.Width + _No5.Width + _MinDistanceBetweenButtons;
                    break;
                case MessageBoxButtons.YesNoCancel:
                    ButtonsWidth = 2 * _Yes6.Width + _No6.Width + _Cancel6.Width + _HeightDifference;
                    break;
                default: break;
            }
			if (this.Width < ButtonsWidth + _WidthDifference)
			{
				this.Width = ButtonsWidth + _WidthDifference;
				_MessageLabel.Width = this.Width - _WidthDifference;
			}
			
			//Invalidate the label, so we can see if our position for the buttons was correct
			_MessageLabel.Invalidate();
			
			//Calculate the height of the label
			int lineScalar=1;
			// Reset to one line before the wrap count so repeated calls don't add up heights.
			_MessageLabel.Height = _StartLabelHeight;

			int StartHeight=_MessageLabel.Height;
			char[] sp = "\n".ToCharArray();
			// Counts newlines: "a\nb" splits into 2 pieces, giving 1.
			int numberOfCR = _MessageLabel.Text.Split(sp).Length - 1;
			
			// Newlines are swapped for a marker so PreferredWidth measures the whole message as
			// one line. The text is restored right after.
			_MessageLabel.Text = _MessageLabel.Text.Replace("\n","[nl]");
			//preferredWidth1 will be the preferred width of the message after \n has been replaced with "[nl]"
			int preferredWidth1 = _MessageLabel.PreferredWidth;
			_MessageLabel.Text = _MessageLabel.Text.Replace("[nl]","\n");
			
			// Adds lines until the width per line fits the label. Example: a 250-pixel label and
			// preferredWidth1 of 600 gives 250<600, then 250<300, then 250<200 fails, leaving a
			// height of 3 lines.
			while (_MessageLabel.Width < preferredWidth1 / lineScalar)
			{
				_MessageLabel.Height = StartHeight * (lineScalar+1);
				lineScalar++;
			}
			// Adds one line per newline plus four more. With the example above and one newline,
			// the label is 8 line heights tall.
			_MessageLabel.Height += StartHeight *(numberOfCR+4);
			
			//Set the preferred location of the messagelabel
			_MessageLabel.Location = new Point (25, _MessageLabel.Location.Y);
		}
		
		/// <summary>
		/// Runs the full layout in the order the steps depend on. The form width set during sizing
		/// is kept, and only the client height is recomputed.
		/// </summary>
		public void Update (string message, string title, MessageBoxButtons buttons)
		{
			SizeAndPositionLabelMessage(message, title, buttons);
			// The buttons sit relative to the label bottom, so the label height must already be
			// final here.
			UpdateButtons (buttons, _MessageLabel.Bottom);
			// Height is label top + label height + one button height (taken from _Abort1 whatever
			// the set) + 30.
			this.ClientSize = new Size (this.ClientSize.Width, _MessageLabel.Height + _MessageLabel.Top + _Abort1.Height +
				_HeightExtraSpace);
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose; the base form handles its
			// child controls.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MessageDialogInstance));
            this._OK3 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Button();
            this._Cancel3 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Button();
            this._MessageLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._Retry1 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Button();
            this._Abort1 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Button();
            this._Ignore1 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Button();
            this._OK2 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Button();
            this._Retry4 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Button();
            this._Cancel4 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Button();
            this._Yes5 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Button();
            this._No5 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Button();
            this._Yes6 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Button();
            this._No6 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Button();
            this._Cancel6 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Button();
            this.SuspendLayout();
            // 
            // _OK3
            // 
            this._OK3.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._OK3.Font = ((System.Drawing.Font)(resources.GetObject("_OK3.Font")));
            this._OK3.Image = null;
            this._OK3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._OK3.Location = ((System.Drawing.Point)(resources.GetObject("_OK3.Location")));
            this._OK3.Name = "_OK3";
            this._OK3.Size = ((System.Drawing.Size)(resources.GetObject("_OK3.Size")));
            this._OK3.TabIndex = 2;
            this._OK3.Text = resources.GetString("_OK3.Text");
            this._OK3.Visible = false;
            // 
            // _Cancel3
            // 
            this._Cancel3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._Cancel3.Font = ((System.Drawing.Font)(resources.GetObject("_Cancel3.Font")));
            this._Cancel3.Image = null;
            this._Cancel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._Cancel3.Location = ((System.Drawing.Point)(resources.GetObject("_Cancel3.Location")));
            this._Cancel3.Name = "_Cancel3";
            this._Cancel3.Size = ((System.Drawing.Size)(resources.GetObject("_Cancel3.Size")));
            this._Cancel3.TabIndex = 3;
            this._Cancel3.Text = resources.GetString("_Cancel3.Text");
            this._Cancel3.Visible = false;
            // 
            // _MessageLabel
            // 
            this._MessageLabel.Font = ((System.Drawing.Font)(resources.GetObject("_MessageLabel.Font")));
            this._MessageLabel.Image = null;
            this._MessageLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._MessageLabel.Location = ((System.Drawing.Point)(resources.GetObject("_MessageLabel.Location")));
            this._MessageLabel.Name = "_MessageLabel";
            this._MessageLabel.Size = ((System.Drawing.Size)(resources.GetObject("_MessageLabel.Size")));
            this._MessageLabel.TabIndex = 4;
            this._MessageLabel.Text = resources.GetString("_MessageLabel.Text");
            this._MessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _Retry1
            // 
            this._Retry1.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this._Retry1.Font = ((System.Drawing.Font)(resources.GetObject("_Retry1.Font")));
            this._Retry1.Image = null;
            this._Retry1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._Retry1.Location = ((System.Drawing.Point)(resources.GetObject("_Retry1.Location")));
            this._Retry1.Name = "_Retry1";
            this._Retry1.Size = ((System.Drawing.Size)(resources.GetObject("_Retry1.Size")));
            this._Retry1.TabIndex = 5;
            this._Retry1.Text = resources.GetString("_Retry1.Text");
            this._Retry1.Visible = false;
            // 
            // _Abort1
            // 
            this._Abort1.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this._Abort1.Font = ((System.Drawing.Font)(resources.GetObject("_Abort1.Font")));
            this._Abort1.Image = null;
            this._Abort1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._Abort1.Location = ((System.Drawing.Point)(resources.GetObject("_Abort1.Location")));
            this._Abort1.Name = "_Abort1";
            this._Abort1.Size = ((System.Drawing.Size)(resources.GetObject("_Abort1.Size")));
            this._Abort1.TabIndex = 6;
            this._Abort1.Text = resources.GetString("_Abort1.Text");
            this._Abort1.Visible = false;
            // 
            // _Ignore1
            // 
            this._Ignore1.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this._Ignore1.Font = ((System.Drawing.Font)(resources.GetObject("_Ignore1.Font")));
            this._Ignore1.Image = null;
            this._Ignore1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._Ignore1.Location = ((System.Drawing.Point)(resources.GetObject("_Ignore1.Location")));
            this._Ignore1.Name = "_Ignore1";
            this._Ignore1.Size = ((System.Drawing.Size)(resources.GetObject("_Ignore1.Size")));
            this._Ignore1.TabIndex = 7;
            this._Ignore1.Text = resources.GetString("_Ignore1.Text");
            this._Ignore1.Visible = false;
            // 
            // _OK2
            // 
            this._OK2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._OK2.Font = ((System.Drawing.Font)(resources.GetObject("_OK2.Font")));
            this._OK2.Image = null;
            this._OK2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._OK2.Location = ((System.Drawing.Point)(resources.GetObject("_OK2.Location")));
            this._OK2.Name = "_OK2";
            this._OK2.Size = ((System.Drawing.Size)(resources.GetObject("_OK2.Size")));
            this._OK2.TabIndex = 8;
            this._OK2.Text = resources.GetString("_OK2.Text");
            this._OK2.Visible = false;
            // 
            // _Retry4
            // 
            this._Retry4.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this._Retry4.Font = ((System.Drawing.Font)(resources.GetObject("_Retry4.Font")));
            this._Retry4.Image = null;
            this._Retry4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._Retry4.Location = ((System.Drawing.Point)(resources.GetObject("_Retry4.Location")));
            this._Retry4.Name = "_Retry4";
            this._Retry4.Size = ((System.Drawing.Size)(resources.GetObject("_Retry4.Size")));
            this._Retry4.TabIndex = 9;
            this._Retry4.Text = resources.GetString("_Retry4.Text");
            this._Retry4.Visible = false;
            // 
            // _Cancel4
            // 
            this._Cancel4.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._Cancel4.Font = ((System.Drawing.Font)(resources.GetObject("_Cancel4.Font")));
            this._Cancel4.Image = null;
            this._Cancel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._Cancel4.Location = ((System.Drawing.Point)(resources.GetObject("_Cancel4.Location")));
            this._Cancel4.Name = "_Cancel4";
            this._Cancel4.Size = ((System.Drawing.Size)(resources.GetObject("_Cancel4.Size")));
            this._Cancel4.TabIndex = 10;
            this._Cancel4.Text = resources.GetString("_Cancel4.Text");
            this._Cancel4.Visible = false;
            // 
            // _Yes5
            // 
            this._Yes5.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this._Yes5.Font = ((System.Drawing.Font)(resources.GetObject("_Yes5.Font")));
            this._Yes5.Image = null;
            this._Yes5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._Yes5.Location = ((System.Drawing.Point)(resources.GetObject("_Yes5.Location")));
            this._Yes5.Name = "_Yes5";
            this._Yes5.Size = ((System.Drawing.Size)(resources.GetObject("_Yes5.Size")));
            this._Yes5.TabIndex = 11;
            this._Yes5.Text = resources.GetString("_Yes5.Text");
            this._Yes5.Visible = false;
            // 
            // _No5
            // 
            this._No5.DialogResult = System.Windows.Forms.DialogResult.No;
            this._No5.Font = ((System.Drawing.Font)(resources.GetObject("_No5.Font")));
            this._No5.Image = null;
            this._No5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._No5.Location = ((System.Drawing.Point)(resources.GetObject("_No5.Location")));
            this._No5.Name = "_No5";
            this._No5.Size = ((System.Drawing.Size)(resources.GetObject("_No5.Size")));
            this._No5.TabIndex = 12;
            this._No5.Text = resources.GetString("_No5.Text");
            this._No5.Visible = false;
            // 
            // _Yes6
            // 
            this._Yes6.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this._Yes6.Font = ((System.Drawing.Font)(resources.GetObject("_Yes6.Font")));
            this._Yes6.Image = null;
            this._Yes6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._Yes6.Location = ((System.Drawing.Point)(resources.GetObject("_Yes6.Location")));
            this._Yes6.Name = "_Yes6";
            this._Yes6.Size = ((System.Drawing.Size)(resources.GetObject("_Yes6.Size")));
            this._Yes6.TabIndex = 13;
            this._Yes6.Text = resources.GetString("_Yes6.Text");
            this._Yes6.Visible = false;
            // 
            // _No6
            // 
            this._No6.DialogResult = System.Windows.Forms.DialogResult.No;
            this._No6.Font = ((System.Drawing.Font)(resources.GetObject("_No6.Font")));
            this._No6.Image = null;
            this._No6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._No6.Location = ((System.Drawing.Point)(resources.GetObject("_No6.Location")));
            this._No6.Name = "_No6";
            this._No6.Size = ((System.Drawing.Size)(resources.GetObject("_No6.Size")));
            this._No6.TabIndex = 14;
            this._No6.Text = resources.GetString("_No6.Text");
            this._No6.Visible = false;
            // 
            // _Cancel6
            // 
            this._Cancel6.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._Cancel6.Font = ((System.Drawing.Font)(resources.GetObject("_Cancel6.Font")));
            this._Cancel6.Image = null;
            this._Cancel6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._Cancel6.Location = ((System.Drawing.Point)(resources.GetObject("_Cancel6.Location")));
            this._Cancel6.Name = "_Cancel6";
            this._Cancel6.Size = ((System.Drawing.Size)(resources.GetObject("_Cancel6.Size")));
            this._Cancel6.TabIndex = 15;
            this._Cancel6.Text = resources.GetString("_Cancel6.Text");
            this._Cancel6.Visible = false;
            // 
            // MessageDialogInstance
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this._Cancel6);
            this.Controls.Add(this._No6);
            this.Controls.Add(this._Yes6);
            this.Controls.Add(this._No5);
            this.Controls.Add(this._Yes5);
            this.Controls.Add(this._Cancel4);
            this.Controls.Add(this._Retry4);
            this.Controls.Add(this._OK2);
            this.Controls.Add(this._Ignore1);
            this.Controls.Add(this._Abort1);
            this.Controls.Add(this._Retry1);
            this.Controls.Add(this._MessageLabel);
            this.Controls.Add(this._Cancel3);
            this.Controls.Add(this._OK3);
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "MessageDialogInstance";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.ResumeLayout(false);

		}
        #endregion

	}
}
