/*
 * Forwards the printing events of a caller-supplied PrintDocument to the base class's On...
 * methods, but only while a Print or Preview call is running. Print and Preview each attach four
 * handlers to the document, run it (directly, or through a modal PrintPreviewDialog), and then
 * detach the handlers. The _SystemEventHandlersSet flag records whether the handlers are attached,
 * so setup and removal each act once. The PrintDocument property must be set before either call;
 * otherwise setup throws NullReferenceException. Custom pages throw on get and set; XMLLayout
 * throws on get and ignores writes.
 */
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Windows.Forms;

using IXVEVO.CUE.Printing.PageLayoutModel;
using IXVEVO.CUE.Utilities.Diagnostics;


namespace IXVEVO.CUE.Printing.Subsystem
{
    // ClientDrawPrintExecution class is really a wrapper around the printing subsytem services - and 
    // is semantically NO different from the WindowsDirectPrintDocument class
    public class ClientDrawPrintExecution : PrintExecutionBase
	{
        // Printing / Tracing Infrastructure
        internal static TraceOptionSwitch _TraceOptionSwitch = new TraceOptionSwitch("hpqpexcd.trcf",
                                                                            "ClientDrawPrintExecutionTracing",
                                                                            "ClientDrawPrintExecutionTracing"); 

		#region Fields

        // Printing Related
        bool     _EnablePngTranspanency = false;
        /// <summary>
        /// Holds the document assigned through the PrintDocument property; it stays null until
        /// then, and OkayToPrint checks it.
        /// </summary>
        PrintDocument _PrintDoc = null;
        /// <summary>
        /// Set to true only between SetupHandlersBeforePrint and RemoveHandlersAfterPrint. Without
        /// it, a second setup would subscribe again, and every base event would fire twice per
        /// page.
        /// </summary>
        bool _SystemEventHandlersSet = false;

		#endregion

        #region Constructor and Destructor

        public ClientDrawPrintExecution()
		{
            Trace.WriteLineIf(_TraceOptionSwitch.Info,"WindowsDirectPrintExecution object created - Default constructor");
            _PrintDoc = null;
		}
		#endregion

        #region Properties

        #region Interface Implementation

        /// <summary>
        /// Custom pages are not supported by this class
        /// </summary>
        public override int[] CustomPages
        {
            get
            {
                throw new System.NotImplementedException("Custom Pages Array NOT used!");
            }

            set
            {
                throw new System.NotImplementedException("Custom Pages Array NOT used!");
            }
        }


        public override bool EnablePngTranspanency
        {
            get 
            {
                return _EnablePngTranspanency;
            }
            set 
            {
                _EnablePngTranspanency = value;
            }
        }
        

        public override string XMLLayout
        {
            get
            {
                // Reading always fails after tracing. Because the setter discards its value,
                // nothing written here can be read back.
                Trace.WriteLineIf(_TraceOptionSwitch.Exception,"Tried to get the XMLLayout in ClientDrawPrintExecution which does not support this feature");
                throw new System.ArgumentException("ClientDrawPrintExecution does not support XML Layout");
            }

            set
            {
                // XMLLayout is NOT supported by ClientDrawPrintExecution class
            }
        }

        public override PrintDocument PrintDocument
        {
            get
            {
                return _PrintDoc;
            }

            set
            {
                _PrintDoc = value;
                // Replaces the document's controller with StandardPrintController, which spools
                // pages without the status dialog that WinForms shows by default.
                _PrintDoc.PrintController = new StandardPrintController();
            }
        }


        #endregion

        #endregion

        #region Methods

        #region Interface Implementation

        /// <summary>
        /// Prints the Print Document
        /// </summary>
        /// <param name="doShowProgress">Ignored; no progress is shown.</param>
        public override void Print(bool doShowProgress)
        {
            // The argument is overwritten, so progress is never shown and the trace below always
            // logs false.
            doShowProgress = false;

            // Must run before _PrintDoc.Print(). Print raises BeginPrint, QueryPageSettings,
            // PrintPage and EndPrint synchronously, and without the handlers none of these would
            // reach the base class.
            SetupHandlersBeforePrint();

            Trace.WriteLineIf(_TraceOptionSwitch.Enter,"Print called - showProgress: " + doShowProgress.ToString());
            _PrintDoc.Print();
            
            // Detaching here means a later Print or Preview on the same object starts from a clean
            // subscription state.
            RemoveHandlersAfterPrint();
        }

        /// <summary>
        /// Displays a print preview of the print document
        /// </summary>
        public override void Preview()
        {
            Trace.WriteLineIf(_TraceOptionSwitch.Enter,"Preview called");
            SetupHandlersBeforePrint();

            PrintPreviewDialog previewDlg = new PrintPreviewDialog();
            previewDlg.Document = _PrintDoc;
            // ShowDialog is modal, and the preview renders pages by raising the same document
            // events. The handlers therefore stay attached until the dialog closes.
            previewDlg.ShowDialog();

            RemoveHandlersAfterPrint();
        }

        #region Events from Outside Driven by CUE Application

        /// <summary>
        /// These nested delegate types hide the System.Drawing.Printing names inside this class,
        /// which is why the subscriptions below spell out the full namespace.
        /// </summary>
        public delegate void PrintPageEventHandler(object sender, PrintPageEventArgs e);
        public delegate void PrintEventHandler(object sender, PrintEventArgs e);
        public delegate void QueryPageSettingsEventHandler(object sender, QueryPageSettingsEventArgs e);

        private void ClientDrawPrintPage(object sender, PrintPageEventArgs e)
        {
            // Each page is first drawn through the base handler and then followed by a PagePrinted
            // notification with a fresh, empty PrintEventArgs. The base therefore sees one
            // PagePrinted per page.
            OnPrintPage(this, e);
            OnPagePrinted(this, new PrintEventArgs());
        }

        private void ClientDrawBeginPrint(object sender, PrintEventArgs e)
        {
            OnBeginPrint(this, e);
        }

        private void ClientDrawEndPrint(object sender, PrintEventArgs e)
        {
            OnEndPrint(this, e);
        }

        private void ClientDrawQueryPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            OnQueryPageSettings(this, e);
        }

        #endregion

        #endregion

        #region Internals

        private bool OkayToPrint()
        {
            if(_PrintDoc == null)
                return false;
            return true;
        }

        private void SetupHandlersBeforePrint()
        {
            Trace.WriteLineIf(_TraceOptionSwitch.Info, "Setting up ClientDraw handlers before printing");
            if (!OkayToPrint())
            {
                Trace.WriteLineIf(_TraceOptionSwitch.Exception,"Handlers not setup before call to print");
                // Precondition: the PrintDocument property must be assigned before Print or
                // Preview is called.
                throw new System.NullReferenceException("Print called before Print Document property is set.");
            }
            Trace.WriteLineIf(_TraceOptionSwitch.Info,"PrintDocument not null, We're okay to try setting up handlers");
            // Subscribes only once per attached state, so repeated setup calls are harmless.
            if (!_SystemEventHandlersSet)
            {
                _PrintDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(ClientDrawPrintPage);
                _PrintDoc.BeginPrint += new System.Drawing.Printing.PrintEventHandler(ClientDrawBeginPrint);
                _PrintDoc.EndPrint += new System.Drawing.Printing.PrintEventHandler(ClientDrawEndPrint);
                _PrintDoc.QueryPageSettings += new System.Drawing.Printing.QueryPageSettingsEventHandler(ClientDrawQueryPageSettings);

                _SystemEventHandlersSet = true;
                Trace.WriteLineIf(_TraceOptionSwitch.Info, "Registered for System Printing events - ClientDraw Mode");
            }
        }

        private void RemoveHandlersAfterPrint()
        {

            Trace.WriteLineIf(_TraceOptionSwitch.Enter,"Removing Event Handlers after printing");
            if (_SystemEventHandlersSet)
            {
                // Removing with new delegate instances works because delegates compare equal when
                // their target and method match.
                _PrintDoc.PrintPage -= new System.Drawing.Printing.PrintPageEventHandler(ClientDrawPrintPage);
                _PrintDoc.BeginPrint -= new System.Drawing.Printing.PrintEventHandler(ClientDrawBeginPrint);
                _PrintDoc.EndPrint -= new System.Drawing.Printing.PrintEventHandler(ClientDrawEndPrint);
                _PrintDoc.QueryPageSettings -= new System.Drawing.Printing.QueryPageSettingsEventHandler(ClientDrawQueryPageSettings);

                _SystemEventHandlersSet = false;
                Trace.WriteLineIf(_TraceOptionSwitch.Info, "Unregistered for System Printing events - ClientDirectDraw Mode");
            }
        }
        #endregion

        #endregion
    }
}
