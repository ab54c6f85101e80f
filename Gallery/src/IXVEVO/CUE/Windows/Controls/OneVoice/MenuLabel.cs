/*
 * Button-style label that opens its ContextMenu just below itself on a left mouse release, a
 * Return or Down key release, or a space key press. Its rectangle properties place an optional
 * image at one edge and text beside it, keep room for a down arrow at the opposite side, and
 * mirror that layout when RightToLeft is Yes. Outside the designer, skin colors are applied at
 * handle creation through the virtual LoadOVColors, which derived labels override to swap the
 * palette. The focus rectangle is derived from the selection highlight rectangle.
 */
#region imports

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using IXVEVO.CUE.Windows.Controls;
using OneVoiceSkin = IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Skinning.OneVoiceSkin;

#endregion imports

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Summary description for MenuLabel.
	/// </summary>
	public class MenuLabel : IXVEVO.CUE.Windows.Controls.OneVoice.OVButton
	{
		#region data members

		/// <summary>
		/// Pixel sizes shared by the layout rectangles; the arrow width plus its edge spacing is
		/// the 13 pixels kept out of the text area.
		/// </summary>
		const int _DownArrowWidth = 8;
		const int _DownArrowHeight = 4;
		const int _TextSpacing = 2; 
		const int _DownArrowEdgeSpacing = 5;
		const int _ImageEdgeSpacing = 1;
		const int _ImageToTextSpacing = 2;
		private StringFormat _TextStringFormat;

		#endregion data members

		#region constructor

		public MenuLabel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			_TextStringFormat = new StringFormat();
			_TextStringFormat.HotkeyPrefix = HotkeyPrefix.Show;
			this.Font =	new Font("Arial", 11, FontStyle.Bold, GraphicsUnit.Pixel);
			this.ContextMenuChanged +=new EventHandler(_MenuLabel_ContextMenuChanged);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);
			if (this.DesignMode == false)
			{
				//Load Neutrons colors
				LoadOVColors ();				
			}
		}

		// load colors from Neutron skin
		protected virtual void LoadOVColors ()
		{
			ForeColor = OneVoiceSkin.Skin.GetColor("Grey2");
			MouseDownBackColor = OneVoiceSkin.Skin.GetColor("Grey3");
			MouseDownForeColor = OneVoiceSkin.Skin.GetColor("White");
			MouseOverBackColor = OneVoiceSkin.Skin.GetColor("Grey3");
			MouseOverForeColor = OneVoiceSkin.Skin.GetColor("White");
			DisabledForeColor = OneVoiceSkin.Skin.GetColor("Grey12");
		}

		#endregion constructor
		
		#region overrides

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Localizable(false)]
		protected override Rectangle SelectionHighlightRectangle 
		{ 
			get
			{
				// The highlight spans the whole client width unless both an image and text are
				// present, in which case the image strip is excluded. With a 16-pixel image on a
				// 100-pixel control, it runs from x 19 to 100 left to right, or from 0 to 81 right
				// to left.
				int leftedge = 0;
				int rightedge = this.ClientRectangle.Right;
				if (Image != null && this.Text.Length > 0)
				{
					if (this.RightToLeft == RightToLeft.Yes)
					{
						rightedge = ClientRectangle.Right - Image.Width - 
							_ImageToTextSpacing - _ImageEdgeSpacing;
						leftedge = 0;
					}
					else
					{
						leftedge = Image.Width + 
							_ImageToTextSpacing + _ImageEdgeSpacing;
						rightedge = this.ClientRectangle.Right;
					}
				}
				return new Rectangle(leftedge, 0, 
					rightedge - leftedge, this.ClientRectangle.Bottom);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Localizable(false)]
		protected override Rectangle TextRectangle
		{
			get
			{
				// Without an image, text runs from 2 to Right - 15, giving a width of 83 on a
				// 100-pixel control. With a 16-pixel image it runs from 19 to 85 left to right, or
				// from 15 to 81 right to left, where the arrow space moves to the left; both are
				// 66 wide.
				int leftedge = _TextSpacing;
				int rightedge = this.ClientRectangle.Right - _TextSpacing 
					- _DownArrowWidth - _DownArrowEdgeSpacing;
				if (Image != null)
				{
					if (this.RightToLeft == RightToLeft.Yes)
					{
						rightedge = ClientRectangle.Right - Image.Width - 
							_ImageToTextSpacing - _ImageEdgeSpacing;
						leftedge = _TextSpacing + _DownArrowWidth + 
							_DownArrowEdgeSpacing;
					}
					else
					{
						leftedge = Image.Width + 
							_ImageToTextSpacing + _ImageEdgeSpacing;
					}
				}
				return new Rectangle(leftedge, 0, 
					rightedge - leftedge, this.ClientRectangle.Bottom);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Localizable(false)]
		protected override Rectangle FocusRectangle
		{
			get
			{
				// Insets the highlight by 1 pixel on each side, so width and height each shrink by
				// 2.
				Rectangle selectionArea = SelectionHighlightRectangle;
				Rectangle drawfocinset = new Rectangle(
					selectionArea.X + _ImageEdgeSpacing,
					selectionArea.Y + _ImageEdgeSpacing, 
					selectionArea.Width - _ImageEdgeSpacing*2, 
					selectionArea.Height - _ImageEdgeSpacing*2);
				return drawfocinset;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Localizable(false)]
		protected override Rectangle ImageRectangle
		{
			get
			{
				if (Image != null)
				{
					// Vertical centering, clamped so that an image taller than the control starts
					// at 0.
					int vertMargin = (ClientSize.Height - Image.Height) / 2;
					vertMargin = vertMargin < 0 ? 0 : vertMargin;				
					int horzMargin;
					if (Text.Length == 0)
					{
						// Image only: centered in the width left after the arrow space, for
						// example (40 - 16 - 13) / 2 = 5, and clamped at 0.
						horzMargin = (ClientSize.Width - 
							Image.Width - 
							_DownArrowWidth - 
							_DownArrowEdgeSpacing)/2;
						horzMargin = horzMargin < 0 ? 0 : horzMargin;
					}
					else
					{
						// With text, the image sits 1 pixel from the left edge, or 1 pixel in from
						// the right edge when RightToLeft is Yes.
						horzMargin = (this.RightToLeft == 
							RightToLeft.Yes) ? ClientRectangle.Right - 
							Image.Width - _ImageEdgeSpacing : _ImageEdgeSpacing;
					}
					return new Rectangle(horzMargin, 
						vertMargin, Image.Width, Image.Height);
				}
				else
					return Rectangle.Empty;
			}
		}

		protected override StringAlignment HorizontalTextAlignment 
		{
			get
			{
				return StringAlignment.Near;
			}
		}

		/// <summary>
		/// Does nothing without a ContextMenu. Pressed is raised only for the duration of the Show
		/// call and cleared after Show returns.
		/// </summary>
		private void ShowContextMenu()
		{
			if (this.ContextMenu != null)
			{
				// patch to make the menu refresh pressing state
				Pressed = true;
				// Anchors the menu at the bottom-left corner of the label.
				this.ContextMenu.Show(this, new System.Drawing.Point(0, this.Height));
				Pressed = false;
			}
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			// Base OnKeyUp is not called for any key; only Return and Down are marked handled.
			switch (e.KeyCode)
			{
				case (System.Windows.Forms.Keys.Return):
				case (System.Windows.Forms.Keys.Down):
					ShowContextMenu();
					e.Handled = true;
					break;
				default:
					e.Handled = false;
					break;
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			char key = e.KeyChar;
			switch (key)
			{
				// Space opens the menu and is not passed to base; any other character goes to
				// base.
				case (' '):
					ShowContextMenu();
					break;
				default:
					base.OnKeyPress (e);
					break;
			}
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData)
			{
				// Down is claimed as an input key so that it reaches OnKeyUp instead of being used
				// for focus navigation.
				case (System.Windows.Forms.Keys.Down):
					return true; // we need the down key
				default:
					return base.IsInputKey (keyData);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Base runs first, then only the left button opens the menu.
			base.OnMouseUp (e);
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				ShowContextMenu();
			}
		}

		/// <summary>
		/// Repaint whenever the context menu is changed.
		/// </summary>
		private void _MenuLabel_ContextMenuChanged (object sender, EventArgs e)
		{
			this.Invalidate();
		}

		/// <summary>
		/// Width available for text at the current size, not the measured width of the text; it
		/// changes with Size, Image and RightToLeft.
		/// </summary>
		public int PreferredWidth
		{
			get
			{
				return TextRectangle.Width;
			}
		}
		#endregion overrides
	}
}
