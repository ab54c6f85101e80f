/*
 * Shows a fixed dialog that asks a converter whether the database in
 * ImageManager.GetDatabaseDirectory() needs conversion and then runs that conversion while a
 * progress bar tracks it. The constructor does the check and stores the answer. It also wraps the
 * form's progress bar in a Progress callback and hands that callback to the converter. A caller
 * reads ConversionNeeded and then calls ConvertDB, which uses the same converter. Progress turns
 * each reported fraction into forward-only increments of the shared bar.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXVEVO.CUE.Gallery.ImageManager.CBConversion
{
	/// <summary>
	/// Constructing this form already calls the converter, so building it costs a database check
	/// even if it is never shown.
	/// </summary>
	public class CBConversion : System.Windows.Forms.Form
	{
        private System.Windows.Forms.ProgressBar _ProgressBar;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Kept for the life of the form so that ConvertDB runs on the converter the constructor
        /// set up with the callback.
        /// </summary>
        private IXVEVO.CUE.ImageManager.CBConversion.Interop.ConvertJ2CBClass converter=null;
        private IXVEVO.CUE.ImageManager.CBConversion.Interop.ICallback progress=null;
        private System.Windows.Forms.Label _CBConversionText;
        /// <summary>
        /// Written only in the constructor; it stays false until the check returns a non-zero
        /// result.
        /// </summary>
        private bool _ConversionNeeded=false;

        /// <summary>
        /// Returns the cached answer from construction and does not ask the converter again.
        /// </summary>
        public bool ConversionNeeded()
        {
            return _ConversionNeeded;
        }

        public CBConversion()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // This range matches the percentage computed in Progress.UpdateProgress.
            _ProgressBar.Minimum=0;
            _ProgressBar.Maximum=100;
            _ProgressBar.Step=1;

            // The callback and this form share the same ProgressBar instance.
            progress = new Progress(_ProgressBar);

            converter = new IXVEVO.CUE.ImageManager.CBConversion.Interop.ConvertJ2CBClass();
            // The callback is attached before any converter call so that progress reaches the bar.
            converter.SetCallBack(progress);

         
            // Only a result of zero means no conversion; any other value sets the flag.
            if (converter.ConversionNeeded(ImageManager.GetDatabaseDirectory()) == 0)
            { 
                if (ImageManager.DetailedLog)
                    System.Diagnostics.Trace.WriteLine("DBConversion.CBConversion: Codebase conversion not needed.");

                _ConversionNeeded=false;
            }
            else
                _ConversionNeeded=true;
        }

        /// <summary>
        /// Runs the conversion on the calling thread. Progress appears only through the callback
        /// attached in the constructor.
        /// </summary>
        public void ConvertDB()
        {
            // Failures are logged and rethrown, so the caller is told that conversion
            // failed. On failure the progress bar is disposed and the form closed here, as the
            // caller's own Close is skipped by the exception.
            try
            {       
                converter.Convert();
            }
            catch (System.Exception ex)
            {   
                if (ImageManager.ErrorLog)  
                    System.Diagnostics.Trace.WriteLine("DBConversion.ConvertDB: Codebase conversion throws exception.  Message: " + ex.Message);
                DisposeProgressBar();
                Close();
                throw;
            }
            catch
            {   
                if (ImageManager.ErrorLog)  
                    System.Diagnostics.Trace.WriteLine("DBConversion.ConvertDB: Codebase conversion throws unknown exception.");
                DisposeProgressBar();
                Close();
                throw;
            }
        }

        /// <summary>
        /// In the shown code this is called only from ConvertDB's failure handlers.
        /// </summary>
        private void DisposeProgressBar()
        {
            // Errors while disposing are logged and swallowed.
            try
            {
                _ProgressBar.Dispose();
            }
            catch (System.Exception ex)
            {
                if (ImageManager.ErrorLog)  
                    System.Diagnostics.Trace.WriteLine("DBConversion.ConvertDB: Disposing Progress bar not successfulCodebase conversion throws exception.  Message: " + ex.Message);
            }
            catch
            {   
                if (ImageManager.ErrorLog)  
                    System.Diagnostics.Trace.WriteLine("DBConversion.ConvertDB: Disposing Progress bar not successfulCodebase conversion throws unknown exception.");
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When disposing is false, owned components are not touched and only the base class
			// cleans up.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CBConversion));
            this._ProgressBar = new System.Windows.Forms.ProgressBar();
            this._CBConversionText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _ProgressBar
            // 
            this._ProgressBar.AccessibleDescription = resources.GetString("_ProgressBar.AccessibleDescription");
            this._ProgressBar.AccessibleName = resources.GetString("_ProgressBar.AccessibleName");
            this._ProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_ProgressBar.Anchor")));
            this._ProgressBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_ProgressBar.BackgroundImage")));
            this._ProgressBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_ProgressBar.Dock")));
            this._ProgressBar.Enabled = ((bool)(resources.GetObject("_ProgressBar.Enabled")));
            this._ProgressBar.Font = ((System.Drawing.Font)(resources.GetObject("_ProgressBar.Font")));
            this._ProgressBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_ProgressBar.ImeMode")));
            this._ProgressBar.Location = ((System.Drawing.Point)(resources.GetObject("_ProgressBar.Location")));
            this._ProgressBar.Name = "_ProgressBar";
            this._ProgressBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_ProgressBar.RightToLeft")));
            this._ProgressBar.Size = ((System.Drawing.Size)(resources.GetObject("_ProgressBar.Size")));
            this._ProgressBar.Step = 1;
            this._ProgressBar.TabIndex = ((int)(resources.GetObject("_ProgressBar.TabIndex")));
            this._ProgressBar.Text = resources.GetString("_ProgressBar.Text");
            this._ProgressBar.Visible = ((bool)(resources.GetObject("_ProgressBar.Visible")));
            // 
            // _CBConversionText
            // 
            this._CBConversionText.AccessibleDescription = resources.GetString("_CBConversionText.AccessibleDescription");
            this._CBConversionText.AccessibleName = resources.GetString("_CBConversionText.AccessibleName");
            this._CBConversionText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_CBConversionText.Anchor")));
            this._CBConversionText.AutoSize = ((bool)(resources.GetObject("_CBConversionText.AutoSize")));
            this._CBConversionText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_CBConversionText.Dock")));
            this._CBConversionText.Enabled = ((bool)(resources.GetObject("_CBConversionText.Enabled")));
            this._CBConversionText.Font = ((System.Drawing.Font)(resources.GetObject("_CBConversionText.Font")));
            this._CBConversionText.Image = ((System.Drawing.Image)(resources.GetObject("_CBConversionText.Image")));
            this._CBConversionText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_CBConversionText.ImageAlign")));
            this._CBConversionText.ImageIndex = ((int)(resources.GetObject("_CBConversionText.ImageIndex")));
            this._CBConversionText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_CBConversionText.ImeMode")));
            this._CBConversionText.Location = ((System.Drawing.Point)(resources.GetObject("_CBConversionText.Location")));
            this._CBConversionText.Name = "_CBConversionText";
            this._CBConversionText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_CBConversionText.RightToLeft")));
            this._CBConversionText.Size = ((System.Drawing.Size)(resources.GetObject("_CBConversionText.Size")));
            this._CBConversionText.TabIndex = ((int)(resources.GetObject("_CBConversionText.TabIndex")));
            this._CBConversionText.Text = resources.GetString("_CBConversionText.Text");
            this._CBConversionText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_CBConversionText.TextAlign")));
            this._CBConversionText.Visible = ((bool)(resources.GetObject("_CBConversionText.Visible")));
            // 
            // CBConversion
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this._CBConversionText);
            this.Controls.Add(this._ProgressBar);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "CBConversion";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.ResumeLayout(false);
        }



    }


    /// <summary>
    /// Adapts the converter's callback interface to a WinForms ProgressBar. It keeps the last whole
    /// percentage between calls.
    /// </summary>
    public class Progress :
       	IXVEVO.CUE.ImageManager.CBConversion.Interop.ICallback
    {
        /// <summary>
        /// Holds the last raw fraction passed in, before any scaling.
        /// </summary>
        public double m_percentComplete;
        /// <summary>
        /// Starts at 0 to match the bar's Minimum, so the first report of 0.1 increments by 10.
        /// </summary>
        private int previousValue=0;
        private System.Windows.Forms.ProgressBar m_progressBar=null;

        public Progress(System.Windows.Forms.ProgressBar progressBar)
        {
            m_progressBar=progressBar;
        }

        public void UpdateProgress(ref double percentComplete)
        {
            m_percentComplete = percentComplete;

            // The converter reports a fraction, so it is scaled to the bar's 0–100 range and
            // truncated. For example, 0.257 becomes 25; if 20 was shown before, the bar advances
            // by 5.
            double dVal = m_percentComplete * 100.0;
            // The cast truncates, so 0.999 gives 99 and the bar reaches 100 only when the fraction
            // reaches 1.0.
            int currentValue = (int)dVal;

            // The bar only moves forward. A lower value moves nothing but still becomes the new
            // baseline, so later increments are counted from it.
            if (currentValue - previousValue > 0)
            {
                m_progressBar.Increment (currentValue - previousValue);
                // This repaints at once, because the message loop may not run while the converter
                // works.
                m_progressBar.Refresh();
            }
            // With reports of 30, 25 and then 28, the bar stays at 30 for 25 and then moves by 3
            // to 33.
            previousValue = currentValue;
        }
    }
}
