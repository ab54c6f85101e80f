using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Utilities.Events;
using IXVEVO.CUE.Utilities.CultureUtilities;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Navigation Control with First, Previous, Next, Last and a CurrentPosition label.
	/// </summary>
	[Designer("System.Windows.Forms.Design.ParentControlDesigner,System.Design",typeof(IDesigner)),Description("Navigation Control with four buttons and status text")]
    public class FourButtonNavigationControl : TwoButtonNavigationControl
	{
		// Constants affecting the appearance of a FourButtonNavigationControl
		public const int DefaultHeight = 24;
		public const int DefaultWidth = 142;

		// Memeber variables
		private ToolbarButton _FirstButton;												// see the FirstButton property
		private ToolbarButton _LastButton;												// see the LastButton property
		private bool _HandleNavigationKeys;												// see the HandleNavigationKeys property
		private System.ComponentModel.IContainer components = null;

		// Methods
		/// <summary>
		/// Called when the control is created.
		/// Constructs and initializes the control's member variables and child controls.
		/// </summary>
		public FourButtonNavigationControl()
		{
			// InitializeComponent must run first, because it creates the First and Last buttons
			// that the tool tips and Click handlers below use. The tool tips set here replace the
			// ones it loads from resources.
			InitializeComponent();

			// Set the control's tool tip text
			_ToolTip.SetToolTip( _FirstButton, Resources.StringResourceManager.GetString( Resources.NavigationFirstToolTipText ) );
			_ToolTip.SetToolTip( _LastButton, Resources.StringResourceManager.GetString( Resources.NavigationLastToolTipText ) );

			// Hook up the children's event handlers
			_FirstButton.Click += new EventHandler(_FirstButton_Click);
			// The Click handlers are attached once, here. First() and Last() call these same
			// handlers directly with a null sender.
			_LastButton.Click += new EventHandler(_LastButton_Click);

			// See the HandleNavigationKeys property
			_HandleNavigationKeys = false;
		}

		//////////////////////////////////////////////////////////////////////
		// Events

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);

			// Skin bitmaps are loaded only at run time, never in the Designer. This runs on every
			// handle creation, so a re-created handle loads the images again.
			if(!DesignMode)
			{
				LoadOVBitmaps();
			}
		}

		/// <summary>
		/// Dispose controls.
		/// </summary>
		/// <param name="disposing">True if disposing.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		//////////////////////////////////////////////////////////////////////
		// Helper method

		/// <summary>
		/// Does the layout of this component and its buttons
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FourButtonNavigationControl));
			this._FirstButton = new ToolbarButton();
			this._LastButton = new ToolbarButton();
			this.SuspendLayout();

			// _PreviousButton
			//
			this._PreviousButton.Location = ((System.Drawing.Point)(resources.GetObject("_PreviousButton.Location")));
			this._PreviousButton.Name = "_PreviousButton";
			this._PreviousButton.TabIndex = 1;
			this._ToolTip.SetToolTip(this._PreviousButton, resources.GetString("_PreviousButton.ToolTip"));

			// _NextButton
			//
			this._NextButton.Location = ((System.Drawing.Point)(resources.GetObject("_NextButton.Location")));
			this._NextButton.Name = "_NextButton";
			this._NextButton.TabIndex = 3;
			this._ToolTip.SetToolTip(this._NextButton, resources.GetString("_NextButton.ToolTip"));

			// _CurrentPositionLabel
			//
			this._CurrentPositionLabel.Location = ((System.Drawing.Point)(resources.GetObject("_CurrentPositionLabel.Location")));
			this._CurrentPositionLabel.Name = "_CurrentPositionLabel";
			this._CurrentPositionLabel.Size = ((System.Drawing.Size)(resources.GetObject("_CurrentPositionLabel.Size")));
			this._CurrentPositionLabel.Text = resources.GetString("_CurrentPositionLabel.Text");
			this._ToolTip.SetToolTip(this._CurrentPositionLabel, resources.GetString("_CurrentPositionLabel.ToolTip"));

			// _FirstButton
			//
			this._FirstButton.Font = ((System.Drawing.Font)(resources.GetObject("_FirstButton.Font")));
			this._FirstButton.Image = null;
			this._FirstButton.Location = ((System.Drawing.Point)(resources.GetObject("_FirstButton.Location")));
			this._FirstButton.Name = "_FirstButton";
			this._FirstButton.Size = ((System.Drawing.Size)(resources.GetObject("_FirstButton.Size")));
			this._FirstButton.TabIndex = 0;
			this._FirstButton.Text = resources.GetString("_FirstButton.Text");
			this._ToolTip.SetToolTip(this._FirstButton, resources.GetString("_FirstButton.ToolTip"));

			// _LastButton
			//
			this._LastButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._LastButton.Font = ((System.Drawing.Font)(resources.GetObject("_LastButton.Font")));
			this._LastButton.Image = null;
			this._LastButton.Location = ((System.Drawing.Point)(resources.GetObject("_LastButton.Location")));
			this._LastButton.Name = "_LastButton";
			this._LastButton.Size = ((System.Drawing.Size)(resources.GetObject("_LastButton.Size")));
			this._LastButton.TabIndex = 4;
			this._LastButton.Text = resources.GetString("_LastButton.Text");
			this._ToolTip.SetToolTip(this._LastButton, resources.GetString("_LastButton.ToolTip"));

			// FourButtonNavigationControl
			//
			this.Controls.Add(this._LastButton);
			this.Controls.Add(this._FirstButton);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "FourButtonNavigationControl";
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this._ToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Controls.SetChildIndex(this._FirstButton, 0);
			this.Controls.SetChildIndex(this._LastButton, 0);
			this.Controls.SetChildIndex(this._PreviousButton, 0);
			this.Controls.SetChildIndex(this._NextButton, 0);
			this.Controls.SetChildIndex(this._CurrentPositionLabel, 0);
			this.ResumeLayout(false);
		}

		//////////////////////////////////////////////////////////////////////
		// Properties

		/// <summary>
		/// Return or set the tool tip text to display for the FirstButton child control.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable(false)]
		public string FirstButtonToolTipText 
		{
			get { return _ToolTip.GetToolTip(_FirstButton); }
			set { _ToolTip.SetToolTip(_FirstButton, value); }
		}

		/// <summary>
		/// Return or set the tool tip text to display for the LastButton child control.
		/// </summary>
		[Browsable(false), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LastButtonToolTipText 
		{
			get { return _ToolTip.GetToolTip(_LastButton); }
			set { _ToolTip.SetToolTip(_LastButton, value); }
		}

		/// <summary>
		/// Return the default size of the control.
		/// </summary>
		/// <remarks>
		/// This property is used by the underlying Windows Forms Control class to initialize the size
		/// of the control when it is first created. It ensures that HandleCreated or any other event
		/// handlers are able to access the Size property and get a meaningful number.
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable(false)]
		protected override System.Drawing.Size DefaultSize { get { return new Size(DefaultWidth, DefaultHeight); } }

		/// <summary>
		/// Return or set whether the First, Previous, Next, and Last keys navigate through my contents
		/// </summary>
		/// <remarks>
		/// This property must be True for the First, Previous, Next, and Last keys navigate through this
		/// control's contents. This may be an orphaned property now that pages appear and disappear instead
		/// of just having controls show and hide on a single form.
		/// </remarks>
		[Browsable(false), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HandleNavigationKeys 
		{ 
			get { return _HandleNavigationKeys; }
			set 
			{ 
				// Both lists below rely on this order: remove first, then add. Removing a delegate
				// that was never added does nothing in C#. So setting true twice leaves exactly
				// one Button_KeyDown per button, and setting false leaves none.
				_HandleNavigationKeys = value; 

				// Set ProvideNavigationKeys on each of my buttons and then enable the keydown events
				// for each
				_FirstButton.ProvideNavigationKeys = value;
				_LastButton.ProvideNavigationKeys = value;
				_PreviousButton.ProvideNavigationKeys = value;
				_NextButton.ProvideNavigationKeys = value;

				// Always remove the handler first so that only one is ever added
				_FirstButton.KeyDown	-= new KeyEventHandler(Button_KeyDown);
				_LastButton.KeyDown		-= new KeyEventHandler(Button_KeyDown);
				_PreviousButton.KeyDown -= new KeyEventHandler(Button_KeyDown);
				_NextButton.KeyDown		-= new KeyEventHandler(Button_KeyDown);
				if(value)
				{
					_FirstButton.KeyDown	+= new KeyEventHandler(Button_KeyDown);
					_LastButton.KeyDown		+= new KeyEventHandler(Button_KeyDown);
					_PreviousButton.KeyDown += new KeyEventHandler(Button_KeyDown);
					_NextButton.KeyDown		+= new KeyEventHandler(Button_KeyDown);
				}
			}
		}

		/// <summary>
		/// Simulate the user pressing the First button.
		/// </summary>
		public void First()
		{
			// This guard matches the First button's Enabled rule in UpdateNavigationStatus. With
			// Total 0, or already at index 0, nothing happens and no NavigationRequested event is
			// raised.
			if( Total > 0 && CurrentIndex > 0 )
				_FirstButton_Click( null, EventArgs.Empty );
		}

		/// <summary>
		/// Simulate the user pressing the Last button.
		/// </summary>
		public void Last()
		{
			// For example, with Total 5, index 2 moves to 4, and index 4 does nothing. The Total >
			// 0 check keeps the handler from setting CurrentIndex to -1.
			if( Total > 0 && CurrentIndex < Total - 1 )
				_LastButton_Click( null, EventArgs.Empty );
		}

		/// <summary>
		/// Load the OneVoice bitmaps for my child controls.
		/// </summary>
		protected void LoadOVBitmaps()
		{
			Bitmap firstImage = Skin.GetBitmapByID("fw\\fw-skiptobeginning-16.png");
			Bitmap lastImage = Skin.GetBitmapByID("fw\\fw-skiptoend-16.png");

			// Mirroring applies only when the control allows it and the UI culture is
			// right-to-left. Either lookup may return null; that button then shows no image.
			if(MirrorRTLInBidiLanguages && RTLHelpers.IsRTLUICulture)
			{
				// Mirror both bitmaps horizontaly
				if (firstImage != null)
					firstImage.RotateFlip(RotateFlipType.RotateNoneFlipX);

				if ( lastImage != null)
					lastImage.RotateFlip(RotateFlipType.RotateNoneFlipX);
			}

			_FirstButton.Image = firstImage;
			_FirstButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			_LastButton.Image = lastImage;
			_LastButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
		}

		/// <summary>
		/// Update the buttons' state and my navigation status text display based on my
		/// totals and current position.
		/// </summary>
		protected override void UpdateNavigationStatus()
		{
			// The base call goes first; it updates Previous, Next and the status text. For
			// example, with Total 5: index 0 disables First and enables Last, and index 4 does the
			// reverse. With Total 0 both are disabled.
			base.UpdateNavigationStatus ();

			_LastButton.Enabled = ( Total > 0 && CurrentIndex < Total - 1 );
			_FirstButton.Enabled = ( Total > 0 && CurrentIndex > 0 );	// Zero is the first item
		}

		//////////////////////////////////////////////////////////////////////
		// Event Handlers

		/// <summary>
		/// Highest level call back for the First button click.
		/// </summary>
		/// <param name="sender">First button</param>
		/// <param name="e">Click Event Args</param>
		private void _FirstButton_Click( object sender, EventArgs e)
		{
			// CurrentIndex is set before the event is raised, so NavigationRequested handlers
			// receive, and can read, the new position.
			CurrentIndex = 0; 
			OnNavigationRequested( NavigationRequest.First, CurrentIndex );
		}

		/// <summary>
		/// Highest level call back for the Last button click.
		/// </summary>
		/// <param name="sender">Last button</param>
		/// <param name="e">Click Event Args</param>
		private void _LastButton_Click( object sender, EventArgs e)
		{
			// This relies on Total > 0. Last() checks that, and UpdateNavigationStatus disables
			// the button otherwise.
			CurrentIndex = Total - 1;
			OnNavigationRequested( NavigationRequest.Last, CurrentIndex );
		}

		/// <summary>
		/// The key down handler for the component's buttons; see the HandleNavigationKeys property for details.
		/// </summary>
		/// <param name="sender">The button with input focus.</param>
		/// <param name="e">Control modifier and key code.</param>
		private void Button_KeyDown(object sender, KeyEventArgs e)
		{
			// Each mapped key sets Handled so the key is not processed further. Other keys return
			// without setting it, which leaves normal handling such as Tab focus movement in
			// place.
			switch(e.KeyCode)
			{
				// Those keys that we map to the 'previous' command here; see the dot net doc
				case Keys.PageUp:
				case Keys.Left:
				case Keys.Up:
					Previous();
					e.Handled = true;
					return;

				// Those keys that we map to the 'next' command here; see the dot net doc
				case Keys.PageDown:
				case Keys.Right:
				case Keys.Down:
					Next();
					e.Handled = true;
					return;

				// Those keys that we map to the 'first' command here; see the dot net doc
				case Keys.Home:
					First();
					e.Handled = true;
					return;

				// Those keys that we map to the 'last' command here; see the dot net doc
				case Keys.End:
					Last();
					e.Handled = true;
					return;

				// Nothing we are interested in
				default:
					return;			
			}
		}
	}
}
