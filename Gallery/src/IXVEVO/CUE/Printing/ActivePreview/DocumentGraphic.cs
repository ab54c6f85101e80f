using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Web.UI.WebControls;
using System.Drawing.Drawing2D;

using LEAD.Drawing;

using IXVEVO.CUE.Utilities.LeadTools;
using IXVEVO.CUE.Utilities.Drawing;
using IXVEVO.CUE.Utilities.UndoRedoUtilities;
using IXVEVO.CUE.Utilities.DateStamp;
using Image = System.Drawing.Image;

namespace IXVEVO.CUE.Printing.ActivePreview
{
	/// <summary>
	/// Full-page scanned document: not a drop target, not hit-testable, clipped to its margins and
	/// drawn at its page location instead of fitted to the frame.
	/// </summary>
	public class DocumentGraphic : PhotoImageGraphic
	{
		#region Member Variables
		private Size _MarginsInHundredthsInch = Size.Empty;
		private Point _MarginsOffsetInHundredthsInch = Point.Empty;
		#endregion

		#region Constructor

		/// <summary>
		/// Default constructor.
		/// </summary>
		public DocumentGraphic()
		{
			IsDropTarget = false;
			IsDragDropSource = false;
		}
		#endregion

		#region Properties
		public Size MarginsInHundredthsInch
		{
			get { return _MarginsInHundredthsInch; }
			set { _MarginsInHundredthsInch = value; }
		}
        public Point MarginsOffsetInHundredthsInch
		{
			get { return _MarginsOffsetInHundredthsInch; }
			set { _MarginsOffsetInHundredthsInch = value; }
		}
		#endregion

		#region Members
        /// <summary>
        /// Only the image is released here; the base Dispose is not called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DisposeImage();
            }
        }

		protected internal override void Draw(Graphics g, bool doExportDrawing)
		{
			//Tell the .NET framework we are using document units (1/300 inch) instead of pixels
			System.Drawing.Drawing2D.GraphicsContainer origState = g.BeginContainer();
			g.PageUnit = GraphicsUnit.Document;

			try
			{
				lock (ImageLock)
				{
					Image image = this.Image;

					if (image == null)
					{
						// Both sizes are empty, so the background load makes an unsubsampled copy;
						// this draw shows nothing until the load completes.
						if (this.FailedLoad == 0 && this.ImagePath != null 
							&& this.ImagePath.Length > 0 && File.Exists(this.ImagePath))
						{
							LaunchBackgroundThreadToLoadImage(SizeF.Empty, SizeF.Empty);
						}
						return;
					}

					// Hundredths of an inch multiplied by 3 give document units (1/300 inch): a
					// 1-inch margin of 100 becomes 300.
					Point margins =  DrawingUtil.MultiplyPoint(this.MarginsOffsetInHundredthsInch, 3);
					Size marginSize = Size.Round(DrawingUtil.MultiplySize((SizeF)this.MarginsInHundredthsInch, 3));
					g.SetClip(new RectangleF((PointF)margins,(SizeF)marginSize), CombineMode.Intersect);

					// Draw the image in the rectangle, regardless of the size of the containing photo, at its size in
					// inches (document units), which Mono's GDI+ does not work out for an image drawn at a point
					g.DrawImage(image, new RectangleF(this.LocationInDocumentPageCoordinates, new SizeF(image.Width * 300f / image.HorizontalResolution, image.Height * 300f / image.VerticalResolution))); 
					
				}
			}
			finally
			{
				g.EndContainer(origState);
			}
		}

		protected internal override bool HitTest(PointF pt)
		{
			// Always false, so the page cannot be selected or dragged by clicking.
			return false;
		}

		/// <summary>
		/// Resizing never triggers a reload, since the document is always loaded at full size.
		/// </summary>
		protected internal override void ParentResized()
		{
		}

		#endregion
	}
}
