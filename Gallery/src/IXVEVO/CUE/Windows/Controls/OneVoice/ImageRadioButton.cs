/*
 * Owner-drawn radio button that paints, from left to right, a 12-pixel radio glyph, an optional
 * image and optional text, each vertically centered. It adds a focus rectangle when focused. With
 * neither image nor text, the glyph is centered in the control. An Alt-key mnemonic in the text
 * clicks the button directly.
 */
#region imports

using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;

#endregion imports

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Summary description for ImageRadioButton.
	/// </summary>
	public class ImageRadioButton : IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton
	{
		#region data members

		private const int RadioSize = 12; 
		private const int InternalSpacing = 5;
		private const int TextSpacing = 3;
		/// <summary>
		/// Left-aligned and vertically centered, with &amp; prefixes drawn as underlined mnemonics.
		/// </summary>
		private StringFormat _TextStringFormat;

		#endregion data members

		#region constructors

		public ImageRadioButton()
		{
			// User painting with double buffering, so OnPaint draws the whole surface itself.
			SetStyle (ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			_TextStringFormat = new StringFormat();
			_TextStringFormat.Alignment = StringAlignment.Near;
			_TextStringFormat.LineAlignment = StringAlignment.Center;
			_TextStringFormat.HotkeyPrefix = HotkeyPrefix.Show;
		}

		#endregion constructors

		#region overridden methods

		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
		}

		protected override bool ProcessMnemonic(char charCode)
		{
			// Clicks only when the control can take focus and be selected, has text, and the
			// character matches the text's mnemonic; otherwise it defers to base.
			if(CanFocus && 
				CanSelect && 
				Text.Length > 0 && 
				IsMnemonic(charCode, Text)) 
			{
				PerformClick();
				return true;
			}
			return base.ProcessMnemonic(charCode);
		}

		protected override void OnPaint(PaintEventArgs e)
		{			
			using (Brush brush = new SolidBrush(BackColor)) 
			{    				
				e.Graphics.FillRectangle (brush, 0, 0, 
					ClientRectangle.Width, ClientRectangle.Height);
			}
			// Disabled maps to Inactive, and Checked is OR'd in so both flags can combine.
			ButtonState state = Enabled ? ButtonState.Normal : ButtonState.Inactive;
			if (Checked) 
			{
				state |= ButtonState.Checked;		
			}
			Rectangle radioRect;
			// Example: a 100 x 20 client with text puts the glyph at (0, 4, 12, 12); with no image
			// or text, a 20 x 20 control puts it at (4, 4, 12, 12).
			if (Image == null && (Text == null || Text.Length == 0)) 
			{
				radioRect = new Rectangle((ClientRectangle.Width - RadioSize) / 2, 
					(ClientRectangle.Height - RadioSize) / 2, RadioSize, RadioSize);	
			}
			else 
			{
				radioRect = new Rectangle(0, 
					(ClientRectangle.Height - RadioSize) / 2, RadioSize, RadioSize); 
			}
			ControlPaint.DrawRadioButton (e.Graphics, 
				radioRect,state); 
			// imageLeft tracks the right edge of what has been drawn so far. With a 16-pixel image
			// it becomes 12 + 5 + 16 = 33, and the text then starts at 36.
			int imageLeft = RadioSize;
			if (Image != null) 
			{
				Rectangle imageRect = new Rectangle(imageLeft + InternalSpacing, 
					(ClientRectangle.Height - Image.Height) / 2, 
					Image.Width, Image.Height);
				imageLeft += (InternalSpacing + Image.Width);
				if (Enabled) 
				{
					e.Graphics.DrawImage (Image, imageRect);
				}
				else 
				{
					ControlPaint.DrawImageDisabled (e.Graphics, 
						Image, imageRect.X, imageRect.Y, BackColor);
				}
			}
			Rectangle textRect = Rectangle.Empty;
			if (Text != null && Text.Length > 0) 
			{				
				textRect = new Rectangle(imageLeft + TextSpacing,
					0, ClientRectangle.Width - imageLeft - TextSpacing, 
					ClientRectangle.Height); 
				using (Brush brush = new SolidBrush(ForeColor)) 
				{
					e.Graphics.DrawString(Text, Font, brush, textRect, 
						_TextStringFormat);
				}
			}			
			if (Focused) 
			{
				Rectangle focusRect;
				if (Image == null && (Text == null || Text.Length == 0)) 
				{
					focusRect = Rectangle.Inflate(ClientRectangle, -1, -1);
				}
				else 
				{
					// Starts at x = 15 whether or not there is an image, and is inset 2 pixels at
					// top and bottom.
					focusRect = new Rectangle(RadioSize + TextSpacing, 2, 
						ClientRectangle.Width - RadioSize - TextSpacing, 
						ClientRectangle.Height - 4); 			
				}
				ControlPaint.DrawFocusRectangle (e.Graphics, focusRect, ForeColor,
					BackColor);
			}
		}

		#endregion overridden methods
	}
}
