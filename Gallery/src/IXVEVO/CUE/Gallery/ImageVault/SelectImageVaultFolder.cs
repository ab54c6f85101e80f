/*
 * Shows a modal dialog where the user picks a folder for the image vault, then moves the vault
 * there. When the window handle is created, the dialog reads the current vault location, size and
 * free space, and places a directory tree inside the folders panel. Each tree selection writes the
 * real path into the text box and refreshes the free-space label. The OK handler chooses among
 * four cases: the old vault folder is missing, the path is unchanged, the target is on the same
 * drive (rename with MoveTo), or it is on another drive (check space, copy files with a progress
 * dialog, delete the old folder). TestNewVaultLocation turns a chosen folder into a free "Vault"
 * subfolder path.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Globalization;
using IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.CUE.Gallery.MyDocsTab;

namespace IXVEVO.CUE.Gallery.ImageVault {
    public class SelectImageVaultFolder : System.Windows.Forms.Form {
        /// <summary>
        /// Milliseconds passed to Thread.Sleep after a cross-drive copy, before the progress dialog
        /// is closed.
        /// </summary>
        const int _MoveProgressDelay = 2000;
        /// <summary>
        /// Passed as the second constructor argument of DirectoryTreeView.
        /// </summary>
        const bool _hideHiddenFolder = false;
        #region controls
        private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _Cancel;
        private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _OK;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label label1;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.TextBox _SelectedFolder;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label label2;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label label3;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label label4;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label label5;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label label9;
        private System.Windows.Forms.Label _CurrentImageVaultSize;
        private System.Windows.Forms.Label _RemainingDiskSpace;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _FoldersPanel;
        /// <summary>
        /// Set to the vault location in OnHandleCreated. VisibleChanged reads it to expand the
        /// tree, and it stays null if handle setup failed before that assignment.
        /// </summary>
        private string _TreeStartPath;
        private DirectoryTreeView _DirectoryTreeView;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Written when the dialog becomes visible, holding the folder text shown at that moment.
        /// </summary>
        String _PreviousTextBoxEntry;
        #endregion

		#region Form Code

        /// <summary>
        /// Sets the user interface characteristics that are common to all
        /// Gallery.
        /// </summary>
        private void StandardUISettings()
        {
            // This runs from OnHandleCreated, after InitializeComponent, so the skin colors
            // replace the designer's white BackColor.
            Color appBackColor;
            Color appForeColor;
            Skin.GetApplicationColors(out appBackColor, out appForeColor);
            this.BackColor = appBackColor;
            this.ForeColor = appForeColor;
            // Replaces the icon loaded from resources by InitializeComponent.
            this.Icon = Skin.GetIconByID("fw\\fw-IZShrek.ico");
		}

        /// <summary>
        /// Initialize the view once the handle has been created.
        /// </summary>
        /// <param name="e">HandleCreated system event</param>
        protected override void OnHandleCreated(EventArgs e)
        {
            // The base call runs first so the handle and the base handlers exist before the
            // controls are filled.
            base.OnHandleCreated(e); 

            // base.DesignMode helps us identify whether we're in design mode.
            if(!base.DesignMode)
            {
                // Skipped in the designer, where the skin and vault calls are not made.
                StandardUISettings();
                // The designer marks the box read-only. Making it editable lets the user type a
                // path, which _OK_Click reads as the new location.
                _SelectedFolder.ReadOnly = false;
                // Any failure in the vault calls skips every later step, including creating the
                // tree, and the empty catch hides the error.
                try
                {
                    _SelectedFolder.Text = ImageVault.VaultLocation;
                    _CurrentImageVaultSize.Text = ImageVault.Size().ToString();
                    _RemainingDiskSpace.Text = ImageVault.RemainingVaultDriveSpace().ToString();
                    this.AutoScale = false;

                    _TreeStartPath = ImageVault.VaultLocation;

                    // The tree is placed at the panel's top-left corner and sized to the panel as
                    // it is at this moment.
                    _DirectoryTreeView = new DirectoryTreeView(true, _hideHiddenFolder);
                    _DirectoryTreeView.CheckBoxes = false;
                    _DirectoryTreeView.HotTracking = true;
                    _DirectoryTreeView.LabelEdit = false;
                    _DirectoryTreeView.Location = new Point(0, 0); 
                    _DirectoryTreeView.Size = _FoldersPanel.Size;
                    _FoldersPanel.Controls.Add(_DirectoryTreeView);
                    // Wires tree selections to the text box and the free-space label.
                    _DirectoryTreeView.AfterSelect += new TreeViewEventHandler(DirectoryTreeViewOnAfterSelect);

                    this.Invalidate();
                }
                catch
                { 
                    ;
                }
            }
        }


        #endregion // Form Code

        /// <summary>
        /// Only builds the controls. Vault values and the tree are filled in later, in
        /// OnHandleCreated.
        /// </summary>
        public SelectImageVaultFolder(String startPath) {
            InitializeComponent(); 
        }

        private void DirectoryTreeViewOnAfterSelect(object obj, TreeViewEventArgs tvea) {
            TreeNode t = tvea.Node;
            // FullPath joins node labels, so the tree's own method maps it to a file system path.
            // SelectAll lets the user's next keystroke replace it.
            _SelectedFolder.Text = _DirectoryTreeView.strRootNodesFromLabelToRealPath(t.FullPath);
            _SelectedFolder.SelectAll();
            try {
                _RemainingDiskSpace.Text = ImageVault.RemainingDriveSpace(_SelectedFolder.Text).ToString();
            }
            catch {
                // Any failure to read the free space of the selected path shows "0" rather than an
                // error.
                _RemainingDiskSpace.Text = "0";
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing )
            {
				if (components != null) 
				{
					components.Dispose();
				}
            }
            base.Dispose( disposing );
        }

        #region Designer Code


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectImageVaultFolder));
            this._Cancel = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
            this._OK = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
            this.label1 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._SelectedFolder = new IXVEVO.CUE.Windows.Controls.LimitedL10N.TextBox();
            this.label2 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this.label3 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this.label4 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this.label5 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this.label9 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._CurrentImageVaultSize = new System.Windows.Forms.Label();
            this._RemainingDiskSpace = new System.Windows.Forms.Label();
            this._FoldersPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
            this.SuspendLayout();
            // 
            // _Cancel
            // 
            this._Cancel.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
            this._Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._Cancel.Font = ((System.Drawing.Font)(resources.GetObject("_Cancel.Font")));
            this._Cancel.Image = null;
            this._Cancel.Location = ((System.Drawing.Point)(resources.GetObject("_Cancel.Location")));
            this._Cancel.Name = "_Cancel";
            this._Cancel.Size = ((System.Drawing.Size)(resources.GetObject("_Cancel.Size")));
            this._Cancel.TabIndex = 1;
            this._Cancel.Text = resources.GetString("_Cancel.Text");
            this._Cancel.Click += new System.EventHandler(this._Cancel_Click);
            // 
            // _OK
            // 
            this._OK.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
            this._OK.Font = ((System.Drawing.Font)(resources.GetObject("_OK.Font")));
            this._OK.Image = null;
            this._OK.Location = ((System.Drawing.Point)(resources.GetObject("_OK.Location")));
            this._OK.Name = "_OK";
            this._OK.Size = ((System.Drawing.Size)(resources.GetObject("_OK.Size")));
            this._OK.TabIndex = 0;
            this._OK.Text = resources.GetString("_OK.Text");
            this._OK.Click += new System.EventHandler(this._OK_Click);
            // 
            // label1
            // 
            this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
            this.label1.Image = null;
            this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
            this.label1.Name = "label1";
            this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
            this.label1.TabIndex = 4;
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _SelectedFolder
            // 
            this._SelectedFolder.BackColor = System.Drawing.Color.White;
            this._SelectedFolder.Font = ((System.Drawing.Font)(resources.GetObject("_SelectedFolder.Font")));
            this._SelectedFolder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_SelectedFolder.ImeMode")));
            this._SelectedFolder.Location = ((System.Drawing.Point)(resources.GetObject("_SelectedFolder.Location")));
            this._SelectedFolder.MaxLength = 270;
            this._SelectedFolder.Name = "_SelectedFolder";
            this._SelectedFolder.ReadOnly = true;
            this._SelectedFolder.Size = ((System.Drawing.Size)(resources.GetObject("_SelectedFolder.Size")));
            this._SelectedFolder.TabIndex = 3;
            this._SelectedFolder.Text = resources.GetString("_SelectedFolder.Text");
            // 
            // label2
            // 
            this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
            this.label2.Image = null;
            this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
            this.label2.Name = "label2";
            this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
            this.label2.TabIndex = 6;
            this.label2.Text = resources.GetString("label2.Text");
            // 
            // label3
            // 
            this.label3.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
            this.label3.Image = null;
            this.label3.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
            this.label3.Name = "label3";
            this.label3.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
            this.label3.TabIndex = 7;
            this.label3.Text = resources.GetString("label3.Text");
            // 
            // label4
            // 
            this.label4.Font = ((System.Drawing.Font)(resources.GetObject("label4.Font")));
            this.label4.Image = null;
            this.label4.Location = ((System.Drawing.Point)(resources.GetObject("label4.Location")));
            this.label4.Name = "label4";
            this.label4.Size = ((System.Drawing.Size)(resources.GetObject("label4.Size")));
            this.label4.TabIndex = 10;
            this.label4.Text = resources.GetString("label4.Text");
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Font = ((System.Drawing.Font)(resources.GetObject("label5.Font")));
            this.label5.Image = null;
            this.label5.Location = ((System.Drawing.Point)(resources.GetObject("label5.Location")));
            this.label5.Name = "label5";
            this.label5.Size = ((System.Drawing.Size)(resources.GetObject("label5.Size")));
            this.label5.TabIndex = 11;
            this.label5.Text = resources.GetString("label5.Text");
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.Font = ((System.Drawing.Font)(resources.GetObject("label9.Font")));
            this.label9.Image = null;
            this.label9.Location = ((System.Drawing.Point)(resources.GetObject("label9.Location")));
            this.label9.Name = "label9";
            this.label9.Size = ((System.Drawing.Size)(resources.GetObject("label9.Size")));
            this.label9.TabIndex = 21;
            this.label9.Text = resources.GetString("label9.Text");
            // 
            // _CurrentImageVaultSize
            // 
            this._CurrentImageVaultSize.AccessibleDescription = resources.GetString("_CurrentImageVaultSize.AccessibleDescription");
            this._CurrentImageVaultSize.AccessibleName = resources.GetString("_CurrentImageVaultSize.AccessibleName");
            this._CurrentImageVaultSize.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("_CurrentImageVaultSize.Anchor"));
            this._CurrentImageVaultSize.AutoSize = ((bool)(resources.GetObject("_CurrentImageVaultSize.AutoSize")));
            this._CurrentImageVaultSize.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._CurrentImageVaultSize.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("_CurrentImageVaultSize.Dock"));
            this._CurrentImageVaultSize.Enabled = ((bool)(resources.GetObject("_CurrentImageVaultSize.Enabled")));
            this._CurrentImageVaultSize.Font = ((System.Drawing.Font)(resources.GetObject("_CurrentImageVaultSize.Font")));
            this._CurrentImageVaultSize.Image = ((System.Drawing.Image)(resources.GetObject("_CurrentImageVaultSize.Image")));
            this._CurrentImageVaultSize.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_CurrentImageVaultSize.ImageAlign")));
            this._CurrentImageVaultSize.ImageIndex = ((int)(resources.GetObject("_CurrentImageVaultSize.ImageIndex")));
            this._CurrentImageVaultSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_CurrentImageVaultSize.ImeMode")));
            this._CurrentImageVaultSize.Location = ((System.Drawing.Point)(resources.GetObject("_CurrentImageVaultSize.Location")));
            this._CurrentImageVaultSize.Name = "_CurrentImageVaultSize";
            this._CurrentImageVaultSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_CurrentImageVaultSize.RightToLeft")));
            this._CurrentImageVaultSize.Size = ((System.Drawing.Size)(resources.GetObject("_CurrentImageVaultSize.Size")));
            this._CurrentImageVaultSize.TabIndex = ((int)(resources.GetObject("_CurrentImageVaultSize.TabIndex")));
            this._CurrentImageVaultSize.Text = resources.GetString("_CurrentImageVaultSize.Text");
            this._CurrentImageVaultSize.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_CurrentImageVaultSize.TextAlign")));
            this._CurrentImageVaultSize.Visible = ((bool)(resources.GetObject("_CurrentImageVaultSize.Visible")));
            // 
            // _RemainingDiskSpace
            // 
            this._RemainingDiskSpace.AccessibleDescription = resources.GetString("_RemainingDiskSpace.AccessibleDescription");
            this._RemainingDiskSpace.AccessibleName = resources.GetString("_RemainingDiskSpace.AccessibleName");
            this._RemainingDiskSpace.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("_RemainingDiskSpace.Anchor"));
            this._RemainingDiskSpace.AutoSize = ((bool)(resources.GetObject("_RemainingDiskSpace.AutoSize")));
            this._RemainingDiskSpace.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._RemainingDiskSpace.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("_RemainingDiskSpace.Dock"));
            this._RemainingDiskSpace.Enabled = ((bool)(resources.GetObject("_RemainingDiskSpace.Enabled")));
            this._RemainingDiskSpace.Font = ((System.Drawing.Font)(resources.GetObject("_RemainingDiskSpace.Font")));
            this._RemainingDiskSpace.Image = ((System.Drawing.Image)(resources.GetObject("_RemainingDiskSpace.Image")));
            this._RemainingDiskSpace.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_RemainingDiskSpace.ImageAlign")));
            this._RemainingDiskSpace.ImageIndex = ((int)(resources.GetObject("_RemainingDiskSpace.ImageIndex")));
            this._RemainingDiskSpace.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_RemainingDiskSpace.ImeMode")));
            this._RemainingDiskSpace.Location = ((System.Drawing.Point)(resources.GetObject("_RemainingDiskSpace.Location")));
            this._RemainingDiskSpace.Name = "_RemainingDiskSpace";
            this._RemainingDiskSpace.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_RemainingDiskSpace.RightToLeft")));
            this._RemainingDiskSpace.Size = ((System.Drawing.Size)(resources.GetObject("_RemainingDiskSpace.Size")));
            this._RemainingDiskSpace.TabIndex = ((int)(resources.GetObject("_RemainingDiskSpace.TabIndex")));
            this._RemainingDiskSpace.Text = resources.GetString("_RemainingDiskSpace.Text");
            this._RemainingDiskSpace.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_RemainingDiskSpace.TextAlign")));
            this._RemainingDiskSpace.Visible = ((bool)(resources.GetObject("_RemainingDiskSpace.Visible")));
            // 
            // _FoldersPanel
            // 
            this._FoldersPanel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this._FoldersPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this._FoldersPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this._FoldersPanel.Font = ((System.Drawing.Font)(resources.GetObject("_FoldersPanel.Font")));
            this._FoldersPanel.Location = ((System.Drawing.Point)(resources.GetObject("_FoldersPanel.Location")));
            this._FoldersPanel.Name = "_FoldersPanel";
            this._FoldersPanel.Size = ((System.Drawing.Size)(resources.GetObject("_FoldersPanel.Size")));
            this._FoldersPanel.TabIndex = 2;
            // 
            // $this
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this._Cancel;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this._FoldersPanel);
            this.Controls.Add(this._RemainingDiskSpace);
            this.Controls.Add(this._CurrentImageVaultSize);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this._SelectedFolder);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._OK);
            this.Controls.Add(this._Cancel);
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
            this.Name = "SelectImageVaultFolder";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.ResumeLayout(false);
            ////////////////////////////
			// ADD EVENT HANDLERS 
			////////////////////////////
            this.VisibleChanged += new EventHandler(SelectImageVaultFolderDialog_VisibleChanged);
			this.ResumeLayout(false);
			 
		}
		#endregion
        
        /// <summary>
        /// Appends a "Vault" folder to the given path, without creating it. If that folder exists,
        /// it returns the first free name among "Vault(1)" through "Vault(1001)". If all of those
        /// exist, it shows a message and throws, and the callers' catch blocks handle that.
        /// </summary>
        private string TestNewVaultLocation(String newLocation)
        {
            String newVaultLocation = newLocation + Path.DirectorySeparatorChar + "Vault";
            // Collapses doubled separators, so a drive root works too: "D:\" becomes "D:\\Vault"
            // and then "D:\Vault".
            newVaultLocation = newVaultLocation.Replace(Path.DirectorySeparatorChar.ToString() + Path.DirectorySeparatorChar.ToString(), Path.DirectorySeparatorChar.ToString());
            String numberedVaultLocation;
            if (Directory.Exists(newVaultLocation))
            {
                // i is raised before each test and the loop runs while i <= 1000, so numbers 1 to
                // 1001 are tried.
                int i = 0;
                do
                {
                    i++;
                    numberedVaultLocation = newVaultLocation + "(" + i + ")";
                    if (!Directory.Exists(numberedVaultLocation))
                    {
                        newLocation = numberedVaultLocation;
                        return newLocation;
                    }
                } 
                while (i <= 1000);
                // If the resource lookup or the message box throws, e stays null, and an exception
                // with an empty message is thrown instead.
                Exception e = null;
                try
                {
                    Resources resources = ImageVaultResourcesFactory.Resources;
                    String sCaption = resources.StringResourceManager.GetString(Resources.HPImageZoneTitle);
                    String sErrorMessage = resources.StringResourceManager.GetString(Resources.SelectAnotherDirectory);
                    MessageDialog.Show(sErrorMessage, sCaption, MessageBoxButtons.OK);
                    e = new Exception(sErrorMessage);
                }
                catch { ;}
                if (e == null)
                    e = new Exception("");
                throw (e);
            }
            else
            {
                newLocation = newVaultLocation;
            }
            return newLocation;
        }

        #region event handlers

        /// <summary>
        /// Branch order matters. A missing old vault is handled first, then an unchanged path, then
        /// same-drive versus cross-drive moves. The vault preferences file is updated only after
        /// the folder exists at its new place.
        /// </summary>
        private void _OK_Click(object sender, System.EventArgs e)
        {
            Resources vaultResources = ImageVaultResourcesFactory.Resources;
            String sCaption = vaultResources.StringResourceManager.GetString(Resources.HPImageZoneTitle);
            String oldVaultLocation = ImageVault.VaultLocation;
            String newVaultLocation = _SelectedFolder.Text;
            // An empty entry restores the current location and leaves the dialog open.
            if (String.Empty == newVaultLocation)
            {
                _SelectedFolder.Text = ImageVault.VaultLocation;
                _SelectedFolder.SelectAll();
                String sErrorMessage = vaultResources.StringResourceManager.GetString(Resources.SelectAnotherDirectory);
                MessageDialog.Show(sErrorMessage, sCaption, MessageBoxButtons.OK);
                return;
            }
            // Path comparison is case-insensitive
            string oldLocationLower = oldVaultLocation.ToLower(CultureInfo.InvariantCulture);
            string newLocationLower = newVaultLocation.ToLower(CultureInfo.InvariantCulture);
            // With no old vault folder there is nothing to move, so the vault is simply recorded
            // and created at the new path.
            if (!Directory.Exists(oldVaultLocation))
            {
                try
                {
                    // An existing folder is never used directly; a fresh "Vault" subfolder name is
                    // derived inside it.
                    if (Directory.Exists(newVaultLocation))
                    {
                        // try to be sure the folder we're selectiong isn't a bogus
                        // Vault directory, as in the user clicked on the My Pictures
                        // Vault subdirectory by mistake as this will be flagged as
                        // a reserved error w/ FileNotFoundExceptions which cause an
                        // error w/ ImageVaultCore
                        newVaultLocation = TestNewVaultLocation(newVaultLocation);
                        ImageVault.UpdateVaultPrefsFile(newVaultLocation);
                    }
                    else
                    {
                        // DirectoryInfo resolves a relative entry against the current directory. A
                        // path already ending in "Vault" is kept as is, while "D:\Pics" becomes
                        // "D:\Pics\Vault" or a numbered variant.
                        DirectoryInfo dInfo = new DirectoryInfo(newVaultLocation);
                        newVaultLocation = dInfo.FullName;		// Get the full path in case they supplied just a .
                        if (!newVaultLocation.EndsWith("Vault"))
                        {
                            newVaultLocation = TestNewVaultLocation(newVaultLocation);
                            ImageVault.UpdateVaultPrefsFile(newVaultLocation);
                        }
                        else
                        {
                            ImageVault.UpdateVaultPrefsFile(newVaultLocation);
                        }
                    }
                    // Create runs only after the preferences file names the new location.
                    ImageVault.Create();
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                }
                catch
                {
                    // On failure, the old location is put back in the box and its folder
                    // recreated. Errors during this recovery are swallowed, and the dialog stays
                    // open.
                    try
                    {
                        String sErrorMessage = vaultResources.StringResourceManager.GetString(Resources.SelectAnotherDirectory);
                        MessageDialog.Show(sErrorMessage, sCaption, MessageBoxButtons.OK);
                        _SelectedFolder.Text = oldVaultLocation;
                        Directory.CreateDirectory(oldVaultLocation);
                    }
                    catch { ;}
                }
                return;
            }
            else if (String.Compare(oldLocationLower, newLocationLower) == 0)
            {
                String sMovingNotifyMessage = vaultResources.StringResourceManager.GetString(Resources.KeepingSameVaultLocation);
                MessageDialog.Show(sMovingNotifyMessage, sCaption, MessageBoxButtons.OK);
            }
            else
            {
                String oldDrive, newDrive;
                DirectoryInfo folder;
                try
                {
                    // GetDirectoryRoot gives the drive root, for example "d:\" from the lowercased
                    // path. An ArgumentException (an empty or malformed path) gets the
                    // select-another-folder message, and any other error gets the move-error
                    // message. Both keep the dialog open.
                    newDrive = Directory.GetDirectoryRoot(newLocationLower);
                    oldDrive = Directory.GetDirectoryRoot(oldLocationLower);
                    folder = new DirectoryInfo(oldVaultLocation);
                }
                catch (ArgumentException)
                {
                    String sErrorMessage = vaultResources.StringResourceManager.GetString(Resources.SelectAnotherDirectory);
                    MessageDialog.Show(sErrorMessage, sCaption, MessageBoxButtons.OK);
                    _SelectedFolder.Text = oldVaultLocation;
                    return;
                }
                catch
                {
                    String sErrorMessage = vaultResources.StringResourceManager.GetString(Resources.ErrorMovingToNewVaultLocation);
                    MessageDialog.Show(sErrorMessage, sCaption, MessageBoxButtons.OK);
                    _SelectedFolder.Text = oldVaultLocation;
                    return;
                }
                // Matching roots mean the vault can be renamed in place instead of copied.
                if (String.Compare(oldDrive, newDrive) == 0)
                {
                    try
                    {
                        newVaultLocation = TestNewVaultLocation(newVaultLocation);
                        // Creating and then deleting the target leaves any missing parent folders
                        // in place. MoveTo needs the parent to exist and the target itself to be
                        // absent.
                        if (!Directory.Exists(newVaultLocation))
                        {	// Need to create it in order to .MoveTo it.
                            // the newVaultLocation won't exist in the same drive
                            Directory.CreateDirectory(newVaultLocation);
                            Directory.Delete(newVaultLocation);
                        }
                        // The preferences file is updated only if the move succeeded, so a failed
                        // move leaves the recorded location unchanged.
                        folder.MoveTo(newVaultLocation);
                        ImageVault.UpdateVaultPrefsFile(newVaultLocation);
                        String sMoveDoneMsg = vaultResources.StringResourceManager.GetString(Resources.MoveDone);
                        MessageDialog.Show(sMoveDoneMsg, sCaption, MessageBoxButtons.OK);
                    }
                    catch
                    {
                        try
                        {
                            String sErrorMessage = vaultResources.StringResourceManager.GetString(Resources.ErrorMovingToNewVaultLocation);
                            MessageDialog.Show(sErrorMessage, sCaption, MessageBoxButtons.OK);
                        }
                        catch { ;}
                    }
                }
                else
                {
                    long neededSpace, availableSpace;
                    try
                    {
                        // The numbered-name check runs before the space check, so free space is
                        // measured against the path that will really be used.
                        newVaultLocation = TestNewVaultLocation(newVaultLocation);
                        // make sure there is enough room on the destination drive
                        neededSpace = ImageVault.Size(ImageVault.SizeUnitTypes.InBytes) + 1000000; // adding 1MB, because it's not fair for us to sqeeze a user that much
                        // Example: a vault of 250,000,000 bytes needs 251,000,000. If the target
                        // drive reports less, the space dialog and the error are shown and the
                        // dialog stays open.
                        availableSpace = ImageVault.RemainingDriveSpaceInBytes(newVaultLocation);
                        if (neededSpace > availableSpace)
                        {
                            // insufficient harddisk space
                            InsufficientHardDiskSpace hdFullDlg = new InsufficientHardDiskSpace();
                            hdFullDlg.ShowDialog();
                            String sErrorMessage = vaultResources.StringResourceManager.GetString(Resources.ErrorMovingToNewVaultLocation);
                            MessageDialog.Show(sErrorMessage, sCaption, MessageBoxButtons.OK); 
                            return;
                        }
                        // The target folder must exist before files are copied into it one by one.
                        Directory.CreateDirectory(newVaultLocation);
                    }
                    catch
                    {
                        try
                        {
                            String sErrorMessage = vaultResources.StringResourceManager.GetString(Resources.ErrorMovingToNewVaultLocation);
                            MessageDialog.Show(sErrorMessage, sCaption, MessageBoxButtons.OK);
                        }
                        catch { ;}
                        return;
                    }
                    // This next bit copies the Vault contents to the new location and
                    // deletes the old folder.  Pretty simple, since there are no nested
                    // directories and the resources for copying are readily available.
                    FileInfo[] fileInfos = folder.GetFiles();
                    Cursor theCursor = Cursor.Current;
                    ProgressDialog moveProgress = new ProgressDialog();
                    int percentagePhotosMoved = 0;
                    try
                    {
                        theCursor = this.Cursor;
                        Cursor.Current = Cursors.WaitCursor;
                        moveProgress.StartPosition = FormStartPosition.CenterScreen;
                        moveProgress.Show();
                        // Files are copied on the UI thread, so the cursor and progress dialog are
                        // handled by hand around the loop.
                        for (int loop = 0; loop < fileInfos.Length; ++loop)
                        {
                            moveProgress.BringToFront();
                            // The percentage is set before each file is copied. With 4 files the
                            // bar reads 25, 50, 75 and 100.
                            percentagePhotosMoved = (int)(100.0 * (double)(loop + 1) / (double)(fileInfos.Length));
                            moveProgress.ProgressBar.Current = percentagePhotosMoved;
                            // DoEvents lets the progress dialog repaint between copies, because
                            // this loop blocks the message loop.
                            Application.DoEvents();
                            ImageVault.UsefulCopy(fileInfos[loop].FullName, newVaultLocation + Path.DirectorySeparatorChar + fileInfos[loop].Name);
                        }
                        
                        
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.WriteLine("ImageVault Move failed: " + ex.Message);
                        this.Cursor = theCursor;
                        // keep the old vault when the copy did not complete
                        moveProgress.Close();
                        String sErrorMessage = vaultResources.StringResourceManager.GetString(Resources.ErrorMovingToNewVaultLocation);
                        MessageDialog.Show(sErrorMessage, sCaption, MessageBoxButtons.OK);
                        return;
                    }
                    // The dialog closes first while the progress dialog stays on screen at 100
                    // percent for the sleep delay.
                    Close();
                    this.DialogResult = DialogResult.Abort;	// They want to move, so the main window needs to refresh.
                    this.Cursor = theCursor;
                    Thread.Sleep(_MoveProgressDelay);
                    moveProgress.Close();
                    // The new location is recorded only after every file has been copied.
                    ImageVault.UpdateVaultPrefsFile(newVaultLocation);
                    try
                    {
                        // A failed delete is only traced, so the old files can remain on disk even
                        // though the vault now points to the new folder.
                        Directory.Delete(oldVaultLocation, true);
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.WriteLine("ImageVault old folder delete failed: " + ex.Message);
                    }
                    String sMoveDoneMsg = vaultResources.StringResourceManager.GetString(Resources.MoveDone);
                    MessageDialog.Show(sMoveDoneMsg, sCaption, MessageBoxButtons.OK);
                }
            }
            // Reached after the unchanged-path notice and after both move branches finish without
            // an early return.
            DialogResult = DialogResult.OK;
            Close();	// Close the dialog
        }

        private void _Cancel_Click(object sender, System.EventArgs e)
        {
            // Also set by the designer through the button's DialogResult and the form's
            // CancelButton, so Escape ends the dialog the same way.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void SelectImageVaultFolderDialog_VisibleChanged(object sender, EventArgs e) {
            // VisibleChanged fires on both show and hide. Only when the dialog is shown and the
            // tree can expand the start path is the text box reset to that path.
            if(Visible && (_TreeStartPath != "") && (_TreeStartPath != null) && (_DirectoryTreeView.ExpandPath(_TreeStartPath, true) != null))
            {
                _SelectedFolder.Text = _TreeStartPath;
                _PreviousTextBoxEntry = _SelectedFolder.Text;
            }
        }



        #endregion event handlers
    }
}
