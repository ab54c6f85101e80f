/*
 * Shows a set of pages (DesignSurface objects) one at a time inside a scrolling viewport, with a
 * toolbar above it holding zoom, page navigation and undo/redo controls. Every page is kept in
 * _DesignSurfaces, but only the active one is placed in _DesignSurfacePanel; activating a page
 * swaps it in, moves its event hooks, redraws, and raises PageChanged. The navigation control's
 * Total and CurrentIndex are kept in step with the collection as pages are added, removed or
 * activated. Zoom either comes from the zoom control, with a scrolling viewport, or is computed to
 * fit the viewport when AutoZoom is on. After every zoom or size change the panel is resized and
 * centred, and each page's PreviewModified event feeds IsDirty.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Diagnostics;
using System.Globalization;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Skinning.OneVoiceSkin;

namespace IXVEVO.CUE.Printing.ActivePreview
{
	/// <summary>
	/// The ActivePreviewControl is a preview paradigm for showing and editing a number 
	/// of WYSIWYG pages.
	/// Each "page" is represented by a DesignSurface in the ActivePreviewControl.
	/// </summary>
	public class ActivePreviewControl : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl, IXVEVO.CUE.Printing.ActivePreview.IActivePreviewControl
	{
		/// <summary>
		/// Signature used with BeginInvoke so that FixScrollPosition runs later from the message
		/// queue instead of inside the current event.
		/// </summary>
		private delegate void FixScrollDelegate(System.Windows.Forms.ScrollableControl sc, Point p);
		#region member variables
		/// <summary>
		/// Pixel margin around the page inside _DesignSurfacePanel. The panel is the zoomed page
		/// plus twice this value, the surface sits at this offset, and the fit-to-viewport zoom
		/// subtracts twice it from the viewport size.
		/// </summary>
		private const int DESIGN_SURFACE_VIEWPORT_BORDER = 9;
		//Control which houses the DesignSurface
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _ActivePreviewViewport;
		/// <summary>
		/// Holds only the active surface. It sits inside the scrolling viewport and is sized to the
		/// zoomed page plus the border.
		/// </summary>
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _DesignSurfacePanel;
		//embedded toolbars and controls
		private ToolbarControl _ToolBarControl;
		private ZoomControl _ZoomControl;		
		private FourButtonNavigationControl _NavigationControl;
		private UndoRedoControl _UndoRedoControl;
		private System.ComponentModel.Container components = null;
		//events
		public event PageChangedEventHandler PageChanged;
		public event PreviewModifiedEventHandler PreviewModified;

		#endregion #region member variables

		#region constructors and destructors

		/// <summary>
		/// InitializeComponent must run first, because the undo manager is built around
		/// _UndoRedoControl and the subscriptions below need the child controls. _DesignSurfaces
		/// already exists here because field initializers run before the constructor body.
		/// </summary>
		public ActivePreviewControl()
		{
			InitializeComponent();
			this.SetStyle(ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer | ControlStyles.UserPaint, true);
			this.UpdateStyles();
			_UndoRedoManager = IXVEVO.CUE.Utilities.UndoRedoUtilities.ManagerFactory.CreateInstance(_UndoRedoControl);
			_ActivePreviewViewport.Resize += new EventHandler(DesignSurfaceViewportPanel_Resize);
			_DesignSurfaces.DesignSurfaceAdded += new DesignSurfaceAddRemoveEventHandler(_DesignSurfaces_DesignSurfaceAdded);
			_DesignSurfaces.DesignSurfaceRemoved += new DesignSurfaceAddRemoveEventHandler(_DesignSurfaces_DesignSurfaceRemoved);
			// PageNavigationRequested forwards to the navigation control, so any navigation click
			// reactivates whatever index that control now shows.
			this.PageNavigationRequested += new IXVEVO.CUE.Utilities.Events.NavigationRequestedEventHandler(ActivePreviewControl_PageNavigationRequested);
			_ZoomControl.ZoomChanged += new IXVEVO.CUE.Utilities.Events.ZoomChangedEventHandler(_ZoomControl_ZoomChanged);
		}

		#endregion #region constructors and destructors

		protected override void OnHandleCreated(System.EventArgs e)
		{
			base.OnHandleCreated (e);
			// Skin colours are applied only at run time, once the window handle exists, and not in
			// the designer.
			if(!DesignMode)
				LoadOVColors();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Pages are unhooked and disposed before the designer components are released.
				RemoveAndDisposeAllDesignSurfaces();
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ActivePreviewControl));
			this._ActivePreviewViewport = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._DesignSurfacePanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._ToolBarControl = new IXVEVO.CUE.Windows.Controls.OneVoice.ToolbarControl();
			this._UndoRedoControl = new IXVEVO.CUE.Windows.Controls.OneVoice.UndoRedoControl();
			this._NavigationControl = new IXVEVO.CUE.Windows.Controls.OneVoice.FourButtonNavigationControl();
			this._ZoomControl = new IXVEVO.CUE.Windows.Controls.OneVoice.ZoomControl();
			this._ActivePreviewViewport.SuspendLayout();
			this._ToolBarControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// _ActivePreviewViewport
			// 
			this._ActivePreviewViewport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._ActivePreviewViewport.AutoScroll = true;
			this._ActivePreviewViewport.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._ActivePreviewViewport.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._ActivePreviewViewport.BackColor = System.Drawing.Color.DarkGray;
			this._ActivePreviewViewport.Controls.Add(this._DesignSurfacePanel);
			this._ActivePreviewViewport.Font = ((System.Drawing.Font)(resources.GetObject("_ActivePreviewViewport.Font")));
			this._ActivePreviewViewport.Location = ((System.Drawing.Point)(resources.GetObject("_ActivePreviewViewport.Location")));
			this._ActivePreviewViewport.Name = "_ActivePreviewViewport";
			this._ActivePreviewViewport.Size = ((System.Drawing.Size)(resources.GetObject("_ActivePreviewViewport.Size")));
			this._ActivePreviewViewport.TabIndex = 0;
			// 
			// _DesignSurfacePanel
			// 
			this._DesignSurfacePanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._DesignSurfacePanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._DesignSurfacePanel.BackColor = System.Drawing.Color.DarkGray;
			this._DesignSurfacePanel.Font = ((System.Drawing.Font)(resources.GetObject("_DesignSurfacePanel.Font")));
			this._DesignSurfacePanel.Location = ((System.Drawing.Point)(resources.GetObject("_DesignSurfacePanel.Location")));
			this._DesignSurfacePanel.Name = "_DesignSurfacePanel";
			this._DesignSurfacePanel.Size = ((System.Drawing.Size)(resources.GetObject("_DesignSurfacePanel.Size")));
			this._DesignSurfacePanel.TabIndex = 0;
			// 
			// _ToolBarControl
			// 
			this._ToolBarControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._ToolBarControl.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._ToolBarControl.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._ToolBarControl.BackColor = System.Drawing.SystemColors.Control;
			this._ToolBarControl.Controls.Add(this._UndoRedoControl);
			this._ToolBarControl.Controls.Add(this._NavigationControl);
			this._ToolBarControl.Controls.Add(this._ZoomControl);
			this._ToolBarControl.Font = ((System.Drawing.Font)(resources.GetObject("_ToolBarControl.Font")));
			this._ToolBarControl.Location = ((System.Drawing.Point)(resources.GetObject("_ToolBarControl.Location")));
			this._ToolBarControl.Name = "_ToolBarControl";
			this._ToolBarControl.Size = ((System.Drawing.Size)(resources.GetObject("_ToolBarControl.Size")));
			this._ToolBarControl.TabIndex = 1;
			// 
			// _UndoRedoControl
			// 
			this._UndoRedoControl.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._UndoRedoControl.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._UndoRedoControl.Font = ((System.Drawing.Font)(resources.GetObject("_UndoRedoControl.Font")));
			this._UndoRedoControl.Location = ((System.Drawing.Point)(resources.GetObject("_UndoRedoControl.Location")));
			this._UndoRedoControl.Name = "_UndoRedoControl";
			this._UndoRedoControl.Size = ((System.Drawing.Size)(resources.GetObject("_UndoRedoControl.Size")));
			this._UndoRedoControl.TabIndex = 2;
			// 
			// _NavigationControl
			// 
			this._NavigationControl.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._NavigationControl.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._NavigationControl.Font = ((System.Drawing.Font)(resources.GetObject("_NavigationControl.Font")));
			this._NavigationControl.Location = ((System.Drawing.Point)(resources.GetObject("_NavigationControl.Location")));
			this._NavigationControl.Name = "_NavigationControl";
			this._NavigationControl.Size = ((System.Drawing.Size)(resources.GetObject("_NavigationControl.Size")));
			this._NavigationControl.TabIndex = 1;
			// 
			// _ZoomControl
			// 
			this._ZoomControl.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._ZoomControl.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._ZoomControl.Font = ((System.Drawing.Font)(resources.GetObject("_ZoomControl.Font")));
			this._ZoomControl.Location = ((System.Drawing.Point)(resources.GetObject("_ZoomControl.Location")));
			this._ZoomControl.Name = "_ZoomControl";
			this._ZoomControl.Size = ((System.Drawing.Size)(resources.GetObject("_ZoomControl.Size")));
			this._ZoomControl.TabIndex = 0;
			// 
			// ActivePreviewControl
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this._ToolBarControl);
			this.Controls.Add(this._ActivePreviewViewport);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ActivePreviewControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this._ActivePreviewViewport.ResumeLayout(false);
			this._ToolBarControl.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion #region Windows Form Designer generated code

		#region event handlers
		private void _DesignSurface_Resize(object sender, EventArgs e)
		{
			using (new IXVEVO.CUE.Utilities.Diagnostics.DebugEnterExit(ActivePreview.ActivePreviewTracing.TraceSwitch, "_DesignSurface_Resize"))
			{
				ResizeDesignSurfacePanel();
			}
		}

		/// <summary>
		/// The zoom is refitted first (this matters in AutoZoom mode), so the centring below uses
		/// the panel's new size.
		/// </summary>
		private void DesignSurfaceViewportPanel_Resize(object sender, EventArgs e)
		{
			using (new IXVEVO.CUE.Utilities.Diagnostics.DebugEnterExit(ActivePreview.ActivePreviewTracing.TraceSwitch, "DesignSurfaceViewportPanel_Resize"))
			{
				ResizeDesignSurfaceBasedOnZoom();
				PositionDesignSurfacePanel();
			}
		}

		private void _DesignSurfaces_DesignSurfaceAdded(object sender, DesignSurfaceAddRemoveEventArgs e)
		{
			using (new IXVEVO.CUE.Utilities.Diagnostics.DebugEnterExit(ActivePreview.ActivePreviewTracing.TraceSwitch, "_DesignSurfaces_DesignSurfaceAdded"))
			{
				// The control listens for PreviewModified only on surfaces that are in the
				// collection; the removal handler below unhooks it again.
				e.DesignSurface.PreviewModified += new PreviewModifiedEventHandler(DesignSurface_PreviewModified);
			}
		}

		private void _DesignSurfaces_DesignSurfaceRemoved(object sender, DesignSurfaceAddRemoveEventArgs args)
		{
			using (new IXVEVO.CUE.Utilities.Diagnostics.DebugEnterExit(ActivePreview.ActivePreviewTracing.TraceSwitch, "_DesignSurfaces_DesignSurfaceAdded"))
			{
				args.DesignSurface.PreviewModified -= new PreviewModifiedEventHandler(DesignSurface_PreviewModified);
			}
		}

		private void _DesignSurface_Click(object sender, EventArgs e)
		{
			using (new IXVEVO.CUE.Utilities.Diagnostics.DebugEnterExit(ActivePreview.ActivePreviewTracing.TraceSwitch, "_DesignSurface_Click"))
			{
			}
		}

		private void _DesignSurface_DoubleClick(object sender, EventArgs e)
		{
			using (new IXVEVO.CUE.Utilities.Diagnostics.DebugEnterExit(ActivePreview.ActivePreviewTracing.TraceSwitch, "_DesignSurface_DoubleClick"))
			{
			}
		}


		/// <summary>
		/// The document stays dirty while any page is dirty. If the event reports clean, every page
		/// is checked in turn until one is dirty. For example, page 2 reporting clean while page 1
		/// is dirty still leaves IsDirty true.
		/// </summary>
		private void DesignSurface_PreviewModified(object sender, PreviewModifiedEventArgs e)
		{
			bool isModified = e.IsModified;
			for(int i = 0; !isModified && i < this.DesignSurfaces.Count; i++)
				isModified = this.DesignSurfaces[i].IsDirty;
			IsDirty = isModified;
		}

		private void _ActiveDesignSurface_Enter(object sender, System.EventArgs e)
		{
			// Records the viewport's scroll position at the moment focus enters the page and
			// queues its restoration, so any scrolling caused by the focus change is undone.
			PreserveScrollPosition(_ActivePreviewViewport.AutoScrollPosition);
		}


		#endregion #region event handlers

		#region member functions

		private void LoadOVColors()
		{
			// One skin colour is applied to the viewport, the page panel and the control itself.
			Color backColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Grey5");
			ActivePreviewViewportBackColor = backColor;
			DesignSurfacePanelBackColor = backColor;
			this.BackColor = backColor;
		}

		private void PreserveScrollPosition(Point autoScrollPosition)
		{
			FixScrollDelegate del = new FixScrollDelegate(FixScrollPosition);
			object[] objs = {this._ActivePreviewViewport, autoScrollPosition};
			// BeginInvoke posts the call, so it runs only after the current message has been fully
			// handled.
			this.BeginInvoke(del, objs);
		}

		private void FixScrollPosition(ScrollableControl control, Point autoScrollPosition)
		{
			// The AutoScrollPosition getter returns negative offsets, while the setter expects
			// positive ones. For example, a stored value of (-120,-40) is set back as (120,40).
			autoScrollPosition.X = Math.Abs(autoScrollPosition.X);
			autoScrollPosition.Y = Math.Abs(autoScrollPosition.Y);
			control.AutoScrollPosition = autoScrollPosition;
		}

		/// <summary>
		/// Sizes the panel to the zoomed page plus the border on both sides, then re-centres it.
		/// For example, a zoomed page of 816x1056 gives a panel of 834x1074. Nothing happens if no
		/// page is active.
		/// </summary>
		private void ResizeDesignSurfacePanel()
		{
			using (new IXVEVO.CUE.Utilities.Diagnostics.DebugEnterExit(ActivePreview.ActivePreviewTracing.TraceSwitch, "ResizeDesignSurfacePanel"))
			{
				if (_ActiveDesignSurface != null)
				{
					_DesignSurfacePanel.Height = (int)_ActiveDesignSurface.ZoomedPageSizeInDeviceCoordinates.Height+(2*DESIGN_SURFACE_VIEWPORT_BORDER);
					_DesignSurfacePanel.Width = (int)_ActiveDesignSurface.ZoomedPageSizeInDeviceCoordinates.Width+(2*DESIGN_SURFACE_VIEWPORT_BORDER);
					PositionDesignSurfacePanel();
				}
			}
		}

		private void PositionDesignSurfacePanel()
		{
			using (new IXVEVO.CUE.Utilities.Diagnostics.DebugEnterExit(ActivePreview.ActivePreviewTracing.TraceSwitch, "PositionDesignSurfacePanel"))
			{
				// The offset is half the spare space, clamped at 0 so that a panel larger than the
				// viewport starts at the left or top edge. For example, a 1000-wide viewport and
				// an 834-wide panel give xOffset 83. The scroll position is added because child
				// locations are measured from the scrolled origin.
				int xOffset = (_ActivePreviewViewport.Width - _DesignSurfacePanel.Width) / 2;
				int yOffset = (_ActivePreviewViewport.Height - _DesignSurfacePanel.Height) / 2;
				
				// In AutoZoom mode only the horizontal position is centred, and the vertical
				// position is left as it is.
				if (AutoZoom)
				{
					_DesignSurfacePanel.Location = 
						new Point((xOffset > 0 ? xOffset : 0) + _ActivePreviewViewport.AutoScrollPosition.X,
						_DesignSurfacePanel.Location.Y);
				}
				else
				{
					_DesignSurfacePanel.Location = 
						new Point((xOffset > 0 ? xOffset : 0) + _ActivePreviewViewport.AutoScrollPosition.X,
						(yOffset > 0 ? yOffset : 0) + _ActivePreviewViewport.AutoScrollPosition.Y );
				}
			}
		}

		/// <summary>
		/// These handlers are attached only to the active surface. Callers must remove them while
		/// _ActiveDesignSurface still refers to the old page, before the field is reassigned.
		/// </summary>
		private void AddDesignSurfaceEventHandlers()
		{
			using (new IXVEVO.CUE.Utilities.Diagnostics.DebugEnterExit(ActivePreview.ActivePreviewTracing.TraceSwitch, "AddDesignSurfaceEventHandlers"))
			{
				
				_ActiveDesignSurface.DoubleClick += new EventHandler(_DesignSurface_DoubleClick);
				_ActiveDesignSurface.Click += new EventHandler(_DesignSurface_Click);
				_ActiveDesignSurface.Resize += new EventHandler(_DesignSurface_Resize);
				_ActiveDesignSurface.Enter += new System.EventHandler(_ActiveDesignSurface_Enter);
			}
		}

		private void RemoveDesignSurfaceEventHandlers()
		{
			using (new IXVEVO.CUE.Utilities.Diagnostics.DebugEnterExit(ActivePreview.ActivePreviewTracing.TraceSwitch, "RemoveDesignSurfaceEventHandlers"))
			{
				_ActiveDesignSurface.DoubleClick -= new EventHandler(_DesignSurface_DoubleClick);
				_ActiveDesignSurface.Click -= new EventHandler(_DesignSurface_Click);
				_ActiveDesignSurface.Resize -= new EventHandler(_DesignSurface_Resize);
				_ActiveDesignSurface.Enter -= new EventHandler(_ActiveDesignSurface_Enter);
			}
		}

		private void ResizeActiveViewportBasedOnControls()
		{
			using (new IXVEVO.CUE.Utilities.Diagnostics.DebugEnterExit(ActivePreview.ActivePreviewTracing.TraceSwitch, "ResizeActiveViewportBasedOnControls"))
			{
				// The viewport starts below the toolbar when the toolbar is visible and takes the
				// remaining height.
				_ActivePreviewViewport.Top = (_ToolBarControl.Visible ? _ToolBarControl.Height : 0);
				_ActivePreviewViewport.Height = this.Height - (_ToolBarControl.Visible ? _ToolBarControl.Height : 0);
			}
		}

		private void ResizeDesignSurfaceBasedOnZoom()
		{
			using (new IXVEVO.CUE.Utilities.Diagnostics.DebugEnterExit(ActivePreview.ActivePreviewTracing.TraceSwitch, "ResizeDesignSurfaceBasedOnAutoZoom"))
			{
				// Fit mode sets the page zoom from the viewport size. Manual mode applies
				// _DesignSurfaceZoom and keeps the same content point under the centre of the
				// view.
				if (_AutoZoom)
				{
					//resize page to fit in viewport
					if (_ActiveDesignSurface != null)
					{
						// Uses the smaller of the width and height ratios between the available
						// space (viewport minus the border on both sides) and the unzoomed page.
						// For example, a viewport of 800x600 and a page of 816x1056 give
						// min(782/816, 582/1056), about 0.551, which becomes about 0.541 after the
						// next step.
						float zoom = Math.Min((Convert.ToSingle((_ActivePreviewViewport.Width - (2 * DESIGN_SURFACE_VIEWPORT_BORDER)), CultureInfo.InvariantCulture) / Convert.ToSingle(_ActiveDesignSurface.PageSizeInDeviceCoordinates.Width, CultureInfo.InvariantCulture)),
							Convert.ToSingle((_ActivePreviewViewport.Height - (2 * DESIGN_SURFACE_VIEWPORT_BORDER)), CultureInfo.InvariantCulture) / Convert.ToSingle(_ActiveDesignSurface.PageSizeInDeviceCoordinates.Height, CultureInfo.InvariantCulture));
						//bug in zoom calc
						//it can result in the window being slightly too small
						zoom = zoom - (float)0.01;

						_ActiveDesignSurface.Zoom = zoom;
						_ActiveDesignSurface.Invalidate();
						// Stored as well, so that switching back to manual mode keeps the fitted
						// zoom instead of jumping.
						_DesignSurfaceZoom = zoom;
					}
					// Scrollbars are turned off because the fitted page always fits.
					_ActivePreviewViewport.AutoScroll = false;
				}
				else
				{
					if(_ActiveDesignSurface != null)
					{
						// Work is done only when the requested zoom differs from the page's zoom,
						// so calling Redraw repeatedly does not move the scroll position.
						if (_ActiveDesignSurface.Zoom != _DesignSurfaceZoom)
						{
							// The ratio is new zoom over old zoom. The visible centre, in page
							// pixels, is scaled by it and then scrolled back to the middle of the
							// viewport. For example, with old zoom 1, new zoom 2, an 800-wide
							// viewport and scroll X of 100, the centre is 500, which scales to
							// 1000, giving a scroll X of 600.
							float zoomratio = Convert.ToSingle(_DesignSurfaceZoom, CultureInfo.InvariantCulture) / Convert.ToSingle(_ActiveDesignSurface.Zoom, CultureInfo.InvariantCulture);
							Point autoScrollPosition = _ActivePreviewViewport.AutoScrollPosition;
							Point center = new Point(Math.Min(_ActivePreviewViewport.Width / 2,_ActiveDesignSurface.Width / 2) + Math.Abs(autoScrollPosition.X),
								Math.Min(_ActivePreviewViewport.Height / 2,_ActiveDesignSurface.Height / 2) + Math.Abs(autoScrollPosition.Y));

							_ActiveDesignSurface.Zoom = _DesignSurfaceZoom;
							_ActiveDesignSurface.Refresh();

							PointF zoomedCenter = new PointF(center.X * zoomratio, center.Y * zoomratio);

							PointF scrollPosition = new PointF((float)Math.Max(zoomedCenter.X - (_ActivePreviewViewport.Width / 2), 0),
								(float)Math.Max(zoomedCenter.Y - (_ActivePreviewViewport.Height / 2), 0));
							// The scroll restore is queued only once the page has a window handle.
							if(_ActiveDesignSurface.IsHandleCreated)
								PreserveScrollPosition(Point.Round(scrollPosition));
						}
						_ActivePreviewViewport.AutoScroll = true;
					}
				}
			}
		}

		private void _PageNavigationControl_ButtonClick(object sender, EventArgs e)
		{
			ActivateDesignSurface(_NavigationControl.CurrentIndex);
		}

		#endregion #region member functions

		#region public interface
		/// <summary>
		/// Redraws the active design surface
		/// </summary>
		public void Redraw()
		{
			// The zoom is applied first, so the panel is sized from the new zoomed page
			// dimensions.
			ResizeDesignSurfaceBasedOnZoom();
			ResizeDesignSurfacePanel();
			if (_ActiveDesignSurface != null)
				_ActiveDesignSurface.Refresh();
		}

		/// <summary>
		/// Add a DesignSurface to the collection in
		/// the ActivePreviewControl
		/// </summary>
		/// <param name="designSurface"></param>
		public void AddDesignSurface(DesignSurface designSurface)
		{
			// Sets the page's back-reference to this control and appends the page without
			// activating it. Only the navigator's Total changes.
			designSurface.ActivePreviewControl = this;
			_DesignSurfaces.Add( designSurface );
			_NavigationControl.Total = _DesignSurfaces.Count;
		}

		/// <summary>
		/// Adds a design surface at the specified index
		/// </summary>
		/// <param name="designSurface"></param>
		/// <param name="index"></param>
		public void AddDesignSurfaceAtIndex(DesignSurface designSurface, int index)
		{
			designSurface.ActivePreviewControl = this;
			_DesignSurfaces.Insert(index, designSurface);
			_NavigationControl.Total = _DesignSurfaces.Count;
		}

		/// <summary>
		/// Adds a DesignSurface to the collection in the
		/// ActivePreviewControl and makes it active.
		/// </summary>
		/// <param name="designSurface"></param>
		public void AddActivateDesignSurface(DesignSurface designSurface)
		{
			AddDesignSurface(designSurface);
			// The index is looked up after the add, so the newly appended page is the one
			// activated.
			ActivateDesignSurface(_DesignSurfaces.IndexOf(designSurface));
		}

		/// <summary>
		/// Removes the active design surface from the 
		/// collection of DesignSurfaces
		/// </summary>
		public void RemoveActiveDesignSurface()
		{
			int index = _DesignSurfaces.IndexOf(_ActiveDesignSurface);
			RemoveDesignSurfaceAtIndex( index );
		}

		/// <summary>
		/// Removes and disposes all DesignSurfaces
		/// </summary>
		public void RemoveAllDesignSurfaces()
		{
			// Removes index 0 as many times as there were pages at the start, because the
			// collection shrinks with each removal. Layout is suspended, so each removal's
			// relayout is deferred until the end.
			this.SuspendLayout();
			int initialcount = _DesignSurfaces.Count;
			for( int i = 0; i < initialcount; i++ )
			{
				RemoveDesignSurfaceAtIndex(0);
			}
			this.ResumeLayout(true);
		}

		/// <summary>
		/// Removes and disposes the DesignSurface at the specifed index
		/// </summary>
		/// <param name="index"></param>
		public void RemoveDesignSurfaceAtIndex(int index)
		{
			if (index < 0 || index >= _DesignSurfaces.Count)
			{
				string message = "Cannot remove index: " + index.ToString(CultureInfo.InvariantCulture) + " because it is out of range.  _DesignSurfaces count = " + _DesignSurfaces.Count.ToString(CultureInfo.InvariantCulture);
				throw (new ArgumentOutOfRangeException("index", index, message));
			}
			DesignSurface ds = _DesignSurfaces[index];
			if (ds != null)
			{
				// Only the active page is ever in the panel, so this branch removes the active
				// page. It deactivates the page, unhooks its handlers (while _ActiveDesignSurface
				// still refers to it), removes it from the panel and the collection, and then
				// disposes it.
				if(this._DesignSurfacePanel.Controls.Contains(ds))
				{
					ds.PrepareForDeactivation();
					RemoveDesignSurfaceEventHandlers();
					this._DesignSurfacePanel.Controls.Remove(ds);
					_DesignSurfaces.Remove(index);
					ds.Dispose();
					_NavigationControl.Total = _DesignSurfaces.Count;

					int count = _DesignSurfaces.Count;
					if (count > 0)
					{
						// The next page slides into the removed slot and becomes active, or the
						// new last page does if the last one was removed. For example, removing
						// active index 2 of 3 pages activates index 1.
						if (index < count)
						{
							ActivateDesignSurface(index);
						}
						else
						{
							ActivateDesignSurface(count - 1);
						}
					}
					else
					{
						_ActiveDesignSurface = null;
					}
				}
				else
				{
					// Removing a page at or before the navigator's index shifts the active page
					// down by one, so CurrentIndex follows it. For example, with the active page
					// at 3, removing page 1 leaves it at 2.
					if(index <= _NavigationControl.CurrentIndex )
					{
						_DesignSurfaces.Remove( index );
						_NavigationControl.Total = _DesignSurfaces.Count;
						_NavigationControl.CurrentIndex--;
					}
					else
					{
						_DesignSurfaces.Remove( index );
						_NavigationControl.Total = _DesignSurfaces.Count;
					}
				}
			}
			else
			{
				// Null entries are rejected with ArgumentNullException.
				throw (new ArgumentNullException("_DesignSurfaces[index]", "DesignSurface at index should not be null"));
			}
			
		}

		/// <summary>
		/// Activates a design surface at the specifed index
		/// </summary>
		/// <param name="index"></param>
		public void ActivateDesignSurface(int index)
		{
			using (new IXVEVO.CUE.Utilities.Diagnostics.DebugEnterExit(ActivePreview.ActivePreviewTracing.TraceSwitch, "ActivateDesignSurface"))
			{
				DesignSurface ds = _DesignSurfaces[index];

				if (_ActiveDesignSurface != ds)
				{
					// The old page is deactivated, unhooked and taken out of the panel before the
					// new page replaces it.
					if (_ActiveDesignSurface != null)
					{
						_ActiveDesignSurface.PrepareForDeactivation();
						RemoveDesignSurfaceEventHandlers();
						if(this._DesignSurfacePanel.Controls.Contains(_ActiveDesignSurface))
						{
							this._DesignSurfacePanel.Controls.Remove(_ActiveDesignSurface);
						}
					}

					_ActiveDesignSurface = ds;
					AddDesignSurfaceEventHandlers();

					// Scrolling resets to the origin, and the new page is placed at the border
					// offset inside the panel.
					_ActivePreviewViewport.AutoScrollPosition = new Point(0,0);
					_ActiveDesignSurface.Location = new Point(DESIGN_SURFACE_VIEWPORT_BORDER,DESIGN_SURFACE_VIEWPORT_BORDER);
					_ActiveDesignSurface.Anchor = AnchorStyles.Left | AnchorStyles.Top;

					_ActiveDesignSurface.Visible = true;
					this._DesignSurfacePanel.Controls.Add(_ActiveDesignSurface);

					Redraw();
					_NavigationControl.CurrentIndex = index;
					// The undo stack is cleared on every page switch, so undo and redo act only on
					// changes made since the current page was activated.
					this._UndoRedoManager.ClearStack();
					OnPageChanged(new PageChangedEventArgs(index));
				}
				else
				{
					// Activating the page that is already active only redraws it, so PageChanged
					// is not raised.
					Redraw();
				}
				// The zoom control shows the page's actual zoom, which may come from a fit
				// calculation.
				if (this.ZoomControlsVisible)
				{
					_ZoomControl.CurrentZoomFactor = _ActiveDesignSurface.Zoom;
				}
			}
		}

		/// <summary>
		/// Removes and disposes of all design surfaces.  Use before your
		/// application exits.
		/// Because it is not a &quot;normal&quot; practice in the CLR to require that
		/// objects be Dispose()'ed explictly, we provide a method which facilitates
		/// the process of disposing all the DesignSurfaces in your application.
		/// </summary>
		public void RemoveAndDisposeAllDesignSurfaces()
		{
			using (new IXVEVO.CUE.Utilities.Diagnostics.DebugEnterExit(ActivePreview.ActivePreviewTracing.TraceSwitch, "RemoveAndDisposeAllDesignSurfaces"))
			{
				// Unlike RemoveAllDesignSurfaces, no other page is activated along the way. The
				// active page is unhooked once, and then every page is disposed and the collection
				// is cleared.
				if (_ActiveDesignSurface != null)
				{
					RemoveDesignSurfaceEventHandlers();
					_ActiveDesignSurface.PrepareForDeactivation();
					if(this._DesignSurfacePanel.Controls.Contains(_ActiveDesignSurface))
					{
						this._DesignSurfacePanel.Controls.Remove(_ActiveDesignSurface);
					}
				}
				if (_DesignSurfaces != null)
				{
					for (int i = 0; i < _DesignSurfaces.Count; i++)
					{
						DesignSurface ds = _DesignSurfaces[i];
						ds.Dispose();
					}
					_DesignSurfaces.Clear();
				}
				_NavigationControl.Total = _DesignSurfaces.Count;
				_ActiveDesignSurface = null;
			}
		}

		/// <summary>
		/// These read and write the navigator only; setting the value does not activate a page.
		/// </summary>
		public int NavigationCurrent 
		{
			get 
			{
				return _NavigationControl.CurrentIndex;
			}
			set
			{
				_NavigationControl.CurrentIndex = value;
			}
		}

		public int NavigationTotal
		{
			get
			{
				return _NavigationControl.Total;
			}
			set
			{
				_NavigationControl.Total = value;
			}
		}
		/// <summary>
		/// Undo/Redo Stack Manager
		/// </summary>
		public IXVEVO.CUE.Utilities.UndoRedoUtilities.Manager UndoRedoManager
		{
			get
			{
				return this._UndoRedoManager;				
			}
			set
			{
				_UndoRedoManager = value;
			}
		}

		/// <summary>
		/// A collection of DesignSurfaces.  Each DesignSurface represents one page of content.
		/// When working with Preview, refer to these as &quot;pages&quot; not &quot;design surfaces&quot;.
		/// </summary>
		public DesignSurfaceCollection DesignSurfaces
		{
			get
			{
				return _DesignSurfaces;
			}
		}

		/// <summary>
		/// Used to set the Zoom property on the DesignSurface currently being displayed
		/// </summary>
		public float DesignSurfaceZoom
		{
			get
			{
				return _DesignSurfaceZoom;
			}
			set
			{
				// The value is mirrored to the zoom control but not applied to the page until the
				// next zoom pass, for example Redraw or ActivateDesignSurface.
				_DesignSurfaceZoom = value;
				if( this._ZoomControl != null)
					this._ZoomControl.CurrentZoomFactor = value;
			}
		}

		/// <summary>
		/// Gets or Sets whether the ActivePreview will automatically, or programmatically zoom to fit.
		/// if true, then zoom is controlled programatically by setting the DesignSurface.Zoom property
		/// if false, zoom is controlled by the zoom control
		/// </summary>
		public bool AutoZoom
		{
			get
			{
				return _AutoZoom;
			}
			set
			{
				// Scrollbars are on only in manual mode, and the zoom is recomputed at once for
				// the new mode.
				_AutoZoom = value;
				_ActivePreviewViewport.AutoScroll = !value;
				ResizeDesignSurfaceBasedOnZoom();
			}
		}

		/// <summary>
		/// Returns whether or not the active document is dirty
		/// </summary>
		public bool IsDirty
		{
			get
			{
				// The getter recomputes the flag from every page on each read instead of trusting
				// the cached field.
				this._IsDirty = false;
				for(int i = 0; i < this.DesignSurfaces.Count; i++)
				{
					if(this.DesignSurfaces[i].IsDirty)
					{
						this._IsDirty = true;
						break;
					}
				}
				return this._IsDirty;
			}
			set
			{
				// PreviewModified is raised only when the value changes. Setting false also clears
				// every page's own flag.
				if(this._IsDirty != value)
				{
					this._IsDirty = value;
					OnPreviewModified(new PreviewModifiedEventArgs(_IsDirty));
				}
				if(!this._IsDirty)
				{
					//we need to clear the dirty flag on all design surfaces
					for(int i = 0; i < this.DesignSurfaces.Count; i++)
						this.DesignSurfaces[i].ResetDirtyFlag();
				}
			}
		}
		/// <summary>
		/// Clears every page's flag and the cached flag without raising PreviewModified.
		/// </summary>
		public void ResetDirtyFlag()
		{
			for(int i = 0; i < this.DesignSurfaces.Count; i++)
				this.DesignSurfaces[i].ResetDirtyFlag();
			this._IsDirty = false;
		}

		/// <summary>
		/// Gets or sets whether the Toolbar is visible
		/// </summary>
		public bool ToolBarVisible
		{
			get
			{
				return _ToolBarControl.Visible;
			}
			set
			{
				// The viewport is moved and resized to fill the space the toolbar gains or gives
				// up.
				_ToolBarControl.Visible = value;
				ResizeActiveViewportBasedOnControls();
			}
		}

		/// <summary>
		/// Gets or sets whether the ZoomControl is visible
		/// </summary>
		public bool ZoomControlsVisible
		{
			get
			{
				return _ZoomControl.Visible;
			}
			set
			{
				_ZoomControl.Visible = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the navigation controls are visible.
		/// </summary>
		public bool PageNavigationControlsVisible
		{ 
			get
			{
				return _NavigationControl.Visible;
			}
			set
			{
				_NavigationControl.Visible = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the Undo, redo controls are visible.
		/// </summary>
		public bool UndoRedoControlsVisible
		{
			get
			{
				return this._UndoRedoControl.Visible;
			}
			set
			{
				this._UndoRedoControl.Visible = value;
			}
		}

		/// <summary>
		/// Gets or sets the viewport BackColor.
		/// </summary>
		public Color ActivePreviewViewportBackColor
		{
			get
			{
				return this._ActivePreviewViewport.BackColor;
			}
			set
			{
				this._ActivePreviewViewport.BackColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the MainPanel BackColor.  The MainPanel is the "page" background.
		/// </summary>
		public Color DesignSurfacePanelBackColor
		{
			get
			{
				return _DesignSurfacePanel.BackColor;
			}
			set
			{
				_DesignSurfacePanel.BackColor = value;
			}
		}

		/// <summary>
		/// Gets the background color for the page navigator section
		/// </summary>
		public Color PageNavigationControlBackColor
		{
			get
			{
				return this._NavigationControl.BackColor;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets the background color for the Undo/Redo control section.
		/// </summary>
		public Color UndoRedoControlBackColor
		{
			get
			{
				return this._UndoRedoControl.BackColor;
			}
			set
			{
			}
		}

		/// <summary>
		/// The currently active &quot;page&quot; or DesignSurface.  Only valid to access if 
		/// DesignSurfaces count > 0.  If DesignSurfaces count is zero this property 
		/// will return a null reference.
		/// </summary>
		public DesignSurface ActiveDesignSurface
		{
			get
			{
				return _ActiveDesignSurface;
			}
		}

		/// <summary>
		/// A copy-free raise: the handler list is checked for null before it is invoked.
		/// </summary>
		protected virtual void OnPageChanged(PageChangedEventArgs e)
		{
			if (this.PageChanged != null)
				PageChanged(this, e);
		}

		protected virtual void OnPreviewModified(PreviewModifiedEventArgs e)
		{
			if (this.PreviewModified != null)
				PreviewModified(this, e);
		}

		#endregion  #region public interface


        #region glue code that was required for Microsoft to convert code to support multiple surface

        /// <summary>
        /// Signature for posting PostAutoZoom through BeginInvoke.
        /// </summary>
        private delegate void PostAutoZoomMethod(bool doAutoZoom);
		private DesignSurface _ActiveDesignSurface = null;
		private DesignSurfaceCollection  _DesignSurfaces = new DesignSurfaceCollection();
		private bool _AutoZoom = false;
		private float _DesignSurfaceZoom = 1.0f;
		private IXVEVO.CUE.Utilities.UndoRedoUtilities.Manager _UndoRedoManager = null;
		private bool _IsDirty = false;
		public event IXVEVO.CUE.Utilities.Events.NavigationRequestedEventHandler PageNavigationRequested
		{
			// Subscriptions go straight to the navigation control's NavigationRequested event
			// through its TwoButtonNavigationControl type.
			add {	((IXVEVO.CUE.Windows.Controls.OneVoice.TwoButtonNavigationControl) this._NavigationControl).NavigationRequested += value;	}
			remove {((IXVEVO.CUE.Windows.Controls.OneVoice.TwoButtonNavigationControl) this._NavigationControl).NavigationRequested -= value;	}
		}

		#region MS created code - Leave this!
		private void ActivePreviewControl_PageNavigationRequested(object sender, IXVEVO.CUE.Utilities.Events.NavigationRequestedEventArgs args)
		{
			ActivateDesignSurface(_NavigationControl.CurrentIndex);
		}

		#endregion

		private void _ZoomControl_ZoomChanged(object sender, IXVEVO.CUE.Utilities.Events.ZoomChangedEventArgs args)
		{
			
			float zoom = args.ZoomFactor;

			// A factor of -1 requests a one-time fit. AutoZoom is set true, which fits
			// immediately, and a call that turns AutoZoom off again is queued. Because the fitted
			// zoom was stored in _DesignSurfaceZoom, the page stays at that zoom in manual mode.
			if (zoom == -1.0f)
			{
				AutoZoom = true;
				bool doAutoZoom = false;
				// do this in the main thread
				PostAutoZoomMethod pam = new PostAutoZoomMethod(PostAutoZoom);
				object [] oobj = new object[]{doAutoZoom};
				this.BeginInvoke(pam, oobj);
				// The args carry the applied zoom back to the zoom control for display.
				args.ZoomFactor = _ActiveDesignSurface != null ? _ActiveDesignSurface.Zoom : _DesignSurfaceZoom;
			}
			else
			{
				if (AutoZoom)
				{
					AutoZoom = false;
				}
				// Manual requests leave fit mode and are clamped to the control's user limits. For
				// example, a maximum of 4.0 turns a request for 5.0 into 4.0, and the clamped
				// value is written back to the args.
				if (zoom > _ZoomControl.MaximumUserZoomFactor)
				{
					DesignSurfaceZoom = _ZoomControl.MaximumUserZoomFactor;
					args.ZoomFactor = _ZoomControl.MaximumUserZoomFactor;
				}
				else if (zoom < _ZoomControl.MinimumUserZoomFactor)
				{
					DesignSurfaceZoom = _ZoomControl.MinimumUserZoomFactor;
					args.ZoomFactor = _ZoomControl.MinimumUserZoomFactor;
				}
				else
				{
					DesignSurfaceZoom = zoom;
					args.ZoomFactor = zoom;
				}
			}
			// Applies the new zoom to the page and resizes and re-centres the panel.
			Redraw();
		}

		private void PostAutoZoom(bool doAutoZoom)
		{
			AutoZoom= doAutoZoom;
		}



		#endregion #glue code that was required for Microsoft to convert code to support multiple surface



	}

}
