using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// This button class implements a standard color window button as 
	/// described by the windows feature guide.  To specify images to use for
	/// each button state use the ImageBitmaps property supplying a ButtonState enumeration.  
	/// Following is a list of standard button images sizes:
	///  harmony buttons 60/29 x 22
	/// quintana small current buttons 34 x 16
	/// quintana current buttons 56 x 26
	/// quintana MAS buttons 64 x 26
	/// quintana enlarged buttons 76 x 29
	/// </summary>
	public class OVButton : LimitedL10N.Button
	{
		//
		// Local vars
		//
		StringFormat _TextStringFormat;
		Color _ParentBackColor = Color.Empty;
		Color _NormalBackColor = Color.Empty;
		Color _NormalForeColor = Color.Empty;
		Color _NormalBorderColor = Color.Empty;
		Color _MouseOverBackColor = Color.Empty;
		Color _MouseOverForeColor= Color.Empty;
		Color _MouseOverBorderColor = Color.Empty;
		Color _MouseDownBackColor= Color.Empty;
		Color _MouseDownForeColor = Color.Empty;
		Color _MouseDownBorderColor = Color.Empty;
		Color _DisabledBackColor= Color.Empty;
		Color _DisabledForeColor = Color.Empty;
		Color _DisabledBorderColor = Color.Empty;
		Color _MouseDownTopLeftBorderColor = Color.Empty;
		Color _MouseDownBottomRightBorderColor = Color.Empty;
		bool _Hovering = false;
		bool _IsMouseDown = false;
		bool _IsPressed = false;
		bool _MatchParentBackColor = true;
		bool _MatchParentForeColor = true;
		bool _HasBorder = false;
		
		public event EventHandler PressedChanged;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public OVButton()
		{
			SetStyle(	ControlStyles.UserPaint |
				ControlStyles.DoubleBuffer |
				ControlStyles.AllPaintingInWmPaint,
				true);
			_TextStringFormat = new StringFormat();
			// Show makes DrawString underline the character after '&' and hide the '&'. This keeps
			// the painted text in step with the mnemonic that ProcessMnemonic accepts.
			_TextStringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
											  
		}
		
		protected override void Dispose( bool disposing )
		{
			base.Dispose(disposing);
		}

		#region Event Handlers
		
		/// <summary>
		/// OnMouseEnter
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseEnter(EventArgs e)
		{
			_Hovering = true;
			Invalidate();
			base.OnMouseEnter(e);
		}

		/// <summary>
		/// OnMouseLeave
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseLeave(EventArgs e)
		{
			_Hovering = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		/// <summary>
		/// OnKeyPress
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			char keyChar = e.KeyChar;
			// Enter and space both click the button from the keyboard.
			if ((keyChar == '\r') || (keyChar == ' '))
				PerformClick();
			base.OnKeyPress(e);
		}


		/// <summary>
		/// OnMouseMove
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Hover is tracked here only while the mouse is captured after a press. The test uses
			// the button's bounds in screen coordinates, which requires a Parent.
			if (Capture)
			{
				// Is the mouse over the button.  If so and did not used to be, then
				// toggle it.
				// If mouse outside of the button, but Hovering is true then toggle it.
				Point pt = new Point(e.X,e.Y);
				pt = PointToScreen(pt);
				Rectangle RscreenRect = new Rectangle(Location,Size);
				RscreenRect = Parent.RectangleToScreen(RscreenRect);
				if (RscreenRect.Contains(pt))
				{
					if (!_Hovering)
						_Hovering = true;
				}
				else if (_Hovering)
					_Hovering = false;
			}
			base.OnMouseMove(e);
		}

		/// <summary>
		/// OnMouseDown
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Together with _Hovering, this flag decides the mouse-down look in
			// ChooseForeAndBackColors and ChooseBorderColors.
			_IsMouseDown = true;
			base.OnMouseDown(e);
		}
		/// <summary>
		/// On MouseUp
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			_IsMouseDown = false;
			base.OnMouseUp (e);
		}
		/// <summary>
		/// Process Mnemonic key
		/// </summary>
		/// <param name="charCode"></param>
		/// <returns></returns>
		protected override bool ProcessMnemonic(char charCode) 
		{
			// Mnemonics are matched only when the button can take focus and has text. Otherwise
			// the key goes to the base handling.
			if (CanFocus && CanSelect && Text.Length > 0)
			{
				if (IsMnemonic(charCode,Text)) 
				{
					PerformClick();
					return true;
				}     
			}				
			return base.ProcessMnemonic(charCode);
		}
		
		/// <summary>
		/// OnPaint
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Decide which colors to use based on the current control state
			Color colorBack;
			Color colorFore;
			ChooseForeAndBackColors(out colorBack, out colorFore);

			// Paint background.  It is either a solid color or a highlight line when in Selection mode
			Color colorTopLeft;
			Color colorBottomRight;

			// Create the solid brushes and pens we need
			Brush brushBack = null;
			Brush brushFore = null;
			Brush background = null;
			Pen penTopLeft = null;
			Pen penBottomRight = null;
			// Every brush and pen created below is released in finally, even if a paint step
			// throws. Pens stay null when HasBorder is false.
			try
			{
				brushBack = new SolidBrush(colorBack);
				brushFore = new SolidBrush(colorFore);

				// The highlight path runs only when the state colour differs from NormalBackColor
				// and a subclass supplies a non-empty SelectionHighlightRectangle. The base
				// property returns Rectangle.Empty, so a plain OVButton always takes the else
				// branch.
				if ((colorBack != NormalBackColor) && (SelectionHighlightRectangle != Rectangle.Empty))
				{
					// The whole client area gets the normal colour first. Only the highlight
					// rectangle is then filled with the state colour, so the rest of the button
					// keeps its resting look.
					background = new SolidBrush(NormalBackColor);
					PaintBackground(e, background);
					// The state brush is passed to the highlight, not to the background.
					PaintSelectionHighlight(e, brushBack);
				}
				else
				{
					PaintBackground(e, brushBack);
				}

				// Paint the border
				if (HasBorder)
				{
					ChooseBorderColors(out colorTopLeft, out colorBottomRight);

					penTopLeft = new Pen(colorTopLeft);
					penBottomRight = new Pen(colorBottomRight);

					PaintBorder(e, penTopLeft, penBottomRight, brushBack);
				}

				// Paint the image
				PaintImage(e);

				// Paint the text
				PaintText(e, brushFore, brushBack);

				// If focused, paint the focus rectangle
				if (Focused)
					PaintFocusRectangle(e);
			}
			finally
			{
				// Delete any brushes and pens we created
				if (brushBack != null)
					brushBack.Dispose ();
				if (brushFore != null)
					brushFore.Dispose ();
				if (penTopLeft != null)
					penTopLeft.Dispose ();
				if (penBottomRight != null)
					penBottomRight.Dispose ();
				if (background != null)
					background.Dispose();
			}
		}

		/// <summary>
		/// Paints the background
		/// </summary>
		protected virtual void PaintBackground(PaintEventArgs e, Brush brushBack)
		{			
			e.Graphics.FillRectangle(brushBack, ClientRectangle);
		}

		/// <summary>
		/// Paints the button text
		/// </summary>
		protected virtual void PaintText(PaintEventArgs e, Brush brushFore, Brush brushBack)
		{						
			// _TextStringFormat is shared across paints, so the right-to-left flag must be cleared
			// explicitly as well as set. Otherwise a switch back to left-to-right would keep the
			// old direction.
			_TextStringFormat.Alignment = HorizontalTextAlignment;
			_TextStringFormat.LineAlignment = VerticalTextAlignment;
			if(RightToLeft == RightToLeft.Yes)
				_TextStringFormat.FormatFlags|= StringFormatFlags.DirectionRightToLeft;
			else
				_TextStringFormat.FormatFlags&= ~StringFormatFlags.DirectionRightToLeft;

			if (Text.Length > 0)
				e.Graphics.DrawString(Text,Font,brushFore,TextRectangle,_TextStringFormat);
		}

		/// <summary>
		/// Paints the button image
		/// </summary>
		protected virtual void PaintImage(PaintEventArgs e)
		{
			if (Image != null)
			{
				// Disabled images are drawn with ControlPaint.DrawImageDisabled against BackColor,
				// not against the disabled back colour.
				if (Enabled)
					e.Graphics.DrawImage(Image,ImageRectangle);
				else
					ControlPaint.DrawImageDisabled(e.Graphics,Image,ImageRectangle.X,ImageRectangle.Y,BackColor);
			}
		}

		/// <summary>
		/// Override this method to paint a border on the button.
		/// </summary>
		protected virtual void PaintBorder(PaintEventArgs e, Pen penTopLeft, Pen penBottomRight, Brush brushBack)
		{			
		}

		/// <summary>
		/// Override this method to paint any selection state of the button.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="selectionHighlight"></param>
		protected virtual void PaintSelectionHighlight(PaintEventArgs e,Brush selectionHighlight)
		{
			e.Graphics.FillRectangle(selectionHighlight,SelectionHighlightRectangle);
		}

		/// <summary>
		/// Paint the focus rectangle.
		/// </summary>
		protected virtual void PaintFocusRectangle(PaintEventArgs e)
		{
			ControlPaint.DrawFocusRectangle(e.Graphics,FocusRectangle,this.ForeColor,BackColor);
		}

		/// <summary>
		/// Paints our background to match our parent's
		/// </summary>
		/// <param name="e"></param>
		protected virtual void PaintParentsBackColor(PaintEventArgs e)
		{
			// The stored parent colour is resynced from BackColor on every call before filling.
			if (_ParentBackColor != BackColor)
				_ParentBackColor = BackColor;
			using(Brush brushParentBackColor = new SolidBrush(_ParentBackColor))
			{
				e.Graphics.FillRectangle(brushParentBackColor,0,0,ClientSize.Width,ClientSize.Height);
			}
		}
		#endregion

		#region Painting

		/// <summary>
		/// Paints a depressed 3D border. This method produces the look of a button that has been
		/// depressed, that is having the bottom appear to be lighted and the top dark.
		/// </summary>
		/// <param name="e">The Paint event arguments</param>
		/// <param name="penTopLeft">This is the pen to use on the left and top edges of the rectangle.  This represents the shading/dark pen.</param>
		/// <param name="penBottomRight">This is the pen to use on the right and bottom edges of the rectangle.  This is the highlight/light pen.</param>
		/// <param name="brushBack">This paints inner part of the buttons rectangle</param>
		/// <param name="borderTopLeft">The left and top border in pixels. Zero produces squiggly lines</param>
		/// <param name="borderBottomRight">The bottom and right border in pixels.  Zero produces squiggly lines</param>
		protected void PaintDepressed3DBorder
			(PaintEventArgs e, Pen penTopLeft, Pen penBottomRight, Brush brushBack, int borderTopLeft, int borderBottomRight)
		{
			// Right and bottom (the light one if you will)
			if (penBottomRight != null)
			{
				// The width is 2n+1 with Inset alignment and triangle caps. For example, a border
				// of 1 gives a 3-pixel pen.
				penBottomRight.Width = borderBottomRight * 2 + 1;
				penBottomRight.EndCap = System.Drawing.Drawing2D.LineCap.Triangle;
				penBottomRight.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
				e.Graphics.DrawLine(penBottomRight, ClientSize.Width, ClientSize.Height - borderBottomRight, borderBottomRight, ClientSize.Height - borderBottomRight);
				e.Graphics.DrawLine(penBottomRight, ClientSize.Width - borderBottomRight, ClientSize.Height, ClientSize.Width - borderBottomRight, borderBottomRight);
			}
      
			// Left and Top (The shaded one if you will)
			if (penTopLeft != null)
			{
				// The width is twice the border. For example, a border of 1 gives a 2-pixel pen,
				// because the lines run along the client edge at x=0 or y=0.
				penTopLeft.Width = borderTopLeft * 2;
				penTopLeft.EndCap = System.Drawing.Drawing2D.LineCap.Triangle;
				penTopLeft.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
				e.Graphics.DrawLine(penTopLeft, 0, 0, ClientSize.Width - borderBottomRight - 1, 0);
				e.Graphics.DrawLine(penTopLeft, 0, 0, 0, ClientSize.Height - borderBottomRight - 1);
			}

			// The inner fill is drawn last and covers everything inside both borders. For example,
			// on a 60x22 button with borders 1 and 1, it fills (1,1) at 58x20.
			e.Graphics.FillRectangle(brushBack, borderTopLeft, borderTopLeft, 
				ClientSize.Width - borderTopLeft - borderBottomRight, 
				ClientSize.Height - borderTopLeft - borderBottomRight);
		}
    
		/// <summary>
		/// Paints a 3D border
		/// </summary>
		/// <param name="e">The Paint event arguments</param>
		/// <param name="penTopLeft">This is the pen to use on the left and
		/// top edges of the rectangle.  This represents the shading/dark pen.</param>
		/// <param name="penBottomRight">This is the pen to use on the right and
		/// bottom edges of the rectangle.  This is the highlight/light pen.</param>
		/// <param name="brushBack">This paints inner part of the buttons rectangle</param>
		/// <param name="borderTopLeft">The left and top border in pixels. Zero produces squiggly lines</param>
		/// <param name="borderBottomRight">The bottom and right border in pixels.  Zero produces squiggly lines</param>
		protected void Paint3DBorder
			(PaintEventArgs e, Pen penTopLeft, Pen penBottomRight, Brush brushBack, int borderTopLeft, int borderBottomRight)
		{
			// Left and top (the shaded one if you will)
			if (penTopLeft != null)
			{
				penTopLeft.Width = borderTopLeft * 2;
				penTopLeft.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
				if (RightToLeft==RightToLeft.Yes)
				{
					// In right-to-left layout the rectangle starts borderBottomRight pixels in
					// from the left. This mirrors where the light edge is drawn below.
					e.Graphics.DrawRectangle(penTopLeft, borderBottomRight, 0, ClientSize.Width - borderBottomRight, ClientSize.Height - borderBottomRight);
				}
				else
				{
					e.Graphics.DrawRectangle(penTopLeft, 0, 0, ClientSize.Width - borderBottomRight - borderTopLeft, ClientSize.Height - borderBottomRight - borderTopLeft);
				}
			}

			// Right and bottom (the light one if you will)
			if (penBottomRight != null)
			{
				if (RightToLeft==RightToLeft.Yes)
				{
					penBottomRight.Width = borderBottomRight * 2;
					penBottomRight.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
					e.Graphics.DrawLine(penBottomRight, borderBottomRight, ClientSize.Height, ClientSize.Width - borderBottomRight, ClientSize.Height);
					e.Graphics.DrawLine(penBottomRight, 0, ClientSize.Height, 0, borderBottomRight);
					// With no top-left pen, the fill below starts at the edge instead of leaving a
					// gap where the dark border would have been.
					borderTopLeft = penTopLeft != null ? borderTopLeft : 0;
				}
				else
				{
					penBottomRight.Width = borderBottomRight * 2 + 1;
					penBottomRight.EndCap = System.Drawing.Drawing2D.LineCap.Triangle;
					e.Graphics.DrawLine(penBottomRight, ClientSize.Width, ClientSize.Height - borderBottomRight - 1, borderBottomRight, ClientSize.Height - borderBottomRight - 1);
					e.Graphics.DrawLine(penBottomRight, ClientSize.Width - borderBottomRight - 1,	ClientSize.Height, ClientSize.Width - borderBottomRight - 1, borderBottomRight);
					borderTopLeft = penTopLeft != null ? borderTopLeft : 0;
				}
			}

			// In right-to-left layout the light border sits on the left, so the fill's x position
			// comes from borderBottomRight.
			e.Graphics.FillRectangle(brushBack, 
				RightToLeft==RightToLeft.Yes ? borderBottomRight : borderTopLeft, 
				borderTopLeft, 
				ClientSize.Width - borderTopLeft - borderBottomRight, 
				ClientSize.Height - borderTopLeft - borderBottomRight);
		}
		#endregion Painting

		#region Colors

		/// <summary>
		/// Chooses the correct fore and back colors based on the visual
		/// state of the button.
		/// </summary>
		protected virtual void ChooseForeAndBackColors(out Color colorBack,out Color colorFore)
		{
			// An unset (Empty) state colour is filled in through its public setter the first time
			// that state is painted. From then on the fallback is fixed: a later change to
			// NormalBackColor or NormalForeColor no longer reaches that state.
			if (!Enabled)
			{
				if (_DisabledBackColor == Color.Empty)
					DisabledBackColor = NormalBackColor;
				if (_DisabledForeColor == Color.Empty)
					DisabledForeColor = NormalForeColor;
				colorBack = DisabledBackColor;
				colorFore = DisabledForeColor;
			}
			else if ((_Hovering && _IsMouseDown) || (_IsPressed))
			{
				if (_MouseDownBackColor == Color.Empty)
					MouseDownBackColor = NormalBackColor;
				if (_MouseDownForeColor== Color.Empty)
					MouseDownForeColor = NormalForeColor;
				colorBack = MouseDownBackColor;
				colorFore = MouseDownForeColor;
			}
			else if (_Hovering)
			{
				if (_MouseOverBackColor == Color.Empty)
					MouseOverBackColor = NormalBackColor;
				if (_MouseOverForeColor == Color.Empty)
					MouseOverForeColor = NormalForeColor;
				colorBack = MouseOverBackColor;
				colorFore = MouseOverForeColor;
			}
			else
			{
				colorBack = NormalBackColor;
				colorFore = NormalForeColor;
			}
		}


		/// <summary>
		/// Chooses the correct border colors based on the control state
		/// </summary>
		protected virtual void ChooseBorderColors(out Color colorTopLeft, out Color colorBottomRight)
		{
			// This reads the field rather than the NormalBackColor property. OnPaint has already
			// called the property by now, so the field holds the synced BackColor when the parent
			// colour is being matched.
			if (_NormalBorderColor == Color.Empty)
				NormalBorderColor = _NormalBackColor;

			if (!Enabled)
			{
				if (_DisabledBorderColor == Color.Empty)
					DisabledBorderColor = NormalBorderColor;
				colorTopLeft = DisabledBorderColor;
				colorBottomRight = DisabledBorderColor;
			}
			else if ((_Hovering && _IsMouseDown) || (_IsPressed))
			{
				if (_MouseDownBorderColor == Color.Empty)
					MouseDownBorderColor = NormalBorderColor;
				// Either corner colour may be set on its own. Any that are left Empty inherit
				// MouseDownBorderColor, which itself falls back to NormalBorderColor.
				if (_MouseDownTopLeftBorderColor == Color.Empty)
					MouseDownTopLeftBorderColor = MouseDownBorderColor;
				if (_MouseDownBottomRightBorderColor == Color.Empty)
					MouseDownBottomRightBorderColor = MouseDownBorderColor;
				colorTopLeft = MouseDownTopLeftBorderColor;
				colorBottomRight = MouseDownBottomRightBorderColor;
			}
			else if (_Hovering)
			{
				if (_MouseOverBorderColor == Color.Empty)
					MouseOverBorderColor = NormalBorderColor;
				// While hovering, only the top and left edges take the hover colour. The bottom
				// and right edges keep the normal border colour.
				colorTopLeft = MouseOverBorderColor;
				colorBottomRight = NormalBorderColor;
			}
			else
			{
				colorTopLeft = NormalBorderColor;
				colorBottomRight = NormalBorderColor;
			}
		}

		#endregion

		#region Properties
		/// <summary>
		/// Returns the Rectangle to put an image into.  Since the only way for
		/// the images to be displayed in these buttons is for them to be left
		/// centered, we calculate it here.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		protected virtual Rectangle ImageRectangle
		{
			get
			{
				if (Image != null)
				{
					// The image is centred vertically. For example, a 26-pixel-high client area
					// with a 16-pixel image gives yOffset 5. The offset is clamped to 0 when the
					// image is taller than the button.
					int yOffset = (ClientSize.Height - Image.Height) / 2;
					yOffset = (yOffset < 0 ? 0 : yOffset);
					int xOffset;
					// With no text the image is centred horizontally. With text it sits 1 pixel
					// from the leading edge, which is the right edge in right-to-left layout.
					if (Text.Length <= 0)
					{	
						xOffset = (ClientSize.Width - Image.Width) / 2;
						xOffset = (xOffset < 0 ? 0 : xOffset);
					}
					else
						xOffset = (RightToLeft == RightToLeft.Yes ? (ClientRectangle.Right - Image.Width) - (1) : 1);
					return new Rectangle(xOffset, yOffset, Image.Width, Image.Height);
				}
				return Rectangle.Empty;
			}
		}
		/// <summary>
		/// Returns the text rectangle
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		protected virtual Rectangle TextRectangle
		{
			get
			{
				int	left = (RightToLeft == RightToLeft.Yes ? 0 : 2),
					right = (RightToLeft == RightToLeft.Yes ? ClientRectangle.Right - 2 : ClientRectangle.Right);
				// The text area leaves the image's width plus a 3-pixel gap on the image side. For
				// example, a 16-pixel-wide image in left-to-right layout starts the text at x=19.
				if (Image != null)
				{
					if (RightToLeft == RightToLeft.Yes)
					{
						right = (ClientRectangle.Right - Image.Width) - (3);
						left = 0;
					}
					else
					{
						left = Image.Width + 3;
						right = ClientRectangle.Right;
					}
				}
				return new Rectangle(left,0,right-left,ClientRectangle.Bottom);
			}
		}
		/// <summary>
		/// Return the rectangle in which to paint the selection highlight, if any.  Only used in a control
		/// display as a drop down list.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		protected virtual Rectangle SelectionHighlightRectangle
		{
			get
			{
				return Rectangle.Empty;
			}
		}

		/// <summary>
		/// Return the rectangle in which to paint the focus rectangle.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		protected virtual Rectangle FocusRectangle
		{
			get
			{		
				// The focus rectangle is inset 1 pixel on every side. For example, a 60x22 button
				// gives (1,1) at 58x20.
				return new Rectangle(1, 1, ClientRectangle.Width - 2, ClientRectangle.Height - 2);
			}
		}

		/// <summary>
		/// Specify the horizontal aligmnment for the text for this control.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		protected virtual StringAlignment HorizontalTextAlignment
		{
			get
			{
				return StringAlignment.Center;
			}
		}
		/// <summary>
		/// Specify the senter formate vertical alignment for the text for this control.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		protected virtual StringAlignment VerticalTextAlignment
		{
			get
			{
				return StringAlignment.Center;
			}
		}

		/// <summary>
		/// Gets or sets whether or not we are hovering
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		public bool Hovering
		{
			get { return _Hovering;}
			set{_Hovering = value;}
		}

		/// <summary>
		/// Gets or Sets wheter the mouse is down
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		public bool IsMouseDown
		{
			get { return _IsMouseDown;}
			set { _IsMouseDown = value;}
		}

		/// <summary>
		/// Gets/Sets whether or not the button is pressed
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		public virtual bool Pressed
		{
			get { return _IsPressed;}
			set
			{ 
				// Have we changed state? 
				if (_IsPressed != value)
				{
					// Yes, so update
					_IsPressed = value;

					// Send out notification
					OnPressedChanged(EventArgs.Empty);

					// Update the visual state of the button
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Is there a border around the edge fo the button.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		public bool HasBorder
		{
			get { return _HasBorder;}
			set {_HasBorder = value;}
		}
		/// <summary>
		/// Gets/Sets the background color when the button is in its normal state
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		public Color NormalBackColor
		{
			get 
			{ 
				// Update NormalBackColor to match our parent's
				if (_MatchParentBackColor && (_NormalBackColor != BackColor))
					_NormalBackColor = BackColor;
				return _NormalBackColor;
			}
			set 
			{ 
				_MatchParentBackColor = false;
				_NormalBackColor = value;
			}
		}

		/// <summary>
		/// Gets/Sets the foreground color when the button is in its normal state
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		public Color NormalForeColor
		{
			get 
			{ 
				// Update ForeColor to match our parent's
				if (_MatchParentForeColor && (_NormalForeColor != ForeColor))
					_NormalForeColor = ForeColor;
				return _NormalForeColor;
			}
			set 
			{ 
				_MatchParentForeColor = false;
				_NormalForeColor = value;
			}
		}

		/// <summary>
		/// Gets/Sets the border color when the button is in its normal state
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		public Color NormalBorderColor
		{
			get {return _NormalBorderColor;}
			set {_NormalBorderColor = value;}
		}

		/// <summary>
		/// Gets/Sets the background color when the button is Hovering 
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		public Color MouseOverBackColor
		{
			get { return _MouseOverBackColor;}
			set { _MouseOverBackColor = value;}
		}

		/// <summary>
		/// Gets/Sets the foreground color when the button is Hovering 
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		public Color MouseOverForeColor
		{
			get { return _MouseOverForeColor;}
			set { _MouseOverForeColor = value;}
		}

		/// <summary>
		/// Gets/Sets the border color when the button is Hovering 
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		public Color MouseOverBorderColor
		{
			get { return _MouseOverBorderColor;}
			set { _MouseOverBorderColor = value;}
		}
		/// <summary>
		/// Gets/Sets the background color when the mouse is down
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		public Color MouseDownBackColor
		{
			get { return _MouseDownBackColor;}
			set { _MouseDownBackColor = value;}
		}
		/// <summary>
		/// Gets/Sets the foreground color when the mouse is down 
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		public Color MouseDownForeColor
		{
			get { return _MouseDownForeColor;}
			set { _MouseDownForeColor = value;}
		}

		/// <summary>
		/// Gets/Sets the border color when the mouse is down 
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		public Color MouseDownBorderColor
		{
			get { return _MouseDownBorderColor;}
			set { _MouseDownBorderColor = value;}
		}
		/// <summary>
		/// Gets/Sets the top and left border color when the mouse is down 
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		public Color MouseDownTopLeftBorderColor
		{
			get { return _MouseDownTopLeftBorderColor;}
			set { _MouseDownTopLeftBorderColor = value;}
		}
		/// <summary>
		/// Gets/Sets the right and bottom border color when the mouse is down 
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		public Color MouseDownBottomRightBorderColor
		{
			get { return _MouseDownBottomRightBorderColor;}
			set { _MouseDownBottomRightBorderColor = value;}
		}
		/// <summary>
		/// Gets/Sets the foreground color when the button is disabled 
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		public Color DisabledForeColor
		{
			get { return _DisabledForeColor;}
			set { _DisabledForeColor = value;}
		}
		/// <summary>
		/// Gets/Sets the background color when the button is disabled 
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		public Color DisabledBackColor
		{
			get { return _DisabledBackColor;}
			set { _DisabledBackColor = value;}
		}

		/// <summary>
		/// Gets/Sets the border color when the button is disabled 
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		public Color DisabledBorderColor
		{
			get { return _DisabledBorderColor;}
			set { _DisabledBorderColor = value;}
		}
		/// <summary>
		/// Gets the current background color of the Parent without subscribing
		/// to its background color changed event (xforms side ending is icky)
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false)]
		public Color ParentBackColor
		{
			get { return _ParentBackColor;}
			set { _ParentBackColor = value;}
		}
		#endregion

		#region event raisers
		/// <summary>
		/// Raises the Pressed Changed event
		/// </summary>
		/// <param name="args">An EventArgs event argumnent object</param>
		protected virtual void OnPressedChanged(EventArgs args)
		{
			// No handler attached means no call.
			if (PressedChanged != null)
				PressedChanged(this, args);
		}
		#endregion
	}
}
