using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Globalization;
using IXVEVO.CUE.Utilities.Drawing;
using System.Windows.Forms;


namespace IXVEVO.CUE.Printing.ActivePreview
{
	/// <summary>
	/// Graphic object that draws a rectangle.
	/// </summary>
	public class RectangleGraphic : RectangularGraphicObject
	{
		/// <summary>
		/// The base Dispose is not called; the empty lock only waits for any code holding a lock on
		/// this object.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			lock(this)
			{
			}
		}
		/// <summary>
		/// Default constructor.
		/// </summary>
		public RectangleGraphic()
		{
		}
		/// <summary>
		/// Gets and Sets the InteriorBrush. If this property is set, it is used for filling this
		/// rectangle (i.e. this value overrides other settings - FillColor and Fill). If this value is not set,
		/// the previous settings are used.
		/// </summary>
		public Brush InteriorBrush
		{
			get 
			{
				return _Brush;
			}

			set
			{ 
				_Brush = value;
			}
		}
		/// <summary>
		/// The width of the line around the rectangle, expressed in hundredths of an inch.
		/// </summary>
		public float LineWidthInHundredthsInch
		{
			get
			{
				// Page coordinates here are document units (1/300 inch), so hundredths of an inch
				// are three times smaller; e.g. 3 units read back as 1.
				return _LineWidth / Convert.ToSingle(3,System.Globalization.CultureInfo.InvariantCulture);
			}
			set
			{
				_LineWidth = value * Convert.ToSingle(3, System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// The width of the line around the rectangle, expressed in document Page coordinates.
		/// </summary>
		public float LineWidthInDocumentPageCoordinates
		{
			get
			{
				return _LineWidth;
			}
			set
			{
				_LineWidth = value;
			}
		}

		/// <summary>
		/// The width of the line around the rectangle, expressed in Device coordinates.
		/// </summary>
		public float LineWidthInDeviceCoordinates
		{
			get
			{
                // Without a graphics context the stored page value is returned unconverted, so
                // callers may get page units instead of device units.
                Graphics g = DesignSurface.CreateGraphicsSafe();
                if (g == null)
                    return _LineWidth;
                lock (g)
                {
                    // The unit is set before transforming so the conversion is between document
                    // units and device pixels.
                    g.PageUnit = GraphicsUnit.Document;
                    float dist = _LineWidth;

                    DrawingUtil.TranformFloat(g,CoordinateSpace.Device,
                                            CoordinateSpace.Page,
                                            ref dist);
                    return dist;
                }
            }
            set
			{
				
				Graphics g = DesignSurface.CreateGraphicsSafe();
                // Without a graphics context the assignment is silently dropped.
                if (g == null)
                    return;
                lock(g)
                {
                    g.PageUnit = GraphicsUnit.Document ;
                    PointF ptw = new PointF(value, value);
                    PointF[] ptVector = new PointF[] { ptw };

                    //transform from device to page
                    DrawingUtil.TransformPoints(g, CoordinateSpace.Page,
                                         CoordinateSpace.Device,
                                          ptVector);

                    // Only the X component is kept; the width is assumed uniform in both
                    // directions.
                    _LineWidth = ptVector[0].X;
                }
            }
		}

		/// <summary>
		/// Line color.
		/// </summary>
		public Color LineColor
		{
			get
			{
				return _LineColor;
			}
			set
			{
				_LineColor = value;
			}
		}

		/// <summary>
		/// Fill color. Only applies if Fill is true.
		/// </summary>
		public Color FillColor
		{
			get
			{
				return _FillColor;
			}
			set
			{
				_FillColor = value;
			}
		}

		/// <summary>
		/// Indicates whether this object is filled with the interior color.
		/// </summary>
		public bool Fill
		{
			get
			{
				return _Fill;
			}
			set
			{
				_Fill = value;
			}
		}
		/// <summary>
		/// Indicates whether drawing procedure draws a border around the rectangle.  If this is false
		/// the rectangle may still have a FillColor (if Fill == true), but no border will be drawn around
		/// it.  
		/// </summary>
		public bool DrawRectangleBorder
		{
			get
			{
				return _DrawBorder;
			}
			set
			{
				_DrawBorder = value;
			}
		}


		/// <summary>
		/// Draws this graphic object.
		/// </summary>
		/// <param name="g">graphics context to draw on</param>
		/// <param name="doExportDrawing">draw object in export mode</param>
		internal protected override void Draw(Graphics g, bool doExportDrawing)
		{
			// Drawing inside a container keeps the PageUnit change from leaking into the caller's
			// graphics state.
			GraphicsContainer gContainer =  g.BeginContainer();

		
			//use document coordinates
			g.PageUnit = GraphicsUnit.Document ;

			//make a local rectangle 
			Rectangle rect = new Rectangle(new Point(
				                     (int)_Location.X,(int) _Location.Y),
								   _Size.ToSize());
			

			if(Fill)
			{
				SolidBrush b = null;
				try
				{
					// A caller-supplied InteriorBrush overrides FillColor and is not disposed
					// here; only the temporary brush created from FillColor is.
					if(_Brush == null)
					{
						b = new SolidBrush(_FillColor);
					}
					g.FillRectangle(_Brush==null? b:_Brush, rect);
				}
				finally
				{
					if(b != null)
					{
						b.Dispose();
					}
				}
			}
		
			if(_DrawBorder 

				//don't create zero width pens!
				&& _LineWidth > 0.0f)
			{
				// The pen width is truncated to an int, so a width below 1 unit draws with a
				// zero-width pen, which GDI+ renders one pixel wide.
				Pen pen = new Pen(_LineColor, (int)_LineWidth);
                using(pen)
                {
                   	g.DrawRectangle(pen, rect);
                }
                
			}
			
			g.EndContainer(gContainer);
		}
		/// <summary>
		/// Does a hit test agains this object
		/// </summary>
		protected internal override bool HitTest(PointF pt)
		{
			// Always misses, so rectangles never take a click.
			return false;
		}

		// styling parameters
		float	_LineWidth = 1.0f;
		Color	_LineColor = Color.Black;
		Color	_FillColor = Color.White;
		bool	_Fill = false;
		Brush   _Brush = null;
		bool    _DrawBorder = true;
	}
}
