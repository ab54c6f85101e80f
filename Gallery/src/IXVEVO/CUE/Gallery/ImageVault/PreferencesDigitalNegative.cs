/*
 * A preferences page for the image store's copy mode, location, storage reminder, deleted-image
 * and audio/video options, and recovery of originals. When the handle is created it loads the
 * current values from the static ImageVault into fields and controls, selects the radio button for
 * the saved mode, and disables controls according to ImageVault's permission flags. The radio
 * handlers confirm mode changes through dialogs, keep the last accepted mode in _LastVaultSetting,
 * and turn the dependent options on or off through EnableVaultOptions. This class writes mode and
 * check-box choices back only in UpdateVaultSettingsFile, which reads the controls again, stops or
 * restarts background copying, saves the preferences and raises the settings-changed event.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using IXVEVO.CUE.Skinning.OneVoiceSkin;

#endregion

namespace IXVEVO.CUE.Gallery.ImageVault
{
    public class PreferencesDigitalNegative : CUE.Windows.Controls.LimitedL10N.UserControl
    {
        #region Fields

        private CUE.Windows.Controls.LimitedL10N.Label _VaultLocationLabel;
        private CUE.Windows.Controls.LimitedL10N.TextBox _DigitalVaultLocationTextBox;
        private CUE.Windows.Controls.OneVoice.CommandButton _VaultLocationBrowseButton;

        private CUE.Windows.Controls.LimitedL10N.Label _StorageUsageReminderLabel;
        private CUE.Windows.Controls.OneVoice.CommandButton _StorageUsageReminderButton;

        private CUE.Windows.Controls.LimitedL10N.RadioButton _CopyAllRadioButton;
        private CUE.Windows.Controls.LimitedL10N.RadioButton _EditAndDeleteRadioButton;
        private CUE.Windows.Controls.LimitedL10N.CheckBox _ImageDeletedCheckBox;
        private CUE.Windows.Controls.OneVoice.CommandButton _RecoverButton;
        private CUE.Windows.Controls.LimitedL10N.RadioButton _OffRadioButton;
        private CUE.Windows.Controls.LimitedL10N.CheckBox _ExcludeAudioAndVideoCheckBox;
        private CUE.Windows.Controls.LimitedL10N.Label _DigitalNegativeLabel;
        private CUE.Windows.Controls.LimitedL10N.Label _DigitalNegativeDescriptionLabel;

        /// <summary>
        /// Set by the radio handlers, by OnHandleCreated and by UpdateVaultSettingsFile. It is the
        /// mode a cancelled confirmation dialog returns to, and the mode written when saving.
        /// </summary>
        private ImageVault.VaultSettingTypes _LastVaultSetting;
        private bool _RemoveDeleted;

        /// <summary>
        /// Working copies of ImageVault values. The handlers below change them, and
        /// UpdateVaultSettingsFile overwrites the check-box ones from the controls before saving.
        /// </summary>
        private bool _ExcludeVideo;
        private bool _ExcludeAudio;
        private string _VaultLocation;
        private bool _StorageReminderEnabled;
        private int _StorageReminderMinRemainingSpaceInMB;
        #endregion
        /// <summary>
        /// Reports the mode the page last accepted, which can differ from ImageVault.VaultSetting
        /// until UpdateVaultSettingsFile runs.
        /// </summary>
        public ImageVault.VaultSettingTypes LastVaultSetting
        {
            get { return _LastVaultSetting; }
        }

        public delegate void PostRecoverEventHandler(string fileNamePath);
        /// <summary>
        /// Raised with the path that the recover dialog reports, through DoPostRecover, which
        /// _RecoverButton_Click subscribes to that dialog's own event.
        /// </summary>
        public event PostRecoverEventHandler PostRecover;
        /// <summary>
        /// Exceptions thrown by subscribers are swallowed, so a failing handler cannot break the
        /// recover dialog that raises this event.
        /// </summary>
        private void DoPostRecover(string fileNamePath)
        {
            try
            {
                if (this.PostRecover != null)
                {
                    this.PostRecover(fileNamePath);
                }
            }
            catch { }
        }

        #region Constructors

        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The controls and their handlers all come from InitializeComponent; values are loaded
        /// later, in OnHandleCreated.
        /// </summary>
        public PreferencesDigitalNegative(VaultPrefsData prefsData)
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // Skip setup in design mode
            if (this.DesignMode == false)
            {
                // Handlers are detached while the saved setting is loaded into the radio buttons,
                // so that checking a button here does not open the confirmation dialogs. They are
                // attached again only after the switch, and detaching first keeps a second handle
                // creation from attaching them twice.
                _EditAndDeleteRadioButton.CheckedChanged -= new EventHandler(_EditAndDeleteRadioButton_CheckedChanged);
                _OffRadioButton.CheckedChanged -= new EventHandler(_OffRadioButton_CheckedChanged);

                // Control skinning
                Color controlsBackColor;
                Color controlsForeColor;
                // These colours replace the white background that InitializeComponent sets.
                Skin.GetApplicationColors(out controlsBackColor, out controlsForeColor);
                BackColor = controlsBackColor;
                ForeColor = controlsForeColor;

                // Setup initial values
                _RemoveDeleted = ImageVault.RemoveDeleted;
                _VaultLocation = ImageVault.VaultLocation;
                _DigitalVaultLocationTextBox.Text = ImageVault.VaultLocation;

                _ExcludeVideo = ImageVault.ExcludeVideo;
                _ExcludeAudio = ImageVault.ExcludeAudio;


                // Copy Image Deleted and Video and Audio
                _ImageDeletedCheckBox.Checked = _RemoveDeleted;
                // One check box stands for both media types; it is shown checked only when video
                // and audio are both excluded. If only one is excluded, saving will clear both.
                if (_ExcludeVideo && _ExcludeAudio)
                {
                    _ExcludeAudioAndVideoCheckBox.Checked = true;
                }
                else
                {
                    _ExcludeAudioAndVideoCheckBox.Checked = false;
                }


                // Get settings
                switch (ImageVault.VaultSetting)
                {
                    // on
                    case ImageVault.VaultSettingTypes.CopyAll:
                        // The copy-all handler is still attached, so this line also runs
                        // _CopyAllRadioButton_CheckedChanged, which records CopyAll and enables
                        // the options.
                        _CopyAllRadioButton.Checked = true;
                        break;
                    case ImageVault.VaultSettingTypes.CopyModifiedDeleted:
                        _EditAndDeleteRadioButton.Checked = true;
                        if (_RemoveDeleted == true) _ImageDeletedCheckBox.Checked = true;
                        break;
                    case ImageVault.VaultSettingTypes.CopyModified:
                        _EditAndDeleteRadioButton.Checked = true;
                        break;

                        // off
                    case ImageVault.VaultSettingTypes.DoNotCopy:
                        _OffRadioButton.Checked = true;
                        // Off disables every option that belongs to an active store, so the page
                        // opens consistent with the saved setting.
                        EnableVaultOptions(false);
                        break;
                }
                // _LastVaultSetting starts as the saved setting so that a later cancel in a
                // confirmation dialog returns to it.
                _LastVaultSetting = ImageVault.VaultSetting;

                // Setting the combined check box above can run its handler, which sets both fields
                // to one value; reading them again restores the separate stored values before
                // anything else uses them.
                _ExcludeVideo = ImageVault.ExcludeVideo;
                _ExcludeAudio = ImageVault.ExcludeAudio;

                // Attach events handlers
                _EditAndDeleteRadioButton.CheckedChanged += new EventHandler(_EditAndDeleteRadioButton_CheckedChanged);
                _OffRadioButton.CheckedChanged += new EventHandler(_OffRadioButton_CheckedChanged);


                // copy settings from ImageVault to be used as defaults for our page here and possibly
                // for changing settings
                _StorageReminderEnabled = ImageVault.StorageReminderEnabled;
                _StorageReminderMinRemainingSpaceInMB = ImageVault.StorageReminderMinRemainingSpaceInMB;

                // setup field states
                _DigitalVaultLocationTextBox.ReadOnly = true;

                // These checks only ever disable controls, so each policy applies on top of the
                // others; EnableVaultOptions can still enable some of the same controls again
                // later.
                if (ImageVault.ChangeVaultSettingEnabled == false)
                {
                    _CopyAllRadioButton.Enabled = false;
                    _EditAndDeleteRadioButton.Enabled = false;
                    _OffRadioButton.Enabled = false;
                    _ImageDeletedCheckBox.Enabled = false;
                    _ExcludeAudioAndVideoCheckBox.Enabled = false;
                }

                if (ImageVault.MoveVaultEnabled == false)
                {
                    _VaultLocationBrowseButton.Enabled = false;
                }

                if (ImageVault.ChangePreferencesEnabled == false)
                {
                    _CopyAllRadioButton.Enabled = false;
                    _EditAndDeleteRadioButton.Enabled = false;
                    _OffRadioButton.Enabled = false;
                    _ExcludeAudioAndVideoCheckBox.Enabled = false;
                    _VaultLocationBrowseButton.Enabled = false;

                    _StorageUsageReminderButton.Enabled = false;

                    _ImageDeletedCheckBox.Enabled = false;
                    _ExcludeAudioAndVideoCheckBox.Enabled = false;

                    _RecoverButton.Enabled = false;
                }
            }
        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The base class disposes the child controls added in InitializeComponent.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #region User Interface

        /// <summary>
        /// Builds every child control with its font, position, size and text taken from the class's
        /// resources, and attaches every handler below. The edit and off radio handlers attached
        /// here are removed and attached again in OnHandleCreated.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager resources = new System.Resources.ResourceManager(typeof(PreferencesDigitalNegative));
            _CopyAllRadioButton = new CUE.Windows.Controls.LimitedL10N.RadioButton();
            _EditAndDeleteRadioButton = new CUE.Windows.Controls.LimitedL10N.RadioButton();
            _ImageDeletedCheckBox = new CUE.Windows.Controls.LimitedL10N.CheckBox();
            _StorageUsageReminderButton = new CUE.Windows.Controls.OneVoice.CommandButton();
            _StorageUsageReminderLabel = new CUE.Windows.Controls.LimitedL10N.Label();
            _VaultLocationBrowseButton = new CUE.Windows.Controls.OneVoice.CommandButton();
            _DigitalVaultLocationTextBox = new CUE.Windows.Controls.LimitedL10N.TextBox();
            _VaultLocationLabel = new CUE.Windows.Controls.LimitedL10N.Label();
            _RecoverButton = new CUE.Windows.Controls.OneVoice.CommandButton();
            _OffRadioButton = new CUE.Windows.Controls.LimitedL10N.RadioButton();
            _ExcludeAudioAndVideoCheckBox = new CUE.Windows.Controls.LimitedL10N.CheckBox();
            _DigitalNegativeLabel = new CUE.Windows.Controls.LimitedL10N.Label();
            _DigitalNegativeDescriptionLabel = new CUE.Windows.Controls.LimitedL10N.Label();
            this.SuspendLayout();
            // 
            // _CopyAllRadioButton
            // 
            this._CopyAllRadioButton.Font = ((System.Drawing.Font)(resources.GetObject("_CopyAllRadioButton.Font")));
            this._CopyAllRadioButton.Image = null;
            this._CopyAllRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._CopyAllRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("_CopyAllRadioButton.Location")));
            this._CopyAllRadioButton.Name = "_CopyAllRadioButton";
            this._CopyAllRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("_CopyAllRadioButton.Size")));
            this._CopyAllRadioButton.TabIndex = 0;
            this._CopyAllRadioButton.Text = resources.GetString("_CopyAllRadioButton.Text");
            this._CopyAllRadioButton.CheckedChanged += new System.EventHandler(this._CopyAllRadioButton_CheckedChanged);
            // 
            // _EditAndDeleteRadioButton
            // 
            this._EditAndDeleteRadioButton.Font = ((System.Drawing.Font)(resources.GetObject("_EditAndDeleteRadioButton.Font")));
            this._EditAndDeleteRadioButton.Image = null;
            this._EditAndDeleteRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._EditAndDeleteRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("_EditAndDeleteRadioButton.Location")));
            this._EditAndDeleteRadioButton.Name = "_EditAndDeleteRadioButton";
            this._EditAndDeleteRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("_EditAndDeleteRadioButton.Size")));
            this._EditAndDeleteRadioButton.TabIndex = 1;
            this._EditAndDeleteRadioButton.Text = resources.GetString("_EditAndDeleteRadioButton.Text");
            this._EditAndDeleteRadioButton.CheckedChanged += new System.EventHandler(this._EditAndDeleteRadioButton_CheckedChanged);
            // 
            // _ImageDeletedCheckBox
            // 
            this._ImageDeletedCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("_ImageDeletedCheckBox.Font")));
            this._ImageDeletedCheckBox.Image = null;
            this._ImageDeletedCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._ImageDeletedCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("_ImageDeletedCheckBox.Location")));
            this._ImageDeletedCheckBox.Name = "_ImageDeletedCheckBox";
            this._ImageDeletedCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("_ImageDeletedCheckBox.Size")));
            this._ImageDeletedCheckBox.TabIndex = 6;
            this._ImageDeletedCheckBox.Text = resources.GetString("_ImageDeletedCheckBox.Text");
            this._ImageDeletedCheckBox.CheckedChanged += new System.EventHandler(this._ImageDeletedCheckBox_CheckedChanged);
            // 
            // _StorageUsageReminderButton
            // 
            this._StorageUsageReminderButton.CommandButtonStyle = CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
            this._StorageUsageReminderButton.Font = ((System.Drawing.Font)(resources.GetObject("_StorageUsageReminderButton.Font")));
            this._StorageUsageReminderButton.Image = null;
            this._StorageUsageReminderButton.Location = ((System.Drawing.Point)(resources.GetObject("_StorageUsageReminderButton.Location")));
            this._StorageUsageReminderButton.Name = "_StorageUsageReminderButton";
            this._StorageUsageReminderButton.Size = ((System.Drawing.Size)(resources.GetObject("_StorageUsageReminderButton.Size")));
            this._StorageUsageReminderButton.TabIndex = 5;
            this._StorageUsageReminderButton.Text = resources.GetString("_StorageUsageReminderButton.Text");
            this._StorageUsageReminderButton.Click += new System.EventHandler(this._StorageUsageReminderButton_Click);
            // 
            // _StorageUsageReminderLabel
            // 
            this._StorageUsageReminderLabel.Font = ((System.Drawing.Font)(resources.GetObject("_StorageUsageReminderLabel.Font")));
            this._StorageUsageReminderLabel.Image = null;
            this._StorageUsageReminderLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._StorageUsageReminderLabel.Location = ((System.Drawing.Point)(resources.GetObject("_StorageUsageReminderLabel.Location")));
            this._StorageUsageReminderLabel.Name = "_StorageUsageReminderLabel";
            this._StorageUsageReminderLabel.Size = ((System.Drawing.Size)(resources.GetObject("_StorageUsageReminderLabel.Size")));
            this._StorageUsageReminderLabel.TabIndex = 7;
            this._StorageUsageReminderLabel.Text = resources.GetString("_StorageUsageReminderLabel.Text");
            this._StorageUsageReminderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _VaultLocationBrowseButton
            // 
            this._VaultLocationBrowseButton.CommandButtonStyle = CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
            this._VaultLocationBrowseButton.Font = ((System.Drawing.Font)(resources.GetObject("_VaultLocationBrowseButton.Font")));
            this._VaultLocationBrowseButton.Image = null;
            this._VaultLocationBrowseButton.Location = ((System.Drawing.Point)(resources.GetObject("_VaultLocationBrowseButton.Location")));
            this._VaultLocationBrowseButton.Name = "_VaultLocationBrowseButton";
            this._VaultLocationBrowseButton.Size = ((System.Drawing.Size)(resources.GetObject("_VaultLocationBrowseButton.Size")));
            this._VaultLocationBrowseButton.TabIndex = 4;
            this._VaultLocationBrowseButton.Text = resources.GetString("_VaultLocationBrowseButton.Text");
            this._VaultLocationBrowseButton.Click += new System.EventHandler(this._VaultLocationBrowseButton_Click);
            // 
            // _DigitalVaultLocationTextBox
            // 
            this._DigitalVaultLocationTextBox.Font = ((System.Drawing.Font)(resources.GetObject("_DigitalVaultLocationTextBox.Font")));
            this._DigitalVaultLocationTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_DigitalVaultLocationTextBox.ImeMode")));
            this._DigitalVaultLocationTextBox.Location = ((System.Drawing.Point)(resources.GetObject("_DigitalVaultLocationTextBox.Location")));
            this._DigitalVaultLocationTextBox.Name = "_DigitalVaultLocationTextBox";
            this._DigitalVaultLocationTextBox.Size = ((System.Drawing.Size)(resources.GetObject("_DigitalVaultLocationTextBox.Size")));
            this._DigitalVaultLocationTextBox.TabIndex = 3;
            this._DigitalVaultLocationTextBox.Text = resources.GetString("_DigitalVaultLocationTextBox.Text");
            // 
            // _VaultLocationLabel
            // 
            this._VaultLocationLabel.Font = ((System.Drawing.Font)(resources.GetObject("_VaultLocationLabel.Font")));
            this._VaultLocationLabel.Image = null;
            this._VaultLocationLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._VaultLocationLabel.Location = ((System.Drawing.Point)(resources.GetObject("_VaultLocationLabel.Location")));
            this._VaultLocationLabel.Name = "_VaultLocationLabel";
            this._VaultLocationLabel.Size = ((System.Drawing.Size)(resources.GetObject("_VaultLocationLabel.Size")));
            this._VaultLocationLabel.TabIndex = 4;
            this._VaultLocationLabel.Text = resources.GetString("_VaultLocationLabel.Text");
            this._VaultLocationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _RecoverButton
            // 
            this._RecoverButton.CommandButtonStyle = CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
            this._RecoverButton.Font = ((System.Drawing.Font)(resources.GetObject("_RecoverButton.Font")));
            this._RecoverButton.Image = null;
            this._RecoverButton.Location = ((System.Drawing.Point)(resources.GetObject("_RecoverButton.Location")));
            this._RecoverButton.Name = "_RecoverButton";
            this._RecoverButton.Size = ((System.Drawing.Size)(resources.GetObject("_RecoverButton.Size")));
            this._RecoverButton.TabIndex = 8;
            this._RecoverButton.Text = resources.GetString("_RecoverButton.Text");
            this._RecoverButton.Click += new System.EventHandler(this._RecoverButton_Click);
            // 
            // _OffRadioButton
            // 
            this._OffRadioButton.Font = ((System.Drawing.Font)(resources.GetObject("_OffRadioButton.Font")));
            this._OffRadioButton.Image = null;
            this._OffRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._OffRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("_OffRadioButton.Location")));
            this._OffRadioButton.Name = "_OffRadioButton";
            this._OffRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("_OffRadioButton.Size")));
            this._OffRadioButton.TabIndex = 2;
            this._OffRadioButton.Text = resources.GetString("_OffRadioButton.Text");
            this._OffRadioButton.CheckedChanged += new System.EventHandler(this._OffRadioButton_CheckedChanged);
            // 
            // _ExcludeAudioAndVideoCheckBox
            // 
            this._ExcludeAudioAndVideoCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("_ExcludeAudioAndVideoCheckBox.Font")));
            this._ExcludeAudioAndVideoCheckBox.Image = null;
            this._ExcludeAudioAndVideoCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._ExcludeAudioAndVideoCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("_ExcludeAudioAndVideoCheckBox.Location")));
            this._ExcludeAudioAndVideoCheckBox.Name = "_ExcludeAudioAndVideoCheckBox";
            this._ExcludeAudioAndVideoCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("_ExcludeAudioAndVideoCheckBox.Size")));
            this._ExcludeAudioAndVideoCheckBox.TabIndex = 7;
            this._ExcludeAudioAndVideoCheckBox.Text = resources.GetString("_ExcludeAudioAndVideoCheckBox.Text");
            this._ExcludeAudioAndVideoCheckBox.CheckedChanged += new System.EventHandler(this._ExcludeAudioAndVideoCheckBox_CheckedChanged);
            // 
            // _DigitalNegativeLabel
            // 
            this._DigitalNegativeLabel.Font = ((System.Drawing.Font)(resources.GetObject("_DigitalNegativeLabel.Font")));
            this._DigitalNegativeLabel.Image = null;
            this._DigitalNegativeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._DigitalNegativeLabel.Location = ((System.Drawing.Point)(resources.GetObject("_DigitalNegativeLabel.Location")));
            this._DigitalNegativeLabel.Name = "_DigitalNegativeLabel";
            this._DigitalNegativeLabel.Size = ((System.Drawing.Size)(resources.GetObject("_DigitalNegativeLabel.Size")));
            this._DigitalNegativeLabel.TabIndex = 12;
            this._DigitalNegativeLabel.Text = resources.GetString("_DigitalNegativeLabel.Text");
            this._DigitalNegativeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _DigitalNegativeDescriptionLabel
            // 
            this._DigitalNegativeDescriptionLabel.Font = ((System.Drawing.Font)(resources.GetObject("_DigitalNegativeDescriptionLabel.Font")));
            this._DigitalNegativeDescriptionLabel.Image = null;
            this._DigitalNegativeDescriptionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._DigitalNegativeDescriptionLabel.Location = ((System.Drawing.Point)(resources.GetObject("_DigitalNegativeDescriptionLabel.Location")));
            this._DigitalNegativeDescriptionLabel.Name = "_DigitalNegativeDescriptionLabel";
            this._DigitalNegativeDescriptionLabel.Size = ((System.Drawing.Size)(resources.GetObject("_DigitalNegativeDescriptionLabel.Size")));
            this._DigitalNegativeDescriptionLabel.TabIndex = 13;
            this._DigitalNegativeDescriptionLabel.Text = resources.GetString("_DigitalNegativeDescriptionLabel.Text");
            this._DigitalNegativeDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PreferencesDigitalNegative
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._DigitalNegativeDescriptionLabel);
            this.Controls.Add(this._DigitalNegativeLabel);
            this.Controls.Add(this._ExcludeAudioAndVideoCheckBox);
            this.Controls.Add(this._OffRadioButton);
            this.Controls.Add(this._RecoverButton);
            this.Controls.Add(this._EditAndDeleteRadioButton);
            this.Controls.Add(this._CopyAllRadioButton);
            this.Controls.Add(this._VaultLocationLabel);
            this.Controls.Add(this._DigitalVaultLocationTextBox);
            this.Controls.Add(this._VaultLocationBrowseButton);
            this.Controls.Add(this._StorageUsageReminderLabel);
            this.Controls.Add(this._StorageUsageReminderButton);
            this.Controls.Add(this._ImageDeletedCheckBox);
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "PreferencesDigitalNegative";
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);
        }

        private void _VaultLocationBrowseButton_Click(object sender, System.EventArgs e)
        {
            // The dialog starts from the page's current location. Any result other than OK leaves
            // both the field and the text box unchanged.
            using (SelectImageVaultFolder selectFolder = new SelectImageVaultFolder(_VaultLocation))
            {
                DialogResult result = selectFolder.ShowDialog();
                if (DialogResult.OK == result)
                {
                    // The new location is read back from ImageVault rather than from the dialog,
                    // so the text box always shows what ImageVault holds after the dialog returns
                    // OK.
                    _VaultLocation = ImageVault.VaultLocation;
                    _DigitalVaultLocationTextBox.Text = ImageVault.VaultLocation;
                    _DigitalVaultLocationTextBox.SelectAll();
                }
            }
        }


        private void _StorageUsageReminderButton_Click(object sender, EventArgs e)
        {
            // The dialog is given the page's cached reminder values as its starting state.
            using (ImageVaultAlertSetting alertSetting = new ImageVaultAlertSetting(_StorageReminderEnabled, _StorageReminderMinRemainingSpaceInMB))
            {
                alertSetting.ShowDialog();
                // Values are read back from ImageVault after the dialog closes whatever its
                // result, so a cancelled dialog leaves the stored values in place.
                _StorageReminderEnabled = ImageVault.StorageReminderEnabled;
                _StorageReminderMinRemainingSpaceInMB = ImageVault.StorageReminderMinRemainingSpaceInMB;
            }
        }

        private void _RecoverButton_Click(object sender, System.EventArgs e)
        {
            using (RecoverOriginals recover = new RecoverOriginals())
            {
                // Forwarding the dialog's event to DoPostRecover passes each recovered path on to
                // this page's PostRecover subscribers. The dialog is disposed once ShowDialog
                // returns.
                recover.PostRecover += new RecoverOriginals.PostRecoverEventHandler(this.DoPostRecover);
                recover.ShowDialog();
            }
        }

        /// <summary>
        /// Radio buttons fire CheckedChanged when they are unchecked as well as when checked, so
        /// only the checked case acts. Switching to copy-all needs no confirmation.
        /// </summary>
        private void _CopyAllRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (_CopyAllRadioButton.Checked == true)
            {
                _LastVaultSetting = ImageVault.VaultSettingTypes.CopyAll;

                EnableVaultOptions(true);
            }
        }

        private void _EditAndDeleteRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking also raises this event, for example when another radio button in the
            // group is chosen; that case is ignored.
            if (!_EditAndDeleteRadioButton.Checked)
                return;

            // Confirmation is asked only when moving away from copy-all. Moving from Off or from
            // the same setting goes straight to the modified and deleted mode.
            if (_LastVaultSetting == ImageVault.VaultSettingTypes.CopyAll)
            {
                using (ChangeImageVaultSettingToEditedDeletedOnly changeDlg = new ChangeImageVaultSettingToEditedDeletedOnly())
                {
                    DialogResult result = changeDlg.ShowDialog();
                    if (DialogResult.Yes == result)
                    {
                        // Clearing the box runs _ImageDeletedCheckBox_CheckedChanged, so
                        // _RemoveDeleted becomes false as well.
                        _ImageDeletedCheckBox.Checked = false;
                    }
                    else
                    {
                        // Cancelling restores the buttons from the last accepted setting. Because
                        // this test only passes when that setting is CopyAll, only the first case
                        // can run here; checking the copy-all button also re-enables the options
                        // through its own handler.
                        switch (_LastVaultSetting)
                        {
                            case ImageVault.VaultSettingTypes.CopyAll:
                                // Checking copy-all unchecks this button, which calls this handler
                                // again, but that call returns at the first test.
                                _CopyAllRadioButton.Checked = true;
                                break;
                            case ImageVault.VaultSettingTypes.CopyModified:
                                _EditAndDeleteRadioButton.Checked = true;
                                _ImageDeletedCheckBox.Checked = true;
                                break;
                            case ImageVault.VaultSettingTypes.CopyModifiedDeleted:
                                _EditAndDeleteRadioButton.Checked = true;
                                break;
                        }
                        // Returning keeps _LastVaultSetting unchanged, so a later cancel restores
                        // the same earlier choice.
                        return;
                    }
                }
            }
            // The page itself always records CopyModifiedDeleted for this button; whether deleted
            // images are removed is saved separately through _RemoveDeleted.
            _LastVaultSetting = ImageVault.VaultSettingTypes.CopyModifiedDeleted;

            // Reached from Off, from copy-all after Yes, or from the same mode, so the options are
            // enabled in every accepted case.
            EnableVaultOptions(true);
        }

        private void _OffRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Because OnHandleCreated detaches this handler while it selects Off for a saved Off
            // setting, the dialog appears only when the user chooses Off.
            if (!_OffRadioButton.Checked)
                return;

            using (ChangeImageVaultSettingToOff changeDlg = new ChangeImageVaultSettingToOff())
            {
                // The dialog is shown on every change to Off that takes place while this handler
                // is attached.
                DialogResult result = changeDlg.ShowDialog();
                if (DialogResult.No == result)
                {
                    // Answering No puts the buttons back to the last accepted setting and leaves
                    // the options enabled. Any answer other than No, including closing the dialog,
                    // is taken as accepting Off.
                    switch (_LastVaultSetting)
                    {
                        // Checking the old button unchecks Off, and the extra call to this handler
                        // returns at its first test. Checking copy-all also runs its own handler,
                        // which enables the options.
                        case ImageVault.VaultSettingTypes.CopyAll:
                            _CopyAllRadioButton.Checked = true;
                            _LastVaultSetting = ImageVault.VaultSettingTypes.CopyAll;
                            break;
                        case ImageVault.VaultSettingTypes.CopyModified:
                            // With a previous mode of CopyModified, checking this button runs the
                            // edit handler: it records CopyModifiedDeleted and enables the
                            // options. The assignment two lines down then puts CopyModified back,
                            // so it must stay after the check.
                            _EditAndDeleteRadioButton.Checked = true;
                            _ImageDeletedCheckBox.Checked = true;
                            _LastVaultSetting = ImageVault.VaultSettingTypes.CopyModified;
                            break;
                        case ImageVault.VaultSettingTypes.CopyModifiedDeleted:
                            _EditAndDeleteRadioButton.Checked = true;
                            // This assignment runs after the edit handler, which here records the
                            // same value.
                            _LastVaultSetting = ImageVault.VaultSettingTypes.CopyModifiedDeleted;
                            break;
                    }
                }
                else
                {
                    // Off is accepted without changing ImageVault; stopping copying and clearing
                    // the list wait for UpdateVaultSettingsFile.
                    _LastVaultSetting = ImageVault.VaultSettingTypes.DoNotCopy;
                    EnableVaultOptions(false);
                }
            }
        }

        /// <summary>
        /// Covers only the store options; the three mode radio buttons stay enabled so that the
        /// mode can still be changed.
        /// </summary>
        private void EnableVaultOptions(bool enabled)
        {
            _RecoverButton.Enabled = enabled;
            _StorageUsageReminderButton.Enabled = enabled;
            _StorageUsageReminderLabel.Enabled = enabled;
            _DigitalVaultLocationTextBox.Enabled = enabled;
            _VaultLocationLabel.Enabled = enabled;
            // The browse button also needs move permission. For example, with enabled true and
            // ImageVault.MoveVaultEnabled false, the button stays disabled.
            _VaultLocationBrowseButton.Enabled = enabled && ImageVault.MoveVaultEnabled;
            _ImageDeletedCheckBox.Enabled = enabled;
            _ExcludeAudioAndVideoCheckBox.Enabled = enabled;
        }

        /// <summary>
        /// Keeps _RemoveDeleted equal to the box. It also runs when code sets the box, as at load
        /// time and in the edit handler.
        /// </summary>
        private void _ImageDeletedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (_ImageDeletedCheckBox.Checked)
            {
                _RemoveDeleted = true;
            }
            else
            {
                _RemoveDeleted = false;
            }
        }

        /// <summary>
        /// One box drives both exclusions. Checking it sets both fields to true and clearing it
        /// sets both to false, so a state with only one exclusion cannot be produced here.
        /// </summary>
        private void _ExcludeAudioAndVideoCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (_ExcludeAudioAndVideoCheckBox.Checked)
            {
                _ExcludeVideo = true;
                _ExcludeAudio = true;
            }
            else
            {
                _ExcludeVideo = false;
                _ExcludeAudio = false;
            }
        }

        /// <summary>
        /// Saves the page. Mode effects run first and depend on the old mode: stopping copying when
        /// leaving copy-all, clearing the negatives list and thumbnail cache for Off, and clearing
        /// the cache for the edit mode. The preferences are then written and the change event
        /// raised, and copying restarts last when copy-all was newly chosen.
        /// </summary>
        public void UpdateVaultSettingsFile()
        {
            bool doVacuum = false;

            // The wait cursor covers the stop, clear and write calls below and is reset at the
            // end.
            Cursor.Current = Cursors.WaitCursor;
            VaultPrefsData settingsFile = new VaultPrefsData();


            // The controls are read again at save time, so the saved values always match what is
            // shown, whatever the handlers last recorded.
            _RemoveDeleted = _ImageDeletedCheckBox.Checked;

            _ExcludeVideo = _ExcludeAudioAndVideoCheckBox.Checked;
            _ExcludeAudio = _ExcludeAudioAndVideoCheckBox.Checked;

            // The text box is read-only and is set only from ImageVault.VaultLocation, so this is
            // normally the location already held there.
            _VaultLocation = _DigitalVaultLocationTextBox.Text;

            // The previous setting is captured before anything is changed, so both the stop or
            // restart decisions and the settings-changed event can compare the old mode with the
            // new one.
            ImageVault.VaultSettingTypes oldSetting = ImageVault.VaultSetting;
            // The buttons are tested in this order. If none is checked, _LastVaultSetting keeps
            // the value the page last recorded and is saved as it is.
            if (_OffRadioButton.Checked)
            {
                // Background copying is stopped only when leaving copy-all. The list of negatives
                // is cleared whenever Off is saved, even if Off was already the setting.
                if (oldSetting == ImageVault.VaultSettingTypes.CopyAll)
                {
                    // they didn't want copy-all so kill the vacuum as well
                    DigitalNegative.StopVacuum();
                }
                // if we are turning the digital negative off, blow out the list
                DigitalNegative.ClearNegativesList();
                _LastVaultSetting = ImageVault.VaultSettingTypes.DoNotCopy;

                // Delete thumbnails so they'll be recreated
                try
                {
                    // Failures while deleting the cache are ignored so that the rest of the save
                    // still runs.
                    IXVEVO.CUE.Gallery.Thumbnails.GenerateThumbnail.DeleteCache(ImageVault.VaultLocation);
                }
                catch { }
            }
            else if (_CopyAllRadioButton.Checked)
            {
                _LastVaultSetting = ImageVault.VaultSettingTypes.CopyAll;

                // If copy-all wasn't already on arrange for reload
                if (oldSetting != ImageVault.VaultSettingTypes.CopyAll)
                {
                    // Example: old CopyModifiedDeleted with copy-all now checked sets doVacuum, so
                    // ReVacuum runs after saving. An old setting of CopyAll leaves it false, and
                    // copying already under way is not restarted.
                    doVacuum = true;
                }
            }
            else if (_EditAndDeleteRadioButton.Checked)
            {
                // Copying is stopped only when leaving copy-all; moving here from Off or from a
                // modified mode goes straight on to clear the cache.
                if (oldSetting == ImageVault.VaultSettingTypes.CopyAll)
                {
                    // if we are turning off copy-all, kill the vacuum as well
                    DigitalNegative.StopVacuum();
                }
                _LastVaultSetting = ImageVault.VaultSettingTypes.CopyModifiedDeleted;

                // Delete thumbnails so they'll be recreated
                try
                {
                    IXVEVO.CUE.Gallery.Thumbnails.GenerateThumbnail.DeleteCache(ImageVault.VaultLocation);
                }
                catch { }
            }

            // The preferences file is written and the event raised before the vacuum starts, so
            // copying runs with the new settings.
            ImageVault.UpdateVaultPrefsFile(_RemoveDeleted, _ExcludeVideo, _ExcludeAudio, _VaultLocation, _LastVaultSetting);
            // Handlers receive both the new and the old mode; the old one was captured before any
            // change was made.
            ImageVault.GenerateImageVaultSettingsChangedEvent(_LastVaultSetting, oldSetting);

            // If copy-all was just turned on, go immediately into the vacuuming.
            if (doVacuum)
            {
                // Runs only after the write and the event, so the new copy-all setting is already
                // stored.
                DigitalNegative.ReVacuum();

            }

            // Reached on the normal path only; the three modes all end here.
            Cursor.Current = Cursors.Default;
        }
        #endregion      
    }
}
