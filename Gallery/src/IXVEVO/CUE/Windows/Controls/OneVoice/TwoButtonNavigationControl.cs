/*
 * A navigation strip with previous and next buttons and a status label showing the position as
 * one-based index and total. Setting Total or CurrentIndex reruns UpdateNavigationStatus, which
 * rewrites the label and enables each button only when a move that way is possible. A click, a
 * Next/Previous call or an arrow or page key moves the index through the property and then raises
 * NavigationRequested with the new position. Skin images and colors are applied when the handle is
 * created, outside design mode, with the arrows mirrored for right-to-left UI cultures.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Utilities.CultureUtilities;
using IXVEVO.CUE.Utilities.Events;
using IXVEVO.CUE.Utilities.EventHelper;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Navigation Control with two buttons and status text
	/// </summary>
	[Designer("System.Windows.Forms.Design.ParentControlDesigner,System.Design", typeof(System.ComponentModel.Design.IDesigner))]
	[Description("Navigation Control with two buttons and status text")]
	public class TwoButtonNavigationControl : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl
	{
		/// <summary>
		/// Used by DefaultSize, giving a 90 by 24 control when no size is set.
		/// </summary>
		public const int DefaultWidth = 90;
		public const int DefaultHeight = 24;

		protected ToolbarButton _PreviousButton;
		protected ToolbarButton _NextButton;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _CurrentPositionLabel;

		/// <summary>
		/// Mirrors whether Button_KeyDown is attached to both buttons.
		/// </summary>
		private bool _HandleNavigationKeys;

		private int _Total;
		/// <summary>
		/// Zero-based; the status text shows it plus one.
		/// </summary>
		private int _CurrentIndex;

		protected ToolTip _ToolTip = new ToolTip();

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public TwoButtonNavigationControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Done after InitializeComponent because the buttons and label are created there.
			_ToolTip.SetToolTip(_PreviousButton, Resources.StringResourceManager.GetString(Resources.NavigationPreviousToolTipText));
			_ToolTip.SetToolTip(_NextButton, Resources.StringResourceManager.GetString(Resources.NavigationNextToolTipText));
			_ToolTip.SetToolTip(_CurrentPositionLabel, Resources.StringResourceManager.GetString(Resources.NavigationStatusToolTipText));

			_PreviousButton.Click += new System.EventHandler(_PreviousButton_Click);
			_NextButton.Click += new System.EventHandler(_NextButton_Click);

			_HandleNavigationKeys = false;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// Skin bitmaps and colors are only loaded at run time.
			if (!this.DesignMode) // at design time, only the base class init stuff is necessary. The rest is done at run time.
			{
				LoadOVBitmaps();
				LoadOVColors();
			}
		}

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TwoButtonNavigationControl));
            this._PreviousButton = new ToolbarButton();
            this._NextButton = new ToolbarButton();
            this._CurrentPositionLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this.SuspendLayout();
            //			
            // _PreviousButton
            //			
            this._PreviousButton.Font = ((System.Drawing.Font)(resources.GetObject("_PreviousButton.Font")));
            this._PreviousButton.Image = null;
            this._PreviousButton.Location = ((System.Drawing.Point)(resources.GetObject("_PreviousButton.Location")));
            this._PreviousButton.Name = "_PreviousButton";
            this._PreviousButton.Size = ((System.Drawing.Size)(resources.GetObject("_PreviousButton.Size")));
            this._PreviousButton.TabIndex = 0;
            this._PreviousButton.Text = resources.GetString("_PreviousButton.Text");
            //			
            // _NextButton
            //			
            this._NextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._NextButton.Font = ((System.Drawing.Font)(resources.GetObject("_NextButton.Font")));
            this._NextButton.Image = null;
            this._NextButton.Location = ((System.Drawing.Point)(resources.GetObject("_NextButton.Location")));
            this._NextButton.Name = "_NextButton";
            this._NextButton.Size = ((System.Drawing.Size)(resources.GetObject("_NextButton.Size")));
            this._NextButton.TabIndex = 2;
            this._NextButton.Text = resources.GetString("_NextButton.Text");
            //			
            // _CurrentPositionLabel
            //			
            this._CurrentPositionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._CurrentPositionLabel.Font = ((System.Drawing.Font)(resources.GetObject("_CurrentPositionLabel.Font")));
            this._CurrentPositionLabel.Image = null;
            this._CurrentPositionLabel.Location = ((System.Drawing.Point)(resources.GetObject("_CurrentPositionLabel.Location")));
            this._CurrentPositionLabel.Name = "_CurrentPositionLabel";
            this._CurrentPositionLabel.Size = ((System.Drawing.Size)(resources.GetObject("_CurrentPositionLabel.Size")));
            this._CurrentPositionLabel.TabIndex = 1;
            this._CurrentPositionLabel.Text = resources.GetString("_CurrentPositionLabel.Text");
            this._CurrentPositionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //			
            // TwoButtonNavigationControl
            //			
            this.Controls.Add(this._CurrentPositionLabel);
            this.Controls.Add(this._NextButton);
            this.Controls.Add(this._PreviousButton);
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "TwoButtonNavigationControl";
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);
		}
		#endregion

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable(false)]
		public int Total
		{
			get
			{
				return _Total;
			}
			set
			{
				_Total = value;
				// CurrentIndex is not clamped here, so callers keep it within 0..Total-1
				// themselves.
				UpdateNavigationStatus();
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable(false)]
		public int CurrentIndex
		{
			get
			{
				return _CurrentIndex;
			}
			set
			{
				_CurrentIndex = value;
				UpdateNavigationStatus();
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable(false)]
		public string PreviousButtonToolTipText
		{
			get
			{
				return _ToolTip.GetToolTip(_PreviousButton);
			}
			set
			{
				_ToolTip.SetToolTip(_PreviousButton, value);
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable(false)]
		public string NextButtonToolTipText
		{
			get
			{
				return _ToolTip.GetToolTip(_NextButton);
			}
			set
			{
				_ToolTip.SetToolTip(_NextButton, value);
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable(false)]
		public string StatusToolTipText
		{
			get
			{
				return _ToolTip.GetToolTip(_CurrentPositionLabel);
			}
			set
			{
				_ToolTip.SetToolTip(_CurrentPositionLabel, value);
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable(false)]
		protected override Size DefaultSize
		{
			get
			{
				return new Size(DefaultWidth, DefaultHeight);
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable(false)]
		public bool HandleNavigationKeys
		{
			get 
			{
				return _HandleNavigationKeys;
			}
			set
			{
				_HandleNavigationKeys = value;
				_PreviousButton.ProvideNavigationKeys = value;
				_NextButton.ProvideNavigationKeys = value;
				// Detaching first keeps repeated assignments of true from attaching the handler
				// twice.
				_PreviousButton.KeyDown -= new KeyEventHandler(Button_KeyDown);
				_NextButton.KeyDown -= new KeyEventHandler(Button_KeyDown);

				if (value) 
				{
					_PreviousButton.KeyDown += new KeyEventHandler(Button_KeyDown);
					_NextButton.KeyDown += new KeyEventHandler(Button_KeyDown);
				}
			}
		}

		public event NavigationRequestedEventHandler NavigationRequested;

		public void Next()
		{
			// Same test that enables the Next button; with Total 5 and index 4 the call does
			// nothing.
			if (_Total > 0 && _CurrentIndex < (_Total - 1))
				_NextButton_Click(null, EventArgs.Empty);
		}

		public void Previous()
		{
			if (_Total > 0 && _CurrentIndex > 0)
				_PreviousButton_Click(null, EventArgs.Empty);
		}

		/// <summary>
		/// Raised after the index has changed, so position is the new index.
		/// </summary>
		protected virtual void OnNavigationRequested(NavigationRequest request, int position)
		{
			NavigationRequestedEventArgs e = new NavigationRequestedEventArgs(request, position);
			EventsHelper.RaiseEvent(NavigationRequested, this, e);
		}

		protected void LoadOVBitmaps()
		{
			Bitmap previousButton = Skin.GetBitmapByID("fw\\fw-previous-16.png");
			Bitmap nextButton = Skin.GetBitmapByID("fw\\fw-next-16.png");

			// check flip image horizontal
			if ( MirrorRTLInBidiLanguages && RTLHelpers.IsRTLUICulture )
			{
				// RotateFlip flips the bitmap in place before it is assigned to the button.
				if ( previousButton != null )
					previousButton.RotateFlip( RotateFlipType.RotateNoneFlipX);

				if ( nextButton != null )
					nextButton.RotateFlip( RotateFlipType.RotateNoneFlipX);
			}

			_PreviousButton.Image = previousButton;
			_PreviousButton.ImageAlign = ContentAlignment.MiddleCenter;

			_NextButton.Image = nextButton;
			_NextButton.ImageAlign = ContentAlignment.MiddleCenter;
		}

		protected void LoadOVColors()
		{
			Color labelGrey = Skin.GetColor("Grey2");

			_CurrentPositionLabel.ForeColor = labelGrey;
		}

		protected virtual void UpdateNavigationStatus()
		{
			try
			{
				string format = Resources.StringResourceManager.GetString(Resources.NavigationStatusFormat);

				// Math.Min keeps the shown position from exceeding the total; Total 5 and index 2
				// show 3 and 5, Total 0 and index 0 show 0 and 0.
				string statusText = String.Format(format, Math.Min(_Total, _CurrentIndex+1), _Total);
				_CurrentPositionLabel.Text = statusText;
			}
			finally
			{
				// In finally so the button states still follow Total and CurrentIndex even if the
				// format lookup or String.Format throws.
				_NextButton.Enabled = (_Total > 0 && _CurrentIndex < (_Total - 1));
				_PreviousButton.Enabled = (_Total > 0 && _CurrentIndex > 0);
			}
		}

		private void _PreviousButton_Click(object sender, EventArgs e)
		{
			// Goes through the property so the label and buttons update before the event fires;
			// the click itself relies on the button being disabled at the first position.
			CurrentIndex--;
			OnNavigationRequested(NavigationRequest.Previous, CurrentIndex);
		}

		private void _NextButton_Click(object sender, EventArgs e)
		{
			CurrentIndex++;
			OnNavigationRequested(NavigationRequest.Next, CurrentIndex);
		}

		// Handle key navigation
		private void Button_KeyDown(object sender, KeyEventArgs e)
		{
			// Right, Down and PageDown go forward, Left, Up and PageUp go back; Next and Previous
			// ignore keys at the ends, and Handled is set either way.
			switch (e.KeyCode)
			{
				case Keys.Right :
				case Keys.PageDown :
					e.Handled = true;
					Next();
					break;

				case Keys.Left : 
				case Keys.PageUp :
				case Keys.Up : 
					Previous();
					e.Handled = true;
					break;

				case Keys.Down :
					e.Handled = true;
					Next();
					break;
			}
		}
	}
}
