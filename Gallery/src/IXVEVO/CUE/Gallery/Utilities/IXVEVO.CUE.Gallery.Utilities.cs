/*
 * Holds three helpers: a modal dialog for picking a scanner source, a static wrapper that runs
 * shell copy, move and recycle-bin delete on an asset list, and a set of print type names. The
 * caller fills the dialog's public list box and shows it modally. Its list box and button handlers
 * keep the chosen item's text in one string field, which the caller reads through GetScanSource
 * once the dialog closes. The shell wrapper joins every asset path into one null-separated string
 * and passes it to the matching method of the shared shell class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Utilities.Shell;
using IXVEVO.CUE.Utilities.Win32;

namespace IXVEVO.CUE.Gallery.Utilities
{
	/// <summary>
	/// A source picked before Cancel is pressed is still returned by GetScanSource, since no
	/// handler clears the stored value.
	/// </summary>
	public class ScannerSrcDialog : Form
	{
		public ScannerSrcDialog()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Starts empty so a dialog closed without a selection reports "" rather than null.
			_ScanSource = "";

		}

		//The form overrides dispose to clean up the component list.
		protected override void Dispose( bool disposing )
		{
			// The designer components are released only on the explicit Dispose path, not when
			// called with disposing false.
			if (disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		//Required method for Designer support - do not modify
		//the contents of this method with the code editor.
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScannerSrcDialog));
			this.ScannerSrcListBox = new System.Windows.Forms.ListBox();
			this._ScannerSrcSelectButton = new System.Windows.Forms.Button();
			this._ScannerSrcCancelButton = new System.Windows.Forms.Button();
			this._ScannerSrcGroupBox = new System.Windows.Forms.GroupBox();
			this.SuspendLayout();
			// 
			// ScannerSrcListBox
			// 
			this.ScannerSrcListBox.AccessibleDescription = resources.GetString("ScannerSrcListBox.AccessibleDescription");
			this.ScannerSrcListBox.AccessibleName = resources.GetString("ScannerSrcListBox.AccessibleName");
			this.ScannerSrcListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ScannerSrcListBox.Anchor")));
			this.ScannerSrcListBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ScannerSrcListBox.BackgroundImage")));
			this.ScannerSrcListBox.ColumnWidth = ((int)(resources.GetObject("ScannerSrcListBox.ColumnWidth")));
			this.ScannerSrcListBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ScannerSrcListBox.Dock")));
			this.ScannerSrcListBox.Enabled = ((bool)(resources.GetObject("ScannerSrcListBox.Enabled")));
			this.ScannerSrcListBox.Font = ((System.Drawing.Font)(resources.GetObject("ScannerSrcListBox.Font")));
			this.ScannerSrcListBox.HorizontalExtent = ((int)(resources.GetObject("ScannerSrcListBox.HorizontalExtent")));
			this.ScannerSrcListBox.HorizontalScrollbar = ((bool)(resources.GetObject("ScannerSrcListBox.HorizontalScrollbar")));
			this.ScannerSrcListBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ScannerSrcListBox.ImeMode")));
			this.ScannerSrcListBox.IntegralHeight = ((bool)(resources.GetObject("ScannerSrcListBox.IntegralHeight")));
			this.ScannerSrcListBox.ItemHeight = ((int)(resources.GetObject("ScannerSrcListBox.ItemHeight")));
			this.ScannerSrcListBox.Location = ((System.Drawing.Point)(resources.GetObject("ScannerSrcListBox.Location")));
			this.ScannerSrcListBox.Name = "ScannerSrcListBox";
			this.ScannerSrcListBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ScannerSrcListBox.RightToLeft")));
			this.ScannerSrcListBox.ScrollAlwaysVisible = ((bool)(resources.GetObject("ScannerSrcListBox.ScrollAlwaysVisible")));
			this.ScannerSrcListBox.Size = ((System.Drawing.Size)(resources.GetObject("ScannerSrcListBox.Size")));
			this.ScannerSrcListBox.TabIndex = ((int)(resources.GetObject("ScannerSrcListBox.TabIndex")));
			this.ScannerSrcListBox.Visible = ((bool)(resources.GetObject("ScannerSrcListBox.Visible")));
			this.ScannerSrcListBox.DoubleClick += new System.EventHandler(this.ScannerSrcListBox_DoubleClick);
			this.ScannerSrcListBox.Click += new System.EventHandler(this.ScannerSrcListBox_Click);
			this.ScannerSrcListBox.Enter += new System.EventHandler(this.ScannerSrcListBox_Enter);
			this.ScannerSrcListBox.SelectedIndexChanged += new System.EventHandler(this.ScannerSrcListBox_IndexChanged);
			// 
			// _ScannerSrcSelectButton
			// 
			this._ScannerSrcSelectButton.AccessibleDescription = resources.GetString("_ScannerSrcSelectButton.AccessibleDescription");
			this._ScannerSrcSelectButton.AccessibleName = resources.GetString("_ScannerSrcSelectButton.AccessibleName");
			this._ScannerSrcSelectButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_ScannerSrcSelectButton.Anchor")));
			this._ScannerSrcSelectButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_ScannerSrcSelectButton.BackgroundImage")));
			this._ScannerSrcSelectButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._ScannerSrcSelectButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_ScannerSrcSelectButton.Dock")));
			this._ScannerSrcSelectButton.Enabled = ((bool)(resources.GetObject("_ScannerSrcSelectButton.Enabled")));
			this._ScannerSrcSelectButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("_ScannerSrcSelectButton.FlatStyle")));
			this._ScannerSrcSelectButton.Font = ((System.Drawing.Font)(resources.GetObject("_ScannerSrcSelectButton.Font")));
			this._ScannerSrcSelectButton.Image = ((System.Drawing.Image)(resources.GetObject("_ScannerSrcSelectButton.Image")));
			this._ScannerSrcSelectButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_ScannerSrcSelectButton.ImageAlign")));
			this._ScannerSrcSelectButton.ImageIndex = ((int)(resources.GetObject("_ScannerSrcSelectButton.ImageIndex")));
			this._ScannerSrcSelectButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_ScannerSrcSelectButton.ImeMode")));
			this._ScannerSrcSelectButton.Location = ((System.Drawing.Point)(resources.GetObject("_ScannerSrcSelectButton.Location")));
			this._ScannerSrcSelectButton.Name = "_ScannerSrcSelectButton";
			this._ScannerSrcSelectButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_ScannerSrcSelectButton.RightToLeft")));
			this._ScannerSrcSelectButton.Size = ((System.Drawing.Size)(resources.GetObject("_ScannerSrcSelectButton.Size")));
			this._ScannerSrcSelectButton.TabIndex = ((int)(resources.GetObject("_ScannerSrcSelectButton.TabIndex")));
			this._ScannerSrcSelectButton.Text = resources.GetString("_ScannerSrcSelectButton.Text");
			this._ScannerSrcSelectButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_ScannerSrcSelectButton.TextAlign")));
			this._ScannerSrcSelectButton.Visible = ((bool)(resources.GetObject("_ScannerSrcSelectButton.Visible")));
			this._ScannerSrcSelectButton.Click += new System.EventHandler(this._ScannerSrcSelectButton_Click);
			// 
			// _ScannerSrcCancelButton
			// 
			this._ScannerSrcCancelButton.AccessibleDescription = resources.GetString("_ScannerSrcCancelButton.AccessibleDescription");
			this._ScannerSrcCancelButton.AccessibleName = resources.GetString("_ScannerSrcCancelButton.AccessibleName");
			this._ScannerSrcCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_ScannerSrcCancelButton.Anchor")));
			this._ScannerSrcCancelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_ScannerSrcCancelButton.BackgroundImage")));
			this._ScannerSrcCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._ScannerSrcCancelButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_ScannerSrcCancelButton.Dock")));
			this._ScannerSrcCancelButton.Enabled = ((bool)(resources.GetObject("_ScannerSrcCancelButton.Enabled")));
			this._ScannerSrcCancelButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("_ScannerSrcCancelButton.FlatStyle")));
			this._ScannerSrcCancelButton.Font = ((System.Drawing.Font)(resources.GetObject("_ScannerSrcCancelButton.Font")));
			this._ScannerSrcCancelButton.Image = ((System.Drawing.Image)(resources.GetObject("_ScannerSrcCancelButton.Image")));
			this._ScannerSrcCancelButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_ScannerSrcCancelButton.ImageAlign")));
			this._ScannerSrcCancelButton.ImageIndex = ((int)(resources.GetObject("_ScannerSrcCancelButton.ImageIndex")));
			this._ScannerSrcCancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_ScannerSrcCancelButton.ImeMode")));
			this._ScannerSrcCancelButton.Location = ((System.Drawing.Point)(resources.GetObject("_ScannerSrcCancelButton.Location")));
			this._ScannerSrcCancelButton.Name = "_ScannerSrcCancelButton";
			this._ScannerSrcCancelButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_ScannerSrcCancelButton.RightToLeft")));
			this._ScannerSrcCancelButton.Size = ((System.Drawing.Size)(resources.GetObject("_ScannerSrcCancelButton.Size")));
			this._ScannerSrcCancelButton.TabIndex = ((int)(resources.GetObject("_ScannerSrcCancelButton.TabIndex")));
			this._ScannerSrcCancelButton.Text = resources.GetString("_ScannerSrcCancelButton.Text");
			this._ScannerSrcCancelButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_ScannerSrcCancelButton.TextAlign")));
			this._ScannerSrcCancelButton.Visible = ((bool)(resources.GetObject("_ScannerSrcCancelButton.Visible")));
			this._ScannerSrcCancelButton.Click += new System.EventHandler(this._ScannerSrcCancelButton_Click);
			// 
			// _ScannerSrcGroupBox
			// 
			this._ScannerSrcGroupBox.AccessibleDescription = resources.GetString("_ScannerSrcGroupBox.AccessibleDescription");
			this._ScannerSrcGroupBox.AccessibleName = resources.GetString("_ScannerSrcGroupBox.AccessibleName");
			this._ScannerSrcGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_ScannerSrcGroupBox.Anchor")));
			this._ScannerSrcGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_ScannerSrcGroupBox.BackgroundImage")));
			this._ScannerSrcGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_ScannerSrcGroupBox.Dock")));
			this._ScannerSrcGroupBox.Enabled = ((bool)(resources.GetObject("_ScannerSrcGroupBox.Enabled")));
			this._ScannerSrcGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("_ScannerSrcGroupBox.Font")));
			this._ScannerSrcGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_ScannerSrcGroupBox.ImeMode")));
			this._ScannerSrcGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("_ScannerSrcGroupBox.Location")));
			this._ScannerSrcGroupBox.Name = "_ScannerSrcGroupBox";
			this._ScannerSrcGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_ScannerSrcGroupBox.RightToLeft")));
			this._ScannerSrcGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("_ScannerSrcGroupBox.Size")));
			this._ScannerSrcGroupBox.TabIndex = ((int)(resources.GetObject("_ScannerSrcGroupBox.TabIndex")));
			this._ScannerSrcGroupBox.TabStop = false;
			this._ScannerSrcGroupBox.Text = resources.GetString("_ScannerSrcGroupBox.Text");
			this._ScannerSrcGroupBox.Visible = ((bool)(resources.GetObject("_ScannerSrcGroupBox.Visible")));
			// 
			// ScannerSrcDialog
			// 
			this.AcceptButton = this._ScannerSrcSelectButton;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this._ScannerSrcCancelButton;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this._ScannerSrcCancelButton);
			this.Controls.Add(this._ScannerSrcSelectButton);
			this.Controls.Add(this.ScannerSrcListBox);
			this.Controls.Add(this._ScannerSrcGroupBox);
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
			this.Name = "ScannerSrcDialog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The click, enter, selection-change and select-button handlers share one rule: copy the
		/// selected item's ToString into the scan source, and keep the old value when nothing is
		/// selected.
		/// </summary>
		public void ScannerSrcListBox_Click(System.Object sender, EventArgs e)
		{
			if (this.ScannerSrcListBox.SelectedItem != null)
			{
				this._ScanSource = this.ScannerSrcListBox.SelectedItem.ToString();
			}
		}

		public void ScannerSrcListBox_DoubleClick(System.Object sender, EventArgs e)
		{
			if (this.ScannerSrcListBox.SelectedItem != null)
			{
				this._ScanSource = this.ScannerSrcListBox.SelectedItem.ToString();
				// Setting DialogResult on a modal form closes it, so a double-click both picks and
				// accepts.
				this.DialogResult=DialogResult.OK;
			}

		}

		/// <summary>
		/// Enter runs when the list box gets focus, so an item already selected is taken even if
		/// the user never clicks it.
		/// </summary>
		public void ScannerSrcListBox_Enter(System.Object sender, EventArgs e)
		{
			if (this.ScannerSrcListBox.SelectedItem != null)
			{
				this._ScanSource = this.ScannerSrcListBox.SelectedItem.ToString();
			}
		}

		/// <summary>
		/// Selection change covers keyboard moves, which raise no Click event.
		/// </summary>
		void ScannerSrcListBox_IndexChanged(System.Object sender, EventArgs e)
		{
			if (this.ScannerSrcListBox.SelectedItem != null)
			{
				this._ScanSource = this.ScannerSrcListBox.SelectedItem.ToString();
			}
		}

		void _ScannerSrcSelectButton_Click(System.Object sender, EventArgs e)
		{
			if (this.ScannerSrcListBox.SelectedItem != null)
			{
				// With nothing selected, the previous scan source is kept; the button's
				// DialogResult of OK then closes the dialog.
				this._ScanSource = this.ScannerSrcListBox.SelectedItem.ToString();
			}
		}

		/// <summary>
		/// Nothing is needed here: the button's DialogResult of Cancel closes the dialog, and the
		/// form's CancelButton makes Escape do the same.
		/// </summary>
		void _ScannerSrcCancelButton_Click(System.Object sender, EventArgs e)
		{
		}

		#region Get Set Functions

		/// <summary>
		/// Reads "" when no item was ever selected. A value set here before showing stays until a
		/// selection replaces it.
		/// </summary>
		public string GetScanSource
		{
			get
			{
				return _ScanSource;

			}
			set
			{
				_ScanSource = value;

			}

		}

		/// <summary>
		/// The setter replaces only the field. The Controls collection and AcceptButton keep the
		/// button created in InitializeComponent.
		/// </summary>
		public Button GetSetSelectButton
		{
			get
			{
				return _ScannerSrcSelectButton;

			}
			set
			{
				_ScannerSrcSelectButton = value;

			}

		}

		public Button GetSetCancelButton
		{
			get
			{
				return _ScannerSrcCancelButton;

			}
			set
			{
				_ScannerSrcCancelButton = value;

			}

		}
		#endregion

		#region ---------- data members ----------------------
		Button _ScannerSrcSelectButton;
		Button _ScannerSrcCancelButton;

		/// <summary>
		/// Public so callers can add the source names. Whatever each item's ToString returns
		/// becomes the scan source.
		/// </summary>
		public ListBox ScannerSrcListBox;
		GroupBox _ScannerSrcGroupBox;

		private string _ScanSource;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion
	}
}

namespace IXVEVO.CUE.Gallery.Utilities.Shell
{
	/// <summary>
	/// Static-only wrapper that turns an asset list into the path list the shared shell operations
	/// take; the private constructor prevents instances.
	/// </summary>
	public sealed class ShellFileOperations
	{
		public static bool Active
		{
			get
			{
				return IXVEVO.CUE.Utilities.Shell.ShellFileOperations.Active;
			}
		}

		private ShellFileOperations()
		{}

		/// <summary>
		/// The shorter overloads end here. They pass a null mapping array and false for
		/// wantNameMappings.
		/// </summary>
		public static bool CopyFiles(AssetList assetList, string directoryTargetName, bool confirm, bool renameOnCollision, bool wantNameMappings, ref Shell32.SHNAMEMAPPING [] nameMappings)
		{
			if (assetList == null || assetList.Count == 0)
			{
				// A null or empty list returns false without calling the shell.
				return false;
			}

			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < assetList.Count; i ++)
			{
				sb.Append(assetList[i].PathName);
				// Each path is followed by a null character, so two assets give "a.jpg\0b.jpg\0";
				// the shell takes several source files as one null-separated list.
				sb.Append("\0");
			}

			return IXVEVO.CUE.Utilities.Shell.ShellFileOperations.CopyFile(sb.ToString(), directoryTargetName, confirm, renameOnCollision, wantNameMappings, ref nameMappings);
		}

		public static bool CopyFiles(AssetList assetList, string directoryTargetName, bool confirm, bool renameOnCollision)
		{
			Shell32.SHNAMEMAPPING [] nameMappings = null;
			// The caller's confirm and renameOnCollision pass through, and no name mappings are
			// requested.
			return CopyFiles(assetList, directoryTargetName, confirm, renameOnCollision, false, ref nameMappings);
		}

		public static bool CopyFiles(AssetList assetList, string directoryTargetName, bool confirm)
		{
			Shell32.SHNAMEMAPPING [] nameMappings = null;
			// Collisions are not renamed when only confirm is given.
			return CopyFiles(assetList, directoryTargetName, confirm, false, false, ref nameMappings);
		}

		public static bool CopyFiles(AssetList assetList, string directoryTargetName)
		{
			Shell32.SHNAMEMAPPING [] nameMappings = null;
			// Defaults are: confirm with the user, no rename on collision, no name mappings.
			return CopyFiles(assetList, directoryTargetName, true, false, false, ref nameMappings);
		}

		/// <summary>
		/// A null or empty list returns false, as with copy. Paths are joined the same way before
		/// the move call.
		/// </summary>
		public static bool MoveFiles(AssetList assetList, string directoryTargetName, bool confirm)
		{
			if (assetList == null || assetList.Count == 0)
			{
				return false;
			}

			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < assetList.Count; i ++)
			{
				sb.Append(assetList[i].PathName);
				sb.Append("\0");
			}

			return IXVEVO.CUE.Utilities.Shell.ShellFileOperations.MoveFile(sb.ToString(), directoryTargetName, confirm);
		}

		public static bool MoveFiles(AssetList assetList, string directoryTargetName)
		{
			// Moves confirm with the user by default.
			return MoveFiles(assetList, directoryTargetName, true);
		}

		public static bool DeleteFileToRecycleBin(AssetList assetList, bool confirm)
		{
			if (assetList == null || assetList.Count == 0)
			{
				// Unlike copy and move, a null or empty list counts as success here, since there
				// is nothing to delete.
				return true;
			}

			// The joined string has the same layout as in the copy and move methods.
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < assetList.Count; i ++)
			{
				sb.Append(assetList[i].PathName);
				sb.Append("\0");
			}

			return IXVEVO.CUE.Utilities.Shell.ShellFileOperations.DeleteFileToRecycleBin(sb.ToString(), confirm);
		}
	}
}

namespace IXVEVO.CUE.Gallery.Utilities
{
	/// <summary>
	/// Print type names kept as constants so every caller compares against one spelling.
	/// </summary>
	public class WellKnownPrintTypes
	{
		/// <summary>
		/// Each constant's value matches its name, so comparisons against stored type strings use
		/// exactly these spellings.
		/// </summary>
		public const string IndexPrint = "IndexPrint";
		public const string PhotoPrint = "PhotoPrint";
		public const string QuickPrint = "QuickPrint";
		public const string VideoFramePrint = "VideoFramePrint";
		public const string VideoActionPrint = "VideoActionPrint";

		/// <summary>
		/// The private constructor keeps the class a holder of constants only.
		/// </summary>
		private WellKnownPrintTypes()
		{}
	}
}
