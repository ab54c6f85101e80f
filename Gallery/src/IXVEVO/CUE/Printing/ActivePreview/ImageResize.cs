using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using IXVEVO.CUE.Utilities.UndoRedoUtilities;

namespace IXVEVO.CUE.Printing.ActivePreview
{
	/// <summary>
	/// Image zoom operation. This is designed as a separate operation to allow easier use by copies. 
	/// </summary>
	public class ImageZoomOperation:IXVEVO.CUE.Utilities.UndoRedoUtilities.Operation
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public ImageZoomOperation():base()
		{
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="target">Target for this operation.</param>
		public ImageZoomOperation(IUndoRedoTarget target):base(target)
		{
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="target">Target for this operation.</param>
		/// <param name="originalZoomFactor">Original zoom factor.</param>
		/// <param name="newZoomFactor">New zoom factor.</param>
		/// <param name="isDirty">isDirty flag on page.</param>
		public ImageZoomOperation(IUndoRedoTarget target, float originalZoomFactor, float newZoomFactor, bool isDirty):base(target)
		{
			// The dirty flag captured here is the page state before the zoom, restored verbatim on
			// undo so an undo back to a saved state leaves the page clean.
			_OriginalZoomFactor = originalZoomFactor;
			_NewZoomFactor = newZoomFactor;
			_OldIsDirty = isDirty;
		}
		/// <summary>
		/// Original zoom factor.
		/// </summary>
		public float OriginalZoomFactor
		{
			get
			{
				return _OriginalZoomFactor;
			}
			set
			{
				_OriginalZoomFactor = value;
			}
		}
		/// <summary>
		/// New zoom factor.
		/// </summary>
		public float NewZoomFactor
		{
			get
			{
				return _NewZoomFactor;
			}
			set
			{
				_NewZoomFactor = value;
			}
		}
				
		/// <summary>
		/// This operation's originalIsDirty property.
		/// </summary>
		public bool OriginalIsDirty
		{
			get
			{
				return _OldIsDirty;
			}
			set
			{
				_OldIsDirty = value;
			}
		}
		/// <summary>
		/// Execute this operation.
		/// </summary>
		/// <param name="redo">Indicates whether this execution is a redo operation.</param>
		public override void Execute(bool redo)
		{
			// A target that is not a LinkedImageGraphic makes Execute a silent no-op; no exception
			// is raised.
			LinkedImageGraphic graphic = Target as LinkedImageGraphic;
			if(graphic != null)
			{
				graphic.ImageZoomFactor = _NewZoomFactor;
				// The offset rectangle is reset after the zoom factor changes, so a drag position
				// taken at the old zoom is not reused at the new one.
				graphic.ResetImageOffsetRectangle();
				graphic.Refresh();
				// Button states are refreshed after the factor is applied, so zoom in and zoom out
				// enable or disable against the new value.
				graphic.SetImageZoomButtonStates();
				// Redo always marks the page dirty, whatever its state when the operation was
				// recorded.
				graphic.IsDirty = true;
			}
		}

		/// <summary>
		/// Unexecutes this operation.
		/// </summary>
		public override void UnExecute()
		{
			LinkedImageGraphic graphic = Target as LinkedImageGraphic;
			if(graphic != null)
			{
				graphic.ImageZoomFactor = _OriginalZoomFactor;
				graphic.ResetImageOffsetRectangle();
				graphic.Refresh();
				graphic.SetImageZoomButtonStates();
				// Undo restores the recorded dirty flag instead of clearing it, so a page already
				// dirty before the zoom stays dirty.
				graphic.IsDirty = OriginalIsDirty;
			}
		}

		private float _OriginalZoomFactor = 1.0f;
		private float _NewZoomFactor = 1.0f;
		/// <summary>
		/// Defaults to dirty, so an operation built without the full constructor leaves the page
		/// dirty on undo.
		/// </summary>
		private bool _OldIsDirty = true;
	}

	/// <summary>
	/// Image drag operation. Used to store if an image is undone or redone after having been drag-moved.
	/// </summary>
	public class ImageDragOperation:Operation
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public ImageDragOperation():base()
		{
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="target">Target for this operation.</param>
		public ImageDragOperation(IUndoRedoTarget target):base(target)
		{
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="target">Target for this operation.</param>
		/// <param name="originalImageOffset">Original image offset.</param>
		/// <param name="newImageOffset">New image offset.</param>
		/// <param name="isDirty">isDirty flag on page.</param>
		public ImageDragOperation(IUndoRedoTarget target, Rectangle originalImageOffset, Rectangle newImageOffset, bool isDirty):base(target)
		{
			_OriginalImageOffset = originalImageOffset;
			_NewImageOffset = newImageOffset;
			_OldIsDirty = isDirty;
		}
		/// <summary>
		/// Original image offset rectangle, in relation to _UnrotatedImageRectangle.</summary>
		public Rectangle OriginalImageOffset
		{
			get
			{
				return _OriginalImageOffset;
			}
			set
			{
				_OriginalImageOffset = value;
			}
		}
		/// <summary>
		/// New image offset rectangle, in relation to _UnrotatedImageRectangle.</summary> 
		public Rectangle NewImageOffset
		{
			get
			{
				return _NewImageOffset;
			}
			set
			{
				_NewImageOffset = value;
			}
		}
				
		/// <summary>
		/// This operation's originalIsDirty property.
		/// </summary>
		public bool OriginalIsDirty
		{
			get
			{
				return _OldIsDirty;
			}
			set
			{
				_OldIsDirty = value;
			}
		}
		/// <summary>
		/// Execute this operation.
		/// </summary>
		/// <param name="redo">Indicates whether this execution is a redo operation.</param>
		public override void Execute(bool redo)
		{
			LinkedImageGraphic graphic = Target as LinkedImageGraphic;
			if(graphic != null)
			{
				// The offset is stored unrotated, relative to the unrotated image rectangle, so
				// the same value stays valid under any later rotation.
				graphic.UnrotatedImageOffsetRectangle=_NewImageOffset;
				graphic.IsDirty = true;
				graphic.Refresh();
			}
		}

		/// <summary>
		/// Unexecutes this operation.
		/// </summary>
		public override void UnExecute()
		{
			LinkedImageGraphic graphic = Target as LinkedImageGraphic;
			if(graphic != null)
			{
				graphic.UnrotatedImageOffsetRectangle=_OriginalImageOffset;
				graphic.IsDirty = OriginalIsDirty;
				graphic.Refresh();
			}
		}
		private Rectangle _OriginalImageOffset = Rectangle.Empty;
		private Rectangle _NewImageOffset = Rectangle.Empty;
		private bool _OldIsDirty = true;
	}

	/// <summary>
	/// Image rotate operation. Used to store if an image is undone or redone after it has been rotated using
	/// the rotate button.
	/// </summary>
	public class ImageRotateOperation:Operation
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public ImageRotateOperation():base()
		{
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="target">Target for this operation.</param>
		public ImageRotateOperation(IUndoRedoTarget target):base(target)
		{
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="target">Target for this operation.</param>
		/// <param name="originalImageRotation">Original rotation applied.</param>
		/// <param name="newImageRotation">New rotation applied.</param>
		/// <param name="isDirty">isDirty flag for page.</param>
		public ImageRotateOperation(IUndoRedoTarget target, RotateType originalImageRotation, RotateType newImageRotation, bool isDirty):base(target)
		{
			_OriginalImageRotation = originalImageRotation;
			_NewImageRotation = newImageRotation;
			_OldIsDirty = isDirty;
		}
		/// <summary>
		/// Original rotation of image.</summary>
		public RotateType OriginalImageRotation
		{
			get
			{
				return _OriginalImageRotation;
			}
			set
			{
				_OriginalImageRotation = value;
			}
		}
		/// <summary>
		/// New rotation applied to image.</summary>
		public RotateType NewImageRotation
		{
			get
			{
				return _NewImageRotation;
			}
			set
			{
				_NewImageRotation = value;
			}
		}
				
		/// <summary>
		/// This operation's originalIsDirty property.
		/// </summary>
		public bool OriginalIsDirty
		{
			get
			{
				return _OldIsDirty;
			}
			set
			{
				_OldIsDirty = value;
			}
		}
		/// <summary>
		/// Execute this operation.
		/// </summary>
		/// <param name="redo">Indicates whether this execution is a redo operation.</param>
		public override void Execute(bool redo)
		{
			LinkedImageGraphic graphic = Target as LinkedImageGraphic;
			if(graphic != null)
			{
				// Rotation alone changes here; no explicit refresh follows, so any redraw depends
				// on the ImageRotation setter.
				graphic.ImageRotation = NewImageRotation;
				graphic.IsDirty = true;
			}	
		}

		/// <summary>
		/// Unexecutes this operation.
		/// </summary>
		public override void UnExecute()
		{
			LinkedImageGraphic graphic = Target as LinkedImageGraphic;
			if(graphic != null)
			{
				graphic.ImageRotation = OriginalImageRotation;
				graphic.IsDirty = OriginalIsDirty;
			}
		}
		/// <summary>
		/// RotateAuto is the default for both ends, so an operation built without rotations undoes
		/// and redoes to automatic rotation.
		/// </summary>
		private RotateType _OriginalImageRotation = RotateType.RotateAuto;
		private RotateType _NewImageRotation = RotateType.RotateAuto;
		private bool _OldIsDirty = true;
	}

	/// <summary>
	/// Drag drop image operation. Used to store if an image is undone or redone after it has been replaced by
	/// drag-and-drop.
	/// </summary>
	public class DragDropOperation:Operation
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public DragDropOperation():base()
		{
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="target">Target for this operation.</param>
		public DragDropOperation(IUndoRedoTarget target):base(target)
		{
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="target">Target for this operation.</param>
		/// <param name="originalImageRotation">Original rotation of image.</param>
		/// <param name="newImageRotation">New rotation of image.</param>
		/// <param name="originalImagePath">Original image path.</param>
		/// <param name="newImagePath">New image path.</param>
		/// <param name="isDirty">Flag indicating whether the page is dirty.</param>
		public DragDropOperation(IUndoRedoTarget target, string originalImagePath, string newImagePath, RotateType originalImageRotation, RotateType newImageRotation, bool isDirty):base(target)
		{
			_OriginalImagePath = originalImagePath;
			_NewImagePath = newImagePath;
			_OriginalImageRotation = originalImageRotation;
			_NewImageRotation = newImageRotation;
			_OldIsDirty = isDirty;
		}
		/// <summary>
		/// Original image path.</summary>
		public string OriginalImagePath
		{
			get
			{
				return _OriginalImagePath;
			}
			set
			{
				_OriginalImagePath = value;
			}
		}
		/// <summary>
		/// New image path.</summary>
		public string NewImagePath
		{
			get
			{
				return _NewImagePath;
			}
			set
			{
				_NewImagePath = value;
			}
		}
		/// <summary>
		/// Original image rotation.</summary>
		public RotateType OriginalImageRotation
		{
			get
			{
				return _OriginalImageRotation;
			}
			set
			{
				_OriginalImageRotation = value;
			}
		}
		/// <summary>
		/// New image rotation.</summary>
		public RotateType NewImageRotation
		{
			get
			{
				return _NewImageRotation;
			}
			set
			{
				_NewImageRotation = value;
			}
		}
				
		/// <summary>
		/// This operation's originalIsDirty property.
		/// </summary>
		public bool OriginalIsDirty
		{
			get
			{
				return _OldIsDirty;
			}
			set
			{
				_OldIsDirty = value;
			}
		}
		/// <summary>
		/// Execute this operation.
		/// </summary>
		/// <param name="redo">Indicates whether this execution is a redo operation.</param>
		public override void Execute(bool redo)
		{
			PhotoImageGraphic graphic = Target as PhotoImageGraphic;
			if(graphic != null)
			{
				// Path and rotation are applied in one call, so a replaced picture never shows
				// with the rotation of the previous one.
				graphic.SetImagePathRotation(NewImagePath, NewImageRotation);
				graphic.IsDirty = true;
			}	
		}

		/// <summary>
		/// Unexecutes this operation.
		/// </summary>
		public override void UnExecute()
		{
			PhotoImageGraphic graphic = Target as PhotoImageGraphic;
			if(graphic != null)
			{
				graphic.SetImagePathRotation(OriginalImagePath, OriginalImageRotation);
				graphic.IsDirty = OriginalIsDirty;
			}
		}
		/// <summary>
		/// Empty paths by default; an operation created with the parameterless constructor carries
		/// no image to restore.
		/// </summary>
		private string _OriginalImagePath = string.Empty;
		private string _NewImagePath = string.Empty;
		private RotateType _OriginalImageRotation = RotateType.RotateAuto;
		private RotateType _NewImageRotation = RotateType.RotateAuto;
		private bool _OldIsDirty = true;
	}
	/// <summary>
	/// Drag drop image operation. Used to store if an image is undone or redone after it has been replaced by
	/// drag-and-drop.
	/// </summary>
	public class LinkedImageDragDropOperation : DragDropOperation
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public LinkedImageDragDropOperation():base()
		{
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="target">Target for this operation.</param>
		public LinkedImageDragDropOperation(IUndoRedoTarget target):base(target)
		{
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="target">Target for this operation.</param>
		/// <param name="originalImageRotation">Original rotation of image.</param>
		/// <param name="newImageRotation">New rotation of image.</param>
		/// <param name="originalImagePath">Original image path.</param>
		/// <param name="newImagePath">New image path.</param>
		/// <param name="isDirty">Flag indicating whether the page is dirty.</param>
		public LinkedImageDragDropOperation(IUndoRedoTarget target, string originalImagePath, string newImagePath, RotateType originalImageRotation, RotateType newImageRotation, bool isDirty, Rectangle origUnrotatedCropRectangle, Rectangle newUnrotatedCropRectangle):base(target, originalImagePath, newImagePath, originalImageRotation, newImageRotation, isDirty)
		{
			_OriginalUnrotatedCropRectangle = origUnrotatedCropRectangle;
			_NewUnrotatedCropRectangle = newUnrotatedCropRectangle;
		}
		/// <summary>
		/// Unrotated crop rectangle after drag/drop replacement.
		/// </summary>
		public Rectangle NewUnrotatedCropRectangle
		{
			get
			{
				return _NewUnrotatedCropRectangle;
			}
			set
			{
				_NewUnrotatedCropRectangle = value;
			}
		}
		/// <summary>
		/// Unrotated crop rectangle replaced.
		/// </summary>
		public Rectangle OriginalUnrotatedCropRectangle
		{
			get
			{
				return _OriginalUnrotatedCropRectangle;
			}
			set
			{
				_OriginalUnrotatedCropRectangle = value;
			}
		}
		/// <summary>
		/// Execute this operation.
		/// </summary>
		/// <param name="redo">Indicates whether this execution is a redo operation.</param>
		public override void Execute(bool redo)
		{
			// The base call sets path and rotation first; the crop rectangle is applied afterwards
			// so it refers to the new image.
			base.Execute (redo);
			LinkedImageGraphic graphic = Target as LinkedImageGraphic;
			if(graphic != null)
			{
				graphic.UnrotatedImageOffsetRectangle=NewUnrotatedCropRectangle;
				graphic.IsDirty = true;
			}	
		}
		/// <summary>
		/// Unexecutes this operation.
		/// </summary>
		public override void UnExecute()
		{
			// Undo does not call the base; path, rotation and crop go back in one call, so the old
			// crop is never applied to the new image.
			LinkedImageGraphic graphic = Target as LinkedImageGraphic;
			if(graphic != null)
			{
				graphic.SetImagePathRotationCropRectangle(OriginalImagePath, OriginalImageRotation, OriginalUnrotatedCropRectangle);
				graphic.IsDirty = OriginalIsDirty;
			}
		}
		private Rectangle _OriginalUnrotatedCropRectangle;
		private Rectangle _NewUnrotatedCropRectangle;
	}

}
