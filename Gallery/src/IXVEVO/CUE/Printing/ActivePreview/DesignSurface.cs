namespace IXVEVO.CUE.Printing.ActivePreview {
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Resources;
    using Forms = System.Windows.Forms;
    using IXVEVO.CUE.Windows.Controls.LimitedL10N;
    using Control = System.Windows.Forms.Control;
    using IXVEVO.CUE.Utilities.Drawing;
    using IXVEVO.CUE.Utilities.UndoRedoUtilities;
    using IXVEVO.CUE.Utilities.InteropServices.CUE;
    using IXVEVO.CUE.Utilities.Win32;

    //====================================================
    /// <summary>
    /// Create graphic objects, reposition them
    /// </summary>
    public class DesignSurface : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl
    {
	private const int DROP_SHADOW_WIDTH = 9;
	private const int DROP_SHADOW_BACKGROUND_LENGTH = 12;
	private const int KEYBOARD_IMAGE_MOVEMENT_AMOUNT = 5;
	public const int WORLD_TO_PAGE_CONVERSION_FACTOR = 3;
	public const int PAGE_BORDER_WIDTH = 3;

	/// <summary>
	/// General note: the surface itself is positioned in Pixels
	/// but the graphics controls within it follow the 1/100 inch
	/// coordinate system
	/// </summary>
	private System.ComponentModel.Container components;

	///<summary>Zoom factor value</summary>
	private float _Zoom;
	///<summary>The currently selected object</summary>
	private GraphicObject _SelectedObject;
	///<summary>The object with a drag operation on it</summary>
	private GraphicObject _DragTarget;
	///<summary>The object with the mouse over it</summary>
	private GraphicObject _ObjectWithMouseOver;
	///<summary>Difference between mouse movement and object</summary>
	private PointF _DragOffset;
	///<summary>Are we currently dragging an object?</summary>
	private bool _Dragging;
	///<summary>Has the surface been modified?</summary>
	private bool _IsDirty;
	///<summary>Original page size multiplied by Zoom factor</summary>
	private SizeF _ZoomedPageSize;

	private GraphicObjectCollection _DrawingObjects;
	private TextGraphics _SelectedTxtObj;
	private PointF _MousePT = PointF.Empty;
	private SizeF _PageSize;
	private string _DesignSurfaceId;
	private IActivePreviewControl _ParentActivePreviewControl;
	private static Graphics _DesktopGraphics = null;
        private System.Drawing.Rectangle _SavedImageOffset;

	private bool _IsShowingEditBox;
	private bool _AllowDelete;

	private object _LastObjectModified;


	/// <summary>
	/// For raising this.ImageDeleted event
	/// </summary>
	public event System.EventHandler ImageDeleted;
	public event PreviewModifiedEventHandler PreviewModified;
	public event ObjectSelectionChangedEventHandler ObjectSelectionChanged;
	public event KeyboardDeletionAttemptedEventHandler KeyboardDeletionAttempted;

	///<summary>triggers if a Delete attempt was made via keyboard</summary>
	protected void OnKeyboardDeletionAttempted(KeyboardDeletionAttemptedEventArgs e)
	{
	    if (KeyboardDeletionAttempted != null) KeyboardDeletionAttempted(this, e);
	}

	///<summary>triggers when any GraphicObject on the surface changes selection status (i.e. selects or deselects)</summary>
	protected void OnObjectSelectionChanged(ObjectSelectionChangedEventArgs e)
	{
	    if (ObjectSelectionChanged != null) ObjectSelectionChanged(this, e);
	}

	///<summary>triggers when any image on the surface is deleted</summary>
	protected void OnImageDeleted(System.EventArgs e)
	{
	    if (this.ImageDeleted != null) this.ImageDeleted(this, e);
	}

	/// <summary>triggers when any GraphicObject type on the surface changes dirty status (e.g. on deletion, addition, change of property)</summary>
	protected void OnPreviewModified(PreviewModifiedEventArgs e)
	{
		if (this.PreviewModified != null) this.PreviewModified(this, e);
	}

	public static RectangleF ZoomRectangle(RectangleF origRect, float zoomFactor)
	{
	    return new RectangleF(origRect.X * zoomFactor, 
						 origRect.Y * zoomFactor,
						 origRect.Width * zoomFactor,
						 origRect.Height * zoomFactor);    
	}
	public static SizeF ZoomSize(SizeF origSize, float zoomFactor)
	{
	    return new SizeF(origSize.Width * zoomFactor,
				       origSize.Height * zoomFactor);
	}

	public static float ConvertToPixels(float val, float originalRes, float newRes) {
		return (val * newRes) / originalRes;
	}

	///<summary>
	///Using CreateGraphicsSafe so we don't depend on a control having a valid hWND for compatible graphics resources
	///</summary>

	internal static Graphics CreateGraphicsSafe(){
	    try{
		// One desktop Graphics is created lazily and shared by every surface for the life of the
		// process. Callers lock on it because they change its PageUnit. Any failure leaves it null
		// and is swallowed, so callers must handle a null return.
		if(_DesktopGraphics == null){
		    _DesktopGraphics = Graphics.FromHwnd(NativeUser32.GetDesktopWindow()); 
		}
	    } catch {
	    }
	    
	    return _DesktopGraphics;
	}

	//======================================================
	/// API -- An empty page at 100% zoom; the graphic objects added to
	/// it are wired to it (and unwired when removed).
	//======================================================
	public DesignSurface()
	{
	    InitializeComponent();
	    _Zoom = 1.0F;
	    _AllowDelete = true;
	    _DrawingObjects = new GraphicObjectCollection();
	    _DrawingObjects.GraphicObjectAdded += new GraphicObjectCollectionEventHandler(this._DrawingObjects_GraphicObjectAdded);
	    _DrawingObjects.GraphicObjectRemoved += new GraphicObjectCollectionEventHandler(this._DrawingObjects_GraphicObjectRemoved);
	}

	//======================================================
	/// API -- Clean up any resources being used.
	//======================================================
	protected override void Dispose( bool disposing )
	{
	    if( disposing )
	    {
		// The surface disposes of every object it holds, then empties the collection.
		for (int i = 0; i < _DrawingObjects.Count; i++)
		{
		    GraphicObject d = _DrawingObjects[i];
		    d.Dispose();
		}
		_DrawingObjects.Clear();
		
		if(components != null)
		    components.Dispose();
	    }
	    
	    base.Dispose(disposing);

	}

	/// <summary>
	/// Call this method to make all ImageGraphic objects dispose of their Image objects.  
	/// This will release any file handles, but AutoUpdate image names will have to be re-determined.
	/// </summary>
	public void DisposeImagesOnly()
	    {
		for (int i = 0; i < _DrawingObjects.Count; i++)
		    {
			GraphicObject d = _DrawingObjects[i];
			// Only image objects release their images. Text and other objects are left as they
			// are.
			if (d is ImageGraphic) ((ImageGraphic)d).DisposeImage();
		    }

	    }

	//===================================================================
	/// This method is called by the Forms Designer.  Do not modify it
	/// using the code editor.
	//===================================================================
	private void InitializeComponent()
	{
	    ResourceManager resources = new ResourceManager(typeof(DesignSurface));
	    this.AllowDrop = true;
	    this.BackColor = System.Drawing.SystemColors.Window;
	    this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
	    this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
	    this.Name = "DesignSurface";
	    this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
	    this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
	}

	//===================================================================
	/// <summary>
	/// A string to identify this Design Surface, e.g. for events.
	/// </summary>
	/// <remarks>Used for the ImageDeleted event</remarks>
	//===================================================================
	public string DesignSurfaceId 
	    {
		get {
		    return _DesignSurfaceId;
		}
		set {
		    _DesignSurfaceId = value;
		}
	    }
	//===================================================================
	// This references the undo/redo manager on the parent form
	//===================================================================
	public Manager UndoRedoManager 
	    {
		get { return _ParentActivePreviewControl.UndoRedoManager; }
	    }
	//===================================================================
	// This references the parent activepreview control
	//===================================================================
	internal IActivePreviewControl ActivePreviewControl 
	    {
		get { return _ParentActivePreviewControl; }
		set { _ParentActivePreviewControl = value; }
	    }
	public void ResetDirtyFlag() 
	    {
		_IsDirty = false;
		for (int i = 0; i < _DrawingObjects.Count; i++)
		    _DrawingObjects[i].ResetDirtyFlag();
	    }

	////<summary>Is the collection modified without being saved?</summary>
	public bool IsDirty
	{
	    get 
	    {	
	        //check the this._IsDirty flag
		if (_IsDirty) return _IsDirty;

		//check each graphic in the DrawingObjects collection
		for (int i = 0; i < _DrawingObjects.Count; i++)
		    if (_DrawingObjects[i].IsDirty) return true;

		//in the end, everything must be ok
		    return false;
	    }
	
	    set 
	    {		
		if (_IsDirty != value)
		{
		    //if IsDirty property is set to == _IsDirty, then there is no need to raise the event
		    _IsDirty = value;
		    this.OnPreviewModified(new PreviewModifiedEventArgs(_IsDirty));
		}

		// Setting false clears every object's flag, even when the surface flag did not change.
		if (!_IsDirty) //if the page is "fresh", reset all graphics
		    for (int i = 0; i < _DrawingObjects.Count; i++)
			_DrawingObjects[i].ResetDirtyFlag();
	    }
	}

	//===================================================================
	//===================================================================
	/// <summary>
	/// Returns the Zoomed, absolute position point of the current mouse location
	/// </summary>
	public Point MouseLocationInGraphicObjectCoordinates
	    {
		get 
		    {
			// Screen position to client pixels to unzoomed object coordinates, truncated.
			return gscTogoc(PointToClient(Control.MousePosition));
		    }
	    }


	//===================================================================
	// public Font ZoomFont(FontInfo origFontInfo)
	//===================================================================
	public Font ZoomFont(FontInfo origFontInfo)
	    {

		// This is needed for some Japanese fonts.  This code goes CRZAY
		// in the OS, so part of the call to 'new Font()' is to diverts 
		// all the FPU exceptions.
		CRTWrapper.SetFPUExceptionControlWord(0xFFFFFFFF);


		// The font size is scaled by the current zoom so the edit box text matches the zoomed
		// page.
		return new Font (origFontInfo.FontFamily, 
				   origFontInfo.FontSize * _Zoom, 
				   origFontInfo.FontStyleObj,
				   GraphicsUnit.Point
				   );
	    }

	//====================================================================
	// public TextBox TextBox
	//====================================================================
	public System.Windows.Forms.TextBox TextBox 
	    {
		get { return _SelectedTxtObj.EditBox; }
		set { _SelectedTxtObj.EditBox = value; }
	    }

	//===================================================================
	// public float Zoom
	//===================================================================
	public float Zoom
	    {
		get {
		    return _Zoom;
		}
		set {
		    // Zoom never goes below 0.02. Any smaller, zero or negative value is clamped, so the
		    // divisions in gscTogoc never divide by zero. _ZoomedPageSize is recomputed from
		    // _PageSize here, so set PageSizeInHundredthsInch or PageSizeInDocumentPageCoordinates
		    // first and the zoom afterwards.
		    if (value > .02) { // 2%
			_Zoom = value;
		    } else {
			_Zoom = .02F;
		    }
		    _ZoomedPageSize = this.ZoomSize(_PageSize);
		}
	    }

	//===================================================================
	//  public SizeF PageSizeInHundredthsInch
	//===================================================================
	public SizeF PageSizeInHundredthsInch
	    {
		get {
		    // _PageSize is in Pixels to fit absolutely 
		    return DrawingUtil.DivideSize(_PageSize, WORLD_TO_PAGE_CONVERSION_FACTOR);
		}
		set {
		    // Multiply by WORLD_TO_PAGE_CONVERSION_FACTOR since we want one unit 
		    // in the world coordinate system to be 300 dpi
		    _PageSize = DrawingUtil.MultiplySize(value, WORLD_TO_PAGE_CONVERSION_FACTOR);
		    _ZoomedPageSize = this.ZoomSize(_PageSize);
		}
	    }

	//===================================================================
	// This size is always in world coordinates, no zooming is involved
	//===================================================================
	public SizeF PageSizeInDocumentPageCoordinates
	    {
		get {
		    return _PageSize;
		}
		set {
		    // Unlike the hundredths setter, this one does not refresh _ZoomedPageSize; it is only
		    // updated by the next Zoom or PageSizeInHundredthsInch set.
		    _PageSize = value;
		}
	    }
	
	//===================================================================
	// public SizeF PageSizeInDeviceCoordinates
	//===================================================================
	public SizeF PageSizeInDeviceCoordinates
	    {
		get {
		    Graphics g = CreateGraphicsSafe();
		    if (g != null) {
			// PageUnit on the shared Graphics is changed under the lock so concurrent callers do
			// not see each other's unit. The page size is converted from Document units (1/300
			// inch) to device pixels.
			lock(g){
			    g.PageUnit = GraphicsUnit.Document;
			    SizeF sz = _PageSize;
			    DrawingUtil.TransformSize(g, 
						      CoordinateSpace.Device, 
						      CoordinateSpace.World, 
						      ref sz);
			    return sz;
			}
		    }

		    return _PageSize;
		}
	    }

	//===================================================================
	// public SizeF ZoomedPageSize
	//===================================================================
	public SizeF ZoomedPageSize
	    {
		get {
		    return _ZoomedPageSize;
		}
	    }

	//===================================================================
	// public SizeF ZoomedPageSizeInHundredthsInch
	//===================================================================
	public SizeF ZoomedPageSizeInHundredthsInch
	    {
		get {
		    return DrawingUtil.DivideSize(_ZoomedPageSize, WORLD_TO_PAGE_CONVERSION_FACTOR);
		}
	    }

	//===================================================================
	// public SizeF ZoomedPageSizeInDeviceCoordinates
	//===================================================================
	public SizeF ZoomedPageSizeInDeviceCoordinates
	    {
		get {
		    Graphics g = CreateGraphicsSafe();
		    if (g != null) {
			lock(g){
			    g.PageUnit = GraphicsUnit.Document;
			    SizeF sz = _ZoomedPageSize;
			    DrawingUtil.TransformSize(g, 
						      CoordinateSpace.Device, 
						      CoordinateSpace.World, 
						      ref sz);
			    return sz;
			}
		    }

		    return _ZoomedPageSize;
		}
	    }

	////<summary>Contained collection of graphic objects this surface displays</summary>
	public GraphicObjectCollection DrawingObjects
	{
	    get
	    {
		return _DrawingObjects;
	    }
	}

	////<summary>Returns a TextGraphic if any on display has a valid EditBox</summary>
	public TextGraphics TextObject
	{
	    get
	    {
		if (_SelectedObject != null && _SelectedObject is TextGraphics)
		{
		    _SelectedTxtObj = (TextGraphics)_SelectedObject;
		    return _SelectedTxtObj;
		}
		else
		    return null;
	    }

	    set
	    {
		_SelectedTxtObj = value;
	    }
	}


	////<summary>Currently selected GraphicObject</summary>
	public GraphicObject SelectedObject
	{
	    get {
		return _SelectedObject;
	    }

	    set {
		_SelectedObject = value;
	    }
	}

	///<summary>
	///OnPaint, we may want to show a corresponding TextBox if an object is in Edit Mode
	///</summary>
	protected override void OnPaint(PaintEventArgs e)
	{
	    // Mono's GDI+ shrinks the paint's clip by the page unit in each container begun under it.
	    e.Graphics.ResetClip();
	    e.Graphics.PageUnit = GraphicsUnit.Document;

	    Rectangle clipRectangle = e.ClipRectangle;
	    PaintGraphic(e.Graphics, clipRectangle, false);
	    if(!base.DesignMode && _IsShowingEditBox && _SelectedTxtObj != null)
		_SelectedTxtObj.EditBox.Focus();
	    
	    //fires OnPaint delegate, if any
	    base.OnPaint(e);
	}

	public void PaintGraphic(Graphics g, bool doExportDrawing)
	    {

		PaintGraphic(g, 
			     new RectangleF(0.0F, 
					    0.0F, 
					    this._PageSize.Width,
					    this._PageSize.Height),
			     doExportDrawing);
	    }

	public void PaintGraphic(Graphics g, RectangleF clipRectangle, bool doExportDrawing)
	    {
		float origZoom = this.Zoom;

		g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

		// Export drawing renders at zoom 1.0; the original zoom is restored at the end of this
		// method, so an exception before that restore leaves Zoom at 1.0.
		if (doExportDrawing) this.Zoom = 1.0F;

		//re-display moved object in  its new location, relative to zoom factor

		// Start with 9 pixels for the shadow around the page...
		SizeF UnitsForDropShadow = new SizeF(DROP_SHADOW_WIDTH,DROP_SHADOW_WIDTH);

		// transform to document units...
		// page units are device-dependent, we need to work with measuring units.
		DrawingUtil.TransformSize(g, 
					  CoordinateSpace.Device, 
					  CoordinateSpace.World, 
					  ref UnitsForDropShadow);

		// Transform from device coordinates to world... 
		RectangleF ClipRect = clipRectangle;
		// The clip rectangle arrives in device pixels and is moved into world (Document unit)
		// space so the white fill covers the same area the paint event asked for.
		DrawingUtil.TransformRectangle(g, 
					       CoordinateSpace.World, 
					       CoordinateSpace.Device, 
					       ref ClipRect);

		// This is needed for some Japanese fonts.  This code goes CRZAY
		// in the OS, so part of the call to 'new Font()' is to diverts 
		// all the FPU exceptions.
		CRTWrapper.SetFPUExceptionControlWord(0xFFFFFFFF);

		// Ask for the size of ourself... 
		// Take the page size and add to it our units to use for the drop shadow.
		this.Size = this.ZoomedPageSizeInDeviceCoordinates.ToSize() + Size.Truncate(UnitsForDropShadow);

		// Where to draw the canvas background???
		RectangleF GraphicsRect = doExportDrawing ? 
		    new RectangleF(0.0F, 0.0F, 
				   this.PageSizeInDocumentPageCoordinates.Width,
				   this.PageSizeInDocumentPageCoordinates.Height) 
		    : 
		    ClipRect;

		g.FillRectangle(Brushes.White, 
				GraphicsRect
				);

		// Draw the picture frames that are on the page...
		this._DrawingObjects.DrawObjects(g, 
						 doExportDrawing ? GraphicsRect : clipRectangle,
						 // Special zoom factor
						 doExportDrawing ? 1.0F : this.Zoom,
						 doExportDrawing
						 );

		// Don't draw this in Export mode...
		if (!doExportDrawing) {
		    // Draw a line outlining the canvas...

		    // Page Border Width = 3
		    Pen p = new Pen(Color.Black, PAGE_BORDER_WIDTH);
		    try {
			// Draw a border line around the entire canvas...
			g.DrawRectangle(p, 
					0, 
					0, 
					(int)_ZoomedPageSize.Width,
					(int)_ZoomedPageSize.Height);
		    } finally {
			if (p != null) p.Dispose();
		    }	

		    Pen dsp = new Pen(Color.Black, DROP_SHADOW_WIDTH);
		    try {		    
			// Align the drop shadow to be out side the canvas...
			dsp.Alignment = PenAlignment.Outset;

			// Draw the drop-shadow...
			// Right side
			g.DrawLine(dsp, 
				   new Point(
					     (int)_ZoomedPageSize.Width, 
					     0), 
				   new Point((int)_ZoomedPageSize.Width, 
					     (int)_ZoomedPageSize.Height));

			// Bottom side
			g.DrawLine(dsp, 
				   new Point(0, 
					     (int)_ZoomedPageSize.Height),
				   new Point((int)_ZoomedPageSize.Width, 
					     (int)_ZoomedPageSize.Height));
		    } finally {
			if (dsp != null) dsp.Dispose();
		    }
		}

		// Restore the zoom saved at entry, which also recomputes _ZoomedPageSize from _PageSize.
		this.Zoom = origZoom;

		// The edit box is re-fitted after every paint so it follows zoom changes. TransformEditBox
		// also stores the current text as the undo baseline.
		if(_SelectedTxtObj != null && _SelectedTxtObj.FontInfo != null)
		    this.TransformEditBox();

	    }

	////<summary>Special version of ZoomSize using current zoom factor</summary>
	protected SizeF ZoomSize(SizeF origSize)
	{
		return ZoomSize(origSize, Zoom);
	}

	///<summary>
	///empty out some references (for form's OnQueryUnloadCurSurface delegate)
	///</summary>
	public void PrepareForDeactivation()
	    {
		if (this._IsShowingEditBox && this._SelectedTxtObj != null)
		    this.EndTextEditMode();

		if (this._SelectedObject != null)
		    {
			this._SelectedObject.IsSelected = false;
			this._SelectedObject = null;
		    }
		
		// Raised even when nothing was selected, with a null object to mean no selection.
		this.OnObjectSelectionChanged(new ObjectSelectionChangedEventArgs(null));
	    }


	////<summary>Convert from gs coordinates to goc and zoomed coords.</summary>
	private Point gscTogoc(Point gsPT)
	    {
		// Integer truncation: at zoom 2.0, screen point (5,7) maps to (2,3), so slow moves when
		// zoomed in can lose up to a pixel.
		return new Point((int)(gsPT.X / Zoom), 
				       (int)(gsPT.Y / Zoom));
	    }


	///<summary>Convert from gs coordinates to goc and zoomed coords.</summary>
	private PointF gscTogocF(PointF gsPT)
	    {
		// The result is truncated to whole units even though a PointF is returned, so it matches
		// gscTogoc exactly.
		return new PointF((int)(gsPT.X / Zoom), 
					 (int)(gsPT.Y / Zoom));
	    }

	////<summary>Convert from goc coordinates to gsc and zoomed coords.</summary>
	private Point gocTogsc(Point goPT)
	    {
		return new Point((int)(goPT.X * Zoom), 
					(int)(goPT.Y * Zoom));
	    }

	////<summary>Convert from goc coordinates to gsc and zoomed coords.</summary>
	private PointF gocTogscF(PointF goPT)
	    {
		// Truncated to whole units like the integer version.
		return new PointF((int)(goPT.X * Zoom), 
					  (int)(goPT.Y * Zoom));
	    }

	////internally finish up text edit mode...
	private void EndTextEditMode()
	{
	    //measure the new string to resize the text object
	    Graphics g = CreateGraphicsSafe();
	    if (g != null) {
		lock(g){
		    // The text is measured with the font of the text object, wrapped to the surface width
		    // and counting trailing spaces, so that the object is sized before the edit box is
		    // removed.
		    this._SelectedTxtObj.TextSize = 
			g.MeasureString(_SelectedTxtObj.EditBox.Text, 
					this._SelectedTxtObj.Font, 
					base.Width, 
					new StringFormat(StringFormatFlags.MeasureTrailingSpaces));
		}
	    }

	    _SelectedTxtObj.EditBox.HideSelection = false;
	    _IsShowingEditBox = false;
	    // Removing the edit box from Controls hides it. The box stays owned by the text object for
	    // the next edit.
	    base.Controls.Remove(_SelectedTxtObj.EditBox);
	    _SelectedTxtObj.OnEditModeChanged(new EditModeEventArgs(false));

	    //if text has changed, record edit operation
	    if (String.Compare(_SelectedTxtObj.EditBox.Text, 
			       _SelectedTxtObj.Text, 
			       false, 
			       System.Threading.Thread.CurrentThread.CurrentCulture) != 0)
	    {
		TextEditOperation o = 
		    new TextEditOperation(_SelectedTxtObj, 
					  _SelectedTxtObj.LastUndoableString, 
					  _SelectedTxtObj.EditBox.Text, 
					  _SelectedTxtObj.IsDirty
					  );
		o.Execute(false);
		_ParentActivePreviewControl.UndoRedoManager.AddOperation(o);
	    }

	    // Cleared last because every step above reads _SelectedTxtObj.
	    _SelectedTxtObj = null;

	}


	///<summary>
	///OnMouseDown, try to find an object on our surface at the given point,
	///if object is found - select it
	///</summary>
	protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
	{
	    //fires OnMouseDown delegate, if any
	    base.OnMouseDown(e);

	    // Any open text edit is committed before the selection can change, so the typed text is
	    // applied to the object it belongs to.
	    if (_IsShowingEditBox && _SelectedTxtObj != null)
		this.EndTextEditMode();
	    
	    _MousePT = gscTogoc(new Point(e.X, e.Y));
	    
	    GraphicObject o = DrawingObjects.FindObjectAtPoint(_MousePT);
	    // The previous selection is always deselected and redrawn, even when the same object is
	    // clicked again. The change event is raised only when the reference actually changes,
	    // including a change to null.
	    if (_SelectedObject != null)
	    {
		_SelectedObject.IsSelected = false;
	        _SelectedObject.Refresh();
	    }
	    if (!object.ReferenceEquals(_SelectedObject, o))
	    {
		_SelectedObject = o;
		this.OnObjectSelectionChanged(new ObjectSelectionChangedEventArgs(o));
	    }

	    if (o != null)
	    {
		_Dragging = true;
		o.IsSelected = true;
		o.Refresh();
		// For a pannable linked image, the image offset is saved before the press is forwarded. A
		// drag-out in OnMouseMove restores this saved offset.
		if (_SelectedObject is LinkedImageGraphic && ((LinkedImageGraphic)_SelectedObject).ImagePanningEnabled)
		    {
			// Used to offset the image object -- see below
			_SavedImageOffset = ((LinkedImageGraphic)_SelectedObject).UnrotatedImageOffsetRectangle;

			((LinkedImageGraphic)_SelectedObject).OnMouseDown(
									 new MouseEventArgs(e.Button, e.Clicks, (int) _MousePT.X, (int) _MousePT.Y, e.Delta));

			// Distance from the pointer to the object's origin, in graphic-object coordinates.
			_DragOffset.X = ((LinkedImageGraphic)_SelectedObject).LocationInDeviceCoordinates.X - this._MousePT.X;
			_DragOffset.Y = ((LinkedImageGraphic)_SelectedObject).LocationInDeviceCoordinates.Y - this._MousePT.Y;
		    }
	    }
	}

	///<summary>
	///OnClick, get mouse location and pass to graphic object
	///</summary>
	protected override void OnClick(System.EventArgs e)
	{
	    // The pointer position is read again here rather than taken from the event, because Click
	    // carries no coordinates.
	    PointF pt = gscTogoc(PointToClient(Control.MousePosition));
	    
	    GraphicObject o = DrawingObjects.FindObjectAtPoint(pt);
	    if (o != null)
		o.OnClick(new ClickEventArgs(new Point ((int)pt.X, (int)pt.Y)));
	    
	    // Runs after every click. It only acts when the selected object (set in OnMouseDown) is a
	    // TextGraphics object.
	    PutTextGraphicInEditMode();

	    //fires OnClick delegate, if any
	    base.OnClick(e);
	}


	///<summary>
	///Mouse entering design surface
	///</summary>
	protected override void OnMouseEnter(System.EventArgs e)
	{
	    //fires OnMouseEnter delegate, if any
	    base.OnMouseEnter(e);
	}

	///<summary>
	///Mouse leaving design surface, fire it for any GraphicObject we are currently over
	///</summary>
	protected override void OnMouseLeave(System.EventArgs e)
	{
	    if (_ObjectWithMouseOver != null)
	    {
		_ObjectWithMouseOver.OnMouseLeave(System.EventArgs.Empty);
		_ObjectWithMouseOver = null;
	    }

	    //fires OnMouseLeave delegate, if any
	    base.OnMouseLeave(e);
	}

	///<summary>
	///Mouse move on surface, track the MouseEnter of a GraphicObject, 
	///if one at the cursor's location.
	///</summary>
	protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
	{
	    //determine GraphicObject at cursor's location, raise MouseEnter if a GraphicObject is found
	    //but we don't have that GraphicObject selected already
	    base.OnMouseMove (e);
	    
	    //determine if there is a GraphicObject at the gs,goc,zoomed coordinate
	    PointF gocPT = gscTogoc(new Point(e.X, e.Y));
	    // The hit test uses graphic-object coordinates. The MouseMove forwarded below is converted
	    // to the same space.
	    GraphicObject over = DrawingObjects.FindObjectAtPoint(gocPT);
	    
	    //-two null objects are treated as the same GraphicObject, so don't waste time firing anything in this case
	    if (over != null) 
	    {
		//if we are over an object, and the object is differenct to the item we had the mouse over already
		//then fire MouseLeave for the one we had, change the current marker and fire MouseEnter for this one
		if (!object.ReferenceEquals(over, _ObjectWithMouseOver))
		{
		    if (_ObjectWithMouseOver != null)
		    {
			_ObjectWithMouseOver.OnMouseLeave(System.EventArgs.Empty);
		    }
		    _ObjectWithMouseOver = over;
		    _ObjectWithMouseOver.OnMouseEnter(System.EventArgs.Empty);
		}

		//convert to OBCoordinates before firing MouseMove
		MouseEventArgs ev = new MouseEventArgs(e.Button, e.Clicks, (int)gocPT.X, (int)gocPT.Y, e.Delta);
		over.OnMouseMove(ev);
	    }

	    //if there is no graphic object at this point, fire MouseLeave for the one we had but clear the marker anyway
	    else
	    {
		//a mousemove over no object
		if (_ObjectWithMouseOver != null)
		{
		    //a mouse leave over the previous object
		    _ObjectWithMouseOver.OnMouseLeave(System.EventArgs.Empty);
		    _ObjectWithMouseOver = null;
		}
	    }
	
	    
	    //did we drag?
	    if (!_Dragging)
		{
		    return;
		}

	    // There's this described behavior -- when we are showing an Image that's been placed on a 
	    // Surface, and the cursor leaves the visible bounds of the Image and enters a transparent area 
	    // where the image doesn't appear at all.  Here we stop the Dragging...

	    if (_SelectedObject != over)
		{
		    this._Dragging = false;

		    // Is this a photo that has a path to the filegraphic? and it can be dragged...
		    if (_SelectedObject is PhotoImageGraphic && ((PhotoImageGraphic)_SelectedObject).ImagePath.Length > 0 && ((PhotoImageGraphic)_SelectedObject).IsDragDropSource)
			{
			    // Since reloading the Image has reset the offset of the Image, we reset it so we
			    // can save it and have the correct setting..
			    if (_SelectedObject is LinkedImageGraphic)
				((LinkedImageGraphic)_SelectedObject).UnrotatedImageOffsetRectangle = _SavedImageOffset;

			    // Set data to what gets dropped on the other end...
			    DataObject d = new DataObject();
			    // The FileDrop payload holds the single image path, so Explorer and similar
			    // targets receive a file copy.
			    d.SetData(DataFormats.FileDrop, new string[] {((PhotoImageGraphic)this._SelectedObject).ImagePath}
				      );

			    ((PhotoImageGraphic)this._SelectedObject).IsDoingDragDrop = true;

			    // Start the drag/drop...
			    base.DoDragDrop(d, DragDropEffects.Copy);

			    ((PhotoImageGraphic)this._SelectedObject).IsDoingDragDrop = false;

			    this.Invalidate();

			    return;
			}

			return;
		}

	    if (this._SelectedObject != null && this._Dragging)
		{
		    //this.gscTogoc will round down values to integers; therefore
		    //there is a possibility that while measuring differences in 
		    //"jump" values, you could lose up to a pixel if you're zoomed in
		    //more than 100% and moving really really slow.
		    // NOTE -- Changed so that diffs work in GOC coords...
		    Point cur_GOC_PT = gscTogoc(new Point(e.X, e.Y));
		    // The delta is taken in graphic-object coordinates against the previous point, which
		    // is then advanced, so each move applies only its own step.
		    Point diff = new Point(cur_GOC_PT.X - (int)_MousePT.X, cur_GOC_PT.Y - (int)_MousePT.Y);
		    this._MousePT = cur_GOC_PT;


		    // Does the object represent an image??

		    if (this._SelectedObject is LinkedImageGraphic &&
			// If we can pan
			((LinkedImageGraphic)_SelectedObject).ImagePanningEnabled &&
			// And we are allowed to move (OB first drop)
			((LinkedImageGraphic)_SelectedObject).DontDrag == false
			) {

			    // Gotta have an AOI to move it around with
			    if (((LinkedImageGraphic)_SelectedObject).IsXAxisCropped) {
				((LinkedImageGraphic)_SelectedObject).ImageLeftDelta -= diff.X;
			    }

			    if (((LinkedImageGraphic)_SelectedObject).IsYAxisCropped) {
				((LinkedImageGraphic)_SelectedObject).ImageTopDelta -= diff.Y;
			    }
			
			}

		}

	}

	///<summary>
	///OnMouseUp, get location, pass onto graphic object
	///</summary>
	protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
	{
	    //pass event to graphicobject at coordinates
	    Point pt = gscTogoc(new Point(e.X, e.Y));
	    
	    // The release is forwarded to the object under the pointer, which may differ from the one
	    // that was pressed. Dragging always ends here.
	    GraphicObject o = DrawingObjects.FindObjectAtPoint((PointF)pt);
	    if (o != null)
		o.OnMouseUp(new System.Windows.Forms.MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y, e.Delta));

	    _Dragging = false;

	    base.OnMouseUp(e);
	}

	private void TransformEditBox()
	{
	    if (_SelectedTxtObj != null)
	    {
		Font f = ZoomFont(_SelectedTxtObj.FontInfo);
		_SelectedTxtObj.EditBox.Font = f;
				    
		RectangleF tbRect = ZoomRectangle(new RectangleF(_SelectedTxtObj.LocationInDeviceCoordinates, 
								 _SelectedTxtObj.SizeInDeviceCoordinates),
						  Zoom);

		_SelectedTxtObj.EditBox.Multiline = _SelectedTxtObj.Multiline;
		_SelectedTxtObj.EditBox.TextAlign = _SelectedTxtObj.ObjectAlignment;
		// Setting Size, then Bounds, then Width and Height again is order-sensitive; see the
		// word-wrap note below.
		_SelectedTxtObj.EditBox.Size = new System.Drawing.Size((int)tbRect.Width, (int)tbRect.Height);
		_SelectedTxtObj.EditBox.Bounds = new Rectangle((int)tbRect.X,
							       (int)tbRect.Y, 
							       (int)tbRect.Width,
							       (int)tbRect.Height);

		//setting the width after the object has been set seems to help fix word wrap problems
		_SelectedTxtObj.EditBox.Width = (int)tbRect.Width; 
		_SelectedTxtObj.EditBox.Height = (int)tbRect.Height; 
		// The current text becomes the previous value for the next TextEditOperation.
		_SelectedTxtObj.LastUndoableString = _SelectedTxtObj.Text;
	    }
	}

	///<summary>
	///OnDoubleClick, 
	///</summary>
	protected override void OnDoubleClick(System.EventArgs e)
	{
	    base.OnDoubleClick(e);
	}

	private void PutTextGraphicInEditMode()
	{
	    //if selected object is a txtobj, put it in edit mode
	    if (_SelectedObject != null && _SelectedObject is TextGraphics)
	    {
		_SelectedTxtObj = (TextGraphics)_SelectedObject;
		// AutoSize is turned off so the size from TransformEditBox is kept.
		_SelectedTxtObj.EditBox.AutoSize = false;
		_SelectedTxtObj.EditBox.Text = _SelectedTxtObj.Text;

		TransformEditBox();

		_SelectedTxtObj.OnEditModeChanged(new EditModeEventArgs(true));
		_SelectedTxtObj.IsEdited = true;
		_SelectedTxtObj.EditMode = true;
	    
		//enable text edit and bring into foreground
		_SelectedTxtObj.EditBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		// The edit box becomes a child of the surface. It is placed in zoomed client pixels, and
		// OnPaint keeps focus on it while _IsShowingEditBox is set.
		base.Controls.Add(_SelectedTxtObj.EditBox);
		_SelectedTxtObj.EditBox.Visible = true;
		_SelectedTxtObj.EditBox.Focus();

		_IsShowingEditBox = true;
		_SelectedTxtObj.EditBox.SelectAll();
		base.Invalidate();
	    }
	    
	}

	protected override void OnDragDrop(System.Windows.Forms.DragEventArgs e)
	{
	    // _DragTarget is the object found by the last OnDragOver.
	    this._DragTarget.OnDragDrop(e);
	    base.OnDragDrop (e);
	}
	
	//===================================
	// OnDragOver:
	//===================================
	protected override void OnDragOver(System.Windows.Forms.DragEventArgs e)
	{
	    // Where is the client doing the over request? and convert to doc coords...
	    Point p = Point.Empty;

	    // DragEventArgs gives screen coordinates, so they are converted to client and then to
	    // graphic-object space for the hit test only.
	    p = gscTogoc(PointToClient(new Point(e.X, e.Y)));

	    // Found something?
	    this._DragTarget = DrawingObjects.FindObjectAtPoint(p);
	    
	    if (this._DragTarget == null ) {
		// Drops are refused over empty page areas. The target object decides the effect, using the
		// unconverted event.
		e.Effect = DragDropEffects.None;
	    } else {
		// Don't pass convert doc coords...
		_DragTarget.OnDragOver(e);
	    }

	    base.OnDragOver (e);

        }

	/// <summary>
	/// Indicates if the design surface can delete PhotoImageGraphic objects.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
	 Browsable(false), 
	 Localizable(false)]
	public bool AllowDelete 
	    {
		get {return this._AllowDelete;}
		set {this._AllowDelete = value;}
	    }

	//=========================================================================================
	// protected override void OnKeyDown(KeyEventArgs e)
	//=========================================================================================
	protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
	    {

		base.OnKeyDown(e);

		// Delete pressed??
		if (e.KeyCode == Forms.Keys.Delete)
		    {
			// If the client wants it...
			if (this._AllowDelete)
			    {
				// Is a photo we can handle?
				if (this._SelectedObject != null && this._SelectedObject is PhotoImageGraphic)
				    {
					// This sucker...
					PhotoImageGraphic pig = this._SelectedObject as PhotoImageGraphic;

					// Photo exists and it can be removed...
					if (pig != null && pig.ImagePath.Length > 0 && pig.IsDropTarget)
					    {
						DragDropOperation o = 
						    pig.GetDragDropOperation(
									     pig,
									     // Old
									     pig.ImagePath,
									     // New
									     string.Empty,
									     // Rotaion

									     pig.ImageRotation,
									     // clear
									     (pig.DoAutoRotateOnDragDrop ? 
									      RotateType.RotateAuto
									      : 
									      RotateType.RotateNone),
										pig.IsDirty
										);

						o.Execute(false);
						this.UndoRedoManager.AddOperation(o);


						// We fire the event to the user when this happens...
						this.OnImageDeleted(System.EventArgs.Empty);

						this.Invalidate();
					    }
				    }

			    } else {
				// Is a photo we can handle?
				if (this._SelectedObject != null && 
				    this._SelectedObject is PhotoImageGraphic)
				{
				    KeyboardDeletionAttemptedEventArgs ev = new KeyboardDeletionAttemptedEventArgs();
				    ev.SelectedObject = (PhotoImageGraphic) _SelectedObject;
				    OnKeyboardDeletionAttempted(ev);
				}
			    }
		    }
	    }

	//=========================================================================================
	// protected override bool ProcessDialogKey(Keys keyData)
	//=========================================================================================
	protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
	    {
		// Arrow keys pan a selected image within its frame
		LinkedImageGraphic lig = this._SelectedObject as LinkedImageGraphic;
		// Arrow keys are taken whenever a linked image is selected, even on an uncropped axis
		// where nothing moves, so focus never leaves the control by arrow key. Each press moves by
		// 5 units. Up and Left lower the delta, the reverse of mouse panning, which subtracts the
		// drag distance.
		if (lig != null)
		    {
			switch (keyData)
			    {
			    case Forms.Keys.Up:
				if (lig.IsYAxisCropped)
				    lig.ImageTopDelta -= KEYBOARD_IMAGE_MOVEMENT_AMOUNT;
				return true;

			    case Forms.Keys.Down:
				if (lig.IsYAxisCropped)
				    lig.ImageTopDelta += KEYBOARD_IMAGE_MOVEMENT_AMOUNT;
				return true;

			    case Forms.Keys.Left:
				if (lig.IsXAxisCropped)
				    lig.ImageLeftDelta -= KEYBOARD_IMAGE_MOVEMENT_AMOUNT;
				return true;

			    case Forms.Keys.Right:
				if (lig.IsXAxisCropped)
				    lig.ImageLeftDelta += KEYBOARD_IMAGE_MOVEMENT_AMOUNT;
				return true;
			    }
		    }

		return base.ProcessDialogKey(keyData);
	    }

	//===================================================================
	// private void _DrawingObjects_GraphicObjectAdded(object sender, GraphicObjectCollectionEventArgs e)
	//===================================================================
	private void _DrawingObjects_GraphicObjectAdded(object sender, GraphicObjectCollectionEventArgs e)
	{
	    GraphicObject o = e.GraphicObject;
	    // Each added object is wired for redraw and modification events and given this surface as
	    // parent. The removal handler undoes exactly these steps.
	    o.RedrawNeeded += new EventHandler(this.GraphicObject_RedrawNeeded);			
	    o.Parent = this;
	    o.PreviewModified += new PreviewModifiedEventHandler(this.GraphicObject_PreviewModified);
	}
	//===================================================================
	// private void _DrawingObjects_GraphicObjectRemoved(object sender, GraphicObjectCollectionEventArgs e)
	//===================================================================
	private void _DrawingObjects_GraphicObjectRemoved(object sender, GraphicObjectCollectionEventArgs e)
	{
	    GraphicObject o = e.GraphicObject;
	    o.RedrawNeeded -= new EventHandler(this.GraphicObject_RedrawNeeded);			
	    o.Parent = null;
	    o.PreviewModified -= new PreviewModifiedEventHandler(this.GraphicObject_PreviewModified);
	}
	//===================================================================
	/// <summary>
	/// one of our graphicobjects needs to redraw, invalidate
	/// its own new/current/old rectangles
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	//===================================================================
	private delegate void RedrawNeededDelegate(Object sender, System.EventArgs e);

	private void GraphicObject_RedrawNeeded(Object sender, System.EventArgs e)
	{
	    //to prevent a thread crash, we need to check if we need to Invoke, to have
	    //our main thread do the redraw
	    if (!this.InvokeRequired)
	    {
		GraphicObject g = (GraphicObject)sender;
		RectangleF rectToInvalidate;
	    
		//set our current location into the rect to invalidate  
		rectToInvalidate = g.BoundsInDeviceCoordinates;

		//expand the size of the invalidate area to accommodate the possible size of
		//the border on this graphic object. this way the object will be completely
		//redrawn with its border without pieces being deleted
		rectToInvalidate.X -= g.GraphicBorderWidthInDeviceCoords * 4;
		rectToInvalidate.Y -= g.GraphicBorderWidthInDeviceCoords * 4;
		rectToInvalidate.Width += g.GraphicBorderWidthInDeviceCoords * 8;
		rectToInvalidate.Height += g.GraphicBorderWidthInDeviceCoords * 8;

		RectangleF tempRect = ZoomRectangle(rectToInvalidate, Zoom);

		Region r = new Region(tempRect);

		//tell the parent control to update the rect on this location
		this.Invalidate(r);
	    }
	    else
	    {
		RedrawNeededDelegate d = new 
		    RedrawNeededDelegate(this.GraphicObject_RedrawNeeded);

		this.BeginInvoke(d, new object[]{sender, e});
	    }
	}

	// Last object modified via dirty mechanism...
	public object LastObjectModified 
	    {
		get {return this._LastObjectModified;}
	    }

	//===================================================================
	/// <summary>
	/// a GraphicObject on our page is notifying that it has been changed
	/// </summary>
	/// <param name="sender">GraphicObject that is notifying us, null is acceptable, means only notify visually</param>
	/// <param name="e">includes whether form showing photoStorefront needs to be saved</param>
	//===================================================================
	private void GraphicObject_PreviewModified(Object sender, PreviewModifiedEventArgs e)
	    {
		// A null sender only updates the dirty state. It does not replace the last modified
		// object.
		if (sender != null)
		    _LastObjectModified = sender;

		// This scurries the PreviewModified event...
		this.IsDirty = e.IsModified;
	    }
    }

}
