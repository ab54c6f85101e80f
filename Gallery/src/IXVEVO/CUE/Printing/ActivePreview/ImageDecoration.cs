/*
 * Draws a non-interactive picture decoration: it is neither a drop target nor a drag source, and
 * HitTest always returns false, so point searches pass over it. If the image is not loaded yet, an
 * export draw loads the full-size image and draws it at once. A screen draw instead only starts a
 * background load sized to the zoomed display rectangle and skips the picture for now. In every
 * case the finally block draws the border, when its style is neither None nor NotSet, and ends the
 * graphics container.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Web.UI.WebControls;
using System.IO;


namespace IXVEVO.CUE.Printing.ActivePreview
{
	// This class adds an image placeholder to the editable area of the DesignSurface control.
    public class ImageDecoration : PhotoImageGraphic
	{
		public ImageDecoration()
		{
			IsDropTarget = false;
			IsDragDropSource = false;
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releases the image only when called through Dispose(), not from a finalizer.
                DisposeImage();
            }
        }

        protected internal override void Draw(Graphics g, bool doExportDrawing)
        {
            GraphicsContainer oldContainer = g.BeginContainer();
            g.PageUnit = GraphicsUnit.Document;

            // ImageLock is held for the whole draw, so code taking the same lock cannot swap or
            // dispose the image while it is read and drawn.
            lock (ImageLock)
            {
                System.Drawing.Image objImg = Image;

                try
                {
                    if (objImg == null)
                    {
                        if (doExportDrawing)
                        {
                            // If we are doing the export, then we have to have the full size image at this point.
                            objImg = GetFullSizeImage();
                            if (objImg != null)
                            {
                                // The full-size image belongs to this draw alone and is disposed
                                // right after drawing; the cached Image is left untouched.
                                using (objImg)
                                {
                                    g.DrawImage(objImg, new RectangleF(_Location, _Size));
                                }
                            }
                            // Returning inside try still runs the finally block, so the border is
                            // drawn and the container ended.
                            return;
                        }
                        else
                        {
                            // launch a thread only if it did not fail to load the last time.
                            if (FailedLoad == 0)
                            {
                                if (ImagePath != null && ImagePath.Length > 0)
                                {
                                    if (File.Exists(ImagePath))
                                    {
                                        // Load the image at the size it is displayed.
                                        Rectangle targetSizeRect = Rectangle.Round(DesignSurface.ZoomRectangle(RectangleInDeviceCoordinates, Parent.Zoom));
                                        LaunchBackgroundThreadToLoadImage(SizeF.Empty, targetSizeRect.Size);
                                    }
                                }
                            }
                            // The picture is skipped on this draw, but the finally block still
                            // draws the border, which leaves a placeholder outline while loading
                            // runs.
                            return;
                        }
                    }

                    g.DrawImage(objImg, new RectangleF(_Location, _Size));
                }
                finally
                {
                    if ((GraphicBorderStyle != BorderStyle.None) && (GraphicBorderStyle != BorderStyle.NotSet))
                    {
                        DrawBorder(g, _Location.X, _Location.Y, _Size.Width, _Size.Height);
                    }

                    g.EndContainer(oldContainer);
                }
            }
        }

		protected internal override bool HitTest( PointF pt )
		{
			return false;
		}
	}
}
