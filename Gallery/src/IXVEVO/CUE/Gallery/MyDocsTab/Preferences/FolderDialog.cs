/*
 * Shows a modal folder picker. The designer-built group box, buttons, label and text box are
 * created first, and the constructor then adds a DirectoryTreeView inside the group box and
 * listens for node selection. Each selection writes the node's converted path into the text box,
 * and getPath reads that text back, so the caller gets either the last selected folder or whatever
 * the user typed afterwards. The OK and Cancel buttons carry dialog results, so a modal display
 * closes on either click.
 */
using System ;
using System.Drawing ;
using System.ComponentModel ;
using System.Windows.Forms ;

namespace IXVEVO.CUE.Gallery.MyDocsTab.Preferences
{
    public class FolderDialog : System.Windows.Forms.Form
	{
        private System.Windows.Forms.GroupBox _GroupBox ;
        private System.Windows.Forms.Button _CancelButton ;
        private System.Windows.Forms.Button _OKButton ;
        private System.Windows.Forms.Label  _SelectFolderLabel ;
        private System.Windows.Forms.TextBox _SelectFolderTextBox;
		private System.ComponentModel.Container components = null;

        private DirectoryTreeView  _FolderView;
        private String _TreeStartPath;
        
		public FolderDialog(string title, string startPath, bool hideHiddenFolder)
		{
           
			// InitializeComponent must run first because the tree view placement below reads the
			// bounds of _GroupBox.
			InitializeComponent();
			this.AutoScale = false;
            _TreeStartPath = startPath;

			Text = title;
		
			this.CenterToParent();

			//Create DirectoryTreeView  object.
			_FolderView = new DirectoryTreeView(true, hideHiddenFolder);

			_FolderView.HotTracking = true;
			_FolderView.LabelEdit   = true;

			_FolderView.SetBounds(_GroupBox.Bounds.X, 
                                    _GroupBox.Bounds.Y + 15,
									_FolderView.Bounds.Width - 15, 
									_FolderView.Bounds.Height - 25);
			// Replaces the size passed to SetBounds with the group box size minus a margin; with
			// the designer's 272 by 176 box, the tree becomes 257 by 151.
			_FolderView.Size  = new Size(_GroupBox.Bounds.Width-15,
                                         _GroupBox.Bounds.Height-25);

            _GroupBox.Controls.Add(_FolderView);
		
			_FolderView.AfterSelect +=
                new TreeViewEventHandler(this.DirectoryTreeViewOnAfterSelect);

			this.Invalidate();
		}

		#region Windows Form Designer generated code


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        public String getPath()
		{
            return _SelectFolderTextBox.Text;
		}

        private void DirectoryTreeViewOnAfterSelect(object obj, TreeViewEventArgs tvea)
		{
			TreeNode nodeSelected = tvea.Node;
 
            _SelectFolderTextBox.Text  = _FolderView.strRootNodesFromLabelToRealPath(nodeSelected.FullPath); 

      	}

        
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FolderDialog));
            this._GroupBox = new System.Windows.Forms.GroupBox();
            this._CancelButton = new System.Windows.Forms.Button();
            this._OKButton = new System.Windows.Forms.Button();
            this._SelectFolderLabel = new System.Windows.Forms.Label();
            this._SelectFolderTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            
            // 
            // _GroupBox
            // 
            this._GroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this._GroupBox.Location = new System.Drawing.Point(8, 8);
            this._GroupBox.Name = "_GroupBox";
            this._GroupBox.Size = new System.Drawing.Size(272, 176);
            this._GroupBox.TabIndex = 1;
            this._GroupBox.TabStop = false;
            this._GroupBox.Text = resources.GetString("SelectFolder");
            // 
            // _CancelButton
            // 
            this._CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this._CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._CancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._CancelButton.Location = new System.Drawing.Point(177, 248);
            this._CancelButton.Name = "_CancelButton";
            this._CancelButton.TabIndex = 10;
            this._CancelButton.Text = resources.GetString("Cancel");
            // 
            // _OKButton
            // 
            this._OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._OKButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._OKButton.Location = new System.Drawing.Point(41, 248);
            this._OKButton.Name = "_OKButton";
            this._OKButton.TabIndex = 11;
            this._OKButton.Text = resources.GetString("OK");
            // 
            // _SelectFolderLabel
            // 
            this._SelectFolderLabel.Location = new System.Drawing.Point(8, 192);
            this._SelectFolderLabel.Name = "_SelectFolderLabel";
            this._SelectFolderLabel.Size = new System.Drawing.Size(272, 16);
            this._SelectFolderLabel.TabIndex = 12;
            this._SelectFolderLabel.Text = resources.GetString("CurrentFolder");
            this._SelectFolderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _SelectFolderTextBox
            // 
            this._SelectFolderTextBox.Location = new System.Drawing.Point(8, 216);
            this._SelectFolderTextBox.Name = "_SelectFolderTextBox";
            this._SelectFolderTextBox.Size = new System.Drawing.Size(280, 20);
            this._SelectFolderTextBox.TabIndex = 13;
            this._SelectFolderTextBox.Text = "";
            // 
            // FolderDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 280);
            this.Controls.Add(this._SelectFolderTextBox);
            this.Controls.Add(this._SelectFolderLabel);
            this.Controls.Add(this._CancelButton);
            this.Controls.Add(this._OKButton);
            this.Controls.Add(this._GroupBox);
            this.Name = "FolderDialog";
            this.Text = "";
            this.ResumeLayout(false);
        }
		#endregion
    }
}
