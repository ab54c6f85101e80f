/*
 * Shows a print progress dialog that other code drives from outside. A caller, possibly on another
 * thread, passes page counts to ShowProgress and gets back whether the user has pressed Cancel.
 * CloseMe then shuts the dialog. ShowProgress, CloseMe and LoadOVColors move themselves onto the
 * form's thread with Invoke when called from elsewhere. Pressing Cancel only records a flag and
 * swaps the labels, so the caller learns of it on its next ShowProgress call.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXVEVO.CUE.Printing.Subsystem
{
	public class ProgressUI : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form
	{
        private IXVEVO.CUE.Windows.Controls.OneVoice.ProgressBar _ProgressBar;
        private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _CancelButton;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _AbortPrintLabel;
        /// <summary>
        /// Set to true by the Cancel click and read by ShowProgress; nothing here resets it, so
        /// once set it stays true.
        /// </summary>
        private bool _JobCanceled;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _PrintingMessageLabel;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _StringPrtMessageLabel;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _LabelPrintingText;
        /// Required designer variable.
        private System.ComponentModel.Container components = null;
		
        public ProgressUI()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            _JobCanceled = false;

            //set up form
            _CancelButton.Enabled = true;
            _AbortPrintLabel.Visible = false;
            _PrintingMessageLabel.Visible = true;
		}

		/// Clean up any resources being used.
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

		protected override void OnHandleCreated( EventArgs e ) 
		{ 
			base.OnHandleCreated(e); 
 
			// load UI colors and icon from the OV skinning engine 
			// load them when this window is created. 
 
			// to avoid an exception in the OV ctrls designer 
			// check the current Dialog.DesignMode property 
			// before loading 
			if ( !DesignMode ) 
			{ 
				LoadOVColors(); 
			} 
		} 
 
		private void LoadOVColors() 
		{     
			// Reuses the parameterless EndProgressDelegate to re-run this method on the form's
			// thread, then returns so the body runs only there.
			if (_ProgressBar.InvokeRequired)
			{
				EndProgressDelegate del = new EndProgressDelegate(LoadOVColors);
				this.Invoke(del);
				return;
			}

			this.BackColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("White");
			
			//set the icon here for the dialog
			this.Icon = new Icon(IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetFullPathForBitmapID(@"fw\fw-IZShrek.ico" ));
		} 

		/// <summary>
		/// This method is called from within the constructor to
		/// initialize the form's controls.
		/// </summary>
		private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProgressUI));
			this._ProgressBar = new IXVEVO.CUE.Windows.Controls.OneVoice.ProgressBar();
			this._CancelButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
			this._AbortPrintLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._PrintingMessageLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._StringPrtMessageLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._LabelPrintingText = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this.SuspendLayout();
			// 
			// _ProgressBar
			// 
			this._ProgressBar.Font = ((System.Drawing.Font)(resources.GetObject("_ProgressBar.Font")));
			this._ProgressBar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._ProgressBar.Location = ((System.Drawing.Point)(resources.GetObject("_ProgressBar.Location")));
			this._ProgressBar.Maximum = 100;
			this._ProgressBar.Minimum = 0;
			this._ProgressBar.Name = "_ProgressBar";
			this._ProgressBar.Size = ((System.Drawing.Size)(resources.GetObject("_ProgressBar.Size")));
			this._ProgressBar.TabIndex = 0;
			this._ProgressBar.Text = resources.GetString("_ProgressBar.Text");
			// 
			// _CancelButton
			// 
			this._CancelButton.CommandButtonStyle = default(IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum);
			this._CancelButton.Font = ((System.Drawing.Font)(resources.GetObject("_CancelButton.Font")));
			this._CancelButton.Image = null;
			this._CancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._CancelButton.Location = ((System.Drawing.Point)(resources.GetObject("_CancelButton.Location")));
			this._CancelButton.Name = "_CancelButton";
			this._CancelButton.Size = ((System.Drawing.Size)(resources.GetObject("_CancelButton.Size")));
			this._CancelButton.TabIndex = 4;
			this._CancelButton.Text = resources.GetString("_CancelButton.Text");
			this._CancelButton.Click += new System.EventHandler(this.CancelButtonClicked);
			// 
			// _AbortPrintLabel
			// 
			this._AbortPrintLabel.Font = ((System.Drawing.Font)(resources.GetObject("_AbortPrintLabel.Font")));
			this._AbortPrintLabel.Image = null;
			this._AbortPrintLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._AbortPrintLabel.Location = ((System.Drawing.Point)(resources.GetObject("_AbortPrintLabel.Location")));
			this._AbortPrintLabel.Name = "_AbortPrintLabel";
			this._AbortPrintLabel.Size = ((System.Drawing.Size)(resources.GetObject("_AbortPrintLabel.Size")));
			this._AbortPrintLabel.TabIndex = 5;
			this._AbortPrintLabel.Text = resources.GetString("_AbortPrintLabel.Text");
			this._AbortPrintLabel.Visible = false;
			// 
			// _PrintingMessageLabel
			// 
			this._PrintingMessageLabel.Font = ((System.Drawing.Font)(resources.GetObject("_PrintingMessageLabel.Font")));
			this._PrintingMessageLabel.Image = null;
			this._PrintingMessageLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._PrintingMessageLabel.Location = ((System.Drawing.Point)(resources.GetObject("_PrintingMessageLabel.Location")));
			this._PrintingMessageLabel.Name = "_PrintingMessageLabel";
			this._PrintingMessageLabel.Size = ((System.Drawing.Size)(resources.GetObject("_PrintingMessageLabel.Size")));
			this._PrintingMessageLabel.TabIndex = 6;
			this._PrintingMessageLabel.Text = resources.GetString("_PrintingMessageLabel.Text");
			// 
			// _StringPrtMessageLabel
			// 
			this._StringPrtMessageLabel.Font = ((System.Drawing.Font)(resources.GetObject("_StringPrtMessageLabel.Font")));
			this._StringPrtMessageLabel.Image = null;
			this._StringPrtMessageLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._StringPrtMessageLabel.Location = ((System.Drawing.Point)(resources.GetObject("_StringPrtMessageLabel.Location")));
			this._StringPrtMessageLabel.Name = "_StringPrtMessageLabel";
			this._StringPrtMessageLabel.Size = ((System.Drawing.Size)(resources.GetObject("_StringPrtMessageLabel.Size")));
			this._StringPrtMessageLabel.TabIndex = 7;
			this._StringPrtMessageLabel.Text = resources.GetString("_StringPrtMessageLabel.Text");
			this._StringPrtMessageLabel.Visible = false;
			// 
			// _LabelPrintingText
			// 
			this._LabelPrintingText.Font = ((System.Drawing.Font)(resources.GetObject("_LabelPrintingText.Font")));
			this._LabelPrintingText.Image = null;
			this._LabelPrintingText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._LabelPrintingText.Location = ((System.Drawing.Point)(resources.GetObject("_LabelPrintingText.Location")));
			this._LabelPrintingText.Name = "_LabelPrintingText";
			this._LabelPrintingText.Size = ((System.Drawing.Size)(resources.GetObject("_LabelPrintingText.Size")));
			this._LabelPrintingText.TabIndex = 6;
			this._LabelPrintingText.Text = resources.GetString("_LabelPrintingText.Text");
			// 
			// ProgressUI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this._StringPrtMessageLabel,
																		  this._PrintingMessageLabel,
																		  this._CancelButton,
																		  this._ProgressBar,
																		  this._AbortPrintLabel,
																		  this._LabelPrintingText});
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ProgressUI";
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ProgressUI_Closing);
			this.ResumeLayout(false);
		}

 
		#region Event Handlers

        /// <summary>
        /// Does not stop printing itself; disabling the button means the flag is only ever set
        /// once.
        /// </summary>
        private void CancelButtonClicked(object sender, System.EventArgs e)
        {
            //tell higher levels that job has been canceled
            _JobCanceled = true;

            // Disable the cancel button
            _CancelButton.Enabled = false;

            //hide/show lables
            _PrintingMessageLabel.Visible = false;
            _AbortPrintLabel.Visible = true;

            Trace.WriteLineIf(PrintCoreTracing.GetTrace().Info, "Progress Bar cancel button clicked");
            
        }

        private void ProgressUI_Closing(object sender, CancelEventArgs e)
        {
            
        }
        #endregion

		#region public methods

        private delegate void ShowProgressDelegate(int totalDigits, int digitsSoFar, out bool cancel);

		public void ShowProgress(int totalDigits, int digitsSoFar, out bool cancel)
		{
			if (_ProgressBar.InvokeRequired)
			{
				bool tmpBool = false;
				ShowProgressDelegate del = new ShowProgressDelegate(ShowProgress);
				try
				{
					// The out argument travels as the third array slot, and the delegate call
					// leaves its result there, which is why cancel is read back from parms[2].
					object[] parms = new object[]{totalDigits,digitsSoFar,tmpBool};

					this.Invoke(del, parms);
					cancel = (bool)parms[2];
				}
				catch
				{
					//stifle all exceptions.
					// by default it isn't possible to call invoke on a disposed form
					// so this should be fine.
					cancel = tmpBool;
				}
				return;
			}
		
			// Bounds are reset on every call, so the range can change between pages.
			_ProgressBar.Maximum = totalDigits;
			_ProgressBar.Minimum = 0;
			_ProgressBar.Current = digitsSoFar;

			// The hidden label's text serves as the format string, with argument 0 as digitsSoFar
			// and 1 as totalDigits; for 3 of 10 it is formatted with 3 and 10.
			_PrintingMessageLabel.Text = string.Format(_StringPrtMessageLabel.Text, digitsSoFar, totalDigits);

			cancel = _JobCanceled;
			Trace.WriteLineIf(PrintCoreTracing.GetTrace().Info, "ProgressUI - Updating progress bar: page " + digitsSoFar +" of "
				+ totalDigits + " -- cancel: " + cancel.ToString());
		}

        private delegate void EndProgressDelegate();

        /// <summary>
        /// Marshals to the form's thread like ShowProgress, so a printing thread can end the dialog
        /// directly.
        /// </summary>
        public void CloseMe()
        {
            if (_ProgressBar.InvokeRequired)
            {
                EndProgressDelegate del = new EndProgressDelegate(CloseMe);
				this.Invoke(del);
                return;
            }

            Trace.WriteLineIf(PrintCoreTracing.GetTrace().Info, "Progress UI - Close Me called");
            this.Close();
        }

		#endregion

	}
}
