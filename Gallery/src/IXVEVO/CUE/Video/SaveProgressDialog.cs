using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Timers;
using Interop.torrorel;
using IXVEVO.CUE.Skinning;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.CUE.Utilities.Diagnostics;

namespace IXVEVO.CUE.Video
{
	public class SaveProgressDialog : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form
	{
		//Debug
		private static HPDebug _HPDebug = HPDebug.GetInstance();
		private  IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _CancelButton;
		private System.Windows.Forms.Label _TitleLabel;
		private IXVEVO.CUE.Windows.Controls.OneVoice.ProgressBar _VideoSaveProgressBar;
		VideoUtililty _VidUtil;
		int _TimeoutSeconds;
		private System.Timers.Timer _PollingTimer;
		private DateTime _LastProgressChangeTime;
		private double _LastPercentComplete;
		private double _CurrentPercentComplete;
		private bool _SaveStarted;

		/// <summary>
		/// This class creates a dialog that displays the progress while saving the video.
		/// The progress bar is updated whenever a save progress event is received. If a progress event is not
		/// recieved within a specified time interval the save process is timed out.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public SaveProgressDialog(VideoUtililty vidUtil)
		{
			InitializeComponent();

			_VidUtil = vidUtil;
			_VidUtil.SaveProgress += new _IVideoUtilityEvent_SaveProgressEventHandler(_OnSaveProgress);
			_VidUtil.SaveComplete += new _IVideoUtilityEvent_SaveCompleteEventHandler(_OnSaveCompleted);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				_VidUtil.SaveProgress -= new _IVideoUtilityEvent_SaveProgressEventHandler(_OnSaveProgress);
				_VidUtil.SaveComplete -= new _IVideoUtilityEvent_SaveCompleteEventHandler(_OnSaveCompleted);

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
			ResourceManager resources = new System.Resources.ResourceManager(typeof(SaveProgressDialog));
			this._CancelButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
			this._TitleLabel = new System.Windows.Forms.Label();
			this._VideoSaveProgressBar = new IXVEVO.CUE.Windows.Controls.OneVoice.ProgressBar();
			this._PollingTimer = new System.Timers.Timer();
			((System.ComponentModel.ISupportInitialize)(this._PollingTimer)).BeginInit();
			this.SuspendLayout();
			// 
			// _CancelButton
			// 
			this._CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._CancelButton.BackColor = System.Drawing.SystemColors.Control;
			this._CancelButton.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
			this._CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._CancelButton.Font = ((System.Drawing.Font)(resources.GetObject("_CancelButton.Font")));
			this._CancelButton.Image = null;
			this._CancelButton.Location = ((System.Drawing.Point)(resources.GetObject("_CancelButton.Location")));
			this._CancelButton.Name = "_CancelButton";
			this._CancelButton.Size = ((System.Drawing.Size)(resources.GetObject("_CancelButton.Size")));
			this._CancelButton.TabIndex = 10;
			this._CancelButton.Text = resources.GetString("_CancelButton.Text");
			this._CancelButton.Click += new System.EventHandler(this._CancelButton_Click);
			// 
			// _TitleLabel
			// 
			this._TitleLabel.AccessibleDescription = resources.GetString("_TitleLabel.AccessibleDescription");
			this._TitleLabel.AccessibleName = resources.GetString("_TitleLabel.AccessibleName");
			this._TitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_TitleLabel.Anchor")));
			this._TitleLabel.AutoSize = ((bool)(resources.GetObject("_TitleLabel.AutoSize")));
			this._TitleLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_TitleLabel.Dock")));
			this._TitleLabel.Enabled = ((bool)(resources.GetObject("_TitleLabel.Enabled")));
			this._TitleLabel.Font = ((System.Drawing.Font)(resources.GetObject("_TitleLabel.Font")));
			this._TitleLabel.Image = ((System.Drawing.Image)(resources.GetObject("_TitleLabel.Image")));
			this._TitleLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_TitleLabel.ImageAlign")));
			this._TitleLabel.ImageIndex = ((int)(resources.GetObject("_TitleLabel.ImageIndex")));
			this._TitleLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_TitleLabel.ImeMode")));
			this._TitleLabel.Location = ((System.Drawing.Point)(resources.GetObject("_TitleLabel.Location")));
			this._TitleLabel.Name = "_TitleLabel";
			this._TitleLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_TitleLabel.RightToLeft")));
			this._TitleLabel.Size = ((System.Drawing.Size)(resources.GetObject("_TitleLabel.Size")));
			this._TitleLabel.TabIndex = ((int)(resources.GetObject("_TitleLabel.TabIndex")));
			this._TitleLabel.Text = resources.GetString("_TitleLabel.Text");
			this._TitleLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_TitleLabel.TextAlign")));
			this._TitleLabel.Visible = ((bool)(resources.GetObject("_TitleLabel.Visible")));
			// 
			// _VideoSaveProgressBar
			// 
			this._VideoSaveProgressBar.AccessibleDescription = resources.GetString("_VideoSaveProgressBar.AccessibleDescription");
			this._VideoSaveProgressBar.AccessibleName = resources.GetString("_VideoSaveProgressBar.AccessibleName");
			this._VideoSaveProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_VideoSaveProgressBar.Anchor")));
			this._VideoSaveProgressBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_VideoSaveProgressBar.BackgroundImage")));
			this._VideoSaveProgressBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_VideoSaveProgressBar.Dock")));
			this._VideoSaveProgressBar.Enabled = ((bool)(resources.GetObject("_VideoSaveProgressBar.Enabled")));
			this._VideoSaveProgressBar.Font = ((System.Drawing.Font)(resources.GetObject("_VideoSaveProgressBar.Font")));
			this._VideoSaveProgressBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_VideoSaveProgressBar.ImeMode")));
			this._VideoSaveProgressBar.Location = ((System.Drawing.Point)(resources.GetObject("_VideoSaveProgressBar.Location")));
			this._VideoSaveProgressBar.Maximum = 100;
			this._VideoSaveProgressBar.Minimum = 0;
			this._VideoSaveProgressBar.Name = "_VideoSaveProgressBar";
			this._VideoSaveProgressBar.Size = ((System.Drawing.Size)(resources.GetObject("_VideoSaveProgressBar.Size")));
			this._VideoSaveProgressBar.TabIndex = ((int)(resources.GetObject("_VideoSaveProgressBar.TabIndex")));
			this._VideoSaveProgressBar.Text = resources.GetString("_VideoSaveProgressBar.Text");
			this._VideoSaveProgressBar.Visible = ((bool)(resources.GetObject("_VideoSaveProgressBar.Visible")));
			// 
			// _PollingTimer
			// 
			this._PollingTimer.Interval = 10000;
			this._PollingTimer.SynchronizingObject = this;
			this._PollingTimer.Elapsed += new System.Timers.ElapsedEventHandler(this._PollingTimer_Elapsed);
			// 
			// SaveProgressDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this._CancelButton;
			this.ClientSize = (System.Drawing.Size)(resources.GetObject("$this.ClientSize"));
			this.Controls.Add(this._VideoSaveProgressBar);
			this.Controls.Add(this._TitleLabel);
			this.Controls.Add(this._CancelButton);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "SaveProgressDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			((System.ComponentModel.ISupportInitialize)(this._PollingTimer)).EndInit();
			this.ResumeLayout(false);

		}	
		#endregion

		
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if(!this.DesignMode)
			{
				this.BackColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("White");
				this._VideoSaveProgressBar.Current = 0;
				this._LastPercentComplete = 0;
				this._CurrentPercentComplete = 0;
				this._LastProgressChangeTime = DateTime.Now;
				this._PollingTimer.Enabled = true;
			}
		}
		
		
		private void _CancelButton_Click(object sender, EventArgs e)
		{
			this._PollingTimer.Enabled = false;
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Handler to the video save complete callback
		/// </summary>
		private void _OnSaveCompleted()
		{
			this._PollingTimer.Enabled = false;
			_SaveStarted = false;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Handler to the video save progress callback
		/// </summary>
		/// <param name="percentComplete"></param>
		/// <param name="frameCount"></param>
		private void _OnSaveProgress(double percentComplete, int frameCount)
		{
			this._VideoSaveProgressBar.Current = (int)percentComplete;
			lock(this)
			{
				_SaveStarted = true;
				_CurrentPercentComplete = percentComplete;
			}
		}

		/// <summary>
		/// If no progress is made during polling interval stop the operation.
		/// </summary>
		private void _PollingTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			if(!_SaveStarted)
				//Saving has not yet stared.Resume Polling.
				return;
			if(_CurrentPercentComplete <= _LastPercentComplete)
			{
				#if(DEBUG)
					_HPDebug.Format("{0}: {1}", this.GetType(), "Saving Timed out");
				#endif
				_PollingTimer.Enabled = false;
				DialogResult = DialogResult.Abort;
				Close();
			}
			lock(this)
			{
				_LastPercentComplete = _CurrentPercentComplete;
			}
		}

	

		#region Accessor methods

		public int TimeoutSeconds
		{
			set {_TimeoutSeconds = value;}
			get{return _TimeoutSeconds;}
		}
		#endregion
	}
}
