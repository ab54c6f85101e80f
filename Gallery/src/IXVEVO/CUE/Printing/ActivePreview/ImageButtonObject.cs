/*
 * Draws a rectangular button whose picture is chosen from ButtonImages by state on each draw: slot
 * 0 is normal, 1 hover, 2 pressed and 3 disabled. The mouse handlers update the pressed flag and
 * the cursor and request a redraw. Draw then picks the slot for the current state. When a slot is
 * missing or null, it falls back to slot 0 or to the image kept from the previous draw. Clicks
 * reach the base handler only while the button is enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing.Drawing2D;

namespace IXVEVO.CUE.Printing.ActivePreview
{
	/// <summary>
	/// A button drawn from images for its normal, hover, pressed and disabled states.
	/// </summary>
    public class ImageButtonObject : RectangularGraphicObject
	{
		private Bitmap [] _ButtonImages = null;
		private bool _IsEnabled = true;
		private bool _IsMouseDown = false;
        /// <summary>
        /// Holds the image picked by the last Draw; it persists between draws and is what a missing
        /// slot falls back to.
        /// </summary>
        private Image _Image = null;
        /// <summary>
        /// When true, Draw shows neither the hover image nor the hand cursor while the pointer is
        /// over the button.
        /// </summary>
        private bool _DontDrag = false;

		public ImageButtonObject()
		{
		}

        protected override void Dispose(bool disposing)
        {
        }

        protected virtual Image Image
        {
            get { return _Image; }
            set { _Image = value; }
        }

		public Bitmap [] ButtonImages
		{
			get { return _ButtonImages ; }
			set { _ButtonImages = value; }
		}

		public bool Enabled
		{
			get { return _IsEnabled; }
			set {
				// Redraws only on an actual change, so setting the same value again triggers no
				// repaint.
				if (value != _IsEnabled)
				{
					_IsEnabled = value;
					OnRedrawNeeded(EventArgs.Empty);
				}
			}
		}

        public bool DontDrag
        {
            get { return _DontDrag; }
            set { _DontDrag = value; }
        }


		protected internal override void OnMouseDown(MouseEventArgs e)
		{
			_IsMouseDown = true;
			OnRedrawNeeded(EventArgs.Empty);
			base.OnMouseDown (e);
		}
		
		protected internal override void OnMouseUp(MouseEventArgs e)
		{
			_IsMouseDown = false;
			OnRedrawNeeded(EventArgs.Empty);
			base.OnMouseUp (e);
		}

		protected internal override void OnMouseEnter(EventArgs e)
		{
			// The parent is cast to Control to change the cursor; a disabled button leaves the
			// cursor alone but still redraws.
			if (_IsEnabled)
			{
				((Control)Parent).Cursor = Cursors.Hand;
			}
			OnRedrawNeeded(EventArgs.Empty);
			base.OnMouseEnter(e);
		}

		protected internal override void OnMouseLeave(EventArgs e)
		{
			((Control)Parent).Cursor = Cursors.Default;
			OnRedrawNeeded(EventArgs.Empty);
			base.OnMouseLeave(e);
		}

		protected internal override void OnClick(ClickEventArgs e)
		{
			if (_IsEnabled)
			{
				base.OnClick (e);
			}
		}

        protected internal override void Draw(Graphics g, bool doExportDrawing )
        {
            GraphicsContainer oldContainer = g.BeginContainer();
            g.PageUnit = GraphicsUnit.Display;

            if (_IsEnabled)
            {
                // Slot 0 is applied first, so a missing hover or pressed image falls back to the
                // normal one.
                if (_ButtonImages != null && _ButtonImages.Length > 0 && _ButtonImages[0] != null)
                {
                    Image = _ButtonImages[0];
                }

                // Pressed takes priority over hover: while the button is held down, slot 2 is used
                // even if the pointer is over it.
                if (_IsMouseDown)
                {
                    if (_ButtonImages != null && _ButtonImages.Length > 2 && _ButtonImages[2] != null)
                    {
                        Image = _ButtonImages[2];
                    }
                }
                else if (Parent != null && !_DontDrag && HitTest(Parent.MouseLocationInGraphicObjectCoordinates))
                {
                    ((Control)Parent).Cursor = Cursors.Hand;
                    if (_ButtonImages != null && _ButtonImages.Length > 1 && _ButtonImages[1] != null)
                    {
                        Image = _ButtonImages[1];
                    }
                }
            }
            else
            {
                // A disabled button without a slot 3 image keeps the last image it drew, or uses the
                // normal image when nothing has been drawn yet.
                if (_ButtonImages != null && _ButtonImages.Length > 3 && _ButtonImages[3] != null)
                {
                    Image = _ButtonImages[3];
                }
                else if (Image == null && _ButtonImages != null && _ButtonImages.Length > 0 && _ButtonImages[0] != null)
                {
                    Image = _ButtonImages[0];
                }
            }

            try
            {
				// If no image was ever assigned, Image is null and DrawImage throws; the finally
				// block still ends the container.
				g.DrawImage(Image, new RectangleF(_Location, _Size));
            }
            finally
            {
                g.EndContainer(oldContainer);
            }
        }
    }
}
