using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IXVEVO.CUE.Windows.Controls.OneVoice {
	public class SliderPanel : IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel {

		#region Private and Protected Data Members

		// constants
		private const int _TickLength = 3;

		// accessible property values
		private Color _ControlDarkDarkColor = SystemColors.ControlDarkDark;
		private Color _ControlDarkColor = SystemColors.ControlDark;
		private Color _ControlColor = SystemColors.Control;
		private Color _ControlLightLightColor = SystemColors.ControlLightLight;
		private Color _TickColor = SystemColors.ControlLightLight;
		private int _Minimum = -100;
		private int _Maximum = 100;
		private int _LargeChange = 10;
		private int _SmallChange = 1;
		private int _TickFrequency = 20;
		private TickStyles _TickStyle = TickStyles.None;
		private bool _UseLimitMarks = false;
		private int _SliderMargin = 8;
		private int _SliderWidth = 0;
		private string _ToolTipText;
		private string _MinLimitToolTipText;
		private string _MaxLimitToolTipText;
		private string _KnobToolTipText;

		// internal child controls
		private SliderKnob _MinSliderKnob;
		private SliderKnob _MaxSliderKnob;
		private SliderKnob _CurrentSliderKnob;
		private System.Windows.Forms.ToolTip _ToolTips;
		#endregion

		#region Events

		public event System.EventHandler ValueChanged;
		public event System.EventHandler Scroll;
		public event System.EventHandler MinValueChanged;
		public event System.EventHandler MaxValueChanged;

		#endregion

		#region Windows Designer Code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Double-buffered user painting avoids flicker while knobs are dragged over the painted
		/// track.
		/// </summary>
		public SliderPanel() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// ensure proper behavior
			this.SetStyle(ControlStyles.UserPaint|ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer, true);

			// initial positioning
			SetElementDimensions();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) 
					components.Dispose();
			}
			
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this._MaxSliderKnob = new SliderKnob();
			this._MinSliderKnob = new SliderKnob();
			this._CurrentSliderKnob = new SliderKnob();
			this._ToolTips = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			//
			// _MaxSliderKnob
			//
			this._MaxSliderKnob.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this._MaxSliderKnob.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._MaxSliderKnob.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._MaxSliderKnob.Cursor = System.Windows.Forms.Cursors.Hand;
			this._MaxSliderKnob.Location = new System.Drawing.Point(12, 0);
			this._MaxSliderKnob.Name = "_MaxSliderKnob";
			this._MaxSliderKnob.Size = new System.Drawing.Size(11, 16);
			this._MaxSliderKnob.TabIndex = 0;
			this._MaxSliderKnob.TabStop = false;
			this._MaxSliderKnob.ValueAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this._MaxSliderKnob.ValueChanged += new System.EventHandler(this._MaxSliderKnob_ValueChanged);
			//
			// _MinSliderKnob
			//
			this._MinSliderKnob.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._MinSliderKnob.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._MinSliderKnob.Cursor = System.Windows.Forms.Cursors.Hand;
			this._MinSliderKnob.Location = new System.Drawing.Point(6, 0);
			this._MinSliderKnob.Name = "_MinSliderKnob";
			this._MinSliderKnob.Size = new System.Drawing.Size(11, 16);
			this._MinSliderKnob.TabIndex = 7;
			this._MinSliderKnob.TabStop = false;
			this._MinSliderKnob.ValueAlignment = System.Windows.Forms.HorizontalAlignment.Right;
			this._MinSliderKnob.ValueChanged += new System.EventHandler(this._MinSliderKnob_ValueChanged);
			//
			// _CurrentSliderKnob
			//
			this._CurrentSliderKnob.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._CurrentSliderKnob.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._CurrentSliderKnob.Cursor = System.Windows.Forms.Cursors.Hand;
			this._CurrentSliderKnob.KnobStyle = IXVEVO.CUE.Windows.Controls.OneVoice.KnobStyles.PointDown;
			this._CurrentSliderKnob.Location = new System.Drawing.Point(6, 0);
			this._CurrentSliderKnob.Name = "_CurrentSliderKnob";
			this._CurrentSliderKnob.Size = new System.Drawing.Size(11, 21);
			this._CurrentSliderKnob.TabIndex = 6;
			this._CurrentSliderKnob.TabStop = false;
			this._CurrentSliderKnob.ValueChanged += new System.EventHandler(this._CurrentSliderKnob_ValueChanged);
			this._CurrentSliderKnob.Scroll += new System.EventHandler(this._CurrentSliderKnob_Scroll);
			//
			// SliderPanel
			//
			this.Controls.Add(this._MaxSliderKnob);
			this.Controls.Add(this._MinSliderKnob);
			this.Controls.Add(this._CurrentSliderKnob);
			this.TabStop = true;
			this.ResumeLayout(false);

		}
		#endregion

		#region Overloaded Method and Event Handlers

		/// <summary>
		/// Raises the ValueChanged event.
		/// </summary>
		protected virtual void OnValueChanged() {
			if (ValueChanged != null) {
				EventArgs args = new EventArgs();
				ValueChanged(this, args);
			}
		}

		/// <summary>
		/// Raises the Scroll event.
		/// </summary>
		protected virtual void OnScroll() {
			if (Scroll != null) {
				EventArgs args = new EventArgs();
				Scroll(this, args);
			}
		}

		/// <summary>
		/// Raises the MinValueChanged event.
		/// </summary>
		protected virtual void OnMinValueChanged() {
			if (MinValueChanged != null) {
				EventArgs args = new  EventArgs();
				MinValueChanged(this, args);
			}
		}

		/// <summary>
		/// Raises the MaxValueChanged event.
		/// </summary>
		protected virtual void OnMaxValueChanged() {
			if (MaxValueChanged != null) {
				EventArgs args = new  EventArgs();
				MaxValueChanged(this, args);
			}
		}
		#endregion

		// ----------------------------------------------------------
		#region Event Handler Overrides

		protected override void OnResize(EventArgs e) {
			SetElementDimensions();
			base.OnResize (e);
		}

		/// <summary>
		/// Handle left clicks on the scroll background to move Current knob accordingly
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e) {
			// Only clicks on the track outside the current knob step the value by LargeChange. The
			// knob's own Value setter decides any clamping, because this path bypasses the Value
			// property's clamp.
			if (e.Button == MouseButtons.Left) {
				if (e.X < this._CurrentSliderKnob.Left) {
					_CurrentSliderKnob.Value -= _LargeChange;
					OnScroll();
				} else if (e.X > this._CurrentSliderKnob.Right) {
					_CurrentSliderKnob.Value += _LargeChange;
					OnScroll();
				}
			}
			base.OnMouseDown (e);
		}

		/// <summary>
		/// Focus is handed to the parent, so the panel itself never keeps keyboard focus even
		/// though TabStop is true.
		/// </summary>
		protected override void OnGotFocus(EventArgs e) {
			// Parent is used without a null check, so focus must not reach a panel that has no
			// parent.
			this.Parent.Focus();
			base.OnGotFocus (e);
		}

		/// <summary>
		/// Skin colors replace the system colors only at runtime, so the designer keeps drawing
		/// with the defaults set in the fields.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e) {
			if(!this.DesignMode) {
				_ControlDarkDarkColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Color3");
				_ControlDarkColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Color3");
				_ControlColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Color2");
				_ControlLightLightColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Color8");
				_TickColor = _TickColor =  IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("White");
			}
			base.OnHandleCreated (e);
		}

		protected override void OnPaint(PaintEventArgs e) {
			using (SolidBrush backBrush = new SolidBrush(_ControlColor),
				   lightBrush = new SolidBrush(_ControlLightLightColor),
				   darkBrush = new SolidBrush(_ControlDarkColor))
			using (Pen tickPen = new Pen(_TickColor, 1)) {
				// The track starts half a knob in from each edge and lies at the vertical middle
				// of the min knob. It is filled three times, first light, then dark one pixel
				// smaller, then back color shrunk and offset by one pixel, which gives a bevelled
				// edge.
				Rectangle rect = new Rectangle(_MinSliderKnob.Width / 2, _MinSliderKnob.Top + _MinSliderKnob.Height / 2, Width - _MinSliderKnob.Width / 2 - _MaxSliderKnob.Width / 2, 4);
				e.Graphics.FillRectangle (lightBrush, rect);
				rect.Size = new Size (rect.Width-1, rect.Height-1);
				e.Graphics.FillRectangle (darkBrush, rect);
				rect.Size = new Size (rect.Width-1, rect.Height-1);
				rect.Offset (1, 1);
				e.Graphics.FillRectangle (backBrush, rect);
				// A zero or negative frequency skips tick drawing, because the loops below would
				// otherwise never move past Minimum.
				if (_TickFrequency > 0) {
					if (_TickStyle == TickStyles.Below || _TickStyle == TickStyles.Both) {
						int lowerLimit = this.Height - _TickLength;
						// Ticks start at Minimum and step by TickFrequency, so Maximum gets a tick
						// only when the range is a multiple of the frequency. The defaults, range
						// 200 and frequency 20, give 11 ticks.
						for (int value=_Minimum; value<=_Maximum; value+=_TickFrequency) {
							int pos = ValueToPosition(value);
							e.Graphics.DrawLine(tickPen,pos,lowerLimit,pos,lowerLimit+_TickLength);
						}
					}
					if (_TickStyle == TickStyles.Above || _TickStyle == TickStyles.Both) {
						int upperLimit = 0;
						for (int value=_Minimum; value<=_Maximum; value+=_TickFrequency) {
							int pos = ValueToPosition(value);
							e.Graphics.DrawLine(tickPen,pos,upperLimit,pos,upperLimit+_TickLength);
						}
					}
				}
			}
			base.OnPaint (e);
		}
		#endregion
		// ----------------------------------------------------------

		#region Behavior Methods

		/// <summary>
		/// Update SliderKnob postions
		/// </summary>
		private void RecalcPositions() {
			// call the knob setter with current value, will result in a relocation
			_MaxSliderKnob.Value = _MaxSliderKnob.Value;
			_MinSliderKnob.Value = _MinSliderKnob.Value;
			_CurrentSliderKnob.Value = _CurrentSliderKnob.Value;
			Refresh();
		}


		/// <summary>
		/// Set height of control according to given style(s)
		/// </summary>
		private void SetHeight() {
			this.Height = GetDesiredHeight();
			this.Refresh();
		}

		/// <summary>
		/// Returns the desired height of the control
		/// </summary>
		private int GetDesiredHeight() {
			return this.Height;
		}

		/// <summary>
		/// Takes Slider Label Panel scroll event and propogates it on 
		/// to the host control the will listen for the LabelSlider scroll event.
		/// </summary>
		private void _CurrentSliderKnob_Scroll(object sender, EventArgs e) {
			OnScroll();
		}
		#endregion

		/// <summary>
		/// Update slider positions and bounds according to current control size
		/// </summary>
		private void SetElementDimensions() {
			// combine widths of Min/MaxLimit and Current displays
			_SliderMargin = _MinSliderKnob.Width + _CurrentSliderKnob.Width / 2;
			int margin = _MaxSliderKnob.Width + _CurrentSliderKnob.Width / 2;
			// control size minus background margin minus the 1px border
			_SliderWidth = this.Width - _SliderMargin - margin - 1;
			RecalcPositions();
		}

		/// <summary>
		/// Forward the value change of the Min Slider Knob as MinValueChanged
		/// </summary>
		private void _MinSliderKnob_ValueChanged(object sender, EventArgs e) {
			OnMinValueChanged();
		}

		/// <summary>
		/// Forward the value change of the Max Slider Knob as MaxValueChanged
		/// </summary>
		private void _MaxSliderKnob_ValueChanged(object sender, EventArgs e) {
			OnMaxValueChanged();
		}


		private void _CurrentSliderKnob_ValueChanged(object sender, System.EventArgs e) {
			OnValueChanged();
		}

		#region Utility Methods
		/// <summary>
		/// Maps a value to an x pixel: SliderMargin plus the value's fraction of SliderWidth. With
		/// the defaults -100..100, a width of 200 and a margin of 8, value 0 maps to 200*0.5+8 =
		/// 108. Minimum equal to Maximum divides by zero in float, and the int cast of that result
		/// gives an undefined pixel.
		/// </summary>
		public int ValueToPosition(int val) {
			if (this.RightToLeft == RightToLeft.No) {
				return (int)(this._SliderWidth * (((float)val - (float)_Minimum) / ((float)_Maximum - (float)_Minimum))) + this._SliderMargin;
			} else {
				// Under right-to-left layout the value is mirrored as Minimum+Maximum-val first,
				// so Minimum lands at the right end and Maximum at the left.
				return (int)(this._SliderWidth * (((float)(_Minimum + _Maximum - val) - (float)_Minimum) / ((float)_Maximum - (float)_Minimum))) + this._SliderMargin;
			}
		}

		#endregion

		#region Public Properties

		//----------------------
		//	Appearance
		//----------------------

		/// <summary>
		/// Accesses the current slider value
		/// </summary>
		[DefaultValue(0), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Localizable(false), System.ComponentModel.Browsable(false)]
		public int Value {
			get { return this._CurrentSliderKnob.Value; }
			// Clamps to the range before the knob is set, so an out-of-range value lands on
			// Minimum or Maximum.
			set {			
				int newVal = value;
				if (value > _Maximum)
					newVal = _Maximum;
				else if (value < _Minimum)
					newVal = _Minimum;
				_CurrentSliderKnob.Value = newVal;
			}
		}

		/// <summary>
		/// Sets value for a large increment made when a user clicks on the control
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Localizable(false)]
		[System.ComponentModel.Category ("Appearance"), System.ComponentModel.Description ("Large increment when clicking on slider or using page-up/down keys.")]
		public int LargeChange {
			get { return _LargeChange; }
			set { _LargeChange = value; }
		}

		/// <summary>
		/// Sets value for a small increment made when a user clicks on the control
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Localizable(false)]
		[System.ComponentModel.Category ("Appearance"), System.ComponentModel.Description ("Small increment when clicking on on nudger buttons or using arrow keys.")]
		public int SmallChange {
			get { return _SmallChange; }
			set { _SmallChange = value; }
		}

		/// <summary>
		/// minimum numeric value allowed for param displayed
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Localizable(false)]
		[System.ComponentModel.Category ("Appearance"), System.ComponentModel.Description ("Minimum value of the slider.")]
		public int Minimum {
			get { return _Minimum; }
			// The range is stored and the knobs are placed again before the min limit knob is
			// reset to the new bound. That places the knob against the updated scale.
			set { 
				_Minimum = value;
				RecalcPositions();
				this._MinSliderKnob.Value = _Minimum;
			}
		}

		/// <summary>
		/// maximum numeric value allowed for param displayed
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Localizable(false)]
		[System.ComponentModel.Category ("Appearance"), System.ComponentModel.Description ("Maximum value of the slider.")]
		public int Maximum {
			// As with Minimum, the knobs are placed again against the new range before the max
			// limit knob is reset to the new bound.
			get { return _Maximum; }
			set { 
				_Maximum = value; 
				RecalcPositions();
				this._MaxSliderKnob.Value = _Maximum;
			}
		}

		/// <summary>
		/// Sets the value to increment between displayed tickmarks.
		/// </summary>
		[System.ComponentModel.DefaultValue(1), System.ComponentModel.Browsable(true), System.ComponentModel.Localizable(false)]
		[System.ComponentModel.Category ("Appearance"), System.ComponentModel.Description ("Sets the value to increment between displayed tickmarks.")]
		public int TickFrequency {
			get { return _TickFrequency; }
			set {
				_TickFrequency = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// Sets where the tickmarks are displayed: none, above, below or both.
		/// </summary>
		[System.ComponentModel.DefaultValue(TickStyles.None), System.ComponentModel.Browsable(true), System.ComponentModel.Localizable(false)]
		[System.ComponentModel.Category ("Appearance"), System.ComponentModel.Description ("Sets where the tick marks are displayed: none, above, below or both.")]
		public virtual TickStyles TickStyle {
			get { return _TickStyle; }
			set {
				_TickStyle=value;
				// GetDesiredHeight returns the current height, so changing the style never resizes
				// the control. It only repaints and places the knobs again.
				this.SetHeight();
				this.RecalcPositions();
			}
		}


		/// <summary>
		/// Accesses text for this control's tooltip
		/// </summary>
		[DefaultValue(0), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Localizable(false), System.ComponentModel.Browsable(false)]
		public string ToolTipText {
			get { return _ToolTipText; }
			set {
				_ToolTipText = value;
				_ToolTips.SetToolTip(this, value);
				// A null text clears the tooltip without turning the shared ToolTip off. Any
				// non-null text turns it back on for all four targets.
				if (value != null) _ToolTips.Active = true;
			}
		}


		/// <summary>
		/// Accesses text for Current Slider Knob's tooltip
		/// </summary>
		[DefaultValue(0), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Localizable(false), System.ComponentModel.Browsable(false)]
		public string KnobToolTipText {
			get { return _KnobToolTipText; }
			set {
				_KnobToolTipText = value;
				_ToolTips.SetToolTip(this._CurrentSliderKnob, value);
				if (value != null) _ToolTips.Active = true;
			}
		}

		/// <summary>
		/// Accesses text for Min Slider Knob's tooltip
		/// </summary>
		[DefaultValue(0), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Localizable(false), System.ComponentModel.Browsable(false)]
		public string MinLimitToolTipText {
			get { return _MinLimitToolTipText; }
			set {
				_MinLimitToolTipText = value;
				_ToolTips.SetToolTip(this._MinSliderKnob, value);
				if (value != null) _ToolTips.Active = true;
			}
		}

		/// <summary>
		/// Accesses text for Max Slider Knob's tooltip
		/// </summary>
		[DefaultValue(0), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Localizable(false), System.ComponentModel.Browsable(false)]
		public string MaxLimitToolTipText {
			get { return _MaxLimitToolTipText; }
			set {
				_MaxLimitToolTipText = value;
				_ToolTips.SetToolTip(this._MaxSliderKnob, value);
				if (value != null) _ToolTips.Active = true;
			}
		}

		#endregion

		/// <summary>
		/// Links each knob to its neighbours, min to current to max, so the knobs can see one
		/// another. It must be called before the knobs depend on those links, and it then lays them
		/// out again.
		/// </summary>
		public void Load() {
			_MinSliderKnob.RightElement = _CurrentSliderKnob;
			_CurrentSliderKnob.LeftElement = _MinSliderKnob;
			_CurrentSliderKnob.RightElement = _MaxSliderKnob;
			_MaxSliderKnob.LeftElement = _CurrentSliderKnob;
			SetElementDimensions();
		}

		/// <summary>
		/// Query method to return the internal slider width
		/// </summary>
		[DefaultValue(0), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Localizable(false), System.ComponentModel.Browsable(false)]
		public int SliderWidth {
			get { return _SliderWidth; }
		}

		/// <summary>
		/// Query method to return the internal slider margin
		/// </summary>
		[DefaultValue(0), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Localizable(false), System.ComponentModel.Browsable(false)]
		public int SliderMargin {
			get { return _SliderMargin; }
		}

		/// <summary>
		/// Accessor method for internal MinSliderKnob nudger knob position
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Localizable(false), System.ComponentModel.Browsable(false)]
		public int MinSliderValue { 
			get { return _MinSliderKnob.Value; }
			set { _MinSliderKnob.Value = value; }
		}
	
		/// <summary>
		/// Accessor method for internal MaxSliderKnob nudger knob position
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Localizable(false), System.ComponentModel.Browsable(false)]
		public int MaxSliderValue { 
			get { return _MaxSliderKnob.Value; }
			set { _MaxSliderKnob.Value = value; }
		}

		/// <summary>
		/// Shows or hides the Min/Max limit marks and resets them to the slider bounds
		/// </summary>
		[DefaultValue(0), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Localizable(false), System.ComponentModel.Browsable(false)]
		public bool UseLimitMarks { 
			get { return _UseLimitMarks; }
			// Both branches reset the limit knobs to Minimum and Maximum, so toggling marks always
			// discards any limits the user set.
			set { 
				_UseLimitMarks = value; 
				if (_UseLimitMarks) {
					_MaxSliderKnob.Visible = true;
					_MinSliderKnob.Visible = true;
					this._MinSliderKnob.Value = _Minimum;
					this._MaxSliderKnob.Value = _Maximum;
				} else {
					_MaxSliderKnob.Visible = false;
					_MinSliderKnob.Visible = false;
					this._MinSliderKnob.Value = _Minimum;
					this._MaxSliderKnob.Value = _Maximum;
				}
			}
		}
	}
}
