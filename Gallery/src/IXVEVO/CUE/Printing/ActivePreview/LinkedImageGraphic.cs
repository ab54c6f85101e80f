using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Threading;
using IXVEVO.CUE.Utilities.UndoRedoUtilities;
using IXVEVO.CUE.Utilities.Drawing;

namespace IXVEVO.CUE.Printing.ActivePreview
{
    /// <summary>
    /// A docuemnt object representing an image which may have an external link
    /// </summary>
    public partial class LinkedImageGraphic : PhotoImageGraphic
    {
        #region Public Events
        public event LowQualityWarningEventHandler LowQualityWarning;
        public delegate void LowQualityWarningEventHandler(object sender, LowQualityWarningEventArgs e);
        #endregion

        private const float ZOOM_INOUT_STEP = .05F;
        private const int PIXEL_ERROR_MARGIN = 10;
        private const Single MIN_PPI_WARNING = 100;
        private const Single LOWQUALITY_BORDER_WIDTH = 18F;

        #region Private Vars
        private static Bitmap _RotateLeftImage = null;
        private static Bitmap _RotateLeftImageF2 = null;
        private static Bitmap _RotateLeftImageF3 = null;
        private static Bitmap _RotateLeftImageF4 = null;
        private static Bitmap _RotateRightImage = null;
        private static Bitmap _RotateRightImageF2 = null;
        private static Bitmap _RotateRightImageF3 = null;
        private static Bitmap _RotateRightImageF4 = null;
        private static Bitmap _ZoomInImage = null;
        private static Bitmap _ZoomInImageF2 = null;
        private static Bitmap _ZoomInImageF3 = null;
        private static Bitmap _ZoomInImageF4 = null;
        private static Bitmap _ZoomOutImage = null;
        private static Bitmap _ZoomOutImageF2 = null;
        private static Bitmap _ZoomOutImageF3 = null;
        private static Bitmap _ZoomOutImageF4 = null;
        /// <summary>
        /// Size of the rotate left icon
        /// </summary>
        private static Size _RotateLeftSize = Size.Empty;
        /// <summary>
        /// Size of the rotate right icon
        /// </summary>
        private static Size _RotateRightSize = Size.Empty;
        /// <summary>
        /// Size of the zoom in icon
        /// </summary>
        private static Size _ZoomInSize = Size.Empty;
        /// <summary>
        /// Size of the zoom out icon
        /// </summary>
        private static Size _ZoomOutSize = Size.Empty;
        /// <summary>
        /// Offset in world units of the photo image (used for drawing within the photo control)
        /// </summary>
        public Point _ImageOffset = Point.Empty;
        /// <summary>
        /// true if the image offset rectangle is valid and we should use it for drawing
        /// </summary>
        private bool _UseSetImageOffsetRectangle = false;
        /// <summary>
        /// The ratios between the model object of the picture holder and the image itself
        /// </summary>
        private PointF _Ratios = PointF.Empty;
        /// <summary>
        /// true if the image can be panned with the mouse within the holder
        /// </summary>
        private bool _ImagePanningEnabled = true;
        /// <summary>
        /// The image rectangle, without any rotation corrections
        /// </summary>
        private Rectangle _UnrotatedCropRectangle = Rectangle.Empty;
        /// <summary>
        /// true if we should show mouse over button overlays while in the control
        /// </summary>
        private bool _EnableMouseOverButtons = true;
        /// <summary>
        /// Overlay button which rotates the object left/counter-clockwise
        /// </summary>
        private ImageButtonObject _RotateLeftButton = new ImageButtonObject();
        /// <summary>
        /// Overlay button which rotates the object right/clockwise
        /// </summary>
        private ImageButtonObject _RotateRightButton = new ImageButtonObject();
        /// <summary>
        /// Overlay button which increase the zoom factor for the image
        /// </summary>
        private ImageButtonObject _ZoomInButton = new ImageButtonObject();
        /// <summary>
        /// Overlay button which decreases the zoom factor for the image
        /// </summary>
        private ImageButtonObject _ZoomOutButton = new ImageButtonObject();
        /// <summary>
        /// The zoom factor for the image
        /// </summary>
        private float _ImageZoomFactor = 1.0f;
        /// <summary>
        /// The button which currently has the mouse on it
        /// </summary>
        private ImageButtonObject _ButtonWithMouseOver = null;
        /// <summary>
        /// Utility array of all the image buttons
        /// </summary>
        private ImageButtonObject[] _MouseOverButtons = null;
        /// <summary>
        /// Variable used to return the current viewable cropped image center, accounting for any changes from the original crop rectangle
        /// </summary>
        private Point _ViewableImageCenter = Point.Empty;
        /// <summary>
        /// The factor used to shrink the source image down to exactly fit the picture control
        /// </summary>
        private float _ScaleToFitFactor = 1.0f;
        /// <summary>
        /// The low quality flag
        /// </summary>
        private bool _IsLowQuality = false;
        /// <summary>
        /// The initial image cropping type to use when an image gets loaded
        /// </summary>
        private InitialImageCropOption _InitialCropOption = InitialImageCropOption.CropToFit;
        /// <summary>
        /// true if we should draw the low resolution warning overlay
        /// </summary>
        private bool _DoDrawLowQualityWarning = false;
        /// <summary>
        /// The crop rectangle when the mouse was pressed down
        /// </summary>
        private Rectangle _UnrotatedCropRectOnMouseDown = Rectangle.Empty;
        /// <summary>
        /// Set if should not drag
        /// </summary>
        private bool _DontDrag = false;
        /// <summary>
        /// true if the overlay buttons should be drawn
        /// </summary>
        private bool _DrawMouseOverButtons = false;
        /// <summary>
        /// Used to attract attention to the object
        /// </summary>
        private System.Windows.Forms.Timer _WiggleTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// True if buttons should be drawn during wiggle
        /// </summary>
        private bool _ForceDrawingMouseOverButtons = false;
        /// <summary>
        /// true if the button overlay was recently clicked, so we don't do any other overlay actions after this is true
        /// </summary>
        private bool _ButtonClicked = false;
        /// <summary>
        /// Counts ticks since timer was started
        /// </summary>
        private int _WiggleTimerCount = 0;
        /// <summary>
        /// Number of wiggle cycles to do
        /// </summary>
        private int _MaxFlashes = 0;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public LinkedImageGraphic()
            : base()
        {
            // The button images come from the static bitmaps loaded in the static constructor, so
            // every instance shares them; the four entries are the button's image states.
            _RotateLeftButton.ButtonImages = new Bitmap[] { _RotateLeftImage, _RotateLeftImageF2, _RotateLeftImageF3, _RotateLeftImageF4 };
            _RotateLeftButton.Click += new ClickEventHandler(_RotateLeftButton_Click);
            _RotateLeftButton.RedrawNeeded += new EventHandler(_ImageButton_RedrawNeeded);
            _RotateRightButton.ButtonImages = new Bitmap[] { _RotateRightImage, _RotateRightImageF2, _RotateRightImageF3, _RotateRightImageF4 };
            _RotateRightButton.Click += new ClickEventHandler(_RotateRightButton_Click);
            _RotateRightButton.RedrawNeeded += new EventHandler(_ImageButton_RedrawNeeded);
            _ZoomInButton.ButtonImages = new Bitmap[] { _ZoomInImage, _ZoomInImageF2, _ZoomInImageF3, _ZoomInImageF4 };
            _ZoomInButton.Click += new ClickEventHandler(_ZoomInButton_Click);
            _ZoomInButton.RedrawNeeded += new EventHandler(_ImageButton_RedrawNeeded);
            _ZoomOutButton.ButtonImages = new Bitmap[] { _ZoomOutImage, _ZoomOutImageF2, _ZoomOutImageF3, _ZoomOutImageF4 };
            _ZoomOutButton.Click += new ClickEventHandler(_ZoomOutButton_Click);
            _ZoomOutButton.RedrawNeeded += new EventHandler(_ImageButton_RedrawNeeded);
            // This array drives hit testing, hover tracking and disposal of all four overlay
            // buttons.
            _MouseOverButtons = new ImageButtonObject[] { _RotateLeftButton, _RotateRightButton, _ZoomInButton, _ZoomOutButton };

            // by default we draw a selection rectangle
            DoDrawSelectionRectangle = true;

            _WiggleTimer.Tick += new EventHandler(_WiggleTimer_Tick)
                ;
        }
        #endregion

        #region Static Constructor
        /// <summary>
        /// Static constructor
        /// </summary>
        static LinkedImageGraphic()
        {
            // first time loading the images?
            if (_RotateLeftImage == null)
            {
                _RotateLeftImage = null;
                _RotateLeftImageF2 = null;
                _RotateLeftImageF3 = null;
                _RotateLeftImageF4 = null;
                _RotateRightImage = null;
                _RotateRightImageF2 = null;
                _RotateRightImageF3 = null;
                _RotateRightImageF4 = null;
                _ZoomInImage = null;
                _ZoomInImageF2 = null;
                _ZoomInImageF3 = null;
                _ZoomInImageF4 = null;
                _ZoomOutImage = null;
                _ZoomOutImageF2 = null;
                _ZoomOutImageF3 = null;
                _ZoomOutImageF4 = null;

            }
            if (LinkedImageGraphic._RotateLeftSize == Size.Empty)
            {
                _RotateLeftSize = Size.Empty;
                _RotateRightSize = Size.Empty;
                _ZoomInSize = Size.Empty;
                _ZoomOutSize = Size.Empty;
            }
            // Images are loaded once per type from the graphics resource manager; the sizes are
            // read from the first image of each button and used to size the overlays.
            System.Resources.ResourceManager resManager = IXVEVO.CUE.Printing.ActivePreview.Resources.GraphicsResourceManager;
            _RotateLeftImage = (Bitmap)resManager.GetObject(Resources.RotateLeft);
            _RotateLeftImageF2 = (Bitmap)resManager.GetObject(Resources.RotateLeftF2);
            _RotateLeftImageF3 = (Bitmap)resManager.GetObject(Resources.RotateLeftF2);
            _RotateLeftImageF4 = (Bitmap)resManager.GetObject(Resources.RotateLeftF3);
            _RotateRightImage = (Bitmap)resManager.GetObject(Resources.RotateRight);
            _RotateRightImageF2 = (Bitmap)resManager.GetObject(Resources.RotateRightF2);
            _RotateRightImageF3 = (Bitmap)resManager.GetObject(Resources.RotateRightF2);
            _RotateRightImageF4 = (Bitmap)resManager.GetObject(Resources.RotateRightF3);
            _ZoomInImage = (Bitmap)resManager.GetObject(Resources.ZoomIn);
            _ZoomInImageF2 = (Bitmap)resManager.GetObject(Resources.ZoomInF2);
            _ZoomInImageF3 = (Bitmap)resManager.GetObject(Resources.ZoomInF2);
            _ZoomInImageF4 = (Bitmap)resManager.GetObject(Resources.ZoomInF3);
            _ZoomOutImage = (Bitmap)resManager.GetObject(Resources.ZoomOut);
            _ZoomOutImageF2 = (Bitmap)resManager.GetObject(Resources.ZoomOutF2);
            _ZoomOutImageF3 = (Bitmap)resManager.GetObject(Resources.ZoomOutF2);
            _ZoomOutImageF4 = (Bitmap)resManager.GetObject(Resources.ZoomOutF3);
            
            _RotateLeftSize = _RotateLeftImage.Size;
            _RotateRightSize = _RotateRightImage.Size;
            _ZoomInSize = _ZoomInImage.Size;
            _ZoomOutSize = _ZoomOutImage.Size;
        }
        #endregion

        #region Public Properties

        #region Cropping Related
        /// <summary>
        /// Test if the x axis has been cropped
        /// </summary>
        public bool IsXAxisCropped
        {
            get
            {
                if (Image == null)
                    return false;

                // For 90 and 270 the displayed horizontal axis is the image's unrotated height, so
                // the height difference is checked instead of the width.
                if (Rotations[CurrentRotation] == RotateType.Rotate90 || Rotations[CurrentRotation] == RotateType.Rotate270)
                {
                    int heightDiff = _UnrotatedCropRectangle.Height - UnrotatedFullSizeImageHeight;
                    // Differences of up to PIXEL_ERROR_MARGIN pixels (10) count as uncropped,
                    // absorbing round-off in crop calculations.
                    return Math.Abs(heightDiff) > PIXEL_ERROR_MARGIN;
                }
                else
                {
                    int widthDiff = _UnrotatedCropRectangle.Width - UnrotatedFullSizeImageWidth;
                    return Math.Abs(widthDiff) > PIXEL_ERROR_MARGIN;
                }
            }
        }
        /// <summary>
        /// Test if the Y axis has been cropped
        /// </summary>
        public bool IsYAxisCropped
        {
            get
            {
                if (Image == null)
                    return false;
                if (Rotations[CurrentRotation] == RotateType.Rotate90 || Rotations[CurrentRotation] == RotateType.Rotate270)
                {
                    // With a quarter turn the displayed vertical axis is the unrotated width.
                    int heightDiff = _UnrotatedCropRectangle.Width - UnrotatedFullSizeImageWidth;
                    return Math.Abs(heightDiff) > PIXEL_ERROR_MARGIN;
                }
                else
                {
                    int widthDiff = _UnrotatedCropRectangle.Height - UnrotatedFullSizeImageHeight;
                    return Math.Abs(widthDiff) > PIXEL_ERROR_MARGIN;
                }
            }
        }
        #endregion

        /// <summary>
        /// Offset in world units of the image top origin for drawing within the photo control
        /// </summary>
        public int ImageTopDelta
        {
            get { return _ImageOffset.Y; }
            set
            {
                _ImageOffset.Y = value;
                CalculateNewAbsoluteOffsetRectangle();
                OnRedrawNeeded(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Offset in world units of the image left origin for drawing within the photo control
        /// </summary>
        public int ImageLeftDelta
        {
            get { return _ImageOffset.X; }
            set
            {
                _ImageOffset.X = value;
                CalculateNewAbsoluteOffsetRectangle();
                OnRedrawNeeded(EventArgs.Empty);
            }
        }

        /// <summary>
        /// The rectangle containing the crop area
        /// </summary>
        public Rectangle UnrotatedImageOffsetRectangle
        {
            get { return _UnrotatedCropRectangle; }
            set { _UnrotatedCropRectangle = value; }
        }

        /// <summary>
        /// The untransformed image path
        /// </summary>
        public override string ImagePath
        {
            get { return base.ImagePath; }
            set 
            {
                // reset values
                _ImageZoomFactor = 1.0f;
                _UnrotatedCropRectangle = Rectangle.Empty;
                _UseSetImageOffsetRectangle = false;
                _ImageOffset = Point.Empty;
                _ViewableImageCenter = Point.Empty;

                // now call the base
                base.ImagePath = value; 
            }
        }

        /// <summary>
        /// true if the image can be panned with the mouse
        /// </summary>
        public bool ImagePanningEnabled
        {
            get { return _ImagePanningEnabled; }
            set { _ImagePanningEnabled = value; }
        }

        /// <summary>
        /// true if we should show mouse over buttons
        /// </summary>
        public bool EnableMouseOverButtons
        {
            get { return _EnableMouseOverButtons; }
            set { _EnableMouseOverButtons = value; }
        }

        /// <summary>
        /// true if the image has less than 100 PPI at the current size
        /// </summary>
        public bool IsLowQualityForPrinting
        {
            get { return _IsLowQuality; }
        }

        /// <summary>
        /// The initial image cropping type to use when an image gets loaded
        /// </summary>
        public InitialImageCropOption InitialImageCropOption
        {
            get { return _InitialCropOption; }
            set { _InitialCropOption = value; }
        }

        /// <summary>
        /// true if we should draw the low quality overlay
        /// </summary>
        public bool DoDrawLowQualityWarning
        {
            get { return _DoDrawLowQualityWarning; }
            set { _DoDrawLowQualityWarning = value; }
        }

        internal bool DontDrag
        {
            get { return _DontDrag; }
            set { _DontDrag = value; }
        }

        /// <summary>
        /// The zoom factor for the image
        /// </summary>
        internal float ImageZoomFactor
        {
            get { return _ImageZoomFactor; }
            set { _ImageZoomFactor = value; }
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                for (int i = 0; i < _MouseOverButtons.Length; i++)
                {
                    ImageButtonObject imageButton = _MouseOverButtons[i];
                    imageButton.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Setting the image rotation must also reset any crop
        /// </summary>
        public override RotateType ImageRotation
        {
            get
            {
                return base.ImageRotation;
            }
            set
            {
                // Crop and offsets are cleared after the base rotation is set, because an
                // unrotated crop no longer matches a rotated frame.
                base.ImageRotation = value;
                ResetImageOffsetRectangle();
                SetImageZoomButtonStates();
            }
        }

        #region Overridden Image Overrides
        /// <summary>
        /// Invoked when the size changes, used to reset the image offset
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // was the image cropping set to the entire size of the photo, then we must reset the image cropping when the size changes
            // to keep the entirety of the image in there.
            if (Image != null)
            {
                // A crop equal to the whole image means the entire photo was shown, so it is kept
                // and reapplied after the resize; any other crop would no longer match the new
                // aspect and is cleared.
                Rectangle fullSize = new Rectangle(0, 0, UnrotatedFullSizeImageWidth, UnrotatedFullSizeImageHeight);
                if (_UnrotatedCropRectangle == fullSize)
                {
                    _UseSetImageOffsetRectangle = true;
                }
                else
                {
                    ResetImageOffsetRectangle();
                }
            }
            else
            {
                ResetImageOffsetRectangle();
            }            

            base.OnSizeChanged(e);
        }

        protected override void OnNewImageLoaded(EventArgs e)
        {
            base.OnNewImageLoaded(e);

            // BestFit starts with the whole image as the crop, so nothing is cut away; an existing
            // crop, such as one set with the path, is left alone.
            if (_InitialCropOption == InitialImageCropOption.BestFit && _UnrotatedCropRectangle == Rectangle.Empty)
            {
                Rectangle imageOffsetRect = Rectangle.Empty;
                
                // set the image crop to the maximum possible (crop to fit)
                
                // if no rotation OR no rotation needed
                if (Rotations[CurrentRotation] == RotateType.RotateNone || Rotations[CurrentRotation] == RotateType.Rotate180)
                {
                    imageOffsetRect = new Rectangle(0, 0, UnrotatedFullSizeImageWidth, UnrotatedFullSizeImageHeight);
                }
                else if (Rotations[CurrentRotation] == RotateType.Rotate90 || Rotations[CurrentRotation] == RotateType.Rotate270)
                {
                    // The crop is kept unrotated, so the unrotated width and height are used as
                    // they are.
                    imageOffsetRect = new Rectangle(0, 0, UnrotatedFullSizeImageWidth, UnrotatedFullSizeImageHeight);
                }

                UnrotatedImageOffsetRectangle = imageOffsetRect;
            }
            SetImageZoomButtonStates();

            CheckForLowPPIAndResubsampleImageIfNeeded();
        }
        #endregion

        #region Undo/Redo Support
        /// <summary>
        /// Returns the drag drag operation
        /// </summary>
        /// <param name="target"></param>
        /// <param name="originalImagePath"></param>
        /// <param name="newImagePath"></param>
        /// <param name="originalImageRotation"></param>
        /// <param name="newImageRotation"></param>
        /// <param name="isDirty"></param>
        /// <returns></returns>
        protected internal override DragDropOperation GetDragDropOperation(IUndoRedoTarget target, string originalImagePath, string newImagePath, RotateType originalImageRotation,
            RotateType newImageRotation, bool isDirty)
        {
            return new LinkedImageDragDropOperation(target, originalImagePath, newImagePath, originalImageRotation, newImageRotation, isDirty, 
                UnrotatedImageOffsetRectangle, Rectangle.Empty);
        }

        /// <summary>
        /// Turn mouseover drawing on
        /// </summary>
        /// <param name="e"></param>
        protected internal override void OnDragDrop(DragEventArgs e)
        {
            // turn on the mouse over drawing
            _DrawMouseOverButtons = true;
            base.OnDragDrop(e);
        }
        #endregion

        #region Base Class Implementation - MouseEnter/Leave for button overlays, MouseOver/MouseDown for Drag/Drop
        /// <summary>
        /// Draw the buttons
        /// </summary>
        /// <param name="e"></param>
        protected internal override void OnMouseEnter(EventArgs e)
        {
            if (_EnableMouseOverButtons)
            {
                Image img = Image;
                if (img != null)
                {
                    _DrawMouseOverButtons = true;
                    OnRedrawNeeded(EventArgs.Empty);
                }
            }
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// Stop drawing the buttons
        /// </summary>
        /// <param name="e"></param>
        protected internal override void OnMouseLeave(EventArgs e)
        {
            // reset cursor
            Parent.Cursor = Cursors.Default;

            if (_EnableMouseOverButtons)
            {
                if (Image != null)
                {
                    _DrawMouseOverButtons = false;
                    OnRedrawNeeded(EventArgs.Empty);
                }
            }
            base.OnMouseLeave(e);
        }
        #endregion

        #region Button Handling Foo
        /// <summary>
        /// Rotate left the object
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _RotateLeftButton_Click(object sender, ClickEventArgs e)
        {
            // must have an image to work
            if (Image == null)
                return;

            // decrement rotation
            // N/A -> 90 -> 180 -> 270 -> N/A
            int currentRotation = CurrentRotation;
            --currentRotation;
            // check for roll under
            if (currentRotation < 0)
                currentRotation = Rotations.Length - 1;
            // The rotation is applied through an operation object that is executed and then
            // recorded, so undo restores the previous rotation and dirty flag.
            ImageRotateOperation operation = new ImageRotateOperation(this, ImageRotation, Rotations[currentRotation], IsDirty);
            operation.Execute(false);
            Parent.UndoRedoManager.AddOperation(operation);
        }

        /// <summary>
        /// Rotate right
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _RotateRightButton_Click(object sender, ClickEventArgs e)
        {
            // must have an image to work
            if (Image == null)
                return;

            // increment rotation
            // N/A -> 90 -> 180 -> 270 -> N/A
            int currentRotation = CurrentRotation;
            ++currentRotation;
            // use mod to rolloever (# rotation types -1) to zero
            currentRotation %= Rotations.Length;
            ImageRotateOperation operation = new ImageRotateOperation(this, ImageRotation, Rotations[currentRotation], IsDirty);
            operation.Execute(false);
            Parent.UndoRedoManager.AddOperation(operation);
        }

        /// <summary>
        /// Zoom in
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _ZoomInButton_Click(object sender, ClickEventArgs e)
        {
            // must have an image to work
            if (Image == null)
                return;

            // reset the image offsets
            float oldZoomFactor = _ImageZoomFactor;
            // A smaller factor shows a smaller part of the image, so zooming in lowers the factor
            // by 5% of itself. Example: 1.0 becomes 0.95, then 0.9025.
            _ImageZoomFactor -= ZOOM_INOUT_STEP * _ImageZoomFactor;
            // snap to 1.0 if it goes down past 1.0
            if (oldZoomFactor > 1.0f && _ImageZoomFactor < 1.0f)
            {
                _ImageZoomFactor = 1.0f;
            }

            ImageZoomOperation operation = new ImageZoomOperation(this,
                oldZoomFactor, _ImageZoomFactor, IsDirty);

            operation.Execute(false);
            Parent.UndoRedoManager.AddOperation(operation);
        }

        /// <summary>
        /// Zoom out
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _ZoomOutButton_Click(object sender, ClickEventArgs e)
        {
            // must have an image to work
            if (Image == null)
                return;

            float oldZoomFactor = _ImageZoomFactor;
            // Zooming out raises the factor by 5% of itself, capped at the fit-to-holder factor so
            // the image never leaves empty space inside the frame.
            _ImageZoomFactor += ZOOM_INOUT_STEP * _ImageZoomFactor;
            if (_ImageZoomFactor > _ScaleToFitFactor)
            {
                _ImageZoomFactor = _ScaleToFitFactor;
            }

            // snap to 1.0 if it goes up to 1.0
            if (oldZoomFactor < 1.0f && _ImageZoomFactor > 1.0f)
            {
                _ImageZoomFactor = 1.0f;
            }

            ImageZoomOperation operation = new ImageZoomOperation(this,
                oldZoomFactor, _ImageZoomFactor, IsDirty);

            operation.Execute(false);
            Parent.UndoRedoManager.AddOperation(operation);
        }

        void _ImageButton_RedrawNeeded(object sender, EventArgs e)
        {
            OnRedrawNeeded(EventArgs.Empty);
        }

        /// <summary>
        /// Enables or disables the zoom buttons depending on the current zoom factor
        /// </summary>
        internal void SetImageZoomButtonStates()
        {
            Image image = Image;

            // no image, nothing to zoom
            if (image == null)
            {
                _ZoomInButton.Enabled = false;
                _ZoomOutButton.Enabled = false;
                return;
            }

            // stop zooming in when the next step would go below the minimum factor
            _ZoomInButton.Enabled = !(_ImageZoomFactor - ZOOM_INOUT_STEP * _ImageZoomFactor <= 0.1f);

            // stop zooming out once the image is scaled to fit
            _ZoomOutButton.Enabled = !(_ImageZoomFactor >= _ScaleToFitFactor);
        }
        #endregion

        #region Low Resolution Detection and warnings
        /// <summary>
        /// Invoked when we need to check for low resolution and possibly replace the 
        /// picture with a lower resolution image
        /// </summary>
        internal void CheckForLowPPIAndResubsampleImageIfNeeded()
        {
            // is image null
            if (Image == null)
                return;

            // get hundreths of an inch size of image
            Rectangle inControlRect = Rectangle.Round(RectangleInDeviceCoordinates);
            Rectangle centeredRect = Rectangle.Empty;
            Rectangle containerRect = Rectangle.Empty;
            Single hundredInchPPIY = MIN_PPI_WARNING;
            Single hundredInchPPIX = MIN_PPI_WARNING;
            bool rotated = ImageRotation != RotateType.RotateNone
                && ImageRotation != RotateType.Rotate180;

            // if we're in auto rotate mode, find out how the image is going to be oriented to 
            // know what to base the ppi calculation on
            Rectangle fullSizeRect = new Rectangle(0, 0, UnrotatedFullSizeImageWidth, UnrotatedFullSizeImageHeight);
            RotateFlipType autoRotateFlag;
            if (ImageRotation == RotateType.RotateAuto)
            {
                autoRotateFlag = DrawingUtil.FindBestRotation(fullSizeRect, inControlRect);
                if (autoRotateFlag != RotateFlipType.RotateNoneFlipNone)
                    rotated = true;
            }

            // set up crop region size
            Rectangle cropRegionSize = new Rectangle(0, 0,
                rotated ? UnrotatedFullSizeImageHeight : UnrotatedFullSizeImageWidth,
                rotated ? UnrotatedFullSizeImageWidth : UnrotatedFullSizeImageHeight);

            // if no offset, full size of image, else use offset
            if (UnrotatedImageOffsetRectangle == Rectangle.Empty)
            {
                DrawingUtil.CenteredRectangleWithAspectRatio(cropRegionSize, inControlRect, out centeredRect, out containerRect, 1.0F);

                // remember hundredths on inch figures are based on the page size, so we must calculate a ratio to calculate the 
                // true ppi
                hundredInchPPIY = ((float)centeredRect.Width / SizeInHundredthsInch.Width) * (float)containerRect.Width / inControlRect.Width * MIN_PPI_WARNING;
                hundredInchPPIX = ((float)centeredRect.Height / SizeInHundredthsInch.Height) * (float)containerRect.Height / inControlRect.Height * MIN_PPI_WARNING;
            }
            else
            {
                Rectangle centeredUnrotatedCropRect = new Rectangle(0, 0, 
                    rotated ? UnrotatedImageOffsetRectangle.Height : UnrotatedImageOffsetRectangle.Width,
                    rotated ? UnrotatedImageOffsetRectangle.Width : UnrotatedImageOffsetRectangle.Height
                    );

                float pseudoFactor;
                DrawingUtil.ZoomFactorAndContainerCropFromCropRectangle(cropRegionSize, centeredUnrotatedCropRect, inControlRect, out containerRect, out pseudoFactor);

                // remember hundredths on inch figures are based on the page size, so we must calculate a ratio to calculate the 
                // true ppi
                hundredInchPPIY = (Convert.ToSingle(centeredUnrotatedCropRect.Width) / (SizeInHundredthsInch.Width * containerRect.Width / inControlRect.Width)) * MIN_PPI_WARNING;
                hundredInchPPIX = (Convert.ToSingle(centeredUnrotatedCropRect.Height) / (SizeInHundredthsInch.Height * containerRect.Height / inControlRect.Height)) * MIN_PPI_WARNING;
            }

            // what is low quality?
            bool lowQuality = hundredInchPPIY < MIN_PPI_WARNING || hundredInchPPIX < MIN_PPI_WARNING;
            
            // notify if different
            if (lowQuality != _IsLowQuality)
            {
                OnLowQualityWarning(new LowQualityWarningEventArgs(lowQuality));
                _IsLowQuality = lowQuality;
            }
            
            // base class implementation
            ParentResized(UnrotatedImageOffsetRectangle.Width, UnrotatedImageOffsetRectangle.Height);
        }

        /// <summary>
        /// Invoked when the parent changes it's zoom factor, this routine will rebuild the image based on the
        /// crop rectangle size
        /// </summary>
        protected internal override void ParentResized()
        {
            ParentResized(UnrotatedImageOffsetRectangle.Width,  UnrotatedImageOffsetRectangle.Height);
        }
        #endregion

        #region Image Resizing
        /// <summary>
        /// Retrieves the default rectangle for the cropping
        /// </summary>
        /// <param name="imageRectangle"></param>
        /// <param name="destRectangleInDeviceCoords"></param>
        /// <param name="containerCropRect"></param>
        /// <param name="subSamplingRatio"></param>
        /// <param name="rotation"></param>
        /// <returns></returns>
        private Rectangle CalculateDrawingOffsetRectangle(Rectangle imageRectangle, Rectangle destRectangleInDeviceCoords, out Rectangle containerCropRect, float subSamplingRatio,
            RotateType rotation)
        {
            // find image crop rectangle (values that must be cropped out)
            Rectangle imageCropRectangle = DrawingUtil.MatchAspectRatio(imageRectangle, destRectangleInDeviceCoords);

            // zoom factor must be updated when it needs to be made smaller
            _ScaleToFitFactor = DrawingUtil.GetFactorToEnclose(imageCropRectangle.Size, imageRectangle.Size);

            // recalc zoom buttons
            SetImageZoomButtonStates();

            // if zoom is less than 100%, then set back to 100%
            if (_ImageZoomFactor > _ScaleToFitFactor)
            {
                _ImageZoomFactor = _ScaleToFitFactor;
                _UnrotatedCropRectangle = Rectangle.Empty;
            }

            // no image dimensions specified, just calculate the default image offset (calculated for drawing)
            if (_UnrotatedCropRectangle == Rectangle.Empty)
            {
                Rectangle imageOffsetRect = Rectangle.Empty;

                CalculateDefaultUnrotatedCropRectangle(imageRectangle, destRectangleInDeviceCoords, out imageOffsetRect, out containerCropRect);
                return imageOffsetRect;
            }
            // calculate the absolute offset rectangle that can be used within the image arrived upon by imageCroppingRectangle
            else
            {
                // The stored crop is unrotated, so it is first mapped into the coordinate frame of
                // the bitmap as currently rotated before scaling.
                Rectangle adjustedCropRect = DrawingUtil.RotateImageCropRect(_UnrotatedCropRectangle, new Rectangle(0, 0, UnrotatedFullSizeImageWidth, UnrotatedFullSizeImageHeight),
                    RotationConversion.RotateTypeToRotateFlipType(rotation));

                // The crop rectangle is stored in full-size image pixels; dividing by the
                // subsampling ratio maps it into the loaded bitmap. Example: a crop at (400,200)
                // sized 1600x1200 with ratio 4 becomes (100,50) sized 400x300.
                Size subsampledSize = new Size((int)(Convert.ToSingle(adjustedCropRect.Width) / subSamplingRatio),
                    (int)(Convert.ToSingle(adjustedCropRect.Height) / subSamplingRatio));
                Point subsampledLocation = new Point((int)(Convert.ToSingle(adjustedCropRect.X) / subSamplingRatio),
                    (int)(Convert.ToSingle(adjustedCropRect.Y) / subSamplingRatio));

                Rectangle croppedRect = new Rectangle(subsampledLocation, subsampledSize);
                // again, must re-zoom factor if it has changed
                float zoomFactor = 0f;

                DrawingUtil.ZoomFactorAndContainerCropFromCropRectangle(imageRectangle, croppedRect, destRectangleInDeviceCoords, out containerCropRect, out zoomFactor);

                // accomodate for any round off
                float delta = _ImageZoomFactor - zoomFactor;
                // A zoom factor recomputed from a rounded integer crop drifts slightly; only a
                // difference above 0.02 replaces the user's factor, so small round-off does not
                // creep in over many redraws.
                if (Math.Abs(delta) > 0.020F)
                {
                    _ImageZoomFactor = zoomFactor;
                }
                return croppedRect;
            }
        }

        /// <summary>
        /// Set the image offsets as rectangles so the control can be resized, this is used after
        /// a new image has been loaded
        /// </summary>
        /// <param name="centeredImagePortion"></param>
        /// <param name="imageOffsetRectangle"></param>
        private void SetImageOffsets(Rectangle centeredImagePortion, Rectangle imageOffsetRectangle)
        {
            // Converts the pixel distance between crop and centered rectangle into world units
            // using _Ratios.
            _ImageOffset.X = (int)((Convert.ToSingle(imageOffsetRectangle.X) - Convert.ToSingle(centeredImagePortion.X)) / _Ratios.X);
            _ImageOffset.Y = (int)((Convert.ToSingle(imageOffsetRectangle.Y) - Convert.ToSingle(centeredImagePortion.Y)) / _Ratios.Y);
        }

        /// <summary>
        /// Calculate the ratios of offset and picture holder size
        /// </summary>
        /// <param name="centeredImagePortion"></param>
        /// <param name="pictureHolderSize"></param>
        /// <returns></returns>
        private PointF CalculateImageToPictureHolderRatio(Rectangle centeredImagePortion, Size pictureHolderSize)
        {
            float imageWidth = centeredImagePortion.Width;
            float imageHeight = centeredImagePortion.Height;
            float xRatio = 0;
            float yRatio = 0;

            // A zero size would divide by zero, so a ratio of 1 is used instead.
            if (imageWidth == 0 || imageHeight == 0 || pictureHolderSize.Width == 0 || pictureHolderSize.Height == 0)
            {
                xRatio = 1;
                yRatio = 1;
            }
            else
            {
                xRatio = imageWidth / pictureHolderSize.Width;
                yRatio = imageHeight / pictureHolderSize.Height;
            }

            return new PointF(xRatio, yRatio);
        }
        #endregion

        #region Private Image Mouse and Keyboard Interaction Foo
        /// <summary>
        /// Tests the passed point to see if it intersects with any button objects
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        private ImageButtonObject FindImageButtonObjectAtPoint(PointF location)
        {
            for (int i = 0; i < _MouseOverButtons.Length; i++)
            {
                if (_MouseOverButtons[i].Parent != null)
                {
                    if (_MouseOverButtons[i].HitTest(location))
                            return _MouseOverButtons[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Sets the current mouse cursor, must be transforms since the mouse cursor isn't transformed
        /// by the control scaling matrices automatically
        /// </summary>
        private void SetMouseOverCursor()
        {
            if (ImagePanningEnabled && Parent != null)
            {
                // if cropping in any way
                if (IsXAxisCropped && IsYAxisCropped)
                {
                    Parent.Cursor = Cursors.SizeAll;
                }
                else if (IsXAxisCropped)
                {
                    Parent.Cursor = Cursors.SizeWE;
                }
                else if (IsYAxisCropped)
                {
                    Parent.Cursor = Cursors.SizeNS;
                }
                else
                {
                    Parent.Cursor = Cursors.Arrow;
                }
            }
        }
        #endregion

        /// <summary>
        /// Called when low quality is detected and we raise an event
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnLowQualityWarning(LowQualityWarningEventArgs e)
        {
            // perform invoke if necessary
            if (Parent != null && !Parent.InvokeRequired)
            {
                if (LowQualityWarning != null)
                {
                    LowQualityWarning(this, e);
                }
            }
            else if (Parent != null)
            {
                Parent.BeginInvoke(new OnLowQualityWarningDelegate(OnLowQualityWarning), e);
            }
        }
        delegate void OnLowQualityWarningDelegate(LowQualityWarningEventArgs e);

        #region Public API's

        /// <summary>
        /// Sets the image path and the crop rectangle
        /// </summary>
        /// <param name="imagePath"></param>
        /// <param name="cropRect"></param>
        public void SetImagePathCropRectangle(string imagePath, Rectangle cropRect)
        {
            // The path is set first because its setter clears the crop; setting the crop
            // afterwards keeps it.
            ImagePath = imagePath;
            UnrotatedImageOffsetRectangle = cropRect;
        }

        /// <summary>
        /// Sets the image path, the rotation and the crop rectangle
        /// </summary>
        /// <param name="imagePath"></param>
        /// <param name="rotation"></param>
        /// <param name="cropRect"></param>
        public void SetImagePathRotationCropRectangle(string imagePath, RotateType rotation, Rectangle cropRect)
        {
            ImagePath = imagePath;
            // Rotation also clears the crop, so the crop must be assigned last.
            ImageRotation = rotation;
            UnrotatedImageOffsetRectangle = cropRect;
        }

        /// <summary>
        /// Clears the crop rectangle and image offset
        /// </summary>
        public void ResetImageOffsetRectangle()
        {
            _UnrotatedCropRectangle = Rectangle.Empty;
            _UseSetImageOffsetRectangle = false;
            _ImageOffset = Point.Empty;
        }
        #endregion

        #region Public Drawing API's
        /// <summary>
        /// Invoked to draw the object, do not call directly
        /// </summary>
        /// <param name="g">The graphics object to draw with</param>
        /// <param name="doExportDrawing">Called to do export drawing using the original (non subsampled)
        /// image</param>
        protected internal override void Draw(Graphics g, bool doExportDrawing)
        {
            GraphicsContainer container = g.BeginContainer();
            g.PageUnit = GraphicsUnit.Document;

            Image originalImage = null;

            bool bTooSmall = false;
            RotateType rotation = RotateType.RotateNone;
            Rectangle logicalBounds = new Rectangle(Point.Round(LocationInDocumentPageCoordinates), Size.Round(SizeInDocumentPageCoordinates));
            Rectangle inControlRect = Rectangle.Round(RectangleInDeviceCoordinates);

            try
            {
                if (doExportDrawing)
                {
                    originalImage = GetFullSizeImage();
                }
                else
                {
                    // set image path but image variable is not set, redraw the image
                    if (FailedLoad == 0 && Image == null && ImagePath != null && ImagePath.Length > 0 && File.Exists(ImagePath))
                    {
                        // load async?
                        if (!PrintWithThumbnail)
                        {
                            Rectangle controlRect = Rectangle.Round(DesignSurface.ZoomRectangle(inControlRect, Parent.Zoom));
                            Rectangle cropRect = UnrotatedImageOffsetRectangle;
                            LaunchBackgroundThreadToLoadImage(cropRect.Size, controlRect.Size);
                        }
                        
                        try
                        {
                            // load thumbnail
                            // if we don't have a thubmnail, load a tiny version
                            // thumbnails were not quite large enough, get 160 thumb
                            if (ThumbNail == null)
                            {
                                // The thumbnail is generated synchronously at 160x160 so something
                                // appears right away while the full image loads.
                                using (LEAD.Drawing.Image thumbnail = IXVEVO.CUE.Gallery.Thumbnails.GenerateThumbnail.GenerateThumbnailInForeground(ImagePath, 160, 160))
                                {
                                    ThumbNail = thumbnail.ToImage();
                                    if (ThumbNail != null)
                                    {
                                        // needs auto rotate
                                        if (ImageRotation == RotateType.RotateAuto)
                                        {
                                            RotateFlipType autoRotateFlag = DrawingUtil.FindBestRotation(new Rectangle(0, 0, ThumbNail.Width, ThumbNail.Height),
                                                inControlRect);
                                            // The thumbnail gets the same rotation the full image
                                            // will have, so the picture does not jump when it is
                                            // replaced.
                                            ThumbNail.RotateFlip(autoRotateFlag);
                                        }
                                        else
                                        {
                                            ThumbNail.RotateFlip(RotationConversion.RotateTypeToRotateFlipType(ImageRotation));
                                        }
                                    }
                                }
                            }

                            // should never be null
                            if (ThumbNail == null)
                            {
                                bTooSmall = true;
                                return;
                            }	
                            else
                            {
                                // define full size thumbnail (or whatever resolution we loaded)
                                Rectangle fullSize = new Rectangle(new Point(0, 0), ThumbNail.Size);

                                // now find cropping rectangle to make thumbnail fit into this picture window
                                Rectangle centeredImageThumbRect = DrawingUtil.MatchAspectRatio(fullSize, logicalBounds);

                                // now render image (draw thumb)
                                DrawingUtil.DrawImage(g, ThumbNail, new RectangleF(_Location, this._Size), centeredImageThumbRect, GraphicsUnit.Pixel);
                                // Returning here skips full-size drawing, but the finally block
                                // still draws the border and ends the container.
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            System.Diagnostics.Debug.WriteLine(ex.Message);
                        }
                    }
                    else if(ThumbNail != null)
                    {
                        ThumbNail.Dispose();
                        ThumbNail = null;
                    }
                }

                // if we didn't succeed in drawing a full size image and there is no thumbnail interject, then don't draw anything
                bool isImageNullInFullResMode = !doExportDrawing && Image == null;
                bool isExportImageNullInExportMode = doExportDrawing && originalImage == null;
                if (isImageNullInFullResMode || isExportImageNullInExportMode)
                {
                    // bTooSmall makes the finally block draw the border so an empty frame stays
                    // visible.
                    bTooSmall = true;
                    _DrawMouseOverButtons = false;
                    return;
                }

                // if rotation is different (and not transient - transient meaning auto-rotating to best rotation
                // but on a rotation type of RotateAuto ) then set image rotation - we only perform this
                // block once

                // find best rotation if needed - for re-sized objects
                Rectangle containerCropRect = Rectangle.Empty;

                // ImageLock is held while the shared Image is read, rotated in place and drawn,
                // since the background loader may replace or touch it on another thread.
                lock (ImageLock)
                {
                    Image pImage = Image;
                    rotation = ImageRotation;

                    // find best rotation first if in auto rotate mode
                    if (rotation == RotateType.RotateAuto)
                    {
                        rotation = RotationConversion.RotateFlipTypeToRotateType(DrawingUtil.FindBestRotation(
                            new Rectangle(Point.Empty, doExportDrawing ? originalImage.Size : pImage.Size), 
                            Rectangle.Round(RectangleInDeviceCoordinates)
                            )
                        );
                        // RotateAuto is resolved to a concrete rotation here and stored without
                        // going through ImageRotation, whose setter would clear the crop and reset
                        // zoom state on every draw.
                        ImageRotationInternal = rotation;
                    }
                    
                    // Rotations[CurrentRotation] is the rotation already baked into the cached
                    // Image; export always starts from a fresh unrotated copy, so index 0 is
                    // compared instead. Only the difference is applied so repeated draws never
                    // rotate the cached bitmap twice.
                    RotateType delta = RotationConversion.RotationDifference(Rotations[doExportDrawing ? 0 : CurrentRotation], rotation);
                    if (delta != RotateType.RotateNone)
                    {
                        RotateFlipType rotateFlip = RotationConversion.RotateTypeToRotateFlipType(delta);
                        if (doExportDrawing)
                        {
                            originalImage.RotateFlip(rotateFlip);
                        }
                        else
                        {
                            // The cached Image is rotated in place, so SetCurrentRotation must
                            // follow at once or the next draw would apply the same delta again.
                            pImage.RotateFlip(rotateFlip);
                            SetCurrentRotation(rotation);
                        }
                    }

                    // get size of image
                    Size imageSize = doExportDrawing ? originalImage.Size : pImage.Size;
                    Rectangle fullSize = new Rectangle(new Point(0, 0), doExportDrawing ? originalImage.Size : imageSize);

                    // now find cropping rectangle to make image fit into this picture window (set the scaled result into an offset
                    // member variable for later drawing)
                    Rectangle offsetRect = CalculateDrawingOffsetRectangle(fullSize, inControlRect, out containerCropRect, doExportDrawing ? 1.0F : SubsamplingRatio, rotation);

                    // configure rectangles
                    Rectangle clippedRect = Rectangle.Empty;
                    Rectangle unclippedRect = Rectangle.Empty;
                    DrawingUtil.CenteredRectangleWithAspectRatio(fullSize, inControlRect, out unclippedRect, out clippedRect, _ImageZoomFactor);

                    // calculate image to picture ratio
                    if (!doExportDrawing)
                    {
                        // The image-to-holder ratio converts between bitmap pixels and world
                        // offsets in SetImageOffsets.
                        _Ratios = CalculateImageToPictureHolderRatio(offsetRect, containerCropRect.Size);

                        // check if we should overwrite the old cropping info with the given cropping info
                        if (_UseSetImageOffsetRectangle)
                        {
                            SetImageOffsets(unclippedRect, offsetRect);
                            _UseSetImageOffsetRectangle = false;
                        }
                    }

                    // transform the image rectangle to our page units
                    if (doExportDrawing)
                    {
                        // use the design surface graphics for the transformation
                        Graphics surfaceGraphics = DesignSurface.CreateGraphicsSafe();
                        if (surfaceGraphics != null)
                        {
                            lock (surfaceGraphics)
                            {
                                surfaceGraphics.PageUnit = GraphicsUnit.Document;
                                DrawingUtil.TransformRectangle(surfaceGraphics, CoordinateSpace.Page, CoordinateSpace.Device, ref containerCropRect);
                            }
                        }
                    }
                    else
                    {
                        DrawingUtil.TransformRectangle(g, CoordinateSpace.Page, CoordinateSpace.Device, ref containerCropRect);
                    }

                    // finally draw image
                    DrawingUtil.DrawImage(g, doExportDrawing ? originalImage : pImage, containerCropRect, ImagePanningEnabled ? offsetRect : unclippedRect, GraphicsUnit.Pixel);
                }

                // rotation stamp needs to be updated with the final rotation
                DateStamp.Rotation = RotationConversion.RotateTypeToInt(Rotations[CurrentRotation]);

                // draw stamp
                DateStamp.Draw(g, containerCropRect);

                if (doExportDrawing)
                {
                    // After an export draw a redraw is requested so the screen version repaints
                    // with the bitmap the preview uses.
                    OnRedrawNeeded(EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // cached image drawing, test for failure to draw, then paint the border, or if border style is neither NONE nor NOT SET
                if (!((GraphicBorderStyle == System.Web.UI.WebControls.BorderStyle.None || GraphicBorderStyle == System.Web.UI.WebControls.BorderStyle.NotSet)) || bTooSmall)
                {
                    DrawBorder(g, _Location.X, _Location.Y, _Size.Width, _Size.Height);
                }

                // cleanup
                if (originalImage != null)
                    originalImage.Dispose();
                // The container opened at the top is always closed so the page unit change does
                // not leak to later drawing.
                g.EndContainer(container);
            }
        }

        /// <summary>
        /// Invoked to draw overlays on the object, do not call directly
        /// </summary>
        /// <param name="g">The graphics object to draw with</param>
        /// <param name="doExportDrawing">Called to do export drawing using the original (non subsampled) image</param>
        protected internal override void DrawOverlaysAndSelection(Graphics g, bool doExportDrawing)
        {
            // Draw the yellow border first since it is underneath the selection rect
            if (_IsLowQuality && _DoDrawLowQualityWarning)
            {
                if (Image != null)
                {
                    using (System.Drawing.Pen lowQualityBrush = new System.Drawing.Pen(Color.Yellow, LOWQUALITY_BORDER_WIDTH))
                    {
                        // An inset pen keeps the 18 unit yellow border inside the frame.
                        lowQualityBrush.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
                        g.DrawRectangle(lowQualityBrush, Rectangle.Round(new RectangleF(_Location, this._Size)));
                    }
                }
            }
            // The selection rect is drawn on top of the low quality border so both will be visible if an object is selected
            if (DoDrawSelectionRectangle && !doExportDrawing)
            {
                base.DrawSelectionRectangle(g);
            }

            // draw mouse over only if we're not printing with thumbnails and we have mouse over logic setting, or while wiggling
            if ((!PrintWithThumbnail && _DrawMouseOverButtons && HitTest(Parent.MouseLocationInGraphicObjectCoordinates)) || _ForceDrawingMouseOverButtons)
            {
                // set the parent of the object (so we can transform)
                _RotateLeftButton.Parent = Parent;
                // this must be transformed into page units for drawing and recalculate buttons
                Size sizeInDocPageCoords = Size.Round(DrawingUtil.DivideSize(_RotateLeftSize, (float)Parent.Zoom));
                DrawingUtil.TransformSize(g, CoordinateSpace.Page, CoordinateSpace.Device, ref sizeInDocPageCoords);
                _RotateLeftButton.SizeInDocumentPageCoordinates = new Size(sizeInDocPageCoords.Width, sizeInDocPageCoords.Height);
                _RotateLeftButton.LocationInDocumentPageCoordinates = new Point((int)LocationInDocumentPageCoordinates.X + 3, (int)LocationInDocumentPageCoordinates.Y + 3);

                // set the parent of the object (so we can transform)
                _RotateRightButton.Parent = Parent;
                // this must be transformed into page units for drawing and recalculate buttons
                sizeInDocPageCoords = Size.Round(DrawingUtil.DivideSize(_RotateRightSize, (float)Parent.Zoom));
                DrawingUtil.TransformSize(g, CoordinateSpace.Page, CoordinateSpace.Device, ref sizeInDocPageCoords);
                _RotateRightButton.SizeInDocumentPageCoordinates = new Size(sizeInDocPageCoords.Width, sizeInDocPageCoords.Height);
                _RotateRightButton.LocationInDocumentPageCoordinates = new Point((int)LocationInDocumentPageCoordinates.X + (int)SizeInDocumentPageCoordinates.Width - sizeInDocPageCoords.Width - 3, (int)LocationInDocumentPageCoordinates.Y + 3);
                
                // zoom out
                _ZoomOutButton.Parent = Parent;
                // this must be transformed into page units for drawing and recalculate buttons
                sizeInDocPageCoords = Size.Round(DrawingUtil.DivideSize(_ZoomOutSize, (float)Parent.Zoom));
                DrawingUtil.TransformSize(g, CoordinateSpace.Page, CoordinateSpace.Device, ref sizeInDocPageCoords);
                _ZoomOutButton.SizeInDocumentPageCoordinates = new Size(sizeInDocPageCoords.Width, sizeInDocPageCoords.Height);
                _ZoomOutButton.LocationInDocumentPageCoordinates = new Point((int)LocationInDocumentPageCoordinates.X + 3,
                    (int)LocationInDocumentPageCoordinates.Y + (int)SizeInDocumentPageCoordinates.Height - sizeInDocPageCoords.Height - 3);

                // zoom in
                _ZoomInButton.Parent = Parent;
                // this must be transformed into page units for drawing and recalculate buttons
                sizeInDocPageCoords = Size.Round(DrawingUtil.DivideSize(_ZoomInSize, (float)Parent.Zoom));
                DrawingUtil.TransformSize(g, CoordinateSpace.Page, CoordinateSpace.Device, ref sizeInDocPageCoords);
                _ZoomInButton.SizeInDocumentPageCoordinates = new Size(sizeInDocPageCoords.Width, sizeInDocPageCoords.Height);
                _ZoomInButton.LocationInDocumentPageCoordinates = new Point((int)LocationInDocumentPageCoordinates.X
                    + (int)SizeInDocumentPageCoordinates.Width - sizeInDocPageCoords.Width - 3,
                    (int)LocationInDocumentPageCoordinates.Y + (int)SizeInDocumentPageCoordinates.Height - sizeInDocPageCoords.Height - 3);

                _RotateLeftButton.Draw(g, false);
                _RotateRightButton.Draw(g, false);
                _ZoomInButton.Draw(g, false);
                _ZoomOutButton.Draw(g, false);
            }
        }
        #endregion

        #region Private Overlay Mouse Down/Click Handling Methods
        /// <summary>
        /// Determine whether the mouse was down OVER the button overlay to see if we should start dragging the image crop
        /// </summary>
        private bool IsMouseDownOverButtonOverlay(System.Drawing.Point mouseLocation)
        {
            // Any mouse button counts, not only the left one.
            bool mouseIsDown = (Control.MouseButtons != 0);  // do not require left down
            bool isImageButtonAtPoint = (FindImageButtonObjectAtPoint(mouseLocation) != null);

            return mouseIsDown && isImageButtonAtPoint;
        }
        #endregion

        #region Base Class Mouse Handling Methods

        /// <summary>
        /// Invoked when the object has been clicked on
        /// </summary>
        /// <param name="e"></param>
        protected internal override void OnClick(ClickEventArgs e)
        {
            // if button under mouse cursor
            ImageButtonObject hitButtonObject = FindImageButtonObjectAtPoint(e.MouseLocation);
            if (hitButtonObject != null)
            {
                hitButtonObject.OnClick(e);
                // prevent from doing anything else
                _ButtonClicked = true;
            }
            base.OnClick(e);
        }

        /// <summary>
        /// Invoked when the mouse moves over the document page
        /// </summary>
        /// <param name="e"></param>
        protected internal override void OnMouseMove(MouseEventArgs e)
        {
            PointF pointF = new PointF((float)e.X, (float)e.Y);

            // Test if moving over images buttons to show feedback message
            ImageButtonObject buttonObject = FindImageButtonObjectAtPoint(pointF);
            if (buttonObject != null)
            {
                // if the button is different
                if (!object.ReferenceEquals(buttonObject, _ButtonWithMouseOver))
                {
                    // notify mouse leave
                    if (_ButtonWithMouseOver != null)
                        _ButtonWithMouseOver.OnMouseLeave(EventArgs.Empty);
                    // notify enter on button over
                    buttonObject.OnMouseEnter(EventArgs.Empty);
                    // set the button under the mouse
                    _ButtonWithMouseOver = buttonObject;
                }
            }
            // not hovering over any button, notify OnMouseLeave()
            else
            {
                if (_ButtonWithMouseOver != null)
                    _ButtonWithMouseOver.OnMouseLeave(EventArgs.Empty);
                _ButtonWithMouseOver = null;

                // only change the cursor if the mouse is up, if the mouse is down we may be dragging the 
                // image which must keep using the dragging cursor
                if (e.Button == MouseButtons.None)
                {
                    SetMouseOverCursor();
                }
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Invoked when the mouse has been released, Undoable Operation for dragging the image
        /// </summary>
        /// <param name="e"></param>
        protected internal override void OnMouseUp(MouseEventArgs e)
        {
            // reset if don't drag flag is set
            if (Control.MouseButtons == 0)
            {
                // The no-drag flag is cleared only after every mouse button is released.
                _DontDrag = false;
            }
            // add sllide image undo/redo
            if (UnrotatedImageOffsetRectangle != _UnrotatedCropRectOnMouseDown && !_ButtonClicked)
            {
                ImageDragOperation operation = new ImageDragOperation(this, _UnrotatedCropRectOnMouseDown, UnrotatedImageOffsetRectangle,
                    IsDirty);
                Parent.UndoRedoManager.AddOperation(operation);
                IsDirty = true;
            }

            base.OnMouseUp(e);
        }

        /// <summary>
        /// Invoked when the mouse button is down on the document page
        /// </summary>
        /// <param name="e"></param>
        protected internal override void OnMouseDown(MouseEventArgs e)
        {
            // send (x,y) cordinates in the document page

            // if the mouse down is over the button overlay, then DON'T start dragging
            if (IsMouseDownOverButtonOverlay(new Point(e.X, e.Y)))
                _DontDrag = true;
            // keep mouse down crop rect for Undo/Redo on mouse up
            _UnrotatedCropRectOnMouseDown = UnrotatedImageOffsetRectangle;
            _ButtonClicked = false;
            base.OnMouseDown(e);
        }
        #endregion

        /// <summary>
        /// Utility function to draw mouse over wiggle
        /// </summary>
        public void WiggleImage()
        {
            // One flash with a one second interval.
            WiggleImage(1, 1000);
        }

        /// <summary>
        /// Short wiggle the image to attract attention
        /// </summary>
        public void WiggleImage(int count, int timerValue)
        {
            if (this.Image == null)
            {
                Trace.WriteLine("Active Preview - image is null, can't wiggle");
                return;
            }
            _MaxFlashes = count;
            _WiggleTimerCount = 0;
            _WiggleTimer.Interval = timerValue;
            _WiggleTimer.Start();
        }

        void _WiggleTimer_Tick(object sender, EventArgs e)
        {
            // After count ticks the overlay is turned off and the timer disposed; a later wiggle
            // reuses that disposed timer.
            if (_WiggleTimerCount == _MaxFlashes)
            {
                _ForceDrawingMouseOverButtons = false;
                _WiggleTimer.Stop();
                if (_WiggleTimer != null)
                {
                    _WiggleTimer.Dispose();
                }
            }
            else
            {
                if (_WiggleTimerCount == 0)
                {
                    _ForceDrawingMouseOverButtons = true;
                }
                else
                {
                    // Even ticks show the buttons and odd ticks hide them, giving a flash.
                    if (_WiggleTimerCount % 2 == 0) //flash on
                    {
                        _ForceDrawingMouseOverButtons = true;
                    }
                    else // flash off
                    {
                        _ForceDrawingMouseOverButtons = false;
                    }
                }
            }
            OnRedrawNeeded(EventArgs.Empty);    // do the drawing
            _WiggleTimerCount++;
        }
    }
}
