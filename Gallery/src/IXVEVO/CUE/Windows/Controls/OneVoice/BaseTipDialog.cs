using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Utilities.Win32;
using IXVEVO.CUE.Utilities.InteropServices;
using IXVEVO.CUE.Skinning.OneVoiceSkin;
using Form = IXVEVO.CUE.Windows.Controls.LimitedL10N.Form;
using Panel = IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel;
using Label = IXVEVO.CUE.Windows.Controls.LimitedL10N.Label;
using LinkLabel = IXVEVO.CUE.Windows.Controls.LimitedL10N.LinkLabel;
using PictureBox = IXVEVO.CUE.Windows.Controls.LimitedL10N.PictureBox;
using Control = System.Windows.Forms.Control;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
    /// <summary>Base class for all OneVoice TipDialogs.</summary> 
    public class BaseTipDialog : Form
    {  
        /// <summary>
        /// Only disposed when non-null; nothing in this class assigns it.
        /// </summary>
        private Container components = null;

        /// <summary>The TapasCode connecting this form to a HelpSystem entry.</summary>
        private TapasCode _HelpSystemID = TapasCode.TC_None;

        private Panel _TipPanel;
        private Label _TitleLabel;
        private LinkLabel _MoreInfoLabel;
        private PictureBox _IconPictureBox;
        /// <summary>
        /// Public so callers and subclasses can fill it. OnLoad wires close-on-click only to the
        /// children present at load time, so anything added later does not close the tip.
        /// </summary>
        public Panel _DeveloperPanel;

        /// <summary>The width and height of the close button area.</summary>
        private const int _CloseButtonWidth = 10;

        /// <summary>The absolute location of the close button.</summary>
        private int _CloseButtonX;

        /// <summary>The absolute location of the close button.</summary>
        private int _CloseButtonY;

        /// <summary>The distance from the right edge the close button should sit at</summary>
        private const int _CloseButtonDistanceFromRightEdge = 6;

        /// <summary>The picture box for the close button</summary>
        private PictureBox _CloseButtonPictureBox;

        /// <summary>A colored panel to hold the title and close X</summary>
        private System.Windows.Forms.Panel _TitlePanel;

        /// <summary>The constructor.</summary>        
        public BaseTipDialog()
        {  
            // Must run first, because every following line uses controls created here.
            InitializeComponent();
            // Starts the icon as null so OnLoad swaps in the default skin icon unless SetIcon is
            // called before the form loads.
            _IconPictureBox.Image = null;
            this.ShowInTaskbar = false;
            // FromHandle yields null when the handle has no managed control behind it. A null
            // Owner makes OnLoad throw inside its catch, which skips centring, colours and the
            // close button.
            this.Owner = (System.Windows.Forms.Form)Control.FromHandle(Tapas.MainWindowHandle);
            // Closed fires once per close, even when several click handlers below call Close.
            this.Closed += new EventHandler(DialogClosed);
        }


        /// <summary>When this tip dialog is closed, we want to make sure and refocus our parent if possible.
        /// This prevents ALT-TABing from going to last window instead of our parent.</summary>
        /// <param name="sender">The object calling this method.</param>
        /// <param name="e">The event that took place.</param>
        public void DialogClosed(object sender, EventArgs e)
        {
            // Owner may be null or already disposed here; any failure is swallowed so closing
            // never throws.
            try
            {
                //This forces us to re-render and makes the BitmapViewer look right on WinXP.
                this.Owner.Refresh();

                //Brings our parent window back to front
                this.Owner.BringToFront();
            }
            catch { }
        }

        /// <summary>Shows a link to an external help file.</summary>        
        /// <param name="helpSystemID">An enum value that defines which entry in the Help File to launch.
        /// If this is not set to TC_None, the link will be visible</param>
        public void ShowMoreInfoLabel(TapasCode helpSystemID)
        {
            // Only stored here. OnLoad reads it to hide or show the link, so this must be called
            // before the form is shown.
            _HelpSystemID = helpSystemID;
        }

        /// <summary>Set an icon for the tip window.</summary>
        /// <param name="icon">An Image to use as the icon.</param>
        public void SetIcon(Image icon)
        {
            try
            {
                // An icon set before load stops OnLoad from loading the default one.
                _IconPictureBox.Image = icon;
            }
            catch { _IconPictureBox.Image = null; }
        }

        /// <summary>Passes the title along with a hyperlink tag to the title LAbel.</summary>        
        /// <param name="title">The title text to use.</param>        
        public void SetTitle(string title)
        {
            try
            {
                _TitleLabel.Text = title;
            }
            catch { }
        }

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>The method that loads all of the controls and sets properties on them.</summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BaseTipDialog));
            this._IconPictureBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.PictureBox();
            this._TipPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
            this._DeveloperPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
            this._TitleLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._MoreInfoLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.LinkLabel();
            this._TitlePanel = new System.Windows.Forms.Panel();
            this._TipPanel.SuspendLayout();
            this._TitlePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _IconPictureBox
            // 
            this._IconPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_IconPictureBox.ImeMode")));
            this._IconPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("_IconPictureBox.Location")));
            this._IconPictureBox.Name = "_IconPictureBox";
            this._IconPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_IconPictureBox.RightToLeft")));
            this._IconPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("_IconPictureBox.Size")));
            this._IconPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("_IconPictureBox.SizeMode")));
            this._IconPictureBox.TabIndex = 2;
            this._IconPictureBox.TabStop = false;
            this._IconPictureBox.Click += new System.EventHandler(this._IconPictureBox_Click);
            // 
            // _TipPanel
            // 
            this._TipPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._TipPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this._TipPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this._TipPanel.Controls.Add(this._DeveloperPanel);
            this._TipPanel.Font = ((System.Drawing.Font)(resources.GetObject("_TipPanel.Font")));
            this._TipPanel.Location = ((System.Drawing.Point)(resources.GetObject("_TipPanel.Location")));
            this._TipPanel.Name = "_TipPanel";
            this._TipPanel.Size = ((System.Drawing.Size)(resources.GetObject("_TipPanel.Size")));
            this._TipPanel.TabIndex = 4;
            // 
            // _DeveloperPanel
            // 
            this._DeveloperPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this._DeveloperPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this._DeveloperPanel.Font = ((System.Drawing.Font)(resources.GetObject("_DeveloperPanel.Font")));
            this._DeveloperPanel.Location = ((System.Drawing.Point)(resources.GetObject("_DeveloperPanel.Location")));
            this._DeveloperPanel.Name = "_DeveloperPanel";
            this._DeveloperPanel.Size = ((System.Drawing.Size)(resources.GetObject("_DeveloperPanel.Size")));
            this._DeveloperPanel.TabIndex = 0;
            this._DeveloperPanel.Click += new System.EventHandler(this._DeveloperPanel_Click);
            // 
            // _TitleLabel
            // 
            this._TitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this._TitleLabel.Font = ((System.Drawing.Font)(resources.GetObject("_TitleLabel.Font")));
            this._TitleLabel.ForeColor = System.Drawing.Color.Black;
            this._TitleLabel.Image = null;
            this._TitleLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_TitleLabel.ImeMode")));
            this._TitleLabel.Location = ((System.Drawing.Point)(resources.GetObject("_TitleLabel.Location")));
            this._TitleLabel.Name = "_TitleLabel";
            this._TitleLabel.Size = ((System.Drawing.Size)(resources.GetObject("_TitleLabel.Size")));
            this._TitleLabel.TabIndex = 6;
            this._TitleLabel.Text = resources.GetString("_TitleLabel.Text");
            this._TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._TitleLabel.Click += new System.EventHandler(this._TitleLabel_Click);
            this._TitleLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this._TitleLabel_MouseDown);
            // 
            // _MoreInfoLabel
            // 
            this._MoreInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._MoreInfoLabel.Font = ((System.Drawing.Font)(resources.GetObject("_MoreInfoLabel.Font")));
            this._MoreInfoLabel.Image = null;
            this._MoreInfoLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_MoreInfoLabel.ImeMode")));
            this._MoreInfoLabel.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("_MoreInfoLabel.LinkArea")));
            this._MoreInfoLabel.Location = ((System.Drawing.Point)(resources.GetObject("_MoreInfoLabel.Location")));
            this._MoreInfoLabel.Name = "_MoreInfoLabel";
            this._MoreInfoLabel.Size = ((System.Drawing.Size)(resources.GetObject("_MoreInfoLabel.Size")));
            this._MoreInfoLabel.TabIndex = 7;
            this._MoreInfoLabel.TabStop = true;
            this._MoreInfoLabel.Text = resources.GetString("_MoreInfoLabel.Text");
            this._MoreInfoLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._MoreInfoLabel_LinkClicked);
            // 
            // _TitlePanel
            // 
            this._TitlePanel.AccessibleDescription = resources.GetString("_TitlePanel.AccessibleDescription");
            this._TitlePanel.AccessibleName = resources.GetString("_TitlePanel.AccessibleName");
            this._TitlePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_TitlePanel.Anchor")));
            this._TitlePanel.AutoScroll = ((bool)(resources.GetObject("_TitlePanel.AutoScroll")));
            this._TitlePanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("_TitlePanel.AutoScrollMargin")));
            this._TitlePanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("_TitlePanel.AutoScrollMinSize")));
            this._TitlePanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_TitlePanel.BackgroundImage")));
            this._TitlePanel.Controls.Add(this._TitleLabel);
            this._TitlePanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_TitlePanel.Dock")));
            this._TitlePanel.Enabled = ((bool)(resources.GetObject("_TitlePanel.Enabled")));
            this._TitlePanel.Font = ((System.Drawing.Font)(resources.GetObject("_TitlePanel.Font")));
            this._TitlePanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_TitlePanel.ImeMode")));
            this._TitlePanel.Location = ((System.Drawing.Point)(resources.GetObject("_TitlePanel.Location")));
            this._TitlePanel.Name = "_TitlePanel";
            this._TitlePanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_TitlePanel.RightToLeft")));
            this._TitlePanel.Size = ((System.Drawing.Size)(resources.GetObject("_TitlePanel.Size")));
            this._TitlePanel.TabIndex = ((int)(resources.GetObject("_TitlePanel.TabIndex")));
            this._TitlePanel.Text = resources.GetString("_TitlePanel.Text");
            this._TitlePanel.Visible = ((bool)(resources.GetObject("_TitlePanel.Visible")));
            // 
            // BaseTipDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this._TitlePanel);
            this.Controls.Add(this._MoreInfoLabel);
            this.Controls.Add(this._TipPanel);
            this.Controls.Add(this._IconPictureBox);
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = ((System.Windows.Forms.FormBorderStyle)(resources.GetObject("$this.FormBorderStyle")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "BaseTipDialog";
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Click += new System.EventHandler(this.BaseTipDialog_Click);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.BaseTipDialog_Paint);
            this.Deactivate += new System.EventHandler(this.BaseTipDialog_Deactivate);
            this._TipPanel.ResumeLayout(false);
            this._TitlePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Losing activation closes the tip, so clicking anywhere else dismisses it. The close
        /// button's Click is routed here too.
        /// </summary>
        private void BaseTipDialog_Deactivate(object sender, EventArgs e)
        {
            this.Close();
        }

        private void _TitleLabel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>Called whenever the refrence link is clicked.</summary>          
        /// <param name="sender">The object calling this method.</param>          
        /// <param name="e">The event that took place.</param>
        private void _MoreInfoLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Help opens before the counters are updated. If LaunchHelp throws, the counters are
            // not incremented.
            LaunchHelp();
            IncrementHelpCounters();
        }

        /// <summary>Called to launch the associated help entry</summary>        
        protected virtual void LaunchHelp()
        {
            Tapas.LaunchHelp(_HelpSystemID);
        }

        /// <summary>Called to increment counters after opening help entry</summary>        
        protected virtual void IncrementHelpCounters()
        {
        }

        /// <summary>Called when the form is loaded to finish off setting the developer panel.  This will be overridden 
        /// by child classes to fill in the rest of the developer panel.</summary>          
        /// <param name="e">The event that took place.</param>
        protected override void OnLoad(EventArgs e)
        {
            // Skipped in the designer, where Owner is not the main window and skin lookups are not
            // wanted.
            if (!this.DesignMode)
            {
                // Any exception aborts all the remaining steps silently, but base.OnLoad below
                // still runs.
                try
                {
                    //Wire up click handling on all of the controls on the developer panel.  That and the 
                    //icon picture box and title label are the areas, we want to catch clicks in that
                    //aren't inside the help reference link
                    for (int i = 0; i < _DeveloperPanel.Controls.Count; i++)
                    {
                        // Children reuse the form's click handler, so a click on any of them
                        // closes the tip.
                        _DeveloperPanel.Controls[i].Click += new EventHandler(this.BaseTipDialog_Click);
                    }

                    //Set the location of the window to the middle of the parent
                    int x = (Owner.Location.X + (Owner.Width / 2)) - (this.Width / 2);
                    int y = (Owner.Location.Y + (Owner.Height / 2)) - (this.Height / 2);
                    // For example, an owner at (100, 50) sized 800x600 and a tip sized 300x200
                    // give x = 100 + 400 - 150 = 350 and y = 50 + 300 - 100 = 250.
                    this.Location = new System.Drawing.Point(x, y);

                    //Fill in the developer panel so it's a nice sized gray panel
                    _DeveloperPanel.Dock = DockStyle.Fill;

                    //Set colors per specifications.
                    this.BackColor = Skin.GetColor("Grey6");
                    _TitlePanel.BackColor = Skin.GetColor("Grey2");
                    _TitleLabel.BackColor = Skin.GetColor("Grey2");
                    // The title text is drawn in Grey6 on a Grey2 band.
                    _TitleLabel.ForeColor = Skin.GetColor("Grey6");

                    //Load the icon if not already filled.
                    if (_IconPictureBox.Image == null)
                    {
                        string imageID = @"fw\fw-tip.png";
                        // Only used when no icon was supplied through SetIcon.
                        _IconPictureBox.Image = Skin.GetBitmapByID(imageID, false);
                    }

                    //Is this tip window supposed to have a reference link or not?
                    if (_HelpSystemID == TapasCode.TC_None)
                    {
                        // With no help entry the link is hidden, and the branch below shrinks the
                        // window to drop its space.
                        _MoreInfoLabel.Visible = false;
                    }

                    //Now do some adjustments if we don't show the reference link.
                    if (!_MoreInfoLabel.Visible)
                    {
                        // Batches the anchor and height changes into one layout pass.
                        this.SuspendLayout();

                        //Setting visible to false doesn't remove the anchor status on the controls
                        //bellow the hidden control, so we have to unanchor them, change the height and then reanchor it.
                        AnchorStyles oldMoreInfoLabelAnchor = _MoreInfoLabel.Anchor;
                        AnchorStyles oldTipPanelAnchor = _TipPanel.Anchor;
                        _MoreInfoLabel.Anchor = AnchorStyles.None;
                        // With bottom anchors still active, the height change would move the link
                        // up and shrink the tip panel instead of just cutting off the bottom
                        // strip.
                        _TipPanel.Anchor = AnchorStyles.None;
     
                        //Reduce the height of the window by the diff in bottoms of _MoreInfoLabel and 
                        //the _TipPanel so that the window fits correctly.
                        this.Height -= (_MoreInfoLabel.Bottom - _TipPanel.Bottom);

                        // For example, a link bottom of 180 and a tip panel bottom of 160 cut the
                        // window by 20 px. The anchors are restored only after the resize, so
                        // later resizes track the edges again.
                        _MoreInfoLabel.Anchor = oldMoreInfoLabelAnchor;
                        _TipPanel.Anchor = oldTipPanelAnchor;

                        this.ResumeLayout();
                    }
                    else
                        _MoreInfoLabel.LinkArea = new LinkArea(0, _MoreInfoLabel.Text.Length);
                    
                    //Create a new close (X) button on the title label at the far right.  Create a 
                    //new picture box and load it with the image from the skin file.
                    int titleLabelWidth = _TitleLabel.Width;
                    int closeButtonRightMargin = _CloseButtonDistanceFromRightEdge;
                    _CloseButtonPictureBox = new PictureBox();
                    string closeButtonID = @"fw\fw-close.png";
                    _CloseButtonPictureBox.Image = Skin.GetBitmapByID(closeButtonID, false);
                    _CloseButtonPictureBox.Size = _CloseButtonPictureBox.Image.Size;
                    // For example, a label 300 wide and 24 high with a 10x10 image gives the
                    // button x = 300 - 6 - 10 = 284 and y = 12 - 5 = 7.
                    int closeButtonY = (_TitleLabel.Height / 2) - (_CloseButtonPictureBox.Height / 2);
                    _CloseButtonPictureBox.Location = new Point(
                        titleLabelWidth - closeButtonRightMargin - _CloseButtonPictureBox.Width, closeButtonY);

                    //Add the new picture box to the title label
                    _TitleLabel.Controls.Add(_CloseButtonPictureBox);

                    //Create a new rectangle for exclusion when the user drags the window
                    _CloseButtonX = _CloseButtonPictureBox.Location.X;
                    // Kept for the MouseDown hit test, which uses a fixed square of
                    // _CloseButtonWidth from this corner rather than the image size.
                    _CloseButtonY = _CloseButtonPictureBox.Location.Y;

                    //Show the picture box
                    _CloseButtonPictureBox.Show();

                    //Wire up a click event handler
                    _CloseButtonPictureBox.Click += new EventHandler(this.BaseTipDialog_Deactivate);
                    
                }
                catch { }
            }
            // Runs even when the setup above failed, so Load subscribers always fire, after the
            // layout changes.
            base.OnLoad (e);
        }

        #region mouse events
        //In the event that the developer panel gets a mouse click, close the dialog, because someone clicked outside
        //the window somewhere but chances are it was close to the owner, so the main parent would catch the click
        //If someone actually clicked on a child of the main container, this could end up getting called 
        //a bunch of times, but that's the penalty we'll pay for not closing the window.
        private void _DeveloperPanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void BaseTipDialog_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void _IconPictureBox_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void _TitleLabel_MouseDown(object sender, MouseEventArgs e)
        {
            //Determine if we're somewhere in the Close (X) button
            Rectangle closeButtonRect = 
                new Rectangle(_CloseButtonX, _CloseButtonY, _CloseButtonWidth, _CloseButtonWidth);

            // Only a left press outside the close button area is passed on as a window message.
            // Presses on the button are left to its own Click handler. Until OnLoad has placed the
            // button, the area sits at the label's top-left corner.
            if ((e.Button == MouseButtons.Left) && !closeButtonRect.Contains(new System.Drawing.Point(e.X, e.Y)))
            {
                // Capture is released before the message is posted to this form's handle, so the
                // press is no longer held by the label.
                NativeUser32.ReleaseCapture();
                NativeUser32.PostMessage(Handle, 0xa1, 0x0002, 0);
            }
            // Raises this form's MouseDown with coordinates relative to the label, not the form.
            base.OnMouseDown (e);
        }
        #endregion

        private void BaseTipDialog_Paint(object sender, PaintEventArgs e)
        {
            Color gray1 = Skin.GetColor("Grey1");
            // The pen is created and disposed on every paint.
            using (Pen darkGrayPen = new Pen(gray1))
            {
                Graphics gfx = e.Graphics;
                // The outline sits 1 px inside the edge. For example, with Width 300 the rectangle
                // runs from x = 1 to x = 298, because DrawRectangle covers width + 1 pixels.
                gfx.DrawRectangle(darkGrayPen, 1, 1, this.Width - 3, this.Height - 3);
            }
        }
    }
}
