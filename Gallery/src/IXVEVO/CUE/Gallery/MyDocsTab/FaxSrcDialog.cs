/*
 * A modal picker that shows a list box and returns the text of the chosen entry as a string. The
 * list box, focus, click, double-click and selection-change handlers all copy the selected item's
 * text into one private field, which callers read through GetFaxSource after the dialog closes.
 * The Select and Cancel buttons carry the OK and Cancel dialog results and are the form's accept
 * and cancel buttons, so Enter and Escape close it too. Layout values come from the form's
 * resource file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IXVEVO.CUE.Gallery.MyDocsTab
{
	/// <summary>
	/// Summary description for FaxSrcDialog.
	/// </summary>
	public class FaxSrcDialog : System.Windows.Forms.Form
	{
		#region Public Class Objects

		/// <summary>
		/// Public so the caller can fill Items before showing the dialog; nothing in this form adds
		/// items.
		/// </summary>
		public System.Windows.Forms.ListBox ScannerSrcListBox;
		#endregion

		#region Private class Objects

		private System.Windows.Forms.Button _FaxSrcSelectButton;
		private System.Windows.Forms.Button _FaxSrcCancelButton;
		private System.Windows.Forms.GroupBox _FaxSrcGroupBox;
		/// <summary>
		/// Text of the most recently selected item, or empty.
		/// </summary>
		private string _FaxSource;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Contructors

		public FaxSrcDialog()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// Starts empty so a caller reading GetFaxSource after a cancel gets an empty string
			// rather than null.
			_FaxSource = "";

		}
		#endregion


		#region IDisposable methods

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion


		#region Designer Methods

		/// <summary>
		/// Nearly every property is read from this type's resources, so sizes, text and visibility
		/// are changed there.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager		myResource;

			myResource = new System.Resources.ResourceManager(typeof(FaxSrcDialog));

			// _FaxSrcDialog
			this.ScannerSrcListBox = new System.Windows.Forms.ListBox();
			this._FaxSrcSelectButton = new System.Windows.Forms.Button();
			this._FaxSrcCancelButton = new System.Windows.Forms.Button();
			this._FaxSrcGroupBox = new System.Windows.Forms.GroupBox();
			this.SuspendLayout();

			// ScannerSrcListBox
			this.ScannerSrcListBox.AccessibleDescription = myResource.GetString("ScannerSrcListBox.AccessibleDescription");
			this.ScannerSrcListBox.AccessibleName = myResource.GetString("ScannerSrcListBox.AccessibleName");
			this.ScannerSrcListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(myResource.GetObject("ScannerSrcListBox.Anchor")));
			this.ScannerSrcListBox.BackgroundImage = ((System.Drawing.Image)(myResource.GetObject("ScannerSrcListBox.BackgroundImage")));
			this.ScannerSrcListBox.ColumnWidth = ((int)(myResource.GetObject("ScannerSrcListBox.ColumnWidth")));
			this.ScannerSrcListBox.Dock = ((System.Windows.Forms.DockStyle)(myResource.GetObject("ScannerSrcListBox.Dock")));
			this.ScannerSrcListBox.Enabled = ((bool)(myResource.GetObject("ScannerSrcListBox.Enabled")));
			this.ScannerSrcListBox.Font = ((System.Drawing.Font)(myResource.GetObject("ScannerSrcListBox.Font")));
			this.ScannerSrcListBox.HorizontalExtent = ((int)(myResource.GetObject("ScannerSrcListBox.HorizontalExtent")));
			this.ScannerSrcListBox.HorizontalScrollbar = ((bool)(myResource.GetObject("ScannerSrcListBox.HorizontalScrollbar")));
			this.ScannerSrcListBox.ImeMode = ((System.Windows.Forms.ImeMode)(myResource.GetObject("ScannerSrcListBox.ImeMode")));
			this.ScannerSrcListBox.IntegralHeight = ((bool)(myResource.GetObject("ScannerSrcListBox.IntegralHeight")));
			this.ScannerSrcListBox.ItemHeight = ((int)(myResource.GetObject("ScannerSrcListBox.ItemHeight")));
			this.ScannerSrcListBox.Location = ((System.Drawing.Point)(myResource.GetObject("ScannerSrcListBox.Location")));
			this.ScannerSrcListBox.Name = "ScannerSrcListBox";
			this.ScannerSrcListBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(myResource.GetObject("ScannerSrcListBox.RightToLeft")));
			this.ScannerSrcListBox.ScrollAlwaysVisible = ((bool)(myResource.GetObject("ScannerSrcListBox.ScrollAlwaysVisible")));
			this.ScannerSrcListBox.Size = ((System.Drawing.Size)(myResource.GetObject("ScannerSrcListBox.Size")));
			this.ScannerSrcListBox.TabIndex = ((int)(myResource.GetObject("ScannerSrcListBox.TabIndex")));
			this.ScannerSrcListBox.Visible = ((bool)(myResource.GetObject("ScannerSrcListBox.Visible")));
			this.ScannerSrcListBox.DoubleClick += new System.EventHandler(this.ScannerSrcListBox_DoubleClick);
			this.ScannerSrcListBox.Click += new System.EventHandler(this.ScannerSrcListBox_Click);
			this.ScannerSrcListBox.Enter += new System.EventHandler(this.ScannerSrcListBox_Enter);
			this.ScannerSrcListBox.SelectedIndexChanged += new System.EventHandler(this.ScannerSrcListBox_IndexChanged);

			// _FaxSrcSelectButton
			this._FaxSrcSelectButton.AccessibleDescription = myResource.GetString("_FaxSrcSelectButton.AccessibleDescription");
			this._FaxSrcSelectButton.AccessibleName = myResource.GetString("_FaxSrcSelectButton.AccessibleName");
			this._FaxSrcSelectButton.Anchor = ((System.Windows.Forms.AnchorStyles)(myResource.GetObject("_FaxSrcSelectButton.Anchor")));
			this._FaxSrcSelectButton.BackgroundImage = ((System.Drawing.Image)(myResource.GetObject("_FaxSrcSelectButton.BackgroundImage")));
			this._FaxSrcSelectButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._FaxSrcSelectButton.Dock = ((System.Windows.Forms.DockStyle)(myResource.GetObject("_FaxSrcSelectButton.Dock")));
			this._FaxSrcSelectButton.Enabled = ((bool)(myResource.GetObject("_FaxSrcSelectButton.Enabled")));
			this._FaxSrcSelectButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(myResource.GetObject("_FaxSrcSelectButton.FlatStyle")));
			this._FaxSrcSelectButton.Font = ((System.Drawing.Font)(myResource.GetObject("_FaxSrcSelectButton.Font")));
			this._FaxSrcSelectButton.Image = ((System.Drawing.Image)(myResource.GetObject("_FaxSrcSelectButton.Image")));
			this._FaxSrcSelectButton.ImageAlign = ((System.Drawing.ContentAlignment)(myResource.GetObject("_FaxSrcSelectButton.ImageAlign")));
			this._FaxSrcSelectButton.ImageIndex = ((int)(myResource.GetObject("_FaxSrcSelectButton.ImageIndex")));
			this._FaxSrcSelectButton.ImeMode = ((System.Windows.Forms.ImeMode)(myResource.GetObject("_FaxSrcSelectButton.ImeMode")));
			this._FaxSrcSelectButton.Location = ((System.Drawing.Point)(myResource.GetObject("_FaxSrcSelectButton.Location")));
			this._FaxSrcSelectButton.Name = "_FaxSrcSelectButton";
			this._FaxSrcSelectButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(myResource.GetObject("_FaxSrcSelectButton.RightToLeft")));
			this._FaxSrcSelectButton.Size = ((System.Drawing.Size)(myResource.GetObject("_FaxSrcSelectButton.Size")));
			this._FaxSrcSelectButton.TabIndex = ((int)(myResource.GetObject("_FaxSrcSelectButton.TabIndex")));
			this._FaxSrcSelectButton.Text = myResource.GetString("_FaxSrcSelectButton.Text");
			this._FaxSrcSelectButton.TextAlign = ((System.Drawing.ContentAlignment)(myResource.GetObject("_FaxSrcSelectButton.TextAlign")));
			this._FaxSrcSelectButton.Visible = ((bool)(myResource.GetObject("_FaxSrcSelectButton.Visible")));

			// _FaxSrcCancelButton
			this._FaxSrcCancelButton.AccessibleDescription = myResource.GetString("_FaxSrcCancelButton.AccessibleDescription");
			this._FaxSrcCancelButton.AccessibleName = myResource.GetString("_FaxSrcCancelButton.AccessibleName");
			this._FaxSrcCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(myResource.GetObject("_FaxSrcCancelButton.Anchor")));
			this._FaxSrcCancelButton.BackgroundImage = ((System.Drawing.Image)(myResource.GetObject("_FaxSrcCancelButton.BackgroundImage")));
			this._FaxSrcCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._FaxSrcCancelButton.Dock = ((System.Windows.Forms.DockStyle)(myResource.GetObject("_FaxSrcCancelButton.Dock")));
			this._FaxSrcCancelButton.Enabled = ((bool)(myResource.GetObject("_FaxSrcCancelButton.Enabled")));
			this._FaxSrcCancelButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(myResource.GetObject("_FaxSrcCancelButton.FlatStyle")));
			this._FaxSrcCancelButton.Font = ((System.Drawing.Font)(myResource.GetObject("_FaxSrcCancelButton.Font")));
			this._FaxSrcCancelButton.Image = ((System.Drawing.Image)(myResource.GetObject("_FaxSrcCancelButton.Image")));
			this._FaxSrcCancelButton.ImageAlign = ((System.Drawing.ContentAlignment)(myResource.GetObject("_FaxSrcCancelButton.ImageAlign")));
			this._FaxSrcCancelButton.ImageIndex = ((int)(myResource.GetObject("_FaxSrcCancelButton.ImageIndex")));
			this._FaxSrcCancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(myResource.GetObject("_FaxSrcCancelButton.ImeMode")));
			this._FaxSrcCancelButton.Location = ((System.Drawing.Point)(myResource.GetObject("_FaxSrcCancelButton.Location")));
			this._FaxSrcCancelButton.Name = "_FaxSrcCancelButton";
			this._FaxSrcCancelButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(myResource.GetObject("_FaxSrcCancelButton.RightToLeft")));
			this._FaxSrcCancelButton.Size = ((System.Drawing.Size)(myResource.GetObject("_FaxSrcCancelButton.Size")));
			this._FaxSrcCancelButton.TabIndex = ((int)(myResource.GetObject("_FaxSrcCancelButton.TabIndex")));
			this._FaxSrcCancelButton.Text = myResource.GetString("_FaxSrcCancelButton.Text");
			this._FaxSrcCancelButton.TextAlign = ((System.Drawing.ContentAlignment)(myResource.GetObject("_FaxSrcCancelButton.TextAlign")));
			this._FaxSrcCancelButton.Visible = ((bool)(myResource.GetObject("_FaxSrcCancelButton.Visible")));

			// _FaxSrcGroupBox
			this._FaxSrcGroupBox.AccessibleDescription = myResource.GetString("_FaxSrcGroupBox.AccessibleDescription");
			this._FaxSrcGroupBox.AccessibleName = myResource.GetString("_FaxSrcGroupBox.AccessibleName");
			this._FaxSrcGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(myResource.GetObject("_FaxSrcGroupBox.Anchor")));
			this._FaxSrcGroupBox.BackgroundImage = ((System.Drawing.Image)(myResource.GetObject("_FaxSrcGroupBox.BackgroundImage")));
			this._FaxSrcGroupBox.Dock = ((System.Windows.Forms.DockStyle)(myResource.GetObject("_FaxSrcGroupBox.Dock")));
			this._FaxSrcGroupBox.Enabled = ((bool)(myResource.GetObject("_FaxSrcGroupBox.Enabled")));
			this._FaxSrcGroupBox.Font = ((System.Drawing.Font)(myResource.GetObject("_FaxSrcGroupBox.Font")));
			this._FaxSrcGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(myResource.GetObject("_FaxSrcGroupBox.ImeMode")));
			this._FaxSrcGroupBox.Location = ((System.Drawing.Point)(myResource.GetObject("_FaxSrcGroupBox.Location")));
			this._FaxSrcGroupBox.Name = "_FaxSrcGroupBox";
			this._FaxSrcGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(myResource.GetObject("_FaxSrcGroupBox.RightToLeft")));
			this._FaxSrcGroupBox.Size = ((System.Drawing.Size)(myResource.GetObject("_FaxSrcGroupBox.Size")));
			this._FaxSrcGroupBox.TabIndex = ((int)(myResource.GetObject("_FaxSrcGroupBox.TabIndex")));
			this._FaxSrcGroupBox.TabStop = false;
			this._FaxSrcGroupBox.Text = myResource.GetString("_FaxSrcGroupBox.Text");
			this._FaxSrcGroupBox.Visible = ((bool)(myResource.GetObject("_FaxSrcGroupBox.Visible")));

			// _FaxSrcDialog
			this.AcceptButton = this._FaxSrcSelectButton;
			this.AccessibleDescription = myResource.GetString("$this.AccessibleDescription");
			this.AccessibleName = myResource.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(myResource.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(myResource.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(myResource.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(myResource.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(myResource.GetObject("$this.BackgroundImage")));
			this.CancelButton = this._FaxSrcCancelButton;
			this.ClientSize = ((System.Drawing.Size)(myResource.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this._FaxSrcCancelButton,
																																	this._FaxSrcSelectButton,
																																	this.ScannerSrcListBox,
																																	this._FaxSrcGroupBox});
			this.Enabled = ((bool)(myResource.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(myResource.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(myResource.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(myResource.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(myResource.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(myResource.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(myResource.GetObject("$this.MinimumSize")));
			this.Name = "FaxSrcDialog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(myResource.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(myResource.GetObject("$this.StartPosition")));
			this.Text = myResource.GetString("$this.Text");
			this.ResumeLayout(false);
		}
		#endregion


		#region Control event handlers

		public void ScannerSrcListBox_Click(object sender, System.EventArgs e)
		{



				// Convert.ToString gives an empty string, not null, when nothing is selected.
				_FaxSource = Convert.ToString(ScannerSrcListBox.SelectedItem);

		}


		public void ScannerSrcListBox_DoubleClick(object sender, System.EventArgs e)
		{
			_FaxSource = Convert.ToString(ScannerSrcListBox.SelectedItem);
			// Setting DialogResult closes the dialog when it is shown with ShowDialog, so a
			// double-click both picks and confirms.
			this.DialogResult		= DialogResult.OK;
		}

		/// <summary>
		/// Runs when the list box gains focus, so an item that is already selected is captured
		/// without a click.
		/// </summary>
		public void ScannerSrcListBox_Enter(object sender, System.EventArgs e)
		{
			_FaxSource = Convert.ToString(ScannerSrcListBox.SelectedItem);
		}

		private void ScannerSrcListBox_IndexChanged(object sender, System.EventArgs e)
		{
		
				// Keeps the source in step with keyboard selection too, so the value is current
				// when the Select button or the Enter key closes the dialog.
				_FaxSource = Convert.ToString(ScannerSrcListBox.SelectedItem);

		}

		private void _FaxSrcSelectButton_Click(object sender, System.EventArgs e)
		{
			_FaxSource = Convert.ToString(ScannerSrcListBox.SelectedItem);
		}

		private void _FaxSrcCancelButton_Click(object sender, System.EventArgs e)
		{

		}
		#endregion

		#region Public properties
		/// <summary>
		/// The Cancel handler does not clear this, so after a cancel it still holds the last
		/// selection; check the dialog result first.
		/// </summary>
		public string GetFaxSource
		{
			get { return _FaxSource; }
			set { _FaxSource = value; }
		}
		public Button GetSetSelectButton
		{
			get { return _FaxSrcSelectButton; }
			set { _FaxSrcSelectButton = value; }
		}
		public Button GetSetCancelButton
		{
			get { return _FaxSrcCancelButton; }
			set { _FaxSrcCancelButton = value; }
		}
		#endregion

	}
}
