#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Gallery.PrintTab;
using IXVEVO.CUE.Printing.Apps.BasePrintComponent;
using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using IXVEVO.CUE.Utilities.InteropServices.CUE;
using IXVEVO.CUE.Utilities.LeadTools;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using LEAD;

using Exception = System.Exception;
using PrintResources = IXVEVO.CUE.Printing.Subsystem.PrintResources;
using Resources = IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources;

#endregion

namespace IXVEVO.CUE.Printing.Apps.IndexPrint
{
	/// <summary>
	/// The Index Print full panel user control.
	/// </summary>
	[ComVisible(false)]
	[ClassInterface(ClassInterfaceType.None)]
	public class FullPanelUserControl : FullPanelBaseUserControl
	{
		#region Private Constants

		private const string CLASSNAME = "IP FullPanelUserControl";

		#endregion Private Constants

		#region Designer Controls

		private IXVEVO.CUE.Printing.Apps.BasePrintComponent.ActivePreviewUserControl activePreviewUserControl1;
		private IndexPrintUserControl indexPrintUserControl1;
		private IXVEVO.CUE.Printing.Subsystem.PrinterSettingsBaseControl printerSettingsBaseControl1;

		#endregion

		#region Private Data Members

		private bool _ActivateFlag;
		private ActivePreviewUserControl _ActivePreviewUserCtrl;

		private ThumbnailCollection _AllThumbs;
		private IndexPrintController _IndexPrintController;
		private IndexPrintUserControl _IndexPrintUserCtrl;
		private int _NumCopies;

		private PrinterSettingsBaseControl _PrinterSettingsUserCtrl;

		protected Resources _Resources;
		private AllowableSize _Letter;
		private AllowableSize _A4;
		private AllowableSize _A4Awkward;
		private AllowableSize _Index;
		private AllowableSize _L;
		private AllowableSize _2L;
		private AllowableSize _10x15cm;

		private PaperTypes _SelectedPaperType;
		private bool _ShowDialogsFlag;
		private string _StrUserControlID;
		private bool _UI_ReadyFlag;

		private System.ComponentModel.Container components;

		#endregion

		public FullPanelUserControl()
		{
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", "IP FullPanelUserControl Ctor");
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, "IP FullPanelUserControl Ctor", outMsg );

				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				ActivePreviewUserCtrl = activePreviewUserControl1;
				IndexPrintUserCtrl = indexPrintUserControl1;
				PrinterSettingsUserCtrl = printerSettingsBaseControl1;
				NumCopies = IndexPrintUserCtrl.NumberOfCopies;

				// The papers Index Print lays out, in hundredths of an inch as IdxUtil.GetPaperType
				// tells them apart.
				_Letter = new AllowableSize( new Size( 850, 1100 ), PrinterUnit.Display );
				_A4 = new AllowableSize( new Size( 827, 1169 ), PrinterUnit.Display );
				_A4Awkward = new AllowableSize( new Size( 826, 1169 ), PrinterUnit.Display );
				_Index = new AllowableSize( new Size( 400, 600 ), PrinterUnit.Display );
				_L = new AllowableSize( new Size( 350, 500 ), PrinterUnit.Display );
				_2L = new AllowableSize( new Size( 500, 701 ), PrinterUnit.Display );
				_10x15cm = new AllowableSize( new Size( 394, 598 ), PrinterUnit.Display );

				RegisterEvents();
			}
			finally
			{
				outMsg = string.Format("{0} exited", "IP FullPanelUserControl Ctor");
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, "IP FullPanelUserControl Ctor", outMsg );
			}
		}

		#region Public Properties

		/// <summary>
		/// Indicates Active Tab Change.
		/// If Active, This UC Becomes The Visible Tab Page!
		/// </summary>
		public bool ActivateFlag 
		{
			get { return _ActivateFlag; }
			set { _ActivateFlag = value; }
		} // ActivateFlag 

		/// <summary>
		/// Represents The Active Preview Control Instance!
		/// </summary>
		public ActivePreviewUserControl ActivePreviewUserCtrl
		{
			get { return _ActivePreviewUserCtrl; }
			set { _ActivePreviewUserCtrl = value; }
		} // ActivePreviewUserCtrl 


		/// <summary>
		/// Represents The Complete Collection Of All Showboxes!
		/// </summary>
		public ThumbnailCollection AllThumbs
		{
			get { return _AllThumbs; }
			set { _AllThumbs = value; }
		} // AllThumbs

		/// <summary>
		/// Represents The Print Controller Instance!
		/// </summary>
		public IndexPrintController IndexPrintControllerObj
		{
			get { return _IndexPrintController; }
			set { _IndexPrintController = value; }
		} // IndexPrintControllerObj

		/// <summary>
		/// Represents The Index Print Instance!
		/// </summary>
		public IndexPrintUserControl IndexPrintUserCtrl
		{
			get { return _IndexPrintUserCtrl; }
			set { _IndexPrintUserCtrl = value; }
		} // IndexPrintUserCtrl 

		/// <summary>
		/// Gets and Sets Number of Copies Selected.
		/// </summary>
		public int NumCopies
		{
			get { return _NumCopies; }
			set { _NumCopies = value; }
		} // NumCopies	

		/// <summary>
		/// Represents The Printer Settings Instance!
		/// </summary>
		public PrinterSettingsBaseControl PrinterSettingsUserCtrl
		{
			get { return _PrinterSettingsUserCtrl; }
			set 
			{ 
				_PrinterSettingsUserCtrl = value; 
    
				// Setting the control pushes any sticky settings already stored. SetStickySettings
				// below forwards them if the control is already set, so either call order works.
				if(null != _PrinterSettingsUserCtrl)
				{
					_PrinterSettingsUserCtrl.SetStickySettings( this._StickyPrinterSettingsXmlFileName, 
						this._StickyPrinterSettingsHandler);
				}
			}
		} // PrinterSettingsUserCtrl 

		/// <summary>
		/// Sets stickty settings.
		/// </summary>
		/// <param name="stickyPrinterSettingsXmlFileName"></param>
		/// <param name="stickyPrinterSettingsHandler"></param>
		public override void SetStickySettings( string stickyPrinterSettingsXmlFileName, 
			IStickyPrinterSettingsHandler stickyPrinterSettingsHandler)
		{
			// The values are stored first so that a settings control assigned later still receives
			// them through the property setter.
			this._StickyPrinterSettingsXmlFileName = stickyPrinterSettingsXmlFileName;
			this._StickyPrinterSettingsHandler = stickyPrinterSettingsHandler;

			if(null != _PrinterSettingsUserCtrl)
			{
				_PrinterSettingsUserCtrl.SetStickySettings(this._StickyPrinterSettingsXmlFileName, 
					this._StickyPrinterSettingsHandler);
			}
		}

		/// <summary>
		/// Represents The Resource Assembly Instance!
		/// </summary>
		public Resources ResourceAssembly
		{
			get { return _Resources; }
			set { _Resources = value; }
		} // ResourceAssembly 

		/// <summary>
		/// Gets and Sets Selected Paper Type Value.
		/// </summary>
		public PaperTypes SelectedPaperType
		{
			get { return _SelectedPaperType; }
			set { _SelectedPaperType = value; }
		} // SelectedPaperType	

		/// <summary>
		/// Determines If Dialogs Shown!
		/// </summary>
		public bool ShowDialogsFlag 
		{
			get { return _ShowDialogsFlag; }
			set { _ShowDialogsFlag = value; }
		} // ShowDialogsFlag 

		/// <summary>
		/// Gets The ID of User Control.
		/// </summary>
		public string StrUserControlID
		{
			get { return _StrUserControlID; }
			set { _StrUserControlID = value; }
		} // StrUserControlID 

		/// <summary>
		/// Determines If UI Is Ready!
		/// </summary>
		public bool UI_ReadyFlag 
		{
			get { return _UI_ReadyFlag; }
			set { _UI_ReadyFlag = value; }
		} // UI_ReadyFlag 

		#endregion

		#region Protected Member Overrides

		/// <summary>
		/// Releases all resources used by the control.
		/// </summary>
		/// <param name="disposing"> Disposition status.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (null != components))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		} // Dispose(bool)

		#endregion Protected Member Overrides

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FullPanelUserControl));
			this.activePreviewUserControl1 = new IXVEVO.CUE.Printing.Apps.BasePrintComponent.ActivePreviewUserControl();
			this.indexPrintUserControl1 = new IndexPrintUserControl();
			this.printerSettingsBaseControl1 = new IXVEVO.CUE.Printing.Subsystem.PrinterSettingsBaseControl();
			this.SuspendLayout();
			// 
			// activePreviewUserControl1
			// 
			this.activePreviewUserControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.activePreviewUserControl1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.activePreviewUserControl1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.activePreviewUserControl1.Font = ((System.Drawing.Font)(resources.GetObject("activePreviewUserControl1.Font")));
			this.activePreviewUserControl1.Location = ((System.Drawing.Point)(resources.GetObject("activePreviewUserControl1.Location")));
			this.activePreviewUserControl1.Name = "activePreviewUserControl1";
			this.activePreviewUserControl1.Size = ((System.Drawing.Size)(resources.GetObject("activePreviewUserControl1.Size")));
			this.activePreviewUserControl1.TabIndex = 2;
			// 
			// indexPrintUserControl1
			// 
			this.indexPrintUserControl1.AddPageTitleFlag = false;
			this.indexPrintUserControl1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.indexPrintUserControl1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.indexPrintUserControl1.Font = ((System.Drawing.Font)(resources.GetObject("indexPrintUserControl1.Font")));
			this.indexPrintUserControl1.Location = ((System.Drawing.Point)(resources.GetObject("indexPrintUserControl1.Location")));
			this.indexPrintUserControl1.Name = "indexPrintUserControl1";
			this.indexPrintUserControl1.NumberOfCopies = 1;
			this.indexPrintUserControl1.PageTitle = "";
			this.indexPrintUserControl1.PageTitleFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.indexPrintUserControl1.PrintPageNumberFlag = false;
			this.indexPrintUserControl1.ResourceAssembly = null;
			this.indexPrintUserControl1.SelectedPaperType = PaperTypes.Letter;
			this.indexPrintUserControl1.Size = ((System.Drawing.Size)(resources.GetObject("indexPrintUserControl1.Size")));
			this.indexPrintUserControl1.TabIndex = 0;
			this.indexPrintUserControl1.UserControlID = null;
			// 
			// printerSettingsBaseControl1
			// 
			this.printerSettingsBaseControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.printerSettingsBaseControl1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printerSettingsBaseControl1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printerSettingsBaseControl1.Font = ((System.Drawing.Font)(resources.GetObject("printerSettingsBaseControl1.Font")));
			this.printerSettingsBaseControl1.Location = ((System.Drawing.Point)(resources.GetObject("printerSettingsBaseControl1.Location")));
			this.printerSettingsBaseControl1.Name = "printerSettingsBaseControl1";
			this.printerSettingsBaseControl1.Size = ((System.Drawing.Size)(resources.GetObject("printerSettingsBaseControl1.Size")));
			this.printerSettingsBaseControl1.TabIndex = 1;
			// 
			// FullPanelUserControl
			// 
			this.Controls.Add(this.printerSettingsBaseControl1);
			this.Controls.Add(this.indexPrintUserControl1);
			this.Controls.Add(this.activePreviewUserControl1);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "FullPanelUserControl";
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		} // InitializeComponent()

		#endregion

		#region Public Methods

		/// <summary>
		/// Gets the activated design surface.
		/// </summary>
		/// 
		/// <returns>
		/// The index of the active design surface.
		/// </returns>
		public int GetActiveDesignSurface()
		{
			int retIndex = -1;
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// Is Active Preview Empty?
				if(  0 >= ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count )
				{
					return -1;
				} // if

				// Get Current Page Number!
				retIndex = ActivePreviewUserCtrl.CurrentPageNumber;

				return retIndex;

			} // try
			catch( System.Exception err )
			{
				outMsg = string.Format(" *** Exception : Unable to Get Active Design Surface!\n{0}", err.Message );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exception, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				return -1;
			} // catch
			finally
			{
				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // GetActiveDesignSurface()

		/// <summary>
		/// Explicitly sets the active design surface.
		/// </summary>
		/// <param name="index">
		/// The index to activate.
		/// </param>
		public void SetActiveDesignSurface( int index )
		{
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// Set Active Design Surface!
				SetActiveDesignSurface( index, false );
			} // try
			catch( System.Exception err )
			{
				outMsg = string.Format(" *** Exception : Unable to Set Active Design Surface!\n{0}", err.Message );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exception, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // catch
			finally
			{
				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // SetActiveDesignSurface( index )

		/// <summary>
		/// Explicitly sets the active design surface.
		/// </summary>
		/// <param name="index">The index to activate.</param>
		/// <param name="markAsDirty">Controls dirty flag.</param>
		public void SetActiveDesignSurface( int index, bool markAsDirty )
		{
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// Does Active Preview Have Any Design Surfaces?
				if( 0 < ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count )
				{
					// The navigation total is resynced to the surface count before any page is
					// activated.
					ActivePreviewUserCtrl.PreviewCntrl.NavigationTotal = ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count;
					if( ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count < index )
					{
						// An index beyond the count falls back to the first page.
						index = 0;
					}
					// The caller decides whether the reactivated page is redrawn (markAsDirty);
					// the single-argument overload passes false.
					ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces[index].IsDirty = markAsDirty;
					ActivePreviewUserCtrl.PreviewCntrl.ActivateDesignSurface( index );
				} // if
				else
				{
					// In an empty preview, zoom is reset and a redraw happens before surfaces are
					// disposed. Navigation is then zeroed so no stale page count shows.
					ActivePreviewUserCtrl.PreviewCntrl.AutoZoom = true;
					ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaceZoom = 1;
					ActivePreviewUserCtrl.PreviewCntrl.Redraw();
					ActivePreviewUserCtrl.PreviewCntrl.RemoveAndDisposeAllDesignSurfaces();

					ActivePreviewUserCtrl.PreviewCntrl.NavigationCurrent = 0;
					ActivePreviewUserCtrl.PreviewCntrl.NavigationTotal = 0;
				} // else
    
				// Refresh!
				this.ActivePreviewUserCtrl.PreviewCntrl.Refresh();

			} // try
			catch( System.Exception err )
			{
				outMsg = string.Format(" *** Exception : Unable to Set Active Design Surface!\n{0}", err.Message );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exception, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // catch
			finally
			{
				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // SetActiveDesignSurface( index, markAsDirty )

		#endregion

		#region Private Methods

		/// <summary>
		/// Builds Custom Order Page Index Array.
		/// </summary>
		/// <param name="collatePagesFlag">Collate Flag.</param>
		/// <returns>The built page index array.</returns>
		private int[] BuildCustomPageIndexArray( bool collatePagesFlag )
		{
			int printCopyCounter = 0;
			int[] finalArray = null;
			int numPages = 0;
			int numOutputPages = 0;
			int index = 0;
			int printPageCounter = 0;
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// Get Number Of Pages And Total Print Output Pages!
				numPages = this.IndexPrintControllerObj.PrintServicesComponent.PrintJobDataObj.NumOfPages;
				// The output length is copies times pages. With 2 copies and 3 pages the array
				// holds 6 entries; with 0 copies it is empty.
				this.NumCopies = this.IndexPrintUserCtrl.NumberOfCopies;
				numOutputPages = this.NumCopies * numPages;

				// Allocate Space For Final Array!
				finalArray = new int[ numOutputPages ];

				// Collate And Non Collated Offer Different Sequences!
				if( collatePagesFlag )
				{
					for( printCopyCounter = 0; printCopyCounter < this.NumCopies; ++printCopyCounter )
					{
						for( printPageCounter = 0; printPageCounter < numPages; ++printPageCounter )
						{
							finalArray[ index ] = printPageCounter + 1;
							++index;
						} // for
					} // for
				} // if
				else // Non-Collated
				{
					for( printPageCounter = 0; printPageCounter < numPages; ++printPageCounter )
					{
						for( printCopyCounter = 0; printCopyCounter < this.NumCopies; ++printCopyCounter )
						{
							finalArray[ index ] = printPageCounter + 1;
							++index;
						} // for
					} // for
				} // else

				// Return Final Array!
				return finalArray;

			} // try
			catch( System.Exception err )
			{
				outMsg = string.Format(" *** Null Reference Exception : {0}", err.Message );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exception, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
				// The exception is logged and rethrown, so the print handler's catch decides the
				// outcome and no partial array is returned.
				throw( err );
			} // catch
			finally
			{
				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // BuildCustomPageIndexArray( collatePagesFlag )

		/// <summary>
		/// Disables All Controls When No Printers Installed.
		/// </summary>
		public void DisableAllControls()
		{
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// The no-images dialog appears only when the collection exists, is empty and this
				// tab is active. A missing printer alone disables the panel silently here.
				if( ( null != AllThumbs ) && ( 1 > AllThumbs.Count ) && ( ActivateFlag ) )
				{
					outMsg = "There Are No Valid Video or Image Assets";
					IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

					NoImagesSelectedDialog outDialog = new NoImagesSelectedDialog();
					outDialog.ShowDialog();
				}

				this.ActivePreviewUserCtrl.Enabled = false;
				this.PrinterSettingsUserCtrl.Enabled = false;
				this.IndexPrintUserCtrl.Enabled = false;

				// Disable Shell UC!
				this.Enabled = false;

				this.Update();
				
			} // try
			finally
			{
				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // DisableAllControls()

		/// <summary>
		/// Enables All Controls When Printers Are Installed.
		/// </summary>
		public void EnableAllControls()
		{
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				this.ActivePreviewUserCtrl.Enabled = true;
				this.PrinterSettingsUserCtrl.Enabled = true;
				this.IndexPrintUserCtrl.Enabled = true;

				// Enable Shell UC!
				this.Enabled = true;

				this.Update();
			} // try
			finally
			{
				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // EnableAllControls()

		/// <summary>
		/// Updates All Controls If Current Settings Allow.
		/// </summary>
		public void UpdateAllControls()
		{
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// Is Active Preview Not Empty?
				//  And
				//  Valid Printer Installed?
				if( ( 0 < this.ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count ) &&
					( IsValidPrinterInstalled() ) )
				{
					// Enable UIC!
					EnableAllControls();
				} // if
				else
				{
					// Disable UIC!
					DisableAllControls();
				} // else
			} // try
			catch( System.Exception err )
			{
				outMsg = string.Format(" *** Exception : Unable to Update All Controls!\n{0}", err.Message );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exception, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // catch
			finally
			{
				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // UpdateAllControls()

		/// <summary>
		/// Updates Component Launch Counters.
		/// </summary>
		private void UpdateLaunchCounters()
		{
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// Update App UI Ready Reset Counter!
				outMsg = "Invoke Component Launched Counter Method.";
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				PrintComponentCounter.ComponentLaunched( PrintComponentID.INDEX_PRINT );
			} // try
			catch( System.Exception err )
			{
				outMsg = string.Format("Unable to Update Launch Counters!\n{0}", err.Message );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exception, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // catch
			finally
			{
				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // UpdateLaunchCounters()

		/// <summary>
		/// Updates Component Print Counters.
		/// </summary>
		private void UpdatePrintCounters()
		{
			MediaPrintedData mediaData = null;
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// Update Print Now Counter!
				outMsg = "Get Media Printed Data.";
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				mediaData = new MediaPrintedData(
					PrintComponentID.INDEX_PRINT,
					this.IndexPrintUserCtrl.NumberOfCopies,
					this.ActivePreviewUserCtrl.PreviewCntrl.NavigationTotal,
					this.PrinterSettingsUserCtrl.SelectedPaperSize );

				// Update Print Now Counter!
				outMsg = "Invoke Media Printed Counter Method.";
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				PrintComponentCounter.MediaPrinted( mediaData );
			} // try
			catch( System.Exception err )
			{
				outMsg = string.Format("Unable to Update Print Counters!\n{0}", err.Message );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exception, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // catch
			finally
			{
				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // UpdatePrintCounters()

		/// <summary>
		/// Active Preview Print Now Handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _AP_UC_ActivePreviewPrint( object sender, ActivePreviewPrintEventArgs e )
		{
			bool printerFlag = false;
			bool collateFlag = false;
			int[] finalIndexArray = null;
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// Is Valid Printer Installed?
				outMsg = "Check If Valid Printer Is Installed.";
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
				printerFlag = IsValidPrinterInstalled();
				if( false == printerFlag )
				{
					outMsg = "Valid Installed Printer NOT Found ... Disable All Controls and Return.";
					IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
					DisableAllControls();
					return;
				} // if

				// Get Final Page Index Array!
				outMsg = "Build Custom Page Index Array.";
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
				// collateFlag stays false in this method, so copies are always grouped per page
				// (1,1,2,2,...).
				finalIndexArray = BuildCustomPageIndexArray( collateFlag );

				// Print Using Controller!
				outMsg = "Print Active Preview Using Page Layout Document String.";
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
				// The page order comes from this control's NumCopies, which is read from the
				// copies control when the array is built.
				this.IndexPrintControllerObj.PrintActivePreviewControl( e.PageLayoutDoc, finalIndexArray );

				// Update Print Counters!
				outMsg = "Update Print Counters.";
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
				// Counters are updated only when the print call returns without throwing. Any
				// exception skips this step and is only logged.
				UpdatePrintCounters();

			} // try
			catch( System.Exception err )
			{
				outMsg = string.Format("Unable to Print Active Preview Control Content!\n{0}", err.Message );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exception, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // catch
			finally
			{
				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // _AP_UC_ActivePreviewPrint( sender, e )

		/// <summary>
		/// Add Page Title Flag Changed Event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _IP_UC_AddPageTitleFlagChanged( object sender, AddPageTitleFlagChangedEventArgs e )
		{
			bool ignoreCase = false;
			// An empty title is the reference value. The comparison is case-sensitive (ignoreCase
			// is false) and uses the current culture.
			string defPageTitle = "";
			IndexPrintData pData = null;
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// Get Print Data!
				pData = RetrieveIndexPrintData();

				// Set Title Flag in Print Data!
				pData.TitleFlag = e.NewFlag;

				// Get New Title String!
				if( true == e.NewFlag ) 
				{
					// Set Title Retrieved From Event!
					pData.Title = e.PageTitle;

					// Compare For Equality and Exit If Matched!
					if( 0 == string.Compare( defPageTitle, pData.Title, ignoreCase, System.Threading.Thread.CurrentThread.CurrentCulture ) )
					{
						// No Changes Necessary!
						return;
					} // if
				} // if 
				else 
				{
					// Compare For Equality and Exit If Matched!
					if( 0 == string.Compare( defPageTitle, pData.Title, ignoreCase, System.Threading.Thread.CurrentThread.CurrentCulture ) )
					{
						// No Changes Necessary!
						return;
					}

					// Set Default Title If Flag False!
					pData.Title = defPageTitle;
				} // else

				// Modify Title and Captions!
				ModifyTitleAndCaptions( pData );

			} // try
			finally
			{
				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // _IP_UC_AddPageTitleFlagChanged( sender, e )

		/// <summary>
		/// Print Page Num Flag Changed Event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _IP_UC_PrintPageNumFlagChanged( object sender, PrintPageNumFlagChangedEventArgs e )
		{
			IndexPrintData pData = null;
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// Get Print Data!
				pData = RetrieveIndexPrintData();

				// Set Print Page Number Flag in Title and Caption Data!
				pData.PrintPageNumFlag = e.NewFlag;

				// Modify Title and Captions!
				ModifyTitleAndCaptions( pData );

			} // try
			finally
			{
				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // _IP_UC_PrintPageNumFlagChanged( sender, e )

		/// <summary>
		/// Number of Copies Changed!
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _IP_UC_NumCopiesChanged( object sender, NumCopiesChangedEventArgs e )
		{
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// Only the stored count changes. The preview is not rebuilt, because copies affect
				// only the print order array.
				this.NumCopies = e.NewNumCopies;
			} // try
			finally
			{
				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // _IP_UC_NumCopiesChanged( sender, e )

		/// <summary>
		/// Print Title Changed!
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _IP_UC_PrintTitleChanged( object sender, PrintTitleChangedEventArgs e )
		{
			IndexPrintData pData = null;
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// Get Print Data!
				pData = RetrieveIndexPrintData();

				// Set Title in Title and Caption Data!
				pData.Title = e.NewTitle;

				// Modify Title and Captions!
				ModifyTitleAndCaptions( pData );

			} // try
			finally
			{
				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // _IP_UC_PrintTitleChanged( sender, e )

		/// <summary>
		/// Paper Size Changed!
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _PS_UC_PaperSizeChanged( object sender, PaperSizeChangedEventArgs e )
		{
			string outMsg = string.Empty;

			// This handler has no try block, so an exception from ChangePaperSize propagates to
			// the raiser. In that case the paper-size label below is not updated.
			outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
			IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

			// Change Paper Size!
			ChangePaperSize( e.PaperSize );

			outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
			IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

			// The preview's paper label is updated after the layout change and the exit trace.
			UpdatePaperSizeChangeInActivePreviewControl(e.PaperSize.PaperName);
		} // _PS_UC_PaperSizeChanged( sender, e )

		/// <summary>
		/// UI Ready Handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _PS_UC_UIReady( object sender, EventArgs e )
		{
			bool printerFlag = false;
			IndexPrintData pData = null;
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// Is UI Ready Flag Not Set?
				if( false == _UI_ReadyFlag )
				{
					// Update App UI Ready Reset Counter!
					outMsg = "Invoke Component Launched Counter Method.";
					IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
					UpdateLaunchCounters();
				} // if

				_UI_ReadyFlag = true;

				//reset FPU exception to default mask in order
				//to avoid subsequent errors that occur after 
				//printing and may ultimately cause CUE to crash
				ResetFPUExceptionMask();

				// Is Valid Printer Installed?
				printerFlag = IsValidPrinterInstalled();
				if( false == printerFlag )
				{
					outMsg = "Valid Installed Printer NOT Found ... Disable All Controls and Return.";
					IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
					DisableAllControls();
					return;
				} // if

				// Set Printer Allowable Paper Sizes!
				this.PrinterSettingsUserCtrl.AllowablePaperSizes( new AllowableSize[] { _Letter, _A4, _A4Awkward, _Index, _L, _2L, _10x15cm } );

				// Add the Lead Unlocks here:
				// There can only be one instance of Support.Unlock.
				try
				{
					LEAD.Support.Unlock( LEAD.Support.FeatureConstants.Clean, LTFeatureKeys.Document );
					LEAD.Support.Unlock( LEAD.Support.FeatureConstants.GifLZW, LTFeatureKeys.GifLZW );
					LEAD.Support.Unlock( LEAD.Support.FeatureConstants.TifLZW, LTFeatureKeys.TifLZW );
					LEAD.Support.Unlock( LEAD.Support.FeatureConstants.FpxExtensions, LTFeatureKeys.FpxExtensions );
					LEAD.Support.Unlock( LEAD.Support.FeatureConstants.Pdf, LTFeatureKeys.Pdf );
				}
				catch
				{
					outMsg = "Error unlocking LEAD support.";
					IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exception, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
				}

				// Get Selected Paper Type!
				this.SelectedPaperType = IdxUtil.GetPaperType( this.PrinterSettingsUserCtrl.SelectedPaperSize.Width, this.PrinterSettingsUserCtrl.SelectedPaperSize.Height );

				// Update Controls!
				outMsg = "Update This Control.";
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
				UpdateAllControls();

				// Update Page Title Control!
				this.IndexPrintUserCtrl.UpdatePageTitleControls( this.PrinterSettingsUserCtrl.SelectedPaperSize );

				// Update Active Preview!
				pData = RetrieveIndexPrintData();
				// The preview is built from freshly collected print data after the paper type
				// update above.
				UpdateActivePreviewUserControl( pData );

				UpdatePaperSizeChangeInActivePreviewControl(
					this.PrinterSettingsUserCtrl.SelectedPaperSize.PaperName);
			} // try
			finally
			{
				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // _PS_UC_UIReady( sender, e )

		/// <summary>
		/// Printer Changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _PS_UC_PrinterChanged( object sender, PrinterChangedEventArgs e )
		{
			string outMsg;

			outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
			IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

			// Change Paper Size!
			ChangePaperSize( this.PrinterSettingsUserCtrl.SelectedPaperSize );

			outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
			IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
		} // _PS_UC_PrinterChanged( sender, e )

		/// <summary>
		/// Changes Printer Paper Size.
		/// </summary>
		/// <param name="paperSize"></param>
		private void ChangePaperSize( PaperSize paperSize )
		{
			IndexPrintData pData = null;
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				outMsg = "paperSize = " + paperSize.ToString();
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// Update Page Title Control!
				this.IndexPrintUserCtrl.UpdatePageTitleControls( paperSize );

				// Retrieve Print Data!
				pData = RetrieveIndexPrintData();

				// Redefine PrintDocument!
				this.SelectedPaperType = IdxUtil.GetPaperType( paperSize.Width, paperSize.Height );
				pData.PaperTypesObj = this.SelectedPaperType;
				// The size is set on both the document's page settings and its printer's default
				// page settings, so both report the new paper.
				pData.PrintDocObj.DefaultPageSettings.PaperSize = paperSize;
				pData.PrintDocObj.PrinterSettings.DefaultPageSettings.PaperSize = paperSize;

				// Outer Call To Update Preview Is Required!
				UpdateActivePreviewUserControl( pData );
				ModifyTitleAndCaptions( pData );
			} // try
			finally
			{
				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // ChangePaperSize( PaperSize paperSize )

		/// <summary>
		/// Registers Event Handlers For This User Control.
		/// </summary>
		public void RegisterEvents()
		{
			// Active Preview Print Now Event!
			this._ActivePreviewUserCtrl.ActivePreviewPrint += new IXVEVO.CUE.Printing.Apps.BasePrintComponent.ActivePreviewUserControl.ActivePreviewPrintEventHandler( _AP_UC_ActivePreviewPrint );

			// Page Title and Captions Events!
			this._IndexPrintUserCtrl.AddPageTitleFlagChanged += new IndexPrintUserControl.AddPageTitleFlagChangedEventHandler( _IP_UC_AddPageTitleFlagChanged );
			this._IndexPrintUserCtrl.PrintPageNumFlagChanged += new IndexPrintUserControl.PrintPageNumFlagChangedEventHandler( _IP_UC_PrintPageNumFlagChanged );
			this._IndexPrintUserCtrl.NumCopiesChanged += new IndexPrintUserControl.NumCopiesChangedEventHandler( _IP_UC_NumCopiesChanged );
			this._IndexPrintUserCtrl.PrintTitleChanged += new IndexPrintUserControl.PrintTitleChangedEventHandler( _IP_UC_PrintTitleChanged );

			// Printer Settings Events
			this.PrinterSettingsUserCtrl.PaperSizeChanged += new IXVEVO.CUE.Printing.Subsystem.PrinterSettingsBaseControl.PaperSizeChangedEventHandler(_PS_UC_PaperSizeChanged);
			this.PrinterSettingsUserCtrl.UIReady += new System.EventHandler(_PS_UC_UIReady);
			this.PrinterSettingsUserCtrl.PrinterChanged += new IXVEVO.CUE.Printing.Subsystem.PrinterSettingsBaseControl.PrinterChangedEventHandler(_PS_UC_PrinterChanged);
			this.PrinterSettingsUserCtrl.UnsupportedPaperSizeSelected += new IXVEVO.CUE.Printing.Subsystem.PrinterSettingsBaseControl.UnsupportedPaperSizeSelectedEventHandler(_PS_UC_UnsupportedPaperSizeSelected);
		} // RegisterEvents()

		/// <summary>
		/// Unregisters Event Handlers From This User Control.
		/// </summary>
		public void UnRegisterEvents()
		{
			// Active Preview Print Now Event!
			this._ActivePreviewUserCtrl.ActivePreviewPrint -= new IXVEVO.CUE.Printing.Apps.BasePrintComponent.ActivePreviewUserControl.ActivePreviewPrintEventHandler( _AP_UC_ActivePreviewPrint );

			// Page Title and Captions Events!
			this._IndexPrintUserCtrl.AddPageTitleFlagChanged -= new IndexPrintUserControl.AddPageTitleFlagChangedEventHandler( _IP_UC_AddPageTitleFlagChanged );
			this._IndexPrintUserCtrl.PrintPageNumFlagChanged -= new IndexPrintUserControl.PrintPageNumFlagChangedEventHandler( _IP_UC_PrintPageNumFlagChanged );
			this._IndexPrintUserCtrl.NumCopiesChanged -= new IndexPrintUserControl.NumCopiesChangedEventHandler( _IP_UC_NumCopiesChanged );
			this._IndexPrintUserCtrl.PrintTitleChanged -= new IndexPrintUserControl.PrintTitleChangedEventHandler( _IP_UC_PrintTitleChanged );

			// Printer Settings Events
			this.PrinterSettingsUserCtrl.PaperSizeChanged -= new IXVEVO.CUE.Printing.Subsystem.PrinterSettingsBaseControl.PaperSizeChangedEventHandler(_PS_UC_PaperSizeChanged);
			this.PrinterSettingsUserCtrl.UIReady -= new System.EventHandler(_PS_UC_UIReady);
			this.PrinterSettingsUserCtrl.PrinterChanged -= new IXVEVO.CUE.Printing.Subsystem.PrinterSettingsBaseControl.PrinterChangedEventHandler(_PS_UC_PrinterChanged);
			this.PrinterSettingsUserCtrl.UnsupportedPaperSizeSelected -= new IXVEVO.CUE.Printing.Subsystem.PrinterSettingsBaseControl.UnsupportedPaperSizeSelectedEventHandler(_PS_UC_UnsupportedPaperSizeSelected);
		} // UnRegisterEvents()

		/// <summary>
		/// Valid Installed Printer Check.
		/// </summary>
		/// <returns></returns>
		private bool IsValidPrinterInstalled()
		{
			string outMsg = string.Empty;
			bool retFlag = false;

			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// Is Valid Printer Installed?
				retFlag = this.PrinterSettingsUserCtrl.ValidPrinterSelected;
				if( false == retFlag )
				{
					// The throw only routes control into the catch below, which shows the
					// no-printer dialog and returns false.
					throw new NoPrinterInstalledException();
				}
				else
				{
					outMsg = "At Least One Valid Installed Printer Found!";
					IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
					return( true );
				}
			} // try
			catch( NoPrinterInstalledException err )
			{
				// Every caller that finds no printer raises this dialog. UpdateAllControls checks
				// the printer on each refresh, so each refresh can show it again.
				string msgComponentName = string.Empty;
				string msgNoPrinter = string.Empty;

				outMsg = string.Format("***** At Least One Valid Installed Printer NOT Found!\n\n {0}\n\n", err.Message );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exception, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// First Get Message Component for this App!
				msgComponentName = ResourceAssembly.GetString( "IndexPrint", CultureInfo.CurrentCulture );

				// Get Error Message By Name.
				msgNoPrinter = ResourceAssembly.GetString( "NoPrinter", CultureInfo.CurrentCulture );

				// The message text and caption both come from the resource assembly, so
				// ResourceAssembly must be set before any printer check runs.
				MessageDialog.Show( msgNoPrinter, msgComponentName );
				return( false );
			} // catch
			finally
			{
				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // IsValidPrinterInstalled()

		/// <summary>
		/// Modifies Selected Asset and Calls The Update Method.
		/// </summary>
		/// <param name="assetPathName">Asset Pathname.</param>
		public void ModifySelectedAsset( string assetPathName, int index )
		{
			IndexPrintData pData = null;
			int activeIndex = 0;
			int selIndex = 0;
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// Get Print Data!
				pData = RetrieveIndexPrintData();

				// Get Selected Index!
				activeIndex = GetActiveDesignSurface();
				selIndex = this.IndexPrintControllerObj.ModifyGetSelectedAsset( assetPathName, pData );
				// A -1 from an empty preview never equals a valid selection, so it always triggers
				// activation.
				if( activeIndex != selIndex )
				{
					SetActiveDesignSurface( selIndex );
				}
			} // try
			catch( System.Exception err )
			{
				outMsg = string.Format(" *** Exception : Unable to Selected Asset!\n{0}", err.Message );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exception, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // catch
			finally
			{
				// Update UI Controls!
				outMsg = "Update This Control.";
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
				// This runs in finally, so the enabled state is refreshed even when the selection
				// fails.
				UpdateAllControls();

				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // ModifySelectedAsset( ... )

		/// <summary>
		/// Modifies Title and Captions.
		/// </summary>
		/// <param name="printData"></param>
		public void ModifyTitleAndCaptions( IndexPrintData printData )
		{
			int currIndex = 0;
			IndexPageCacheData cache = null;
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// Did Active Preview Have Any Design Surfaces?
				if( 0 < this.ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count )
				{
					// Save The Current Active Design Surface Index!
					currIndex = this.ActivePreviewUserCtrl.CurrentPageNumber;
				} // if

				// Perform Modify Operation!
				this.IndexPrintControllerObj.ModifyTitleAndCaptions( printData );

				// Get Print Page Container Cache Data!
				cache = this.IndexPrintControllerObj.GetPageCacheDataObj( printData );

				// Update Collections Containing Design Surface With New Modified Data!
				cache.DesignSurfaces = this.ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces;

				// Reset Currently Active Design Surface Index!
				if( 0 < this.ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count )
				{
					if( this.ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count < currIndex )
					{
						currIndex = 0;
					}
					// The page is marked dirty before activation so that it repaints with the new
					// title and captions.
					this.ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces[ currIndex ].IsDirty = true;
					this.ActivePreviewUserCtrl.PreviewCntrl.ActivateDesignSurface( currIndex );
				} // if
			} // try
			catch( System.Exception err )
			{
				outMsg = string.Format(" *** Exception : Unable to Modify Title And Captions!\n{0}", err.Message );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exception, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // catch
			finally
			{
				outMsg = "Update This Control.";
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
				// This runs in finally, so the enable state is re-evaluated even after a failed
				// modify.
				UpdateAllControls();

				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // ModifyTitleAndCaptions( printData )

		/// <summary>
		/// Populate I.P. Thumbnail Collection for Show List Showboxes.
		/// </summary>
		/// <param name="tray">A print framework tray.</param>
		public void PopulateThumbnailCollection( IPrintFxTray tray )
		{
			string outMsg = string.Empty;
			AssetList assets = null;
			Thumbnail aThumbnail = null;

			bool hasAudio = false;
			bool hasVideo = false;

			try
			{
				outMsg = string.Format("{0} entered", "PopulateThumbnailCollection ... Print Framework Tray signature" );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, "PopulateThumbnailCollection ... Print Framework Tray signature", outMsg );

				// Instantiate All Thumbs Object Once!
				if( null == AllThumbs )
				{
					AllThumbs = new ThumbnailCollection();
				} // if
				else
				{
					AllThumbs.Clear();
				} // else

				assets = tray.GetAssets();

				for( int loop=0; loop<assets.Count; loop++ )
				{
					// Still images are cast to StillImageAsset to read their audio flag. Videos
					// are recorded with video set and audio cleared. Audio and any other types add
					// no thumbnail.
					if( AssetTypes.IsStillImage( ( assets[ loop ].PathName ) ) )
					{
						// Determines If StillImageAsset Has Audio!
						hasAudio = ((StillImageAsset)assets[ loop ]).HasAudio;
						hasVideo = false;
						aThumbnail = new Thumbnail( assets[ loop ].PathName, hasAudio, hasVideo );
						AllThumbs.Add( aThumbnail );
					} // if
					else if( AssetTypes.IsVideo( ( assets[ loop ].PathName ) ) )
					{
						// Videos Always Have Audio!
						hasAudio = false;
						hasVideo = true;
						aThumbnail = new Thumbnail( assets[ loop ].PathName, hasAudio, hasVideo );
						AllThumbs.Add( aThumbnail );
					} // if Video
					else if(AssetTypes.IsAudio( ( assets[loop].PathName ) ) )
					{
						// Nothing To Be Done With Audio Files!
					} // if Audio
				} // for

				// Create Print Controller
				IndexPrintControllerObj = new IndexPrintController( AllThumbs );
			} // try
			finally
			{
				outMsg = string.Format("{0} exited", "PopulateThumbnailCollection ... Print Framework Tray signature" );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, "PopulateThumbnailCollection ... Print Framework Tray signature", outMsg );
			} // finally
		} // PopulateThumbnailCollection( tray )

		/// <summary>
		/// Populate I.P. Thumbnail Collection for Show List Showboxes.
		/// </summary>
		/// <param name="theTray">A IP_Tray Object.</param>
		public void PopulateThumbnailCollection( PrintTray theTray )
		{
			string outMsg = string.Empty;
			AssetList assets = null;
			Thumbnail aThumbnail = null;

			bool hasAudio = false;
			bool hasVideo = false;

			try
			{
				outMsg = string.Format("{0} entered", "PopulateThumbnailCollection ... Print Tray signature" );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, "PopulateThumbnailCollection ... Print Tray signature", outMsg );

				// Instantiate All Thumbs Object Once!
				if( null == AllThumbs )
				{
					AllThumbs = new ThumbnailCollection();
				} // if
				else
				{
					AllThumbs.Clear();
				} // else

				assets = theTray.AllItems();

				for( int loop=0; loop<assets.Count; loop++ )
				{
					if( AssetTypes.IsStillImage( ( assets[ loop ].PathName ) ) )
					{
						// Determines If StillImageAsset Has Audio!
						hasAudio = ((StillImageAsset)assets[ loop ]).HasAudio;
						hasVideo = false;
						aThumbnail = new Thumbnail( assets[ loop ].PathName, hasAudio, hasVideo );
						AllThumbs.Add( aThumbnail );
					} // if
					else if( AssetTypes.IsVideo( ( assets[ loop ].PathName ) ) )
					{
						// Videos Always Have Audio!
						hasAudio = false;
						hasVideo = true;
						aThumbnail = new Thumbnail( assets[ loop ].PathName, hasAudio, hasVideo );
						AllThumbs.Add( aThumbnail );
					} // if Video
					else if(AssetTypes.IsAudio( ( assets[loop].PathName ) ) )
					{
						// Nothing To Be Done With Audio Files!
					} // if Audio
				} // for

				// Create Print Controller
				IndexPrintControllerObj = new IndexPrintController( AllThumbs );

				// Nothing To Print?
				if( 1 > AllThumbs.Count )
				{
					string messageText = string.Empty;
					string captionText = string.Empty;

					captionText = ResourceAssembly.GetString( "IndexPrint", CultureInfo.CurrentCulture );
					messageText = ResourceAssembly.GetString( "EmptyImageList", CultureInfo.CurrentCulture );

					//reset FPU exception to default mask in order
					//to avoid subsequent errors that occur after 
					//printing and may ultimately cause CUE to crash
					ResetFPUExceptionMask();

					MessageDialog.Show( messageText, captionText );

					outMsg = "Nothing to print. Expected one or more images ... Disable All Controls and Return.";
					IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, "PopulateThumbnailCollection ... Print Tray signature", outMsg );
					DisableAllControls();
					return;
				} // if
			} // try
			finally
			{
				outMsg = string.Format("{0} exited", "PopulateThumbnailCollection ... Print Tray signature" );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, "PopulateThumbnailCollection ... Print Tray signature", outMsg );
			} // finally
		} // PopulateThumbnailCollection( theTray )

		/// <summary>
		/// Resets FPU Exception Mask To Default Value.
		/// </summary>
		private void ResetFPUExceptionMask()
		{
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				CRTWrapper.SetFPUExceptionControlWord( 0xffffffffU );

			} // try
			finally
			{
				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // ResetFPUExceptionMask()

		/// <summary>
		/// Create & Collect IndexPrintData Data.
		/// </summary>
		/// <returns></returns>
		public IndexPrintData RetrieveIndexPrintData()
		{
			string tempTitle = "";
			IndexPrintData indxPrintData = null;
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// Create IndexPrintData Object!
				outMsg = "Create IndexPrintData Object.";
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// A new data object is built on every call, so changes made to a returned instance
				// are not seen by later calls.
				indxPrintData = new IndexPrintData();
				if( null == indxPrintData )
				{
					throw new NullReferenceException( "Null IndexPrintData Object Reference." );
				} // if

				outMsg = "Assign IndexPrintData Object.";
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				indxPrintData.PrintDocObj = this.PrinterSettingsUserCtrl.PrintDocument;
				indxPrintData.PaperTypesObj = this.SelectedPaperType;
				indxPrintData.NumThumbnailsPerPage = IdxUtil.NumPerPage( this.SelectedPaperType );
				indxPrintData.PrintPageNumFlag = this.IndexPrintUserCtrl.PrintPageNumberFlag;
				indxPrintData.NumCopies = this.IndexPrintUserCtrl.NumberOfCopies;
				// FontObj is assigned twice. The page title font below is the value that remains.
				indxPrintData.FontObj = this.IndexPrintUserCtrl.Font;
				if( this.IndexPrintUserCtrl.AddPageTitleFlag )
				{
					indxPrintData.Title = this.IndexPrintUserCtrl.PageTitle;
				} // if
				else
				{
					// With the title option off, the title is empty whatever text the control
					// holds.
					indxPrintData.Title = tempTitle;
				} // else
				indxPrintData.TitleFlag = this.IndexPrintUserCtrl.AddPageTitleFlag;
				indxPrintData.FontObj = this.IndexPrintUserCtrl.PageTitleFont;

				// Need To Force Printer Settings To Portrait!
				outMsg = "Ensure Portrait Orientation.";
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
				// Portrait is forced on both the printer's default page settings and the
				// document's own settings. The layout is built for portrait only.
				indxPrintData.PrintDocObj.PrinterSettings.DefaultPageSettings.Landscape = false;
				indxPrintData.PrintDocObj.DefaultPageSettings.Landscape = false;

				outMsg = "Return IndexPrintData Object.";
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
				return( indxPrintData );
			} // try
			catch( System.Exception err )
			{
				outMsg = string.Format(" *** Null Reference Exception : {0}", err.Message );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
				// On any failure this returns null instead of throwing.
				return( null );
			} // catch
			finally
			{
				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // RetrieveIndexPrintData()

		/// <summary>
		/// Takes Action When The Added Assets Have Changed.
		/// </summary>
		/// <param name="tray"></param>
		public void UpdateAssetChange( IPrintFxTray tray )
		{
			IndexPrintData pData = null;
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", "UpdateAssetChange ... Print Framework Tray signature" );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, "UpdateAssetChange ... Print Framework Tray signature", outMsg );

				if( null != IndexPrintControllerObj )
				{
					// Clear Retained Page Cache Prior To Populating!
					IndexPrintControllerObj.ClearPageCache();
				} // if

				PopulateThumbnailCollection( tray );

				// Update Active Preview Control!
				pData = RetrieveIndexPrintData();

				UpdateActivePreviewUserControl( pData );

				// Did Active Preview Have Any Design Surfaces?
				if( 0 < this.ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count )
				{
					ModifyTitleAndCaptions( pData );
				} // if
			} // try
			catch( System.Exception err )
			{
				outMsg = string.Format(" *** Exception : Unable to Update Using Added Asset!\n{0}", err.Message );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exception, CLASSNAME, "UpdateAssetChange ... Print Framework Tray signature", outMsg );
			} // catch
			finally
			{
				outMsg = string.Format("{0} exited", "UpdateAssetChange ... Print Framework Tray signature" );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, "UpdateAssetChange ... Print Framework Tray signature", outMsg );
			} // finally
		} // UpdateAssetChange( tray )

		/// <summary>
		/// Takes Action When The Added Assets Have Changed.
		/// </summary>
		/// <param name="tray"></param>
		public void UpdateAssetChange( PrintTray tray )
		{
			IndexPrintData pData = null;
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", "UpdateAssetChange ... Print Tray signature" );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, "UpdateAssetChange ... Print Tray signature", outMsg );

				// This overload calls ClearPageCache directly, so a controller must already exist.
				IndexPrintControllerObj.ClearPageCache();

				PopulateThumbnailCollection( tray );

				// Update Active Preview Control!
				pData = RetrieveIndexPrintData();
				UpdateActivePreviewUserControl( pData );
			} // try
			catch( System.Exception err )
			{
				outMsg = string.Format(" *** Exception : Unable to Update Using Added Asset!\n{0}", err.Message );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exception, CLASSNAME, "UpdateAssetChange ... Print Tray signature", outMsg );
			} // catch
			finally
			{
				outMsg = string.Format("{0} exited", "UpdateAssetChange ... Print Tray signature" );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, "UpdateAssetChange ... Print Tray signature", outMsg );
			} // finally
		} // UpdateAssetChange( tray )

		/// <summary>
		/// Updates Active Preview User Control.
		/// </summary>
		public void UpdateActivePreviewUserControl( IndexPrintData printData )
		{
			string pageLayoutDoc = string.Empty;
			IndexPageCacheData cache = null;
			string outMsg = string.Empty;

			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// Is All Thumbs Empty?
				if( 1 > AllThumbs.Count )
				{
					// All Thumbs Empty
					//  Remove Design Surfaces
					this.ActivePreviewUserCtrl.PreviewCntrl.RemoveAndDisposeAllDesignSurfaces();
				} // if
				else
				{
					// Get Page Layout Document String!
					pageLayoutDoc = this.IndexPrintControllerObj.GetPageLayoutDocString( printData );

					// Populate Preview Control With Updated Design Surfaces!
					this.ActivePreviewUserCtrl.PopulateActivePreviewControl( pageLayoutDoc );

					// Get Print Page Container Cache Data!
					cache = this.IndexPrintControllerObj.GetPageCacheDataObj( printData );

					// Update Collections Containing Design Surface With New Modified Data!
					cache.DesignSurfaces = this.ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces;
				} // else
			} // try
			catch( System.Exception err )
			{
				outMsg = string.Format(" *** Exception : Unable to Update Active Preview User Control!\n{0}", err.Message );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exception, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // catch
			finally
			{
				// Update UI Controls!
				outMsg = "Update This Control.";
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
				// This runs in finally, so even a failed rebuild re-evaluates the enabled state
				// and may raise the no-printer or no-images dialogs.
				UpdateAllControls();

				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // UpdateActivePreviewUserControl()

		/// <summary>
		/// Takes Actions When The Needed When All Assets Are Removed.
		/// </summary>
		public void UpdateRemoveAll()
		{
			string outMsg = string.Empty;
   
			try
			{
				outMsg = string.Format("{0} entered", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );

				// Clear Retained Page Cache Prior To Populating!
				IndexPrintControllerObj.ClearPageCache();

				// Remove All Design Surfaces!
				this.ActivePreviewUserCtrl.PreviewCntrl.RemoveAndDisposeAllDesignSurfaces();

				// Clear Collections!
				if( null != AllThumbs )
				{
					AllThumbs.Clear();
				} // if

				// Refresh!
				this.ActivePreviewUserCtrl.PreviewCntrl.Refresh();
			} // try
			catch( System.Exception err )
			{
				outMsg = string.Format(" *** Exception : Unable to Update Removing All Assets!\n{0}", err.Message );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exception, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // catch
			finally
			{
				// Update UI Controls!
				outMsg = "Update This Control.";
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Info, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
				UpdateAllControls();

				outMsg = string.Format("{0} exited", MethodInfo.GetCurrentMethod().Name );
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Exit, CLASSNAME, MethodInfo.GetCurrentMethod().Name, outMsg );
			} // finally
		} // UpdateRemoveAll()

		#endregion

		/// <summary>
		/// Called when [unsupported paper size selected].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="IXVEVO.CUE.Printing.Subsystem.UnsupportedPaperSizeSelectedEventArgs"/> instance containing the event data.</param>
		private void _PS_UC_UnsupportedPaperSizeSelected(object sender, UnsupportedPaperSizeSelectedEventArgs e )
		{
            string title = PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString(
                PrintResources.Resources.IndexPrint);
            string owner = PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString(
                PrintResources.Resources._HPImageZone, System.Threading.Thread.CurrentThread.CurrentCulture);
            
			string msg = PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString(
                PrintResources.Resources.PaperNotSupported);
			
            string sizeA4 = PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString(
                PrintResources.Resources.PaperSizeA4);
			
            string sizeLetter = PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString(
                PrintResources.Resources.PaperSizeLetter);
			
            string sizeL       = PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString(
                PrintResources.Resources.LSize);
			
            string sizeL2      = PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString(
                PrintResources.Resources.L2Size);
			
            string sizeIndex   = PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString(
                PrintResources.Resources.in4x6);
			
            string size15x10   = PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString(
                PrintResources.Resources.cm10x15);

            // The dialog caption joins the owner and component names with a dash.
            owner = owner + " - " +  title;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.Append( System.Environment.NewLine );
            sb.Append( msg );
            sb.Append( System.Environment.NewLine );
            sb.Append( System.Environment.NewLine );

            // Each supported size is tab-indented on its own line in this fixed order: Letter, A4,
            // index, 10x15 cm, L, 2L. The last line has no trailing newline.
            sb.Append( "\t" );
            sb.Append( sizeLetter );
            sb.Append( System.Environment.NewLine );

            sb.Append( "\t" );
            sb.Append( sizeA4 );
            sb.Append( System.Environment.NewLine );
            
            sb.Append( "\t" );
            sb.Append( sizeIndex );
            sb.Append( System.Environment.NewLine );

            sb.Append( "\t" );
            sb.Append( size15x10 );
            sb.Append( System.Environment.NewLine );

            sb.Append( "\t" );
            sb.Append( sizeL );
            sb.Append( System.Environment.NewLine );

            sb.Append( "\t" );
            sb.Append( sizeL2 );

			msg = sb.ToString();

			//Show the warning
			MessageDialog.Show( msg, owner, MessageBoxButtons.OK );

		}// UnsupportedPaperSizeSelected

		private void UpdatePaperSizeChangeInActivePreviewControl(string paperSize)
		{
			try
			{
				// The label is set on the designer instance, not on ActivePreviewUserCtrl. Any
				// failure is only traced, so a paper change never fails here.
				this.activePreviewUserControl1.PaperSizeValueText = paperSize;
			}
			catch(Exception)
			{
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter, 
					CLASSNAME, "UpdatePaperSizeChangeInActivePreviewControl", "IndexPrint - Failed to update paper size");
			}
		}
	} // Public Class FullPanelUserControl
} // namespace IXVEVO.CUE.Printing.Apps.IndexPrint
