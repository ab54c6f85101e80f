#region imports

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IXVEVO.CUE.Windows.Controls;
using OneVoiceSkin = IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Skinning.OneVoiceSkin;

#endregion

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Summary description for ControlAreaButton.
	/// </summary>
	public class ControlAreaButton : IXVEVO.CUE.Windows.Controls.OneVoice.OVButton
	{
		#region data members and constants

		// This control needs to appear 3D when not pressed - so sizes have a set.
		// Drop the default size since we are making a transparent 3D control (very small)
		protected const int Button3DTopLeftBorder = 1;
		protected internal const int Button3DBottomRightBorder = 4;
		// inset of the focus rectangle from the top and left edges
		protected internal const int FocusRectBuffer = 2;
		private const int Button3DGraphicLeft = 5;
		private const int Button3DTextLeft = 42;
		private const int ButtonHeight = 43;
		private const int ButtonWidth = 159;
			
		#endregion data memebers and constants

		#region constructor 

		/// <summary>
		/// Fixed-size 3D button with an image on the leading side and text set at a fixed offset;
		/// left and right swap under right-to-left layout.
		/// </summary>
		public ControlAreaButton()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			HasBorder = true;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);
			if (this.DesignMode == true)
			{
				NormalBorderColor = Color.LightGray;
				MouseDownBackColor = System.Drawing.Color.Gray;
				MouseOverBackColor = System.Drawing.Color.AliceBlue;
				DisabledForeColor = System.Drawing.Color.LightGray;
				MouseDownTopLeftBorderColor = Color.DarkGray;
				MouseDownBottomRightBorderColor = Color.Gray;
			}
			else
			{
				//Load Neutrons colors
				LoadOVColors ();				
			}
			// The fixed 159 by 43 size is applied every time a handle is created, so a size set
			// earlier does not last.
			this.Size = new Size(ButtonWidth, ButtonHeight);
		}

		// load colors from Neutron skin
		private void LoadOVColors ()
		{
			NormalBorderColor = OneVoiceSkin.Skin.GetColor("Grey1");
			MouseDownTopLeftBorderColor = OneVoiceSkin.Skin.GetColor("Grey2");
			MouseDownBottomRightBorderColor = OneVoiceSkin.Skin.GetColor("Grey1");
			DisabledForeColor = OneVoiceSkin.Skin.GetColor("Grey4");
			MouseOverBackColor = OneVoiceSkin.Skin.GetColor("Color8");
			MouseDownBackColor = OneVoiceSkin.Skin.GetColor("Grey7");
		}

		#endregion constructor		
		
		#region overrides

		#region protected override methods

		protected override void 
			PaintBorder (PaintEventArgs e, Pen penTopLeft, 
			Pen penBottomRight, Brush brushBack)
		{
			// Paint parent's background
			PaintParentsBackColor (e);

			// Being held down while hovered and being Pressed share the depressed look.
			if ((Hovering == true && IsMouseDown == true) || Pressed == true) 
			{
				// in current theme painted the same as Focused
				PaintDepressed3DBorder (e, penTopLeft, penBottomRight, 
					brushBack, Button3DTopLeftBorder, Button3DBottomRightBorder);
			}
			else // all other states use the same painting code
			{
				Paint3DBorder (e, penTopLeft, penBottomRight, brushBack, 
					Button3DTopLeftBorder, Button3DBottomRightBorder);
			}
		}
		#endregion 

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}

		#endregion overrides

		#region overrides

		protected override Rectangle TextRectangle
		{
			get
			{
				// for control area buttons we need to set a fixed location for the left and right
				// edges, in RTL circles seems to be the only language translated, but we have set
				// the paint edit control to also follow this format.
				int leftedge = (RightToLeft == RightToLeft.Yes) ? 0 : Button3DTextLeft;
				int rightedge = (RightToLeft == RightToLeft.Yes) ? ClientRectangle.Right - Button3DTextLeft 
					: ClientRectangle.Right - Button3DBottomRightBorder - Button3DGraphicLeft;
				return new Rectangle(leftedge, 0, rightedge - leftedge, ClientRectangle.Bottom);
			}
		}

		protected override Rectangle ImageRectangle
		{
			get
			{
				if (Image != null)
				{
					// Only X is replaced; the size and Y come from the base rectangle. In
					// right-to-left layout the image ends 9 pixels from the right edge.
					int leftedge = (RightToLeft == RightToLeft.Yes) ? 
					ClientRectangle.Right - Image.Width - Button3DGraphicLeft - Button3DBottomRightBorder
						: Button3DGraphicLeft;	
					Rectangle image = base.ImageRectangle;
					image.X = leftedge;
					return image;
				}
				else
				{
					return Rectangle.Empty;
				}
			}
		}

		protected override StringAlignment HorizontalTextAlignment 
		{
			get
			{
				return StringAlignment.Near;
			}
		}

		protected override Rectangle FocusRectangle
		{
			get
			{
				// make the focus rect for focused buttons a little smaller while the OV design is ignored in designer
				int depth;
				// The depressed state has no bottom-right shadow, so the focus rectangle shrinks
				// by 1+1 instead of 1+4.
				if ((Hovering == true && IsMouseDown == true) || Pressed == true) 
				{
					// to reflect focused in this control don't add shadow factor
					depth = Button3DTopLeftBorder + Button3DTopLeftBorder;
				}
				else
				{
					depth = Button3DTopLeftBorder + Button3DBottomRightBorder;
				}
				return new Rectangle(FocusRectBuffer, FocusRectBuffer, ClientRectangle.Width - FocusRectBuffer -depth,
					ClientRectangle.Height - FocusRectBuffer - depth);
			}
		}

		#endregion
	}
}
