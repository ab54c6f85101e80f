/*
 * Builds a 170 by 188 pixel document thumbnail tile. A white base panel holds a LEAD picture box
 * inside a border panel, plus a checkbox label, a caption text box, a menu label, a multi-page
 * panel and a hidden title label. Image passes straight through to the picture box, Label keeps
 * the full path in the picture box's Tag, and MultiPageDoc shows or hides the multi-page panel.
 * The menu handlers raise MenuSelection with a string ID naming the chosen command.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using LEAD.Windows.Forms;
using IXVEVO.CUE.Imaging;


using IXVEVO.CUE.Windows.Controls.LimitedL10N;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Summary description for HPPictureBox.
	/// </summary>
	public class HPPictureBox : System.Windows.Forms.UserControl
	{
		private MenuSelectionEventHandler menuSelection;
		public bool isItCached;
		public bool TxtChanged;
		public bool Checked;
		private bool _multiPageDoc = false;
		/// <summary>
		/// Used as the size of both the control and its base panel; InitializeComponent derives the
		/// multi-page panel size from it: 170 - 45 = 125 wide by 188 - 40 = 148 high.
		/// </summary>
		private int _height = 188;
		private int _width = 170;
		private int _multiPanelHeight;
		private int _multiPanelWidth;



		private OVContextMenu _ContextMenu;

		/// <summary>
		/// Explicit accessors over the private menuSelection delegate, which each menu handler
		/// checks for null before raising.
		/// </summary>
		public event MenuSelectionEventHandler MenuSelection
		{
			add
			{
				menuSelection += value;
			}
			remove
			{
				menuSelection -= value;
			}
		}
		public IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _picBoxBasePanel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _picBoxText;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _multiPagePanel;
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public LEAD.Windows.Forms.PictureBox _pictureBox;
		public IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _borderPanel;
		public IXVEVO.CUE.Windows.Controls.LimitedL10N.TextBox tbox;
		public IXVEVO.CUE.Windows.Controls.LimitedL10N.Label checkboxLabel;
		public IXVEVO.CUE.Windows.Controls.LimitedL10N.Label menuLabel;


		public HPPictureBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Replaces the FixedSingle border that InitializeComponent sets, so the picture box
			// draws no border of its own.
			_pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HPPictureBox));
			this._multiPanelHeight = this._height - 40;
			this._multiPanelWidth = this._width - 45;
			this.isItCached = false;
			this._picBoxBasePanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._borderPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._pictureBox = new LEAD.Windows.Forms.PictureBox();
			this._multiPagePanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this.checkboxLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this.menuLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this.tbox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.TextBox();
			this._picBoxText = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._picBoxBasePanel.SuspendLayout();
			this.Checked = false;
			this.TxtChanged = false;
			this.SuspendLayout();
			// 
			// _borderPanel
			// 
			this._borderPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._borderPanel.TabStop = false;
			this._borderPanel.Visible = true;
			this._borderPanel.BorderStyle = BorderStyle.None;
			this._borderPanel.Controls.Add(this._pictureBox);
			// 
			// _picBoxBasePanel
			// 
			this._picBoxBasePanel.AccessibleDescription = resources.GetString("_picBoxBasePanel.AccessibleDescription");
			this._picBoxBasePanel.AccessibleName = resources.GetString("_picBoxBasePanel.AccessibleName");
			this._picBoxBasePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_picBoxBasePanel.Anchor")));
			this._picBoxBasePanel.AutoScroll = ((bool)(resources.GetObject("_picBoxBasePanel.AutoScroll")));
			this._picBoxBasePanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("_picBoxBasePanel.AutoScrollMargin")));
			this._picBoxBasePanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("_picBoxBasePanel.AutoScrollMinSize")));
			this._picBoxBasePanel.BackColor = System.Drawing.Color.White;
			this._picBoxBasePanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_picBoxBasePanel.BackgroundImage")));
			this._picBoxBasePanel.Controls.Add(this._borderPanel);
			this._picBoxBasePanel.Controls.Add(this.checkboxLabel);
			this._picBoxBasePanel.Controls.Add(this.tbox);
			this._picBoxBasePanel.Controls.Add(this.menuLabel);
			this._picBoxBasePanel.Controls.Add(this._multiPagePanel);
			this._picBoxBasePanel.Controls.Add(this._picBoxText);
			this._picBoxBasePanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_picBoxBasePanel.Dock")));
			this._picBoxBasePanel.Enabled = ((bool)(resources.GetObject("_picBoxBasePanel.Enabled")));
			this._picBoxBasePanel.Font = ((System.Drawing.Font)(resources.GetObject("_picBoxBasePanel.Font")));
			this._picBoxBasePanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_picBoxBasePanel.ImeMode")));
			this._picBoxBasePanel.Location = ((System.Drawing.Point)(resources.GetObject("_picBoxBasePanel.Location")));
			this._picBoxBasePanel.Name = "_picBoxBasePanel";
			this._picBoxBasePanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_picBoxBasePanel.RightToLeft")));
			this._picBoxBasePanel.Size = new System.Drawing.Size(this._width, this._height);
			this._picBoxBasePanel.TabIndex = ((int)(resources.GetObject("_picBoxBasePanel.TabIndex")));
			this._picBoxBasePanel.Text = resources.GetString("_picBoxBasePanel.Text");
			this._picBoxBasePanel.Visible = ((bool)(resources.GetObject("_picBoxBasePanel.Visible")));
			// 
			// _pictureBox
			// 
			this._pictureBox.AccessibleDescription = resources.GetString("_pictureBox.AccessibleDescription");
			this._pictureBox.AccessibleName = resources.GetString("_pictureBox.AccessibleName");
			this._pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_pictureBox.Anchor")));
			this._pictureBox.AutoRepaint = true;
			this._pictureBox.AutoResetRectangles = true;
			this._pictureBox.AutoResetScrollPosition = true;
			this._pictureBox.AutoResetZoom = true;
			this._pictureBox.AutoScroll = ((bool)(resources.GetObject("_pictureBox.AutoScroll")));
			this._pictureBox.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("_pictureBox.AutoScrollMargin")));
			this._pictureBox.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("_pictureBox.AutoScrollMinSize")));
			this._pictureBox.BackColor = SystemColors.Window;
			this._pictureBox.BackErase = true;
			this._pictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_pictureBox.BackgroundImage")));
			this._pictureBox.BorderBottom = 0;
			this._pictureBox.BorderLeft = 0;
			this._pictureBox.BorderRight = 0;
			this._pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._pictureBox.BorderTop = 0;
			this._pictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_pictureBox.Dock")));
			this._pictureBox.DoubleBuffer = true;
			this._pictureBox.Enabled = ((bool)(resources.GetObject("_pictureBox.Enabled")));
			this._pictureBox.Font = ((System.Drawing.Font)(resources.GetObject("_pictureBox.Font")));
			this._pictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_pictureBox.ImeMode")));
			this._pictureBox.LEADImage = null;
			this._pictureBox.LeftButtonInteractiveMode = LEAD.Windows.Forms.PictureBox.InteractiveMode.Pan;
			this._pictureBox.Name = "_pictureBox";
			this._pictureBox.RightButtonInteractiveMode = LEAD.Windows.Forms.PictureBox.InteractiveMode.None;
			this._pictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_pictureBox.RightToLeft")));
			this._pictureBox.SizeMode = LEAD.Windows.Forms.PictureBox.PictureBoxSizeMode.BestFit;
			this._pictureBox.SourceRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this._pictureBox.SystemImage = null;
			this._pictureBox.TabIndex = ((int)(resources.GetObject("_pictureBox.TabIndex")));
			this._pictureBox.Text = resources.GetString("_pictureBox.Text");
			this._pictureBox.Visible = ((bool)(resources.GetObject("_pictureBox.Visible")));
			this._pictureBox.Zoom = 1;
			// 
			// _multiPagePanel
			// 
			this._multiPagePanel.AccessibleDescription = resources.GetString("_multiPagePanel.AccessibleDescription");
			this._multiPagePanel.AccessibleName = resources.GetString("_multiPagePanel.AccessibleName");
			this._multiPagePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_multiPagePanel.Anchor")));
			this._multiPagePanel.AutoScroll = ((bool)(resources.GetObject("_multiPagePanel.AutoScroll")));
			this._multiPagePanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("_multiPagePanel.AutoScrollMargin")));
			this._multiPagePanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("_multiPagePanel.AutoScrollMinSize")));
			this._multiPagePanel.BackColor = SystemColors.Window;
			this._multiPagePanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_multiPagePanel.BackgroundImage")));
			this._multiPagePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._multiPagePanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_multiPagePanel.Dock")));
			this._multiPagePanel.Enabled = ((bool)(resources.GetObject("_multiPagePanel.Enabled")));
			this._multiPagePanel.Font = ((System.Drawing.Font)(resources.GetObject("_multiPagePanel.Font")));
			this._multiPagePanel.ForeColor = SystemColors.Desktop;
			this._multiPagePanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_multiPagePanel.ImeMode")));
			this._multiPagePanel.Location = ((System.Drawing.Point)(resources.GetObject("_multiPagePanel.Location")));
			this._multiPagePanel.Name = "_multiPagePanel";
			this._multiPagePanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_multiPagePanel.RightToLeft")));
			this._multiPagePanel.Size = ((System.Drawing.Size)(resources.GetObject("_multiPagePanel.Size")));
			this._multiPagePanel.Size = new System.Drawing.Size(this._multiPanelWidth,this._multiPanelHeight);
			this._multiPagePanel.TabIndex = ((int)(resources.GetObject("_multiPagePanel.TabIndex")));
			this._multiPagePanel.Text = resources.GetString("_multiPagePanel.Text");
			this._multiPagePanel.Visible = ((bool)(resources.GetObject("_multiPagePanel.Visible")));
			// 
			// _picBoxText
			// 
			this._picBoxText.AccessibleDescription = resources.GetString("_picBoxText.AccessibleDescription");
			this._picBoxText.AccessibleName = resources.GetString("_picBoxText.AccessibleName");
			this._picBoxText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_picBoxText.Anchor")));
			this._picBoxText.AutoSize = ((bool)(resources.GetObject("_picBoxText.AutoSize")));
			this._picBoxText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_picBoxText.Dock")));
			this._picBoxText.Enabled = ((bool)(resources.GetObject("_picBoxText.Enabled")));
			this._picBoxText.Font = ((System.Drawing.Font)(resources.GetObject("_picBoxText.Font")));
			this._picBoxText.Image = ((System.Drawing.Image)(resources.GetObject("_picBoxText.Image")));
			this._picBoxText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_picBoxText.ImageAlign")));
			this._picBoxText.ImageIndex = ((int)(resources.GetObject("_picBoxText.ImageIndex")));
			this._picBoxText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_picBoxText.ImeMode")));
			this._picBoxText.Name = "_picBoxText";
			this._picBoxText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_picBoxText.RightToLeft")));
			this._picBoxText.TabIndex = ((int)(resources.GetObject("_picBoxText.TabIndex")));
			this._picBoxText.Text = resources.GetString("_picBoxText.Text");
			this._picBoxText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_picBoxText.TextAlign")));
			this._picBoxText.Visible = ((bool)(resources.GetObject("_picBoxText.Visible")));
			// Hide title..
			_picBoxText.Visible = false;
			//
			// checkbox Label
			//
			this.checkboxLabel.TabStop = false;
			this.checkboxLabel.ImageAlign = ContentAlignment.TopLeft;
			this.checkboxLabel.Text = String.Empty;
			this.checkboxLabel.BackColor = Color.White;
			this.checkboxLabel.Visible = true;
			//
			// menu Label
			//
			this.menuLabel.TabStop = false;
			this.menuLabel.ImageAlign = ContentAlignment.TopLeft;
			this.menuLabel.Text = String.Empty;
			this.menuLabel.BackColor = Color.White;

			// 
			// _textBox
			//
			this.tbox.TabStop = false;
			this.tbox.TextAlign = HorizontalAlignment.Center;
			this.tbox.Font = new Font("Arial",10, FontStyle.Regular , GraphicsUnit.Pixel,System.Byte.MinValue);
			this.tbox.BorderStyle =BorderStyle.None;
			this.tbox.BackColor = Color.White;
			this.tbox.AutoSize = false;

			// 
			// HPPictureBox
			//
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this._picBoxBasePanel);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Name = "HPPictureBox";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = new System.Drawing.Size(this._width, this._height);
			this._picBoxBasePanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public LEAD.Drawing.Image Image
		{
			get
			{
				return this._pictureBox.LEADImage;
			}
			set
			{
				this._pictureBox.LEADImage = value;
			}
		}

		/// <summary>
		/// Stores the full path in the picture box's Tag and shows only the file name:
		/// "C:\Docs\scan.tif" becomes "scan.tif" in the title label, which InitializeComponent
		/// hides.
		/// </summary>
		public string Label
		{
			get
			{
				return (string)this._pictureBox.Tag;
			}
			set
			{
				this._pictureBox.Tag = value;
					
				string fileName = Path.GetFileName(value);
				this._picBoxText.Text = fileName;
			}
		}

		public bool MultiPageDoc
		{
			get
			{
				return this._multiPageDoc;
			}
			set
			{
		 
				this._multiPageDoc = value;
				// Moves the picture box one pixel left when shown and one pixel right when hidden,
				// on every set rather than only on a change: setting true twice moves it two
				// pixels left.
				if(this._multiPageDoc == true)
				{
					this._multiPagePanel.Show();
					this._pictureBox.Left = this._pictureBox.Left - 1;

				}
				else
				{
					this._multiPagePanel.Hide();
					this._pictureBox.Left = this._pictureBox.Left + 1;
				   
				}
			}
		}


		/// <summary>
		/// Attaches the menu to the picture box only; a later call replaces the earlier menu.
		/// </summary>
		public void AddContextMenu(OVContextMenu menu)
		{
			_ContextMenu = menu;
			_pictureBox.ContextMenu = _ContextMenu;
		}

	
		/// <summary>
		/// Each handler sends a new MenuSelectionEventArgs whose menuID names the command, and
		/// passes on the original sender rather than this control.
		/// </summary>
		private void OnViewPageMenuClick(object sender, System.EventArgs e)
		{
			if(menuSelection != null)
			{
				MenuSelectionEventArgs msca = new MenuSelectionEventArgs();
				msca.menuID = "ViewPage";
				menuSelection(sender, msca);
			}
		}

		private void OnDeleteMenuClick(object sender, System.EventArgs e)
		{
			if(menuSelection != null)
			{
				MenuSelectionEventArgs msca = new MenuSelectionEventArgs();
				msca.menuID = "Delete";
				menuSelection(sender, msca);
			}
		}

		private void OnRenameMenuClick(object sender, System.EventArgs e)
		{
			if(menuSelection != null)
			{
				MenuSelectionEventArgs msca = new MenuSelectionEventArgs();
				msca.menuID = "Rename";
				menuSelection(sender, msca);
			}
		}

		private void OnPropertiesMenuClick(object sender, System.EventArgs e)
		{
			if(menuSelection != null)
			{
				MenuSelectionEventArgs msca = new MenuSelectionEventArgs();
				msca.menuID = "Properties";
				menuSelection(sender, msca);
			}
		}
	}

	public class MenuSelectionEventArgs : EventArgs
	{
		/// <summary>
		/// HPPictureBox sets this to "ViewPage", "Delete", "Rename" or "Properties".
		/// </summary>
		public string menuID;
		public MenuSelectionEventArgs(){}
		 
	}

}
