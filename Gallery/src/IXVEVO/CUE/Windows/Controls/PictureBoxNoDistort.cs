using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IXVEVO.CUE.Windows.Controls.LimitedL10N;

namespace IXVEVO.CUE.Windows.Controls {
    /// <summary>
    /// PictureBoxNoDistort
    /// </summary>
    public class PictureBoxNoDistort : IXVEVO.CUE.Windows.Controls.LimitedL10N.PictureBox {
        
        /// <summary>
        /// Off by default, which leaves the standard PictureBox painting in place.
        /// </summary>
        private bool _NoDistort;
        /// <summary>
        /// Set only while the no-distort path paints, in client coordinates. It holds its last
        /// value until the next such paint.
        /// </summary>
        private Point _ImageLocation;
        private SizeF _ImageSize;

        /// <summary>
        /// Gets or sets a bool flag indicating whether we should
        /// reject distortions
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [LocalizableAttribute(false)]
        public bool NoDistort {
            set {
                _NoDistort = value;
                // Repaints, so the change shows at once.
                Invalidate();
            }

            get {
                return _NoDistort;
            }
        }

        /// <summary>
        /// Gets the image location
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [LocalizableAttribute(false)]
        public Point ImageLocation {
            get {
                return _ImageLocation;
            }
        }

        /// <summary>
        /// Get the image size
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [LocalizableAttribute(false)]
        public SizeF ImageSize {
            get {
                return _ImageSize;
            }
        }

        /// <summary>
        /// OnPaint handler
        /// </summary>
        /// <param name="paintEventArgs">The PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs paintEventArgs) {
            // The custom path is used only when StretchImage is set together with NoDistort; other
            // size modes keep the base drawing.
            if (Image != null && _NoDistort && SizeMode == PictureBoxSizeMode.StretchImage) {
                ScaleImageWithoutDistorting(paintEventArgs.Graphics, Image, ClientRectangle);
            }
            else {
                base.OnPaint(paintEventArgs);
            }
        }

	    /// <summary>
        /// Draws an image in the passed graphics wihtout distorting it
	    /// </summary>
	    /// <param name="grfx">The graphics object</param>
        /// <param name="image">The image gto be scaled</param>
        /// <param name="rect">The bounding rectangle of the image in the case of 
        /// no scaling. This rectangle does not contain the final position to draw the image, 
        /// since it is usually scaled in this function prior to drawing.</param>
        protected void ScaleImageWithoutDistorting(Graphics grfx, Image image, 
             Rectangle rect) {

            // Get the horizontal and vertical sizes
            SizeF imageSize = new
                  SizeF(image.Width / image.HorizontalResolution,
                          image.Height / image.VerticalResolution);

            // Compute the scale factor 
            float scaleFactor = Math.Min(rect.Width / imageSize.Width,
                  rect.Height / imageSize.Height);

            // Scale the image dimensions
            imageSize.Width *= scaleFactor;
            imageSize.Height *= scaleFactor;

            // Cached, so callers can map between control and image coordinates after a paint.
            _ImageSize.Width = imageSize.Width;
            _ImageSize.Height = imageSize.Height;

            // The image is centered on the slack axis. For example, a 200x100 image in a 100x100
            // rectangle scales by 0.5 to 100x50 and sits at Y = 25.
            _ImageLocation.X = (int)(rect.X + (rect.Width - imageSize.Width)/2);
            _ImageLocation.Y = (int)(rect.Y + (rect.Height - imageSize.Height)/2);

            // Draw the rescaled image
            grfx.DrawImage(image, rect.X + (rect.Width - imageSize.Width) / 2,
                  rect.Y + (rect.Height - imageSize.Height) / 2,
                  imageSize.Width, imageSize.Height);

        }

        /// <summary>
        /// Sample image scaler method.
        /// Draws an image in the passed graphics wihtout distorting it.
        /// </summary>
        /// <param name="grfx">The graphics object</param>
        /// <param name="image">The image gto be scaled</param>
        /// <param name="destRect">The destination rectangle. This rectangle does not 
        /// contain the final position to draw the image, since it is usually scaled 
        /// in this function prior to drawing.</param>
        /// <param name="sourceRect">The source rectangle.</param>
        protected void ScaleImageWithoutDistorting(Graphics grfx, Image image,
             Rectangle destRect, RectangleF sourceRect) {

            // Get the horizontal and vertical sizes
            SizeF imageSize = new
                  SizeF(sourceRect.Width / image.HorizontalResolution,
                          sourceRect.Height / image.VerticalResolution);

            // Compute the scale factor 
            float scaleFactor = Math.Min(destRect.Width / imageSize.Width,
                  destRect.Height / imageSize.Height);

            // Scale the image dimensions
            imageSize.Width *= scaleFactor;
            // The smaller ratio is used so both sides fit, with letterboxing on the other axis.
            imageSize.Height *= scaleFactor;

            _ImageSize.Width = imageSize.Width;
            _ImageSize.Height = imageSize.Height;

            // Truncated to int for the public location, while drawing uses the exact float
            // position.
            _ImageLocation.X = (int)(destRect.X + (destRect.Width - imageSize.Width) / 2);
            _ImageLocation.Y = (int)(destRect.Y + (destRect.Height - imageSize.Height) / 2);

            // Drawing into a float rectangle avoids rounding the position and size. sourceRect is
            // taken in pixels because of GraphicsUnit.Pixel.
            RectangleF destRectF = new RectangleF((float)destRect.X + ((float)destRect.Width - imageSize.Width) / 2.0f,
                                                  (float)destRect.Y + ((float)destRect.Height - imageSize.Height) / 2.0f,
                                                  imageSize.Width, imageSize.Height);

            // Draw the rescaled image
            grfx.DrawImage(image, destRectF, sourceRect, GraphicsUnit.Pixel);
        }
    }
}
