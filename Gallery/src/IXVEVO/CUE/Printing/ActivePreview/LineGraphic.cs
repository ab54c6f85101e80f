/*
 * Draws a straight line between two stored endpoints with a configurable pen and exposes those
 * endpoints in three coordinate systems. The stored points are in document page coordinates. The
 * hundredths-of-inch properties scale them by 3 through DrawingUtil. The device-coordinate
 * properties convert them through the design surface's shared Graphics. BoundsInDeviceCoordinates
 * builds the bounding box from the device points plus the pen width, which is what the collection
 * clips against, while Draw and HitTest use the stored points directly.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using IXVEVO.CUE.Utilities.Drawing;

namespace IXVEVO.CUE.Printing.ActivePreview
{
	// This class draws a straight line on the DesignSurface control.
    public class LineGraphic : GraphicObject
    {
		/// <summary>
		/// Owned by the line; its width also widens the bounds and the hit-test area.
		/// </summary>
		private Pen _Pen = new Pen(Color.Black, 1);

        /// <summary>
        /// Point.Empty, which is (0,0), marks an endpoint as unset for Draw.
        /// </summary>
        private Point _StartPosition = Point.Empty;
        private Point _EndPosition = Point.Empty;
    
        public LineGraphic()
        {
        }

        public Pen LineStyle
        {
            get { return _Pen; }
            set { _Pen = value; }
        }

        public Point StartPositionInDocumentPageCoordinates
        {
            get { return _StartPosition;  }
            set { _StartPosition = value; }
        }

        public Point EndPositionInDocumentPageCoordinates
        {
            get { return _EndPosition; }
            set { _EndPosition = value; }
        }

        public Point StartPositionInHundredthsInch
        {
            // The stored value is three times the hundredths-of-inch value: setting (100,50)
            // stores (300,150), and reading divides the stored point by 3 again.
            get { return DrawingUtil.DividePoint( _StartPosition, 3 ); }
            set { _StartPosition = DrawingUtil.MultiplyPoint(value, 3 ); }
        }

        public Point EndPositionInHundredthsInch
        {
            get { return DrawingUtil.DividePoint(_EndPosition, 3); }
            set { _EndPosition = DrawingUtil.MultiplyPoint(value, 3); }
        }

        public Point StartPositionInDeviceCoordinates
        {
            // Converts through the surfaces' shared Graphics in Display units. If no Graphics can
            // be created, the stored page point is returned unchanged.
            get 
            {
                Graphics g = DesignSurface.CreateGraphicsSafe();
                if( null != g )
                {
                    // Locking the shared Graphics keeps the PageUnit change and the transform
                    // together when another thread uses the same object.
                    lock( g )
                    {
                        g.PageUnit = GraphicsUnit.Display;
                        Point[] pts = new Point[1] { _StartPosition };
                        // Converts from page to device space under the Display unit and whatever
                        // transform the shared Graphics carries.
                        g.TransformPoints( CoordinateSpace.Page, CoordinateSpace.Device, pts );
                        return pts[0];
                    }
                }
                else
                {
                    return _StartPosition;
                }
            }
            set
            {
                // If no Graphics can be created, the setter returns without storing anything.
                Graphics g = DesignSurface.CreateGraphicsSafe();
                if( null != g )
                {
                    lock( g )
                    {
                        g.PageUnit = GraphicsUnit.Display;
                        Point[] pts = new Point[1] { value };
                        g.TransformPoints( CoordinateSpace.Device, CoordinateSpace.Page, pts );
                        _StartPosition = pts[0];
                    }
                }
            }
        }

        public Point EndPositionInDeviceCoordinates
        {
            get 
            {
                // Same conversion as for the start point, applied to the end point.
                Graphics g = DesignSurface.CreateGraphicsSafe();
                if( null != g )
                {
                    lock( g )
                    {
                        g.PageUnit = GraphicsUnit.Display;
                        Point[] pts = new Point[1] { _EndPosition };
                        g.TransformPoints( CoordinateSpace.Page, CoordinateSpace.Device, pts );
                        return pts[0];
                    }
                }
                else
                {
                    return _EndPosition;
                }
            }
            
            set
            {
                Graphics g = DesignSurface.CreateGraphicsSafe();
                if( null != g )
                {
                    lock( g )
                    {
                        g.PageUnit = GraphicsUnit.Display;
                        Point[] pts = new Point[1] { value };
                        g.TransformPoints( CoordinateSpace.Device, CoordinateSpace.Page, pts );
                        _EndPosition = pts[0];
                    }
                }
            }
        }

		public override RectangleF BoundsInDeviceCoordinates
		{
            get
            {
                // Each device-coordinate property read converts through the shared Graphics, so
                // this getter converts eight times.
                Size bounds = new Size(Math.Abs(EndPositionInDeviceCoordinates.X - StartPositionInDeviceCoordinates.X) + (int)LineStyle.Width,
                                         Math.Abs(EndPositionInDeviceCoordinates.Y - StartPositionInDeviceCoordinates.Y) + (int)LineStyle.Width);
                // The top-left corner takes the smaller coordinate on each axis. For start
                // (10,40), end (50,20) and pen width 1, the corner is (10,20) and the size is
                // (41,21); the pen width is truncated to an int.
                Point pt = new Point((EndPositionInDeviceCoordinates.X < StartPositionInDeviceCoordinates.X ? EndPositionInDeviceCoordinates.X : StartPositionInDeviceCoordinates.X),
                                        (EndPositionInDeviceCoordinates.Y < StartPositionInDeviceCoordinates.Y ? EndPositionInDeviceCoordinates.Y : StartPositionInDeviceCoordinates.Y));


                return new RectangleF(pt, bounds);
            }
        }

        protected internal override void Draw(Graphics g, bool doExportDrawing)
        {
            GraphicsContainer oldContainer = g.BeginContainer();
            g.PageUnit = GraphicsUnit.Display;
            // Both endpoints must differ from (0,0), so a line with an endpoint at the origin is
            // not drawn.
            if (_StartPosition != PointF.Empty && _EndPosition != PointF.Empty )
            {
                // The stored page points are passed unchanged and drawn under the Display unit.
                g.DrawLine(_Pen, Point.Round(_StartPosition), Point.Round(_EndPosition));
            }
           
            g.EndContainer(oldContainer);
        }

        protected override void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Tests the point against the line's outline as drawn with its pen, so the hit area
        /// matches the pen width.
        /// </summary>
        protected internal override bool HitTest(PointF pt)
        {
            GraphicsPath linePath = new GraphicsPath();
            linePath.AddLine(_StartPosition, _EndPosition);
            // pt is tested against the stored endpoints without any conversion, so it must be
            // given in the same coordinates.
            return linePath.IsOutlineVisible( pt, _Pen );
        }
    }
}
