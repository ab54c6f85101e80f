/*
 * Turns the pages in an active preview into a print job. Print waits for each page's images to
 * load, converts the preview into a serialized layout, builds the page list for the copy count and
 * hands both to PrintServices. PrintServices is built on a thread pool thread started by the
 * constructor, and Print waits on that call if it hasn't finished. Cancel and completion notices
 * from the cancel manager both surface as PrintJobFinished.
 */
using System;
using System.Windows.Forms;

using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Printing.PageLayoutModel;


using System.Drawing.Printing;

namespace IXVEVO.CUE.Printing.Apps.QuickPrint
{
	/// <summary>
	/// Prepares and prints the quick print pages shown in the active preview.
	/// </summary>
	public class QuickPrintEngine
	{
		IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout _PageLayoutDataModel = null;
		ActivePreviewToPageLayout _ActivePreviewTranslator = null;
		PrintServices _PrintServices;

		CancelPrintJobMgr _CancelPrintMgr = null;

		public event EventHandler PrintJobFinished;

		readonly string _PrintExePluginName = "LayoutDraw.1";
		readonly string _PassThroughPlugInName = "PassThru.1";

		object _PSLock = new object();

		MethodInvoker _MethodInvoker = null;
		IAsyncResult _IAsyncResult = null;
		public QuickPrintEngine()
		{
			_MethodInvoker = new MethodInvoker(InstanciatePrintServices);
			_ActivePreviewTranslator = new ActivePreviewToPageLayout();
			_CancelPrintMgr = new CancelPrintJobMgr();

			_IAsyncResult = _MethodInvoker.BeginInvoke(null, null);
			_CancelPrintMgr.OnPrintJobCanceled += new CancelPrintJobMgr.PrintJobStatus(_CancelPrintMgr_OnPrintJobCanceled);
			_CancelPrintMgr.OnPrintJobCompleted += new CancelPrintJobMgr.PrintJobStatus(_CancelPrintMgr_OnPrintJobCompleted);
		}

		public void InstanciatePrintServices()
		{
			_PrintServices = new PrintServices();
		}

		public void Print(ActivePreviewControl apCtrl, QuickPrintData qpData, int numberCopies)
		{
			// Every drawing object is cast to LinkedImageGraphic, so any other graphic type throws
			// here before anything is sent.
			for(int i = 0; i < apCtrl.DesignSurfaces.Count; i++)
			{
				DesignSurface des = apCtrl.DesignSurfaces[i];
				for(int w = 0; w < des.DrawingObjects.Count; w++)
				{
					LinkedImageGraphic image = (LinkedImageGraphic)des.DrawingObjects[w];
					image.WaitForBackgroundLoadingToFinish();
				}
			}

			int[] customPages = TranslateQuickPrintData(apCtrl.DesignSurfaces.Count, numberCopies);
			_PageLayoutDataModel = _ActivePreviewTranslator.CreatePrintLayout(apCtrl);
			// The layout is tagged with the pass-through plug-in, while the job itself runs with
			// the LayoutDraw.1 plug-in below.
			_PageLayoutDataModel.HpLayoutPlugInName = _PassThroughPlugInName;
			string serializedPageLayopt = PrintLayout.Serialize(_PageLayoutDataModel);

			// EndInvoke blocks until the background constructor finishes and rethrows any
			// exception it raised.
			if(_PrintServices == null)
			{
				_MethodInvoker.EndInvoke(_IAsyncResult);
			}

			_PrintServices.PrepareImagesDocument(serializedPageLayopt, qpData.PrintDocument);
			_PrintServices.PrintImagesDocument(_PrintExePluginName, true, customPages, ref _CancelPrintMgr);
		}

		public void CancelPrintJob()
		{
			if(_CancelPrintMgr != null)
			{
				_CancelPrintMgr.CancelPrintJob();
			}
		}

		public void RemoveListeners()
		{
			try
			{
				_CancelPrintMgr.OnPrintJobCanceled -= new CancelPrintJobMgr.PrintJobStatus(_CancelPrintMgr_OnPrintJobCanceled);
				_CancelPrintMgr.OnPrintJobCompleted -= new CancelPrintJobMgr.PrintJobStatus(_CancelPrintMgr_OnPrintJobCompleted);
			}
			catch{}
		}

		/// <summary>
		/// Builds 1-based page numbers repeated once per copy. Example: 3 pages and 2 copies give
		/// [1, 2, 3, 1, 2, 3]; 0 copies give an empty array.
		/// </summary>
		int[] TranslateQuickPrintData(int numberOfPages, int copies)
		{
			//Create an Array Large Enough to hold everyone
			int[] cp = new int[numberOfPages * copies];

			//Duplicate the selected pages as many times as required.
			for(int i = 0; i < copies; i++)
			{
				for(int j = 0; j < numberOfPages; j++)
				{
					cp[numberOfPages*i + j] = j+1;
				}
			}

			return cp;
		}

		/// <summary>
		/// Canceled and completed jobs raise the same PrintJobFinished event, so listeners can't
		/// tell them apart.
		/// </summary>
		private void _CancelPrintMgr_OnPrintJobCanceled(object sender, PrintJobArg info)
		{
			if(PrintJobFinished != null)
			{
				PrintJobFinished(this, new EventArgs());
			}
		}
		private void _CancelPrintMgr_OnPrintJobCompleted(object sender, PrintJobArg info)
		{
			if(PrintJobFinished != null)
			{
				PrintJobFinished(this, new EventArgs());
			}
		}
	}
}
