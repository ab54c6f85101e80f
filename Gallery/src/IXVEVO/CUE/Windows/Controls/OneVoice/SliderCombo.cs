using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Combines a label, a numeric entry box and a slider. The slider holds the real value, and the
	/// box mirrors it.
	/// </summary>
	public class SliderCombo : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl
	{
		private const int _Margin = 3;
		private const int _GabBetweenTextBoxAndTrackBar = 3;
		private const int _GapBetweenLabelAndTextBox = 4;

		private Slider _TrackBar;
		private NumericBox _NumericBox;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Label;

		public event EventHandler ValueChanged;

		private System.ComponentModel.IContainer components = null;

		//constructor
		public SliderCombo()
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();

			//this is necessary as some of our member variables only get initialized after
			//the resize event (due to the fact that the resize event runs before the component's
			//constructor gets called).  So we have to manually call our recalc method (which could
			//also be called when somebody changes the font of the control.

			AdjustPlacements();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._TrackBar = new IXVEVO.CUE.Windows.Controls.OneVoice.Slider();
			this._NumericBox = new IXVEVO.CUE.Windows.Controls.OneVoice.NumericBox();
			this._Label = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this.SuspendLayout();
			// 
			// _TrackBar
			// 
			this._TrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._TrackBar.Cursor = System.Windows.Forms.Cursors.Hand;
			this._TrackBar.LargeChange = 10;
			this._TrackBar.Location = new System.Drawing.Point(0, 32);
			this._TrackBar.Maximum = 100;
			this._TrackBar.Minimum = -100;
			this._TrackBar.Name = "_TrackBar";
			this._TrackBar.Size = new System.Drawing.Size(200, 26);
			this._TrackBar.SmallChange = 1;
			this._TrackBar.TabIndex = 2;
			this._TrackBar.TickFrequency = 20;
			this._TrackBar.TickStyle = IXVEVO.CUE.Windows.Controls.OneVoice.TickStyles.None;
			this._TrackBar.Value = 0;
			this._TrackBar.ValueChanged += new System.EventHandler(this._TrackBar_ValueChanged);
			this._TrackBar.Resize += new System.EventHandler(this._TrackBar_Resize_1);
			// 
			// _NumericBox
			// 
			this._NumericBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._NumericBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._NumericBox.Location = new System.Drawing.Point(132, 3);
			this._NumericBox.Maximum = 100;
			this._NumericBox.Minimum = -100;
			this._NumericBox.Name = "_NumericBox";
			this._NumericBox.Size = new System.Drawing.Size(64, 20);
			this._NumericBox.TabIndex = 1;
			this._NumericBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this._NumericBox.Value = 0;
			this._NumericBox.ValueChanged += new IXVEVO.CUE.Windows.Controls.OneVoice.NumericBox.NumericValueChangedEventHandler(this._NumericBox_ValueChanged);
			this._NumericBox.Resize += new System.EventHandler(this._NumericBox_Resize);
			this._NumericBox.Move += new System.EventHandler(this._NumericBox_Move);
			// 
			// _Label
			// 
			this._Label.Location = new System.Drawing.Point(4, 3);
			this._Label.Name = "_Label";
			this._Label.Size = new System.Drawing.Size(124, 23);
			this._Label.TabIndex = 0;
			// 
			// SliderCombo
			// 
			this.Controls.Add(this._NumericBox);
			this.Controls.Add(this._TrackBar);
			this.Controls.Add(this._Label);
			this.Name = "SliderCombo";
			this.Size = new System.Drawing.Size(200, 104);
			this.ResumeLayout(false);

		}
		#endregion

		//methods
		protected virtual void OnValueChanged()
		{
			if (ValueChanged != null)
			{
				EventArgs e = new EventArgs();
				this.ValueChanged(this, e);
			}
		}

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified) 
		{
			// The requested height is always replaced with the stacked height of the children, so
			// the control can only be resized horizontally, both by the designer and from code.
			base.SetBoundsCore (x, y, width, this.GetDesiredHeight(), specified);
		}

		//events that need to be overridden

		protected override void OnResize(EventArgs e)
		{
			this.AdjustPlacements();
			base.OnResize (e);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			this.AdjustPlacements();
			base.OnDoubleClick (e);
		}

		/// <summary>
		/// Height is the box on top, the gap, then the track, plus a margin above and below. For
		/// example, 20 + 3 + 26 + 6 = 55 with the designer sizes.
		/// </summary>
		private int GetDesiredHeight()
		{
			int retval;

			retval = this._TrackBar.Height;
			retval += this._NumericBox.Height;
			retval += _GabBetweenTextBoxAndTrackBar;
			retval += _Margin * 2;
			return retval;
		}

		//the nuts and bolts of the control

		//adjusts the placement of all the elements in the control
		private void AdjustPlacements()
		{
			// Each position is only assigned when it differs, because setting Top or Height raises
			// Resize or Move again. Unconditional writes would loop back through these handlers.
			if (this._NumericBox.Top != SliderCombo._Margin)
			{
				this._NumericBox.Top = SliderCombo._Margin;
			}

			if (this._TrackBar.Top != this._NumericBox.Bottom + SliderCombo._GabBetweenTextBoxAndTrackBar)
			{
				this._TrackBar.Top = this._NumericBox.Bottom + SliderCombo._GabBetweenTextBoxAndTrackBar;
			}

			if (this._Label.Top != _Margin)
			{
				this._Label.Top = SliderCombo._Margin;
			}

			// Setting Height goes through SetBoundsCore, which returns the same desired height, so
			// this settles after one pass.
			if (this.Height != this.GetDesiredHeight())
			{
				this.Height = this.GetDesiredHeight();
			}
		}

		//makes nice - i like the alpha value to always reflect the beta value
		private void SyncTextBoxToTrackBar()
		{
			// Compares before assigning so that box and track do not keep firing ValueChanged at
			// each other.
			if (this._NumericBox.Value != this._TrackBar.Value)
			{
				this._NumericBox.Value = this._TrackBar.Value;
			}
		}

		private void AdjustLabelWidth()
		{
			if (this._Label.Right != this._NumericBox.Left - SliderCombo._GapBetweenLabelAndTextBox)
			{
				// Stretches the label up to the box's left edge minus the gap. With the box at 132
				// and the label at 4, the width becomes 124.
				this._Label.Width = this._NumericBox.Left - this._Label.Left - SliderCombo._GapBetweenLabelAndTextBox;
			}
		}

		//fires when the size of the TrackBar changes(when we scroll it, for instance)
		private void _TrackBar_Resize(object sender, System.EventArgs e)
		{
			this.AdjustPlacements();
		}

		//fires when the value of the TrackBar changes (the slider is dragged to a new point, for instance)
		private void _TrackBar_ValueChanged(object sender, System.EventArgs e)
		{
			// The box is synced before outside listeners hear of the change, so handlers reading
			// either child see the same value.
			this.SyncTextBoxToTrackBar();
			this.OnValueChanged();
		}

		//fires each time the value in the text box changes (the value is either changed from code or from another event)
		private void _NumericBox_ValueChanged(object sender, IXVEVO.CUE.Windows.Controls.OneVoice.NumericValueChangedEventArgs e)
		{
			// Input typed into the box reaches the track here. The inequality test stops the echo
			// when the change came from the track itself.
			if (_TrackBar.Value != _NumericBox.Value)
			{
				_TrackBar.Value = _NumericBox.Value;	//i have to manually set the value since the triggering event sometimes comes from the text box
			}
		}

		//fires when the size of the text box changes (if somebody types a character, for instance)
		private void _NumericBox_Resize(object sender, System.EventArgs e)
		{
			this.AdjustLabelWidth();
		}

		//fires when the position of the text box changes
		private void _NumericBox_Move(object sender, System.EventArgs e)
		{
			this.AdjustLabelWidth ();
		}

		private void _TrackBar_Resize_1(object sender, System.EventArgs e)
		{
			this.AdjustPlacements();
		}
		#region properties
		
		[
		Browsable(true),
		LocalizableAttribute(false),
		Category("Appearance"),
		Description("The numeric value that the slider represents.")
		]
		public int Value
		{
			get
			{
				return _TrackBar.Value;
			}
			set
			{
				// Setting the track raises its ValueChanged handler, which already syncs the box.
				// The explicit sync keeps the box right even if that event is not raised.
				_TrackBar.Value = value;
				this.SyncTextBoxToTrackBar();
			}
		}

		
		[
		Browsable(true),
		LocalizableAttribute(false),
		Category("Appearance"),
		Description("Large increment when clicking on slider or using page-up/down keys.")
		]
		public int LargeChange
		{
			get
			{
				return _TrackBar.LargeChange;
			}
			set
			{
				_TrackBar.LargeChange = value;
			}
		}

		
		[
		Browsable(true),
		LocalizableAttribute(false),
		Category("Appearance"),
		Description("Small increment when clicking on on nudger buttons or using arrow keys.")
		]
		public int SmallChange
		{
			get
			{
				return _TrackBar.SmallChange;
			}
			set
			{
				_TrackBar.SmallChange = value;
			}
		}

		
		[
		Browsable(true),
		LocalizableAttribute(false),
		Category("Appearance"),
		Description("Minimum value of the slider.")
		]
		public int Minimum
		{
			get
			{
				return _TrackBar.Minimum;
			}
			set
			{
				// Both children get the same bounds so that a value accepted by one is never out
				// of range for the other.
				_TrackBar.Minimum = value;
				_NumericBox.Minimum = value;
			}
		}

		
		[
		Browsable(true),
		LocalizableAttribute(false),
		Category("Appearance"),
		Description("Maximum value of the slider.")
		]
		public int Maximum
		{
			get
			{
				return _TrackBar.Maximum;
			}
			set
			{
				_TrackBar.Maximum = value;
				_NumericBox.Maximum = value;
			}
		}

		[
		Browsable(true),
		Category("Appearance"),
		Description("Sets the value to increment between displayed tickmarks.")
		]
		public int TickFrequency
		{
			get
			{
				return _TrackBar.TickFrequency;
			}
			set
			{
				_TrackBar.TickFrequency = value;
			}
		}

		
		[
		Browsable(true),
		LocalizableAttribute(false),
		Category("Appearance"),
		Description("Sets where the tick marks are displayed: none, above, below or both.")
		]
		public virtual TickStyles TickStyle
		{
			get
			{
				return _TrackBar.TickStyle;
			}
			set
			{
				_TrackBar.TickStyle = value;
			}
		}

		[
		Browsable(true),
		DefaultValue(false),
		Category("Appearance"),
		Description("Selects whether nudger buttons will be displayed or not.")
		]
		public bool NudgerButtonsVisible
		{
			get
			{
				return _TrackBar.NudgerButtonsVisible;
			}
			set
			{
				_TrackBar.NudgerButtonsVisible = value;
			}
		}

		
		[
		Browsable(true),
		DefaultValue(null),
		Category("Appearance"),
		Description("Sets the bitmap that will display as the slider knob.")
		]
		public Bitmap KnobBitmap
		{
			get
			{
				return _TrackBar.KnobBitmap;
			}
			set
			{
				_TrackBar.KnobBitmap = value;
			}
		}

		
		[
		Browsable(true),
		DefaultValue(null),
		Category("Appearance"),
		Description("Sets the bitmap that will display as the button for decreasing the value (usually on the left.)")
		]
		public Bitmap NudgerDecreaseBitmap
		{
			get
			{
				return _TrackBar.NudgerDecreaseBitmap;
			}
			set
			{
				_TrackBar.NudgerDecreaseBitmap = value;
			}
		}

		
		[
		Browsable(true),
		DefaultValue(null),
		Category("Appearance"),
		Description("Sets the bitmap that will display as the button for increasing the value (usually on the right.)")
		]
		public Bitmap NudgerIncreaseBitmap
		{
			get
			{
				return _TrackBar.NudgerIncreaseBitmap;
			}
			set
			{
				_TrackBar.NudgerIncreaseBitmap = value;
			}
		}

		
		[
		Browsable(true),
		Category("Appearance"),
		Description("Sets the text that is displayed in the label.)"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
				// The label shows the control's text, so designer or code changes to Text appear
				// in the label.
				this._Label.Text = base.Text;
			}
		}
		#endregion
	}
}
