/*
 * Builds a collapsible Send To menu and forwards its clicks to events. InitializeComponent docks a
 * header panel at the top and fills the rest with an item panel. The constructor then caches the
 * item panel's height and applies skin colors and images. The Fax and Programs buttons and the two
 * Email context-menu items each raise their own event, and nothing is sent here. The view/hide
 * button calls SetMenuState, which updates _MenuStateOpen, raises MenuSizeChanged with the height
 * to take, then shows or hides the item panel and swaps the button image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using MenuItem = System.Windows.Forms.MenuItem;


namespace IXVEVO.CUE.Gallery.MyDocsTab
{
	/// <summary>
	/// Collapsible "Send To" menu: a header with a view/hide button over a panel of Email, Fax and
	/// Programs items. It raises events and does the sending itself for none of them.
	/// </summary>
	public class SendToControl: IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl
	{
        #region Events

        #region Event Delegates

        /// <summary>
        /// Raised by the "Send as Original" item of the Email label's context menu, with that
        /// MenuItem as sender; the label itself has no Click handler.
        /// </summary>
        public event EmailOrigEventHandler ClickEmailOrig;
        public delegate void EmailOrigEventHandler(object sender, EventArgs e);

        public event EmailAsPdfEventHandler ClickEmailAsPdf;
        public delegate void EmailAsPdfEventHandler(object sender, EventArgs e);

        public event FaxEventHandler ClickFax;

        public delegate void FaxEventHandler(object sender, EventArgs e);

        public event ProgramsEventHandler ClickPrograms;
        public delegate void ProgramsEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Unlike the click events, this one passes the control itself as sender.
        /// </summary>
        public event MenuSizeChangedHandler MenuSizeChanged;
		public delegate void MenuSizeChangedHandler(object sender, MenuSizeChangedEventArgs e);

        #endregion

        #region MenuSizeChangedEventArgs
		/// <summary>
		/// NewSize is the height the control should take: the header alone when collapsed, header
		/// plus item panel when open.
		/// </summary>
		public class MenuSizeChangedEventArgs : EventArgs
		{
			/// <summary>
			/// A pixel height, for example 23 collapsed or 86 open with the designer layout.
			/// </summary>
			public int	NewSize;
		}
        #endregion

        #endregion
        #region Member variables

        MyDocsResources.Resources _MyDocsRes;

        private IXVEVO.CUE.Windows.Controls.OneVoice.WhiteToolbarButton _FaxButton;
        private IXVEVO.CUE.Windows.Controls.OneVoice.WhiteToolbarButton _ProgramsButton;
        private IXVEVO.CUE.Windows.Controls.OneVoice.WhiteMenuLabel _EmailLabel;
        private IXVEVO.CUE.Windows.Controls.OneVoice.OVContextMenu _EmailContextMenu;
        private MenuItem _EmailOriginalMenu;
        private MenuItem _EmailPDFMenu;

        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _HeaderPanel;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _HeaderPanelLabel;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _ItemPanel;

        private IXVEVO.CUE.Windows.Controls.OneVoice.DarkGrayToolbarButton _ViewHideButton;

        /// <summary>
        /// SetMenuState adds this cached value rather than reading _ItemPanel.Height, so the open
        /// size stays the designer value whatever the panel's current height.
        /// </summary>
        private int _ItemPanelHeight = 0;

        /// <summary>
        /// _MenuOpen (minus) shows while the items are visible; _MenuClose (plus) shows while they
        /// are hidden.
        /// </summary>
        private Image _MenuOpen;
        private Image _MenuClose;

        #endregion
        private System.ComponentModel.IContainer components = null;

        public SendToControl()
        {
            // Must run first: every later call in the constructor uses controls created here.
            this.InitializeComponent();
            // Stores the designer height of the item panel (63) before anything hides it, so
            // expanding can restore it; the open size is 23 + 63 = 86.
            _ItemPanelHeight = _ItemPanel.Height;
            // Replaces the header's designer Transparent back color with the skin color.
            GetColors();
            GetBitmaps();
            _MyDocsRes = MyDocsResources.ResourcesFactory.Resources;
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        private void InitializeComponent()
        {
			this._EmailLabel = new IXVEVO.CUE.Windows.Controls.OneVoice.WhiteMenuLabel();
			this._EmailContextMenu = new IXVEVO.CUE.Windows.Controls.OneVoice.OVContextMenu();
			this._EmailOriginalMenu = new System.Windows.Forms.MenuItem();
			this._EmailPDFMenu = new System.Windows.Forms.MenuItem();
			this._FaxButton = new IXVEVO.CUE.Windows.Controls.OneVoice.WhiteToolbarButton();
			this._ProgramsButton = new IXVEVO.CUE.Windows.Controls.OneVoice.WhiteToolbarButton();
			this._HeaderPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._ViewHideButton = new IXVEVO.CUE.Windows.Controls.OneVoice.DarkGrayToolbarButton();
			this._HeaderPanelLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._ItemPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._HeaderPanel.SuspendLayout();
			this._ItemPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _EmailLabel
			// 
			this._EmailLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this._EmailLabel.BackColor = System.Drawing.Color.White;
			this._EmailLabel.ContextMenu = this._EmailContextMenu;
			this._EmailLabel.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this._EmailLabel.Image = null;
			this._EmailLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._EmailLabel.Location = new System.Drawing.Point(18, 0);
			this._EmailLabel.Name = "_EmailLabel";
			this._EmailLabel.Size = new System.Drawing.Size(153, 18);
			this._EmailLabel.TabIndex = 3;
			this._EmailLabel.Text = "Email";
			// 
			// _EmailContextMenu
			// 
			this._EmailContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._EmailOriginalMenu,
            this._EmailPDFMenu});
			// 
			// _EmailOriginalMenu
			// 
			this._EmailOriginalMenu.Index = 0;
			this._EmailOriginalMenu.Text = "Send as &Original";
			this._EmailOriginalMenu.Click += new System.EventHandler(this.OnEmailOrigClick);
			// 
			// _EmailPDFMenu
			// 
			this._EmailPDFMenu.Index = 1;
			this._EmailPDFMenu.Text = "Send as &PDF";
			this._EmailPDFMenu.Click += new System.EventHandler(this.OnEmailAsPdf);
			// 
			// _FaxButton
			// 
			this._FaxButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this._FaxButton.BackColor = System.Drawing.Color.White;
			this._FaxButton.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this._FaxButton.Image = null;
			this._FaxButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._FaxButton.Location = new System.Drawing.Point(18, 20);
			this._FaxButton.Name = "_FaxButton";
			this._FaxButton.Size = new System.Drawing.Size(153, 18);
			this._FaxButton.TabIndex = 4;
			this._FaxButton.Text = "Fax";
			this._FaxButton.Click += new System.EventHandler(this.OnFaxClick);
			// 
			// _ProgramsButton
			// 
			this._ProgramsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this._ProgramsButton.BackColor = System.Drawing.Color.White;
			this._ProgramsButton.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this._ProgramsButton.Image = null;
			this._ProgramsButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._ProgramsButton.Location = new System.Drawing.Point(18, 40);
			this._ProgramsButton.Name = "_ProgramsButton";
			this._ProgramsButton.Size = new System.Drawing.Size(153, 18);
			this._ProgramsButton.TabIndex = 5;
			this._ProgramsButton.Text = "Programs";
			this._ProgramsButton.Click += new System.EventHandler(this.OnProgramsClick);
			// 
			// _HeaderPanel
			// 
			this._HeaderPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._HeaderPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._HeaderPanel.BackColor = System.Drawing.Color.Transparent;
			this._HeaderPanel.Controls.Add(this._ViewHideButton);
			this._HeaderPanel.Controls.Add(this._HeaderPanelLabel);
			this._HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this._HeaderPanel.Location = new System.Drawing.Point(0, 0);
			this._HeaderPanel.Name = "_HeaderPanel";
			this._HeaderPanel.Size = new System.Drawing.Size(184, 23);
			this._HeaderPanel.TabIndex = 6;
			// 
			// _ViewHideButton
			// 
			this._ViewHideButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._ViewHideButton.Image = null;
			this._ViewHideButton.Location = new System.Drawing.Point(160, 3);
			this._ViewHideButton.Name = "_ViewHideButton";
			this._ViewHideButton.Size = new System.Drawing.Size(18, 20);
			this._ViewHideButton.TabIndex = 1;
			this._ViewHideButton.TabStop = false;
			this._ViewHideButton.Click += new System.EventHandler(this._ViewHideButton_Click);
			// 
			// _HeaderPanelLabel
			// 
			this._HeaderPanelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this._HeaderPanelLabel.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this._HeaderPanelLabel.Image = null;
			this._HeaderPanelLabel.Location = new System.Drawing.Point(10, 5);
			this._HeaderPanelLabel.Name = "_HeaderPanelLabel";
			this._HeaderPanelLabel.Size = new System.Drawing.Size(144, 16);
			this._HeaderPanelLabel.TabIndex = 0;
			this._HeaderPanelLabel.Text = "Send To";
			// 
			// _ItemPanel
			// 
			this._ItemPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._ItemPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._ItemPanel.BackColor = System.Drawing.Color.White;
			this._ItemPanel.Controls.Add(this._EmailLabel);
			this._ItemPanel.Controls.Add(this._FaxButton);
			this._ItemPanel.Controls.Add(this._ProgramsButton);
			this._ItemPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._ItemPanel.Location = new System.Drawing.Point(0, 23);
			this._ItemPanel.Name = "_ItemPanel";
			this._ItemPanel.Size = new System.Drawing.Size(184, 63);
			this._ItemPanel.TabIndex = 7;
			// 
			// SendToControl
			// 
			this.Controls.Add(this._ItemPanel);
			this.Controls.Add(this._HeaderPanel);
			this.Name = "SendToControl";
			this.Size = new System.Drawing.Size(184, 86);
			this._HeaderPanel.ResumeLayout(false);
			this._ItemPanel.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        private void GetColors()
        {
            _HeaderPanel.BackColor = Skin.GetColor("Grey2");
            _HeaderPanel.ForeColor = Skin.GetColor("White");
        }

        private void GetBitmaps()
        {
            // These skin images replace the null images set by the designer.
            _EmailLabel.Image = (Image)Skin.GetBitmapByID("dv\\dv-sendMail.png", true);
            _FaxButton.Image = (Image)Skin.GetBitmapByID("dv\\dv-sendFax.png", true);
            _ProgramsButton.Image = (Image)Skin.GetBitmapByID("dv\\dv-sendPrograms.png", true);

            _MenuOpen = Skin.GetBitmapByID("fw\\fw-minus.png", true);
            _MenuClose = Skin.GetBitmapByID("fw\\fw-plus.png", true);

            // Picks the button image to match the current state; _MenuStateOpen starts true, so
            // the minus image shows first.
            if (_MenuStateOpen) 
            {
                _ViewHideButton.Image = _MenuOpen;
            }
            else 
            {
                _ViewHideButton.Image = _MenuClose;
            }
        }

        /// <summary>
        /// Passes the clicked button as sender; with no subscriber the click does nothing.
        /// </summary>
        private void OnProgramsClick(object sender, EventArgs e)
        {
            if (ClickPrograms != null)
            {
                ClickPrograms(sender, e);
            }
        }

        private void OnFaxClick(object sender, EventArgs e)
        {
            if (ClickFax != null)
            {
                ClickFax(sender, e);
            }
        }

        private void OnEmailOrigClick(object sender, EventArgs e)
        {			
			if (ClickEmailOrig != null)
            {
                ClickEmailOrig(sender, e);
            }
        }

		private void OnEmailAsPdf(object sender, EventArgs e)
		{
			if (ClickEmailAsPdf != null)
			{
	            ClickEmailAsPdf(sender, e);
            }
		}

		/// <summary>
		/// The button toggles: when closed it passes false to expand, when open it passes true to
		/// collapse.
		/// </summary>
		private void _ViewHideButton_Click(object sender, EventArgs e)
		{
			if (_MenuStateOpen == false)
			{
				SetMenuState(false);
			}
			else
			{
				SetMenuState(true);
			}
		}

        /// <summary>
        /// A disabled button raises no Click, so ClickPrograms cannot fire from it until it is
        /// enabled again.
        /// </summary>
        public void EnablePrograms(bool programsEnabled)
        {
            _ProgramsButton.Enabled = programsEnabled;
        }

        public void EnableFax(bool faxEnabled)
        {
            _FaxButton.Enabled = faxEnabled;
		}

		/// <summary>
		/// The field initializer runs before the constructor body, so GetBitmaps already sees true
		/// here.
		/// </summary>
		private bool _MenuStateOpen = true;
		public bool GetMenuState()
		{
			return _MenuStateOpen;
		}

		/// <summary>
		/// bCollapse true hides the item panel; false shows it. MenuSizeChanged is raised before
		/// the panels change visibility so the host can resize first.
		/// </summary>
		public void SetMenuState(bool bCollapse)
		{
			// One args object per call; its NewSize is set in whichever branch runs.
			MenuSizeChangedEventArgs e = new MenuSizeChangedEventArgs();
			if (bCollapse == true)
			{
				_MenuStateOpen = false;
				// Collapsed size is the header height only, 23 with the designer layout.
				e.NewSize = _HeaderPanel.Height;
				if (MenuSizeChanged != null)
				{
					MenuSizeChanged(this, e);
				}

				// The header stays visible in both states; only the item panel's visibility
				// changes.
				_HeaderPanel.Visible = true;
				_ItemPanel.Visible = false;
				_ViewHideButton.Image = _MenuClose;

			}
			else
			{
				_MenuStateOpen = true;
				// Open height is header plus cached item height, 23 + 63 = 86, matching the
				// designer size of the whole control.
				e.NewSize = _HeaderPanel.Height + _ItemPanelHeight;
				if (MenuSizeChanged != null)
				{
					MenuSizeChanged(this, e);
				}

				_HeaderPanel.Visible = true;
				_ItemPanel.Visible = true;
                _ViewHideButton.Image = _MenuOpen;
            }
        }
	}
}
