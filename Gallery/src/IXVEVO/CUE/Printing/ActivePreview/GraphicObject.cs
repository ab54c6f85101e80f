using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Web.UI.WebControls;
using BorderStyle = System.Web.UI.WebControls.BorderStyle;

using IXVEVO.CUE.Utilities.Drawing;

namespace IXVEVO.CUE.Printing.ActivePreview
{
	/// <summary>
	/// Base class of the graphic objects shown on a design surface.
	/// </summary>
	public abstract class GraphicObject:IDisposable
	{ 	
		//Constant to specify the border width of selected Graphic Objects
		protected const int SELECTED_BORDER_WIDTH = 3;

		#region Private, Protected fields

		private bool _IsSelected = false;
		private int _ZOrder;

		/// <summary>
		/// Defaults to 3 page units, which is one hundredth of an inch under the factor of 3 used
		/// below.
		/// </summary>
		private float _GraphicBorderWidthInPageCoords = SELECTED_BORDER_WIDTH;
		private float _GraphicBorderWidthInDeviceCoords;

		private Color _GraphicBorderColor = Color.Black;
		private BorderStyle _GraphicBorderStyle = BorderStyle.None;

		private DesignSurface _Parent = null;
		private object _Tag = null;

		private int _ObjectRotationAngle;

		private bool _IsDirty = false;
		// for performance, some graphicobjects can store width in pagecoords 
		// and calculate device coords on demand...
		private bool _GetGraphicBorderWidthFromPageCoords = true;

		// the graphicobjects may be "invisible" for some reason and still exist
		private bool _ObjectVisible = true;

		#endregion

		#region Object Constructor/Destructor

		protected GraphicObject()
		{ }

		public void Dispose()
		{
			// Take this object off GC's "Finilization" queue 
			GC.SuppressFinalize(this);
			// SuppressFinalize runs first, so after an explicit Dispose the finalizer never calls
			// Dispose(false) as well.
			Dispose(true); // call to derived dispose
		}

		// Destructor which is overridden in derived classes
		~GraphicObject()
		{
			// The finalizer passes false, so derived classes must not touch other managed objects
			// on this path.
			Dispose(false);
		}

		protected abstract void Dispose (bool disposing);

		#endregion

		#region Events from DesignSurface to Visual GraphicObjects.

		//Visual GraphicObjects need to know when certain events take place on the canvas.
		//These events are passed down in the appropriate method calls to the objects from the design surface.

		#region Event MouseEnter

		//The MouseEnter event occurs when the user moves the mouse pointer into the boundary of a Visual GraphicObject.
		public event EventHandler MouseEnter;

		protected internal virtual void OnMouseEnter (EventArgs e)
		{
			//Multicast event.
			//We need to pass along the EventArgs received when the MouseEnter method was called,	
			if(MouseEnter !=null)
				MouseEnter(this, e);
		}
		#endregion

		#region Event MouseLeave

		//The MouseLeave event occurs when the user moves the mouse pointer out of the boundary of a Visual GraphicObject.
		public event EventHandler MouseLeave;
		
		protected internal virtual void OnMouseLeave (EventArgs e)
		{
			if(MouseLeave !=null)
				MouseLeave(this, e);
		}
		#endregion

		#region Event DragOver

		//The DragOver event occurs when a dragging operation has carried the mouse over a Visual GraphicObject.
		public event DragEventHandler DragOver;

		//The OnDragOver method raises the corresponding event for the Visual object and 
		//allows a client to pass its own methods as delegates.
		protected internal virtual void OnDragOver (System.Windows.Forms.DragEventArgs e)
		{
			if(this.DragOver != null) this.DragOver(this, e);
		}
		#endregion

		#region Event DragDrop

		//The DragDrop event occurs when a drag-and-drop operation has resulted in a Visual GraphicObject.
		public event DragEventHandler DragDrop;		
		protected internal virtual void OnDragDrop (System.Windows.Forms.DragEventArgs e)
		{
			if(this.DragDrop != null) this.DragDrop(this, e);
		}
		#endregion

		#region Event PreviewModified
		
        //Visual GraphicObjects raise this event when their dirty state changes.
		public event PreviewModifiedEventHandler PreviewModified;

		protected internal virtual void OnPreviewModified (PreviewModifiedEventArgs e)
		{
			if(PreviewModified != null)
				PreviewModified(this, e);
		}
		#endregion

		#region Event MouseMove

		//The MouseMove event occurs when the user moves the mouse pointer over the visual graphic object.
		public event MouseEventHandler MouseMove;

		protected internal virtual void OnMouseMove(MouseEventArgs e)
		{
			if(MouseMove != null)
				MouseMove(this, e);
		}
		#endregion
		
		#region Event Click

		//The Click event occurs when the visual graphic object is hit.
		public event ClickEventHandler Click;

		
		protected internal virtual void OnClick (ClickEventArgs e)
		{			
			if(Click != null)			
				Click(this, e);
		}
		#endregion

		#region Event MouseDown

		//The MouseDown event occurs when the mouse pointer is over the visual graphic object and a mouse button is pressed.
		public event MouseEventHandler MouseDown;
		
		protected internal virtual void OnMouseDown (MouseEventArgs e)
		{			
			if(MouseDown !=null) MouseDown(this, e);
		}
		#endregion

		#region Event MouseUp

		//The MouseUp event occurs when the mouse pointer is over the control and a mouse button is released.
		public event MouseEventHandler MouseUp;
		
		protected internal virtual void OnMouseUp (MouseEventArgs e)
		{
			if(MouseUp != null)			
				MouseUp(this,e);
		}
		#endregion

		#endregion

		#region Draw Routines
		// abstract draw method.  derived class is responsible for implementing.
		protected internal abstract void Draw(Graphics g, bool doExportDrawing);

		// bounds of the object in device coordinates.  derived class is responsible for implementing.
		public abstract RectangleF BoundsInDeviceCoordinates { get; }

		// helper methods to draw overlays
		protected internal virtual void DrawOverlaysAndSelection(Graphics g, bool doExportDrawing) {}

		// helper method which draws a rectangle
		public void DrawBorder(System.Drawing.Graphics g, float x, float y, float width, float height)
		{
			// A zero width draws nothing. Any other width is used as the pen width without
			// conversion.
			if (GraphicBorderWidthInPageCoords != 0.0f)
			{
				using(Pen p = new Pen(GraphicBorderColor, GraphicBorderWidthInPageCoords))
				{
					// A centered pen puts half the border width outside the rectangle and half
					// inside.
					p.Alignment = PenAlignment.Center;
					g.DrawRectangle(p, x, y, width, height);
				}
			}
		}

		public void ResetDirtyFlag()
		{
			// Clears the flag without raising PreviewModified, unlike the IsDirty setter.
			_IsDirty = false;
		}

		// toggle to simulate graphic being "deleted"	
		public bool Visible
		{
			get{ return _ObjectVisible; }
			set{ _ObjectVisible = value; }
		}

		// used to indicate that the graphic or something it is dependent upon has changed.
		// this is used to determine whether it should be saved off in the assetset
		public bool IsDirty 
		{
			get{ return _IsDirty; }
			set 
			{
				// PreviewModified is raised only on a real change, so repeated sets of the same
				// value stay silent.
				if(_IsDirty != value)
				{
					_IsDirty = value;	
					OnPreviewModified(new PreviewModifiedEventArgs(_IsDirty));
				}
			}
		}

		public object Tag
		{
			get{return _Tag;}
			set{_Tag = value;}
		}
		// border width in hundredths of an inch, derived from the page coordinate width
		public float GraphicBorderWidthInHundredthsInch
		{
			// GraphicsUnit.Document is 1/300 inch, so one hundredth of an inch is 3 page units.
			// For example, 6 page units give 2 hundredths.
			get{ return GraphicBorderWidthInPageCoords / 3.0f;}
			set{ GraphicBorderWidthInPageCoords = value * 3.0f; }
		}
		// here is the real setting.  shouldn't be settable, but saved as public to keep old code working
		public float GraphicBorderWidthInPageCoords
		{
			get{return _GraphicBorderWidthInPageCoords;}
			set
			{
				_GraphicBorderWidthInPageCoords = value;			

				// If no Graphics is available, the cached device width keeps its old value, but
				// Refresh still runs.
				Graphics g = DesignSurface.CreateGraphicsSafe();
				if(g != null)
				{		
					// The page unit must be Document before the transform, or the width would be
					// scaled as a different unit.
					g.PageUnit = GraphicsUnit.Document;
					_GraphicBorderWidthInDeviceCoords = _GraphicBorderWidthInPageCoords;
					DrawingUtil.TranformFloat(g,CoordinateSpace.Device, CoordinateSpace.Page, ref _GraphicBorderWidthInDeviceCoords);
				}
				Refresh();
			}
		}

		// convenience property. graphics object can set this whenever it needs to using the graphics object it has
		public float GraphicBorderWidthInDeviceCoords
		{
			get
			{
			// we'll get the value from page coords the first time if
			// we don't know,  then use that ever after.
				if(_GetGraphicBorderWidthFromPageCoords)
				{
					Graphics g = DesignSurface.CreateGraphicsSafe();
					if(g != null)
					{				
						lock(g)
						{
							g.PageUnit = GraphicsUnit.Document;
							_GraphicBorderWidthInDeviceCoords = _GraphicBorderWidthInPageCoords;
							DrawingUtil.TranformFloat(g,CoordinateSpace.Device, CoordinateSpace.Page, 
								ref _GraphicBorderWidthInDeviceCoords);																		
						}
					}
					// The flag is cleared even when no Graphics was available, so a failed first
					// conversion is not retried.
					_GetGraphicBorderWidthFromPageCoords = false;
				}
				return _GraphicBorderWidthInDeviceCoords;
			}
			set
			{
				_GraphicBorderWidthInDeviceCoords = value;
				Graphics g = DesignSurface.CreateGraphicsSafe();
				if(g != null)
				{				
					lock(g)
					{
						g.PageUnit = GraphicsUnit.Document;
						_GraphicBorderWidthInPageCoords = _GraphicBorderWidthInDeviceCoords;
						// This is the reverse conversion, device to page, so both widths describe
						// the same border.
						DrawingUtil.TranformFloat(g,CoordinateSpace.Page, CoordinateSpace.Device, 
							ref _GraphicBorderWidthInPageCoords);

					}
				}				
				_GetGraphicBorderWidthFromPageCoords = false;
				Refresh();
			}
		}
		public Color GraphicBorderColor
		{
			get{return _GraphicBorderColor;}
			set{_GraphicBorderColor = value;
				Refresh();}
		}
		public BorderStyle GraphicBorderStyle
		{
			get{return _GraphicBorderStyle;}
			set
			{
				// Only Solid, None and NotSet are accepted. Any other style throws and leaves the
				// current style unchanged.
				if(value != BorderStyle.Solid
					&& value != BorderStyle.None
					&& value != BorderStyle.NotSet)
				{
					throw new NotImplementedException("Only the System.Web.UI.WebControls.BorderStyle.Solid is currently supported");
				}
				else
				{						
					_GraphicBorderStyle = value;
					Refresh();
				}
			}
		}
		public bool IsSelected
		{
			get{return _IsSelected;}
			// Selection changes do not call Refresh, so callers must redraw themselves.
			set{_IsSelected = value;}
		}

		public int ZOrder
		{
			get{return _ZOrder;}
			set{_ZOrder = value;}
		}
		public DesignSurface Parent
		{	
			get{return _Parent;}
			set
			{				
				// The object unsubscribes from the old parent before subscribing to the new one,
				// so it only ever tracks one parent's Resize. Setting null simply detaches it.
				if(_Parent != null)
					_Parent.Resize -= new EventHandler(this._Parent_Resize);
				_Parent = value;
				if(_Parent != null)
					_Parent.Resize += new EventHandler(this._Parent_Resize);
			}
		}

		// this method is used to raise the RedrawNeeded event, which is your chance to redraw, for example
		// changing graphicborderstyle anticipates this event so you can change how it is drawn, etc.
		public virtual void Refresh()
		{		
			// Refresh only raises RedrawNeeded and does not paint anything itself.
			OnRedrawNeeded(EventArgs.Empty);		
		}
		// obligatory enumeration of graphic object types
		public enum GraphicType
		{
			/// <summary>
			/// Image is fixed at 0. Shape and Text follow as 1 and 2.
			/// </summary>
			Image=0,
			Shape,
			Text
		}

		// this event can be used by code interested in knowing when anything about the graphicobject has changed
		public event System.EventHandler RedrawNeeded;

		protected void OnRedrawNeeded(EventArgs e)
		{
			if(RedrawNeeded != null)
				RedrawNeeded(this, e);
		}

		// in base class so this doesn't have to get implemented over and over, but signature is here.
		// if you want rectangular behavior for hittest, try rectangulargraphicobject as an implementation method for that
		protected internal abstract bool HitTest(PointF pt);

		private void _Parent_Resize(object sender, EventArgs e)
		{
			ParentResized();
		}

		// you may need this in a derived class if you need to redo any calculations upon parent resize
		protected internal virtual void ParentResized(){}

		public int ObjectRotationAngle 
		{
			get{ return _ObjectRotationAngle; }
			// The angle is stored as given, with no range check and no redraw.
			set { _ObjectRotationAngle = value;}
		}
	
		#endregion
	}
}
