namespace IXVEVO.CUE.Video {
  using System;
  using System.Drawing;
  using System.Drawing.Text;
  using System.ComponentModel;
  using System.Windows.Forms;

  using IXVEVO.CUE.Utilities;
  using IXVEVO.CUE.Utilities.Diagnostics;
  using IXVEVO.CUE.Windows.Controls.OneVoice;

  /// <summary>
  /// Represents a slider control 
  /// </summary>
  public class SliderPanel : IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel {

    private static HPDebug _HPDebug = HPDebug.GetInstance();

    private const int _TickLength = 3;

    private int _Minimum=-100;
    private int _Maximum=100;
    private int _LargeChange = 10;
    private int _SmallChange = 1;
    private int _TickFrequency = 20;

    private string _ToolTipText;
    private string _MinLimitToolTipText;
    private string _MaxLimitToolTipText;
    private string _KnobToolTipText;

    private Color _TickColor = SystemColors.ControlLightLight;
    private Color _Gray1Color = SystemColors.ControlDark;
    private Color _Gray5Color = SystemColors.ControlDark;
    private Color _Gray9Color = SystemColors.ControlDarkDark;
    private Color _Gray12Color = SystemColors.Control;
    private Color _WhiteColor = SystemColors.ControlLightLight;

    private TickStyles _TickStyle = TickStyles.None;
    private bool _UseLimitMarks = false;
    private int _SliderMargin = 8;
    private int _SliderWidth = 0;
    private SliderKnob _MinSliderKnob;
    private SliderKnob _MaxSliderKnob;
    private SliderKnob _CurrentSliderKnob;
    private System.Windows.Forms.ToolTip _ToolTips;
    private System.ComponentModel.IContainer components;
    
    public event EventHandler ValueChanged;
    public event EventHandler Scroll;
    public event EventHandler MinValueChanged;
    public event EventHandler MaxValueChanged;
    public event EventHandler KnobMouseUp;

    /// <summary>
    /// Public constructor
    /// </summary>
    public SliderPanel() {
      // The knobs are created in InitializeComponent, and SetElementDimensions reads their widths,
      // so this order must stay.
      InitializeComponent();
      SetStyle(ControlStyles.DoubleBuffer, true);
      SetStyle(ControlStyles.UserPaint, true);
      SetStyle(ControlStyles.AllPaintingInWmPaint, true);

      SetElementDimensions();
      _ToolTips.InitialDelay = 100;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if( disposing ) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this._MaxSliderKnob = new IXVEVO.CUE.Video.SliderKnob();
      this._MinSliderKnob = new IXVEVO.CUE.Video.SliderKnob();
      this._CurrentSliderKnob = new IXVEVO.CUE.Video.SliderKnob();
      this._ToolTips = new System.Windows.Forms.ToolTip(this.components);
      this.SuspendLayout();
      // 
      // _MaxSliderKnob
      // 
      this._MaxSliderKnob.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this._MaxSliderKnob.AutoScrollMargin = new System.Drawing.Size(0, 0);
      this._MaxSliderKnob.AutoScrollMinSize = new System.Drawing.Size(0, 0);
      this._MaxSliderKnob.Cursor = System.Windows.Forms.Cursors.Hand;
      this._MaxSliderKnob.KnobStyle = IXVEVO.CUE.Video.KnobStyles.StopRight;
      this._MaxSliderKnob.Location = new System.Drawing.Point(292, 0);
      this._MaxSliderKnob.Name = "_MaxSliderKnob";
      this._MaxSliderKnob.Size = new System.Drawing.Size(11, 21);
      this._MaxSliderKnob.TabIndex = 0;
      this._MaxSliderKnob.TabStop = false;
      this._MaxSliderKnob.ValueAlignment = System.Windows.Forms.HorizontalAlignment.Left;
      this._MaxSliderKnob.MouseUp += new System.Windows.Forms.MouseEventHandler(this._MaxSliderKnob_MouseUp);
      this._MaxSliderKnob.ValueChanged += new System.EventHandler(this._MaxSliderKnob_ValueChanged);
      // 
      // _MinSliderKnob
      // 
      this._MinSliderKnob.AutoScrollMargin = new System.Drawing.Size(0, 0);
      this._MinSliderKnob.AutoScrollMinSize = new System.Drawing.Size(0, 0);
      this._MinSliderKnob.Cursor = System.Windows.Forms.Cursors.Hand;
      this._MinSliderKnob.KnobStyle = IXVEVO.CUE.Video.KnobStyles.StopLeft;
      this._MinSliderKnob.Location = new System.Drawing.Point(16, 0);
      this._MinSliderKnob.Name = "_MinSliderKnob";
      this._MinSliderKnob.Size = new System.Drawing.Size(11, 21);
      this._MinSliderKnob.TabIndex = 7;
      this._MinSliderKnob.TabStop = false;
      this._MinSliderKnob.ValueAlignment = System.Windows.Forms.HorizontalAlignment.Right;
      this._MinSliderKnob.MouseUp += new System.Windows.Forms.MouseEventHandler(this._MinSliderKnob_MouseUp);
      this._MinSliderKnob.ValueChanged += new System.EventHandler(this._MinSliderKnob_ValueChanged);
      // 
      // _CurrentSliderKnob
      // 
      this._CurrentSliderKnob.AutoScrollMargin = new System.Drawing.Size(0, 0);
      this._CurrentSliderKnob.AutoScrollMinSize = new System.Drawing.Size(0, 0);
      this._CurrentSliderKnob.Cursor = System.Windows.Forms.Cursors.Hand;
      this._CurrentSliderKnob.Location = new System.Drawing.Point(144, 0);
      this._CurrentSliderKnob.Name = "_CurrentSliderKnob";
      this._CurrentSliderKnob.Size = new System.Drawing.Size(11, 21);
      this._CurrentSliderKnob.TabIndex = 6;
      this._CurrentSliderKnob.TabStop = false;
      this._CurrentSliderKnob.MouseUp += new System.Windows.Forms.MouseEventHandler(this._CurrentSliderKnob_MouseUp);
      this._CurrentSliderKnob.ValueChanged += new System.EventHandler(this._CurrentSliderKnob_ValueChanged);
      this._CurrentSliderKnob.Scroll += new System.EventHandler(this._CurrentSliderKnob_Scroll);
      // 
      // SliderPanel
      // 
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                  this._MaxSliderKnob,
                                                                  this._MinSliderKnob,
                                                                  this._CurrentSliderKnob});
      this.TabStop = true;
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Public event for the ValueChanged Event.  Can be subscribed to by other clasess.
    /// </summary>
    protected virtual void OnValueChanged() {
      // Each On* method raises its event only when it has subscribers.
      if (ValueChanged != null) {
        EventArgs e = new EventArgs();
        ValueChanged(this, e);
      }
    }

    /// <summary>
    /// Public event for the Scroll Event.  Can be subscribed to by other clasess.
    /// </summary>
    protected virtual void OnScroll() {
      if (Scroll != null) {
        EventArgs e = new EventArgs();
        Scroll(this, e);
      }
    }

    /// <summary>
    /// Public event for the MouseUp Event of the slider knobs.  Can be subscribed to by other clasess.
    /// </summary>
    protected virtual void OnKnobMouseUp() {
      if (KnobMouseUp != null) {
        EventArgs e = new EventArgs();
        KnobMouseUp(this, e);
      }
    }
    
    /// <summary>
    /// Public event for the MinValueChanged Event.  Can be subscribed to by other clasess.
    /// </summary>
    protected virtual void OnMinValueChanged() {
      if (MinValueChanged != null) {
        EventArgs e = new EventArgs();
        MinValueChanged(this, e);
      }
    }

    /// <summary>
    /// Public event for the MaxValueChanged Event.  Can be subscribed to by other clasess.
    /// </summary>
    protected virtual void OnMaxValueChanged() {
      if (MaxValueChanged != null) {
        EventArgs e = new EventArgs();
        MaxValueChanged(this, e);
      }
    }

    /// <summary>
    /// Event handler for the OnResize event.
    /// </summary>
    protected override void OnResize(System.EventArgs e) {
      // Dimensions are updated before base.OnResize, so Resize subscribers already see the new
      // margin and width.
      this.SetElementDimensions();
      base.OnResize(e);
    }

    /// <summary>
    /// OnMouseDown event.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e) {
      if (e.Button == MouseButtons.Left) {
        // Set the value of the slider the increments set by the LargeChange property.
        if (e.X < _CurrentSliderKnob.Left) {
          _CurrentSliderKnob.Value -= this._LargeChange;
          OnScroll();
        } else if (e.X > _CurrentSliderKnob.Right) {
          _CurrentSliderKnob.Value += this._LargeChange;
          OnScroll();
        }
      }
      base.OnMouseDown(e);
      // The control takes focus on every mouse press, whichever button is used.
      this.Focus();
    }

    /// <summary>
    /// Called when the handle to the control is created.
    /// </summary>
    protected override void OnHandleCreated(System.EventArgs e) {
      // Skin colours are only loaded at run time, so the designer keeps the system colours set in
      // the field initialisers.
      if (!this.DesignMode) {
        
        _TickColor = _TickColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("White");
        _Gray1Color = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Grey1");
        _Gray5Color = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Grey5");
        _Gray9Color = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Grey9");
        _Gray12Color = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Grey12");
        _WhiteColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("White");
      }
      // BackColor is set in both cases, so it follows either the skin or the system default.
      this.BackColor = _Gray5Color;
      base.OnHandleCreated(e);
    }

    /// <summary>
    /// Called when the paint message is dispatched.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e) {
      using (SolidBrush BorderBrush = new SolidBrush(_Gray1Color)) {
        using (SolidBrush GrayShadowBorderBrush = new SolidBrush(_Gray9Color)) {
          using (SolidBrush MediumGrayBrush = new SolidBrush(_Gray12Color)) {
            using (SolidBrush WhiteBrush = new SolidBrush(_WhiteColor)) {
              using (Pen TickPen = new Pen(_TickColor, 1)) {
                using (Pen GrayShadowBorderPen = new Pen(_Gray9Color, 1)) {
                  // Draw a border around the slider
                  int BorderWidth = base.Width - _MinSliderKnob.Width - _MaxSliderKnob.Width;
                  // The track is 7 pixels high and centred on the min knob. Example: with a
                  // 21-pixel knob at top 0, it starts at y = 0 + 10 - 3 = 7.
                  Rectangle Rect = new Rectangle(_MinSliderKnob.Width, _MinSliderKnob.Top + _MinSliderKnob.Height/2 - 3 , BorderWidth, 7);
                  Rectangle orgrect = Rect;
                  e.Graphics.FillRectangle(GrayShadowBorderBrush, Rect);
                  // Each layer is inset by one pixel from the one before, which gives a bevelled
                  // track: shadow, then border, then medium gray, then white.
                  Rect.Size = new Size(Rect.Width - 2, Rect.Height - 2);
                  Rect.Offset(1, 1);
                  e.Graphics.FillRectangle(BorderBrush, Rect);
                  Rect.Size = new Size(Rect.Width - 1, Rect.Height - 1);
                  Rect.Offset(1, 1);
                  e.Graphics.FillRectangle(MediumGrayBrush, Rect);
                  Rect.Size = new Size(Rect.Width - 1, Rect.Height - 1);
                  Rect.Offset(1, 1);
                  e.Graphics.FillRectangle(WhiteBrush, Rect);

                  // With limit knobs hidden, the parts of the track outside the start and end
                  // limits are shaded instead. The hidden knobs' ValuePosition still sets where
                  // the shading stops.
                  if (!_UseLimitMarks) {
                    Rectangle r = new Rectangle(orgrect.Left, orgrect.Top, _MinSliderKnob.ValuePosition - orgrect.Left, orgrect.Height-1);
                    e.Graphics.FillRectangle(BorderBrush, r);
                    e.Graphics.DrawRectangle(GrayShadowBorderPen, r);
                    r = new Rectangle(_MaxSliderKnob.ValuePosition, orgrect.Top, orgrect.Right - _MaxSliderKnob.ValuePosition, orgrect.Height-1);
                    e.Graphics.FillRectangle(BorderBrush, r);
                    e.Graphics.DrawRectangle(GrayShadowBorderPen, r);
                  }
                  
                  // Draw Tick Marks
                  if (_TickFrequency > 0) {
                    if ((_TickStyle == TickStyles.Below) || (_TickStyle == TickStyles.Both) ) {
                      // Starting 3 pixels above the bottom, a tick of _TickLength ends at the
                      // bottom edge of the control.
                      int y = base.Height - 3;
                      int hval = _Minimum;
                      while( hval <= _Maximum ) {
                        int x = ValueToPosition(hval);
                        e.Graphics.DrawLine(TickPen, x, y, x, y + _TickLength);
                        hval += this._TickFrequency;
                      }
                    }
                    if ((_TickStyle == TickStyles.Above) || (_TickStyle == TickStyles.Both) ) { 
                      int y = 0;
                      int hval = _Minimum;
                      while( hval <= _Maximum ) {
                        int x = ValueToPosition(hval);
                        e.Graphics.DrawLine(TickPen, x, y, x, y + _TickLength);
                        hval += this._TickFrequency;
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      base.OnPaint(e);
    }

    /// <summary>
    /// Recalculate the slider knob positions if a setting (like Minimum, or Maximum) is changed. 
    /// </summary>
    private void RecalcPositions() {
      // Each knob gets its own value again, so the knob's value setter runs once more against the
      // current range and dimensions. The max knob goes first, then the min knob, then the current
      // knob.
      _MaxSliderKnob.Value = _MaxSliderKnob.Value;
      _MinSliderKnob.Value = _MinSliderKnob.Value;
      _CurrentSliderKnob.Value = _CurrentSliderKnob.Value;
      this.Refresh();
    }

    /// <summary>
    /// Sets the height of the slider control.
    /// </summary>
    private void SetHeight() {
      // GetDesiredHeight currently returns the present height, so this leaves the height unchanged
      // and only repaints.
      this.Height = GetDesiredHeight();
      this.Refresh();
    }

    /// <summary>
    /// Returns the desired height of the control that is needed to draw all the
    /// elements (like knobs, tickmarks, etc.).
    /// </summary>
    private int GetDesiredHeight() {
      return this.Height;  
    }

    private void _CurrentSliderKnob_Scroll(object sender, System.EventArgs e) {
      OnScroll();
    }

    /// <summary>
    /// Gets the rest of the element dimensions.
    /// </summary>
    private void SetElementDimensions() {
      // The usable track starts half a current-knob width past the min knob, so the knob's centre
      // can reach the end of the range. Example: 11-pixel knobs give 11 + 5 = 16 on each side, and
      // a 303-pixel control gets a slider width of 303 - 16 - 16 - 1 = 270.
      _SliderMargin = _MinSliderKnob.Width + _CurrentSliderKnob.Width / 2;
      int rtmargin = _MaxSliderKnob.Width + _CurrentSliderKnob.Width / 2;
      _SliderWidth = Width - _SliderMargin - rtmargin - 1;
      // Knob positions depend on the margin and width just computed, so they are recalculated here
      // and not left at their old values.
      RecalcPositions();
    }

    private void _MinSliderKnob_ValueChanged(object sender, System.EventArgs e) {
      OnMinValueChanged();
    }

    private void _MaxSliderKnob_ValueChanged(object sender, System.EventArgs e) {
      OnMaxValueChanged();
    }

    private void _CurrentSliderKnob_ValueChanged(object sender, System.EventArgs e) {
      OnValueChanged();
    }

    /// <summary>
    /// Translates a custom slider value to a X-value (posiion in pixels) within the
    /// slider-control.
    /// </summary>
    /// <param name="val">Slider Value (ex. 80)</param>
    /// <returns>X value in pixels measured from left of slider (ex. 125)</returns>
    public int ValueToPosition(int val) {
      // Requires Maximum to differ from Minimum. Example with the defaults (-100..100), 11-pixel
      // knobs and a 303-pixel-wide control: margin 16, width 270, so value 0 maps to 270 * 0.5 +
      // 16 = 151 and value 100 maps to 286.
      if (RightToLeft == RightToLeft.No) {
        return (int)((_SliderWidth) * (((float)val - (float)_Minimum)/((float)_Maximum - (float)_Minimum))) + _SliderMargin;
      } else {
        // In right-to-left layout the value is mirrored to Minimum + Maximum - val before the same
        // mapping, so Minimum lands at the right end. Example: -100..100 turns 80 into -80.
        return (int)((_SliderWidth) * (((float)((_Minimum + _Maximum) - val) - (float)_Minimum)/((float)_Maximum - (float)_Minimum))) + _SliderMargin;
      }
      
    }

    /// <summary>
    /// The current value (position) of the slider.
    /// </summary>
    [Browsable(false), 
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    DefaultValue (0),
    Localizable(false)]
    public int Value {
      get {
        return _CurrentSliderKnob.Value;
      }
      set {
        int val = value;
        // Out-of-range values are clamped. Example: 150 with Maximum 100 becomes 100, and -150
        // with Minimum -100 becomes -100.
        if (value > _Maximum) {
          val = _Maximum;
        } else if (value < _Minimum) {
          val = _Minimum;
        }
        _CurrentSliderKnob.Value = val;        
      }
    }

    /// <summary>
    /// Large increment when clicking on slider or using page-up/down keys.
    /// </summary>
    [Browsable(true), 
    Category("Appearance"),
    Localizable(false),
    Description ("Large increment when clicking on slider or using page-up/down keys.")]
    public int LargeChange {
      get {
        return _LargeChange;
      }
      set {
        _LargeChange = value;
      }
    }
    
    /// <summary>
    /// Small increment when clicking on on nudger buttons or using arrow keys.
    /// </summary>
    [Description("Small increment when clicking on on nudger buttons or using arrow keys."), 
    Browsable(true), 
    Localizable(false), 
    Category("Appearance")]
    public int SmallChange {
      get {
        return _SmallChange;
      }
      set {
        _SmallChange = value;
      }
    }

    /// <summary>
    /// Minimum value of the slider.
    /// </summary>
    [Browsable(true), Localizable(false),
    Category("Appearance"),
    Description ("Minimum value of the slider.")]
    public int Minimum {
      get {
        return _Minimum;
      }
      set {
        _Minimum = value;
        this.RecalcPositions();
        // The range is recalculated first, then the start limit knob is moved to the new minimum.
        // Because of this, setting Minimum also resets the start limit.
        _MinSliderKnob.Value = _Minimum;
      }
    }

    /// <summary>
    /// Maximum value of the slider.
    /// </summary>
    [Browsable(true), 
    Category("Appearance"),
    Localizable(false),
    Description ("Maximum value of the slider.")]
    public int Maximum {
      get {
        return _Maximum;
      }
      set {
        _Maximum = value;
        this.RecalcPositions();
        // The end limit knob is moved to the new maximum, so setting Maximum also resets the end
        // limit.
        _MaxSliderKnob.Value = _Maximum;
      }
    }
    
    /// <summary>
    /// Sets the value to increment between displayed tickmarks.
    /// </summary>
    [Browsable(true), 
    Category("Appearance"),
    DefaultValue(1),
    Localizable(false),
    Description ("Sets the value to increment between displayed tickmarks.")]
    public int TickFrequency {
      get {
        return this._TickFrequency;
      }
      set {
        this._TickFrequency = value;
        Refresh();
      }
    }

    /// <summary>
    /// Sets where the tick marks are displayed: none, above, below or both.
    /// </summary>
    [Browsable(true), 
    Category("Appearance"),
    DefaultValue(TickStyles.None),
    Localizable(false),
    Description ("Sets where the tick marks are displayed: none, above, below or both.")]
    public virtual TickStyles TickStyle{
      get {
        return this._TickStyle;
      }
      set {
        this._TickStyle = value;
        SetHeight();
        RecalcPositions();
      }
    }

    /// <summary>
    /// The Tooltip to display when hovering over the slider.
    /// </summary>
    [Browsable(false), 
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    DefaultValue (null),
    Localizable(false)]
    public string ToolTipText {
      get {
        return _ToolTipText;
      }
      set {
        _ToolTipText = value;
        // A null text still goes to SetToolTip, but it does not turn Active off. The same pattern
        // is used by the three setters below.
        _ToolTips.SetToolTip(this, value);
        if (value != null) {
          _ToolTips.Active = true;
        }
      }
    }

    /// <summary>
    /// The Tooltip to display when hovering over the slider knob.
    /// </summary>
    [Browsable(false), 
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    DefaultValue (null),
    Localizable(false)]
    public string KnobToolTipText {
      get {
        return _KnobToolTipText;
      }
      set {
        _KnobToolTipText = value;
        _ToolTips.SetToolTip(this._CurrentSliderKnob, value);
        if (value != null) {
          _ToolTips.Active = true;
        }
      }
    }

    /// <summary>
    /// The Tooltip to display when hovering over the start limit.
    /// </summary>
    [Browsable(false), 
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    DefaultValue (null),
    Localizable(false)]
    public string MinLimitToolTipText {
      get {
        return _MinLimitToolTipText;
      }
      set {
        _MinLimitToolTipText = value;
        _ToolTips.SetToolTip(this._MinSliderKnob, value);
        if (value != null) {
          _ToolTips.Active = true;
        }
      }
    }

    /// <summary>
    /// The Tooltip to display when hovering over the end limit.
    /// </summary>
    [Browsable(false), 
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    DefaultValue (null),
    Localizable(false)]
    public string MaxLimitToolTipText {
      get {
        return _MaxLimitToolTipText;
      }
      set {
        _MaxLimitToolTipText = value;
        _ToolTips.SetToolTip(this._MaxSliderKnob, value);
        if (value != null) {
          _ToolTips.Active = true;
        }
      }
    }

    /// <summary>
    /// Links the slider knobs to their neighbouring knobs so that dragging the knobs works.
    /// Must be initialized after all the elements are added.
    /// </summary>
    public void Load() {
      // Must be called after construction. It links the knobs in the order min, current, max so
      // that each knob knows its neighbours.
      _MinSliderKnob.RightElement = _CurrentSliderKnob;
      _CurrentSliderKnob.LeftElement = _MinSliderKnob;
      _CurrentSliderKnob.RightElement = _MaxSliderKnob;
      _MaxSliderKnob.LeftElement = _CurrentSliderKnob;
      // Dimensions are calculated again once the knobs are linked.
      SetElementDimensions();
    }
   
    #region Tooltip related fixups
    private void _MinSliderKnob_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
      OnKnobMouseUp();
    }

    private void _MaxSliderKnob_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
      OnKnobMouseUp();
    }

    private void _CurrentSliderKnob_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
      OnKnobMouseUp();
    }
    #endregion 

    /// <summary>
    /// Returns the width of the slider marks representing the slider range.
    /// </summary>
    [Browsable(false), 
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    DefaultValue (0),
    Localizable(false)]
    public int SliderWidth {
      get { return _SliderWidth; }
    }

    /// <summary>
    /// Returns the number of pixels that create the slider margins (the length where slider ends with no where to go).
    /// </summary>
    [Browsable(false), 
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    DefaultValue (0),
    Localizable(false)]
    public int SliderMargin {
      get { return _SliderMargin; }
    }

    /// <summary>
    /// Min slider knob value.
    /// </summary>
    [Browsable(false), 
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Localizable(false)]
    public int MinSliderValue {
      get {
        return _MinSliderKnob.Value;
      }
      set {
        // The knob is set directly, without the clamp that Value applies. Refresh repaints the
        // shaded area that depends on this knob.
        _MinSliderKnob.Value = value;
        Refresh();
      }
    }

    /// <summary>
    /// Max slider knob value.
    /// </summary>
    [Browsable(false), 
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    Localizable(false)]
    public int MaxSliderValue {
      get {
        return _MaxSliderKnob.Value;
      }
      set {
        _MaxSliderKnob.Value = value;
        Refresh();
      }
    }

    /// <summary>
    /// Bool to specify whether or not to use the limit nubs or faked lines with padding.
    /// </summary>
    [Browsable(false), 
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    DefaultValue (false),
    Localizable(false)]
    public bool UseLimitMarks {
      get {
        return _UseLimitMarks;
      }
      set {
        _UseLimitMarks = value;
        // The limit knobs are only shown when limit marks are used. Otherwise OnPaint shades the
        // out-of-limit parts of the track in their place.
        if (_UseLimitMarks) {
          _MaxSliderKnob.Visible = true;
          _MinSliderKnob.Visible = true;
        } else {
          _MaxSliderKnob.Visible = false;
          _MinSliderKnob.Visible = false;
        }
        Refresh();
      }
    }
  }
}
