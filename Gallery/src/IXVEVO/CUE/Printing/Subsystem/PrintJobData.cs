/*
 * Holds the settings of one print job behind properties whose string setters turn "" into null.
 * Initialize first resets every field through ClearMembers, then assigns the six given values
 * through those same setters, and finally rejects a job whose input XML ended up null. The four
 * members it does not take (page count, page layout, plug-in name, progress flag) are left at
 * their cleared values for callers to set afterwards through their properties. Each of Initialize
 * and ClearMembers writes a paired Enter and Exit trace through PrintServiceTrace.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing.Printing;

namespace IXVEVO.CUE.Printing.Subsystem
{
    /// <summary>
    /// Settings of one print job. String properties store null for both null and empty input, so
    /// callers need to test only for null.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public class PrintJobData
    {
        #region Public Constructors
		
        /// <summary>
        /// Fields keep their language defaults (null, false, 0), the same values ClearMembers would
        /// set, but no trace is written.
        /// </summary>
        public PrintJobData()
        {
            //Do Nothing
        }
		
        /// <summary>
        /// Same as calling Initialize after the default constructor; throws
        /// InvalidInputXmlDocException when the XML is null or empty.
        /// </summary>
        public PrintJobData(string inputXmlDoc,
            PrintDocument printDoc,
            string docName,
            string printerName,
            bool showPrintUI,
            bool printUIType)
        {
            // An exception from Initialize leaves this constructor, so the caller receives no
            // instance when the XML is null or empty.
            Initialize(inputXmlDoc, printDoc, docName, printerName, showPrintUI, printUIType);
        }
        #endregion
		
        #region Public Methods
		
        /// <summary>
        /// Resets every member, including plug-in name, page count, layout and progress flag,
        /// before assigning the six given values. Reusing an instance therefore drops earlier job
        /// state.
        /// </summary>
        public void Initialize(string inputXmlDoc,
            PrintDocument printDoc,
            string docName,
            string printerName,
            bool showPrintUI,
            bool printUIType)
        {
            string msg = null;
            // These two names only label the trace messages written below.
            string strClass = "PrintJobData";
            string strMethod = "Initialize()";
			
            // The finally block writes the Exit trace on both the normal and the throwing path, so
            // every Enter trace has a matching Exit.
            try
            {
                msg = "S T A R T  Initialize() Method.";
                PrintServiceTrace.TraceMsg(PrintServiceTracing.GetTrace().Enter, strClass, strMethod, msg);
				
                msg = "Clear Members and Event Registrations.";
                PrintServiceTrace.TraceMsg(PrintServiceTracing.GetTrace().Info, strClass, strMethod, msg);
                // Must run before the assignments, since it also clears the members assigned here.
                ClearMembers();
				
                msg = "Assign Members.";
                PrintServiceTrace.TraceMsg(PrintServiceTracing.GetTrace().Info, strClass, strMethod, msg);
                // Going through the setter means an input of "" is stored as null here, before the
                // check below sees it.
                InputXmlDoc = inputXmlDoc;
                // Only a reference is kept, so later changes the caller makes to this
                // PrintDocument are visible through PrintDoc.
                PrintDoc = printDoc;
                DocName = docName;
                PrinterName = printerName;
                ShowPrintUI = showPrintUI;
                PrintUIType = printUIType;
				
                //Validate Members
                if (InputXmlDoc == null)
                {
                    // Only InputXmlDoc is checked; a null PrintDoc, DocName or PrinterName is
                    // accepted.
                    throw new InvalidInputXmlDocException("InputXmlDoc is null.");
                }
            }
            catch (InvalidInputXmlDocException ex)
            {
                // Only InvalidInputXmlDocException is caught, so any other exception skips this
                // trace line but still passes through the finally block.
                msg = string.Format("*** Invalid Input Xml Doc Exception : {0}", ex.Message);
                PrintServiceTrace.TraceMsg(PrintServiceTracing.GetTrace().Exception, strClass, strMethod, msg);
                // Rethrown with throw ex, which restarts the stack trace at this method. The
                // members stay assigned even though the call fails.
                throw ex;
            }
            finally
            {
                // Runs after the rethrow as well, so a failed call still logs its end.
                msg = "E N D  Initialize() Method.";
                PrintServiceTrace.TraceMsg(PrintServiceTracing.GetTrace().Exit, strClass, strMethod, msg);
            }
        }
        #endregion
		
        #region Private Member Data
        private string _inputXmlDoc;
        private PrintDocument _printDoc;
        private string _docName;
        private string _printerName;
        private bool _showPrintUI;
        private bool _printUIType;
        /// <summary>
        /// Initialize resets this to 0 and never sets it; callers assign it afterwards through
        /// NumOfPages.
        /// </summary>
        private int _numOfPages;
        private string _xmlPageLayout;
        private string _printExePlugInName;
        private bool _showProgress;		

        #endregion
		
        #region Default Get/Set Properties
        /// <summary>
        /// Empty strings are stored as null, so the null check in Initialize also rejects "".
        /// </summary>
        public string InputXmlDoc
        {
            get { return _inputXmlDoc; }
            set
            {
                if (value == null)
                {
                    _inputXmlDoc = null;
                    return;
                }
				
                // Only the empty string is caught here: for example " " has Length 1 and is stored
                // unchanged, so whitespace-only input is kept.
                if (value.Length < 1)
                {
                    _inputXmlDoc = null;
                    return;
                }

                _inputXmlDoc = value;
            }
        }
		
        public PrintDocument PrintDoc
        {
            get { return _printDoc; }
            set { _printDoc = value; }
        }
		
        public string DocName
        {
            get { return _docName; }
            set
            {
                // DocName follows the same rule as InputXmlDoc: both null and "" leave the field
                // null.
                if (value == null)
                {
                    _docName = null;
                    return;
                }
				
                if (value.Length < 1)
                {
                    _docName = null;
                    return;
                }
                
                _docName = value;
            }
        }

        public string PrinterName
        {
            get { return _printerName; }
            set
            {
                if (value == null)
                {
                    _printerName = null;
                    return;
                }
				
                if (value.Length < 1)
                {
                    _printerName = null;
                    return;
                }
				
                _printerName = value;
            }
        }
		
        public bool ShowPrintUI
        {
            get { return _showPrintUI; }
            set { _showPrintUI = value; }
        }

        public bool PrintUIType
        {
            get { return _printUIType; }
            set { _printUIType = value; }
        }
		
        /// <summary>
        /// No range check; 0 is the cleared value.
        /// </summary>
        public int NumOfPages
        {
            get { return _numOfPages; }
            // Any int is stored as given, including negative values.
            set { _numOfPages = value; }
        }
        public string XmlPageLayout
        {
            get { return _xmlPageLayout; }
            set
            {
                // A layout of "" is stored as null, the same value it has after a reset.
                if (value == null)
                {
                    _xmlPageLayout = null;
                    return;
                }
				
                if (value.Length < 1)
                {
                    _xmlPageLayout = null;
                    return;
                }
				
                _xmlPageLayout = value;
            }
        }

        public string PrintExePlugInName
        {
            get { return _printExePlugInName; }
            set
            {
                // A plug-in name of "" and no plug-in name both read back as null.
                if (value == null)
                {
                    _printExePlugInName = null;
                    return;
                }
				
                if (value.Length < 1)
                {
                    _printExePlugInName = null;
                    return;
                }
				
                _printExePlugInName = value;
            }
        }

        public bool ShowProgress
        {
            get { return _showProgress; }
            set { _showProgress = value; }
        }
        #endregion
		
        #region Private Methods
        /// <summary>
        /// Goes through the setters, so string members end as null and value members as false or 0.
        /// </summary>
        private void ClearMembers()
        {
            string msg = null;
            string strClass = "PrintJobData";
            string strMethod = "ClearMembers()";
			
            try
            {
                msg = "S T A R T  ClearMembers() Method.";
                PrintServiceTrace.TraceMsg(PrintServiceTracing.GetTrace().Enter, strClass, strMethod, msg);
				
                // Each setter writes only its own field, so the order of these resets has no
                // effect on the result.
                InputXmlDoc = null;
                PrintDoc = null;
                DocName = null;
                PrinterName = null;
                ShowPrintUI = false;
                PrintUIType = false;
                PrintExePlugInName = null;
                ShowProgress = false;
                NumOfPages = 0;
                XmlPageLayout = null;
            }
            finally
            {
                // No catch is present; the setters called above contain no throw, and the Exit
                // trace is written in either case.
                msg = "E N D  ClearMembers() Method.";
                PrintServiceTrace.TraceMsg(PrintServiceTracing.GetTrace().Exit, strClass, strMethod, msg);
            }
        }
        #endregion
    }
}
