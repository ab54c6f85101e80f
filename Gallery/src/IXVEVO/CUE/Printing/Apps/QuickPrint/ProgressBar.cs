using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Resources;


namespace IXVEVO.CUE.Printing.Apps.QuickPrint
{
	/// <summary>
	/// ProgressBar Class for Quick Print
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506")]
	public class ProgressBar : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form
	{
		#region Data Members
		private const string			CLASSNAME = "ProgressBar";
		private IXVEVO.CUE.Windows.Controls.OneVoice.ProgressBar _ProgressBar;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _LabelImageCount;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _LabelEnhancingText;

		/// <summary>
		/// Signal that the operation is done.
		/// </summary>
		public AutoResetEvent ProgressReadyEvent
		{
			get { return _ProgressReadyEvent; }
		}
		/// <summary>
		/// An AutoResetEvent frees one waiter per Set and then resets. It is set only in OnLoad, so
		/// a second waiter would block.
		/// </summary>
		private AutoResetEvent			_ProgressReadyEvent		= new AutoResetEvent(false);

		private System.ComponentModel.Container components		= null;
		private string					_ImageCountText			= string.Empty;

		/// <summary>
		/// Empty constructor.
		/// </summary>
		public ProgressBar()
		{
			InitializeComponent();
			StartPosition	= FormStartPosition.CenterScreen;
			// Must run after InitializeComponent. The designer label text is kept as the format
			// string before UpdateProgress overwrites the label. {0} gets digitsSoFar and {1} gets
			// totalDigits, so "{0} of {1}" with 3 and 10 shows "3 of 10".
			_ImageCountText = _LabelImageCount.Text;
		}

		#endregion
		#region Methods
		/// <summary>
		/// Updates the observable progrsss bar by invoking it on the main thread.
		/// </summary>
		/// <param name="totalDigits">How many jobs we have</param>
		/// <param name="digitsSoFar">Where we are in the job list</param>
		public void UpdateProgress(int totalDigits, int digitsSoFar)
		{
			string	strMsg	= string.Empty;
			// The thread check is made on the child bar. Off the UI thread, the call is marshalled
			// and re-enters this method, where no invoke is needed.
			if (!_ProgressBar.InvokeRequired) 
			{
				// The range is reset on every call, so the total may change between updates.
				_ProgressBar.Maximum	= totalDigits;
				_ProgressBar.Minimum	= 0;
				_ProgressBar.Current	= digitsSoFar;
				_LabelImageCount.Text	= string.Format(_ImageCountText, digitsSoFar, totalDigits);

				strMsg	= "Updating Progress bar - max:" + totalDigits + " min:0 digitsSoFar:" + digitsSoFar;
				QuickPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Info, CLASSNAME, "UpdateProgress", strMsg);
			}
			else 
			{
				UpdateProgressDelegate updateProgressWrapper = new UpdateProgressDelegate(UpdateProgress);
				// Invoke is synchronous, so the worker waits until the UI thread has applied the
				// update.
				Invoke(updateProgressWrapper, new object[]{totalDigits, digitsSoFar});
			}		
		}

		/// <summary>
		/// Closes the observable progrsss bar by invoking it on the main thread.
		/// </summary>
		public void CloseMe()
		{
			// Same marshalling as UpdateProgress. The worker waits until the form has closed.
			if (!_ProgressBar.InvokeRequired)
			{
				Close();
			}
			else
			{
				System.Windows.Forms.MethodInvoker closeWrapper = new System.Windows.Forms.MethodInvoker(CloseMe);
				Invoke(closeWrapper);
			}
		}

		#endregion

		#region Protected OnMethods and Overrides
		/// <summary>
		/// IDisposable override
		/// </summary>
		/// <param name="disposing">Disposing</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Check call containment")]
		protected override void Dispose( bool disposing )
		{
			// components is never assigned here, so the null check skips it.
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
		/// OnLoad override. Will load the OneVoice colors.
		/// </summary>
		/// <param name="e">Event</param>
		protected override void OnLoad(EventArgs e)
		{
			// Set before base.OnLoad raises Load. The handle exists by now, so a worker released
			// here can Invoke.
			_ProgressReadyEvent.Set();	// Theoretically, we're ready to go...
			LoadOVColors();
			base.OnLoad(e);
		}

		#endregion Methods
		//--- Non-UI coding above this line ---This is the UI code---
		#region Windows Form Designer generated code

		/// <summary>
		/// Loads the OneVoice colors.
		/// </summary>
		private void LoadOVColors()
		{
			if (! _ProgressBar.InvokeRequired)
			{
				//--- We need to run on the user thread 'cause the skin ain't thread safe...
				BackColor	= IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("White");
				// Replaces the icon from the resources that InitializeComponent set.
				Icon		= new Icon(IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetFullPathForBitmapID(@"fw\fw-IZShrek.ico"));
			}
			else
			{
				System.Windows.Forms.MethodInvoker loadCustomization = new System.Windows.Forms.MethodInvoker(LoadOVColors);
				Invoke(loadCustomization);
			}
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProgressBar));
			this._ProgressBar = new IXVEVO.CUE.Windows.Controls.OneVoice.ProgressBar();
			this._LabelImageCount = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._LabelEnhancingText = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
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
			// _LabelImageCount
			// 
			this._LabelImageCount.Font = ((System.Drawing.Font)(resources.GetObject("_LabelImageCount.Font")));
			this._LabelImageCount.Image = null;
			this._LabelImageCount.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._LabelImageCount.Location = ((System.Drawing.Point)(resources.GetObject("_LabelImageCount.Location")));
			this._LabelImageCount.Name = "_LabelImageCount";
			this._LabelImageCount.Size = ((System.Drawing.Size)(resources.GetObject("_LabelImageCount.Size")));
			this._LabelImageCount.TabIndex = 1;
			this._LabelImageCount.Text = resources.GetString("_LabelImageCount.Text");
			// 
			// _LabelEnhancingText
			// 
			this._LabelEnhancingText.Font = ((System.Drawing.Font)(resources.GetObject("_LabelEnhancingText.Font")));
			this._LabelEnhancingText.Image = null;
			this._LabelEnhancingText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._LabelEnhancingText.Location = ((System.Drawing.Point)(resources.GetObject("_LabelEnhancingText.Location")));
			this._LabelEnhancingText.Name = "_LabelEnhancingText";
			this._LabelEnhancingText.Size = ((System.Drawing.Size)(resources.GetObject("_LabelEnhancingText.Size")));
			this._LabelEnhancingText.TabIndex = 1;
			this._LabelEnhancingText.Text = resources.GetString("_LabelEnhancingText.Text");
			// 
			// ProgressBar
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this._LabelImageCount);
			this.Controls.Add(this._ProgressBar);
			this.Controls.Add(this._LabelEnhancingText);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ProgressBar";
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}
		#endregion
		#region Delegates
		/// <summary>
		/// Specify a delegate for updating the observable progress bar.
		/// </summary>
		/// <param name="totalDigits"></param>
		/// <param name="digitsSoFar"></param>
		[ComVisible(false)]
		private delegate void UpdateProgressDelegate( int totalDigits, int digitsSoFar );

		#endregion Delegates
	}
}
