/*
 * A modal save-as form that collects a folder, a base file name and a file type, then checks and
 * combines them into one full path stored back in FileName. The Filter string is split into
 * description/pattern pairs: descriptions fill the type combo, and patterns supply the extension
 * for each type by the same index. OnLoad reads FileName, Filter, FilterIndex and Title once to
 * fill the controls, so they must be set before the form is shown. Picking a type or leaving the
 * name box keeps the name's extension in step with the selected type. OK normalizes the fields,
 * strips a recognized extension, appends the selected one, checks that the folder exists (offering
 * to create it) and asks before overwriting. Any failure keeps the form open and focuses the field
 * named in _NextSelectedField.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using Control = System.Windows.Forms.Control;

using IXVEVO.CUE.Utilities.Diagnostics;
using IXVEVO.CUE.Utilities.InteropServices;
using IXVEVO.CUE.Utilities.InteropServices.FliteRecorder;

using IXVEVO.CUE.Skinning.OneVoiceSkin;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Summary description for SaveAsFileDialog.
	/// </summary>
	public class SaveAsFileDialog : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form
	{
		/// <summary>
		/// Sentinel returned by FileTypeFromFileExtension when no pattern in _Filters matches.
		/// </summary>
		private const int _UnknownFileTypeZeroBased = -1;

		/// <summary>
		/// Pattern half of each pair, aligned with the combo items; "Bitmap|*.bmp|JPEG|*.jpg" gives
		/// {"*.bmp","*.jpg"}, whose Path.GetExtension values are ".bmp" and ".jpg". It stays null
		/// until a Filter with an even token count of at least two is set.
		/// </summary>
		private string[] _Filters;
        protected static HPDebug _HPDebug = HPDebug.GetInstance();

		protected CommandButton _CancelButton;
		protected CommandButton _OKButton;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _TypeLabel;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox _TypeComboBox;
		protected CommandButton _BrowseButton;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _FileNameLabel;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _LocationLabel;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.TextBox _FileNameTextBox;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.TextBox _LocationTextBox;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _TitleLabel;
		protected CommandButton _HelpButton;
		protected IXVEVO.CUE.Utilities.InteropServices.TapasCode _HelpCode = TapasCode.None;

		private string _Title = "";
		private string _FileName = "";
		private string _InitialDirectory = "";
		private string _Filter = "";
		/// <summary>
		/// One-based, so the default of 1 selects the first combo item.
		/// </summary>
		private int _FilterIndex = 1;
		private bool _WarnFileExists = true;
		private FileExtensionRules _FileExtensionRule = FileExtensionRules.CurrentFileType;
		private bool _SelectInitialFileType = true;

		/// <summary>
		/// Field to focus when OK is rejected; cleared at the start of each OK click, and
		/// DoNotClose falls back to the file name box.
		/// </summary>
		private Control _NextSelectedField = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SaveAsFileDialog()
		{
			// Runs the Filter setter; "" splits into a single token, so _Filters is left null.
			Filter = "";

			InitializeComponent();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SaveAsFileDialog));
			this._CancelButton = new CommandButton();
			this._OKButton = new CommandButton();
			this._TypeLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._TypeComboBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox();
			this._BrowseButton = new CommandButton();
			this._FileNameLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._LocationLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._FileNameTextBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.TextBox();
			this._LocationTextBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.TextBox();
			this._TitleLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._HelpButton = new CommandButton();
			this.SuspendLayout();
			// 
			// _CancelButton
			// 
			this._CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._CancelButton.BackColor = System.Drawing.SystemColors.Control;
			this._CancelButton.CommandButtonStyle = CommandButtonStyleEnum.StdCommandButton;
			this._CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._CancelButton.Font = ((System.Drawing.Font)(resources.GetObject("_CancelButton.Font")));
			this._CancelButton.Image = null;
			this._CancelButton.Location = ((System.Drawing.Point)(resources.GetObject("_CancelButton.Location")));
			this._CancelButton.Name = "_CancelButton";
			this._CancelButton.Size = ((System.Drawing.Size)(resources.GetObject("_CancelButton.Size")));
			this._CancelButton.TabIndex = 9;
			this._CancelButton.Text = resources.GetString("_CancelButton.Text");
			this._CancelButton.Click += new System.EventHandler(this._CancelButton_Click);
			// 
			// _OKButton
			// 
			this._OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._OKButton.BackColor = System.Drawing.SystemColors.Control;
			this._OKButton.CommandButtonStyle = CommandButtonStyleEnum.StdCommandButton;
			this._OKButton.Font = ((System.Drawing.Font)(resources.GetObject("_OKButton.Font")));
			this._OKButton.Image = null;
			this._OKButton.Location = ((System.Drawing.Point)(resources.GetObject("_OKButton.Location")));
			this._OKButton.Name = "_OKButton";
			this._OKButton.Size = ((System.Drawing.Size)(resources.GetObject("_OKButton.Size")));
			this._OKButton.TabIndex = 8;
			this._OKButton.Text = resources.GetString("_OKButton.Text");
			this._OKButton.Click += new System.EventHandler(this._OKButton_Click);
			// 
			// _TypeLabel
			// 
			this._TypeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
				| System.Windows.Forms.AnchorStyles.Top)));
			this._TypeLabel.Font = ((System.Drawing.Font)(resources.GetObject("_TypeLabel.Font")));
			this._TypeLabel.Image = null;
			this._TypeLabel.Location = ((System.Drawing.Point)(resources.GetObject("_TypeLabel.Location")));
			this._TypeLabel.Name = "_TypeLabel";
			this._TypeLabel.Size = ((System.Drawing.Size)(resources.GetObject("_TypeLabel.Size")));
			this._TypeLabel.TabIndex = 6;
			this._TypeLabel.Text = resources.GetString("_TypeLabel.Text");
			// 
			// _TypeComboBox
			// 
			this._TypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._TypeComboBox.Font = ((System.Drawing.Font)(resources.GetObject("_TypeComboBox.Font")));
			this._TypeComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_TypeComboBox.ImeMode")));
			this._TypeComboBox.ItemHeight = ((int)(resources.GetObject("_TypeComboBox.ItemHeight")));
			this._TypeComboBox.Location = ((System.Drawing.Point)(resources.GetObject("_TypeComboBox.Location")));
			this._TypeComboBox.Name = "_TypeComboBox";
			this._TypeComboBox.Size = ((System.Drawing.Size)(resources.GetObject("_TypeComboBox.Size")));
			this._TypeComboBox.TabIndex = 7;
			this._TypeComboBox.Text = resources.GetString("_TypeComboBox.Text");
			this._TypeComboBox.SelectedIndexChanged += new System.EventHandler(this._TypeComboBox_SelectedIndexChanged);
			// 
			// _BrowseButton
			// 
			this._BrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._BrowseButton.BackColor = System.Drawing.SystemColors.Control;
			this._BrowseButton.CommandButtonStyle = CommandButtonStyleEnum.StdCommandButton;
			this._BrowseButton.Font = ((System.Drawing.Font)(resources.GetObject("_BrowseButton.Font")));
			this._BrowseButton.Image = null;
			this._BrowseButton.Location = ((System.Drawing.Point)(resources.GetObject("_BrowseButton.Location")));
			this._BrowseButton.Name = "_BrowseButton";
			this._BrowseButton.Size = ((System.Drawing.Size)(resources.GetObject("_BrowseButton.Size")));
			this._BrowseButton.TabIndex = 5;
			this._BrowseButton.Text = resources.GetString("_BrowseButton.Text");
			this._BrowseButton.Click += new System.EventHandler(this._BrowseButton_Click);
			// 
			// _FileNameLabel
			// 
			this._FileNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
				| System.Windows.Forms.AnchorStyles.Top)));
			this._FileNameLabel.Font = ((System.Drawing.Font)(resources.GetObject("_FileNameLabel.Font")));
			this._FileNameLabel.Image = null;
			this._FileNameLabel.Location = ((System.Drawing.Point)(resources.GetObject("_FileNameLabel.Location")));
			this._FileNameLabel.Name = "_FileNameLabel";
			this._FileNameLabel.Size = ((System.Drawing.Size)(resources.GetObject("_FileNameLabel.Size")));
			this._FileNameLabel.TabIndex = 1;
			this._FileNameLabel.Text = resources.GetString("_FileNameLabel.Text");
			// 
			// _LocationLabel
			// 
			this._LocationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
				| System.Windows.Forms.AnchorStyles.Top)));
			this._LocationLabel.Font = ((System.Drawing.Font)(resources.GetObject("_LocationLabel.Font")));
			this._LocationLabel.Image = null;
			this._LocationLabel.Location = ((System.Drawing.Point)(resources.GetObject("_LocationLabel.Location")));
			this._LocationLabel.Name = "_LocationLabel";
			this._LocationLabel.Size = ((System.Drawing.Size)(resources.GetObject("_LocationLabel.Size")));
			this._LocationLabel.TabIndex = 3;
			this._LocationLabel.Text = resources.GetString("_LocationLabel.Text");
			// 
			// _FileNameTextBox
			// 
			this._FileNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
				| System.Windows.Forms.AnchorStyles.Top)));
			this._FileNameTextBox.Font = ((System.Drawing.Font)(resources.GetObject("_FileNameTextBox.Font")));
			this._FileNameTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_FileNameTextBox.ImeMode")));
			this._FileNameTextBox.Location = ((System.Drawing.Point)(resources.GetObject("_FileNameTextBox.Location")));
			this._FileNameTextBox.Name = "_FileNameTextBox";
			this._FileNameTextBox.Size = ((System.Drawing.Size)(resources.GetObject("_FileNameTextBox.Size")));
			this._FileNameTextBox.TabIndex = 2;
			this._FileNameTextBox.Text = resources.GetString("_FileNameTextBox.Text");
			this._FileNameTextBox.Leave += new System.EventHandler(this._FileNameTextBox_Leave);
			// 
			// _LocationTextBox
			// 
			this._LocationTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
				| System.Windows.Forms.AnchorStyles.Top)));
			this._LocationTextBox.Font = ((System.Drawing.Font)(resources.GetObject("_LocationTextBox.Font")));
			this._LocationTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_LocationTextBox.ImeMode")));
			this._LocationTextBox.Location = ((System.Drawing.Point)(resources.GetObject("_LocationTextBox.Location")));
			this._LocationTextBox.Name = "_LocationTextBox";
			this._LocationTextBox.Size = ((System.Drawing.Size)(resources.GetObject("_LocationTextBox.Size")));
			this._LocationTextBox.TabIndex = 4;
			this._LocationTextBox.Text = resources.GetString("_LocationTextBox.Text");
			// 
			// _TitleLabel
			// 
			this._TitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
				| System.Windows.Forms.AnchorStyles.Top)));
			this._TitleLabel.Font = ((System.Drawing.Font)(resources.GetObject("_TitleLabel.Font")));
			this._TitleLabel.Image = null;
			this._TitleLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._TitleLabel.Location = ((System.Drawing.Point)(resources.GetObject("_TitleLabel.Location")));
			this._TitleLabel.Name = "_TitleLabel";
			this._TitleLabel.Size = ((System.Drawing.Size)(resources.GetObject("_TitleLabel.Size")));
			this._TitleLabel.TabIndex = 0;
			this._TitleLabel.Text = resources.GetString("_TitleLabel.Text");
			// 
			// _HelpButton
			// 
			this._HelpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._HelpButton.BackColor = System.Drawing.SystemColors.Control;
			this._HelpButton.CommandButtonStyle = CommandButtonStyleEnum.StdCommandButton;
			this._HelpButton.Font = ((System.Drawing.Font)(resources.GetObject("_HelpButton.Font")));
			this._HelpButton.Image = null;
			this._HelpButton.Location = ((System.Drawing.Point)(resources.GetObject("_HelpButton.Location")));
			this._HelpButton.Name = "_HelpButton";
			this._HelpButton.Size = ((System.Drawing.Size)(resources.GetObject("_HelpButton.Size")));
			this._HelpButton.TabIndex = 10;
			this._HelpButton.Text = resources.GetString("_HelpButton.Text");
			this._HelpButton.Click += new System.EventHandler(this._HelpButton_Click);
			// 
			// SaveAsFileDialog
			// 
			this.AcceptButton = this._OKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this._CancelButton;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this._HelpButton);
			this.Controls.Add(this._TitleLabel);
			this.Controls.Add(this._FileNameTextBox);
			this.Controls.Add(this._LocationTextBox);
			this.Controls.Add(this._CancelButton);
			this.Controls.Add(this._OKButton);
			this.Controls.Add(this._TypeLabel);
			this.Controls.Add(this._TypeComboBox);
			this.Controls.Add(this._BrowseButton);
			this.Controls.Add(this._FileNameLabel);
			this.Controls.Add(this._LocationLabel);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "SaveAsFileDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}
		#endregion

		protected override void OnLoad(EventArgs e) 
		{
			base.OnLoad(e);

			if(!DesignMode) 
			{ 
				this.BackColor = Skin.GetColor("White");

				_LocationLabel.BackColor = Skin.GetColor("White");
				_LocationLabel.ForeColor = Skin.GetColor("Black");
				_LocationTextBox.BackColor = Skin.GetColor("White");
				_LocationTextBox.ForeColor = Skin.GetColor("Black");

				_FileNameLabel.BackColor = Skin.GetColor("White");
				_FileNameLabel.ForeColor = Skin.GetColor("Black");
				_FileNameTextBox.BackColor = Skin.GetColor("White");
				_FileNameTextBox.ForeColor = Skin.GetColor("Black");

				_TypeLabel.BackColor = Skin.GetColor("White");
				_TypeLabel.ForeColor = Skin.GetColor("Black");
				_TypeComboBox.BackColor = Skin.GetColor("White");
				_TypeComboBox.ForeColor = Skin.GetColor("Black");

				_TitleLabel.Text = this.Title;
				Icon = Skin.GetIconByID("fw\\fw-IZShrek.ico");

				// Only the base name is shown; selecting a type below fires the combo's change
				// handler, which appends that type's extension.
				_FileNameTextBox.Text = Path.GetFileNameWithoutExtension(_FileName);
				try
				{
					// GetDirectoryName throws on invalid path characters; the location is then
					// left as designed.
					_LocationTextBox.Text = Path.GetDirectoryName(_FileName);
				}
				catch
				{
				}

				string[] tokens = Filter.Split('|');

				// At least one description/pattern pair is needed; the descriptions are the tokens
				// at even indexes.
				if (tokens.Length >= 2)
				{
					for (int i = 0; i < tokens.Length; i += 2)
					{
						this._TypeComboBox.Items.Add(tokens[i]);
					}

					// FilterIndex 1 gives index 0, and 0 gives -1, which leaves nothing selected.
					this._TypeComboBox.SelectedIndex = FilterIndexZeroBased;
				}
                if (_SelectInitialFileType)
                {
                    // Overrides the FilterIndex choice with the type matching the incoming file's
                    // extension; "C:\pics\a.jpg" with the filters above selects index 1.
                    int type = FileTypeFromFileExtension(FileName);
                    if (type != _UnknownFileTypeZeroBased)
                    {
                        this._TypeComboBox.SelectedIndex = type;
                    }
                }

				// Help stays disabled unless a TapasHelpCode other than None was set.
				_HelpButton.Enabled = !(_HelpCode == TapasCode.None);
			}
		}

		private void _CancelButton_Click(object sender, EventArgs e) 
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// The OK button has no DialogResult of its own, so the form closes only when the end of
		/// this handler sets OK; DoNotClose sets None to keep it open.
		/// </summary>
		protected void _OKButton_Click(object sender, EventArgs e) 
		{
			using (_HPDebug.CodeBlock)
			{
				_NextSelectedField = null;

				if(!NormalizePathComponents())
				{
					// try again, so the user can help CUE
					DoNotClose();					
					return;
				}

				// Removes an extension the user typed that matches a known type, so "photo.jpg"
				// becomes "photo" and is not saved as "photo.jpg.jpg".
				StripValidExtensionFromFileNameTextBox();
				// Empty when there are no patterns or no selection, so the name is then used as
				// typed.
				string selectedExtension = (_Filters != null && _TypeComboBox.SelectedIndex >= 0) ? Path.GetExtension(_Filters[_TypeComboBox.SelectedIndex]) : string.Empty;
				string path = CombinePathComponentsAndCheckValidity(_LocationTextBox.Text, _FileNameTextBox.Text, selectedExtension);
				if (path == null || path == string.Empty)
				{
					// try again, so the user can help CUE
					DoNotClose();
					return;
				}

				if (WarnFileExists && File.Exists(path))
				{
					// Any answer other than Yes, including None if the warning dialog failed,
					// keeps the form open.
					DialogResult result = ShowSaveExistsWarningDialog(path);

					if (result != System.Windows.Forms.DialogResult.Yes)
					{
						// try again, so the user can help CUE
						DoNotClose();
						return;
					}
				}

				DialogResult = DialogResult.OK;

				// FileName becomes the full checked path, e.g. "C:\docs\a.jpg".
				FileName = path;
				// Stored back one-based through FilterIndexZeroBased.
				FilterIndexZeroBased = _TypeComboBox.SelectedIndex;
			}
		}

		private void DoNotClose()
		{
			if (_NextSelectedField == null)
			{
				_NextSelectedField = _FileNameTextBox;
			}
			_NextSelectedField.Select();
			// None cancels the close that a DialogResult set earlier in the click would cause.
			DialogResult = System.Windows.Forms.DialogResult.None;
		}

		private void _HelpButton_Click(object sender, EventArgs e) 
		{
			ShowHelp(_HelpCode);
		}

		/// <summary>
		/// Launches help for the given code, then increments a usage counter; any failure in either
		/// step is swallowed so help never breaks the dialog.
		/// </summary>
		protected void ShowHelp(TapasCode helpCode) 
		{
			FliteRecorder recorder = null;
			try
			{
				_HPDebug.Format("Showing help TapasCode={0}={1}", _HelpCode, _HelpCode.ToString());
				if (helpCode != TapasCode.None)
				{
					Tapas.LaunchHelp(helpCode);

					#region Record this as a click
					try
					{
						recorder = new FliteRecorder();
					}
					catch
					{
						recorder = null;
					}

					if (recorder != null)
					{
						try
						{
							recorder.UpdateCounter(UpdateFliteRecorderEnum.WhatsThisCount, FliteRecorder.ObmeLia_SWCStrPCPhotoEditor, 1);
						}
						catch
						{
						}
					}
					#endregion
				}
			}
			catch
			{
			}
		}

		private void _BrowseButton_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog file = new FolderBrowserDialog();
			file.Description = _LocationLabel.Text;
			file.ShowNewFolderButton = true;
			// The folder browser opens at the typed location, and only an OK result replaces it.
			file.SelectedPath = _LocationTextBox.Text;
			if (file.ShowDialog(this) == DialogResult.OK)
			{
				_LocationTextBox.Text = file.SelectedPath;
			}
		}

		private void _FileNameTextBox_Leave(object sender, EventArgs e)
		{
            string fileName = _FileNameTextBox.Text;
            // Typing a known extension selects its type; if that changes the index, the combo
            // handler re-strips and re-appends the extension.
            int type = FileTypeFromFileExtension(fileName);
            if (type != _UnknownFileTypeZeroBased)
            {
                _TypeComboBox.SelectedIndex = type;
            }
		}

		/// <summary>
		/// Re-splits location plus name so folder parts typed in the name move to the location box;
		/// "C:\docs" with "sub\a.jpg" becomes "C:\docs\sub" and "a.jpg", and a rooted name replaces
		/// the location outright. Returns true only when the name and the resulting folder are both
		/// non-empty, and shows the invalid-path warning otherwise.
		/// </summary>
		private bool NormalizePathComponents()
		{
			bool result = false;
			try
			{
				string name = _FileNameTextBox.Text.Trim();
				if (name != string.Empty) 
				{
					// combine the components
					string folder;
					folder = _LocationTextBox.Text.Trim();
					string combined = System.IO.Path.Combine(folder, name);
					folder = System.IO.Path.GetDirectoryName(combined).Trim();
					_LocationTextBox.Text = folder;
					name = System.IO.Path.GetFileNameWithoutExtension(combined).Trim();
					string extension = System.IO.Path.GetExtension(combined).Trim();
					_FileNameTextBox.Text = name + extension;

					// A blank location with a plain name such as "a.jpg" yields an empty folder,
					// so focus goes to the location box.
					if (folder != string.Empty) 
					{
						result = true;
					}
					else 
					{
						_NextSelectedField = _LocationTextBox;
					}
				}
				else 
				{
					_NextSelectedField = _FileNameTextBox;
				}
			}
			catch (Exception e)
			{
				// Invalid path characters make Path.Combine or GetDirectoryName throw; result
				// stays false.
				_HPDebug.Format("Failed to Path.Combine(\"{0}\", \"{1}\".  Exception={2}", _LocationTextBox.Text, _FileNameTextBox.Text, e);
			}

			if (!result) 
			{
				// A plain string join is used for the message because Path.Combine may be what
				// failed.
				string path = RoughCombine(_LocationTextBox.Text, _FileNameTextBox.Text);
				ShowInvalidPathWarning(Resources.SaveAsInvalidPathWarning, path);
			}
			return result;
		}

		/// <summary>
		/// Joins with a directory separator unless the location box text already ends with one;
		/// "C:\docs" and "a?b" give "C:\docs\a?b" without validating characters.
		/// </summary>
		private string RoughCombine(string folder, string name)
		{
			if (folder == null) folder = string.Empty;
			if (name == null) name = string.Empty;

			StringBuilder builder = new StringBuilder(folder);
			string trimmedFolder = _LocationTextBox.Text;
			if (!trimmedFolder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
			{
				builder.Append(System.IO.Path.DirectorySeparatorChar);
			}
			builder.Append(name);
			return builder.ToString();
		}

		/// <summary>
		/// If the name's extension matches any pattern's extension (case-insensitive, invariant
		/// culture), removes it while keeping any folder part. Under ExtensionForcesTypeChange the
		/// matching type is also selected; otherwise the type is kept, so "a.bmp" with JPEG
		/// selected becomes "a" and is saved as "a.jpg". A null _Filters throws
		/// NullReferenceException here, which is caught and logged.
		/// </summary>
		private void StripValidExtensionFromFileNameTextBox()
		{
			try 
			{
				int result = -1;
				string extension = Path.GetExtension(_FileNameTextBox.Text);
				for (int i = 0; i < _Filters.Length; ++i) 
				{
					string cmp = Path.GetExtension(_Filters[i]);
					if (string.Compare(extension, cmp, true, CultureInfo.InvariantCulture) == 0) 
					{
						result = i;
						break;
					}
				}

				if (result != -1) 
				{
					if (_FileExtensionRule == FileExtensionRules.ExtensionForcesTypeChange)
					{
						_TypeComboBox.SelectedIndex = result;
					}
					_FileNameTextBox.Text = Path.Combine(Path.GetDirectoryName(_FileNameTextBox.Text), Path.GetFileNameWithoutExtension(_FileNameTextBox.Text));
				}
			}
			catch (Exception exc)
			{
				_HPDebug.Format("Failed.  Probably invalid characters in \"{0}\".  Exception={1}", _FileNameTextBox.Text, exc);
			}
		}

		/// <summary>
		/// Returns the first pattern index whose extension matches, or -1 when none matches,
		/// _Filters is null or the name has invalid characters.
		/// </summary>
		private int FileTypeFromFileExtension(string fileName)
		{
			int result = _UnknownFileTypeZeroBased;
			try 
			{
				string extension = Path.GetExtension(fileName);
				for (int i = 0; i < _Filters.Length; ++i) 
				{
					string cmp = Path.GetExtension(_Filters[i]);
					if (string.Compare(extension, cmp, true, CultureInfo.InvariantCulture) == 0) 
					{
						result = i;
						break;
					}
				}
			}
			catch (Exception exc)
			{
                _HPDebug.Format("Failed.  Probably invalid characters in \"{0}\".  Exception={1}", _FileNameTextBox.Text, exc);
			}
			return result;
		}

		/// <summary>
		/// Returns the full path to save to, or null when the folder is invalid, missing and not
		/// created, or the combined path is invalid. Each failure sets _NextSelectedField to the
		/// field to fix, and at most one invalid-path warning is shown.
		/// </summary>
		private string CombinePathComponentsAndCheckValidity(string folder, string name, string extension)
		{
			DirectoryInfo dirInfo = null;
			string obviouslyInvalidPath = null;
			string invalidPathResourceName = null;
			bool validDirInfo = false;
			bool validDirExists = false;
			string filename = name + extension;
			string result = null;

			try 
			{
				// DirectoryInfo throws for an empty or malformed folder.
				dirInfo = new DirectoryInfo(folder);
				validDirInfo = true;
			}
			catch (Exception exc) 
			{
				_HPDebug.Format("Failed to instantiate DirInfo for \"{0}\".  Exception={1}", folder, exc);
				_NextSelectedField = _LocationTextBox;
				obviouslyInvalidPath = folder;
				invalidPathResourceName = Resources.SaveAsInvalidPathWarning;
			}

			if (validDirInfo)
			{
				// Shows the resolved absolute folder, so a relative entry is expanded against the
				// current directory.
				_LocationTextBox.Text = dirInfo.FullName;
				validDirExists = dirInfo.Exists;
				if (!validDirExists)
				{
					// Declining, or a dialog that failed and returned None, leaves result null
					// without a further warning.
					DialogResult diagResult = ShowPathNotFoundDialog(dirInfo.FullName);
					if (diagResult == DialogResult.Yes)
					{
						try 
						{
							dirInfo.Create();
							validDirExists = true;
						}
						catch (Exception exc1)
						{
							_HPDebug.Format("Failed to create folder \"{0}\".  Exception={1}", dirInfo.FullName, exc1);
							_NextSelectedField = _LocationTextBox;
							obviouslyInvalidPath = dirInfo.FullName;
							invalidPathResourceName = Resources.SaveAsInvalidPathWarning;
						}
					}
					else
					{
						_NextSelectedField = _LocationTextBox;
					}
				}

				if (validDirExists)
				{
					try
					{
						result = Path.Combine(dirInfo.FullName, filename);
						// Built only to validate the combined path; an invalid path makes it
						// throw.
						FileInfo fileInfo = new FileInfo(result);
					}
					catch (Exception exc2)
					{
						_HPDebug.Format("Failed to instantiate FileInfo \"{0}\".  Exception={1}", result, exc2);
						_NextSelectedField = _FileNameTextBox;
						obviouslyInvalidPath = result;
						invalidPathResourceName = Resources.SaveAsInvalidPathWarning;
					}
				}
			}

			if (obviouslyInvalidPath != null)
			{
				ShowInvalidPathWarning(invalidPathResourceName, obviouslyInvalidPath);
				result = null;
			}
			return result;
		}

		private void ShowInvalidPathWarning(string formatResourceName, string path)
		{
			try 
			{
				// The form is disabled while the message shows and re-enabled in finally even if
				// formatting or display fails.
				this.Enabled = false;
				// formatResourceName is a resource key; the looked-up text is a format string
				// whose {0} receives the path.
				string format = Resources.StringResourceManager.GetString(formatResourceName);
				string warning = string.Format(format, path);
				MessageDialog.Show(this, warning, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch
			{
			}
			finally
			{
				this.Enabled = true;
			}
		}

		private DialogResult ShowPathNotFoundDialog(string path)
		{
			// None is returned if the dialog throws, which callers treat the same as No.
			DialogResult result = DialogResult.None;
			try 
			{
				this.Enabled = false;
				result = SavePathNotFoundDialog.Show(this, path);
			}
			catch
			{
			}
			finally
			{
				this.Enabled = true;
			}
			return result;
		}

		private DialogResult ShowSaveExistsWarningDialog(string path)
		{
			DialogResult result = DialogResult.None;
			try 
			{
				this.Enabled = false;
				result = SaveExistsWarningDialog.Show(this, path);
			}
			catch
			{
			}
			finally
			{
				this.Enabled = true;
			}
			return result;
		}
		[Browsable(false)]
		protected int FilterIndexZeroBased
		{
			get 
			{
				return FilterIndex - 1;
			}
			set
			{
				FilterIndex = value + 1;
			}
		}

		#region Properties
		[Category("Behavior")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Set the full path and file name of the selected file.")]
		public string FileName
		{
			get { return _FileName; }
			set { _FileName = value; }
		}

		[Category("Behavior")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Set the initial directory (folder) to be opened in the dialog.")]
		public string InitialDirectory
		{
			get { return _InitialDirectory; }
			set { _InitialDirectory = value; }
		}

		[Category("Behavior")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Set the filter list for file name extensions.")]
		public string Filter
		{
			get { return _Filter; }
			set 
			{
				_Filter = value;

				string[] filters = Filter.Split('|');
				// An odd count such as "Bitmap|*.bmp|JPEG" (three tokens) leaves _Filters
				// unchanged, while OnLoad still adds combo items for it.
				if (filters.Length >= 2 && filters.Length % 2 == 0) 
				{
					_Filters = new string[filters.Length / 2];
					for (int i = 0; i < filters.Length / 2; ++i) 
					{
						_Filters[i] = filters[i * 2 + 1];
					}
				}
			}
		}

		[Category("Behavior")]
		[Browsable(true)]
		[Description("Set the initial index for the filter list.  1 is the first item")]
		[DefaultValue(0)]
		public int FilterIndex
		{
			get { return _FilterIndex; }
			set { _FilterIndex = value; }
		}

		[Category("Behavior")]
		[Browsable(true)]
		[Description("Determines if the original file's extension is initialloy selected in the File Type combo box")]
		[DefaultValue(true)]
		[Localizable(false)]
		public bool SelectInitialFileType
		{
			get { return _SelectInitialFileType; }
			set { _SelectInitialFileType = value; }
		}

		[Category("Behavior")]
		[DefaultValue(true)]
		[Browsable(true)]
		[Description("Set to warn if file already exists when save is clicked.")]
		public bool WarnFileExists
		{
			get { return _WarnFileExists; }
			set { _WarnFileExists = value; }
		}

		[Category("Behavior")]
		[DefaultValue("CurrentFileType")]
		[Browsable(true)]
		[Description("Set the rule for how the file type is affected by a valid extension entered by the user.")]
		[Localizable(false)]
		public FileExtensionRules FileExtensionRule
		{
			get { return _FileExtensionRule; }
			set { _FileExtensionRule = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		public TapasCode TapasHelpCode
		{
			get { return _HelpCode; }
			set { _HelpCode = value; }
		}

		[DefaultValue(0)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		public string Title
		{
			get { return _Title; }
			set { _Title = value; }
		}
		#endregion

		private void _TypeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_TypeComboBox.SelectedIndex >= 0)
			{
				StripValidExtensionFromFileNameTextBox();
				// Swaps the extension for the chosen type: with ".bmp" and ".jpg" patterns,
				// "a.bmp" becomes "a.jpg" when JPEG is picked.
				_FileNameTextBox.Text += System.IO.Path.GetExtension(_Filters[_TypeComboBox.SelectedIndex]);
			}
		}
	}
}
