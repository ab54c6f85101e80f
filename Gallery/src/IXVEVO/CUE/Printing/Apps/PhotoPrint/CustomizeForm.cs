/*
 * Runs a modal dialog in which the user sets, for each picture in a print tray, how many prints of
 * each photo size go into a package, plus an optional custom size with its own width, height and
 * unit. A size list is read from a regional size file, trimmed to what fits the current paper, and
 * closed with Full page and Custom entries. Each photo's size list mirrors that list. Ten quantity
 * boxes map onto its slots, and the last shown slot stands for the Custom entry kept at the end of
 * the lists. Each box change saves the current picture's quantities, shifts the matching totals
 * label by the difference and raises UpdateBinPackTotalPages so the owner can recount pages. The
 * caller sets CustomizeData, attaches a GetPhotoPrintData handler and calls ShowUI, which
 * initializes once, shows the dialog and returns the edited data, or a clone taken before opening
 * if the user cancels.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Threading;

using LEAD;

using IXVEVO.CUE.Gallery.Asset;

using IXVEVO.CUE.Gallery.Utilities;

using IXVEVO.CUE.Windows.Controls.OneVoice;

using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;

using IXVEVO.CUE.Utilities;
using IXVEVO.CUE.Utilities.Events;

using IXVEVO.CUE.Utilities.InteropServices.ContextManager;
using IXVEVO.CUE.Utilities.InteropServices.Win32;
using IXVEVO.CUE.Utilities.WorldPhoto;

using IXVEVO.CUE.Skinning.OneVoiceSkin;
using Exception = System.Exception;

namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
	/// <summary>
	/// Summary description for CustomizeForm.
	/// </summary>
	public partial class CustomizeForm : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form
	{
        #region Constants

        //these constants represent indexes into the arrays
        private const int PhotoSizesMax					=  10;

        /// <summary>
        /// Pixel position, relative to _PhotoSizesPanel, at which the constructor places the tray
        /// navigation control. It is set in code because that control is created in the constructor
        /// rather than in InitializeComponent.
        /// </summary>
        private const int NavigationControlLocationX        = 41;
        private const int NavigationControlLocationY        = 125; 

        ///<summary>
        /// 1 inch = 25.4 mm
        ///</summary>
        private const double CONVERSIONFACTOR_MM_INCH				=	25.4;

        ///<summary>
        /// 1 inch = 2.54 cm
        ///</summary>
        private const double CONVERSIONFACTOR_CM_INCH				=	2.54;

        /// <summary>
        /// Upper limit given to both custom-size up-downs in InitCustomSizePhotoSettings. It is in
        /// the up-down's own units, so the same 500 applies whether inches, centimetres or
        /// millimetres are selected.
        /// </summary>
        private const int MAX_NUMERICVALUE_FOR_NUMERIC_CTRL			= 500;

        ///<summary>
        /// Smallest unit that cuetool can handle
        ///</summary>
        private const double MinValueInInch						= 0.6640625;

        private const double DEFAULT_CUSTSIZE_VALUE					= 0.0;

        #endregion

        #region Variables

        /// <summary>
        /// Rows are numbered 1 to 10. Row k has an input box _NumericBoxk, a size caption
        /// _Quantityk and a totals line made of _SummaryLabelk (the size name) and
        /// _SummaryQuantityk (the sum for that slot over all photos). Slot index k-1 in code refers
        /// to row k.
        /// </summary>
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox _Totals;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox _PhotoSizeAndQuantities;
        private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _OKButton;
        private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _CancelButton;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _TotalsPanel;
        private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _ApplyToAllButton;
        private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _ClearAllButton;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _CustomizeTitle;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _TotalPagesLabel;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _PackageSummaryLabel;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _TotalPagesValue;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SummaryLabel1;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SummaryLabel2;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SummaryLabel3;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SummaryLabel4;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SummaryLabel5;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SummaryLabel8;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SummaryLabel7;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SummaryLabel6;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SummaryLabel9;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SummaryQuantity6;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SummaryQuantity7;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SummaryQuantity8;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SummaryQuantity3;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SummaryQuantity2;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SummaryQuantity1;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SummaryQuantity4;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SummaryQuantity5;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Quantity8;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Quantity7;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Quantity6;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Quantity5;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Quantity4;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Quantity3;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Quantity2;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Quantity1;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _DividerPanel;
        private IXVEVO.CUE.Windows.Controls.PictureBoxNoDistort _PictureBox;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _PhotoSizesPanel;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Quantity9;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SummaryQuantity9;
        /// <summary>
        /// Set on every GetWorldPhotoSizes call from the size file. LOCALE_ASIA drops the panoramic
        /// sizes, and LOCALE_USA picks inches as the default custom unit in
        /// InitCustomSizePhotoSettings.
        /// </summary>
        private Locale _WorldRegion;
        /// <summary>
        /// Holds the custom width, height and unit inputs. The constructor uses its Bottom to
        /// stretch the photo-size group down to the same level.
        /// </summary>
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox _CustomSize;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _CustomSizePanel;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _UnitsLabel;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _CustomSizeLabel;
        /// <summary>
        /// Filled once by InitCustomSizePhotoSettings. Index 0 is inches, 1 centimetres and 2
        /// millimetres, and that index is kept in _CurrIndex.
        /// </summary>
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox _UnitsComboBox;
        /// <summary>
        /// First custom dimension, with two decimal places. Its own handlers validate it as value1
        /// against the paper and the second dimension as value2.
        /// </summary>
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.NumericUpDown _CustomSize1NumericUpDown;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.NumericUpDown _CustomSize2NumericUpDown;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _XLabel;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Quantity10;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SummaryLabel10;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SummaryQuantity10;

        /// <summary>
        /// Raised after anything that may change the page count: a box edit, a totals rebuild or
        /// the custom size being enabled. The form never counts pages itself; SetTotalPagesValue is
        /// how a result is shown and how OK gets enabled.
        /// </summary>
        public event EventHandler UpdateBinPackTotalPages;
        /// <summary>
        /// Raised by ShowUI on the first show so the owner can supply print data for paper
        /// trimming. It is invoked without a null check, so a handler has to be attached before
        /// that first show.
        /// </summary>
        public event GetPhotoPrintDataEventHandler GetPhotoPrintData;

        /// <summary>
        /// Created and placed by the constructor. Its own index moves with the arrow buttons, while
        /// this form keeps _CurrentImageIndex for the quantities.
        /// </summary>
        private IXVEVO.CUE.Gallery.Utilities.FourButtonTrayNavigationControl	_FourButtonTrayNavigationControl = null;

        /// <summary>
        /// Size table read from the shared data folder. It is read only before first initialization
        /// and reused by each later GetWorldPhotoSizes call.
        /// </summary>
        private PhotoSizes						_WorldPhotoSizes		= new PhotoSizes();
        /// <summary>
        /// Working size list whose order is the row order: index k appears in row k+1. It is
        /// rebuilt by GetWorldPhotoSizes, trimmed to the paper and always ends with the Full page
        /// and Custom entries added last.
        /// </summary>
        private SizeCollection							_LocalPhotoSizes		= new SizeCollection();

        /// <summary>
        /// Set through the CustomizeData property before ShowUI or InitializeBinPacking, which both
        /// read BinPackData from it without a null check. ShowUI copies four fields from the
        /// caller's settings into it.
        /// </summary>
        private CustomizeData							_CustomizeData			= null;
        /// <summary>
        /// Used only to resolve the shared data folder path before the size file is read.
        /// </summary>
        private ContextManager							_CtxMgr				= new ContextManager();
        /// <summary>
        /// String resources for the window title, the size captions and the message box caption.
        /// </summary>
        private Resources							_Resources			= ResourcesFactory.Resources;

        /// <summary>
        /// Guards RegisterEvents so the ten box handlers are attached once per show;
        /// UnRegisterEvents clears it.
        /// </summary>
        private bool								_InitializedEvents		= false;
        /// <summary>
        /// Set by InitializeBinPacking and cleared only by ResetInitializedFlag. It also decides
        /// whether ShowUI asks for print data and whether GetWorldPhotoSizes reads the size file.
        /// </summary>
        private bool								_Initialized			= false;
        /// <summary>
        /// Reset at the start of each ShowUI and set by OK, so the Cancel path run from Closing
        /// after OK does not mark the result canceled.
        /// </summary>
        private bool								_OkPressed			= false;

        /// <summary>
        /// Index into BinPackData.PhotoList of the photo whose quantities are shown in the boxes.
        /// It survives between shows and is reset to 0 by ShowUI when it is past the end of the
        /// image list.
        /// </summary>
        private int									_CurrentImageIndex		= 0;
        /// <summary>
        /// Last known value per slot, used to turn a new box value into a difference for the totals
        /// labels. The custom slot's value is stored at the index of the last list element, not at
        /// its row's index.
        /// </summary>
        private int[]								_OriginalPhotoSizeValue		= new int[PhotoSizesMax];

        //These NumericBox controls must be kept in order 1 - 10. There is corresponding code that 
        //depends on its it correct order.
        private NumericBox							_NumericBox1			= null;
        private NumericBox							_NumericBox2			= null;
        private NumericBox							_NumericBox3			= null;
        private NumericBox							_NumericBox4			= null;
        private NumericBox							_NumericBox5			= null;
        private NumericBox							_NumericBox6			= null;
        private NumericBox							_NumericBox7			= null;
        private NumericBox							_NumericBox8			= null;
        private NumericBox							_NumericBox9			= null;
        private NumericBox							_NumericBox10			= null;

        /// <summary>
        /// Component container; Dispose releases it only when disposing is true and it is not null.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion 

        /// <summary>
        /// Selected unit index (0 inch, 1 cm, 2 mm). ValidateNumericUpDownCtrl, DisplayErrorMessage
        /// and SaveCustomImageSizes all read it to know what unit the up-down values are in.
        /// </summary>
        private int		_CurrIndex		= 0;
        /// <summary>
        /// Starts at 0, so the first unit selection converts as if the values were in inches; with
        /// both values still zero that changes nothing.
        /// </summary>
        private int		_PrevIndex		= 0;
        /// <summary>
        /// Checked by both up-down ValueChanged handlers so they skip validation while a conversion
        /// writes new values. The Validating handlers do not check it.
        /// </summary>
        private bool	_MsgComingFromComboSelChange = false;

        /// <summary>
        /// Last accepted value of each up-down in the current unit. The Validating handlers write
        /// these back when a value is rejected, and every conversion updates them.
        /// </summary>
        private double	_Value1		= 0.0;
        private double	_Value2		= 0.0;

        /// <summary>
        /// Paper's long side in inches, set by RemovePhotoSizesLargerThanPaperSize. Until that
        /// runs, both limits stay at 14 inches.
        /// </summary>
        private double	MaxPaperSize_Upper_InInch	= 	14.0;
        /// <summary>
        /// Paper's short side in inches. A custom dimension may be longer than this only if the
        /// other dimension fits within it.
        /// </summary>
        private double	MaxPaperSize_Lower_InInch	= 	14.0;

        /// <summary>
        /// Result of ValidateNumericUpDownCtrl. DisplayErrorMessage shows a message for the first
        /// two and nothing for WithinLimits.
        /// </summary>
        enum PhotoSizeValueStatusEnum { ExceedingMax, LowerThanMin, WithinLimits } ;

        /// <summary>
        /// Index of the Custom entry in a photo's size list, set by InitializeBinPackPhoto.
        /// SaveCustomImageSizes writes the custom dimensions at this index in every list.
        /// </summary>
        private int _CustomPos = 0;

		/// <summary>
		/// Builds the controls, adds the tray navigation control, wires the buttons and Closing,
		/// then moves and resizes several controls by fixed pixel amounts. The layout steps read
		/// control sizes, so they must follow InitializeComponent.
		/// </summary>
		public CustomizeForm()
		{
			// Must run first, because every later line reads or moves controls it creates.
			InitializeComponent();
            // InitializeComponent turns ControlBox off; turning it back on gives a title-bar
            // close, which Closing routes to the Cancel logic.
            this.ControlBox		= true;
            this.MinimizeBox	= false;
            this.MaximizeBox	= true;
			// The window title comes from the shared resources, replacing the title
			// InitializeComponent set.
			this.Text			= _Resources.StringResourceManager.GetString(Resources._HPImageZone);

            //Load the navigation control
            _FourButtonTrayNavigationControl = new IXVEVO.CUE.Gallery.Utilities.FourButtonTrayNavigationControl();
            // The control is added to the photo-sizes panel, so the fixed location is relative to
            // that panel and it moves with it.
            _FourButtonTrayNavigationControl.Location = new System.Drawing.Point(NavigationControlLocationX, NavigationControlLocationY);
            _PhotoSizesPanel.Controls.Add(_FourButtonTrayNavigationControl);
            // Navigation clicks change the picture and reload that picture's quantities in
            // _Navigation_Button_Click.
            _FourButtonTrayNavigationControl.NavigationRequested +=new NavigationRequestedEventHandler(_Navigation_Button_Click);

            //Register OK/Cancel/Apply/Clear handlers
            _OKButton.Click				+= new EventHandler(_OKButton_Click);
            _CancelButton.Click			+= new EventHandler(_CancelButton_Click);
            _ApplyToAllButton.Click		+= new EventHandler(_ApplyToAllButton_Click);
            _ClearAllButton.Click		+= new EventHandler(_ClearAllButton_Click);
            // Closing fires for every close, including the Close calls made by the OK and Cancel
            // handlers.
            this.Closing				+= new CancelEventHandler(_CloseButton_Click);

            //Now layout the custom package totals box
            int spacer				= 25;
            // The totals label is widened by 25 and the value label moved to sit just past it.
            // Both are aligned to the value's row.
            int extraWidth			= _TotalPagesLabel.Width + spacer;
            // Example: a label 100 wide becomes 125 wide, and the value label's Left becomes the
            // label's Left plus 125, just past its end.
            _TotalPagesLabel.Width	= extraWidth;
            // Giving the label the value's height and top puts the caption and the number on one
            // text line.
            _TotalPagesLabel.Height = _TotalPagesValue.Height;
            _TotalPagesLabel.Location = new System.Drawing.Point(_TotalPagesLabel.Location.X, _TotalPagesValue.Location.Y);

            _TotalPagesValue.Left	= _TotalPagesLabel.Left + extraWidth;
            
            //Now we need to adjust the numbers and words in case the 10th PhotoSize is on
            if (_SummaryLabel10.Visible)
            {
                // The tenth totals line is lined up with the first line's columns.
                _SummaryQuantity10.Left = _SummaryQuantity1.Left;
                _SummaryLabel10.Left = _SummaryLabel1.Left;
            }

            //Need to move the Apply and Clear buttons and change the groupbox size to 
            //match the new sizes of the controls
            _ApplyToAllButton.Left	= _PhotoSizeAndQuantities.Left;
            // The clear button's left edge comes from the apply button's width plus 40, not its
            // position.
            _ClearAllButton.Left	= _ApplyToAllButton.Width + 40;
            // Stretching the group down to the custom-size group's bottom makes the two boxes end
            // level. Example: Top 40 and custom Bottom 400 give a height of 360.
            _PhotoSizeAndQuantities.Height = _CustomSize.Bottom - _PhotoSizeAndQuantities.Top;

            //realign ok cancel
            _ApplyToAllButton.Top	= _OKButton.Top;
            // The Apply and Clear buttons are moved onto the same row as OK and Cancel.
            _ClearAllButton.Top		= _OKButton.Top;

            //Group Box Control - 'Custom Size'
            _CustomSizeLabel.Left	= _CustomSizeLabel.Left - 17;
            // Both custom-size captions move 17 pixels left to leave room for the inputs.
            _UnitsLabel.Left		= _UnitsLabel.Left - 17;

            // The form, the totals group and the custom-size group all grow by 45. The custom-size
            // inputs shift right by the same amount so they stay in place against the wider box.
            int spacer1			= 45;
            // The whole form grows 45 pixels each way to fit the wider groups below.
            this.Width			= this.Width + spacer1;
            this.Height			= this.Height + spacer1;
            
            _Totals.Width		= _Totals.Width + spacer1;
            _TotalsPanel.Width		= _TotalsPanel.Width + spacer1;
            
            _CustomSize.Width		= _CustomSize.Width + spacer1;
            _CustomSizePanel.Width  = _CustomSizePanel.Width + spacer1;
            // The unit list and both size inputs shift right with the wider group box, as noted
            // above.
            _UnitsComboBox.Left		= _UnitsComboBox.Left + spacer1;
            _CustomSize1NumericUpDown.Left = _CustomSize1NumericUpDown.Left + spacer1;
            _XLabel.Left			= _XLabel.Left + spacer1;
            _CustomSize2NumericUpDown.Left = _CustomSize2NumericUpDown.Left + spacer1;

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Handlers are removed before disposing the components, so the navigation control no
            // longer calls into this form during or after disposal.
            _FourButtonTrayNavigationControl.NavigationRequested -= new NavigationRequestedEventHandler(_Navigation_Button_Click);
            _OKButton.Click -= new EventHandler(_OKButton_Click);
            _CancelButton.Click -= new EventHandler(_CancelButton_Click);
            _ApplyToAllButton.Click -= new EventHandler(_ApplyToAllButton_Click);
            _ClearAllButton.Click -= new EventHandler(_ClearAllButton_Click);
            this.Closing -= new CancelEventHandler(_CloseButton_Click);

            // The handler removals above run whether or not disposing is true; only the component
            // container depends on it.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            // The base class then releases the form and the controls it contains.
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CustomizeForm));
            this._Totals = new IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox();
            this._TotalsPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
            this._SummaryQuantity10 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._SummaryLabel10 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._SummaryLabel9 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._SummaryQuantity9 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._TotalPagesValue = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._PackageSummaryLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._TotalPagesLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._SummaryLabel1 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._SummaryLabel2 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._SummaryLabel3 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._SummaryLabel4 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._SummaryLabel5 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._SummaryLabel8 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._SummaryLabel7 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._SummaryLabel6 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._SummaryQuantity6 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._SummaryQuantity7 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._SummaryQuantity8 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._SummaryQuantity3 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._SummaryQuantity2 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._SummaryQuantity1 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._SummaryQuantity4 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._SummaryQuantity5 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._PhotoSizeAndQuantities = new IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox();
            this._PhotoSizesPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
            this._NumericBox10 = new IXVEVO.CUE.Windows.Controls.OneVoice.NumericBox();
            this._Quantity10 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._NumericBox9 = new IXVEVO.CUE.Windows.Controls.OneVoice.NumericBox();
            this._Quantity9 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._NumericBox8 = new IXVEVO.CUE.Windows.Controls.OneVoice.NumericBox();
            this._NumericBox7 = new IXVEVO.CUE.Windows.Controls.OneVoice.NumericBox();
            this._NumericBox6 = new IXVEVO.CUE.Windows.Controls.OneVoice.NumericBox();
            this._NumericBox5 = new IXVEVO.CUE.Windows.Controls.OneVoice.NumericBox();
            this._NumericBox4 = new IXVEVO.CUE.Windows.Controls.OneVoice.NumericBox();
            this._NumericBox3 = new IXVEVO.CUE.Windows.Controls.OneVoice.NumericBox();
            this._NumericBox2 = new IXVEVO.CUE.Windows.Controls.OneVoice.NumericBox();
            this._NumericBox1 = new IXVEVO.CUE.Windows.Controls.OneVoice.NumericBox();
            this._Quantity8 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._Quantity7 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._Quantity6 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._Quantity5 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._Quantity4 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._Quantity3 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._Quantity2 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._Quantity1 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._DividerPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
            this._PictureBox = new IXVEVO.CUE.Windows.Controls.PictureBoxNoDistort();
            this._OKButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
            this._CancelButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
            this._ApplyToAllButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
            this._ClearAllButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
            this._CustomizeTitle = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._CustomSize = new IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox();
            this._CustomSizePanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
            this._CustomSize1NumericUpDown = new IXVEVO.CUE.Windows.Controls.LimitedL10N.NumericUpDown();
            this._UnitsComboBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox();
            this._UnitsLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._CustomSize2NumericUpDown = new IXVEVO.CUE.Windows.Controls.LimitedL10N.NumericUpDown();
            this._XLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._CustomSizeLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._Totals.SuspendLayout();
            this._TotalsPanel.SuspendLayout();
            this._PhotoSizeAndQuantities.SuspendLayout();
            this._PhotoSizesPanel.SuspendLayout();
            this._CustomSize.SuspendLayout();
            this._CustomSizePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._CustomSize1NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._CustomSize2NumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // _Totals
            // 
            this._Totals.Controls.Add(this._TotalsPanel);
            this._Totals.Font = ((System.Drawing.Font)(resources.GetObject("_Totals.Font")));
            this._Totals.Location = ((System.Drawing.Point)(resources.GetObject("_Totals.Location")));
            this._Totals.Name = "_Totals";
            this._Totals.Size = ((System.Drawing.Size)(resources.GetObject("_Totals.Size")));
            this._Totals.TabIndex = 4;
            this._Totals.TabStop = false;
            this._Totals.Text = resources.GetString("_Totals.Text");
            // 
            // _TotalsPanel
            // 
            this._TotalsPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this._TotalsPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this._TotalsPanel.Controls.Add(this._SummaryQuantity10);
            this._TotalsPanel.Controls.Add(this._SummaryLabel10);
            this._TotalsPanel.Controls.Add(this._SummaryLabel9);
            this._TotalsPanel.Controls.Add(this._SummaryQuantity9);
            this._TotalsPanel.Controls.Add(this._TotalPagesValue);
            this._TotalsPanel.Controls.Add(this._PackageSummaryLabel);
            this._TotalsPanel.Controls.Add(this._TotalPagesLabel);
            this._TotalsPanel.Controls.Add(this._SummaryLabel1);
            this._TotalsPanel.Controls.Add(this._SummaryLabel2);
            this._TotalsPanel.Controls.Add(this._SummaryLabel3);
            this._TotalsPanel.Controls.Add(this._SummaryLabel4);
            this._TotalsPanel.Controls.Add(this._SummaryLabel5);
            this._TotalsPanel.Controls.Add(this._SummaryLabel8);
            this._TotalsPanel.Controls.Add(this._SummaryLabel7);
            this._TotalsPanel.Controls.Add(this._SummaryLabel6);
            this._TotalsPanel.Controls.Add(this._SummaryQuantity6);
            this._TotalsPanel.Controls.Add(this._SummaryQuantity7);
            this._TotalsPanel.Controls.Add(this._SummaryQuantity8);
            this._TotalsPanel.Controls.Add(this._SummaryQuantity3);
            this._TotalsPanel.Controls.Add(this._SummaryQuantity2);
            this._TotalsPanel.Controls.Add(this._SummaryQuantity1);
            this._TotalsPanel.Controls.Add(this._SummaryQuantity4);
            this._TotalsPanel.Controls.Add(this._SummaryQuantity5);
            this._TotalsPanel.Font = ((System.Drawing.Font)(resources.GetObject("_TotalsPanel.Font")));
            this._TotalsPanel.Location = ((System.Drawing.Point)(resources.GetObject("_TotalsPanel.Location")));
            this._TotalsPanel.Name = "_TotalsPanel";
            this._TotalsPanel.Size = ((System.Drawing.Size)(resources.GetObject("_TotalsPanel.Size")));
            this._TotalsPanel.TabIndex = 0;
            // 
            // _SummaryQuantity10
            // 
            this._SummaryQuantity10.Font = ((System.Drawing.Font)(resources.GetObject("_SummaryQuantity10.Font")));
            this._SummaryQuantity10.Image = null;
            this._SummaryQuantity10.Location = ((System.Drawing.Point)(resources.GetObject("_SummaryQuantity10.Location")));
            this._SummaryQuantity10.Name = "_SummaryQuantity10";
            this._SummaryQuantity10.Size = ((System.Drawing.Size)(resources.GetObject("_SummaryQuantity10.Size")));
            this._SummaryQuantity10.TabIndex = 22;
            this._SummaryQuantity10.Text = resources.GetString("_SummaryQuantity10.Text");
            this._SummaryQuantity10.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SummaryQuantity10.TextAlign")));
            // 
            // _SummaryLabel10
            // 
            this._SummaryLabel10.Font = ((System.Drawing.Font)(resources.GetObject("_SummaryLabel10.Font")));
            this._SummaryLabel10.Image = null;
            this._SummaryLabel10.Location = ((System.Drawing.Point)(resources.GetObject("_SummaryLabel10.Location")));
            this._SummaryLabel10.Name = "_SummaryLabel10";
            this._SummaryLabel10.Size = ((System.Drawing.Size)(resources.GetObject("_SummaryLabel10.Size")));
            this._SummaryLabel10.TabIndex = 21;
            this._SummaryLabel10.Text = resources.GetString("_SummaryLabel10.Text");
            this._SummaryLabel10.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SummaryLabel10.TextAlign")));
            // 
            // _SummaryLabel9
            // 
            this._SummaryLabel9.Font = ((System.Drawing.Font)(resources.GetObject("_SummaryLabel9.Font")));
            this._SummaryLabel9.Image = null;
            this._SummaryLabel9.Location = ((System.Drawing.Point)(resources.GetObject("_SummaryLabel9.Location")));
            this._SummaryLabel9.Name = "_SummaryLabel9";
            this._SummaryLabel9.Size = ((System.Drawing.Size)(resources.GetObject("_SummaryLabel9.Size")));
            this._SummaryLabel9.TabIndex = 20;
            this._SummaryLabel9.Text = resources.GetString("_SummaryLabel9.Text");
            this._SummaryLabel9.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SummaryLabel9.TextAlign")));
            // 
            // _SummaryQuantity9
            // 
            this._SummaryQuantity9.Font = ((System.Drawing.Font)(resources.GetObject("_SummaryQuantity9.Font")));
            this._SummaryQuantity9.Image = null;
            this._SummaryQuantity9.Location = ((System.Drawing.Point)(resources.GetObject("_SummaryQuantity9.Location")));
            this._SummaryQuantity9.Name = "_SummaryQuantity9";
            this._SummaryQuantity9.Size = ((System.Drawing.Size)(resources.GetObject("_SummaryQuantity9.Size")));
            this._SummaryQuantity9.TabIndex = 19;
            this._SummaryQuantity9.Text = resources.GetString("_SummaryQuantity9.Text");
            this._SummaryQuantity9.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SummaryQuantity9.TextAlign")));
            // 
            // _TotalPagesValue
            // 
            this._TotalPagesValue.Font = ((System.Drawing.Font)(resources.GetObject("_TotalPagesValue.Font")));
            this._TotalPagesValue.Image = null;
            this._TotalPagesValue.Location = ((System.Drawing.Point)(resources.GetObject("_TotalPagesValue.Location")));
            this._TotalPagesValue.Name = "_TotalPagesValue";
            this._TotalPagesValue.Size = ((System.Drawing.Size)(resources.GetObject("_TotalPagesValue.Size")));
            this._TotalPagesValue.TabIndex = 1;
            this._TotalPagesValue.Text = resources.GetString("_TotalPagesValue.Text");
            this._TotalPagesValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_TotalPagesValue.TextAlign")));
            // 
            // _PackageSummaryLabel
            // 
            this._PackageSummaryLabel.Font = ((System.Drawing.Font)(resources.GetObject("_PackageSummaryLabel.Font")));
            this._PackageSummaryLabel.Image = null;
            this._PackageSummaryLabel.Location = ((System.Drawing.Point)(resources.GetObject("_PackageSummaryLabel.Location")));
            this._PackageSummaryLabel.Name = "_PackageSummaryLabel";
            this._PackageSummaryLabel.Size = ((System.Drawing.Size)(resources.GetObject("_PackageSummaryLabel.Size")));
            this._PackageSummaryLabel.TabIndex = 2;
            this._PackageSummaryLabel.Text = resources.GetString("_PackageSummaryLabel.Text");
            this._PackageSummaryLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_PackageSummaryLabel.TextAlign")));
            // 
            // _TotalPagesLabel
            // 
            this._TotalPagesLabel.Font = ((System.Drawing.Font)(resources.GetObject("_TotalPagesLabel.Font")));
            this._TotalPagesLabel.Image = null;
            this._TotalPagesLabel.Location = ((System.Drawing.Point)(resources.GetObject("_TotalPagesLabel.Location")));
            this._TotalPagesLabel.Name = "_TotalPagesLabel";
            this._TotalPagesLabel.Size = ((System.Drawing.Size)(resources.GetObject("_TotalPagesLabel.Size")));
            this._TotalPagesLabel.TabIndex = 0;
            this._TotalPagesLabel.Text = resources.GetString("_TotalPagesLabel.Text");
            this._TotalPagesLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_TotalPagesLabel.TextAlign")));
            // 
            // _SummaryLabel1
            // 
            this._SummaryLabel1.Font = ((System.Drawing.Font)(resources.GetObject("_SummaryLabel1.Font")));
            this._SummaryLabel1.Image = null;
            this._SummaryLabel1.Location = ((System.Drawing.Point)(resources.GetObject("_SummaryLabel1.Location")));
            this._SummaryLabel1.Name = "_SummaryLabel1";
            this._SummaryLabel1.Size = ((System.Drawing.Size)(resources.GetObject("_SummaryLabel1.Size")));
            this._SummaryLabel1.TabIndex = 4;
            this._SummaryLabel1.Text = resources.GetString("_SummaryLabel1.Text");
            this._SummaryLabel1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SummaryLabel1.TextAlign")));
            // 
            // _SummaryLabel2
            // 
            this._SummaryLabel2.Font = ((System.Drawing.Font)(resources.GetObject("_SummaryLabel2.Font")));
            this._SummaryLabel2.Image = null;
            this._SummaryLabel2.Location = ((System.Drawing.Point)(resources.GetObject("_SummaryLabel2.Location")));
            this._SummaryLabel2.Name = "_SummaryLabel2";
            this._SummaryLabel2.Size = ((System.Drawing.Size)(resources.GetObject("_SummaryLabel2.Size")));
            this._SummaryLabel2.TabIndex = 6;
            this._SummaryLabel2.Text = resources.GetString("_SummaryLabel2.Text");
            this._SummaryLabel2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SummaryLabel2.TextAlign")));
            // 
            // _SummaryLabel3
            // 
            this._SummaryLabel3.Font = ((System.Drawing.Font)(resources.GetObject("_SummaryLabel3.Font")));
            this._SummaryLabel3.Image = null;
            this._SummaryLabel3.Location = ((System.Drawing.Point)(resources.GetObject("_SummaryLabel3.Location")));
            this._SummaryLabel3.Name = "_SummaryLabel3";
            this._SummaryLabel3.Size = ((System.Drawing.Size)(resources.GetObject("_SummaryLabel3.Size")));
            this._SummaryLabel3.TabIndex = 8;
            this._SummaryLabel3.Text = resources.GetString("_SummaryLabel3.Text");
            this._SummaryLabel3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SummaryLabel3.TextAlign")));
            // 
            // _SummaryLabel4
            // 
            this._SummaryLabel4.Font = ((System.Drawing.Font)(resources.GetObject("_SummaryLabel4.Font")));
            this._SummaryLabel4.Image = null;
            this._SummaryLabel4.Location = ((System.Drawing.Point)(resources.GetObject("_SummaryLabel4.Location")));
            this._SummaryLabel4.Name = "_SummaryLabel4";
            this._SummaryLabel4.Size = ((System.Drawing.Size)(resources.GetObject("_SummaryLabel4.Size")));
            this._SummaryLabel4.TabIndex = 10;
            this._SummaryLabel4.Text = resources.GetString("_SummaryLabel4.Text");
            this._SummaryLabel4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SummaryLabel4.TextAlign")));
            // 
            // _SummaryLabel5
            // 
            this._SummaryLabel5.Font = ((System.Drawing.Font)(resources.GetObject("_SummaryLabel5.Font")));
            this._SummaryLabel5.Image = null;
            this._SummaryLabel5.Location = ((System.Drawing.Point)(resources.GetObject("_SummaryLabel5.Location")));
            this._SummaryLabel5.Name = "_SummaryLabel5";
            this._SummaryLabel5.Size = ((System.Drawing.Size)(resources.GetObject("_SummaryLabel5.Size")));
            this._SummaryLabel5.TabIndex = 12;
            this._SummaryLabel5.Text = resources.GetString("_SummaryLabel5.Text");
            this._SummaryLabel5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SummaryLabel5.TextAlign")));
            // 
            // _SummaryLabel8
            // 
            this._SummaryLabel8.Font = ((System.Drawing.Font)(resources.GetObject("_SummaryLabel8.Font")));
            this._SummaryLabel8.Image = null;
            this._SummaryLabel8.Location = ((System.Drawing.Point)(resources.GetObject("_SummaryLabel8.Location")));
            this._SummaryLabel8.Name = "_SummaryLabel8";
            this._SummaryLabel8.Size = ((System.Drawing.Size)(resources.GetObject("_SummaryLabel8.Size")));
            this._SummaryLabel8.TabIndex = 18;
            this._SummaryLabel8.Text = resources.GetString("_SummaryLabel8.Text");
            this._SummaryLabel8.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SummaryLabel8.TextAlign")));
            // 
            // _SummaryLabel7
            // 
            this._SummaryLabel7.Font = ((System.Drawing.Font)(resources.GetObject("_SummaryLabel7.Font")));
            this._SummaryLabel7.Image = null;
            this._SummaryLabel7.Location = ((System.Drawing.Point)(resources.GetObject("_SummaryLabel7.Location")));
            this._SummaryLabel7.Name = "_SummaryLabel7";
            this._SummaryLabel7.Size = ((System.Drawing.Size)(resources.GetObject("_SummaryLabel7.Size")));
            this._SummaryLabel7.TabIndex = 16;
            this._SummaryLabel7.Text = resources.GetString("_SummaryLabel7.Text");
            this._SummaryLabel7.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SummaryLabel7.TextAlign")));
            // 
            // _SummaryLabel6
            // 
            this._SummaryLabel6.Font = ((System.Drawing.Font)(resources.GetObject("_SummaryLabel6.Font")));
            this._SummaryLabel6.Image = null;
            this._SummaryLabel6.Location = ((System.Drawing.Point)(resources.GetObject("_SummaryLabel6.Location")));
            this._SummaryLabel6.Name = "_SummaryLabel6";
            this._SummaryLabel6.Size = ((System.Drawing.Size)(resources.GetObject("_SummaryLabel6.Size")));
            this._SummaryLabel6.TabIndex = 14;
            this._SummaryLabel6.Text = resources.GetString("_SummaryLabel6.Text");
            this._SummaryLabel6.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SummaryLabel6.TextAlign")));
            // 
            // _SummaryQuantity6
            // 
            this._SummaryQuantity6.Font = ((System.Drawing.Font)(resources.GetObject("_SummaryQuantity6.Font")));
            this._SummaryQuantity6.Image = null;
            this._SummaryQuantity6.Location = ((System.Drawing.Point)(resources.GetObject("_SummaryQuantity6.Location")));
            this._SummaryQuantity6.Name = "_SummaryQuantity6";
            this._SummaryQuantity6.Size = ((System.Drawing.Size)(resources.GetObject("_SummaryQuantity6.Size")));
            this._SummaryQuantity6.TabIndex = 13;
            this._SummaryQuantity6.Text = resources.GetString("_SummaryQuantity6.Text");
            this._SummaryQuantity6.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SummaryQuantity6.TextAlign")));
            // 
            // _SummaryQuantity7
            // 
            this._SummaryQuantity7.Font = ((System.Drawing.Font)(resources.GetObject("_SummaryQuantity7.Font")));
            this._SummaryQuantity7.Image = null;
            this._SummaryQuantity7.Location = ((System.Drawing.Point)(resources.GetObject("_SummaryQuantity7.Location")));
            this._SummaryQuantity7.Name = "_SummaryQuantity7";
            this._SummaryQuantity7.Size = ((System.Drawing.Size)(resources.GetObject("_SummaryQuantity7.Size")));
            this._SummaryQuantity7.TabIndex = 15;
            this._SummaryQuantity7.Text = resources.GetString("_SummaryQuantity7.Text");
            this._SummaryQuantity7.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SummaryQuantity7.TextAlign")));
            // 
            // _SummaryQuantity8
            // 
            this._SummaryQuantity8.Font = ((System.Drawing.Font)(resources.GetObject("_SummaryQuantity8.Font")));
            this._SummaryQuantity8.Image = null;
            this._SummaryQuantity8.Location = ((System.Drawing.Point)(resources.GetObject("_SummaryQuantity8.Location")));
            this._SummaryQuantity8.Name = "_SummaryQuantity8";
            this._SummaryQuantity8.Size = ((System.Drawing.Size)(resources.GetObject("_SummaryQuantity8.Size")));
            this._SummaryQuantity8.TabIndex = 17;
            this._SummaryQuantity8.Text = resources.GetString("_SummaryQuantity8.Text");
            this._SummaryQuantity8.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SummaryQuantity8.TextAlign")));
            // 
            // _SummaryQuantity3
            // 
            this._SummaryQuantity3.Font = ((System.Drawing.Font)(resources.GetObject("_SummaryQuantity3.Font")));
            this._SummaryQuantity3.Image = null;
            this._SummaryQuantity3.Location = ((System.Drawing.Point)(resources.GetObject("_SummaryQuantity3.Location")));
            this._SummaryQuantity3.Name = "_SummaryQuantity3";
            this._SummaryQuantity3.Size = ((System.Drawing.Size)(resources.GetObject("_SummaryQuantity3.Size")));
            this._SummaryQuantity3.TabIndex = 7;
            this._SummaryQuantity3.Text = resources.GetString("_SummaryQuantity3.Text");
            this._SummaryQuantity3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SummaryQuantity3.TextAlign")));
            // 
            // _SummaryQuantity2
            // 
            this._SummaryQuantity2.Font = ((System.Drawing.Font)(resources.GetObject("_SummaryQuantity2.Font")));
            this._SummaryQuantity2.Image = null;
            this._SummaryQuantity2.Location = ((System.Drawing.Point)(resources.GetObject("_SummaryQuantity2.Location")));
            this._SummaryQuantity2.Name = "_SummaryQuantity2";
            this._SummaryQuantity2.Size = ((System.Drawing.Size)(resources.GetObject("_SummaryQuantity2.Size")));
            this._SummaryQuantity2.TabIndex = 5;
            this._SummaryQuantity2.Text = resources.GetString("_SummaryQuantity2.Text");
            this._SummaryQuantity2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SummaryQuantity2.TextAlign")));
            // 
            // _SummaryQuantity1
            // 
            this._SummaryQuantity1.Font = ((System.Drawing.Font)(resources.GetObject("_SummaryQuantity1.Font")));
            this._SummaryQuantity1.Image = null;
            this._SummaryQuantity1.Location = ((System.Drawing.Point)(resources.GetObject("_SummaryQuantity1.Location")));
            this._SummaryQuantity1.Name = "_SummaryQuantity1";
            this._SummaryQuantity1.Size = ((System.Drawing.Size)(resources.GetObject("_SummaryQuantity1.Size")));
            this._SummaryQuantity1.TabIndex = 3;
            this._SummaryQuantity1.Text = resources.GetString("_SummaryQuantity1.Text");
            this._SummaryQuantity1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SummaryQuantity1.TextAlign")));
            // 
            // _SummaryQuantity4
            // 
            this._SummaryQuantity4.Font = ((System.Drawing.Font)(resources.GetObject("_SummaryQuantity4.Font")));
            this._SummaryQuantity4.Image = null;
            this._SummaryQuantity4.Location = ((System.Drawing.Point)(resources.GetObject("_SummaryQuantity4.Location")));
            this._SummaryQuantity4.Name = "_SummaryQuantity4";
            this._SummaryQuantity4.Size = ((System.Drawing.Size)(resources.GetObject("_SummaryQuantity4.Size")));
            this._SummaryQuantity4.TabIndex = 9;
            this._SummaryQuantity4.Text = resources.GetString("_SummaryQuantity4.Text");
            this._SummaryQuantity4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SummaryQuantity4.TextAlign")));
            // 
            // _SummaryQuantity5
            // 
            this._SummaryQuantity5.Font = ((System.Drawing.Font)(resources.GetObject("_SummaryQuantity5.Font")));
            this._SummaryQuantity5.Image = null;
            this._SummaryQuantity5.Location = ((System.Drawing.Point)(resources.GetObject("_SummaryQuantity5.Location")));
            this._SummaryQuantity5.Name = "_SummaryQuantity5";
            this._SummaryQuantity5.Size = ((System.Drawing.Size)(resources.GetObject("_SummaryQuantity5.Size")));
            this._SummaryQuantity5.TabIndex = 11;
            this._SummaryQuantity5.Text = resources.GetString("_SummaryQuantity5.Text");
            this._SummaryQuantity5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SummaryQuantity5.TextAlign")));
            // 
            // _PhotoSizeAndQuantities
            // 
            this._PhotoSizeAndQuantities.Controls.Add(this._PhotoSizesPanel);
            this._PhotoSizeAndQuantities.Font = ((System.Drawing.Font)(resources.GetObject("_PhotoSizeAndQuantities.Font")));
            this._PhotoSizeAndQuantities.Location = ((System.Drawing.Point)(resources.GetObject("_PhotoSizeAndQuantities.Location")));
            this._PhotoSizeAndQuantities.Name = "_PhotoSizeAndQuantities";
            this._PhotoSizeAndQuantities.Size = ((System.Drawing.Size)(resources.GetObject("_PhotoSizeAndQuantities.Size")));
            this._PhotoSizeAndQuantities.TabIndex = 1;
            this._PhotoSizeAndQuantities.TabStop = false;
            this._PhotoSizeAndQuantities.Text = resources.GetString("_PhotoSizeAndQuantities.Text");
            // 
            // _PhotoSizesPanel
            // 
            this._PhotoSizesPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this._PhotoSizesPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this._PhotoSizesPanel.Controls.Add(this._NumericBox10);
            this._PhotoSizesPanel.Controls.Add(this._Quantity10);
            this._PhotoSizesPanel.Controls.Add(this._NumericBox9);
            this._PhotoSizesPanel.Controls.Add(this._Quantity9);
            this._PhotoSizesPanel.Controls.Add(this._NumericBox8);
            this._PhotoSizesPanel.Controls.Add(this._NumericBox7);
            this._PhotoSizesPanel.Controls.Add(this._NumericBox6);
            this._PhotoSizesPanel.Controls.Add(this._NumericBox5);
            this._PhotoSizesPanel.Controls.Add(this._NumericBox4);
            this._PhotoSizesPanel.Controls.Add(this._NumericBox3);
            this._PhotoSizesPanel.Controls.Add(this._NumericBox2);
            this._PhotoSizesPanel.Controls.Add(this._NumericBox1);
            this._PhotoSizesPanel.Controls.Add(this._Quantity8);
            this._PhotoSizesPanel.Controls.Add(this._Quantity7);
            this._PhotoSizesPanel.Controls.Add(this._Quantity6);
            this._PhotoSizesPanel.Controls.Add(this._Quantity5);
            this._PhotoSizesPanel.Controls.Add(this._Quantity4);
            this._PhotoSizesPanel.Controls.Add(this._Quantity3);
            this._PhotoSizesPanel.Controls.Add(this._Quantity2);
            this._PhotoSizesPanel.Controls.Add(this._Quantity1);
            this._PhotoSizesPanel.Controls.Add(this._DividerPanel);
            this._PhotoSizesPanel.Controls.Add(this._PictureBox);
            this._PhotoSizesPanel.Font = ((System.Drawing.Font)(resources.GetObject("_PhotoSizesPanel.Font")));
            this._PhotoSizesPanel.Location = ((System.Drawing.Point)(resources.GetObject("_PhotoSizesPanel.Location")));
            this._PhotoSizesPanel.Name = "_PhotoSizesPanel";
            this._PhotoSizesPanel.Size = ((System.Drawing.Size)(resources.GetObject("_PhotoSizesPanel.Size")));
            this._PhotoSizesPanel.TabIndex = 0;
            // 
            // _NumericBox10
            // 
            this._NumericBox10.Font = ((System.Drawing.Font)(resources.GetObject("_NumericBox10.Font")));
            this._NumericBox10.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_NumericBox10.ImeMode")));
            this._NumericBox10.Location = ((System.Drawing.Point)(resources.GetObject("_NumericBox10.Location")));
            this._NumericBox10.Maximum = 999;
            this._NumericBox10.Minimum = 0;
            this._NumericBox10.Name = "_NumericBox10";
            this._NumericBox10.Size = ((System.Drawing.Size)(resources.GetObject("_NumericBox10.Size")));
            this._NumericBox10.TabIndex = 20;
            this._NumericBox10.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("_NumericBox10.TextAlign")));
            this._NumericBox10.Value = 0;
            // 
            // _Quantity10
            // 
            this._Quantity10.Font = ((System.Drawing.Font)(resources.GetObject("_Quantity10.Font")));
            this._Quantity10.Image = null;
            this._Quantity10.Location = ((System.Drawing.Point)(resources.GetObject("_Quantity10.Location")));
            this._Quantity10.Name = "_Quantity10";
            this._Quantity10.Size = ((System.Drawing.Size)(resources.GetObject("_Quantity10.Size")));
            this._Quantity10.TabIndex = 19;
            this._Quantity10.Text = resources.GetString("_Quantity10.Text");
            this._Quantity10.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_Quantity10.TextAlign")));
            // 
            // _NumericBox9
            // 
            this._NumericBox9.Font = ((System.Drawing.Font)(resources.GetObject("_NumericBox9.Font")));
            this._NumericBox9.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_NumericBox9.ImeMode")));
            this._NumericBox9.Location = ((System.Drawing.Point)(resources.GetObject("_NumericBox9.Location")));
            this._NumericBox9.Maximum = 999;
            this._NumericBox9.Minimum = 0;
            this._NumericBox9.Name = "_NumericBox9";
            this._NumericBox9.Size = ((System.Drawing.Size)(resources.GetObject("_NumericBox9.Size")));
            this._NumericBox9.TabIndex = 17;
            this._NumericBox9.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("_NumericBox9.TextAlign")));
            this._NumericBox9.Value = 0;
            // 
            // _Quantity9
            // 
            this._Quantity9.Font = ((System.Drawing.Font)(resources.GetObject("_Quantity9.Font")));
            this._Quantity9.Image = null;
            this._Quantity9.Location = ((System.Drawing.Point)(resources.GetObject("_Quantity9.Location")));
            this._Quantity9.Name = "_Quantity9";
            this._Quantity9.Size = ((System.Drawing.Size)(resources.GetObject("_Quantity9.Size")));
            this._Quantity9.TabIndex = 18;
            this._Quantity9.Text = resources.GetString("_Quantity9.Text");
            this._Quantity9.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_Quantity9.TextAlign")));
            // 
            // _NumericBox8
            // 
            this._NumericBox8.Font = ((System.Drawing.Font)(resources.GetObject("_NumericBox8.Font")));
            this._NumericBox8.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_NumericBox8.ImeMode")));
            this._NumericBox8.Location = ((System.Drawing.Point)(resources.GetObject("_NumericBox8.Location")));
            this._NumericBox8.Maximum = 999;
            this._NumericBox8.Minimum = 0;
            this._NumericBox8.Name = "_NumericBox8";
            this._NumericBox8.Size = ((System.Drawing.Size)(resources.GetObject("_NumericBox8.Size")));
            this._NumericBox8.TabIndex = 15;
            this._NumericBox8.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("_NumericBox8.TextAlign")));
            this._NumericBox8.Value = 0;
            // 
            // _NumericBox7
            // 
            this._NumericBox7.Font = ((System.Drawing.Font)(resources.GetObject("_NumericBox7.Font")));
            this._NumericBox7.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_NumericBox7.ImeMode")));
            this._NumericBox7.Location = ((System.Drawing.Point)(resources.GetObject("_NumericBox7.Location")));
            this._NumericBox7.Maximum = 999;
            this._NumericBox7.Minimum = 0;
            this._NumericBox7.Name = "_NumericBox7";
            this._NumericBox7.Size = ((System.Drawing.Size)(resources.GetObject("_NumericBox7.Size")));
            this._NumericBox7.TabIndex = 13;
            this._NumericBox7.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("_NumericBox7.TextAlign")));
            this._NumericBox7.Value = 0;
            // 
            // _NumericBox6
            // 
            this._NumericBox6.Font = ((System.Drawing.Font)(resources.GetObject("_NumericBox6.Font")));
            this._NumericBox6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_NumericBox6.ImeMode")));
            this._NumericBox6.Location = ((System.Drawing.Point)(resources.GetObject("_NumericBox6.Location")));
            this._NumericBox6.Maximum = 999;
            this._NumericBox6.Minimum = 0;
            this._NumericBox6.Name = "_NumericBox6";
            this._NumericBox6.Size = ((System.Drawing.Size)(resources.GetObject("_NumericBox6.Size")));
            this._NumericBox6.TabIndex = 11;
            this._NumericBox6.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("_NumericBox6.TextAlign")));
            this._NumericBox6.Value = 0;
            // 
            // _NumericBox5
            // 
            this._NumericBox5.Font = ((System.Drawing.Font)(resources.GetObject("_NumericBox5.Font")));
            this._NumericBox5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_NumericBox5.ImeMode")));
            this._NumericBox5.Location = ((System.Drawing.Point)(resources.GetObject("_NumericBox5.Location")));
            this._NumericBox5.Maximum = 999;
            this._NumericBox5.Minimum = 0;
            this._NumericBox5.Name = "_NumericBox5";
            this._NumericBox5.Size = ((System.Drawing.Size)(resources.GetObject("_NumericBox5.Size")));
            this._NumericBox5.TabIndex = 9;
            this._NumericBox5.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("_NumericBox5.TextAlign")));
            this._NumericBox5.Value = 0;
            // 
            // _NumericBox4
            // 
            this._NumericBox4.Font = ((System.Drawing.Font)(resources.GetObject("_NumericBox4.Font")));
            this._NumericBox4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_NumericBox4.ImeMode")));
            this._NumericBox4.Location = ((System.Drawing.Point)(resources.GetObject("_NumericBox4.Location")));
            this._NumericBox4.Maximum = 999;
            this._NumericBox4.Minimum = 0;
            this._NumericBox4.Name = "_NumericBox4";
            this._NumericBox4.Size = ((System.Drawing.Size)(resources.GetObject("_NumericBox4.Size")));
            this._NumericBox4.TabIndex = 7;
            this._NumericBox4.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("_NumericBox4.TextAlign")));
            this._NumericBox4.Value = 0;
            // 
            // _NumericBox3
            // 
            this._NumericBox3.Font = ((System.Drawing.Font)(resources.GetObject("_NumericBox3.Font")));
            this._NumericBox3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_NumericBox3.ImeMode")));
            this._NumericBox3.Location = ((System.Drawing.Point)(resources.GetObject("_NumericBox3.Location")));
            this._NumericBox3.Maximum = 999;
            this._NumericBox3.Minimum = 0;
            this._NumericBox3.Name = "_NumericBox3";
            this._NumericBox3.Size = ((System.Drawing.Size)(resources.GetObject("_NumericBox3.Size")));
            this._NumericBox3.TabIndex = 5;
            this._NumericBox3.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("_NumericBox3.TextAlign")));
            this._NumericBox3.Value = 0;
            // 
            // _NumericBox2
            // 
            this._NumericBox2.Font = ((System.Drawing.Font)(resources.GetObject("_NumericBox2.Font")));
            this._NumericBox2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_NumericBox2.ImeMode")));
            this._NumericBox2.Location = ((System.Drawing.Point)(resources.GetObject("_NumericBox2.Location")));
            this._NumericBox2.Maximum = 999;
            this._NumericBox2.Minimum = 0;
            this._NumericBox2.Name = "_NumericBox2";
            this._NumericBox2.Size = ((System.Drawing.Size)(resources.GetObject("_NumericBox2.Size")));
            this._NumericBox2.TabIndex = 3;
            this._NumericBox2.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("_NumericBox2.TextAlign")));
            this._NumericBox2.Value = 0;
            // 
            // _NumericBox1
            // 
            this._NumericBox1.Font = ((System.Drawing.Font)(resources.GetObject("_NumericBox1.Font")));
            this._NumericBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_NumericBox1.ImeMode")));
            this._NumericBox1.Location = ((System.Drawing.Point)(resources.GetObject("_NumericBox1.Location")));
            this._NumericBox1.Maximum = 999;
            this._NumericBox1.Minimum = 0;
            this._NumericBox1.Name = "_NumericBox1";
            this._NumericBox1.Size = ((System.Drawing.Size)(resources.GetObject("_NumericBox1.Size")));
            this._NumericBox1.TabIndex = 1;
            this._NumericBox1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("_NumericBox1.TextAlign")));
            this._NumericBox1.Value = 0;
            // 
            // _Quantity8
            // 
            this._Quantity8.Font = ((System.Drawing.Font)(resources.GetObject("_Quantity8.Font")));
            this._Quantity8.Image = null;
            this._Quantity8.Location = ((System.Drawing.Point)(resources.GetObject("_Quantity8.Location")));
            this._Quantity8.Name = "_Quantity8";
            this._Quantity8.Size = ((System.Drawing.Size)(resources.GetObject("_Quantity8.Size")));
            this._Quantity8.TabIndex = 16;
            this._Quantity8.Text = resources.GetString("_Quantity8.Text");
            this._Quantity8.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_Quantity8.TextAlign")));
            // 
            // _Quantity7
            // 
            this._Quantity7.Font = ((System.Drawing.Font)(resources.GetObject("_Quantity7.Font")));
            this._Quantity7.Image = null;
            this._Quantity7.Location = ((System.Drawing.Point)(resources.GetObject("_Quantity7.Location")));
            this._Quantity7.Name = "_Quantity7";
            this._Quantity7.Size = ((System.Drawing.Size)(resources.GetObject("_Quantity7.Size")));
            this._Quantity7.TabIndex = 14;
            this._Quantity7.Text = resources.GetString("_Quantity7.Text");
            this._Quantity7.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_Quantity7.TextAlign")));
            // 
            // _Quantity6
            // 
            this._Quantity6.Font = ((System.Drawing.Font)(resources.GetObject("_Quantity6.Font")));
            this._Quantity6.Image = null;
            this._Quantity6.Location = ((System.Drawing.Point)(resources.GetObject("_Quantity6.Location")));
            this._Quantity6.Name = "_Quantity6";
            this._Quantity6.Size = ((System.Drawing.Size)(resources.GetObject("_Quantity6.Size")));
            this._Quantity6.TabIndex = 12;
            this._Quantity6.Text = resources.GetString("_Quantity6.Text");
            this._Quantity6.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_Quantity6.TextAlign")));
            // 
            // _Quantity5
            // 
            this._Quantity5.Font = ((System.Drawing.Font)(resources.GetObject("_Quantity5.Font")));
            this._Quantity5.Image = null;
            this._Quantity5.Location = ((System.Drawing.Point)(resources.GetObject("_Quantity5.Location")));
            this._Quantity5.Name = "_Quantity5";
            this._Quantity5.Size = ((System.Drawing.Size)(resources.GetObject("_Quantity5.Size")));
            this._Quantity5.TabIndex = 10;
            this._Quantity5.Text = resources.GetString("_Quantity5.Text");
            this._Quantity5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_Quantity5.TextAlign")));
            // 
            // _Quantity4
            // 
            this._Quantity4.Font = ((System.Drawing.Font)(resources.GetObject("_Quantity4.Font")));
            this._Quantity4.Image = null;
            this._Quantity4.Location = ((System.Drawing.Point)(resources.GetObject("_Quantity4.Location")));
            this._Quantity4.Name = "_Quantity4";
            this._Quantity4.Size = ((System.Drawing.Size)(resources.GetObject("_Quantity4.Size")));
            this._Quantity4.TabIndex = 8;
            this._Quantity4.Text = resources.GetString("_Quantity4.Text");
            this._Quantity4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_Quantity4.TextAlign")));
            // 
            // _Quantity3
            // 
            this._Quantity3.Font = ((System.Drawing.Font)(resources.GetObject("_Quantity3.Font")));
            this._Quantity3.Image = null;
            this._Quantity3.Location = ((System.Drawing.Point)(resources.GetObject("_Quantity3.Location")));
            this._Quantity3.Name = "_Quantity3";
            this._Quantity3.Size = ((System.Drawing.Size)(resources.GetObject("_Quantity3.Size")));
            this._Quantity3.TabIndex = 6;
            this._Quantity3.Text = resources.GetString("_Quantity3.Text");
            this._Quantity3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_Quantity3.TextAlign")));
            // 
            // _Quantity2
            // 
            this._Quantity2.Font = ((System.Drawing.Font)(resources.GetObject("_Quantity2.Font")));
            this._Quantity2.Image = null;
            this._Quantity2.Location = ((System.Drawing.Point)(resources.GetObject("_Quantity2.Location")));
            this._Quantity2.Name = "_Quantity2";
            this._Quantity2.Size = ((System.Drawing.Size)(resources.GetObject("_Quantity2.Size")));
            this._Quantity2.TabIndex = 4;
            this._Quantity2.Text = resources.GetString("_Quantity2.Text");
            this._Quantity2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_Quantity2.TextAlign")));
            // 
            // _Quantity1
            // 
            this._Quantity1.Font = ((System.Drawing.Font)(resources.GetObject("_Quantity1.Font")));
            this._Quantity1.Image = null;
            this._Quantity1.Location = ((System.Drawing.Point)(resources.GetObject("_Quantity1.Location")));
            this._Quantity1.Name = "_Quantity1";
            this._Quantity1.Size = ((System.Drawing.Size)(resources.GetObject("_Quantity1.Size")));
            this._Quantity1.TabIndex = 2;
            this._Quantity1.Text = resources.GetString("_Quantity1.Text");
            this._Quantity1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_Quantity1.TextAlign")));
            // 
            // _DividerPanel
            // 
            this._DividerPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this._DividerPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this._DividerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._DividerPanel.Font = ((System.Drawing.Font)(resources.GetObject("_DividerPanel.Font")));
            this._DividerPanel.Location = ((System.Drawing.Point)(resources.GetObject("_DividerPanel.Location")));
            this._DividerPanel.Name = "_DividerPanel";
            this._DividerPanel.Size = ((System.Drawing.Size)(resources.GetObject("_DividerPanel.Size")));
            this._DividerPanel.TabIndex = 0;
            // 
            // _PictureBox
            // 
            this._PictureBox.Location = ((System.Drawing.Point)(resources.GetObject("_PictureBox.Location")));
            this._PictureBox.Name = "_PictureBox";
            this._PictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_PictureBox.RightToLeft")));
            this._PictureBox.Size = ((System.Drawing.Size)(resources.GetObject("_PictureBox.Size")));
            this._PictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("_PictureBox.SizeMode")));
            this._PictureBox.TabIndex = 0;
            this._PictureBox.TabStop = false;
            // 
            // _OKButton
            // 
            this._OKButton.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
            this._OKButton.Font = ((System.Drawing.Font)(resources.GetObject("_OKButton.Font")));
            this._OKButton.Image = null;
            this._OKButton.Location = ((System.Drawing.Point)(resources.GetObject("_OKButton.Location")));
            this._OKButton.Name = "_OKButton";
            this._OKButton.Size = ((System.Drawing.Size)(resources.GetObject("_OKButton.Size")));
            this._OKButton.TabIndex = 5;
            this._OKButton.Text = resources.GetString("_OKButton.Text");
            // 
            // _CancelButton
            // 
            this._CancelButton.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
            this._CancelButton.Font = ((System.Drawing.Font)(resources.GetObject("_CancelButton.Font")));
            this._CancelButton.Image = null;
            this._CancelButton.Location = ((System.Drawing.Point)(resources.GetObject("_CancelButton.Location")));
            this._CancelButton.Name = "_CancelButton";
            this._CancelButton.Size = ((System.Drawing.Size)(resources.GetObject("_CancelButton.Size")));
            this._CancelButton.TabIndex = 6;
            this._CancelButton.Text = resources.GetString("_CancelButton.Text");
            // 
            // _ApplyToAllButton
            // 
            this._ApplyToAllButton.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
            this._ApplyToAllButton.Font = ((System.Drawing.Font)(resources.GetObject("_ApplyToAllButton.Font")));
            this._ApplyToAllButton.Image = null;
            this._ApplyToAllButton.Location = ((System.Drawing.Point)(resources.GetObject("_ApplyToAllButton.Location")));
            this._ApplyToAllButton.Name = "_ApplyToAllButton";
            this._ApplyToAllButton.Size = ((System.Drawing.Size)(resources.GetObject("_ApplyToAllButton.Size")));
            this._ApplyToAllButton.TabIndex = 2;
            this._ApplyToAllButton.Text = resources.GetString("_ApplyToAllButton.Text");
            // 
            // _ClearAllButton
            // 
            this._ClearAllButton.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
            this._ClearAllButton.Font = ((System.Drawing.Font)(resources.GetObject("_ClearAllButton.Font")));
            this._ClearAllButton.Image = null;
            this._ClearAllButton.Location = ((System.Drawing.Point)(resources.GetObject("_ClearAllButton.Location")));
            this._ClearAllButton.Name = "_ClearAllButton";
            this._ClearAllButton.Size = ((System.Drawing.Size)(resources.GetObject("_ClearAllButton.Size")));
            this._ClearAllButton.TabIndex = 3;
            this._ClearAllButton.Text = resources.GetString("_ClearAllButton.Text");
            // 
            // _CustomizeTitle
            // 
            this._CustomizeTitle.Font = ((System.Drawing.Font)(resources.GetObject("_CustomizeTitle.Font")));
            this._CustomizeTitle.Image = null;
            this._CustomizeTitle.Location = ((System.Drawing.Point)(resources.GetObject("_CustomizeTitle.Location")));
            this._CustomizeTitle.Name = "_CustomizeTitle";
            this._CustomizeTitle.Size = ((System.Drawing.Size)(resources.GetObject("_CustomizeTitle.Size")));
            this._CustomizeTitle.TabIndex = 0;
            this._CustomizeTitle.Text = resources.GetString("_CustomizeTitle.Text");
            // 
            // _CustomSize
            // 
            this._CustomSize.Controls.Add(this._CustomSizePanel);
            this._CustomSize.Font = ((System.Drawing.Font)(resources.GetObject("_CustomSize.Font")));
            this._CustomSize.Location = ((System.Drawing.Point)(resources.GetObject("_CustomSize.Location")));
            this._CustomSize.Name = "_CustomSize";
            this._CustomSize.Size = ((System.Drawing.Size)(resources.GetObject("_CustomSize.Size")));
            this._CustomSize.TabIndex = 7;
            this._CustomSize.TabStop = false;
            this._CustomSize.Text = resources.GetString("_CustomSize.Text");
            // 
            // _CustomSizePanel
            // 
            this._CustomSizePanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this._CustomSizePanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this._CustomSizePanel.Controls.Add(this._CustomSize1NumericUpDown);
            this._CustomSizePanel.Controls.Add(this._UnitsComboBox);
            this._CustomSizePanel.Controls.Add(this._UnitsLabel);
            this._CustomSizePanel.Controls.Add(this._CustomSize2NumericUpDown);
            this._CustomSizePanel.Controls.Add(this._XLabel);
            this._CustomSizePanel.Controls.Add(this._CustomSizeLabel);
            this._CustomSizePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._CustomSizePanel.Font = ((System.Drawing.Font)(resources.GetObject("_CustomSizePanel.Font")));
            this._CustomSizePanel.Location = ((System.Drawing.Point)(resources.GetObject("_CustomSizePanel.Location")));
            this._CustomSizePanel.Name = "_CustomSizePanel";
            this._CustomSizePanel.Size = ((System.Drawing.Size)(resources.GetObject("_CustomSizePanel.Size")));
            this._CustomSizePanel.TabIndex = 0;
            // 
            // _CustomSize1NumericUpDown
            // 
            this._CustomSize1NumericUpDown.DecimalPlaces = 2;
            this._CustomSize1NumericUpDown.Font = ((System.Drawing.Font)(resources.GetObject("_CustomSize1NumericUpDown.Font")));
            this._CustomSize1NumericUpDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_CustomSize1NumericUpDown.ImeMode")));
            this._CustomSize1NumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._CustomSize1NumericUpDown.Location = ((System.Drawing.Point)(resources.GetObject("_CustomSize1NumericUpDown.Location")));
            this._CustomSize1NumericUpDown.Name = "_CustomSize1NumericUpDown";
            this._CustomSize1NumericUpDown.Size = ((System.Drawing.Size)(resources.GetObject("_CustomSize1NumericUpDown.Size")));
            this._CustomSize1NumericUpDown.TabIndex = 4;
            this._CustomSize1NumericUpDown.ThousandsSeparator = ((bool)(resources.GetObject("_CustomSize1NumericUpDown.ThousandsSeparator")));
            this._CustomSize1NumericUpDown.ValueChanged += new System.EventHandler(this.CustomSize1NumericUpDown_ValueChanged);
            this._CustomSize1NumericUpDown.Validating += new System.ComponentModel.CancelEventHandler(this.CustomSize1NumericUpDown_Validating);
            // 
            // _UnitsComboBox
            // 
            this._UnitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._UnitsComboBox.Font = ((System.Drawing.Font)(resources.GetObject("_UnitsComboBox.Font")));
            this._UnitsComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_UnitsComboBox.ImeMode")));
            this._UnitsComboBox.ItemHeight = ((int)(resources.GetObject("_UnitsComboBox.ItemHeight")));
            this._UnitsComboBox.Location = ((System.Drawing.Point)(resources.GetObject("_UnitsComboBox.Location")));
            this._UnitsComboBox.Name = "_UnitsComboBox";
            this._UnitsComboBox.Size = ((System.Drawing.Size)(resources.GetObject("_UnitsComboBox.Size")));
            this._UnitsComboBox.TabIndex = 3;
            this._UnitsComboBox.Text = resources.GetString("_UnitsComboBox.Text");
            this._UnitsComboBox.SelectedIndexChanged += new System.EventHandler(this.UnitsComboBox_SelectedIndexChanged);
            // 
            // _UnitsLabel
            // 
            this._UnitsLabel.Font = ((System.Drawing.Font)(resources.GetObject("_UnitsLabel.Font")));
            this._UnitsLabel.Image = null;
            this._UnitsLabel.Location = ((System.Drawing.Point)(resources.GetObject("_UnitsLabel.Location")));
            this._UnitsLabel.Name = "_UnitsLabel";
            this._UnitsLabel.Size = ((System.Drawing.Size)(resources.GetObject("_UnitsLabel.Size")));
            this._UnitsLabel.TabIndex = 0;
            this._UnitsLabel.Text = resources.GetString("_UnitsLabel.Text");
            this._UnitsLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_UnitsLabel.TextAlign")));
            this._UnitsLabel.UseMnemonic = false;
            // 
            // _CustomSize2NumericUpDown
            // 
            this._CustomSize2NumericUpDown.DecimalPlaces = 2;
            this._CustomSize2NumericUpDown.Font = ((System.Drawing.Font)(resources.GetObject("_CustomSize2NumericUpDown.Font")));
            this._CustomSize2NumericUpDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_CustomSize2NumericUpDown.ImeMode")));
            this._CustomSize2NumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._CustomSize2NumericUpDown.Location = ((System.Drawing.Point)(resources.GetObject("_CustomSize2NumericUpDown.Location")));
            this._CustomSize2NumericUpDown.Name = "_CustomSize2NumericUpDown";
            this._CustomSize2NumericUpDown.Size = ((System.Drawing.Size)(resources.GetObject("_CustomSize2NumericUpDown.Size")));
            this._CustomSize2NumericUpDown.TabIndex = 8;
            this._CustomSize2NumericUpDown.ThousandsSeparator = ((bool)(resources.GetObject("_CustomSize2NumericUpDown.ThousandsSeparator")));
            this._CustomSize2NumericUpDown.ValueChanged += new System.EventHandler(this.CustomSize2NumericUpDown_ValueChanged);
            this._CustomSize2NumericUpDown.Validating += new System.ComponentModel.CancelEventHandler(this.CustomSize2NumericUpDown_Validating);
            // 
            // _XLabel
            // 
            this._XLabel.Font = ((System.Drawing.Font)(resources.GetObject("_XLabel.Font")));
            this._XLabel.Image = null;
            this._XLabel.Location = ((System.Drawing.Point)(resources.GetObject("_XLabel.Location")));
            this._XLabel.Name = "_XLabel";
            this._XLabel.Size = ((System.Drawing.Size)(resources.GetObject("_XLabel.Size")));
            this._XLabel.TabIndex = 8;
            this._XLabel.Text = resources.GetString("_XLabel.Text");
            this._XLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_XLabel.TextAlign")));
            this._XLabel.UseMnemonic = false;
            // 
            // _CustomSizeLabel
            // 
            this._CustomSizeLabel.Font = ((System.Drawing.Font)(resources.GetObject("_CustomSizeLabel.Font")));
            this._CustomSizeLabel.Image = null;
            this._CustomSizeLabel.Location = ((System.Drawing.Point)(resources.GetObject("_CustomSizeLabel.Location")));
            this._CustomSizeLabel.Name = "_CustomSizeLabel";
            this._CustomSizeLabel.Size = ((System.Drawing.Size)(resources.GetObject("_CustomSizeLabel.Size")));
            this._CustomSizeLabel.TabIndex = 2;
            this._CustomSizeLabel.Text = resources.GetString("_CustomSizeLabel.Text");
            this._CustomSizeLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_CustomSizeLabel.TextAlign")));
            // 
            // CustomizeForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.ControlBox = false;
            this.Controls.Add(this._CustomSize);
            this.Controls.Add(this._CustomizeTitle);
            this.Controls.Add(this._ClearAllButton);
            this.Controls.Add(this._ApplyToAllButton);
            this.Controls.Add(this._CancelButton);
            this.Controls.Add(this._OKButton);
            this.Controls.Add(this._PhotoSizeAndQuantities);
            this.Controls.Add(this._Totals);
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "CustomizeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this._Totals.ResumeLayout(false);
            this._TotalsPanel.ResumeLayout(false);
            this._PhotoSizeAndQuantities.ResumeLayout(false);
            this._PhotoSizesPanel.ResumeLayout(false);
            this._CustomSize.ResumeLayout(false);
            this._CustomSizePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._CustomSize1NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._CustomSize2NumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        #region Public Properties

        /// <summary>
        /// Must be set before ShowUI or InitializeBinPacking, which read _CustomizeData directly.
        /// ShowUI copies the caller's settings into this object and, unless canceled, returns this
        /// same instance.
        /// </summary>
        public CustomizeData CustomizeData
        {
            get {return _CustomizeData;}
            set {_CustomizeData = value;}
        }

        /// <summary>
        /// Runs one time until ResetInitializedFlag is called. The order matters: the size list is
        /// trimmed to the paper before the per-photo lists are built from it, so each photo's list
        /// holds the sizes the controls show, and the controls are labelled only after trimming.
        /// </summary>
        public void InitializeBinPacking(CustomizeData settings, PhotoPrintData printData)
        {
            // After the first run these steps are skipped until ResetInitializedFlag clears the
            // flag.
            if ( !_Initialized)
            {
                // Reads the size file only on this first run, then rebuilds the local size list
                // with Full page and Custom at the end.
                GetWorldPhotoSizes();
                // Also records the paper's long and short sides used to check custom sizes.
                RemovePhotoSizesLargerThanPaperSize(printData);
                // Appends one entry per remaining size to every photo's list without clearing it
                // first, so those lists are expected to start empty. Default quantities come from
                // settings.TemplateRegion while the photos come from _CustomizeData.
                InitializeBinPackPhotoSizeCollection(settings);
                // Labels the visible rows, hides the rest, zeroes quantities after the custom slot
                // and disables the custom row.
                InitializePhotoSizeControls();

                // Fills the unit list and selects the default unit; it returns at once if the list
                // is already filled.
                InitCustomSizePhotoSettings();
                _Initialized = true;
            }
        }

        /// <summary>
        /// Matches the asset to its bin-pack photo by exact, case-sensitive path. Only the last
        /// match, searching from the end, gets default quantities. If nothing matches, nothing
        /// changes.
        /// </summary>
        public void InitializeNewAsset(AssetBase asset, CustomizeData customizeData, PhotoPrintData printData)
        {
            // The asset is looked up among the photos already in the bin-pack data; a new asset is
            // expected to have an entry there with an empty size list.
            PhotoCollection photoCollection = customizeData.BinPackData.PhotoList;
            for (int i = photoCollection.Count - 1; i >= 0; i--)
            {
                if (string.Compare(photoCollection[i].Path, asset.PathName) == 0)
                {
                    // By the time assets are added, _Initialized is normally true, so the size
                    // file is not read again; the local list is only rebuilt.
                    GetWorldPhotoSizes();
                    // The per-photo list is built from the sizes left after trimming to the
                    // paper, so it holds the same sizes, in the same order, as the controls show.
                    RemovePhotoSizesLargerThanPaperSize(printData);
                    // Appends region-default entries to this one photo's list; the other photos
                    // keep their quantities.
                    InitializeBinPackPhoto( photoCollection[i].PhotoSizeList, customizeData);
                    // Refreshes row labels and visibility; it also zeroes quantities after the
                    // custom slot in every photo's list.
                    InitializePhotoSizeControls();

                    return;
                }
            }
        }

        /// <summary>
        /// The next ShowUI or InitializeBinPacking then repeats the whole setup, including reading
        /// the size file and asking the owner for print data.
        /// </summary>
        public void ResetInitializedFlag()
        {
            _Initialized = false;
        }

        /// <summary>
        /// Sets one copy of the Full size, searching from the end and stopping at the first match
        /// found.
        /// </summary>
        public void SetOneFullPage(PhotoSizeCollection photoSizeCollection)
        {
            
            // Searching from the end finds the last Full page entry first.
            for (int i = photoSizeCollection.Count - 1; i >= 0; i--)
            {
                PhotoSizeEnum photoSize = photoSizeCollection[i].StandardSize;
                if (photoSize == PhotoSizeEnum.FullPage )
                {
                    photoSizeCollection[i].Quantity = 1;
                    // Setting the index to -1 ends the loop after the first match, so any earlier
                    // Full page entry keeps its quantity.
                    i = -1;
                }
            }
        }

        /// <summary>
        /// With zero pages OK is disabled, so the dialog cannot be accepted with an empty package.
        /// </summary>
        public void SetTotalPagesValue(int total)
        {
            // Any non-zero total, negative included, enables OK.
            _TotalPagesValue.Text = Convert.ToString(total);
            if ( total == 0)
            {
                _OKButton.Enabled		= false;
                return;
            }

            _OKButton.Enabled = true;
        }

        /// <summary>
        /// Shows the dialog with no owner window.
        /// </summary>
        public CustomizeData ShowUI(CustomizeData settings)
        {
            // A zero handle equals IntPtr.Zero, so the owner-less ShowDialog branch below is
            // taken.
            CustomizeData	binPackData = ShowUI(new IntPtr(0), settings);

            return binPackData;
        }

        /// <summary>
        /// _CustomizeData must already be set through the property; only some of its fields are
        /// copied in here. The BinPackData is cloned first so that Cancel can return the state from
        /// before the dialog opened.
        /// </summary>
        public CustomizeData ShowUI(IntPtr parentHandle, CustomizeData settings)
        {
            // Cleared on each show so an OK from an earlier show does not hide this show's Cancel.
            _OkPressed = false;
            // The box handlers are attached here and removed again right after the dialog closes.
            RegisterEvents();
            // Only these four fields are taken from the caller; other fields of _CustomizeData
            // keep whatever the property set.
            _CustomizeData.AllImages					= settings.AllImages;
            _CustomizeData.BinPackData					= settings.BinPackData;
            _CustomizeData.TemplateRegion				= settings.TemplateRegion;
            _CustomizeData.Tray							= settings.Tray;

            // A separate object, so on cancel the caller receives a different instance from the
            // one edited by the dialog.
            CustomizeData oldSettings					= new CustomizeData();
            oldSettings.AllImages						= settings.AllImages;
            oldSettings.BinPackData						= (IXVEVO.CUE.Printing.Subsystem.BinPackData)settings.BinPackData.Clone();
            oldSettings.TemplateRegion					= settings.TemplateRegion;
            oldSettings.Tray							= settings.Tray;

            if (!_Initialized)
            {
                PhotoPrintData printData = null;
                GetPhotoPrintDataEventArgs e = new GetPhotoPrintDataEventArgs(printData);
                // The handler has to fill in e.PhotoPrintData. The null printData passed in is
                // only a placeholder in the arguments.
                GetPhotoPrintData(this, e);
                // The sizes are trimmed to the paper described by whatever print data the handler
                // supplied.
                InitializeBinPacking(settings, e.PhotoPrintData);
            }
            // Totals are rebuilt from the data on every show, not only the first, so they match
            // any changes made while the dialog was closed.
            InitializeCustomPackageTotals();

            //Now layout the custom image list
            if(_CurrentImageIndex >= settings.AllImages.Count)
            {
                _CurrentImageIndex = 0;
                _FourButtonTrayNavigationControl.CurrentIndex = _CurrentImageIndex;
            }

            // This thumbnail is found by ImageName in AllImages, while navigation later finds
            // thumbnails by PathName in the tray.
            _PictureBox.Image = GetThumbnail(settings.AllImages[_CurrentImageIndex].ImageName);

            // The navigator is given a tray only if it has none, so later shows keep the tray set
            // on the first.
            if (_FourButtonTrayNavigationControl.Tray == null)
            {
                _FourButtonTrayNavigationControl.Tray = settings.Tray;
            }
            AssetList assetCollection = settings.Tray.AllItems();
           // The navigator's total comes from the tray's item count.
           _FourButtonTrayNavigationControl.Total = assetCollection.Count;

            //Finally, Load the Image Sizes
            LoadImageSizeQuantities(settings.BinPackData.PhotoList[_CurrentImageIndex].PhotoSizeList);

            if (parentHandle != IntPtr.Zero)
            {
                // The handle is turned into its managed control to act as owner; ShowDialog blocks
                // until the form closes.
                ShowDialog(System.Windows.Forms.Control.FromHandle(parentHandle));
            }
            else
            {
                ShowDialog();
            }
            // Unhooking the box handlers after the dialog closes stops later programmatic Value
            // changes from changing totals while the form is hidden.
            UnRegisterEvents();

            CustomizeData returnVal;
            // Canceled is set to false by OK and to true by Cancel, the title-bar close or Closing
            // when OK was not pressed.
            if (_CustomizeData.Canceled)
            {
                // When cancelled, the caller gets the clone taken before showing, with Canceled
                // set.
                oldSettings.Canceled = _CustomizeData.Canceled;
                returnVal = oldSettings;
            }
            else
            {
                // The caller gets back the same object it set through the property, with the
                // dialog's edits.
                returnVal = _CustomizeData;
            }
            return returnVal;
        }


        /// <summary>
        /// Call after the paper changes. The size list is rebuilt and trimmed for the new paper,
        /// and each photo's list is rebuilt to match while keeping its old entries for sizes that
        /// still fit.
        /// </summary>
        public void UpdatePhotoSizeList(PhotoPrintData printData)
        {
            GetWorldPhotoSizes();
            RemovePhotoSizesLargerThanPaperSize(printData);

            // Each photo's list is built again from the sizes the new paper takes, keeping the
            // entry of every size it already had, so the boxes stay in step with their labels.
            PhotoCollection photoCollection = _CustomizeData.BinPackData.PhotoList;
            for (int i = 0; i < photoCollection.Count; i++)
            {
                PhotoSizeCollection photoSizeCollection = photoCollection[i].PhotoSizeList;
                // The old list is cloned before clearing so its entries can be copied back by
                // size.
                PhotoSizeCollection oldPhotoSizes = (PhotoSizeCollection) photoSizeCollection.Clone();
                photoSizeCollection.Clear();
                // The rebuilt list starts with region-default quantities for every size the new
                // paper allows.
                InitializeBinPackPhoto( photoSizeCollection, _CustomizeData);
                for (int j = 0; j < photoSizeCollection.Count; j++)
                {
                    for (int k = 0; k < oldPhotoSizes.Count; k++)
                    {
                        if (oldPhotoSizes[k].StandardSize == photoSizeCollection[j].StandardSize)
                        {
                            // The new default entry is replaced by the old entry of the same size.
                            // Example: old 5x7 quantity 3 replaces a default 1. Sizes the new
                            // paper drops lose their entries, and the old Custom entry brings back
                            // its saved dimensions.
                            photoSizeCollection[j] = oldPhotoSizes[k];
                        }
                    }
                }
            }
            // Row labels and visibility are redone for the new list, and quantities after the
            // custom slot are zeroed.
            InitializePhotoSizeControls();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Skin colours are applied only at run time. The designer has no skin to read.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The base call raises the Load event before the skin colour is applied.
            base.OnLoad(e);

            if (!DesignMode)
            {
                // Only the background colour comes from the skin.
                LoadOVColors();
            }
        }
		
        #endregion

        #region Public Methods

        /// <summary>
        /// The guard flag stops handlers from being added twice when the dialog is shown more than
        /// once.
        /// </summary>
        public void RegisterEvents()
        {
            if ( !_InitializedEvents)
            {	
                _NumericBox1.ValueChanged	+= new NumericBox.NumericValueChangedEventHandler(_NumericBox1_ValueChanged);
                _NumericBox2.ValueChanged	+= new NumericBox.NumericValueChangedEventHandler(_NumericBox2_ValueChanged);
                _NumericBox3.ValueChanged	+= new NumericBox.NumericValueChangedEventHandler(_NumericBox3_ValueChanged);
                _NumericBox4.ValueChanged	+= new NumericBox.NumericValueChangedEventHandler(_NumericBox4_ValueChanged);
                _NumericBox5.ValueChanged	+= new NumericBox.NumericValueChangedEventHandler(_NumericBox5_ValueChanged);
                _NumericBox6.ValueChanged	+= new NumericBox.NumericValueChangedEventHandler(_NumericBox6_ValueChanged);
                _NumericBox7.ValueChanged	+= new NumericBox.NumericValueChangedEventHandler(_NumericBox7_ValueChanged);
                _NumericBox8.ValueChanged	+= new NumericBox.NumericValueChangedEventHandler(_NumericBox8_ValueChanged);
                _NumericBox9.ValueChanged	+= new NumericBox.NumericValueChangedEventHandler(_NumericBox9_ValueChanged);
                _NumericBox10.ValueChanged	+= new NumericBox.NumericValueChangedEventHandler(_NumericBox10_ValueChanged);

                // Set only after all ten handlers are attached.
                _InitializedEvents			= true;
            }
        }

        /// <summary>
        /// Removes all ten handlers whether or not they were attached; removing a handler that is
        /// not attached has no effect.
        /// </summary>
        public void UnRegisterEvents()
        {
            _NumericBox1.ValueChanged	-= new NumericBox.NumericValueChangedEventHandler(_NumericBox1_ValueChanged);
            _NumericBox2.ValueChanged	-= new NumericBox.NumericValueChangedEventHandler(_NumericBox2_ValueChanged);
            _NumericBox3.ValueChanged	-= new NumericBox.NumericValueChangedEventHandler(_NumericBox3_ValueChanged);
            _NumericBox4.ValueChanged	-= new NumericBox.NumericValueChangedEventHandler(_NumericBox4_ValueChanged);
            _NumericBox5.ValueChanged	-= new NumericBox.NumericValueChangedEventHandler(_NumericBox5_ValueChanged);
            _NumericBox6.ValueChanged	-= new NumericBox.NumericValueChangedEventHandler(_NumericBox6_ValueChanged);
            _NumericBox7.ValueChanged	-= new NumericBox.NumericValueChangedEventHandler(_NumericBox7_ValueChanged);
            _NumericBox8.ValueChanged	-= new NumericBox.NumericValueChangedEventHandler(_NumericBox8_ValueChanged);
            _NumericBox9.ValueChanged	-= new NumericBox.NumericValueChangedEventHandler(_NumericBox9_ValueChanged);
            _NumericBox10.ValueChanged	-= new NumericBox.NumericValueChangedEventHandler(_NumericBox10_ValueChanged);

            // Clearing the flag lets the next ShowUI attach the handlers again.
            _InitializedEvents			= false;
        }
        #endregion 

        #region Private Methods

        private void LoadOVColors()
        {
            // The colour is looked up by the name "White" in the current skin.
            this.BackColor	= IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("White");
        }
		
        /// <summary>
        /// Any failure to make the thumbnail gives null, so the picture box goes blank instead of
        /// throwing.
        /// </summary>
        private System.Drawing.Image GetThumbnail(string fileName)
        {
            try
            {
                // The thumbnail is made at the picture box's current size, on the calling thread.
                LEAD.Drawing.Image	leadImage	= Gallery.Thumbnails.GenerateThumbnail.GenerateThumbnailInForeground(fileName, _PictureBox.Width, _PictureBox.Height);

                // Converts the LEAD image into a System.Drawing image for the picture box.
                return leadImage.ToImage();
            }
            catch(Exception)
            {
            }
            // Reached only after an exception; the caller puts null into the picture box.
            return null;

        }

        /// <summary>
        /// Builds the list of sizes shown as rows. The order is load-bearing: regional sizes first,
        /// then Full, then Custom last. The last-slot mapping in Load/SaveImageSizeQuantities
        /// depends on Custom being the final entry.
        /// </summary>
        private void GetWorldPhotoSizes()
        {
            // The size file is read only before first initialization; later calls rebuild the
            // local list from data already read.
            if( !_Initialized)
            {
                // The shared data folder is resolved by macro name at the time of the call.
                string sharedDataDir = _CtxMgr.GetPath(MacroStrings.SharedDataDir);
                _WorldPhotoSizes.ReadPhotoSizeFile(sharedDataDir);
            }

            // The region is read on every call, so AP-specific removals run again after each
            // rebuild.
            _WorldRegion		= _WorldPhotoSizes.GetRegion();
            // The local list is replaced on each call, so callers trim it to the paper again after
            // every rebuild.
            _LocalPhotoSizes	= _WorldPhotoSizes.GetPhotoSizes();

            // Only the Asia region drops these sizes.
            if( _WorldRegion == Locale.LOCALE_ASIA)
            {
                for ( int i = 0 ; i < _LocalPhotoSizes.Count ; i++)
                {
                    // The panoramic sizes, 4x12 and 4x10 inches, have no size name of their own.
                    if( _LocalPhotoSizes[i].UnitEnumVal == UnitEnum.Inches && _LocalPhotoSizes[i].Width == 4 &&
                        (_LocalPhotoSizes[i].Height == 12 || _LocalPhotoSizes[i].Height == 10))
                    {
                        _LocalPhotoSizes.RemoveAt(i);
                        // Step the index back so the element shifted into slot i is not skipped.
                        i--; //since we removed one the next will be in the current index
                    }
                }
            }

            WorldSize customPhotoSize	= new WorldSize();
            // The Full page entry is added here without a size; SetCurrentPaperSize fills in its
            // width and height from the paper.
            customPhotoSize.PhotoEnumVal = PhotoSizeEnum.FullPage;
            _LocalPhotoSizes.Add(customPhotoSize);

            WorldSize customActualSize	= new WorldSize();
            customActualSize.PhotoEnumVal = PhotoSizeEnum.Custom;
            // Marking Custom as inches means the paper check in
            // RemovePhotoSizesLargerThanPaperSize compares its dimensions without conversion.
            customActualSize.UnitEnumVal  = UnitEnum.Inches;
            // Custom is added last so it sits at the end of the list, where the slot mapping
            // expects it.
            _LocalPhotoSizes.Add(customActualSize);
       }

        /// <summary>
        /// Drops every local size whose height or width exceeds the paper minus the unprintable
        /// right or bottom margin. It also records the paper's long and short sides for the
        /// custom-size limit checks.
        /// </summary>
        private void RemovePhotoSizesLargerThanPaperSize(PhotoPrintData printData)
        {
            // The printer's default page settings describe the paper the sizes are checked
            // against.
            System.Drawing.Printing.PageSettings pageSettings = printData.PrintDocument.DefaultPageSettings;
            // PaperSize is in hundredths of an inch, so 850 becomes 8.5 inches.
            float heightOfPaper = (float)(pageSettings.PaperSize.Height) / 100.0f;	// convert to inches used by photo size collection
            float widthOfPaper = (float)(pageSettings.PaperSize.Width) / 100.0f;	// convert to inches used by photo size collection

            // Printable area and physical offsets come from the printer and are treated as
            // hundredths of an inch, like the paper size.
            RectangleF printableArea = Win32Print.GetPagePrintableArea(printData.PrintDocument);
            PointF physicalOffsets = Win32Print.GetPagePhysicalOffsets(printData.PrintDocument);

            // The right margin is the part of the paper past the printable area's right edge,
            // offset by the physical offset, clamped to zero. Example: offset 25, width 8.5 in,
            // printable right 825 gives 0.25 + 8.5 - 8.25 = 0.5 in.
            float rightMargin		= (float) Math.Max(0, ((float)physicalOffsets.X/100.0f) + widthOfPaper - ((float)printableArea.Right/100.0f));
            // Same rule for the bottom. Example: offset 25, height 11 in, printable bottom 1075
            // gives 0.25 + 11 - 10.75 = 0.5 in.
            float bottomMargin	= (float) Math.Max(0, ((float)physicalOffsets.Y/100.0f) + heightOfPaper - ((float)printableArea.Bottom/100.0f));

            double compareHeightOfPhoto = 0.0;
            double compareWidthOfPhoto = 0.0;

            // Example: 8.5 by 11 paper gives a long side of 11 and a short side of 8.5. Square
            // paper takes the else branch, and both limits are equal.
            if ( heightOfPaper > widthOfPaper)
            {
                MaxPaperSize_Upper_InInch = heightOfPaper;
                MaxPaperSize_Lower_InInch = widthOfPaper;
            }
            else
            {
                MaxPaperSize_Upper_InInch = widthOfPaper;
                MaxPaperSize_Lower_InInch = heightOfPaper;
            }

            // The photo's height is compared with the paper's height and its width with the
            // paper's width, both after removing the margin.
            for( int i = 0; i < _LocalPhotoSizes.Count; i++)
            {
                compareHeightOfPhoto = _LocalPhotoSizes[i].Height;
                compareWidthOfPhoto = _LocalPhotoSizes[i].Width;
                // Sizes not in inches are converted with 25.4 mm or 2.54 cm per inch before
                // comparing. Any unit other than inch or millimetre is treated as centimetres.
                if( _LocalPhotoSizes[i].UnitEnumVal != UnitEnum.Inches )
                {
                    if( _LocalPhotoSizes[i].UnitEnumVal == UnitEnum.Millimeters )
                    {
                        compareHeightOfPhoto /= 25.4;
                        compareWidthOfPhoto /= 25.4;
                    }
                    else // == CENTIMETERS)
                    {
                        compareHeightOfPhoto /= 2.54;
                        compareWidthOfPhoto /= 2.54;
                    }
                }

                // The comparison is not rotated, so a size that fits only when turned sideways is
                // still removed.
                if ( compareHeightOfPhoto > heightOfPaper - bottomMargin ||
                     compareWidthOfPhoto > widthOfPaper - rightMargin ) 
                {
                    _LocalPhotoSizes.RemoveAt(i);
                    // Step back so the next element, now at index i, is still checked.
                    i--;
                }
            }
        }

        /// <summary>
        /// Fills the ten boxes from a photo's size list and records each value as the starting
        /// point for total differences.
        /// </summary>
        private void LoadImageSizeQuantities(  PhotoSizeCollection photoSizeCollection )
        {
            // Slot mapping: the last local size (the Custom entry, added last by
            // GetWorldPhotoSizes) always shows in the box just after the visible standard sizes,
            // but its quantity lives in the last element of the photo's size list. When that last
            // box is reached, its slot index is zeroed and the value is read from Count-1 instead.
            // Example: 5 local sizes put the custom quantity in box 5 (index 4), read from
            // photoSizeCollection[Count-1].
            int numBinPackPhotoSizes = _LocalPhotoSizes.Count-1;

            bool handled = false;
            int i;
            // Each block loads one box from the same list index and stops the chain once the
            // custom slot is reached, so boxes after it keep their previous values.
            if(!handled && numBinPackPhotoSizes >= 0)
            {
                i = 0;
                _NumericBox1.Value = photoSizeCollection[i].Quantity;
                _OriginalPhotoSizeValue[i] = _NumericBox1.Value;

                if(numBinPackPhotoSizes == i)
                {
                    handled = true;
                    _OriginalPhotoSizeValue[i] = 0;
                    // When the list has one entry per local size, Count-1 equals this slot's index
                    // and the reload reads the same element; the zeroed record at index i is then
                    // overwritten with the same value.
                    _NumericBox1.Value = photoSizeCollection[photoSizeCollection.Count -1].Quantity;
                    _OriginalPhotoSizeValue[photoSizeCollection.Count-1] = _NumericBox1.Value;
                }
            }
            if(!handled && numBinPackPhotoSizes >= 1)
            {
                i = 1;
                _NumericBox2.Value = photoSizeCollection[i].Quantity;
                _OriginalPhotoSizeValue[i] = _NumericBox2.Value;

                if(numBinPackPhotoSizes == i)
                {
                    handled = true;
                    _OriginalPhotoSizeValue[i] = 0;
                    _NumericBox2.Value = photoSizeCollection[photoSizeCollection.Count -1].Quantity;
                    _OriginalPhotoSizeValue[photoSizeCollection.Count-1] = _NumericBox2.Value;
                }
            }
            if(!handled && numBinPackPhotoSizes >= 2)
            {
                i = 2;
                _NumericBox3.Value = photoSizeCollection[i].Quantity;
                // Example: with 3 local sizes the third box loads index 2, then reloads from the
                // list's last element and records it at Count-1.
                _OriginalPhotoSizeValue[i] = _NumericBox3.Value;

                if(numBinPackPhotoSizes == i)
                {
                    handled = true;
                    _OriginalPhotoSizeValue[i] = 0;
                    _NumericBox3.Value = photoSizeCollection[photoSizeCollection.Count -1].Quantity;
                    _OriginalPhotoSizeValue[photoSizeCollection.Count-1] = _NumericBox3.Value;
                }
            }
            if(!handled && numBinPackPhotoSizes >= 3)
            {
                i = 3;
                _NumericBox4.Value = photoSizeCollection[i].Quantity;
                _OriginalPhotoSizeValue[i] = _NumericBox4.Value;

                if(numBinPackPhotoSizes == i)
                {
                    handled = true;
                    _OriginalPhotoSizeValue[i] = 0;
                    _NumericBox4.Value = photoSizeCollection[photoSizeCollection.Count -1].Quantity;
                    _OriginalPhotoSizeValue[photoSizeCollection.Count-1] = _NumericBox4.Value;
                }
            }
            if(!handled && numBinPackPhotoSizes >= 4)
            {
                i = 4;
                _NumericBox5.Value = photoSizeCollection[i].Quantity;
                _OriginalPhotoSizeValue[i] = _NumericBox5.Value;

                if(numBinPackPhotoSizes == i)
                {
                    handled = true;
                    _OriginalPhotoSizeValue[i] = 0;
                    _NumericBox5.Value = photoSizeCollection[photoSizeCollection.Count -1].Quantity;
                    _OriginalPhotoSizeValue[photoSizeCollection.Count-1] = _NumericBox5.Value;
                }
            }
            if(!handled && numBinPackPhotoSizes >= 5)
            {
                i = 5;
                _NumericBox6.Value = photoSizeCollection[i].Quantity;
                _OriginalPhotoSizeValue[i] = _NumericBox6.Value;

                if(numBinPackPhotoSizes == i)
                {
                    handled = true;
                    _OriginalPhotoSizeValue[i] = 0;
                    _NumericBox6.Value = photoSizeCollection[photoSizeCollection.Count -1].Quantity;
                    _OriginalPhotoSizeValue[photoSizeCollection.Count-1] = _NumericBox6.Value;
                }
            }
            if(!handled && numBinPackPhotoSizes >= 6)
            {
                i = 6;
                _NumericBox7.Value = photoSizeCollection[i].Quantity;
                _OriginalPhotoSizeValue[i] = _NumericBox7.Value;

                if(numBinPackPhotoSizes == i)
                {
                    handled = true;
                    _OriginalPhotoSizeValue[i] = 0;
                    _NumericBox7.Value = photoSizeCollection[photoSizeCollection.Count -1].Quantity;
                    _OriginalPhotoSizeValue[photoSizeCollection.Count-1] = _NumericBox7.Value;
                }
            }
            if(!handled && numBinPackPhotoSizes >= 7)
            {
                i = 7;
                _NumericBox8.Value = photoSizeCollection[i].Quantity;
                _OriginalPhotoSizeValue[i] = _NumericBox8.Value;

                if(numBinPackPhotoSizes == i)
                {
                    handled = true;
                    _OriginalPhotoSizeValue[i] = 0;
                    _NumericBox8.Value = photoSizeCollection[photoSizeCollection.Count -1].Quantity;
                    _OriginalPhotoSizeValue[photoSizeCollection.Count-1] = _NumericBox8.Value;
                }
            }
            if(!handled && numBinPackPhotoSizes >= 8)
            {
                i = 8;
                _NumericBox9.Value = photoSizeCollection[i].Quantity;
                _OriginalPhotoSizeValue[i] = _NumericBox9.Value;

                if(numBinPackPhotoSizes == i)
                {
                    handled = true;
                    _OriginalPhotoSizeValue[i] = 0;
                    _NumericBox9.Value = photoSizeCollection[photoSizeCollection.Count -1].Quantity;
                    _OriginalPhotoSizeValue[photoSizeCollection.Count-1] = _NumericBox9.Value;
                }
            }
            if(!handled && numBinPackPhotoSizes >= 9)
            {
                i = 9;
                _NumericBox10.Value = photoSizeCollection[i].Quantity;
                _OriginalPhotoSizeValue[i] = _NumericBox10.Value;

                if(numBinPackPhotoSizes == i)
                {
                    handled = true;
                    _OriginalPhotoSizeValue[i] = 0;
                    _NumericBox10.Value = photoSizeCollection[photoSizeCollection.Count -1].Quantity;
                    _OriginalPhotoSizeValue[photoSizeCollection.Count-1] = _NumericBox10.Value;
                }
            }
        }

        /// <summary>
        /// Mirror of LoadImageSizeQuantities: box k writes to list index k, except the last visible
        /// box, which writes to the final list element and zeroes its own index. The two methods
        /// must keep the same mapping, or quantities land on the wrong sizes when switching
        /// pictures.
        /// </summary>
        private void SaveImageSizeQuantities( PhotoSizeCollection photoSizeCollection )
        {
            // Any exception, such as an index past the end of a short list, is swallowed; writes
            // made before it stay in place.
            try
            {
                // With 10 boxes and PhotoSizesMax of 10, more than 10 local sizes leaves the extra
                // ones with no box and no saved quantity.
                int numBinPackPhotoSizes = _LocalPhotoSizes.Count-1;

                bool handled = false;
                if(!handled && numBinPackPhotoSizes >= 0)
                {
                    // Box 1 always writes list index 0 when at least one size exists.
                    photoSizeCollection[0].Quantity = _NumericBox1.Value;
                    if(numBinPackPhotoSizes == 0)
                    {
                        handled = true;
                        // Zeroing and then writing the last element restores the value when this
                        // slot is itself the last element. Example: a list of 1 gets index 0 set
                        // to 0, then set back to the box value.
                        photoSizeCollection[0].Quantity = 0;	 
                        photoSizeCollection[photoSizeCollection.Count-1].Quantity = _NumericBox1.Value;
                    }
                }
                if(!handled && numBinPackPhotoSizes >= 1)
                {
                    photoSizeCollection[1].Quantity = _NumericBox2.Value;
                    if(numBinPackPhotoSizes == 1)
                    {
                        handled = true;
                        photoSizeCollection[1].Quantity = 0;
                        photoSizeCollection[photoSizeCollection.Count-1].Quantity = _NumericBox2.Value;
                    }
                }
                if(!handled && numBinPackPhotoSizes >= 2)
                {
                    photoSizeCollection[2].Quantity = _NumericBox3.Value;
                    if(numBinPackPhotoSizes == 2)
                    {
                        handled = true;
                        photoSizeCollection[2].Quantity = 0;
                        photoSizeCollection[photoSizeCollection.Count-1].Quantity = _NumericBox3.Value;
                    }
                }
                if(!handled && numBinPackPhotoSizes >= 3)
                {
                    photoSizeCollection[3].Quantity = _NumericBox4.Value;
                    if(numBinPackPhotoSizes == 3)
                    {
                        handled = true;
                        photoSizeCollection[3].Quantity = 0;
                        photoSizeCollection[photoSizeCollection.Count-1].Quantity = _NumericBox4.Value;
                    }
                }
                if(!handled && numBinPackPhotoSizes >= 4)
                {
                    photoSizeCollection[4].Quantity = _NumericBox5.Value;
                    if(numBinPackPhotoSizes == 4)
                    {
                        handled = true;
                        photoSizeCollection[4].Quantity = 0;
                        photoSizeCollection[photoSizeCollection.Count-1].Quantity = _NumericBox5.Value;
                    }
                }
                if(!handled && numBinPackPhotoSizes >= 5)
                {
                    photoSizeCollection[5].Quantity = _NumericBox6.Value;
                    if(numBinPackPhotoSizes == 5)
                    {
                        handled = true;
                        photoSizeCollection[5].Quantity = 0;
                        photoSizeCollection[photoSizeCollection.Count-1].Quantity = _NumericBox6.Value;
                    }
                }
                if(!handled && numBinPackPhotoSizes >= 6)
                {
                    photoSizeCollection[6].Quantity = _NumericBox7.Value;
                    if(numBinPackPhotoSizes == 6)
                    {
                        handled = true;
                        photoSizeCollection[6].Quantity = 0;
                        photoSizeCollection[photoSizeCollection.Count-1].Quantity = _NumericBox7.Value;
                    }
                }
                if(!handled && numBinPackPhotoSizes >= 7)
                {
                    photoSizeCollection[7].Quantity = _NumericBox8.Value;
                    if(numBinPackPhotoSizes == 7)
                    {
                        handled = true;
                        photoSizeCollection[7].Quantity = 0;
                        photoSizeCollection[photoSizeCollection.Count-1].Quantity = _NumericBox8.Value;
                    }
                }
                if(!handled && numBinPackPhotoSizes >= 8)
                {
                    photoSizeCollection[8].Quantity = _NumericBox9.Value;
                    if(numBinPackPhotoSizes == 8)
                    {
                        handled = true;
                        photoSizeCollection[8].Quantity = 0;
                        photoSizeCollection[photoSizeCollection.Count-1].Quantity = _NumericBox9.Value;
                    }
                }
                if(!handled && numBinPackPhotoSizes >= 9)
                {
                    photoSizeCollection[9].Quantity = _NumericBox10.Value;
                    if(numBinPackPhotoSizes == 9)
                    {
                        handled = true;
                        photoSizeCollection[9].Quantity = 0;
                        photoSizeCollection[photoSizeCollection.Count-1].Quantity = _NumericBox10.Value;
                    }
                }
                // The custom width and height are stored on every save, so a photo's custom entry
                // follows the current up-down values and unit.
                SaveCustomImageSizes( photoSizeCollection );
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Appends one entry per local size with region defaults: two of the smallest common print,
        /// one of each of the two larger ones, zero for the rest. An unknown region leaves Quantity
        /// at its type default. It also records where Custom sits, for SaveCustomImageSizes.
        /// </summary>
        private void InitializeBinPackPhoto( PhotoSizeCollection photoSizeCollection, CustomizeData settings )
        {
            // One new entry per local size, in the same order, so entry k in every photo's list
            // lines up with row k+1.
            for(int i = 0; i< _LocalPhotoSizes.Count ; i++)
            {
                PhotoSize photoSize = new PhotoSize();
                // Only the standard size is set here; custom dimensions are added later by
                // SaveCustomImageSizes.
                photoSize.StandardSize = _LocalPhotoSizes[i].PhotoEnumVal;

                if( _LocalPhotoSizes[i].PhotoEnumVal == PhotoSizeEnum.Custom)
                {
                    // _CustomPos is shared by all photos, so every photo's list must place Custom
                    // at the same index.
                    _CustomPos = i;
                }

                // The entry is added before its quantity is set; setting it afterwards still works
                // because the same object is changed.
                photoSizeCollection.Add(photoSize);
                // Defaults follow the template region from settings, not the locale read from the
                // size file.
                switch (settings.TemplateRegion)
                {
                    // Example: in the US region a list holding 4x6, 5x7, 8x10, Full and Custom
                    // gets 2, 1, 1, 0 and 0.
                    case TemplateRegion.US:
                    {
                        switch(photoSize.StandardSize)
                        {
                            case PhotoSizeEnum.in4x6:
                                photoSize.Quantity = 2;
                                break;
                            case PhotoSizeEnum.in5x7:
                                photoSize.Quantity = 1;
                                break;
                            case PhotoSizeEnum.in8x10:
                                photoSize.Quantity = 1;
                                break;
                            default:
                                photoSize.Quantity = 0;
                                break;
                        }break;
                    }
                    // Same defaults as the US region.
                    case TemplateRegion.AP:
                    {
                        switch(photoSize.StandardSize)
                        {
                            case PhotoSizeEnum.in4x6:
                                photoSize.Quantity = 2;
                                break;
                            case PhotoSizeEnum.in5x7:
                                photoSize.Quantity = 1;
                                break;
                            case PhotoSizeEnum.in8x10:
                                photoSize.Quantity = 1;
                                break;
                            default:
                                photoSize.Quantity = 0;
                                break;
                        }break;
                    }
                    // Metric defaults: two 10x15 cm, one 13x18 cm and one 15x21 cm.
                    case TemplateRegion.Euro:
                    {
                        switch(photoSize.StandardSize)
                        {
                            case PhotoSizeEnum.cm10x15:
                                photoSize.Quantity = 2;
                                break;
                            case PhotoSizeEnum.cm13x18:
                                photoSize.Quantity = 1;
                                break;
                            case PhotoSizeEnum.cm15x21:
                                photoSize.Quantity = 1;
                                break;
                            default:
                                photoSize.Quantity = 0;
                                break;
                        }break;
                    }
                    // Like Euro, but with L2Size in place of 13x18 cm.
                    case TemplateRegion.Japan:
                    {
                        switch(photoSize.StandardSize)
                        {
                            case PhotoSizeEnum.cm10x15:
                                photoSize.Quantity = 2;
                                break;
                            case PhotoSizeEnum.L2Size:
                                photoSize.Quantity = 1;
                                break;
                            case PhotoSizeEnum.cm15x21:
                                photoSize.Quantity = 1;
                                break;
                            default:
                                photoSize.Quantity = 0;
                                break;
                        }break;
                    }
                    // Any other region leaves Quantity at its default, as noted above.
                    default:
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Gives every photo in _CustomizeData an entry for each local size, using the region in
        /// settings for defaults.
        /// </summary>
        private void InitializeBinPackPhotoSizeCollection(CustomizeData settings)
        {
            IXVEVO.CUE.Printing.Subsystem.PhotoCollection photoCollection = _CustomizeData.BinPackData.PhotoList;
            for(int binPackPhotoIndex = 0 ; binPackPhotoIndex < photoCollection.Count ; binPackPhotoIndex++)
            {
                // Appends to each photo's list; see InitializeBinPacking for why the lists are
                // expected to be empty.
                InitializeBinPackPhoto( photoCollection[binPackPhotoIndex].PhotoSizeList, settings);
            }
        }

        /// <summary>
        /// Shows one row and one totals line per local size, up to ten, and hides the rest. Each
        /// label comes from the size's resource key. Once the last size is placed, quantities
        /// beyond it are zeroed for all photos.
        /// </summary>
        private void InitializePhotoSizeControls()
        {
            // Set once the custom slot (the last local size) has its row; every row after it is
            // hidden.
            bool handled = false;
            // Index of the last local size. An empty list gives -1 and hides all ten rows.
            int i = _LocalPhotoSizes.Count - 1;

            if (handled == false && (i >= 0))
            {
                _NumericBox1.Visible = true;
                _Quantity1.Visible = true;
                _SummaryQuantity1.Visible = true;
                _SummaryLabel1.Visible = true;
                // The caption is looked up by the size's resource key each time, so it follows the
                // current culture.
                _Quantity1.Text = _Resources.StringResourceManager.GetString(_LocalPhotoSizes[0].ResourceKeyName);
                // The totals line shows the same caption as the input row.
                _SummaryLabel1.Text = _Quantity1.Text; 
                
                // The last local size is Custom, so reaching it means the remaining rows have
                // nothing to show.
                if (i == 0)
                {
                    handled = true;
                    // Zeroes every photo's quantities from this slot up to, but not including, the
                    // list's last element, where the custom quantity lives.
                    ResetHiddenPhotoSizeQuantities(i);
                }
            }
            else
            {
                // Reached for rows after the custom slot and for rows beyond the local size count.
                _NumericBox1.Visible = false;
                _Quantity1.Visible = false;
                _SummaryQuantity1.Visible = false;
                _SummaryLabel1.Visible = false;
            }

            if (handled == false && (i >= 1))
            {
                _NumericBox2.Visible = true;
                _Quantity2.Visible = true;
                _SummaryQuantity2.Visible = true;
                _SummaryLabel2.Visible = true;
                _Quantity2.Text = _Resources.StringResourceManager.GetString(_LocalPhotoSizes[1].ResourceKeyName);
                _SummaryLabel2.Text = _Quantity2.Text; 
                
                if (i == 1)
                {
                    handled = true;
                    ResetHiddenPhotoSizeQuantities(i);
                }
            }
            else
            {
                _NumericBox2.Visible = false;
                _Quantity2.Visible = false;
                _SummaryQuantity2.Visible = false;
                _SummaryLabel2.Visible = false;
            }

            if (handled == false && (i >= 2))
            {
                _NumericBox3.Visible = true;
                _Quantity3.Visible = true;
                _SummaryQuantity3.Visible = true;
                _SummaryLabel3.Visible = true;
                _Quantity3.Text = _Resources.StringResourceManager.GetString(_LocalPhotoSizes[2].ResourceKeyName);
                _SummaryLabel3.Text = _Quantity3.Text; 
                
                if (i == 2)
                {
                    handled = true;
                    ResetHiddenPhotoSizeQuantities(i);
                }
            }
            else
            {
                _NumericBox3.Visible = false;
                _Quantity3.Visible = false;
                _SummaryQuantity3.Visible = false;
                _SummaryLabel3.Visible = false;
            }

            if (handled == false && (i >= 3))
            {
                _NumericBox4.Visible = true;
                _Quantity4.Visible = true;
                _SummaryQuantity4.Visible = true;
                _SummaryLabel4.Visible = true;
                _Quantity4.Text = _Resources.StringResourceManager.GetString(_LocalPhotoSizes[3].ResourceKeyName);
                _SummaryLabel4.Text = _Quantity4.Text; 
                
                if (i == 3)
                {
                    handled = true;
                    ResetHiddenPhotoSizeQuantities(i);
                }
            }
            else
            {
                _NumericBox4.Visible = false;
                _Quantity4.Visible = false;
                _SummaryQuantity4.Visible = false;
                _SummaryLabel4.Visible = false;
            }

            if (handled == false && (i >= 4))
            {
                _NumericBox5.Visible = true;
                _Quantity5.Visible = true;
                _SummaryQuantity5.Visible = true;
                _SummaryLabel5.Visible = true;
                _Quantity5.Text = _Resources.StringResourceManager.GetString(_LocalPhotoSizes[4].ResourceKeyName);
                _SummaryLabel5.Text = _Quantity5.Text; 

                if (i == 4)
                {
                    handled = true;
                    ResetHiddenPhotoSizeQuantities(i);
                }
            }
            else
            {
                _NumericBox5.Visible = false;
                _Quantity5.Visible = false;
                _SummaryQuantity5.Visible = false;
                _SummaryLabel5.Visible = false;
            }

            if (handled == false && (i >= 5))
            {
                _NumericBox6.Visible = true;
                _Quantity6.Visible = true;
                _SummaryQuantity6.Visible = true;
                _SummaryLabel6.Visible = true;
                _Quantity6.Text = _Resources.StringResourceManager.GetString(_LocalPhotoSizes[5].ResourceKeyName);
                _SummaryLabel6.Text = _Quantity6.Text; 
                
                if (i == 5)
                {
                    handled = true;
                    ResetHiddenPhotoSizeQuantities(i);
                }
            }
            else
            {
                _NumericBox6.Visible = false;
                _Quantity6.Visible = false;
                _SummaryQuantity6.Visible = false;
                _SummaryLabel6.Visible = false;
            }

            if (handled == false && (i >= 6))
            {
                _NumericBox7.Visible = true;
                _Quantity7.Visible = true;
                _SummaryQuantity7.Visible = true;
                _SummaryLabel7.Visible = true;
                _Quantity7.Text = _Resources.StringResourceManager.GetString(_LocalPhotoSizes[6].ResourceKeyName);
                _SummaryLabel7.Text = _Quantity7.Text; 
                
                if (i == 6)
                {
                    handled = true;
                    ResetHiddenPhotoSizeQuantities(i);
                }
            }
            else
            {
                _NumericBox7.Visible = false;
                _Quantity7.Visible = false;
                _SummaryQuantity7.Visible = false;
                _SummaryLabel7.Visible = false;
            }

            if (handled == false && (i >= 7))
            {
                _NumericBox8.Visible = true;
                _Quantity8.Visible = true;
                _SummaryQuantity8.Visible = true;
                _SummaryLabel8.Visible = true;
                _Quantity8.Text = _Resources.StringResourceManager.GetString(_LocalPhotoSizes[7].ResourceKeyName);
                _SummaryLabel8.Text = _Quantity8.Text; 
                
                if (i == 7)
                {
                    handled = true;
                    ResetHiddenPhotoSizeQuantities(i);
                }
            }
            else
            {
                _NumericBox8.Visible = false;
                _Quantity8.Visible = false;
                _SummaryQuantity8.Visible = false;
                _SummaryLabel8.Visible = false;
            }

            if (handled == false && (i >= 8))
            {
                _NumericBox9.Visible = true;
                _Quantity9.Visible = true;
                _SummaryQuantity9.Visible = true;
                _SummaryLabel9.Visible = true;
                _Quantity9.Text = _Resources.StringResourceManager.GetString(_LocalPhotoSizes[8].ResourceKeyName);
                _SummaryLabel9.Text = _Quantity9.Text; 
                
                if (i == 8)
                {
                    handled = true;
                    ResetHiddenPhotoSizeQuantities(i);
                }
            }
            else
            {
                _NumericBox9.Visible = false;
                _Quantity9.Visible = false;
                _SummaryQuantity9.Visible = false;
                _SummaryLabel9.Visible = false;
            }

            // With more than ten local sizes this row is shown, handled stays false and no
            // quantities are reset; the extra sizes get no row.
            if (handled == false && (i >= 9))
            {
                _NumericBox10.Visible = true;
                _Quantity10.Visible = true;
                _SummaryQuantity10.Visible = true;
                _SummaryLabel10.Visible = true;
                _Quantity10.Text = _Resources.StringResourceManager.GetString(_LocalPhotoSizes[9].ResourceKeyName);
                _SummaryLabel10.Text = _Quantity10.Text; 
                
                if (i == 9)
                {
                    handled = true;
                    ResetHiddenPhotoSizeQuantities(i);
                }
            }
            else
            {
                _NumericBox10.Visible = false;
                _Quantity10.Visible = false;
                _SummaryQuantity10.Visible = false;
                _SummaryLabel10.Visible = false;
            }

            // The custom row starts disabled. It is enabled only once both custom dimensions pass
            // validation.
            FindSpecificCustomSizeCtrlsAndEnable(false);

       }

        /// <summary>
        /// Zeroes list indices from index up to, but not including, the last element in every
        /// photo, so the custom quantity at the end survives. The starting index is the slot the
        /// custom quantity is shown in, which is itself stored at the end.
        /// </summary>
        private void ResetHiddenPhotoSizeQuantities(int index)
        {
            try
            {
                // All photos are reset, not only the one on screen.
                for(int j=0;j<_CustomizeData.BinPackData.PhotoList.Count;j++)
                {
                    // The loop bound is Count-1, so the final element is never cleared here.
                    for(int binPackPhotoIndex = index; binPackPhotoIndex < _CustomizeData.BinPackData.PhotoList[j].PhotoSizeList.Count-1;binPackPhotoIndex++)
                    {
                        // Example: index 4 on a list of 6 zeroes entry 4 only; entry 5, the custom
                        // quantity, is kept.
                        _CustomizeData.BinPackData.PhotoList[j].PhotoSizeList[binPackPhotoIndex].Quantity = 0;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Updates the full page photo size and the bin pack paper settings
        /// to match the current paper size.
        /// </summary>
        public void SetCurrentPaperSize(PhotoPrintData printData)
        {
            // Width and Height are in hundredths of an inch less the physical offset. The Full
            // entry's size is updated for every photo and for the local size list.
            System.Drawing.Printing.PageSettings settings = printData.PrintDocument.DefaultPageSettings;
            // Bounds is in hundredths of an inch, the same unit as the physical offsets.
            Rectangle paperSizeRect = settings.Bounds;

            // The offsets are subtracted so the Full page size is the paper less the unprintable
            // left and top edges.
            PointF physOffsets = Win32Print.GetPagePhysicalOffsets(printData.PrintDocument);

            TwoDimUnits customSize;
            IXVEVO.CUE.Printing.Subsystem.BinPackData binPackData = _CustomizeData.BinPackData;
            IXVEVO.CUE.Printing.Subsystem.PhotoCollection photoCollection = binPackData.PhotoList;

            for (int i = 0; i < photoCollection.Count; i++)
            {
                // Searching from the end finds the last Full page entry, the one
                // GetWorldPhotoSizes added.
                for (int j = photoCollection[i].PhotoSizeList.Count - 1; j >= 0; j--)
                {
                    if (photoCollection[i].PhotoSizeList[j].StandardSize == PhotoSizeEnum.FullPage)
                    {
                        // The assignments land on the stored entry only if TwoDimUnits is a
                        // reference type.
                        customSize = photoCollection[i].PhotoSizeList[j].CustomSize;
                        customSize.Width = paperSizeRect.Width - physOffsets.X;
                        customSize.Height = paperSizeRect.Height - physOffsets.Y;
                        // Setting the index to -1 stops after the first match found.
                        j = -1;
                    }
                }
            }

            for (int i = _LocalPhotoSizes.Count - 1; i >= 0; i--)
            {
                if (_LocalPhotoSizes[i].PhotoEnumVal == PhotoSizeEnum.FullPage)
                {
                    // The local Full page size is updated too, so later checks and rebuilds from
                    // it use the current paper.
                    _LocalPhotoSizes[i].Width = paperSizeRect.Width - physOffsets.X;
                    _LocalPhotoSizes[i].Height = paperSizeRect.Height - physOffsets.Y;
                    i = -1;
                }
            }

            // The printable area and offsets are set from page Bounds, not from the Win32
            // printable area used by the paper-size check.
            binPackData.PagePhysicalOffsets = Point.Round(new PointF(settings.Bounds.Left, settings.Bounds.Top));
            // Paper width and height are stored in hundredths of an inch, as PaperSize reports
            // them.
            binPackData.PaperWidth = settings.PaperSize.Width;
            binPackData.PaperHeight = settings.PaperSize.Height;
            // The printable area stored is the page bounds.
            binPackData.PagePrintableArea = settings.Bounds;
        }

        /// <summary>
        ///  SaveSizeQuantitiesAndUpdateUI 
        ///  (1) Save off photo size and quantity    
        ///  (2) Update UI  Total Pages and label
        /// </summary>
        private void SaveSizeQuantitiesAndUpdateUI(int photoSizeIndex, int newValue)
        {
            // Saves the current picture's boxes, then adjusts the matching totals line by the
            // change since the last known value, then asks the owner to recompute total pages.
            string classMethod = "CustomizeForm" ;
            string methodName  = "SaveSizeQuantitiesAndUpdateUI" ;

            try
            {
                // The current picture is the one shown in the boxes, so its list is the one saved.
                IXVEVO.CUE.Printing.Subsystem.PhotoCollection photoCollection = _CustomizeData.BinPackData.PhotoList; 

                // (1) Save off photo size and quantity       
                this.SaveImageSizeQuantities(photoCollection[_CurrentImageIndex].PhotoSizeList);
         
                // (2a) Update UI from current photo size
                int numBinPackPhotoSizes;
                // The custom slot's previous value is tracked at the index of the last list
                // element, matching where LoadImageSizeQuantities stored it. Example: lists of 8
                // sizes use _OriginalPhotoSizeValue[7].
                if (photoSizeIndex == (_LocalPhotoSizes.Count - 1))
                {
                    if (photoCollection.Count > 0)
                    {
                        // The first photo's list length is taken as the length of every photo's
                        // list.
                        numBinPackPhotoSizes = photoCollection[0].PhotoSizeList.Count;
                        
                        // Guards the array of PhotoSizesMax entries against lists longer than 10.
                        if (_OriginalPhotoSizeValue.Length >= numBinPackPhotoSizes)
                        {
                            // Example: old custom value 2 and new value 5 add 3 to the custom
                            // totals line.
                            this.UpdateCustomPackageTotals(photoSizeIndex, newValue - this._OriginalPhotoSizeValue[numBinPackPhotoSizes - 1]);
                            this._OriginalPhotoSizeValue[numBinPackPhotoSizes - 1] = newValue; 
                        }
                        else
                        {
                            string	error_message	= String.Format("_OriginalPhotoSizeValue.Length is smaller than numBinPackPhotoSizes - {0} ", methodName);
                            PhotoPrintTrace.TraceMsg(Gallery.PrintTab.Tracing.GetTrace().Info, classMethod,  methodName, error_message );
                        }
                    }
                    else
                    {
                        string	error_message = String.Format("photoCollection.Count is less than zero! - {0} ", methodName);
                        PhotoPrintTrace.TraceMsg(Gallery.PrintTab.Tracing.GetTrace().Info, classMethod,  methodName, error_message );
                    }
                }
                else
                {   
                    // (2b) Update UI from current photo size
                    this.UpdateCustomPackageTotals(photoSizeIndex, newValue - this._OriginalPhotoSizeValue[photoSizeIndex]);
                    // Example: slot 0 changing from 2 to 0 takes 2 off the first totals line, then
                    // records 0 for the next change.
                    this._OriginalPhotoSizeValue[photoSizeIndex] = newValue;
                }
                // (2c) Update UI 
                if (this.UpdateBinPackTotalPages != null)
                {
                    // Raised only when the save and totals update completed without an exception.
                    UpdateBinPackTotalPages(this, new EventArgs());
                }
            }
            catch
            {
                // Any exception in the save or totals steps is traced and not rethrown, so the box
                // keeps its new value.
                string	error_message	= String.Format("Can not save quantities or update UI! - {0} ", methodName);
                PhotoPrintTrace.TraceMsg(Gallery.PrintTab.Tracing.GetTrace().Info, classMethod,  methodName, error_message );
            }

        }

        /// <summary>
        /// Rebuilds the totals lines from the data with the slot mapping of
        /// LoadImageSizeQuantities (the last shown line is the custom size, kept last in each
        /// photo's list), then asks the owner to recompute total pages.
        /// </summary>
        private void InitializeCustomPackageTotals()
        {
            // Array order matches row order, so array index equals slot index.
            Control[] summaryQuantities = { _SummaryQuantity1, _SummaryQuantity2, _SummaryQuantity3, _SummaryQuantity4, _SummaryQuantity5,
                                            _SummaryQuantity6, _SummaryQuantity7, _SummaryQuantity8, _SummaryQuantity9, _SummaryQuantity10 };
            IXVEVO.CUE.Printing.Subsystem.PhotoCollection photoCollection = _CustomizeData.BinPackData.PhotoList;
            // Slot that shows the custom quantity, which is read from the last element of each
            // list.
            int lastSlot = _LocalPhotoSizes.Count - 1;

            for (int slot = 0; slot < summaryQuantities.Length; slot++)
            {
                int total = 0;
                // Slots after lastSlot skip the inner loop and show 0. Example: with 5 local
                // sizes, slots 5 to 9 read 0.
                for (int i = 0; i < photoCollection.Count && slot <= lastSlot; i++)
                {
                    PhotoSizeCollection sizes = photoCollection[i].PhotoSizeList;
                    // Example: two photos with custom quantities 1 and 3 at the end of their lists
                    // give 4 on the custom line.
                    total += sizes[slot == lastSlot ? sizes.Count - 1 : slot].Quantity;
                }
                // Totals are stored only as label text; later box changes add differences to this
                // text.
                summaryQuantities[slot].Text = Convert.ToString(total);
            }

            if (this.UpdateBinPackTotalPages != null)
            {
                // The page count is asked for again after every rebuild.
                UpdateBinPackTotalPages(this, new EventArgs());
            }
        }

        /// <summary>
        /// Totals are kept as label text and shifted by deltas, not recomputed. A label that does
        /// not parse as an integer leaves the total unchanged, because the exception is swallowed.
        /// </summary>
        private void UpdateCustomPackageTotals(int photoSizeIndex, int difference)
        {
            try
            {
                // An index outside 0 to 9 matches no case and changes nothing.
                switch (photoSizeIndex)
                {
                    case 0:
                        // Example: text "3" with a difference of 2 becomes "5"; a negative
                        // difference lowers it the same way.
                        _SummaryQuantity1.Text = Convert.ToString(Convert.ToInt32(this._SummaryQuantity1.Text) + difference);
                        break;
                    case 1:
                        _SummaryQuantity2.Text = Convert.ToString(Convert.ToInt32(this._SummaryQuantity2.Text) + difference);
                        break;
                    case 2:
                        _SummaryQuantity3.Text = Convert.ToString(Convert.ToInt32(this._SummaryQuantity3.Text) + difference);
                        break;
                    case 3:
                        _SummaryQuantity4.Text = Convert.ToString(Convert.ToInt32(this._SummaryQuantity4.Text) + difference);
                        break;
                    case 4:
                        _SummaryQuantity5.Text = Convert.ToString(Convert.ToInt32(this._SummaryQuantity5.Text) + difference);
                        break;
                    case 5:
                        _SummaryQuantity6.Text = Convert.ToString(Convert.ToInt32(this._SummaryQuantity6.Text) + difference);
                        break;
                    case 6:
                        _SummaryQuantity7.Text = Convert.ToString(Convert.ToInt32(this._SummaryQuantity7.Text) + difference);
                        break;
                    case 7:
                        _SummaryQuantity8.Text = Convert.ToString(Convert.ToInt32(this._SummaryQuantity8.Text) + difference);
                        break;
                    case 8:
                        _SummaryQuantity9.Text = Convert.ToString(Convert.ToInt32(this._SummaryQuantity9.Text) + difference);
                        break;
                    case 9:
                        _SummaryQuantity10.Text = Convert.ToString(Convert.ToInt32(this._SummaryQuantity10.Text) + difference);
                        break;
                }
            }
            catch (Exception)
            {
            }

        }
        #endregion

        #region Event Handlers

        private void _OKButton_Click(object sender, EventArgs e)
        {
            // Marks the result accepted before closing, so ShowUI returns the edited data.
            _CustomizeData.Canceled		= false;
            // Closing will run the Cancel logic, and this flag keeps it from overwriting the
            // accepted result.
            _OkPressed					= true;
            // Raises Closing, which calls the Cancel handler, which calls Close again.
            Close();
        }

        /// <summary>
        /// If OK already set the result, Cancel leaves Canceled alone. This path also runs from
        /// Closing after OK calls Close.
        /// </summary>
        private void _CancelButton_Click(object sender, EventArgs e)
        {
            // Without OK, any close through this path is recorded as canceled.
            if ( !_OkPressed)
            {
                // ShowUI then returns the clone taken before the dialog opened.
                _CustomizeData.Canceled	= true;
            }
            // Called again when this handler runs from Closing, as noted above.
            Close();
        }

        /// <summary>
        /// Copies the current picture's box values into every photo's list, then rebuilds the
        /// totals from the data.
        /// </summary>
        private void _ApplyToAllButton_Click(object sender, EventArgs e)
        {
            // Save the quantities for the current Bin Pack Image
            IXVEVO.CUE.Printing.Subsystem.PhotoCollection photoCollection = _CustomizeData.BinPackData.PhotoList;
            // Every photo gets the current box values, and SaveImageSizeQuantities also stores the
            // current custom dimensions in each.
            for (int index = 0; index < photoCollection.Count; index++)
            {
                // The current picture's boxes are the source for every photo.
                this.SaveImageSizeQuantities(_CustomizeData.BinPackData.PhotoList[index].PhotoSizeList);
            }       
            
            // Update total # of pages
            this.InitializeCustomPackageTotals();
        }

        /// <summary>
        /// The boxes are zeroed first so the save loop writes zero to every photo. Each box change
        /// also fires ValueChanged if events are registered.
        /// </summary>
        private void _ClearAllButton_Click(object sender, EventArgs e)
        {
            // Clear all the uis so that they appear to have cleared...these quantities will be cleared on save
            IXVEVO.CUE.Printing.Subsystem.PhotoCollection photoCollection = _CustomizeData.BinPackData.PhotoList;

            // The boxes are set to zero so the save loop below has zeros to copy.
            _NumericBox1.Value = 0;
            _NumericBox2.Value = 0;
            _NumericBox3.Value = 0;
            _NumericBox4.Value = 0;
            _NumericBox5.Value = 0;
            _NumericBox6.Value = 0;
            _NumericBox7.Value = 0;
            _NumericBox8.Value = 0;
            _NumericBox9.Value = 0;
            _NumericBox10.Value = 0;

            // Clear the quantities for the current Bin Pack Image
            for (int index = 0; index < photoCollection.Count; index++)
            {
                // Writes the zeroed boxes, and the current custom dimensions, into every photo's
                // list.
                this.SaveImageSizeQuantities(_CustomizeData.BinPackData.PhotoList[index].PhotoSizeList);
            }
            
            // Update total # of pages
            InitializeCustomPackageTotals();
        }

        /// <summary>
        /// The thumbnail is chosen by e.Position, but the quantities are chosen by
        /// _CurrentImageIndex. The two must stay equal for the sizes to match the picture. Next and
        /// previous have no bounds check here.
        /// </summary>
        private void _Navigation_Button_Click(object sender, NavigationRequestedEventArgs e)
        {
            // Navigation uses the tray's items, while ShowUI uses settings.AllImages for its first
            // thumbnail.
            AssetList allImages = _CustomizeData.Tray.AllItems();
            // Quantities need no save before switching, because every box change has already saved
            // the current picture.
            switch( e.NavigationRequest )
            {
                case NavigationRequest.First:
                    _CurrentImageIndex = 0;
                    break;
                case NavigationRequest.Last:
                    // Example: a tray of 4 items sets the index to 3.
                    _CurrentImageIndex = allImages.Count - 1;
                    break;
                case NavigationRequest.Next:
                {
                    // Next and Previous move by one from the stored index, not from the
                    // navigator's position.
                    _CurrentImageIndex++;
                    break;
                }
                case NavigationRequest.Previous:
                {
                    _CurrentImageIndex--;
                    break;
                }
            }

            // The thumbnail follows the navigator's position, as noted above.
            _PictureBox.Image = GetThumbnail(allImages[e.Position].PathName);
            // Loads the boxes for the new picture and records their values as the base for later
            // differences.
            LoadImageSizeQuantities(_CustomizeData.BinPackData.PhotoList[_CurrentImageIndex].PhotoSizeList);
        }

        /// <summary>
        /// Closing from the title bar is handled as Cancel. It calls Close again from inside
        /// Closing, and _OkPressed keeps that from overwriting an OK.
        /// </summary>
        private void _CloseButton_Click(object sender, CancelEventArgs e)
        {
            // Clicking Cancel from code runs the Cancel handler, which decides whether Canceled is
            // set.
            _CancelButton.PerformClick();
        }

        private void _NumericBox1_ValueChanged(object sender, NumericValueChangedEventArgs e)
        {
            // Slot index for the first row; it selects the totals line and the
            // _OriginalPhotoSizeValue entry to update.
            int photoSizeNumber = 0;

            // Makes sure what user saw.... the control is limited from 0 - 999
            NumericBox numBox = (NumericBox)sender;
            // Rewrites the box text when it differs from the clamped value (0 to 999), so the
            // display matches the stored quantity.
            string temp = Convert.ToString(numBox.Value);
            // Example: typed text "007" differs from the value 7, so the box is rewritten as "7".
            if (String.Compare(numBox.Text, temp, true, System.Globalization.CultureInfo.CurrentCulture) != 0)
            {
                numBox.Text = temp;
            }

            // e.val is the new value; its difference from the last recorded value moves the totals
            // line.
            SaveSizeQuantitiesAndUpdateUI(photoSizeNumber, e.val);
        }

        private void _NumericBox2_ValueChanged(object sender, NumericValueChangedEventArgs e)
        {
            // Second row, slot 1; the checks are the same as for the first row.
            int photoSizeNumber = 1;

            // Makes sure what user saw.... the control is limited from 0 - 999
            NumericBox numBox = (NumericBox)sender;
            string temp = Convert.ToString(numBox.Value);
            if (String.Compare(numBox.Text, temp, true, System.Globalization.CultureInfo.CurrentCulture) != 0)
            {
                numBox.Text = temp;
            }

            SaveSizeQuantitiesAndUpdateUI( photoSizeNumber, e.val );
        }

        private void _NumericBox3_ValueChanged(object sender, NumericValueChangedEventArgs e)
        {
            // Third row, slot 2.
            int photoSizeNumber = 2;
            // Makes sure what user saw.... the control is limited from 0 - 999
            NumericBox numBox = (NumericBox)sender;
            string temp = Convert.ToString(numBox.Value);
            if (String.Compare(numBox.Text, temp, true, System.Globalization.CultureInfo.CurrentCulture) != 0)
            {
                numBox.Text = temp;
            }

            SaveSizeQuantitiesAndUpdateUI( photoSizeNumber, e.val );
        }

        private void _NumericBox4_ValueChanged(object sender, NumericValueChangedEventArgs e)
        {
            // Fourth row, slot 3.
            int photoSizeNumber = 3;
            // Makes sure what user saw.... the control is limited from 0 - 999
            NumericBox numBox = (NumericBox)sender;
            string temp = Convert.ToString(numBox.Value);
            if (String.Compare(numBox.Text, temp, true, System.Globalization.CultureInfo.CurrentCulture) != 0)
            {
                numBox.Text = temp;
            }

            SaveSizeQuantitiesAndUpdateUI( photoSizeNumber, e.val );
        }

        private void _NumericBox5_ValueChanged(object sender, NumericValueChangedEventArgs e)
        {
            // Fifth row, slot 4.
            int photoSizeNumber = 4;
            // Makes sure what user saw.... the control is limited from 0 - 999
            NumericBox numBox = (NumericBox)sender;
            string temp = Convert.ToString(numBox.Value);
            if (String.Compare(numBox.Text, temp, true, System.Globalization.CultureInfo.CurrentCulture) != 0)
            {
                numBox.Text = temp;
            }

            SaveSizeQuantitiesAndUpdateUI( photoSizeNumber, e.val );
        }

        private void _NumericBox6_ValueChanged(object sender, NumericValueChangedEventArgs e)
        {
            // Sixth row, slot 5.
            int photoSizeNumber = 5;
            // Makes sure what user saw.... the control is limited from 0 - 999
            NumericBox numBox = (NumericBox)sender;
            string temp = Convert.ToString(numBox.Value);
            if (String.Compare(numBox.Text, temp, true, System.Globalization.CultureInfo.CurrentCulture) != 0)
            {
                numBox.Text = temp;
            }

            SaveSizeQuantitiesAndUpdateUI( photoSizeNumber, e.val );
        }

        private void _NumericBox7_ValueChanged(object sender, NumericValueChangedEventArgs e)
        {
            // Seventh row, slot 6.
            int photoSizeNumber = 6;
            // Makes sure what user saw.... the control is limited from 0 - 999
            NumericBox numBox = (NumericBox)sender;
            string temp = Convert.ToString(numBox.Value);
            if (String.Compare(numBox.Text, temp, true, System.Globalization.CultureInfo.CurrentCulture) != 0)
            {
                numBox.Text = temp;
            }

            SaveSizeQuantitiesAndUpdateUI( photoSizeNumber, e.val );
        }

        private void _NumericBox8_ValueChanged(object sender, NumericValueChangedEventArgs e)
        {
            // Eighth row, slot 7.
            int photoSizeNumber = 7;
            // Makes sure what user saw.... the control is limited from 0 - 999
            NumericBox numBox = (NumericBox)sender;
            string temp = Convert.ToString(numBox.Value);
            if (String.Compare(numBox.Text, temp, true, System.Globalization.CultureInfo.CurrentCulture) != 0)
            {
                numBox.Text = temp;
            }

            SaveSizeQuantitiesAndUpdateUI( photoSizeNumber, e.val );
        }

        private void _NumericBox9_ValueChanged(object sender, NumericValueChangedEventArgs e)
        {
            // Ninth row, slot 8.
            int photoSizeNumber = 8;
            // Makes sure what user saw.... the control is limited from 0 - 999
            NumericBox numBox = (NumericBox)sender;
            string temp = Convert.ToString(numBox.Value);
            if (String.Compare(numBox.Text, temp, true, System.Globalization.CultureInfo.CurrentCulture) != 0)
            {
                numBox.Text = temp;
            }

            SaveSizeQuantitiesAndUpdateUI( photoSizeNumber, e.val );
        }

        private void _NumericBox10_ValueChanged(object sender, NumericValueChangedEventArgs e)
        {
            // Tenth row, slot 9; with ten local sizes this is the custom slot.
            int photoSizeNumber = 9;
            // Makes sure what user saw.... the control is limited from 0 - 999
            NumericBox numBox = (NumericBox)sender;
            string temp = Convert.ToString(numBox.Value);
            if (String.Compare(numBox.Text, temp, true, CultureInfo.CurrentCulture) != 0)
            {
                numBox.Text = temp;
            }

            // Same save and totals path as the other rows.
            SaveSizeQuantitiesAndUpdateUI( photoSizeNumber, e.val );
        }

        #endregion 

        #region Add-On

        /// <summary>
        /// Runs once, because a filled combo returns early. Inches are the default for the US
        /// region, centimetres otherwise. Combo indices 0, 1 and 2 mean inch, cm and mm, and
        /// SaveCustomImageSizes casts the index to UnitEnum, so the combo order must match that
        /// enum.
        /// </summary>
        private void	InitCustomSizePhotoSettings()
        {
            try
            { 
                // Once filled, the list and unit choice are kept across later initializations.
                if (_UnitsComboBox.Items.Count > 0)
                {
                    return ;
                }

                string comboEntry = Gallery.PrintTab.ResourcesFactory.Resources.StringResourceManager.GetString(Gallery.PrintTab.Resources.ComboEntry_inch);
                // Adding in the order inch, cm, mm gives the indices 0, 1 and 2 that the
                // conversion and validation code expects.
                _UnitsComboBox.Items.Add(comboEntry);

                comboEntry = Gallery.PrintTab.ResourcesFactory.Resources.StringResourceManager.GetString(Gallery.PrintTab.Resources.ComboEntry_cm);
                _UnitsComboBox.Items.Add(comboEntry);

                comboEntry = Gallery.PrintTab.ResourcesFactory.Resources.StringResourceManager.GetString(Gallery.PrintTab.Resources.ComboEntry_mm);
                _UnitsComboBox.Items.Add(comboEntry);

                // Only the USA locale starts in inches; every other locale, Asia included, starts
                // in centimetres.
                if (_WorldRegion == Locale.LOCALE_USA)
                {
                    _CurrIndex = 0;
                    // Setting SelectedIndex runs UnitsComboBox_SelectedIndexChanged. With
                    // _PrevIndex still 0, centimetres converts any starting values from inches.
                    _UnitsComboBox.SelectedIndex = _CurrIndex;
                }           
                else
                {
                    _CurrIndex = 1;
                    _UnitsComboBox.SelectedIndex = _CurrIndex;
                } 

                // Set after the unit is selected, so the limit applies in the default unit.
                _CustomSize1NumericUpDown.Maximum = MAX_NUMERICVALUE_FOR_NUMERIC_CTRL;
                _CustomSize2NumericUpDown.Maximum = MAX_NUMERICVALUE_FOR_NUMERIC_CTRL;

                // With no custom size yet the custom row is greyed; a disable call only greys, it
                // saves nothing.
                if (_Value1 == 0.0 && _Value2 == 0.0)
                {
                    this.EnableCustomSizeCtrls(false);
                }

                // Holds each up-down's arrow control in turn while it is hidden.
                Control c;

                // The spin arrows are hidden by hiding the child control of the up-down that is
                // not its TextBox.
                c = this.FindUpDownControl(_CustomSize1NumericUpDown);
                if(  c != null) 
                    c.Visible = false;

                c = this.FindUpDownControl(_CustomSize2NumericUpDown);
                if(  c != null) 
                    c.Visible = false;

            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Returns the first child control of the up-down that is not a TextBox.
        /// </summary>
        private Control FindUpDownControl(NumericUpDown customSizeNumericUpDown)
        {
            // The edit box of a NumericUpDown derives from TextBox, so the other child found is
            // the arrow buttons.
            Control.ControlCollection ctlCollection= customSizeNumericUpDown.Controls;
            for(int i=0; i<ctlCollection.Count;i++)
            {
                if( !(ctlCollection[i] is TextBox))
                    return ctlCollection[i];
            }

            // Null when every child is a TextBox; the caller then leaves the arrows shown.
            return null;
        }



        /// <summary>
        /// The flag stops the value handlers from validating the half-converted pairs during the
        /// conversion. An index outside 0 to 2 returns with the flag still true, which then blocks
        /// all later ValueChanged validation.
        /// </summary>
        private void UnitsComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The new unit becomes current before conversion, so validation run afterwards uses
            // it.
            _CurrIndex = ((int)_UnitsComboBox.SelectedIndex);


            // Set before converting, because each conversion writes Value and fires ValueChanged.
            _MsgComingFromComboSelChange = true;

            if (_CurrIndex == 0)
            {
                // Inches: values are converted from whatever unit _PrevIndex names.
                this.ConvertToInch();
            }
            else if (_CurrIndex == 2)
            {
                this.ConvertToMillimeters();
            }
            else if (_CurrIndex == 1)
            {
                this.ConvertToCentimeters();
            }
            else
            {
                string classMethod = "CustomizeForm";
                string methodName = "UnitsComboBox_SelectedIndexChanged";
                string msg = String.Format("SelectedIndex - Invalid in Units Combobox");
                PhotoPrintTrace.TraceMsg(Gallery.PrintTab.Tracing.GetTrace().Info, classMethod, methodName, msg );
                // Leaves _PrevIndex unchanged.
                return;
            }

            // Cleared after both values are converted, so user edits are validated again.
            _MsgComingFromComboSelChange = false;

            // _PrevIndex records the unit the current values are in, so the next conversion knows
            // its source.
            _PrevIndex = _CurrIndex;
        }

        /// <summary>
        /// Converts both values from the previous unit. Writing Value throws if the result is
        /// outside the up-down range, and the catch then leaves the rest unconverted. Example: 25.4
        /// mm / 25.4 = 1.00 in.
        /// </summary>
        private void ConvertToInch()
        {
            try
            { 
                // From millimetres; if _PrevIndex is already 0 neither branch runs and the values
                // stay as they are.
                if (_PrevIndex == 2)
                {
                    double	temp = (double) _CustomSize1NumericUpDown.Value;
                    temp /= CONVERSIONFACTOR_MM_INCH;

                    _CustomSize1NumericUpDown.Value = (decimal) temp;
                    // Tracking the converted value lets a later rejected entry fall back to a
                    // value in the new unit.
                    _Value1 = temp;

                    temp = (double) _CustomSize2NumericUpDown.Value;
                    temp /= CONVERSIONFACTOR_MM_INCH;
                    _CustomSize2NumericUpDown.Value = (decimal) temp;
                    _Value2 = temp;
                }
                else if (_PrevIndex == 1)
                {
                    // From centimetres. Example: 2.54 cm becomes 1.00 in.
                    double	temp = (double) _CustomSize1NumericUpDown.Value;
                    temp /= CONVERSIONFACTOR_CM_INCH;
                    _CustomSize1NumericUpDown.Value = (decimal) temp;
                    _Value1 = temp;

                    temp = (double) _CustomSize2NumericUpDown.Value;
                    temp /= CONVERSIONFACTOR_CM_INCH;
                    _CustomSize2NumericUpDown.Value = (decimal) temp;
                    _Value2 = temp;
                }
            }
            catch (Exception)
            {
            }
        }

        private void ConvertToMillimeters()
        {
            try
            { 
                // From inches. Example: 0.6640625 in becomes 16.8671875 mm, shown as 16.87.
                if (_PrevIndex == 0)
                {
                    double	temp = (double) _CustomSize1NumericUpDown.Value;
                    temp *= CONVERSIONFACTOR_MM_INCH;
                    _CustomSize1NumericUpDown.Value = (decimal) temp;
                    _Value1 = temp;

                    temp = (double) _CustomSize2NumericUpDown.Value;
                    temp *= CONVERSIONFACTOR_MM_INCH;
                    _CustomSize2NumericUpDown.Value = (decimal) temp;
                    _Value2 = temp;
                }
                else if (_PrevIndex == 1)
                {
                    double	temp = (double) _CustomSize1NumericUpDown.Value;
                    // cm to mm is an exact factor of 10. Example: 1.7 cm becomes 17 mm.
                    temp *= 10.0;
                    _CustomSize1NumericUpDown.Value = (decimal) temp;
                    _Value1 = temp;

                    temp = (double) _CustomSize2NumericUpDown.Value;
                    temp *= 10.0;
                    _CustomSize2NumericUpDown.Value = (decimal) temp;
                    _Value2 = temp;
                }
            }
            catch (Exception)
            {
            }
        }

        private void ConvertToCentimeters()
        {
            try
            { 
                // From inches. Example: 4 in becomes 10.16 cm.
                if (_PrevIndex == 0)
                {
                    double	temp = (double) _CustomSize1NumericUpDown.Value;
                    temp *= CONVERSIONFACTOR_CM_INCH;

                    _CustomSize1NumericUpDown.Value = (decimal) temp;
                    _Value1 = temp;

                    temp = (double) _CustomSize2NumericUpDown.Value;
                    temp *= CONVERSIONFACTOR_CM_INCH;
                    _CustomSize2NumericUpDown.Value = (decimal) temp;
                    _Value2 = temp;
                }
                else if (_PrevIndex == 2)
                {
                    // From millimetres. Example: 170 mm becomes 17 cm.
                    double	temp = (double) _CustomSize1NumericUpDown.Value;
                    temp /= 10.0;
                    _CustomSize1NumericUpDown.Value = (decimal) temp;
                    _Value1 = temp;

                    temp = (double) _CustomSize2NumericUpDown.Value;
                    temp /= 10.0;
                    _CustomSize2NumericUpDown.Value = (decimal) temp;
                    _Value2 = temp;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Shows the limit message for the current unit. The minimum is formatted into the resource
        /// text as {0} value and {1} unit name.
        /// </summary>
        private void DisplayErrorMessage(PhotoSizeValueStatusEnum enuSizeValue)
        {
            // Both messages are loaded on each call; only one is shown.
            string maxSizeMessage = Gallery.PrintTab.ResourcesFactory.Resources.StringResourceManager.GetString(Gallery.PrintTab.Resources.MaxCustomSize);
            string minSizeMessage = Gallery.PrintTab.ResourcesFactory.Resources.StringResourceManager.GetString(Gallery.PrintTab.Resources.MinCustomSize);

            // The caption is read in the current thread's culture.
            string photoPrintMsgBoxCaption = _Resources.StringResourceManager.GetString(Resources._HPImageZone, Thread.CurrentThread.CurrentCulture);

            if( enuSizeValue ==	PhotoSizeValueStatusEnum.ExceedingMax)
            {
                // The message box is modal and owned by this form.
                MessageDialog.Show( this, maxSizeMessage, photoPrintMsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop); 
                return ;
            }
            else if( enuSizeValue == PhotoSizeValueStatusEnum.LowerThanMin)
            {
                // The minimum shown depends on the selected unit.
                if (_CurrIndex == 0)
                {
                    // The "###.##" format drops the leading zero, so 0.6640625 shows as .66.
                    string strVal			= MinValueInInch.ToString("###.##");
                    string finalMessage		= String.Format(minSizeMessage, strVal, UnitEnum.Inches.ToString());
                    MessageDialog.Show( this, finalMessage, photoPrintMsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                else if (_CurrIndex == 2)
                {
                    // For millimetres the stated minimum is the fixed number 17.
                    string strVal			= 17.0.ToString("###.##");
                    string finalMessage		= String.Format(minSizeMessage, strVal, UnitEnum.Millimeters.ToString());
                    MessageDialog.Show( this, finalMessage, photoPrintMsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                else if (_CurrIndex == 1)
                {
                    // For centimetres the stated minimum is the fixed number 1.7.
                    string strVal			= 1.7.ToString("###.##");
                    string finalMessage		= String.Format(minSizeMessage, strVal, UnitEnum.Centimeters.ToString());
                    MessageDialog.Show( this, finalMessage, photoPrintMsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }

        }
		
        /// <summary>
        /// Checks this value against the paper (first argument), then the other dimension. The row
        /// is enabled only when both pass. The error is shown only if the other dimension is
        /// non-zero, so entering the first value does not complain about an empty second.
        /// </summary>
        private void CustomSize1NumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            // Values written during a unit conversion are not validated here.
            if (_MsgComingFromComboSelChange)
            {
                return ;
            }

            // Both values are in the selected unit; validation converts them to inches.
            double	size1 = (double) this._CustomSize1NumericUpDown.Value;
            double	size2 = (double) this._CustomSize2NumericUpDown.Value;

            // This dimension is checked first; with the other still zero, its own check returns
            // LowerThanMin and no message appears.
            if (ValidateNumericUpDownCtrl(size1, size2) == PhotoSizeValueStatusEnum.WithinLimits)
            {
                //-- 05_02_2005 BugFix 8160
                PhotoSizeValueStatusEnum enuCoordRetVal = ValidateNumericUpDownCtrl(size2, size1);
                if (enuCoordRetVal == PhotoSizeValueStatusEnum.WithinLimits)
                {
                    // Enabling also saves the custom dimensions into every photo and asks for a
                    // new page count. This handler only enables; the row is disabled only during
                    // setup.
                    this.EnableCustomSizeCtrls(true);
                }
                else if (size2 != 0.0)
                {
                    this.DisplayErrorMessage(enuCoordRetVal);
                }
                //---------
                _Value1 = size1;
            }
        }


        /// <summary>
        /// Leaving the field with a bad non-zero value shows the error, cancels focus change, and
        /// restores the last valid value. Zero is allowed, which lets the field be left blank.
        /// </summary>
        private void CustomSize1NumericUpDown_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs when focus leaves the first field, after any ValueChanged for it.
            double	size1 = (double) this._CustomSize1NumericUpDown.Value;
            double	size2 = (double) this._CustomSize2NumericUpDown.Value;

            // Checks this field first, with the second field as the other dimension.
            PhotoSizeValueStatusEnum	enuRetVal = ValidateNumericUpDownCtrl(size1, size2);

            if (enuRetVal == PhotoSizeValueStatusEnum.WithinLimits)
            {
                //-- 05_02_2005 BugFix 8160
                PhotoSizeValueStatusEnum enuCoordRetVal = ValidateNumericUpDownCtrl(size2, size1);
                if (enuCoordRetVal == PhotoSizeValueStatusEnum.WithinLimits)
                {
                    // Both dimensions pass, so the row is enabled and the custom size saved
                    // everywhere.
                    this.EnableCustomSizeCtrls(true);
                }
                else if (size2 != 0.0)
                {
                    this.DisplayErrorMessage(enuCoordRetVal);
                }
                //---------
                _Value1 = size1;
                // Focus may move on whenever this field passes, even if the other field fails.
                e.Cancel = false;
            }
            else
            {
                // A zero value is let through without a message.
                if (size1 == 0.0)
                {
                    e.Cancel = false;
                }
                else
                {
                    // A non-zero value out of range shows a message and keeps focus in the field.
                    this.DisplayErrorMessage(enuRetVal);
                    e.Cancel = true;
                }

                // Both failing branches put back the last accepted value. A zero entry is
                // therefore replaced by _Value1 while focus still moves on.
                _CustomSize1NumericUpDown.Value = (decimal) _Value1;
            }
        }


        /// <summary>
        /// Same rules as the first field with the roles swapped.
        /// </summary>
        private void CustomSize2NumericUpDown_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double	size1 = (double) this._CustomSize1NumericUpDown.Value;
            double	size2 = (double) this._CustomSize2NumericUpDown.Value;

            // The second field is the dimension checked and the first is the other dimension.
            PhotoSizeValueStatusEnum	enuRetVal = ValidateNumericUpDownCtrl(size2, size1);

            if (enuRetVal == PhotoSizeValueStatusEnum.WithinLimits)
            {
                //-- 05_02_2005 BugFix 8160
                PhotoSizeValueStatusEnum enuCoordRetVal = ValidateNumericUpDownCtrl(size1, size2);
                if (enuCoordRetVal == PhotoSizeValueStatusEnum.WithinLimits)
                {
                    this.EnableCustomSizeCtrls(true);
                }
                else if (size1 != 0.0)
                {
                    this.DisplayErrorMessage(enuCoordRetVal);
                }
                //---------
                _Value2 = size2;
                e.Cancel = false;
            }
            else
            {
                if (size2 == 0.0)
                {
                    e.Cancel = false;
                }
                else
                {
                    this.DisplayErrorMessage(enuRetVal);
                    e.Cancel = true;
                }
                // Puts back the last accepted second value, as for the first field.
                _CustomSize2NumericUpDown.Value = (decimal) _Value2;
            }
        }



        /// <summary>
        /// Same rules as the first handler with the roles swapped.
        /// </summary>
        private void CustomSize2NumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            // Values written during a unit conversion are skipped here too.
            if (_MsgComingFromComboSelChange)
            {
                return ;
            }

            double	size2 = (double) this._CustomSize2NumericUpDown.Value;
            double	size1 = (double) this._CustomSize1NumericUpDown.Value;

            // The second field is checked first, then the first field as the other dimension.
            if (ValidateNumericUpDownCtrl(size2, size1) == PhotoSizeValueStatusEnum.WithinLimits)
            {
                //-- 05_02_2005 BugFix 8160
                PhotoSizeValueStatusEnum enuCoordRetVal = ValidateNumericUpDownCtrl(size1, size2);

                if (enuCoordRetVal == PhotoSizeValueStatusEnum.WithinLimits)
                {
                    this.EnableCustomSizeCtrls(true);
                }
                else if (size1 != 0.0)
                {
                    this.DisplayErrorMessage(enuCoordRetVal);
                }
                //---------

                _Value2 = size2;
            }

        }

        /// <summary>
        /// Enabling saves the custom dimensions into every photo and triggers a page recount.
        /// Disabling only greys out the row.
        /// </summary>
        private void EnableCustomSizeCtrls(bool enable)
        {
            // The row at the Custom entry's index is greyed or enabled either way.
            FindSpecificCustomSizeCtrlsAndEnable(enable);
             
            // Only enabling changes data.
            if ( enable )
            {
                // Save the quantities for all of the Bin Pack Images
                IXVEVO.CUE.Printing.Subsystem.PhotoCollection photoCollection = _CustomizeData.BinPackData.PhotoList;
                for (int index = 0; index < photoCollection.Count; index++)
                {
                    // Every photo's Custom entry takes the current width, height and unit.
                    this.SaveCustomImageSizes(_CustomizeData.BinPackData.PhotoList[index].PhotoSizeList);
                }

                if (this.UpdateBinPackTotalPages != null)
                {
                    // The custom entries changed, so the owner is asked to count pages again.
                    UpdateBinPackTotalPages(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Finds the Custom entry's index among local sizes and toggles the row at that index.
        /// Indices past 9 have no row and are only traced.
        /// </summary>
        private void FindSpecificCustomSizeCtrlsAndEnable(bool enable)
        {
            // Every local size is checked; Custom is normally last, so its row is the last visible
            // one. Example: 6 local sizes put Custom in row 6.
            for (int num = _LocalPhotoSizes.Count, i = 0; i < num; i++)
            {
                if (_LocalPhotoSizes[i].PhotoEnumVal == PhotoSizeEnum.Custom)
                {
                    int j = i;

                    switch (j)
                    {
                        case 0:
                            _NumericBox1.Enabled = enable;
                            _Quantity1.Enabled = enable;
                            _SummaryQuantity1.Enabled = enable;
                            _SummaryLabel1.Enabled = enable;
                            break;
                        case 1:
                            _NumericBox2.Enabled = enable;
                            _Quantity2.Enabled = enable;
                            _SummaryQuantity2.Enabled = enable;
                            _SummaryLabel2.Enabled = enable;
                            break;
                        case 2:
                            _NumericBox3.Enabled = enable;
                            _Quantity3.Enabled = enable;
                            _SummaryQuantity3.Enabled = enable;
                            _SummaryLabel3.Enabled = enable;
                            break;
                        case 3:
                            _NumericBox4.Enabled = enable;
                            _Quantity4.Enabled = enable;
                            _SummaryQuantity4.Enabled = enable;
                            _SummaryLabel4.Enabled = enable;
                            break;
                        case 4:
                            _NumericBox5.Enabled = enable;
                            _Quantity5.Enabled = enable;
                            _SummaryQuantity5.Enabled = enable;
                            _SummaryLabel5.Enabled = enable;
                            break;
                        case 5:
                            _NumericBox6.Enabled = enable;
                            _Quantity6.Enabled = enable;
                            _SummaryQuantity6.Enabled = enable;
                            _SummaryLabel6.Enabled = enable;
                            break;
                        case 6:
                            _NumericBox7.Enabled = enable;
                            _Quantity7.Enabled = enable;
                            _SummaryQuantity7.Enabled = enable;
                            _SummaryLabel7.Enabled = enable;
                            break;
                        case 7:
                            _NumericBox8.Enabled = enable;
                            _Quantity8.Enabled = enable;
                            _SummaryQuantity8.Enabled = enable;
                            _SummaryLabel8.Enabled = enable;
                            break;
                        case 8:
                            _NumericBox9.Enabled = enable;
                            _Quantity9.Enabled = enable;
                            _SummaryQuantity9.Enabled = enable;
                            _SummaryLabel9.Enabled = enable;
                            break;
                        case 9:
                            _NumericBox10.Enabled = enable;
                            _Quantity10.Enabled = enable;
                            _SummaryQuantity10.Enabled = enable;
                            _SummaryLabel10.Enabled = enable;
                            break;
                        // Reached when Custom is at index 10 or later and so has no row.
                        default:
                        {
                            string classMethod = "CustomizeForm";
                            string methodName = "EnableCustomSizeCtrls";
                            string msg = String.Format("This case should not occur") ;
                            PhotoPrintTrace.TraceMsg(Gallery.PrintTab.Tracing.GetTrace().Info, classMethod, methodName, msg );
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Writes only if the entry at _CustomPos is Custom in this list. Lists built in a
        /// different order are left alone.
        /// </summary>
        private void SaveCustomImageSizes( PhotoSizeCollection photoSizeCollection )
        {
            // Guards against lists whose entry at _CustomPos is a different size.
            if (photoSizeCollection[_CustomPos].StandardSize == PhotoSizeEnum.Custom)
            {
                // The up-down values are stored as floats in the selected unit; nothing is
                // converted here.
                float	size1 = (float) this._CustomSize1NumericUpDown.Value;
                float	size2 = (float) this._CustomSize2NumericUpDown.Value;

                // Unit comes from casting the combo index, so 0, 1 and 2 must line up with
                // UnitEnum's inch, cm and mm values.
                photoSizeCollection[_CustomPos].CustomSize = new TwoDimUnits(size1, size2, (UnitEnum) _CurrIndex);
            }
        }

        /// <summary>
        /// value1 is the dimension being checked and value2 the other one; both are converted to
        /// inches. A dimension may exceed the paper's short side only if the other one fits it.
        /// Example on 10x8 paper: 9x2 passes, 9x9 exceeds.
        /// </summary>
        private PhotoSizeValueStatusEnum ValidateNumericUpDownCtrl(double value1, double value2)
        {
            // Inches need no conversion; the other two units are divided down to inches.
            if (_CurrIndex != 0)
            {
                if (_CurrIndex == 2)
                {
                    // Example: 254 mm becomes 10 in.
                    value1 /= CONVERSIONFACTOR_MM_INCH;
                    value2 /= CONVERSIONFACTOR_MM_INCH;
                }
                else if (_CurrIndex == 1)
                {
                    // Example: 1.6 cm becomes about 0.63 in, below the inch minimum.
                    value1 /= CONVERSIONFACTOR_CM_INCH;
                    value2 /= CONVERSIONFACTOR_CM_INCH;
                }
                else
                {
                    // An unknown unit index is reported as below the minimum.
                    return PhotoSizeValueStatusEnum.LowerThanMin;
                }
            }

            // Anything longer than the paper's long side fails, whatever the other dimension.
            if (value1 > MaxPaperSize_Upper_InInch)
            {
                // Example: on 8.5 by 11 paper, a 12 in dimension fails here.
                return PhotoSizeValueStatusEnum.ExceedingMax;
            }
            else
            {
                // Zero falls below this minimum, which is why an empty other dimension reports
                // LowerThanMin.
                if (value1 < MinValueInInch)
                {
                    return PhotoSizeValueStatusEnum.LowerThanMin;
                }
                else
                {
                    // Allow Gallery to print any "2x0.6" paper even though Papersize is "10x8"
                    if (value2 > MaxPaperSize_Lower_InInch  &&  value1 > MaxPaperSize_Lower_InInch)
                    {
                        // Both dimensions longer than the short side cannot fit either way round.
                        // Example on 8.5 by 11 paper: 9 by 9 fails, 9 by 4 passes.
                        return PhotoSizeValueStatusEnum.ExceedingMax;
                    }
                }

                // Passing here checks only value1; callers check the other dimension with the
                // arguments swapped.
                return PhotoSizeValueStatusEnum.WithinLimits;
            }
        }

#endregion


    }
}
