using System.Windows.Forms;

namespace IXVEVO.CUE.Printing.ActivePreview
{
	/// <summary>
	/// Signature of object responsible for handling PreviewModified Events.
	/// </summary>
	public delegate void PreviewModifiedEventHandler(object sender, PreviewModifiedEventArgs e);
	/// <summary>
	/// Signature of an object responsible for handling OnClick events.
	/// </summary>
	public delegate void ClickEventHandler(object sender, ClickEventArgs e);

	/// <summary>
	/// Signature of event handler responsible for handling event Graphic objects redraw.
	/// </summary>
	public delegate void GraphicObjectRedrawEventHandler(object sender, GraphicObjectRedrawEventArgs args);

	/// <summary>
	/// Signature of an object responsible for Handling OnPageChanged.;
	/// </summary>
	public delegate void PageChangedEventHandler(object sender, PageChangedEventArgs e);

	/// <summary>
	/// Signature of event handler responsible for responding to changes to a
	/// GraphicObjectCollection.
	/// </summary>
	public delegate void GraphicObjectCollectionEventHandler(object sender, GraphicObjectCollectionEventArgs e);
	/// <summary>
	/// Signature of function responsible for handling ObjectSelectionChanged events.
	/// </summary>
	public delegate void ObjectSelectionChangedEventHandler(object sender, ObjectSelectionChangedEventArgs e);
	/// <summary>
	/// Signature of an object responsible for handling ImageChanged events.
	/// </summary>
	public delegate void ImageChangedEventHandler(object sender, ImageChangedEventArgs e);

    /// <summary>
    /// Signature of object responsible for handling LowQualityWarning Events.
    /// </summary>
    public delegate void LowQualityWarningEventHandler(object sender, LowQualityWarningEventArgs e);
    /// <summary>
    /// Handles an attempt to delete an item from the keyboard.
    /// </summary>
    public delegate void KeyboardDeletionAttemptedEventHandler(object sender, KeyboardDeletionAttemptedEventArgs e);

	/// <summary>
	/// Signature of object responsible for handling AddedToDesignSurface and
	/// RemovedFromDesignSurface events.
	/// </summary>
	public delegate void DesignSurfaceAddRemoveEventHandler(object sender, DesignSurfaceAddRemoveEventArgs args);
	}
