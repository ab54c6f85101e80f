/*
 * Converts a point given as fractions of a parent rectangle into absolute page coordinates,
 * rotating the fractional axes for 0, 90, 180 or 270 degrees.
 */
using System.Drawing;

namespace IXVEVO.CUE.Utilities.Layout
{
    public sealed class Layout
    {
        private Layout()
        {
        }

        /// <summary>
        /// Any other rotation returns (0,0), and casts truncate toward zero. Example: rect
        /// (100,200,400,300), point (0.25,0.5), rotation 90 gives Y = 200+300*(1-0.25) = 425 and X
        /// = 100+400*0.5 = 300.
        /// </summary>
        public static Point RelativePercentPointToPagePoint( PointF StartLocationRelativeToParent, Rectangle ParentRect, int Rotation )
        {
            Point Pt;

            Pt = new Point();
            switch( Rotation )
            {
                case 0:
                    Pt.Y = (int)(ParentRect.Top + ParentRect.Height * StartLocationRelativeToParent.Y);
                    Pt.X = (int)(ParentRect.Left + ParentRect.Width * StartLocationRelativeToParent.X);
                    break;
                case 90:
                    Pt.Y = (int)(ParentRect.Top + ParentRect.Height * (1 - StartLocationRelativeToParent.X));
                    Pt.X = (int)(ParentRect.Left + ParentRect.Width * StartLocationRelativeToParent.Y);
                    break;
                case 180:
                    Pt.Y = (int)(ParentRect.Top + ParentRect.Height * (1 - StartLocationRelativeToParent.Y));
                    Pt.X = (int)(ParentRect.Left + ParentRect.Width * (1 - StartLocationRelativeToParent.X));
                    break;
                case 270:
                    Pt.Y = (int)(ParentRect.Top + ParentRect.Height * StartLocationRelativeToParent.X);
                    Pt.X = (int)(ParentRect.Left + ParentRect.Width * (1 - StartLocationRelativeToParent.Y));
                    break;
            }

            return( Pt );
        }

    }
}
