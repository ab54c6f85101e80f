using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Windows.Controls.OneVoice;

namespace IXVEVO.CUE.Printing.Apps.BasePrintComponent
{
	/// <summary>
	/// The preview of a print app's full panel: the active preview control with the pages to
	/// print, the paper size below it and the Print button, which hands the pages as a page
	/// layout document to the app through the ActivePreviewPrint event.
	/// </summary>
	[ComVisible(false)]
	public class ActivePreviewUserControl : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl
	{
		private const string CLASSNAME = "ActivePreviewUserControl";

		#region Designer Controls

		private ActivePreviewControl _ActivePreviewControl;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _BottomPanel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _PaperSizeTextLabel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _PaperSizeValueLabel;
		private CommandButton _PrintButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		#region Private Data Members

		private ActivePreviewToPageLayout _ActivePreviewToPageLayout;
		private PageLayoutToActivePreview _PageLayoutToActivePreview;
		private string _PageLayoutDoc;
		private string _StrUserControlID;

		#endregion

		#region Events

		public delegate void ActivePreviewPrintEventHandler(object sender, ActivePreviewPrintEventArgs e);

		/// <summary>
		/// Raised when the Print button is pressed, with the page layout of the preview's pages.
		/// </summary>
		public event ActivePreviewPrintEventHandler ActivePreviewPrint;

		protected virtual void OnActivePreviewPrint(ActivePreviewPrintEventArgs e)
		{
			if (ActivePreviewPrint != null)
			{
				ActivePreviewPrint(this, e);
			}
		}

		#endregion

		public ActivePreviewUserControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			_ActivePreviewToPageLayout = new ActivePreviewToPageLayout();
			_PageLayoutToActivePreview = new PageLayoutToActivePreview();
			_StrUserControlID = CLASSNAME;
		}

		#region Public Properties

		/// <summary>
		/// The active preview control holding the pages.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable(false)]
		public ActivePreviewControl PreviewCntrl
		{
			get { return _ActivePreviewControl; }
		}

		/// <summary>
		/// Converts the preview's pages into a page layout.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable(false)]
		public ActivePreviewToPageLayout ActivePreviewToPageLayoutDataConvert
		{
			get { return _ActivePreviewToPageLayout; }
		}

		/// <summary>
		/// The page layout document the preview was last filled from.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable(false)]
		public string PageLayoutDoc
		{
			get { return _PageLayoutDoc; }
			set { _PageLayoutDoc = value; }
		}

		/// <summary>
		/// The index of the page showing, 0 for the first.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable(false)]
		public int CurrentPageNumber
		{
			get { return _ActivePreviewControl.NavigationCurrent; }
		}

		/// <summary>
		/// The paper size shown below the preview.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable(false)]
		public string PaperSizeValueText
		{
			get { return _PaperSizeValueLabel.Text; }
			set { _PaperSizeValueLabel.Text = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable(false)]
		public string StrUserControlID
		{
			get { return _StrUserControlID; }
			set { _StrUserControlID = value; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Fills the preview with the pages of a page layout document and shows the first page.
		/// </summary>
		public void PopulateActivePreviewControl(string pageLayoutDoc)
		{
			PopulateActivePreviewControl(pageLayoutDoc, 0);
		}

		/// <summary>
		/// Fills the preview with the pages of a page layout document, replacing the pages it
		/// held, and shows the page after the given number of pages (the last page when there are
		/// fewer).
		/// </summary>
		public void PopulateActivePreviewControl(string pageLayoutDoc, int numPagesToSkip)
		{
			_ActivePreviewControl.RemoveAndDisposeAllDesignSurfaces();

			_PageLayoutDoc = pageLayoutDoc;
			_PageLayoutToActivePreview.PopulateActivePreview(pageLayoutDoc, _ActivePreviewControl);

			int count = _ActivePreviewControl.DesignSurfaces.Count;
			_ActivePreviewControl.NavigationTotal = count;
			if (count > 0)
			{
				_ActivePreviewControl.ActivateDesignSurface(Math.Min(Math.Max(numPagesToSkip, 0), count - 1));
			}
			_ActivePreviewControl.ResetDirtyFlag();
		}

		/// <summary>
		/// Lets or stops the user deleting the photos of the pages.
		/// </summary>
		public void AllowDelete(bool allow)
		{
			DesignSurfaceCollection surfaces = _ActivePreviewControl.DesignSurfaces;
			for (int i = 0; i < surfaces.Count; i++)
			{
				surfaces[i].AllowDelete = allow;
			}
		}

		/// <summary>
		/// Lets or stops the user dragging photos between the boxes of the pages.
		/// </summary>
		public void AllowDragAndDrop(bool allow)
		{
			DesignSurfaceCollection surfaces = _ActivePreviewControl.DesignSurfaces;
			for (int i = 0; i < surfaces.Count; i++)
			{
				GraphicObjectCollection graphics = surfaces[i].DrawingObjects;
				for (int j = 0; j < graphics.Count; j++)
				{
					PhotoImageGraphic photo = graphics[j] as PhotoImageGraphic;
					if (photo != null)
					{
						photo.IsDragDropSource = allow;
						photo.IsDropTarget = allow;
					}
				}
			}
		}

		/// <summary>
		/// Shows or hides the preview's tool bar, zoom, page navigation and undo controls.
		/// </summary>
		public void MakeVisibleActivePreviewControls(bool visible)
		{
			_ActivePreviewControl.ToolBarVisible = visible;
			_ActivePreviewControl.ZoomControlsVisible = visible;
			_ActivePreviewControl.PageNavigationControlsVisible = visible;
			_ActivePreviewControl.UndoRedoControlsVisible = visible;
		}

		#endregion

		#region Protected Member Overrides

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Event Handlers

		private void _PrintButton_Click(object sender, EventArgs e)
		{
			string pageLayoutDoc = string.Empty;

			// With no pages there is nothing to convert; the app decides what an empty print means.
			if (_ActivePreviewControl.DesignSurfaces.Count > 0)
			{
				pageLayoutDoc = _ActivePreviewToPageLayout.CreatePageLayoutDoc(_ActivePreviewControl);
			}

			OnActivePreviewPrint(new ActivePreviewPrintEventArgs(pageLayoutDoc));
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ActivePreviewUserControl));
			this._ActivePreviewControl = new IXVEVO.CUE.Printing.ActivePreview.ActivePreviewControl();
			this._BottomPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._PaperSizeTextLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._PaperSizeValueLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._PrintButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
			this._BottomPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _ActivePreviewControl
			// 
			this._ActivePreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this._ActivePreviewControl.Font = ((System.Drawing.Font)(resources.GetObject("_ActivePreviewControl.Font")));
			this._ActivePreviewControl.Location = ((System.Drawing.Point)(resources.GetObject("_ActivePreviewControl.Location")));
			this._ActivePreviewControl.Name = "_ActivePreviewControl";
			this._ActivePreviewControl.Size = ((System.Drawing.Size)(resources.GetObject("_ActivePreviewControl.Size")));
			this._ActivePreviewControl.TabIndex = 0;
			// 
			// _BottomPanel
			// 
			this._BottomPanel.Controls.Add(this._PaperSizeTextLabel);
			this._BottomPanel.Controls.Add(this._PaperSizeValueLabel);
			this._BottomPanel.Controls.Add(this._PrintButton);
			this._BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._BottomPanel.Font = ((System.Drawing.Font)(resources.GetObject("_BottomPanel.Font")));
			this._BottomPanel.Location = ((System.Drawing.Point)(resources.GetObject("_BottomPanel.Location")));
			this._BottomPanel.Name = "_BottomPanel";
			this._BottomPanel.Size = ((System.Drawing.Size)(resources.GetObject("_BottomPanel.Size")));
			this._BottomPanel.TabIndex = 1;
			// 
			// _PaperSizeTextLabel
			// 
			this._PaperSizeTextLabel.Font = ((System.Drawing.Font)(resources.GetObject("_PaperSizeTextLabel.Font")));
			this._PaperSizeTextLabel.Location = ((System.Drawing.Point)(resources.GetObject("_PaperSizeTextLabel.Location")));
			this._PaperSizeTextLabel.Name = "_PaperSizeTextLabel";
			this._PaperSizeTextLabel.Size = ((System.Drawing.Size)(resources.GetObject("_PaperSizeTextLabel.Size")));
			this._PaperSizeTextLabel.TabIndex = 0;
			this._PaperSizeTextLabel.Text = resources.GetString("_PaperSizeTextLabel.Text");
			this._PaperSizeTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _PaperSizeValueLabel
			// 
			this._PaperSizeValueLabel.Font = ((System.Drawing.Font)(resources.GetObject("_PaperSizeValueLabel.Font")));
			this._PaperSizeValueLabel.Location = ((System.Drawing.Point)(resources.GetObject("_PaperSizeValueLabel.Location")));
			this._PaperSizeValueLabel.Name = "_PaperSizeValueLabel";
			this._PaperSizeValueLabel.Size = ((System.Drawing.Size)(resources.GetObject("_PaperSizeValueLabel.Size")));
			this._PaperSizeValueLabel.TabIndex = 1;
			this._PaperSizeValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _PrintButton
			// 
			this._PrintButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._PrintButton.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
			this._PrintButton.Font = ((System.Drawing.Font)(resources.GetObject("_PrintButton.Font")));
			this._PrintButton.Location = ((System.Drawing.Point)(resources.GetObject("_PrintButton.Location")));
			this._PrintButton.Name = "_PrintButton";
			this._PrintButton.Size = ((System.Drawing.Size)(resources.GetObject("_PrintButton.Size")));
			this._PrintButton.TabIndex = 2;
			this._PrintButton.Text = resources.GetString("_PrintButton.Text");
			this._PrintButton.Click += new System.EventHandler(this._PrintButton_Click);
			// 
			// ActivePreviewUserControl
			// 
			this.Controls.Add(this._ActivePreviewControl);
			this.Controls.Add(this._BottomPanel);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ActivePreviewUserControl";
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this._BottomPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
