/*
 * Event-argument classes for the active print preview. Each one carries a single value to event
 * handlers: a selected graphic, an image path, an edit-mode or modified flag, a mouse location, a
 * page index, a design surface, a graphic, or a low-quality flag. Some classes expose a setter and
 * can be filled in after construction. Others take their value only through the constructor and
 * are read-only afterwards.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace IXVEVO.CUE.Printing.ActivePreview
{
	/// <summary>
	/// This class has only a parameterless constructor, so SelectedObject stays null until a caller
	/// assigns it through the setter. It is typed as PhotoImageGraphic, which is narrower than the
	/// GraphicObject used by ObjectSelectionChangedEventArgs.
	/// </summary>
	public class KeyboardDeletionAttemptedEventArgs : EventArgs
	{
		#region Private Variables
		private PhotoImageGraphic _SelectedObject = null;
		#endregion

		#region Constructor
		/// <summary>
		/// Default constructor.
		/// </summary>
		public KeyboardDeletionAttemptedEventArgs()
		{
		}
		#endregion

		#region Properties
		public PhotoImageGraphic SelectedObject
		{
			get { return _SelectedObject; } 
			set { _SelectedObject = value; }
		}
		#endregion
	}

	/// <summary>
	/// Built with the parameterless constructor, SelectedObject is null until it is set. The
	/// GraphicObject constructor stores its argument as given, including null.
	/// </summary>
	public class ObjectSelectionChangedEventArgs : EventArgs
	{
		#region Private Variables
		private GraphicObject _SelectedObject = null;
		#endregion
		
		#region Constructor
		/// <summary>
		/// Default constructor.
		/// </summary>
		public ObjectSelectionChangedEventArgs()
		{
		}
		/// <summary>
		/// Reference variable constructor.
		/// </summary>
		public ObjectSelectionChangedEventArgs(GraphicObject obj)
		{
			_SelectedObject = obj;
		}
		#endregion

		#region Properties
		public GraphicObject SelectedObject
		{
			get { return _SelectedObject; } 
			set { _SelectedObject = value; }
		}
		#endregion
	}
	
	public class ImageChangedEventArgs : EventArgs
	{
		#region Private Variables
		/// <summary>
		/// Starts as String.Empty, so a default-built instance reports an empty path rather than
		/// null. The path constructor overwrites it with whatever is passed, including null.
		/// </summary>
		private string _ImagePath = String.Empty;
		#endregion

		#region Constructor
		/// <summary>
		/// Default constructor.
		/// </summary>
		public ImageChangedEventArgs()
		{
		}

		/// <summary>
		/// Reference variable constructor.
		/// </summary>
		public ImageChangedEventArgs(String path)
		{
			_ImagePath = path;
		}
		#endregion

		#region Properties
		public String ImagePath
		{
			get { return _ImagePath; } 
			set { _ImagePath = value; }
		}
		#endregion
	}

	/// <summary>
	/// Event arguments for the PrintView.EditMode event.
	/// </summary>
	public class EditModeEventArgs : EventArgs
	{
		#region Member Variables
		/// <summary>
		/// With the parameterless constructor this stays false until IsInEditMode is set.
		/// </summary>
		private bool _IsInEditMode;
		#endregion

		#region Constructors
		public EditModeEventArgs()
		{

		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public EditModeEventArgs(bool isInEditMode)
		{
			_IsInEditMode = isInEditMode;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the mode in which the PhotoPreview is.
		/// </summary>
		public bool IsInEditMode
		{
			get { return _IsInEditMode; }
			set { _IsInEditMode = value; }
		}
		#endregion
	}

	public class PreviewModifiedEventArgs : EventArgs
	{
		#region Member Variables
		/// <summary>
		/// Defaults to false when the parameterless constructor is used.
		/// </summary>
		private bool _IsModified;
		#endregion

		#region Constructors
		public PreviewModifiedEventArgs() 
		{
		}
	
		/// <summary>
		/// Constructor.
		/// </summary>
		public PreviewModifiedEventArgs(bool isModified)
		{
			_IsModified = isModified;
		}
		#endregion

		#region Properties
		public bool IsModified
		{
			get { return _IsModified; }
			set { _IsModified = value; }
		}
		#endregion
	}

	public class ClickEventArgs : EventArgs
	{
		#region Member Variables
		/// <summary>
		/// A default-built instance reports Point.Empty, which is (0,0), until MouseLocation is
		/// assigned.
		/// </summary>
		private Point _MouseLocation;
		#endregion

		#region Constructors
		public ClickEventArgs() 
		{
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		public ClickEventArgs(Point mouseLocation)
		{
			_MouseLocation = mouseLocation;
		}
		#endregion

		#region Properties
		public Point MouseLocation
		{
			get { return _MouseLocation; }
			set { _MouseLocation = value; }
		}
		#endregion
	}

	/// <summary>
	/// Event arguments for the PrintView.PageChanged event.
	/// </summary>
	public class PageChangedEventArgs : EventArgs
	{
		#region Member Variables
		/// <summary>
		/// Holds whatever index the caller passes, with no range check here. With the parameterless
		/// constructor it is 0.
		/// </summary>
		private int _ActivePage;
		#endregion

		#region Constructors
		public PageChangedEventArgs() 
		{
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageChangedEventArgs(int index)
		{
			_ActivePage = index;
		}
		#endregion

		#region Properties
		public int ActivePage
		{
			get { return _ActivePage; }
			set { _ActivePage = value; }
		}
		#endregion
	}

	/// <summary>
	/// Event arguments to the DesignSurface.DesignSurfaceAdded event.
	/// </summary>
	public class DesignSurfaceAddRemoveEventArgs : EventArgs
	{
		#region Variables
		private DesignSurface _DesignSurface = null;
		#endregion

		#region Constructors
		/// <summary>
		/// The only constructor requires the surface, and the property has no setter, so the value
		/// is fixed for the life of the instance.
		/// </summary>
		public DesignSurfaceAddRemoveEventArgs(DesignSurface designSurface)
		{
			_DesignSurface = designSurface;
		}
		#endregion

		#region Properties
		public DesignSurface DesignSurface
		{
			get {return _DesignSurface;}
		}
		#endregion
	}

	/// <summary>
	/// Event arguments to the GraphicObject.GraphicObjectRedraw event.
	/// </summary>
	public class GraphicObjectRedrawEventArgs : EventArgs
	{
		#region Variables
		private GraphicObject _GraphicObject = null;
		#endregion

		#region Constructors
		/// <summary>
		/// The graphic is fixed at construction because GraphicObject exposes only a getter.
		/// </summary>
		public GraphicObjectRedrawEventArgs(GraphicObject newGraphicObject)
		{
			_GraphicObject = newGraphicObject;
		}
		#endregion

		#region Properties
		public GraphicObject GraphicObject
		{
			get {return _GraphicObject;}
		}
		#endregion
	}

	/// <summary>
	/// Event arguments to the GraphicObjectCollection.GraphicObjectCollectionAdded event.
	/// </summary>
	public class GraphicObjectCollectionEventArgs : EventArgs
	{
		#region Variables
		private GraphicObject _GraphicObject = null;
		#endregion

		#region Constructors
		/// <summary>
		/// As with the redraw arguments, the graphic is set only here and is read-only afterwards.
		/// </summary>
		public GraphicObjectCollectionEventArgs(GraphicObject newGraphicObject)
		{
			_GraphicObject = newGraphicObject;
		}
		#endregion

		#region Properties
		public GraphicObject GraphicObject
		{
			get {return _GraphicObject;}
		}
		#endregion
	}

	public class LowQualityWarningEventArgs : EventArgs
	{
		#region Variables
		private bool _IsLowQuality = false;
		#endregion

		#region Constructors
		/// <summary>
		/// There is no parameterless constructor, so the raiser must decide the flag up front.
		/// IsLowQuality cannot be changed later.
		/// </summary>
		public LowQualityWarningEventArgs(bool isLowQuality)
		{
			_IsLowQuality = isLowQuality;
		}
		#endregion

		#region Properties
		public bool IsLowQuality
		{
			get {return _IsLowQuality;}
		}
		#endregion
	}
}
