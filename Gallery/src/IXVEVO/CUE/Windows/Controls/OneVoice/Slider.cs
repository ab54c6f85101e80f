/*
 * Provides a horizontal Windows Forms slider that maps an integer between Minimum and Maximum onto
 * a pixel track, with optional tick rows, nudger buttons at each end and a snap zone around one
 * value. Mouse, keyboard and property changes all pass through the Value setter, which clamps,
 * repaints and raises ValueChanged; user input also raises Scroll and ScrollDone.
 * SetElementDimensions stores the track margins and width, and ValueToPosition, PositionToValue
 * and KnobRectangle read them, so it must run again whenever the size or nudger setup changes. The
 * control's height is fixed by GetDesiredHeight through SetBoundsCore. In right-to-left UI
 * cultures the position mapping, step directions and bitmaps are all mirrored.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using System.Runtime.CompilerServices;

using OneVoiceSkin = IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Utilities;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
    /// <summary>
    /// Slider control
    /// </summary>
    public class Slider : LimitedL10N.Control
    {
        //////////////////////////////////////////
        //
        // Constants

        private const bool _ShowKeyboardFocus = true;

        private const int _TickLength = 3;              // length of a tick reaching outside the slider track

        private const int _TickSnapLength = 4;          // length of a snap tick reaching outside the slider track
       
        private const int _HorzMargin = 8;              // margin on either side of slider track

        private const int _TopMargin = 4;               // margin above slider track

        private const int _BottomMargin = 5;            // margin below slider track and nudgers

        private const int _NudgerToKnobGap = 5;         // gap between a nudger and the knob

        private const int _TickToKnobGap = 2;           // gap betweek a tick and the knob

        private const int _FocusRectOffsetX = 2;        // +/- 2

        private const int _FocusRectOffsetY = 1;        // +/- 1

        //
        //////////////////////////////////////////

        //////////////////////////////////////////
        //
        // Interfaces

        public event EventHandler ValueChanged;
        /// <summary>
        /// Raised only by the Value setter, and only when the clamped value actually differs from
        /// the stored one. The null check means nothing is raised when there are no subscribers.
        /// </summary>
        protected virtual void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                EventArgs e = new EventArgs();
                this.ValueChanged(this, e);
            }
        }

        public event System.EventHandler ScrollDone;
        /// <summary>
        /// Raised on every left mouse release, whether or not the value changed, and right after
        /// each keyboard step.
        /// </summary>
        protected virtual void OnScrollDone()
        {
            if (ScrollDone != null)
            {
                EventArgs e = new EventArgs();
                this.ScrollDone(this, e);
            }
        }

        public event System.EventHandler Scroll;
        /// <summary>
        /// Raised after each user step (drag move, track click, nudger click or key press), even
        /// when clamping leaves the value unchanged.
        /// </summary>
        protected virtual void OnScroll()
        {
            if (Scroll != null)
            {
                EventArgs e = new EventArgs();
                this.Scroll(this, e);
            }
        }

        //
        //////////////////////////////////////////

        //////////////////////////////////////////
        //
        // Members

        #region Members
        private System.ComponentModel.IContainer components;



        //
        // colors

        private Color _Color2 = SystemColors.ControlDark;

        /// <summary>
        /// Shadow colour that PaintPolygonAndShadow draws beneath _Color2. These system-colour
        /// defaults stay in effect in the designer and are replaced from the skin once a handle is
        /// created at run time.
        /// </summary>
        private Color _Color3 = SystemColors.ControlDarkDark;

        private Color _TickColor = SystemColors.ControlDark;

        private Color _TickSnapColor = SystemColors.ControlText;

        /// <summary>
        /// Used for both the face and the shadow when the control is disabled, so a disabled shape
        /// shows no separate shadow.
        /// </summary>
        private Color _Gray1Color = SystemColors.ControlDark;

        private Color _Gray9Color = SystemColors.ControlDarkDark;

        private Color _Gray12Color = SystemColors.Control;

        private Color _WhiteColor = SystemColors.ControlLightLight;



        //
        // properties

        private bool _MirrorRTLInBidiLanguages = true;

        /// <summary>
        /// The Value setter keeps this within [_Minimum, _Maximum]. Setting Minimum or Maximum does
        /// not re-clamp it.
        /// </summary>
        private int _Value = 0;

        /// <summary>
        /// The two range ends are divided by their difference in the position mapping, so they must
        /// differ.
        /// </summary>
        private int _Minimum = -100;

        private int _Maximum = 100;

        /// <summary>
        /// Both step sizes are applied with their sign flipped in right-to-left mode (see
        /// LargeChangeAutoRTL and SmallChangeAutoRTL).
        /// </summary>
        private int _LargeChange = 10;

        private int _SmallChange = 1;

        private int _TickFrequency = 20;

        /// <summary>
        /// Decides whether tick rows are reserved above and/or below the knob, which changes both
        /// the control height and the knob's top edge.
        /// </summary>
        private TickStyles _TickStyle = TickStyles.None;

        private string _ToolTipText;

        private bool _NudgerButtonsVisible = false;

        private Bitmap _NudgerDecreaseBitmap = null;

        private Bitmap _NudgerIncreaseBitmap = null;

        private Bitmap _KnobBitmap = null;

        /// <summary>
        /// The snap zone is [_SnapValue - _SnapOffset, _SnapValue + _SnapOffset]. With an offset of
        /// 0 the zone is only _SnapValue itself, so dragging onto it yields the same value and
        /// snapping has no visible effect.
        /// </summary>
        private int _SnapValue = 0;

        private int _SnapOffset = 0;



        //
        // local

        private Bitmap _NudgerLeftBitmapFlip = null;

        /// <summary>
        /// Mirrored clones of the user bitmaps, created on first use in right-to-left mode and
        /// cleared whenever the matching source bitmap is replaced.
        /// </summary>
        private Bitmap _NudgerRightBitmapFlip = null;

        private Bitmap _KnobBitmapFlip = null;

        /// <summary>
        /// True only from a left press that lands on the knob until the next left release.
        /// </summary>
        private bool _DragKnob = false;
        
        /// <summary>
        /// Horizontal distance between the pointer and the knob centre at the moment of grabbing.
        /// For example, a press at x=105 with the knob centred at 100 stores 5, and later moves
        /// subtract it so the knob does not jump under the pointer.
        /// </summary>
        private int _StartXOffset = 0;

        /// <summary>
        /// Value at the start of a drag. Together with _SnapOK it stops the knob from snapping back
        /// while the user drags away from inside the zone.
        /// </summary>
        private int _SnapStartValue = 0;

        private bool _SnapOK = false;

        private System.Windows.Forms.ToolTip _SliderTooltip;

        /// <summary>
        /// Track geometry set by SetElementDimensions. The track runs from _SliderLeftMargin to
        /// _SliderLeftMargin + _SliderWidth, and the value-to-pixel mapping depends on both.
        /// </summary>
        private int _SliderLeftMargin = _HorzMargin;

        private int _SliderRightMargin = _HorzMargin;

        private int _SliderWidth = 0;

        #endregion  // Members
        //
        //////////////////////////////////////////

        /// <summary>
        /// Constructor
        /// </summary>
        public Slider()
        {
            // Must run first: it creates the tooltip and sets the default 200x50 size. SetHeight
            // then replaces that height with the computed one.
            InitializeComponent();

            this.Cursor = Cursors.Hand;
            // All painting happens in user code with double buffering, which avoids flicker when
            // Refresh is called on every value change.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            this.SetHeight();

            this.SetElementDimensions();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the tooltip it owns.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._SliderTooltip = new System.Windows.Forms.ToolTip(this.components);

            this._SliderTooltip.AutomaticDelay = 1;
            this._SliderTooltip.AutoPopDelay = 5000;
            this._SliderTooltip.InitialDelay = 500;
            this._SliderTooltip.ReshowDelay = 100;

            this.Size = new System.Drawing.Size(200, 50);
        }

        //////////////////////////////////////////
        //
        // Events

        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]    // do not serialize
        [Localizable(false)]    // do not localize
        public bool MirrorRTLInBidiLanguages
        {
            get { return this._MirrorRTLInBidiLanguages; }

            set { this._MirrorRTLInBidiLanguages = value; }
        }

        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]    // do not serialize
        [Localizable(false)]    // do not localize
        public override RightToLeft RightToLeft 
        { 
            // Reports Yes only at run time, with mirroring enabled and a right-to-left UI culture.
            // The parent's setting is never inherited.
            get
            {
                if (DesignMode == false &&
                    this._MirrorRTLInBidiLanguages == true &&
                    RTLHelpers.IsRTLUICulture
                    )
                {
                    return RightToLeft.Yes;
                }
                else
                {
                    return RightToLeft.No;
                }
            }
      
            // Assignments are ignored, so the value is always derived from the conditions above.
            set { }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            if (true != this.DesignMode)
            {
                // Skin colours load only outside the designer. Tick colour and _Gray9Color read
                // the same skin entry.
                this._Color2 = OneVoiceSkin.Skin.GetColor("Color2");
                this._Color3 = OneVoiceSkin.Skin.GetColor("Color3");
                this._TickColor = OneVoiceSkin.Skin.GetColor("Grey9");
                this._TickSnapColor = OneVoiceSkin.Skin.GetColor("Black");
                this._Gray1Color = OneVoiceSkin.Skin.GetColor("Grey1");
                this._Gray9Color = OneVoiceSkin.Skin.GetColor("Grey9");
                this._Gray12Color = OneVoiceSkin.Skin.GetColor("Grey12");
                this._WhiteColor = OneVoiceSkin.Skin.GetColor("White");
            }
            
            base.OnHandleCreated(e);
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);

            // A new width changes the track width and therefore every value-to-pixel mapping.
            this.SetElementDimensions();
            }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {

                // Takes focus so the keyboard and arrow-key handlers work after a click.
                this.Focus();

                Rectangle krect = this.KnobRectangle();

                if (krect.Contains(e.X, e.Y) == true)
                {
                    // Starts a drag only if the press lands inside the knob. Presses elsewhere are
                    // handled as clicks on release in OnMouseUp.
                    this._StartXOffset = e.X - this.ValueToPosition(this._Value);

                    this._DragKnob = true;

                    this._SnapStartValue = this.Value;
                    this._SnapOK = false;
                    // If the drag starts inside the snap zone, snapping stays off until the value
                    // leaves the start window. Example: SnapValue 0, SnapOffset 5, start 3 gives
                    // _SnapOK false; dragging to 4 keeps 4. Once the value drops below -2 or rises
                    // above 8 snapping turns on, and any later value in -5..5 becomes 0.
                    if (this._SnapStartValue < this._SnapValue - this._SnapOffset ||
                        this._SnapStartValue > this._SnapValue + this._SnapOffset)
                    {
                        // snap starting value is outside snap set, so allow snap
                        this._SnapOK = true;
                    }
                }

                // Repaints on every left press, including presses that miss the knob.
                this.Refresh();

            }


            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A release without a drag is a click. The track area on either side of the knob
                // moves by a large step toward the click. In right-to-left mode the step is
                // negative, and since Minimum is drawn on the right there, clicking right of the
                // knob still moves it rightward.
                if (this._DragKnob == false)
                {
                    // mouse up without drag
                    Rectangle krect = this.KnobRectangle();

                    // Limited to the track between the knob and the track end; points beyond it,
                    // in the nudger areas, fall through to the nudger checks.
                    if (e.X > krect.Right && e.X < this._SliderLeftMargin + this._SliderWidth)
                    {
                        this.Value += this.LargeChangeAutoRTL;
                        this.Refresh();
                        this.OnScroll();
                    }
                    else if (e.X < krect.Left && e.X > this._SliderLeftMargin)
                    {
                        this.Value -= this.LargeChangeAutoRTL;
                        this.Refresh();
                        this.OnScroll();
                    }
                    else if (this._NudgerButtonsVisible == true)
                    {
                        // Nudgers are centred vertically on the knob. They use the bitmap's size
                        // when one is set, and otherwise the virtual NudgerWidth and NudgerHeight.
                        int mid = krect.Top + krect.Height / 2;

                        //  decrease button
                        if (this.NudgerLeftBitmapAutoRTL != null)
                        {
                            Rectangle nrect = new Rectangle(Slider._HorzMargin, mid - this.NudgerLeftBitmapAutoRTL.Height / 2, this.NudgerLeftBitmapAutoRTL.Width, this.NudgerLeftBitmapAutoRTL.Height);

                            if (nrect.Contains(e.X, e.Y) == true)
                            {
                                // SmallChangeAutoRTL is negative in right-to-left mode, so the
                                // left nudger always moves the knob leftward on screen.
                                this.Value -= this.SmallChangeAutoRTL;
                                this.OnScroll();
                            }
                        }
                        else
                        {
                            Rectangle nrect = new Rectangle(Slider._HorzMargin, mid - this.NudgerHeight() / 2, this.NudgerWidth(), this.NudgerHeight());

                            if (nrect.Contains(e.X, e.Y) == true)
                            {
                                this.Value -= this.SmallChangeAutoRTL;
                                this.OnScroll();
                            }
                        }


                        //  increase button
                        if (this.NudgerRightBitmapAutoRTL != null)
                        {
                            // The right nudger is anchored to the control's right edge, inset by
                            // _HorzMargin.
                            Rectangle nrect = new Rectangle(this.Width - Slider._HorzMargin - this.NudgerRightBitmapAutoRTL.Width, mid - this.NudgerRightBitmapAutoRTL.Height / 2, this.NudgerRightBitmapAutoRTL.Width, this.NudgerRightBitmapAutoRTL.Height);

                            if (nrect.Contains(e.X, e.Y) == true)
                            {
                                this.Value += this.SmallChangeAutoRTL;
                                this.OnScroll();
                            }
                        }
                        else
                        {
                            Rectangle nrect = new Rectangle(this.Width - (Slider._HorzMargin + this.NudgerWidth()), mid - this.NudgerHeight() / 2, Slider._HorzMargin, this.NudgerHeight());

                            if (nrect.Contains(e.X, e.Y) == true)
                            {
                                this.Value += this.SmallChangeAutoRTL;
                                this.OnScroll();
                            }
                        }
                    }
                }

                // Every left release ends the drag and raises ScrollDone, even when no value
                // changed.
                this._DragKnob = false;

                this.OnScrollDone();
            }
            
            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Capture is set while a mouse button is held after a press on the control, so moves
            // with no button down are ignored.
            if (true == this.Capture)
            {
                if (true == this._DragKnob)
                {
                    // Converts the knob-centre position, which is the pointer minus the grab
                    // offset, back to a value.
                    int newval = this.PositionToValue(e.X - this._StartXOffset);

                    if (newval >= this._SnapValue - this._SnapOffset &&
                        newval <= this._SnapValue + this._SnapOffset)
                    {
                        // new value is in snap set
                        if (this._SnapOK == true)
                        {
                            // Inside the zone the value is pinned to SnapValue, but only after
                            // snapping has been enabled for this drag.
                            newval = this._SnapValue;
                        }
                    }
                    else
                    {
                        if (this._SnapOK == false)
                        {
                            // we're not in snap set, so decide if snap is enabled
                            if (newval < this._SnapStartValue - this._SnapOffset ||
                                newval > this._SnapStartValue + this._SnapOffset)
                            {
                                // new value is outside snap start, so enable snap
                                this._SnapOK = true;
                            }

                        }


                    }

                    // The setter clamps the value and only raises ValueChanged on a real change,
                    // but Scroll fires on every captured move.
                    this.Value = newval;
                    this.OnScroll();
                }

            }
            base.OnMouseMove(e);
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);

            // Repaints so anything drawn differently with focus is updated.
            this.Refresh();
            }

        protected override void OnLostFocus(System.EventArgs e)
        {
            base.OnLostFocus(e);

            this.Refresh();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // PageDown adds a large step and PageUp subtracts one, both sign-flipped in
                // right-to-left mode. Each press raises Scroll and then ScrollDone.
                case Keys.PageDown:
                    {
                        this.Value += this.LargeChangeAutoRTL;
                        this.OnScroll();
                        this.OnScrollDone();
                    }

                    break;

                case Keys.PageUp:
                    {
                        this.Value -= this.LargeChangeAutoRTL;
                        this.OnScroll();
                        this.OnScrollDone();
                    }

                    break;
            }

            base.OnKeyDown(e);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                // Arrow keys are handled here, before focus navigation would use them, and
                // returning true marks them as consumed. Right always moves the knob rightward on
                // screen, in either direction mode.
                case Keys.Right:
                    {
                        this.Value += this.SmallChangeAutoRTL;
                        this.OnScroll();
                        this.OnScrollDone();
                        return true;
                    }

                case Keys.Left:
                    {
                        this.Value -= this.SmallChangeAutoRTL;
                        this.OnScroll();
                        this.OnScrollDone();
                        return true;
                    }

                default:
                    {
                        return base.ProcessDialogKey(keyData);
                    }
            }
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // The requested height is always replaced. With default sizes and no ticks the knob
            // rectangle is 20 high, giving 20 + 4 + 5 = 29; one tick row adds 5 (34) and both rows
            // add 10 (39).
            base.SetBoundsCore(x, y, width, this.GetDesiredHeight(), specified);
        }

        #region Properties

        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }



        #endregion  // Properties

        //
        // Events
        //
        //////////////////////////////////////////

        //////////////////////////////////////////
        //
        // Implementation

        private void PaintPolygonAndShadow(Graphics graphics, Point[] points)
        {
            // Draws the shape twice: first the shadow at the given points, then the face shifted
            // one pixel up and left, so the shadow shows as a one-pixel rim at the bottom right.
            // The caller's array is shifted in place and ends offset by (-1, -1).
            Color color = this._Color2;
            Color shadow = this._Color3;
            if (this.Enabled == false)
            {
                color = this._Gray1Color;
                shadow = this._Gray1Color;
            }

            using (Pen p1 = new Pen(color, 1.0f))
            using (Pen p2 = new Pen(shadow, 1.0f))
            using (SolidBrush brush1 = new SolidBrush(color))
            using (SolidBrush brush2 = new SolidBrush(shadow))
            {

                graphics.DrawPolygon(p2, points);
                graphics.FillPolygon(brush2, points);

                for (int i = 0; i < points.GetLength(0); i++)
                {
                    points[i].Offset(-1, -1);
                }
                
                graphics.DrawPolygon(p1, points);
                graphics.FillPolygon(brush1, points);

            }

        }
        
        protected virtual int KnobHeight()
        {
            // Default knob size, used only when no KnobBitmap is set. Subclasses may override it.
            return 21;
        }

        protected virtual int KnobWidth()
        {
            return 9;
        }

        protected virtual int NudgerHeight()
        {
            return 14;
        }

        protected virtual int NudgerWidth()
        {
            // Nudger width is half its height: 7 with the default height of 14.
            return this.NudgerHeight() / 2;
        }

        private int ValueToPosition(int val)
        {
            // Linear map from value to the track pixel, truncated toward zero. With a 200-wide
            // control and no nudgers the track is 8 + 184, so value 0 maps to 184 * 100 / 200 + 8
            // = 100. In right-to-left mode the numerator reduces to Maximum - val, so Maximum sits
            // at the left end and Minimum at the right.
            if (this.RightToLeft == RightToLeft.No)
            {
                return (int)(this._SliderWidth * ((float)(val - this._Minimum) / (float)(this._Maximum - this._Minimum))) + this._SliderLeftMargin;
            }
            else
            {
                return (int)(this._SliderWidth * ((float)(this._Minimum + this._Maximum - val - this._Minimum) / (float)(this._Maximum - this._Minimum))) + this._SliderLeftMargin;
            }
        }

        private int PositionToValue(int position)
        {
            // Inverse of ValueToPosition, with 0.5 added before the int cast to round. Example
            // with the track above: position 100 gives 200 * 92 / 184 - 100 + 0.5 = 0.5, which
            // becomes 0. The right-to-left branch mirrors the result as Minimum + Maximum - v.
            if (this.RightToLeft == RightToLeft.No)
            {
                return (int)((float)(this._Maximum - this._Minimum) * (position - this._SliderLeftMargin) / this._SliderWidth + this._Minimum + 0.5);
            }
            else
            {
                return this._Minimum + this._Maximum - (int)((float)(this._Maximum - this._Minimum) * (position - this._SliderLeftMargin) / this._SliderWidth + this._Minimum + 0.5);
            }
        }

        private int LargeChangeAutoRTL
        {
            get
            {
                // The large step sign is flipped in right-to-left mode so that key and click
                // handlers move the knob in the same screen direction in both modes.
                if (RightToLeft.Yes != this.RightToLeft)
                {
                    return this._LargeChange;
                }
                else
                {
                    return -this._LargeChange;
                }
            }

        }

        private int SmallChangeAutoRTL
        {
            get
            {
                if (RightToLeft.Yes != this.RightToLeft)
                {
                    return this._SmallChange;
                }
                else
                {
                    return -this._SmallChange;
                }
            }

        }

        private int GetDesiredHeight()
        {
            // Height is the knob rectangle height plus the top and bottom margins, plus one tick
            // row and its gap for each side that shows ticks.
            Rectangle krect = this.KnobRectangle();

            int h = krect.Height + Slider._TopMargin + Slider._BottomMargin;

            switch (this._TickStyle)
            {
                case Windows.Controls.OneVoice.TickStyles.Above:
                case Windows.Controls.OneVoice.TickStyles.Below:
                    {
                        h += Slider._TickLength + Slider._TickToKnobGap;
                        break;
                    }

                case Windows.Controls.OneVoice.TickStyles.Both:
                    {
                        h += 2 * (Slider._TickLength + Slider._TickToKnobGap);
                        break;
                    }

                case Windows.Controls.OneVoice.TickStyles.None:
                    {
                        break;
                    }
            }

            return h;
        }

        private void SetHeight()
        {
            // Assigning Height passes through SetBoundsCore, which applies the same computed
            // height.
            this.Height = this.GetDesiredHeight();
            this.Refresh();
        }

        private void SetElementDimensions()
        {
            // Margins start at _HorzMargin each. With nudgers visible, each side also gets half
            // the knob width plus a gap, so the knob at either end stops before the nudger, plus
            // the nudger width. Defaults: 8 + (8/2 + 5) + 7 = 24 per side, leaving a 200-wide
            // control a 152-pixel track.
            this._SliderLeftMargin = Slider._HorzMargin;
            this._SliderRightMargin = Slider._HorzMargin;

            if (this._NudgerButtonsVisible == true)
            {
                Rectangle krect = this.KnobRectangle();

                int k2n = krect.Width / 2 + Slider._NudgerToKnobGap;

                this._SliderLeftMargin += k2n;
                this._SliderRightMargin += k2n;

                if (null == this.NudgerLeftBitmapAutoRTL)
                {
                    this._SliderLeftMargin += this.NudgerWidth();
                }
                else
                {
                    this._SliderLeftMargin += this.NudgerLeftBitmapAutoRTL.Width;
                }

                if (null == this.NudgerRightBitmapAutoRTL)
                {
                    this._SliderRightMargin += this.NudgerWidth();
                }
                else
                {
                    this._SliderRightMargin += this.NudgerRightBitmapAutoRTL.Width;
                }
            }

            // There is no lower bound here: a control narrower than both margins gets a
            // non-positive track width.
            this._SliderWidth = this.Width - this._SliderLeftMargin - this._SliderRightMargin;

            this.Refresh();
        }

        private Rectangle KnobRectangle()
        {
            // The knob top moves below the upper tick row when ticks are above. The knob is
            // centred on the value's pixel, and its width and height are one less than the knob
            // size. Default knob at value 0 on the 200-wide track: (96, 4) sized 8 by 20.
            int yp = Slider._TopMargin;

            switch (this._TickStyle)
            {
                case Windows.Controls.OneVoice.TickStyles.Above:
                case Windows.Controls.OneVoice.TickStyles.Both:
                    {
                        yp += Slider._TickLength + Slider._TickToKnobGap;
                        break;
                    }
            }

            int xp = this.ValueToPosition(this._Value);

            int kheight;
            int kwidth;

            if (null != this.KnobBitmapAutoRTL)
            {
                kwidth = this.KnobBitmapAutoRTL.Width;
                kheight = this.KnobBitmapAutoRTL.Height;
            }
            else
            {
                kheight = this.KnobHeight();
                kwidth = this.KnobWidth();
            }

            return new Rectangle(xp - kwidth / 2, yp, kwidth - 1, kheight - 1);
        }

        private Bitmap NudgerLeftBitmapAutoRTL
        {
            get
            {
                // In right-to-left mode the left button increases the value, so it shows a
                // mirrored copy of the increase bitmap. The copy is cloned and flipped once, then
                // cached until NudgerIncreaseBitmap is set again.
                if (RightToLeft.Yes != this.RightToLeft)
                {
                    return this._NudgerDecreaseBitmap;
                }
                else
                {
                    if (null == this._NudgerLeftBitmapFlip && null != this._NudgerIncreaseBitmap)
                    {
                        this._NudgerLeftBitmapFlip = (Bitmap)this._NudgerIncreaseBitmap.Clone();
                        this._NudgerLeftBitmapFlip.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    }

                    return this._NudgerLeftBitmapFlip;
                }
            }

        }

        private Bitmap NudgerRightBitmapAutoRTL
        {
            get
            {
                // Mirror of the left-nudger logic: in right-to-left mode the right button
                // decreases the value and shows a flipped copy of the decrease bitmap.
                if (RightToLeft.Yes != this.RightToLeft)
                {
                    return this._NudgerIncreaseBitmap;
                }
                else
                {
                    if (null == this._NudgerRightBitmapFlip && null != this._NudgerDecreaseBitmap)
                    {
                        this._NudgerRightBitmapFlip = (Bitmap)this._NudgerDecreaseBitmap.Clone();
                        this._NudgerRightBitmapFlip.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    }

                    return this._NudgerRightBitmapFlip;
                }
            }

        }

        private Bitmap KnobBitmapAutoRTL
        {
            get
            {
                // The knob bitmap is mirrored horizontally in right-to-left mode, using a clone
                // cached until KnobBitmap is replaced.
                if (RightToLeft.Yes != this.RightToLeft)
                {
                    return this._KnobBitmap;
                }
                else
                {

                    if (null == this._KnobBitmapFlip && null != this._KnobBitmap)
                    {
                        this._KnobBitmapFlip = (Bitmap)this._KnobBitmap.Clone();
                        this._KnobBitmapFlip.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    }

                    return this._KnobBitmapFlip;
                }
            }

        }

        //
        // Implementation
        //
        //////////////////////////////////////////

        //////////////////////////////////////////
        //
        // Public Properties

        

        [DescriptionAttribute("The numeric value that the slider represents.")]
        [BrowsableAttribute(true)]
        [Localizable(false)]
        [Category("Appearance")]
        public int Value
        {
            get
            {
                return this._Value;
            }

            set
            {
                // Clamps to the current range, so with Maximum 100, setting 150 stores 100.
                // Assigning the current value again causes no repaint and no ValueChanged.
                int val = value;

                if (value > this._Maximum)
                {
                    val = this._Maximum;
                }
                else if (value < this._Minimum)
                {
                    val = this._Minimum;
                }

                if (val != this._Value)
                {
                    this._Value = val;

                    this.Refresh();

                    this.OnValueChanged();

                }
            }
        }

        [BrowsableAttribute(true)]
        [Localizable(false)]
        [Category("Appearance")]
        [DescriptionAttribute("Large increment when clicking on slider or using page-up/down keys.")]
        public int LargeChange
        {
            // Stored without validation and used by track clicks and PageUp or PageDown.
            get
            {
                return this._LargeChange;
            }


            set
            {
                this._LargeChange = value;
            }
        }

        [BrowsableAttribute(true)]
        [Localizable(false)]
        [Category("Appearance")]
        [DescriptionAttribute("Small increment when clicking on on nudger buttons or using arrow keys.")]
        public int SmallChange
        {
            // Stored without validation and used by the nudgers and arrow keys.
            get
            {
                return this._SmallChange;
            }


            set
            {
                this._SmallChange = value;
            }
        }

        [DescriptionAttribute("Minimum value of the slider.")]
        [BrowsableAttribute(true)]
        [Localizable(false)]
        [Category("Appearance")]
        public int Minimum
        {
            get
            {
                return this._Minimum;
            }


            // Only repaints: the current value is not re-clamped and the margins are not
            // recomputed.
            set
            {
                this._Minimum = value;
                this.Refresh();
            }
        }

        [Localizable(false)]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("Maximum value of the slider.")]
        [Category("Appearance")]
        public int Maximum
        {
            get
            {
                return this._Maximum;
            }

            // Only repaints: the current value is not re-clamped.
            set
            {
                this._Maximum = value;
                this.Refresh();
            }
        }

        [DescriptionAttribute("Sets the value to increment between displayed tickmarks.")]
        [Category("Appearance")]
        [Localizable(false)]
        [DefaultValueAttribute(20)]
        [BrowsableAttribute(true)]
        public int TickFrequency
        {
            get
            {
                return this._TickFrequency;
            }


            // Stored and repainted. Nothing else in the shown code reads it.
            set
            {
                this._TickFrequency = value;

                this.Refresh();
            }
        }

        [DefaultValueAttribute(TickStyles.None)]
        [DescriptionAttribute("Sets where the tick marks are displayed: none, above, below or both.")]
        [Category("Appearance")]
        [BrowsableAttribute(true)]
        [Localizable(false)]
        public virtual TickStyles TickStyle
        {
            get
            {
                return this._TickStyle;
            }

            // Tick rows change the desired height, so the height is recomputed. The knob's
            // vertical offset follows automatically in KnobRectangle.
            set
            {
                this._TickStyle = value;

                this.SetHeight();
            }
        }

        [Category("Appearance")]
        [DescriptionAttribute("Selects whether nudger buttons will be displayed or not.")]
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(false)]
        public bool NudgerButtonsVisible
        {
            get
            {
                return this._NudgerButtonsVisible;
            }

            // Showing or hiding nudgers changes both margins and so the track width.
            set
            {
                this._NudgerButtonsVisible = value;

                this.SetElementDimensions();
            }
        }

        [DefaultValueAttribute(0)]
        [DescriptionAttribute("Sets the value that will be snapped to when SnapOffset is set non-zero.")]
        [Category("Behavior")]
        [Localizable(false)]
        [BrowsableAttribute(true)]
        public int SnapValue
        {
            get
            {
                return this._SnapValue;
            }


            // Read at each knob press and each drag move, so a change takes effect on the next
            // mouse event.
            set
            {
                this._SnapValue = value;
            }
        }

        [BrowsableAttribute(true)]
        [DescriptionAttribute("Sets the offset on either size of the snap value.  Zero means no snap.")]
        [Category("Behavior")]
        [DefaultValueAttribute(0)]
        [Localizable(false)]
        public int SnapOffset
        {
            get
            {
                return this._SnapOffset;
            }


            // Zero leaves a zone containing only SnapValue, which gives no visible snapping.
            set
            {
                this._SnapOffset = value;
            }
        }

        [Localizable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        public Bitmap KnobBitmap
        {
            get
            {
                return this._KnobBitmap;
            }

            set
            {
                // Clears the cached mirror so the new bitmap is flipped on next use. Its height
                // changes the desired height, and its width can change the margins when nudgers
                // are shown, hence both recalculations.
                this._KnobBitmapFlip = null;

                this._KnobBitmap = value;

                this.SetHeight();
                this.SetElementDimensions();

            }
        }

        [BrowsableAttribute(false)]
        [Localizable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Bitmap NudgerDecreaseBitmap
        {
            get
            {
                return this._NudgerDecreaseBitmap;
            }
            
            set
            {
                // Clears only the left-side mirror, which is built from the increase bitmap,
                // because in right-to-left mode this bitmap supplies the right-side mirror.
                this._NudgerLeftBitmapFlip = null;

                this._NudgerDecreaseBitmap = value;

                this.SetElementDimensions();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        [BrowsableAttribute(false)]
        public Bitmap NudgerIncreaseBitmap
        {
            get
            {
                return this._NudgerIncreaseBitmap;
            }
            
            set
            {
                // Clears only the right-side mirror, which is built from the decrease bitmap,
                // because in right-to-left mode this bitmap supplies the left-side mirror.
                this._NudgerRightBitmapFlip = null;

                this._NudgerIncreaseBitmap = value;

                this.SetElementDimensions();
            }

        }

        [BrowsableAttribute(false)]
        [Localizable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ToolTipText
        {
            get
            {
                return this._ToolTipText;
            }

            set
            {
                this._ToolTipText = value;

                // A null value deactivates the tooltip without clearing the text previously
                // assigned to it. Any other value is assigned and reactivates the tooltip.
                if (value != null)
                {
                    this._SliderTooltip.SetToolTip(this, value);
                    this._SliderTooltip.Active = true;
                }
                else
                {
                    this._SliderTooltip.Active = false;
                }
            }
        }

    }

        //
        // Public Properties
        //
        //////////////////////////////////////////



}
