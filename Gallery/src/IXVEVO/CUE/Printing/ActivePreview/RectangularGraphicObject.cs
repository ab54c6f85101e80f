using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using IXVEVO.CUE.Utilities.Drawing;

namespace IXVEVO.CUE.Printing.ActivePreview
{
	/// <summary>
	/// Graphic object occupying a rectangle on the design surface.
	/// </summary>
	public abstract class RectangularGraphicObject:GraphicObject
	{
		/// <summary>
		/// Twelve page units are 4 hundredths of an inch. The Inset alignment keeps the stroke
		/// inside the object's rectangle.
		/// </summary>
		private const float SELECTION_RECTANGLE_WIDTH = 12.0f;  

		// leave the fields available for inheritance
		protected SizeF _Size;
		/// <summary>
		/// Location and size are held in Document units of 1/300 inch, the same as the page
		/// coordinates.
		/// </summary>
		protected PointF _Location; //Has the "Location" of the point in World Coordinate Space.

		//methods and properties added were for setting or getting Locations and Rectangles in 
		// DeviceCoordinates from the Design Surface

		// where the rectanglar object resizes, it raises the SizeChanged event, allowing the object to respond
		public event EventHandler SizeChanged;

		protected virtual void OnSizeChanged( EventArgs e )
		{
			if(SizeChanged != null)
				SizeChanged(this, e);
		}

		public PointF LocationInHundredsInch
		{
			// Page units divided by 3 give hundredths of an inch. For example, (300, 150) becomes
			// (100, 50).
			get{ return DrawingUtil.DividePoint(_Location, 3.0f); }
			set{ _Location = DrawingUtil.MultiplyPoint(value, 3.0f); }
		}

		public PointF LocationInDocumentPageCoordinates
		{			
			get{ return _Location; }
			set{ _Location = value; }
		}

		public PointF LocationInDeviceCoordinates
		{
			get{ return RectangleInDeviceCoordinates.Location; }
			// Goes through the rectangle setter with the current device size, so only the location
			// changes.
			set{ RectangleInDeviceCoordinates = new RectangleF(value, SizeInDeviceCoordinates); }
		}

		public SizeF SizeInHundredthsInch
		{
			get{ return DrawingUtil.DivideSize(_Size, 3.0f); }
			set{ _Size = DrawingUtil.MultiplySize(value, 3.0f); OnSizeChanged(EventArgs.Empty);}
		}

		public SizeF SizeInDocumentPageCoordinates
		{
			get{ return _Size; }
			set{ _Size = value; OnSizeChanged(EventArgs.Empty);}
		}

		public SizeF SizeInDeviceCoordinates
		{
			get{ return RectangleInDeviceCoordinates.Size; }
			// SizeChanged can fire twice here, once from the rectangle setter when the size
			// differs and once more below.
			set{ RectangleInDeviceCoordinates = new RectangleF(LocationInDeviceCoordinates, value); OnSizeChanged(EventArgs.Empty);}
		}

		public RectangleF RectangleInDeviceCoordinates
		{
			get 
			{ 
				Graphics g = DesignSurface.CreateGraphicsSafe();
				if(g == null)
					return RectangleF.Empty;
				// Callers that receive the same Graphics instance are serialized here, so PageUnit
				// is not changed in the middle of a transform.
				lock(g)
				{
					lock(g)
					{						
						g.PageUnit = GraphicsUnit.Document;
						RectangleF rectToTransform = new RectangleF(_Location, _Size);
						DrawingUtil.TransformRectangle(g, CoordinateSpace.Device, CoordinateSpace.World, ref rectToTransform);						
						return rectToTransform;
					}
				}
			}
			set 
			{ 
				Graphics g = DesignSurface.CreateGraphicsSafe();
				if(g == null)
					return;
				lock(g)
				{
					g.PageUnit = GraphicsUnit.Document;
					RectangleF rectToTransform = value;
					DrawingUtil.TransformRectangle(g, CoordinateSpace.World, CoordinateSpace.Device, ref rectToTransform);
					_Location = rectToTransform.Location;

					// Location is always written, but SizeChanged fires only when the converted
					// size actually differs.
					if( _Size != rectToTransform.Size )
					{				
						_Size = rectToTransform.Size;
						OnSizeChanged(EventArgs.Empty);
					}
				}
			}
		}

		// this implementation returns the rectangle object
		public override RectangleF BoundsInDeviceCoordinates
		{
			get
			{
				return RectangleInDeviceCoordinates;
			}
		}

		// derived classes may or may not do anything about selection.  default behavior is to draw selection rectangle
		public virtual void DrawSelectionRectangle(Graphics g)
		{
			if(IsSelected)
			{
				using(Pen p = new Pen(Color.Blue, SELECTION_RECTANGLE_WIDTH))
				{
					p.Alignment = PenAlignment.Inset;
					g.DrawRectangle(p, Rectangle.Round(new RectangleF(_Location, _Size)));
				}
			}
		}

		// most every selectable graphicobject hittests like this.
		protected internal override bool HitTest(PointF pt)
		{
			GraphicsPath p = new GraphicsPath();

			// The point must already be in device coordinates, because the rectangle is built in
			// device space.
			p.AddRectangle(RectangleInDeviceCoordinates);
			return p.IsVisible(pt);
		}
	}
}
