/*
 * Shows a fixed-size dialog holding a ProgressBar, a progress label, a descriptive text label that
 * starts hidden, and two buttons that start hidden, all laid out from resources. Owners drive it
 * through properties that read and write the child controls directly, and they reach the bar
 * itself to set its range and value. Button1 sets the Cancel flag and then raises Button1Click,
 * while Button2 only raises Button2Click. After InitializeComponent the control box is removed,
 * and on load outside the designer the background switches to the skin's white.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
    public class ProgressDialog : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form
    {
        protected CommandButton _Button1;
        protected CommandButton _Button2;
        protected ProgressBar _ProgressBar;
        protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _ProgressDescriptiveText;
        protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _ProgressLabel;
        /// <summary>
        /// In this class only a Button1 click sets this flag, and nothing here clears it.
        /// </summary>
        protected bool _Cancel;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Both events report the dialog as sender, not the button that was clicked.
        /// </summary>
        public event EventHandler Button1Click;

        public event EventHandler Button2Click;

        public ProgressDialog()
        {
            InitializeComponent();

            // With ControlBox off here, and MinimizeBox and MaximizeBox already off from
            // InitializeComponent, the title bar shows no buttons at all.
            this.FinishInitialization();
        }

        #region Dispose
        // Summary:
        //  This is this control's clean up code.
        //
        // Args:
        //  disposing : true to allow us to manually clean up the control

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProgressDialog));
            this._ProgressBar = new ProgressBar();
            this._ProgressDescriptiveText = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._Button1 = new CommandButton();
            this._Button2 = new CommandButton();
            this._ProgressLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this.SuspendLayout();
            // 
            // _ProgressBar
            // 
            this._ProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._ProgressBar.Font = ((System.Drawing.Font)(resources.GetObject("_ProgressBar.Font")));
            this._ProgressBar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._ProgressBar.Location = ((System.Drawing.Point)(resources.GetObject("_ProgressBar.Location")));
            this._ProgressBar.Maximum = 100;
            this._ProgressBar.Minimum = 0;
            this._ProgressBar.Name = "_ProgressBar";
            this._ProgressBar.Size = ((System.Drawing.Size)(resources.GetObject("_ProgressBar.Size")));
            this._ProgressBar.TabIndex = 2;
            this._ProgressBar.TabStop = false;
            this._ProgressBar.Text = resources.GetString("_ProgressBar.Text");
            // 
            // _ProgressDescriptiveText
            // 
            this._ProgressDescriptiveText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._ProgressDescriptiveText.Font = ((System.Drawing.Font)(resources.GetObject("_ProgressDescriptiveText.Font")));
            this._ProgressDescriptiveText.Image = null;
            this._ProgressDescriptiveText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._ProgressDescriptiveText.Location = ((System.Drawing.Point)(resources.GetObject("_ProgressDescriptiveText.Location")));
            this._ProgressDescriptiveText.Name = "_ProgressDescriptiveText";
            this._ProgressDescriptiveText.Size = ((System.Drawing.Size)(resources.GetObject("_ProgressDescriptiveText.Size")));
            this._ProgressDescriptiveText.TabIndex = 3;
            this._ProgressDescriptiveText.Text = resources.GetString("_ProgressDescriptiveText.Text");
            this._ProgressDescriptiveText.Visible = false;
            // 
            // _Button1
            // 
            this._Button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._Button1.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
            this._Button1.Font = ((System.Drawing.Font)(resources.GetObject("_Button1.Font")));
            this._Button1.Image = null;
            this._Button1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._Button1.Location = ((System.Drawing.Point)(resources.GetObject("_Button1.Location")));
            this._Button1.Name = "_Button1";
            this._Button1.Size = ((System.Drawing.Size)(resources.GetObject("_Button1.Size")));
            this._Button1.TabIndex = 0;
            this._Button1.Text = resources.GetString("_Button1.Text");
            this._Button1.Visible = false;
            this._Button1.Click += new EventHandler(this._Button1_Click);
            // 
            // _Button2
            // 
            this._Button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._Button2.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
            this._Button2.Font = ((System.Drawing.Font)(resources.GetObject("_Button2.Font")));
            this._Button2.Image = null;
            this._Button2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._Button2.Location = ((System.Drawing.Point)(resources.GetObject("_Button2.Location")));
            this._Button2.Name = "_Button2";
            this._Button2.Size = ((System.Drawing.Size)(resources.GetObject("_Button2.Size")));
            this._Button2.TabIndex = 1;
            this._Button2.Text = resources.GetString("_Button2.Text");
            this._Button2.Visible = false;
            this._Button2.Click += new EventHandler(this._Button2_Click);
            // 
            // _ProgressLabel
            // 
            this._ProgressLabel.Font = ((System.Drawing.Font)(resources.GetObject("_ProgressLabel.Font")));
            this._ProgressLabel.Image = null;
            this._ProgressLabel.Location = ((System.Drawing.Point)(resources.GetObject("_ProgressLabel.Location")));
            this._ProgressLabel.Name = "_ProgressLabel";
            this._ProgressLabel.Size = ((System.Drawing.Size)(resources.GetObject("_ProgressLabel.Size")));
            this._ProgressLabel.TabIndex = 4;
            this._ProgressLabel.Text = resources.GetString("_ProgressLabel.Text");
            // 
            // ProgressDialog
            // 
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this._ProgressLabel);
            this.Controls.Add(this._Button2);
            this.Controls.Add(this._Button1);
            this.Controls.Add(this._ProgressDescriptiveText);
            this.Controls.Add(this._ProgressBar);
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "ProgressDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.ResumeLayout(false);

        }

        #endregion

        #region Public Control Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false), Localizable(false)]
        public bool Cancel
        {
            get { return _Cancel; }
        }

        /// <summary>
        /// Both buttons start hidden, so their text and visibility must be set before either can be
        /// clicked.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false), Localizable(false)]
        public bool Button1Visible
        {
            get { return _Button1.Visible; }
            set { _Button1.Visible = value; }
        }

        [Localizable(false), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Button1Text
        {
            get { return _Button1.Text; }
            set { _Button1.Text = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false), Localizable(false)]
        public bool Button2Visible
        {
            get { return _Button2.Visible; }
            set { _Button2.Visible = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false), Localizable(false)]
        public string Button2Text
        {
            get { return _Button2.Text; }
            set { _Button2.Text = value; }
        }

        // Summary:
        //  This property returns the underlying progress bar on the progress
        //  dialog.
        [Localizable(false), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ProgressBar ProgressBar
        {
            // Returns the live bar, so callers set Minimum, Maximum and Current on it directly,
            // and each change invalidates the bar.
            get { return _ProgressBar; }
        }

        // Summary:
        //  This property sets the progress label text field.
        [Localizable(false), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String ProgressLabel
        {
            get { return _ProgressLabel.Text; }
            set { _ProgressLabel.Text = value; }
        }

        [Localizable(false), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ProgressLabelVisible
        {
            get { return _ProgressLabel.Visible; }
            set { _ProgressLabel.Visible = value; }
        }

        // Summary:
        //  This property sets the progress text in the dialog.
        [Localizable(false), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String ProgressDescriptiveText
        {
            get { return _ProgressDescriptiveText.Text; }
            set { _ProgressDescriptiveText.Text = value; }
        }

        /// <summary>
        /// The descriptive text starts hidden, so setting ProgressDescriptiveText alone shows
        /// nothing until this is set to true.
        /// </summary>
        [Localizable(false), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ProgressDescriptiveTextVisible
        {
            get { return _ProgressDescriptiveText.Visible; }
            set { _ProgressDescriptiveText.Visible = value; }
        }

        // Summary:
        //  This property sets the title of the Progress Dialog.
        [Localizable(false), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String ProgressDialogTitle
        {
            // The title is the form's own Text, the same value InitializeComponent loads from
            // resources.
            get { return this.Text; }
            set { this.Text = value; }
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
            {
                // The skin lookup is skipped in the designer, which keeps SystemColors.Window from
                // InitializeComponent.
                BackColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("White");
            }

            base.OnLoad(e);
        }

        private void _Button1_Click(object sender, EventArgs e)
        {
            // Set before the event is raised, so Button1Click handlers already see Cancel as true.
            _Cancel = true;
            OnButton1Click(e);
        }

        private void _Button2_Click(object sender, EventArgs e)
        {
            OnButton2Click(e);
        }

        /// <summary>
        /// Subclasses can override these to act on a click; the base version is what raises the
        /// public event, and the null check skips raising it when there are no subscribers.
        /// </summary>
        protected virtual void OnButton1Click(EventArgs e)
        {
            if (this.Button1Click != null)
            {
                this.Button1Click(this, e);
            }
        }

        protected virtual void OnButton2Click(EventArgs e)
        {
            if (this.Button2Click != null)
            {
                this.Button2Click(this, e);
            }
        }

        #region Private Class Methods

        // Summary:
        //  This method finished the current initialization of the object.
        private void FinishInitialization()
        {
            this.ControlBox = false;
        }

        #endregion
    }
}
