/*
 * Hosts a PrintUIBaseControl in a fixed-size modal form and passes most printing properties
 * straight through to it, so the form itself keeps only the dialog type and the preview-button
 * flag. Callers set DialogType and PreviewVisible and call Initialize before showing the form.
 * OnLoad shows or hides the media link depending on culture, and OnActivated rewrites the title
 * and main button text each time the form is activated. Print and Cancel return OK or Cancel to
 * the caller, while the optional Preview button raises PreviewClicked and leaves the form open.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Resources;

using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Utilities.EventHelper;


namespace IXVEVO.CUE.Printing.Subsystem.Dialogs
{
	// Print Dialog is a Windows Form wrapper around PrintUIBaseControl
	[ComVisible(false)]
	[ClassInterface(ClassInterfaceType.None)]
	public class PrintDialog : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form
	{
	#region Private Fields
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Button _PrintButton;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Button _CancelButton;
		private PrintUIBaseControl _PrintUIControl;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Button _PreviewButton;
		private PrintResources.Resources _Resources = new PrintResources.Resources();
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _MediaMessage;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.LinkLabel _MediaURL_DoNotTranslate;

		private PrintDialogType _DialogType = PrintDialogType.Print;

		/// <summary>
		/// Kept apart from the button's Visible state because OnActivated hides the button in
		/// Preview mode and restores this value in Print mode.
		/// </summary>
		private bool _PreviewVisible = false;

		// Required designer variable.
		private System.ComponentModel.Container components = null;
	#endregion

	#region Constructor/Destructor
		public PrintDialog()
		{
			InitializeComponent();
			AutoScale = false;
			// We want to hide the Preview button by default and expose the show preview option through the public methods
			_PreviewButton.Visible = false;

			// The Preview button has no DialogResult, so clicking it only raises PreviewClicked
			// and the dialog stays open.
			_PreviewButton.Click += new EventHandler(this._PreviewButton_Click);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	#endregion

	#region Public Properties
		/// <summary>
		/// The PrintDocument that has been selected by the user to be printed
		/// </summary>
		public System.Drawing.Printing.PrintDocument PrintDocument
		{
			get
			{
				return _PrintUIControl.PrintDocument;
			}
		}

		/// <summary>
		/// Get / Set the DialogType that will be showed by this wrapper
		/// </summary>
		public PrintDialogType DialogType
		{
			get
			{
				return _DialogType;
			}
			set
			{
				_DialogType = value;
			}
		}

		/// <summary>
		/// Get / Set the Selected Paper Size with the Print Dialog
		/// </summary>
		public System.Drawing.Printing.PaperSize SelectedPaperSize
		{
			get
			{
				return _PrintUIControl.SelectedPaperSize;
			}
			set
			{
				_PrintUIControl.SelectedPaperSize = value;
			}
		}

		public PaperSizeWrapperCollection PaperSizes
		{
			get
			{
				return _PrintUIControl.PaperSizes;
			}
		}

		public string SelectedPrinterName
		{
			get
			{
				return _PrintUIControl.SelectedPrinterName;
			}
		}

		public bool PreviewVisible
		{
			get
			{
				return _PreviewVisible;
			}
			set
			{
				// Set DialogType before this property: asking for the button in Preview mode
				// throws, while false is accepted in either mode. For example, DialogType =
				// Preview followed by PreviewVisible = true throws ArgumentException.
				if(_DialogType == PrintDialogType.Preview)
				{
					if(value == true)
					{
						throw new ArgumentException("Cannot display dedicated Preview button when dialog is in Preview mode", "PreviewVisible");
					}
				}
				_PreviewVisible = value;
				_PreviewButton.Visible = value;
			}
		}

		public bool CopyOptionsVisible
		{
			get
			{
				return _PrintUIControl.CopyOptionsVisible;
			}
			set
			{
				_PrintUIControl.CopyOptionsVisible = value;
			}
		}

		public bool OrientationOptionsVisible
		{
			get
			{
				return _PrintUIControl.OrientationOptionsVisible;
			}
			set
			{
				_PrintUIControl.OrientationOptionsVisible = value;
			}
		}

		public bool PrintQualityOptionsVisible
		{
			get
			{
				return _PrintUIControl.PrintQualityOptionsVisible;
			}
			set
			{
				_PrintUIControl.PrintQualityOptionsVisible = value;
			}
		}

		public IXVEVO.CUE.Utilities.InteropServices.Win32.Win32GDI.DMMEDIA MediaType
		{
			get
			{
				// The control stores the media type as a uint, so the enum is cast in both
				// directions with no range check; a number outside DMMEDIA round-trips unchanged.
				return (IXVEVO.CUE.Utilities.InteropServices.Win32.Win32GDI.DMMEDIA)_PrintUIControl.SelectedMediaType;
			}
			set
			{
				_PrintUIControl.SelectedMediaType = (uint)value;
			}
		}

		public IXVEVO.CUE.Utilities.InteropServices.Win32.Win32GDI.DMRES PrintQuality
		{
			get
			{
				return _PrintUIControl.SelectedPrintQuality;
			}
			set
			{
				_PrintUIControl.SelectedPrintQuality = value;
			}
		}

		public IXVEVO.CUE.Utilities.InteropServices.Win32.Win32GDI.dmOrient Orientation
		{
			get
			{
				return _PrintUIControl.SelectedOrientation;
			}
			set
			{
				_PrintUIControl.SelectedOrientation = value;
			}
		}

		public bool AutoDuplex
		{
			get
			{
				return _PrintUIControl.AutoDuplex;
			}
			set
			{
				_PrintUIControl.AutoDuplex = value;
			}
		}

		public System.Drawing.Printing.Duplex Duplex
		{
			get
			{
				return _PrintUIControl.DuplexPrinting;
			}
			set
			{
				_PrintUIControl.DuplexPrinting = value;
			}
		}
	#endregion

	#region Events
		public event System.EventHandler PreviewClicked;
	#endregion

	#region Public Calls
		public void Initialize(IXVEVO.CUE.Printing.Subsystem.PrintSettingData psData)
		{
			// The control's DoCallInitialize flag is already false by the time it receives the
			// settings.
			_PrintUIControl.DoCallInitialize = false;
			_PrintUIControl.Initialize(psData);
		}
		public void Initialize(IXVEVO.CUE.Printing.Subsystem.PrintSettingData psData, bool usePhotoDefaults)
		{
			// Set first so the control sees the photo-defaults choice during Initialize.
			_PrintUIControl.UsePhotoDefaults = usePhotoDefaults;
			Initialize(psData);
		}
		public void SetSelectedPrinter(string selectedPrinter)
		{
			this._PrintUIControl.SetSelectedPrinter(selectedPrinter);
		}
	#endregion


	#region Overrides
		protected override void OnLoad(EventArgs e)
		{
			// The name comparison is exact and case-sensitive, so only the en-US culture keeps the
			// link; en-GB or a neutral "en" hides it.
			CultureInfo currentSession = CultureInfo.CurrentCulture;

			// If locale is other than US then hide the link else setup to show it because link is a DONOTTRANSLATE
			if(string.Compare(currentSession.Name, "en-US", false, CultureInfo.InvariantCulture) == 0)
			{
				// The whole label text becomes the link, and the handler is attached only in this
				// branch, so a hidden label never launches anything.
				_MediaURL_DoNotTranslate.LinkArea = new LinkArea(0, _MediaURL_DoNotTranslate.Text.Length);
				_MediaURL_DoNotTranslate.LinkClicked += new LinkLabelLinkClickedEventHandler(this._MediaURL_DoNotTranslate_LinkClicked);
			}
			else
			{
				// Hide the Link Label and resize the dialog
				this.Height -= _MediaURL_DoNotTranslate.Height;
				// Together with the height reduction above, this removes the link's space and
				// hides it; disabling it also keeps it from taking focus.
				_MediaURL_DoNotTranslate.Visible = false;
				_MediaURL_DoNotTranslate.Enabled = false;
			}

			base.OnLoad (e);
		}

		protected override void OnActivated(EventArgs e)
		{
			// Runs on every activation, so titles and preview visibility follow any DialogType
			// change made between shows. In Preview mode the Preview button is hidden whatever
			// PreviewVisible says, and unknown types fall back to Print.
			switch(_DialogType)
			{
				case PrintDialogType.Preview:
					SetDialogToPrintPreview();
					_PreviewButton.Visible = false;
					break;

				case PrintDialogType.Print:
				default:
					SetDialogToPrint();
					_PreviewButton.Visible = _PreviewVisible;
					break;
			}

			base.OnActivated (e);
		}
	#endregion

	#region Private Methods
		private void SetDialogToPrintPreview()
		{
			_PrintButton.Text = _Resources.StringResourceManager.GetString(Resources._PreviewButtonText);
			this.Text = _Resources.StringResourceManager.GetString(Resources._PreviewTitle);
		}

		private void SetDialogToPrint()
		{
			_PrintButton.Text = _Resources.StringResourceManager.GetString(Resources._PrintButtonText);
			this.Text = _Resources.StringResourceManager.GetString(Resources._PrintTitle);
		}
	#endregion

	#region Form Layout
		/// <summary>
		/// Builds every child from the form's resource file, so fonts, positions, sizes and texts
		/// can be localized. Print and Cancel carry OK and Cancel results and serve as the Accept
		/// and Cancel buttons, so Enter and Esc close the dialog with those results.
		/// </summary>
		private void InitializeComponent() 
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintDialog));
			this._PrintButton = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Button();
			this._CancelButton = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Button();
			this._PrintUIControl = new PrintUIBaseControl();
			this._PreviewButton = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Button();
			this._MediaMessage = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._MediaURL_DoNotTranslate = new IXVEVO.CUE.Windows.Controls.LimitedL10N.LinkLabel();
			this.SuspendLayout();
			// 
			// _PrintButton
			// 
			this._PrintButton.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this._PrintButton.DialogResult = DialogResult.OK;
			this._PrintButton.Font = ((System.Drawing.Font)(resources.GetObject("_PrintButton.Font")));
			this._PrintButton.Image = null;
			this._PrintButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._PrintButton.Location = ((System.Drawing.Point)(resources.GetObject("_PrintButton.Location")));
			this._PrintButton.Name = "_PrintButton";
			this._PrintButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_PrintButton.RightToLeft")));
			this._PrintButton.Size = ((System.Drawing.Size)(resources.GetObject("_PrintButton.Size")));
			this._PrintButton.TabIndex = 1;
			this._PrintButton.Text = resources.GetString("_PrintButton.Text");
			// 
			// _CancelButton
			// 
			this._CancelButton.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this._CancelButton.DialogResult = DialogResult.Cancel;
			this._CancelButton.Font = ((System.Drawing.Font)(resources.GetObject("_CancelButton.Font")));
			this._CancelButton.Image = null;
			this._CancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._CancelButton.Location = ((System.Drawing.Point)(resources.GetObject("_CancelButton.Location")));
			this._CancelButton.Name = "_CancelButton";
			this._CancelButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_CancelButton.RightToLeft")));
			this._CancelButton.Size = ((System.Drawing.Size)(resources.GetObject("_CancelButton.Size")));
			this._CancelButton.TabIndex = 2;
			this._CancelButton.Text = resources.GetString("_CancelButton.Text");
			// 
			// _PrintUIControl
			// 
			this._PrintUIControl.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._PrintUIControl.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._PrintUIControl.CopyOptionsVisible = true;
			this._PrintUIControl.Font = ((System.Drawing.Font)(resources.GetObject("_PrintUIControl.Font")));
			this._PrintUIControl.Location = ((System.Drawing.Point)(resources.GetObject("_PrintUIControl.Location")));
			this._PrintUIControl.Name = "_PrintUIControl";
			this._PrintUIControl.OrientationOptionsVisible = true;
			this._PrintUIControl.PrintQualityOptionsVisible = true;
			this._PrintUIControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_PrintUIControl.RightToLeft")));
			this._PrintUIControl.Size = ((System.Drawing.Size)(resources.GetObject("_PrintUIControl.Size")));
			this._PrintUIControl.TabIndex = 3;
			// 
			// _PreviewButton
			// 
			this._PreviewButton.Anchor = ((AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this._PreviewButton.Font = ((System.Drawing.Font)(resources.GetObject("_PreviewButton.Font")));
			this._PreviewButton.Image = null;
			this._PreviewButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._PreviewButton.Location = ((System.Drawing.Point)(resources.GetObject("_PreviewButton.Location")));
			this._PreviewButton.Name = "_PreviewButton";
			this._PreviewButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_PreviewButton.RightToLeft")));
			this._PreviewButton.Size = ((System.Drawing.Size)(resources.GetObject("_PreviewButton.Size")));
			this._PreviewButton.TabIndex = 4;
			this._PreviewButton.Text = resources.GetString("_PreviewButton.Text");
			// 
			// _MediaMessage
			// 
			this._MediaMessage.Font = ((System.Drawing.Font)(resources.GetObject("_MediaMessage.Font")));
			this._MediaMessage.Image = null;
			this._MediaMessage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._MediaMessage.Location = ((System.Drawing.Point)(resources.GetObject("_MediaMessage.Location")));
			this._MediaMessage.Name = "_MediaMessage";
			this._MediaMessage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_MediaMessage.RightToLeft")));
			this._MediaMessage.Size = ((System.Drawing.Size)(resources.GetObject("_MediaMessage.Size")));
			this._MediaMessage.TabIndex = 5;
			this._MediaMessage.Text = resources.GetString("_MediaMessage.Text");
			// 
			// _MediaURL_DoNotTranslate
			// 
			this._MediaURL_DoNotTranslate.Font = ((System.Drawing.Font)(resources.GetObject("_MediaURL_DoNotTranslate.Font")));
			this._MediaURL_DoNotTranslate.Image = null;
			this._MediaURL_DoNotTranslate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._MediaURL_DoNotTranslate.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("_MediaURL_DoNotTranslate.LinkArea")));
			this._MediaURL_DoNotTranslate.Location = ((System.Drawing.Point)(resources.GetObject("_MediaURL_DoNotTranslate.Location")));
			this._MediaURL_DoNotTranslate.Name = "_MediaURL_DoNotTranslate";
			this._MediaURL_DoNotTranslate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_MediaURL_DoNotTranslate.RightToLeft")));
			this._MediaURL_DoNotTranslate.Size = ((System.Drawing.Size)(resources.GetObject("_MediaURL_DoNotTranslate.Size")));
			this._MediaURL_DoNotTranslate.TabIndex = 6;
			this._MediaURL_DoNotTranslate.TabStop = true;
			this._MediaURL_DoNotTranslate.Text = resources.GetString("_MediaURL_DoNotTranslate.Text");
			// 
			// PrintDialog
			// 
			this.AcceptButton = this._PrintButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._CancelButton;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this._MediaURL_DoNotTranslate);
			this.Controls.Add(this._MediaMessage);
			this.Controls.Add(this._PreviewButton);
			this.Controls.Add(this._PrintUIControl);
			this.Controls.Add(this._CancelButton);
			this.Controls.Add(this._PrintButton);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = ((FormBorderStyle)(System.Windows.Forms.FormBorderStyle.FixedDialog));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "PrintDialog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Protected and virtual so a derived form can intercept preview requests; the event is
		/// raised through EventsHelper with this form as the sender.
		/// </summary>
		protected virtual void OnPreviewClicked(EventArgs e)
		{
			EventsHelper.RaiseEvent(PreviewClicked, this, e);
		}
	#endregion

	#region Events
		private void _MediaURL_DoNotTranslate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Marks the link visited, then starts the label's text as a process; any exception is
			// caught here so a failed launch does not escape the click handler.
			try
			{
				_MediaURL_DoNotTranslate.LinkVisited = true;
				System.Diagnostics.Process.Start(_MediaURL_DoNotTranslate.Text);
			}
			catch(Exception ex)
			{
				string s = String.Format("Unable to browse {0} due to {1}", _MediaURL_DoNotTranslate.Text, ex.Message);
			}
		}

		private void _PreviewButton_Click(object sender, EventArgs e)
		{
			this.OnPreviewClicked(e);
		}
	#endregion
	}
}
