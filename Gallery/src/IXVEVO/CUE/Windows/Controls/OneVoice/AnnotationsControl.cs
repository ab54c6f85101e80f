/*
 * Builds a white toolbar of annotation tool buttons and turns each click into an
 * AnnotationSelection event whose arguments carry one LTANNLib.AnnToolConstants value. The
 * constructor runs InitializeComponent first, which creates the buttons, the tooltip and the stamp
 * menu items and wires their click handlers. It then loads the skin icons through GetBitmaps and
 * finally takes the rubber stamp button out of Controls. The stamp menu items are created with
 * Index -1 and are added to no menu in this code. The control keeps no record of the chosen tool;
 * each handler builds fresh arguments and leaves acting on the choice to subscribers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Skinning.OneVoiceSkin;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Summary description for AnnotationsControl.
	/// </summary>
	public class AnnotationsControl : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl
	{
		#region Private members
		/// <summary>
		/// Raised synchronously from the click handlers below, with the clicked button or menu item
		/// as sender. When no handler is attached, the clicks do nothing, because every raising
		/// handler checks this field for null first.
		/// </summary>
		public event AnnotationSelectionEventHandler AnnotationSelection;

		/// <summary>
		/// The stamp menu item fields are declared as the Windows Forms MenuItem type but hold the
		/// LimitedL10N MenuItem created in InitializeComponent. Their text comes from the resource
		/// file, and each click handler maps one item to one stamp tool constant.
		/// </summary>
		private System.Windows.Forms.MenuItem _AnnApprovedMenuItem;
		private System.Windows.Forms.MenuItem _AnnAssignedMenuItem;
        /// <summary>
        /// The toolbar button fields have Image set to null by InitializeComponent. Their icons
        /// come only from GetBitmaps, so a button used before the constructor finishes has no
        /// picture.
        /// </summary>
        private WhiteToolbarButton _AnnRectangleButton;
        private WhiteToolbarButton _AnnNoneButton;
        private WhiteToolbarButton _AnnLineButton;
        private WhiteToolbarButton _AnnPolylineButton;
        private WhiteToolbarButton _AnnPolygonButton;
        private WhiteToolbarButton _AnnHiliteButton;
        private WhiteToolbarButton _AnnEllipseButton;
        private WhiteToolbarButton _AnnPointerButton;
        private WhiteToolbarButton _AnnFreehandButton;
        private WhiteToolbarButton _AnnTextButton;
        private WhiteToolbarButton _AnnStickyNoteButton;
        private WhiteToolbarButton _AnnStampButton;
        private WhiteToolbarButton _AnnRubberStampButton;
        private System.Windows.Forms.MenuItem _AnnCheckedMenuItem;
		private System.Windows.Forms.MenuItem _AnnClatPrvMenuItem;
		private System.Windows.Forms.MenuItem _AnnCopyMenuItem;
		private System.Windows.Forms.MenuItem _AnnDraftMenuItem;
		private System.Windows.Forms.MenuItem _AnnExtendedMenuItem;
		private System.Windows.Forms.MenuItem _AnnFaxMenuItem;
		private System.Windows.Forms.MenuItem _AnnFaxedMenuItem;
		private System.Windows.Forms.MenuItem _AnnImportantMenuItem;
		private System.Windows.Forms.MenuItem _AnnInvoiceMenuItem;
		private System.Windows.Forms.MenuItem _AnnNoticeMenuItem;
		private System.Windows.Forms.MenuItem _AnnOfficialMenuItem;
		private System.Windows.Forms.MenuItem _AnnOnFileMenuItem;
		private System.Windows.Forms.MenuItem _AnnPaidMenuItem;
		private System.Windows.Forms.MenuItem _AnnPassedMenuItem;
		private System.Windows.Forms.MenuItem _AnnPendingMenuItem;
		private System.Windows.Forms.MenuItem _AnnProcessedMenuItem;
		private System.Windows.Forms.MenuItem _AnnReceivedMenuItem;
		private System.Windows.Forms.MenuItem _AnnRejectedMenuItem;
		private System.Windows.Forms.MenuItem _AnnReleaseMenuItem;
		private System.Windows.Forms.MenuItem _AnnSentMenuItem;
		private System.Windows.Forms.MenuItem _AnnShippedMenuItem;
		private System.Windows.Forms.MenuItem _AnnTopSecretMenuItem;
		private System.Windows.Forms.MenuItem _AnnUrgentMenuItem;
		private System.Windows.Forms.MenuItem _AnnVoidMenuItem;
		/// <summary>
		/// The tooltip is created with the components container, so it is released when Dispose
		/// disposes that container.
		/// </summary>
		private System.Windows.Forms.ToolTip _BaseToolTip;
		private IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources _MyDocsRes;

		#endregion //Private members

		/// <summary>
		/// The order matters: GetBitmaps dereferences every button field, so it must run after
		/// InitializeComponent has created them. Without that order the constructor would throw a
		/// NullReferenceException.
		/// </summary>
		public AnnotationsControl()
		{
			InitializeComponent();
			// Reads the shared resources object from the factory and keeps it for the lifetime of
			// the control.
			_MyDocsRes = IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.ResourcesFactory.Resources;
			GetColors();
			// The icons replace the null images that the designer code set, including the one for
			// the rubber stamp button, which is about to be removed.
			GetBitmaps();
			// The rubber stamp button stays alive in its field with its image, tooltip and click
			// handler, but it no longer appears in the toolbar layout because it is no longer a
			// child control.
			Controls.Remove(_AnnRubberStampButton);
		}

		#region Private methods

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The container is released only on an explicit Dispose (disposing is true). Finalizer
			// calls skip it and go straight to the base class.
			if (disposing)
			{
				// components stays null if InitializeComponent never ran, so the guard avoids a
				// NullReferenceException during early disposal.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base call must always run, whatever the value of disposing, so that the
			// UserControl releases its own window and child controls.
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// The container is assigned at the start of InitializeComponent and owns the tooltip. It
		/// is the only object that Dispose releases explicitly here.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AnnotationsControl));
            this._AnnRectangleButton = new WhiteToolbarButton();
            this._AnnNoneButton = new WhiteToolbarButton();
            this._AnnLineButton = new WhiteToolbarButton();
            this._AnnPolylineButton = new WhiteToolbarButton();
            this._AnnPolygonButton = new WhiteToolbarButton();
            this._AnnHiliteButton = new WhiteToolbarButton();
            this._AnnEllipseButton = new WhiteToolbarButton();
            this._AnnPointerButton = new WhiteToolbarButton();
            this._AnnFreehandButton = new WhiteToolbarButton();
            this._AnnTextButton = new WhiteToolbarButton();
            this._AnnStickyNoteButton = new WhiteToolbarButton();
            this._AnnStampButton = new WhiteToolbarButton();
            this._AnnRubberStampButton = new WhiteToolbarButton();
            this._AnnApprovedMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnAssignedMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnCheckedMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnClatPrvMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnCopyMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnDraftMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnExtendedMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnFaxMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnFaxedMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnImportantMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnInvoiceMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnNoticeMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnOfficialMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnOnFileMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnPaidMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnPassedMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnPendingMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnProcessedMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnReceivedMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnRejectedMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnReleaseMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnSentMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnShippedMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnTopSecretMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnUrgentMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._AnnVoidMenuItem = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
            this._BaseToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // _AnnRectangleButton
            // 
            this._AnnRectangleButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._AnnRectangleButton.Font = ((System.Drawing.Font)(resources.GetObject("_AnnRectangleButton.Font")));
            this._AnnRectangleButton.Image = null;
            this._AnnRectangleButton.Location = ((System.Drawing.Point)(resources.GetObject("_AnnRectangleButton.Location")));
            this._AnnRectangleButton.Name = "_AnnRectangleButton";
            this._AnnRectangleButton.Size = ((System.Drawing.Size)(resources.GetObject("_AnnRectangleButton.Size")));
            this._AnnRectangleButton.TabIndex = 4;
            this._AnnRectangleButton.Text = resources.GetString("_AnnRectangleButton.Text");
            this._BaseToolTip.SetToolTip(this._AnnRectangleButton, resources.GetString("_AnnRectangleButton.ToolTip"));
            this._AnnRectangleButton.Click += new System.EventHandler(this._AnnRectangleButton_Click);
            // 
            // _AnnNoneButton
            // 
            this._AnnNoneButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._AnnNoneButton.Font = ((System.Drawing.Font)(resources.GetObject("_AnnNoneButton.Font")));
            this._AnnNoneButton.Image = null;
            this._AnnNoneButton.Location = ((System.Drawing.Point)(resources.GetObject("_AnnNoneButton.Location")));
            this._AnnNoneButton.Name = "_AnnNoneButton";
            this._AnnNoneButton.Size = ((System.Drawing.Size)(resources.GetObject("_AnnNoneButton.Size")));
            this._AnnNoneButton.TabIndex = 11;
            this._AnnNoneButton.Text = resources.GetString("_AnnNoneButton.Text");
            this._BaseToolTip.SetToolTip(this._AnnNoneButton, resources.GetString("_AnnNoneButton.ToolTip"));
            this._AnnNoneButton.Click += new System.EventHandler(this._AnnNoneButton_Click);
            // 
            // _AnnLineButton
            // 
            this._AnnLineButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._AnnLineButton.Font = ((System.Drawing.Font)(resources.GetObject("_AnnLineButton.Font")));
            this._AnnLineButton.Image = null;
            this._AnnLineButton.Location = ((System.Drawing.Point)(resources.GetObject("_AnnLineButton.Location")));
            this._AnnLineButton.Name = "_AnnLineButton";
            this._AnnLineButton.Size = ((System.Drawing.Size)(resources.GetObject("_AnnLineButton.Size")));
            this._AnnLineButton.TabIndex = 10;
            this._AnnLineButton.Text = resources.GetString("_AnnLineButton.Text");
            this._BaseToolTip.SetToolTip(this._AnnLineButton, resources.GetString("_AnnLineButton.ToolTip"));
            this._AnnLineButton.Click += new System.EventHandler(this._AnnLineButton_Click);
            // 
            // _AnnPolylineButton
            // 
            this._AnnPolylineButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._AnnPolylineButton.Font = ((System.Drawing.Font)(resources.GetObject("_AnnPolylineButton.Font")));
            this._AnnPolylineButton.Image = null;
            this._AnnPolylineButton.Location = ((System.Drawing.Point)(resources.GetObject("_AnnPolylineButton.Location")));
            this._AnnPolylineButton.Name = "_AnnPolylineButton";
            this._AnnPolylineButton.Size = ((System.Drawing.Size)(resources.GetObject("_AnnPolylineButton.Size")));
            this._AnnPolylineButton.TabIndex = 9;
            this._AnnPolylineButton.Text = resources.GetString("_AnnPolylineButton.Text");
            this._BaseToolTip.SetToolTip(this._AnnPolylineButton, resources.GetString("_AnnPolylineButton.ToolTip"));
            this._AnnPolylineButton.Click += new System.EventHandler(this._AnnPolylineButton_Click);
            // 
            // _AnnPolygonButton
            // 
            this._AnnPolygonButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._AnnPolygonButton.Font = ((System.Drawing.Font)(resources.GetObject("_AnnPolygonButton.Font")));
            this._AnnPolygonButton.Image = null;
            this._AnnPolygonButton.Location = ((System.Drawing.Point)(resources.GetObject("_AnnPolygonButton.Location")));
            this._AnnPolygonButton.Name = "_AnnPolygonButton";
            this._AnnPolygonButton.Size = ((System.Drawing.Size)(resources.GetObject("_AnnPolygonButton.Size")));
            this._AnnPolygonButton.TabIndex = 8;
            this._AnnPolygonButton.Text = resources.GetString("_AnnPolygonButton.Text");
            this._BaseToolTip.SetToolTip(this._AnnPolygonButton, resources.GetString("_AnnPolygonButton.ToolTip"));
            this._AnnPolygonButton.Click += new System.EventHandler(this._AnnPolygonButton_Click);
            // 
            // _AnnHiliteButton
            // 
            this._AnnHiliteButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._AnnHiliteButton.Font = ((System.Drawing.Font)(resources.GetObject("_AnnHiliteButton.Font")));
            this._AnnHiliteButton.Image = null;
            this._AnnHiliteButton.Location = ((System.Drawing.Point)(resources.GetObject("_AnnHiliteButton.Location")));
            this._AnnHiliteButton.Name = "_AnnHiliteButton";
            this._AnnHiliteButton.Size = ((System.Drawing.Size)(resources.GetObject("_AnnHiliteButton.Size")));
            this._AnnHiliteButton.TabIndex = 7;
            this._AnnHiliteButton.Text = resources.GetString("_AnnHiliteButton.Text");
            this._BaseToolTip.SetToolTip(this._AnnHiliteButton, resources.GetString("_AnnHiliteButton.ToolTip"));
            this._AnnHiliteButton.Click += new System.EventHandler(this._AnnHiliteButton_Click);
            // 
            // _AnnEllipseButton
            // 
            this._AnnEllipseButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._AnnEllipseButton.Font = ((System.Drawing.Font)(resources.GetObject("_AnnEllipseButton.Font")));
            this._AnnEllipseButton.Image = null;
            this._AnnEllipseButton.Location = ((System.Drawing.Point)(resources.GetObject("_AnnEllipseButton.Location")));
            this._AnnEllipseButton.Name = "_AnnEllipseButton";
            this._AnnEllipseButton.Size = ((System.Drawing.Size)(resources.GetObject("_AnnEllipseButton.Size")));
            this._AnnEllipseButton.TabIndex = 6;
            this._AnnEllipseButton.Text = resources.GetString("_AnnEllipseButton.Text");
            this._BaseToolTip.SetToolTip(this._AnnEllipseButton, resources.GetString("_AnnEllipseButton.ToolTip"));
            this._AnnEllipseButton.Click += new System.EventHandler(this._AnnEllipseButton_Click);
            // 
            // _AnnPointerButton
            // 
            this._AnnPointerButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._AnnPointerButton.Font = ((System.Drawing.Font)(resources.GetObject("_AnnPointerButton.Font")));
            this._AnnPointerButton.Image = null;
            this._AnnPointerButton.Location = ((System.Drawing.Point)(resources.GetObject("_AnnPointerButton.Location")));
            this._AnnPointerButton.Name = "_AnnPointerButton";
            this._AnnPointerButton.Size = ((System.Drawing.Size)(resources.GetObject("_AnnPointerButton.Size")));
            this._AnnPointerButton.TabIndex = 5;
            this._AnnPointerButton.Text = resources.GetString("_AnnPointerButton.Text");
            this._BaseToolTip.SetToolTip(this._AnnPointerButton, resources.GetString("_AnnPointerButton.ToolTip"));
            this._AnnPointerButton.Click += new System.EventHandler(this._AnnPointerButton_Click);
            // 
            // _AnnFreehandButton
            // 
            this._AnnFreehandButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._AnnFreehandButton.Font = ((System.Drawing.Font)(resources.GetObject("_AnnFreehandButton.Font")));
            this._AnnFreehandButton.Image = null;
            this._AnnFreehandButton.Location = ((System.Drawing.Point)(resources.GetObject("_AnnFreehandButton.Location")));
            this._AnnFreehandButton.Name = "_AnnFreehandButton";
            this._AnnFreehandButton.Size = ((System.Drawing.Size)(resources.GetObject("_AnnFreehandButton.Size")));
            this._AnnFreehandButton.TabIndex = 4;
            this._AnnFreehandButton.Text = resources.GetString("_AnnFreehandButton.Text");
            this._BaseToolTip.SetToolTip(this._AnnFreehandButton, resources.GetString("_AnnFreehandButton.ToolTip"));
            this._AnnFreehandButton.Click += new System.EventHandler(this._AnnFreehandButton_Click);
            // 
            // _AnnTextButton
            // 
            this._AnnTextButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._AnnTextButton.Font = ((System.Drawing.Font)(resources.GetObject("_AnnTextButton.Font")));
            this._AnnTextButton.Image = null;
            this._AnnTextButton.Location = ((System.Drawing.Point)(resources.GetObject("_AnnTextButton.Location")));
            this._AnnTextButton.Name = "_AnnTextButton";
            this._AnnTextButton.Size = ((System.Drawing.Size)(resources.GetObject("_AnnTextButton.Size")));
            this._AnnTextButton.TabIndex = 3;
            this._AnnTextButton.Text = resources.GetString("_AnnTextButton.Text");
            this._BaseToolTip.SetToolTip(this._AnnTextButton, resources.GetString("_AnnTextButton.ToolTip"));
            this._AnnTextButton.Click += new System.EventHandler(this._AnnTextButton_Click);
            // 
            // _AnnStickyNoteButton
            // 
            this._AnnStickyNoteButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._AnnStickyNoteButton.Font = ((System.Drawing.Font)(resources.GetObject("_AnnStickyNoteButton.Font")));
            this._AnnStickyNoteButton.Image = null;
            this._AnnStickyNoteButton.Location = ((System.Drawing.Point)(resources.GetObject("_AnnStickyNoteButton.Location")));
            this._AnnStickyNoteButton.Name = "_AnnStickyNoteButton";
            this._AnnStickyNoteButton.Size = ((System.Drawing.Size)(resources.GetObject("_AnnStickyNoteButton.Size")));
            this._AnnStickyNoteButton.TabIndex = 2;
            this._AnnStickyNoteButton.Text = resources.GetString("_AnnStickyNoteButton.Text");
            this._BaseToolTip.SetToolTip(this._AnnStickyNoteButton, resources.GetString("_AnnStickyNoteButton.ToolTip"));
            this._AnnStickyNoteButton.Click += new System.EventHandler(this._AnnStickyNoteButton_Click);
            // 
            // _AnnStampButton
            // 
            this._AnnStampButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._AnnStampButton.Font = ((System.Drawing.Font)(resources.GetObject("_AnnStampButton.Font")));
            this._AnnStampButton.Image = null;
            this._AnnStampButton.Location = ((System.Drawing.Point)(resources.GetObject("_AnnStampButton.Location")));
            this._AnnStampButton.Name = "_AnnStampButton";
            this._AnnStampButton.Size = ((System.Drawing.Size)(resources.GetObject("_AnnStampButton.Size")));
            this._AnnStampButton.TabIndex = 1;
            this._AnnStampButton.Text = resources.GetString("_AnnStampButton.Text");
            this._BaseToolTip.SetToolTip(this._AnnStampButton, resources.GetString("_AnnStampButton.ToolTip"));
            this._AnnStampButton.Click += new System.EventHandler(this._AnnStampButton_Click);
            // 
            // _AnnRubberStampButton
            // 
            this._AnnRubberStampButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._AnnRubberStampButton.Font = ((System.Drawing.Font)(resources.GetObject("_AnnRubberStampButton.Font")));
            this._AnnRubberStampButton.Image = null;
            this._AnnRubberStampButton.Location = ((System.Drawing.Point)(resources.GetObject("_AnnRubberStampButton.Location")));
            this._AnnRubberStampButton.Name = "_AnnRubberStampButton";
            this._AnnRubberStampButton.Size = ((System.Drawing.Size)(resources.GetObject("_AnnRubberStampButton.Size")));
            this._AnnRubberStampButton.TabIndex = 0;
            this._AnnRubberStampButton.Text = resources.GetString("_AnnRubberStampButton.Text");
            this._BaseToolTip.SetToolTip(this._AnnRubberStampButton, resources.GetString("_AnnRubberStampButton.ToolTip"));
            this._AnnRubberStampButton.Click += new System.EventHandler(this._AnnRubberStampButton_Click);
            // 
            // _AnnApprovedMenuItem
            // 
            this._AnnApprovedMenuItem.Index = -1;
            this._AnnApprovedMenuItem.Text = resources.GetString("_AnnApprovedMenuItem.Text");
            this._AnnApprovedMenuItem.Click += new System.EventHandler(this._AnnApprovedMenuItem_Click);
            // 
            // _AnnAssignedMenuItem
            // 
            this._AnnAssignedMenuItem.Index = -1;
            this._AnnAssignedMenuItem.Text = resources.GetString("_AnnAssignedMenuItem.Text");
            this._AnnAssignedMenuItem.Click += new System.EventHandler(this._AnnAssignedMenuItem_Click);
            // 
            // _AnnCheckedMenuItem
            // 
            this._AnnCheckedMenuItem.Index = -1;
            this._AnnCheckedMenuItem.Text = resources.GetString("_AnnCheckedMenuItem.Text");
            this._AnnCheckedMenuItem.Click += new System.EventHandler(this._AnnCheckedMenuItem_Click);
            // 
            // _AnnClatPrvMenuItem
            // 
            this._AnnClatPrvMenuItem.Index = -1;
            this._AnnClatPrvMenuItem.Text = resources.GetString("_AnnClatPrvMenuItem.Text");
            this._AnnClatPrvMenuItem.Click += new System.EventHandler(this._AnnClatPrvMenuItem_Click);
            // 
            // _AnnCopyMenuItem
            // 
            this._AnnCopyMenuItem.Index = -1;
            this._AnnCopyMenuItem.Text = resources.GetString("_AnnCopyMenuItem.Text");
            this._AnnCopyMenuItem.Click += new System.EventHandler(this._AnnCopyMenuItem_Click);
            // 
            // _AnnDraftMenuItem
            // 
            this._AnnDraftMenuItem.Index = -1;
            this._AnnDraftMenuItem.Text = resources.GetString("_AnnDraftMenuItem.Text");
            this._AnnDraftMenuItem.Click += new System.EventHandler(this._AnnDraftMenuItem_Click);
            // 
            // _AnnExtendedMenuItem
            // 
            this._AnnExtendedMenuItem.Index = -1;
            this._AnnExtendedMenuItem.Text = resources.GetString("_AnnExtendedMenuItem.Text");
            this._AnnExtendedMenuItem.Click += new System.EventHandler(this._AnnExtendedMenuItem_Click);
            // 
            // _AnnFaxMenuItem
            // 
            this._AnnFaxMenuItem.Index = -1;
            this._AnnFaxMenuItem.Text = resources.GetString("_AnnFaxMenuItem.Text");
            this._AnnFaxMenuItem.Click += new System.EventHandler(this._AnnFaxMenuItem_Click);
            // 
            // _AnnFaxedMenuItem
            // 
            this._AnnFaxedMenuItem.Index = -1;
            this._AnnFaxedMenuItem.Text = resources.GetString("_AnnFaxedMenuItem.Text");
            this._AnnFaxedMenuItem.Click += new System.EventHandler(this._AnnFaxedMenuItem_Click);
            // 
            // _AnnImportantMenuItem
            // 
            this._AnnImportantMenuItem.Index = -1;
            this._AnnImportantMenuItem.Text = resources.GetString("_AnnImportantMenuItem.Text");
            this._AnnImportantMenuItem.Click += new System.EventHandler(this._AnnImportantMenuItem_Click);
            // 
            // _AnnInvoiceMenuItem
            // 
            this._AnnInvoiceMenuItem.Index = -1;
            this._AnnInvoiceMenuItem.Text = resources.GetString("_AnnInvoiceMenuItem.Text");
            this._AnnInvoiceMenuItem.Click += new System.EventHandler(this._AnnInvoiceMenuItem_Click);
            // 
            // _AnnNoticeMenuItem
            // 
            this._AnnNoticeMenuItem.Index = -1;
            this._AnnNoticeMenuItem.Text = resources.GetString("_AnnNoticeMenuItem.Text");
            this._AnnNoticeMenuItem.Click += new System.EventHandler(this._AnnNoticeMenuItem_Click);
            // 
            // _AnnOfficialMenuItem
            // 
            this._AnnOfficialMenuItem.Index = -1;
            this._AnnOfficialMenuItem.Text = resources.GetString("_AnnOfficialMenuItem.Text");
            this._AnnOfficialMenuItem.Click += new System.EventHandler(this._AnnOfficialMenuItem_Click);
            // 
            // _AnnOnFileMenuItem
            // 
            this._AnnOnFileMenuItem.Index = -1;
            this._AnnOnFileMenuItem.Text = resources.GetString("_AnnOnFileMenuItem.Text");
            this._AnnOnFileMenuItem.Click += new System.EventHandler(this._AnnOnFileMenuItem_Click);
            // 
            // _AnnPaidMenuItem
            // 
            this._AnnPaidMenuItem.Index = -1;
            this._AnnPaidMenuItem.Text = resources.GetString("_AnnPaidMenuItem.Text");
            this._AnnPaidMenuItem.Click += new System.EventHandler(this._AnnPaidMenuItem_Click);
            // 
            // _AnnPassedMenuItem
            // 
            this._AnnPassedMenuItem.Index = -1;
            this._AnnPassedMenuItem.Text = resources.GetString("_AnnPassedMenuItem.Text");
            this._AnnPassedMenuItem.Click += new System.EventHandler(this._AnnPassedMenuItem_Click);
            // 
            // _AnnPendingMenuItem
            // 
            this._AnnPendingMenuItem.Index = -1;
            this._AnnPendingMenuItem.Text = resources.GetString("_AnnPendingMenuItem.Text");
            this._AnnPendingMenuItem.Click += new System.EventHandler(this._AnnPendingMenuItem_Click);
            // 
            // _AnnProcessedMenuItem
            // 
            this._AnnProcessedMenuItem.Index = -1;
            this._AnnProcessedMenuItem.Text = resources.GetString("_AnnProcessedMenuItem.Text");
            this._AnnProcessedMenuItem.Click += new System.EventHandler(this._AnnProcessedMenuItem_Click);
            // 
            // _AnnReceivedMenuItem
            // 
            this._AnnReceivedMenuItem.Index = -1;
            this._AnnReceivedMenuItem.Text = resources.GetString("_AnnReceivedMenuItem.Text");
            this._AnnReceivedMenuItem.Click += new System.EventHandler(this._AnnReceivedMenuItem_Click);
            // 
            // _AnnRejectedMenuItem
            // 
            this._AnnRejectedMenuItem.Index = -1;
            this._AnnRejectedMenuItem.Text = resources.GetString("_AnnRejectedMenuItem.Text");
            this._AnnRejectedMenuItem.Click += new System.EventHandler(this._AnnRejectedMenuItem_Click);
            // 
            // _AnnReleaseMenuItem
            // 
            this._AnnReleaseMenuItem.Index = -1;
            this._AnnReleaseMenuItem.Text = resources.GetString("_AnnReleaseMenuItem.Text");
            this._AnnReleaseMenuItem.Click += new System.EventHandler(this._AnnReleaseMenuItem_Click);
            // 
            // _AnnSentMenuItem
            // 
            this._AnnSentMenuItem.Index = -1;
            this._AnnSentMenuItem.Text = resources.GetString("_AnnSentMenuItem.Text");
            this._AnnSentMenuItem.Click += new System.EventHandler(this._AnnSentMenuItem_Click);
            // 
            // _AnnShippedMenuItem
            // 
            this._AnnShippedMenuItem.Index = -1;
            this._AnnShippedMenuItem.Text = resources.GetString("_AnnShippedMenuItem.Text");
            this._AnnShippedMenuItem.Click += new System.EventHandler(this._AnnShippedMenuItem_Click);
            // 
            // _AnnTopSecretMenuItem
            // 
            this._AnnTopSecretMenuItem.Index = -1;
            this._AnnTopSecretMenuItem.Text = resources.GetString("_AnnTopSecretMenuItem.Text");
            this._AnnTopSecretMenuItem.Click += new System.EventHandler(this._AnnTopSecretMenuItem_Click);
            // 
            // _AnnUrgentMenuItem
            // 
            this._AnnUrgentMenuItem.Index = -1;
            this._AnnUrgentMenuItem.Text = resources.GetString("_AnnUrgentMenuItem.Text");
            this._AnnUrgentMenuItem.Click += new System.EventHandler(this._AnnUrgentMenuItem_Click);
            // 
            // _AnnVoidMenuItem
            // 
            this._AnnVoidMenuItem.Index = -1;
            this._AnnVoidMenuItem.Text = resources.GetString("_AnnVoidMenuItem.Text");
            this._AnnVoidMenuItem.Click += new System.EventHandler(this._AnnVoidMenuItem_Click);
            // 
            // AnnotationsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._AnnRubberStampButton);
            this.Controls.Add(this._AnnStampButton);
            this.Controls.Add(this._AnnStickyNoteButton);
            this.Controls.Add(this._AnnTextButton);
            this.Controls.Add(this._AnnFreehandButton);
            this.Controls.Add(this._AnnPointerButton);
            this.Controls.Add(this._AnnEllipseButton);
            this.Controls.Add(this._AnnHiliteButton);
            this.Controls.Add(this._AnnPolygonButton);
            this.Controls.Add(this._AnnPolylineButton);
            this.Controls.Add(this._AnnLineButton);
            this.Controls.Add(this._AnnNoneButton);
            this.Controls.Add(this._AnnRectangleButton);
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "AnnotationsControl";
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this._BaseToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ResumeLayout(false);

        }
        #endregion //Windows Form Designer generated code

        /// <summary>
        /// Has an empty body. It runs once from the constructor, after the resources are fetched
        /// and before the icons are loaded.
        /// </summary>
        private void GetColors()
		{
		}

		/// <summary>
		/// Get bitmaps off project resources and embed them in appropriate 
		/// buttons.
		/// </summary>
		private void GetBitmaps()
		{
            // Each icon is looked up in the skin by a relative path under the dv folder, with true
            // passed as the second argument to every call. Every button gets an icon this way.
            _AnnRectangleButton.Image = Skin.GetBitmapByID("dv\\dv-rect-16.png", true);
            _AnnNoneButton.Image      = Skin.GetBitmapByID("dv\\dv-none-16.png", true);
            _AnnLineButton.Image      = Skin.GetBitmapByID("dv\\dv-line-16.png", true);
            _AnnPolylineButton.Image  = Skin.GetBitmapByID("dv\\dv-polyline-16.png", true);
            _AnnPolygonButton.Image   = Skin.GetBitmapByID("dv\\dv-polygon-16.png", true);
            _AnnHiliteButton.Image    = Skin.GetBitmapByID("dv\\dv-highlight-16.png", true);
            _AnnEllipseButton.Image   = Skin.GetBitmapByID("dv\\dv-ellipse-16.png", true);
            _AnnPointerButton.Image   = Skin.GetBitmapByID("dv\\dv-pointer-16.png", true);
            _AnnFreehandButton.Image  = Skin.GetBitmapByID("dv\\dv-freehand-16.png", true);
            _AnnTextButton.Image      = Skin.GetBitmapByID("dv\\dv-text-16.png", true);
            _AnnStickyNoteButton.Image = Skin.GetBitmapByID("dv\\dv-stickynote-16.png", true);
            // The stamp button and the rubber stamp button below request the same bitmap path, so
            // the two show the same picture.
            _AnnStampButton.Image    = Skin.GetBitmapByID("dv\\dv-stamp-16.png", true);
            _AnnRubberStampButton.Image = Skin.GetBitmapByID("dv\\dv-stamp-16.png", true);
		}
		#endregion //Private methods

        /// <summary>
        /// The handlers that raise the event share one pattern. They check that the event has a
        /// subscriber, create new arguments, set the tool constant and raise the event with the
        /// original sender. This one selects the highlight tool.
        /// </summary>
        private void _AnnHiliteButton_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_HILITE;
				AnnotationSelection(sender, args);
			}
		}

		/// <summary>
		/// Raises ANNTOOL_NONE, which is a separate constant from the pointer tool raised by
		/// _AnnPointerButton_Click.
		/// </summary>
		private void _AnnNoneButton_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_NONE;
				AnnotationSelection(sender, args);
			}
		}

		private void _AnnLineButton_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_LINE;
				AnnotationSelection(sender, args);
			}
		}

		/// <summary>
		/// The rectangle button maps to ANNTOOL_RECT. Its designer TabIndex is 4, the same value
		/// given to the freehand button.
		/// </summary>
		private void _AnnRectangleButton_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_RECT;
				AnnotationSelection(sender, args);
			}
		}

		/// <summary>
		/// The ellipse button uses the shared pattern. Subscribers can tell the source apart by
		/// sender as well as by the tool constant.
		/// </summary>
		private void _AnnEllipseButton_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_ELLIPSE;
				AnnotationSelection(sender, args);
			}
		}

		/// <summary>
		/// The polyline and polygon handlers differ only in the constant they set.
		/// </summary>
		private void _AnnPolylineButton_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_POLYLINE;
				AnnotationSelection(sender, args);
			}
		}

		private void _AnnPolygonButton_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_POLYGON;
				AnnotationSelection(sender, args);
			}		
		}

		/// <summary>
		/// The pointer button maps to ANNTOOL_POINTER.
		/// </summary>
		private void _AnnPointerButton_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_POINTER;
				AnnotationSelection(sender, args);
			}
		}

		/// <summary>
		/// The freehand button raises ANNTOOL_FREEHAND. A new AnnotationSelectionEventArgs is made
		/// per click, so changes a subscriber makes to args never reach later clicks.
		/// </summary>
		private void _AnnFreehandButton_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_FREEHAND;
				AnnotationSelection(sender, args);
			}
		}

		/// <summary>
		/// The text tool button maps to ANNTOOL_TEXT.
		/// </summary>
		private void _AnnTextButton_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_TEXT;
				AnnotationSelection(sender, args);
			}
		}

		/// <summary>
		/// The sticky note button maps to ANNTOOL_NOTE rather than to a constant named after sticky
		/// notes.
		/// </summary>
		private void _AnnStickyNoteButton_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_NOTE;
				AnnotationSelection(sender, args);
			}
		}

		/// <summary>
		/// The stamp toolbar button raises ANNTOOL_STAMP directly. The specific stamp constants
		/// come only from the menu item handlers.
		/// </summary>
		private void _AnnStampButton_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_STAMP;
				AnnotationSelection(sender, args);
			}
		}

		/// <summary>
		/// Unlike the other button handlers, this one raises no event; it opens the button's
		/// context menu when one is set and otherwise does nothing. The menu position is given
		/// relative to the button's top-left corner. X is the whole control's Width, not the
		/// button's width, and Y is half the button's height. For example, a control 120 wide and a
		/// button 24 high give Point(120, 12).
		/// </summary>
		private void _AnnRubberStampButton_Click(object sender, System.EventArgs e)
		{
			if (_AnnRubberStampButton.ContextMenu != null)
				_AnnRubberStampButton.ContextMenu.Show(
					_AnnRubberStampButton,
					new Point(Width, _AnnRubberStampButton.Height/2));
		}

		/// <summary>
		/// Uses the same null-guarded pattern with ANNTOOL_BUTTON. InitializeComponent attaches
		/// this method to no control.
		/// </summary>
		private void _AnnButtonButton_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_BUTTON;
				AnnotationSelection(sender, args);
			}		
		}

		/// <summary>
		/// Raises ANNTOOL_POINT with the same pattern. None of the buttons created in
		/// InitializeComponent has this method as its Click handler.
		/// </summary>
		private void _AnnPointButton_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_POINT;
				AnnotationSelection(sender, args);
			}		
		}

		/// <summary>
		/// Raises ANNTOOL_PUSHPIN with the same pattern as the handlers above.
		/// </summary>
		private void _AnnPushpinButton_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_PUSHPIN;
				AnnotationSelection(sender, args);
			}		
		}

		/// <summary>
		/// From here on, the sender is a MenuItem rather than a control. Subscribers that cast
		/// sender to a Control, or read its position, must allow for that. This handler maps the
		/// approved item to ANNTOOL_APPROVED.
		/// </summary>
		private void _AnnApprovedMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_APPROVED;
				AnnotationSelection(sender, args);
			}
		}

		private void _AnnAssignedMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_ASSIGNED;
				AnnotationSelection(sender, args);
			}
		}

		private void _AnnCheckedMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_CHECKED;
				AnnotationSelection(sender, args);
			}
		}

		/// <summary>
		/// The ClatPrv item maps to ANNTOOL_CLATPRV, under the same odd name the constant uses.
		/// </summary>
		private void _AnnClatPrvMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_CLATPRV;
				AnnotationSelection(sender, args);
			}
		}

		private void _AnnCopyMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_COPY;
				AnnotationSelection(sender, args);
			}
		}

		private void _AnnDraftMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_DRAFT;
				AnnotationSelection(sender, args);
			}
		}

		/// <summary>
		/// The extended item raises ANNTOOL_EXTENDED with the shared null-guarded pattern.
		/// </summary>
		private void _AnnExtendedMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_EXTENDED;
				AnnotationSelection(sender, args);
			}
		}

		private void _AnnFaxMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_FAX;
				AnnotationSelection(sender, args);
			}
		}

		/// <summary>
		/// Fax and Faxed are separate items with separate constants, ANNTOOL_FAX and ANNTOOL_FAXED.
		/// </summary>
		private void _AnnFaxedMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_FAXED;
				AnnotationSelection(sender, args);
			}
		}

		private void _AnnImportantMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_IMPORTANT;
				AnnotationSelection(sender, args);
			}
		}

		private void _AnnInvoiceMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_INVOICE;
				AnnotationSelection(sender, args);
			}
		}

		private void _AnnNoticeMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_NOTICE;
				AnnotationSelection(sender, args);
			}
		}

		private void _AnnOfficialMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_OFFICIAL;
				AnnotationSelection(sender, args);
			}
		}

		/// <summary>
		/// The OnFile item maps to ANNTOOL_ONFILE.
		/// </summary>
		private void _AnnOnFileMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_ONFILE;
				AnnotationSelection(sender, args);
			}
		}

		private void _AnnPaidMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_PAID;
				AnnotationSelection(sender, args);
			}
		}

		private void _AnnPassedMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_PASSED;
				AnnotationSelection(sender, args);
			}
		}

		private void _AnnPendingMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_PENDING;
				AnnotationSelection(sender, args);
			}
		}

		private void _AnnProcessedMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_PROCESSED;
				AnnotationSelection(sender, args);
			}
		}

		private void _AnnReceivedMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_RECEIVED;
				AnnotationSelection(sender, args);
			}
		}

		private void _AnnRejectedMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_REJECTED;
				AnnotationSelection(sender, args);
			}
		}

		/// <summary>
		/// The Release item maps to ANNTOOL_RELEASE.
		/// </summary>
		private void _AnnReleaseMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_RELEASE;
				AnnotationSelection(sender, args);
			}
		}

		private void _AnnSentMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_SENT;
				AnnotationSelection(sender, args);
			}
		}

		private void _AnnShippedMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_SHIPPED;
				AnnotationSelection(sender, args);
			}
		}

		/// <summary>
		/// The top secret item raises ANNTOOL_TOPSECRET.
		/// </summary>
		private void _AnnTopSecretMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_TOPSECRET;
				AnnotationSelection(sender, args);
			}
		}

		private void _AnnUrgentMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_URGENT;
				AnnotationSelection(sender, args);
			}
		}

		/// <summary>
		/// The void item raises ANNTOOL_VOID. It is the last of the stamp items wired in
		/// InitializeComponent, each of which has exactly one handler here.
		/// </summary>
		private void _AnnVoidMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AnnotationSelection != null)
			{
				AnnotationSelectionEventArgs args = new AnnotationSelectionEventArgs();
				args._AnnotationTool = LTANNLib.AnnToolConstants.ANNTOOL_VOID;
				AnnotationSelection(sender, args);
			}
		}

    }
}
