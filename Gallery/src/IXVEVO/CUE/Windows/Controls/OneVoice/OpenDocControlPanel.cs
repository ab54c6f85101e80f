using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

//Lead Core Includes
using LEAD.Drawing;
using LEAD.Drawing.Imaging.Codecs;
using LEAD.Drawing.Imaging.ImageProcessing;
using LTANNLib;
using LTRASTERVIEWLib;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// User control that implements the controls necessary for the user to save the
	/// current open document, move from page to page, and apply annotations to the page.  
	/// </summary>
	[Designer("System.Windows.Forms.Design.ParentControlDesigner,System.Design", typeof(System.ComponentModel.Design.IDesigner)), 
		Description("Page view control area")]
	public class OpenDocControlPanel : System.Windows.Forms.UserControl
	{		
		#region User Defined Event/Delegate Handling

		/// <summary>
		/// The panel forwards each button to one delegate set by the host. Each setter replaces the
		/// earlier delegate, and null makes the button do nothing.
		/// </summary>
		public delegate void SaveAsDelegate();
		public delegate void ZoomInDelegate();
		public delegate void ZoomOutDelegate();
		public delegate void NextPageDelegate();
		public delegate void PrevPageDelegate();
		public delegate void AnnotationDelegate(AnnToolConstants annotateTool);
		
		private SaveAsDelegate saveAsDelegate = null;
		private ZoomInDelegate zoomInDelegate = null;
		private ZoomOutDelegate zoomOutDelegate = null;
		private NextPageDelegate nextPageDelegate = null;
		private PrevPageDelegate prevPageDelegate = null;
		private AnnotationDelegate annotationDelegate = null;
		#endregion

		private CommandButton _saveAsBtn;
		private AnnotationsControl _AnnotationsMenu;
		
		/// <summary>
		/// The parent container object that keeps all the controls it contains loaded
		/// into memory, eliminating time to load/unload each separately.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent2 runs after the designer has created the child controls.
		/// </summary>
		public OpenDocControlPanel()
		{
			InitializeComponent();
			InitializeComponent2();
		}

		/// <summary>
		/// Clean up any resources being used by the control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released here, and only when disposing.
			if( disposing )
				if ( components != null ) 
					components.Dispose();

			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>				
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OpenDocControlPanel));
			this._saveAsBtn = new CommandButton();
			this._AnnotationsMenu = new AnnotationsControl();
			this.SuspendLayout();
			// 
			// _saveAsBtn
			// 
			this._saveAsBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._saveAsBtn.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this._saveAsBtn.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
			this._saveAsBtn.Font = ((System.Drawing.Font)(resources.GetObject("_saveAsBtn.Font")));
			this._saveAsBtn.Image = null;
			this._saveAsBtn.Location = ((System.Drawing.Point)(resources.GetObject("_saveAsBtn.Location")));
			this._saveAsBtn.Name = "_saveAsBtn";
			this._saveAsBtn.Size = ((System.Drawing.Size)(resources.GetObject("_saveAsBtn.Size")));
			this._saveAsBtn.TabIndex = 0;
			this._saveAsBtn.Text = resources.GetString("_saveAsBtn.Text");
			this._saveAsBtn.Click += new System.EventHandler(this.OnSaveAsClick);
			// 
			// _AnnotationsMenu
			// 
			this._AnnotationsMenu.AllowDrop = true;
			this._AnnotationsMenu.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this._AnnotationsMenu.AutoScroll = true;
			this._AnnotationsMenu.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._AnnotationsMenu.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._AnnotationsMenu.BackColor = System.Drawing.Color.White;
			this._AnnotationsMenu.Font = ((System.Drawing.Font)(resources.GetObject("_AnnotationsMenu.Font")));
			this._AnnotationsMenu.Location = ((System.Drawing.Point)(resources.GetObject("_AnnotationsMenu.Location")));
			this._AnnotationsMenu.Name = "_AnnotationsMenu";
			this._AnnotationsMenu.Size = ((System.Drawing.Size)(resources.GetObject("_AnnotationsMenu.Size")));
			this._AnnotationsMenu.TabIndex = 1;
			this._AnnotationsMenu.AnnotationSelection += new AnnotationSelectionEventHandler(this.OnAnnotationSelection);
			// 
			// OpenDocControlPanel
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this._saveAsBtn);
			this.Controls.Add(this._AnnotationsMenu);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "OpenDocControlPanel";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

		private void InitializeComponent2()
		{
			ShowMultiPageControls();
		}

		#region Interface functions
		/// <summary>
		/// Method that hooks up the SaveAs delegate method.
		/// </summary>
		public void SaveAsHandler(SaveAsDelegate saveAsHandler)
		{
			// Replaces any earlier handler; OnSaveAsClick ignores clicks while it is null.
			this.saveAsDelegate = saveAsHandler;
		}

		/// <summary>
		/// Method that hooks up the ZoomIn delegate method.
		/// </summary>
		public void ZoomInHandler(ZoomInDelegate zoomInHandler)
		{
			this.zoomInDelegate = zoomInHandler;
		}

		/// <summary>
		/// Method that hooks up the ZoomOut delegate method.
		/// </summary>
		public void ZoomOutHandler(ZoomOutDelegate zoomOutHandler)
		{
			this.zoomOutDelegate = zoomOutHandler;
		}

		/// <summary>
		/// Method that hooks up the NextPage delegate method.
		/// </summary>
		public void NextPageHandler(NextPageDelegate nextPageHandler)
		{
			this.nextPageDelegate = nextPageHandler;
		}

		/// <summary>
		/// Method that hooks up the PrevPage delegate method.
		/// </summary>
		public void PrevPageHandler(PrevPageDelegate prevPageHandler)
		{
			this.prevPageDelegate = prevPageHandler;
		}

		/// <summary>
		/// Method that hooks up the Annotation delegate method.
		/// </summary>
		public void AnnotationHandler(AnnotationDelegate annotationHandler)
		{
			this.annotationDelegate = annotationHandler;
		}

		public void ShowMultiPageControls()
		{
		}

		public void HideMultiPageControls()
		{
		}

		/// <summary>
		/// Formats the page label for the current page the user is viewing.
		/// </summary>
		public void SetPageLabel(int currentPage, int totalPages)
		{
			string.Format("Page {0} of {1}", currentPage, totalPages);
		}
		#endregion

		#region Button Handlers
		/// <summary>
		/// Does nothing unless a host has set a save handler.
		/// </summary>
		private void OnSaveAsClick(object sender, EventArgs e)
		{
			if (saveAsDelegate != null)
			{
				// replace Save As Toolbar button with one of your own
				// by hooking it to an event.
				saveAsDelegate();
			}
		}

		/// <summary>
		/// Without a registered handler the click is ignored.
		/// </summary>
		private void OnZoomInClick(object sender, EventArgs e)
		{
			// replace zoom in Toolbar button with one of your own
			// by hooking it to an event.
			if(zoomInDelegate != null)
				zoomInDelegate();
		}

		private void OnZoomOutClick(object sender, EventArgs e)
		{
			// replace zoom out Toolbar button with one of your own
			// by hooking it to an event.
			if(zoomOutDelegate != null)
				zoomOutDelegate();
		}

		/// <summary>
		/// Passes the tool chosen in the annotations menu on to the host's delegate, if one is set.
		/// </summary>
		private void OnAnnotationSelection(object sender, AnnotationSelectionEventArgs e)
		{
			if (annotationDelegate != null)
				annotationDelegate(e._AnnotationTool);
		}
		#endregion
	}
}
