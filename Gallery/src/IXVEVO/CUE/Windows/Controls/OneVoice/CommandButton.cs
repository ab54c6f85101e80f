/*
 * Skinned push button that sizes itself from its measured text and draws a flat border with a
 * thick bottom-right edge. At runtime its state colors come from the OneVoice skin when the handle
 * is created. In the designer it uses fixed colors and runs SetSize at handle creation, and again
 * on paint whenever Text has changed since the last measurement. Focus drives the Pressed flag
 * through the Enter and Leave handlers, and ChooseForeAndBackColors reads that flag to pick
 * colors. The focus and text rectangles reuse border constants from ControlAreaButton.
 */
#region imports

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IXVEVO.CUE.Windows.Controls;
using OneVoiceSkin = IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Skinning.OneVoiceSkin;

#endregion imports

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Summary description for CommandButton.
	/// </summary>
	public class CommandButton : IXVEVO.CUE.Windows.Controls.OneVoice.OVButton
	{
		#region data members

		/// <summary>
		/// Width in pixels of the top-left border passed to Paint3DBorder, and the left edge of the
		/// focus rectangle.
		/// </summary>
		const int CommandButtonTopLeftBorder = 1;
		private CommandButtonStyleEnum _CommandButtonStyle;
		/// <summary>
		/// Text that SetSize last measured; OnPaint compares it with Text to decide whether to
		/// resize again.
		/// </summary>
		private string _MeasuredText;
		// override to decrease min width or change min menulabel lengths here
		private bool _OverrideDefaultMinimumWidth = false;
			
		#endregion data members

		#region constructor 

		/// <summary>
		/// Sets an explicit 11-pixel bold Arial font, which is the font SetSize measures against.
		/// </summary>
		public CommandButton()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			HasBorder = true;
			this.Font =	new Font("Arial", 11, FontStyle.Bold, GraphicsUnit.Pixel);
			// Enter and Leave toggle Pressed, so Pressed mirrors keyboard focus for this control.
			this.Enter += new EventHandler(CommandButton_Enter);
			this.Leave += new EventHandler(CommandButton_Leave);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);
			// The designer gets hard-coded colors and an immediate resize; at runtime only the
			// skin colors are loaded and the size is left as it is.
			if (this.DesignMode == true)
			{
				NormalForeColor = Color.White;
				NormalBackColor = Color.FromArgb(117,145,172);
				NormalBorderColor = Color.FromArgb(63,101,140);
				MouseDownBackColor = System.Drawing.Color.DarkGray;
				MouseOverBackColor = System.Drawing.Color.LightGray;
				DisabledForeColor = System.Drawing.Color.Gray;
				SetSize ();
			}
			else
			{
				//Load Neutrons colors
				LoadOVColors ();				
			}
		}

		// load colors from Neutron skin
		private void LoadOVColors ()
		{
			NormalForeColor = OneVoiceSkin.Skin.GetColor("White");
			NormalBackColor = OneVoiceSkin.Skin.GetColor("Color2");
			NormalBorderColor = OneVoiceSkin.Skin.GetColor("Color3");

			MouseOverForeColor = OneVoiceSkin.Skin.GetColor("White");
			MouseOverBackColor = OneVoiceSkin.Skin.GetColor("Color4");
			MouseOverBorderColor = OneVoiceSkin.Skin.GetColor("Color5");

			MouseDownForeColor = OneVoiceSkin.Skin.GetColor("White");
			MouseDownBackColor = OneVoiceSkin.Skin.GetColor("Color6");
			MouseDownBorderColor = OneVoiceSkin.Skin.GetColor("Color7");
			
			DisabledBackColor = OneVoiceSkin.Skin.GetColor("Grey10");
			DisabledForeColor = OneVoiceSkin.Skin.GetColor("Grey12");
			DisabledBorderColor = OneVoiceSkin.Skin.GetColor("Grey11");
		}

		#endregion constructor
		
		#region overrides

		/// <summary>
		/// Width is the measured text width plus padding and depth, raised to the style's minimum
		/// unless OverrideMinimumWidth is set, and height is fixed per style. Example: text 60
		/// pixels wide in the standard style gives 60 + 10 + 13 = 83, which is below 86, so the
		/// button is 86 x 21. The small style gives 60 + 5 + 8 = 73, so 73 x 19. With the override
		/// set, the standard button is 83 x 21.
		/// </summary>
		private void SetSize()
		{
			using (Graphics g = CreateGraphics())
			{
				// Recorded before measuring so that OnPaint does not call SetSize again until Text
				// changes.
				_MeasuredText = this.Text;
				SizeF sz = g.MeasureString(this.Text, this.Font);
				Size size = sz.ToSize();
				int buttonpadding = 10;
				int depth = 13;
				int height = 21;
				int minbuttonwidth = 86;

				if (CommandButtonStyle == CommandButtonStyleEnum.SmallCommandButton)
				{	
					buttonpadding = 5;
					depth = 8;
					height = 19;
					minbuttonwidth = 50; 
				}

				if (_OverrideDefaultMinimumWidth == false )
				{
					int width = minbuttonwidth;
					if (size.Width + (buttonpadding + depth) > minbuttonwidth)
					{
						width = size.Width + (buttonpadding + depth);
					}
					this.Size = new Size(width, height);
				}
				else
				{
					this.Size = new Size(size.Width + (buttonpadding + depth), height);
				}
			}
		}

		/// <summary>
		/// Only in the designer: resizes before painting when Text differs from the last measured
		/// value.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (DesignMode == true && _MeasuredText != this.Text)
			{
				SetSize ();
			}
			base.OnPaint (e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}

		#endregion overrides

		/// <summary>
		/// Pressed is true while the control has focus. A focused button under the mouse with no
		/// mouse button down therefore shows the mouse-over colors, and every other combination
		/// falls back to the base choice.
		/// </summary>
		protected override void 
			ChooseForeAndBackColors (out Color colorBack, out Color colorFore)
		{
			// original code assumes a 2 color scheme for all pressed buttons
			// in this control state ==pressed is not a valid property it is used
			// only to make the enter best for us.
			if (Hovering == true && Pressed == true && IsMouseDown == false )
			{
				colorBack = MouseOverBackColor;
				colorFore = MouseOverForeColor;
			}
			else
			{
				base.ChooseForeAndBackColors (out colorBack, out colorFore);
			}
		}

		/// <summary>
		/// After filling with the parent's back color, passes a null top-left pen with a 1-pixel
		/// top-left width and the 4-pixel bottom-right width from ControlAreaButton.
		/// </summary>
		protected override void 
			PaintBorder (PaintEventArgs e, Pen penTopLeft, 
			Pen penBottomRight, Brush brushBack)
		{
			// Paint parent's background
			PaintParentsBackColor (e);	
			// flat border
			Paint3DBorder (e, null, penBottomRight, brushBack, 
				CommandButtonTopLeftBorder, ControlAreaButton.Button3DBottomRightBorder);
		} 

		protected override void 
			PaintImage (PaintEventArgs e)
		{
			//don't draw image
		}

		/// <summary>
		/// With the 2-pixel buffer and the 4-pixel border, an 86 x 21 client area yields the
		/// rectangle (1, 2, 80, 15).
		/// </summary>
		protected override Rectangle FocusRectangle
		{
			get
			{
				return new Rectangle(CommandButtonTopLeftBorder, 
					ControlAreaButton.FocusRectBuffer, 
					ClientRectangle.Width - ControlAreaButton.FocusRectBuffer - ControlAreaButton.Button3DBottomRightBorder,
					ClientRectangle.Height - ControlAreaButton.FocusRectBuffer - ControlAreaButton.Button3DBottomRightBorder);
			}
		}

		protected override Rectangle TextRectangle
		{
			get
			{
				// Starts 4 pixels in and is W - 11 wide and Bottom - 4 high; an 86-pixel-wide
				// button gets a text box 75 wide.
				return new Rectangle(4, 0, ClientSize.Width - 8 - 5 + 2, ClientRectangle.Bottom - ControlAreaButton.Button3DBottomRightBorder);
			}
		}

		private void CommandButton_Enter(object sender, System.EventArgs e)
		{
			Pressed = true;
		}

		private void CommandButton_Leave(object sender, System.EventArgs e)
		{
			Pressed = false;
		}



		#region public properties

		[
		Category("Appearance"),
			Browsable (true),
			Localizable (false),
			Description("Style of the Command button (StdCommandButton by default")
		]
		public CommandButtonStyleEnum CommandButtonStyle
		{
			get
			{ return _CommandButtonStyle; }
			set
			{
				// Only stores the style and repaints if a handle exists; SetSize reads it for
				// padding, depth, height and minimum width.
				_CommandButtonStyle = value;
				if (IsHandleCreated)
				{
					Invalidate();
				}
			}
		}

		[
		Category("Appearance"),
			Browsable (true),
			Localizable (false),
			DefaultValue(false),
			Description("Minimum widths are dictated by OneVoice to override it and make button smaller set this to true")
		]
		public bool OverrideMinimumWidth
		{
			get
			{ return _OverrideDefaultMinimumWidth; }
			set
			{ 
				// Read by SetSize; setting it does not resize or repaint on its own.
				_OverrideDefaultMinimumWidth = value;
			}
		}

		#endregion public properties
	}
}
