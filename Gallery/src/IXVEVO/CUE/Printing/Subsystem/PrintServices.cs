/*
 * Previews and prints an XML-described image job through plug-ins, behind a COM-visible service. A
 * layout plug-in, chosen by an element of the input XML, turns that XML and a PrintDocument into
 * page-layout XML. A print-execution plug-in then previews or prints that layout. The Prepare
 * methods fill PrintJobDataObj (input XML, PrintDocument, name, layout, page count), and the
 * Preview, ActivePreview and PrintImagesDocument methods read it back, so a Prepare call must come
 * first. The ClientDraw methods skip layout and give a PrintDocument straight to the execution
 * plug-in. Plug-in print events are re-raised as this service's own events, and the handlers are
 * detached in finally blocks.
 */
using System;
using System.IO;
using System.Drawing.Printing;
using System.Globalization;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;
using System.Runtime.InteropServices;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using IXVEVO.CUE.Printing.Subsystem.Dialogs;
using IXVEVO.CUE.Utilities.InteropServices.Win32;

namespace IXVEVO.CUE.Printing.Subsystem
{
  //
  // Print Services Object
  //

  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  [GuidAttribute("E9C74879-DDE1-3CF5-8F9B-42E9709172DA")]
  public class PrintServices : IPrintServices
  {
    #region PrintServices Delegates

    /// <summary>
    /// Nested delegate types with the same signatures as the System.Drawing.Printing ones. Inside
    /// this class the short names resolve to these nested types, which is why the plug-in
    /// subscriptions below spell out the System.Drawing.Printing namespace.
    /// </summary>
    public delegate void PrintEventHandler(
      object sender, System.Drawing.Printing.PrintEventArgs e);
    /// <summary>
    /// Type of the PrintPage event that is re-raised to subscribers. Only the ClientDraw path
    /// subscribes to the plug-in's PrintPage, so the layout-based print and preview paths do not
    /// forward it.
    /// </summary>
    public delegate void PrintPageEventHandler(
      object sender, System.Drawing.Printing.PrintPageEventArgs e);
    /// <summary>
    /// Type of QueryPageSettings, which, like PrintPage, is forwarded only on the ClientDraw path.
    /// </summary>
    public delegate void QueryPageSettingsEventHandler(
      object sender, System.Drawing.Printing.QueryPageSettingsEventArgs e);

    #endregion

    #region PrintServices Private Data Members

    /// <summary>
    /// Resource set taken from ResourcesFactory in the constructor. GetDefaultPrintJobName reads
    /// the DefaultPrintJobName string from it and yields null when this field is null.
    /// </summary>
    private IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources _resourceAssembly;
    /// <summary>
    /// PrintDocument chosen by a dialog or passed in on the ClientDraw path, stored by
    /// GetPrintDocument. It is separate from PrintJobDataObj.PrintDoc, which the layout path uses.
    /// </summary>
    private PrintDocument _printDoc;
    /// <summary>
    /// Dialog object created by GetPrintDocument when a ClientDraw call supplies no PrintDocument.
    /// It stays referenced here after that call returns.
    /// </summary>
    private PrintUI _printDialogClient;
    /// <summary>
    /// Looks up print-execution plug-ins by name. Its DefaultPlugInName seeds DefPrintExePlugInName
    /// in the constructor.
    /// </summary>
    private PrintExePlugInMgr _printExeMgr;
    /// <summary>
    /// Looks up layout plug-ins by the name read out of the input XML.
    /// </summary>
    private LayoutPlugInMgr _layoutMgr;
    /// <summary>
    /// Set to the execution manager's default plug-in name by the constructor. The print and
    /// preview methods here still take the plug-in name as an explicit argument.
    /// </summary>
    private string _defPrintExePlugInName;
    /// <summary>
    /// Show-progress value used by the overloads that take no showProgress argument and by
    /// ClientDrawPreview. It is false after construction.
    /// </summary>
    private bool _defShowProgress;
    /// <summary>
    /// This flag and the next both start false in the constructor. The dialog-showing methods here
    /// take their print-or-preview choice as an argument instead.
    /// </summary>
    private bool _defShowPrintDialog;
    private bool _defPrintDialogType;
    /// <summary>
    /// Job state carried from one public call to the next. Prepare methods write the input XML,
    /// PrintDocument, name, layout XML and page count; the print and preview methods read them.
    /// </summary>
    private PrintJobData _printJobData;
    /// <summary>
    /// Element name that GetLayoutPlugInName searches for. The text of that element selects the
    /// layout plug-in.
    /// </summary>
    private readonly string _ElementLayoutPlugInName = "HpLayoutPlugInName";
    /// <summary>
    /// Backing delegates for the custom event accessors below. Each On... method checks its
    /// delegate for null and invokes it with this service as sender.
    /// </summary>
    private PrintEventHandler BeginPrintEvent;
    private PrintEventHandler EndPrintEvent;
    private PrintPageEventHandler PrintPageEvent;
    private PrintEventHandler PagePrintedEvent;
    private QueryPageSettingsEventHandler QueryPageSettingsEvent;

    #endregion

    #region PrintServices Public Properties

    public IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources ResourceAssembly
    {
      get { return _resourceAssembly; }
      set { _resourceAssembly = value; }
    }

    public PrintDocument PrintDoc
    {
      get { return _printDoc; }
      set { _printDoc = value; }
    }

    public PrintUI ClientPrintDialog
    {
      get { return _printDialogClient; }
      set { _printDialogClient = value; }
    }

    public PrintExePlugInMgr PrintExeMgr
    {
      get { return _printExeMgr; }
      set { _printExeMgr = value; }
    }

    public LayoutPlugInMgr LayoutMgr
    {
      get { return _layoutMgr; }
      set { _layoutMgr = value; }
    }
    
    #endregion

    #region PrintServices Public Get/Set Accessor Properties

    public string DefPrintExePlugInName
    {
      get { return _defPrintExePlugInName; }
      set { _defPrintExePlugInName = value; }
    }

    /// <summary>
    /// Read at call time by the PrintImagesDocument overloads that omit showProgress, so changing
    /// it affects only later calls.
    /// </summary>
    public bool DefShowProgress
    {
      get { return _defShowProgress; }
      set { _defShowProgress = value; }
    }

    public bool DefShowPrintDialog
    {
      get { return _defShowPrintDialog; }
      set { _defShowPrintDialog = value; }
    }

    public bool DefPrintDialogType
    {
      get { return _defPrintDialogType; }
      set { _defPrintDialogType = value; }
    }

    /// <summary>
    /// The public setter lets a caller swap in a different PrintJobData; print and preview calls
    /// then read whatever that object holds.
    /// </summary>
    public PrintJobData PrintJobDataObj
    {
      get { return _printJobData; }
      set { _printJobData = value; }
    }

    #endregion

    #region PrintServices Public PrintExecution Events

    // Occurs when CUE Client invokes the Print() method
    // but prior to printing a document. 
    public event PrintEventHandler BeginPrint
    {
      // Custom accessors keep handlers in a private field so OnBeginPrint can raise them.
      // Subscribers hear BeginPrint only while a plug-in has this service's handlers attached,
      // which is between registration and the finally block of a print or preview call.
      add { BeginPrintEvent += value; }
      remove { BeginPrintEvent -= value; }
    }

    // Occurs when an entire document has been printed, 
    // or when the print operation has been aborted.     
    public event PrintEventHandler EndPrint
    {
      // Raised from the plug-in's EndPrint on both the layout path and the ClientDraw path.
      add { EndPrintEvent += value; }
      remove { EndPrintEvent -= value; }
    }

    // Raised when the output to print for the current page
    // is needed by PrintComponent.    
    public event PrintPageEventHandler PrintPage
    {
      // Forwarded only when a ClientDraw method registers all five plug-in events; the layout
      // paths leave it unattached.
      add { PrintPageEvent += value; }
      remove { PrintPageEvent -= value; }
    }

    // Raised by PrintComponent after the PrintPage event has occurred.
    public event PrintEventHandler PagePrinted
    {
      // Forwarded on both paths. The handler receives plain PrintEventArgs, not page event args.
      add { PagePrintedEvent += value; }
      remove { PagePrintedEvent -= value; }
    }

    // Occurs before PageSettings event.
    public event QueryPageSettingsEventHandler QueryPageSettings
    {
      // Forwarded only on the ClientDraw path, like PrintPage.
      add { QueryPageSettingsEvent += value; }
      remove { QueryPageSettingsEvent -= value; }
    }

    #endregion

    #region PrintServices Constructors

    //
    // Default Constructor
    //

    public PrintServices()
    {
      // Builds the managers and the job data in a fixed order: resources, then both plug-in
      // managers, which are initialized before DefaultPlugInName is read, then PrintJobData. There
      // is no catch, so a failure in any step propagates out of the constructor; the finally block
      // only traces the exit.
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrintServices()";

      try
      {
        // Set Resource Assembly ...
        Msg = "S T A R T  Default Constructor.";
        // Every method brackets its work with an Enter trace at the start and an Exit trace in
        // finally, so the exit line is written even when an exception propagates.
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        Msg = "Assign Print Resource Manager.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // GetDefaultPrintJobName depends on this value. If the factory yields null, job names come
        // back null instead of an exception being thrown.
        ResourceAssembly = IXVEVO.CUE.Printing.Subsystem.PrintResources.ResourcesFactory.Resources;

        // Construct Print Exe and Layout Manager PlugIn Objects ...
        Msg = "Construct PlugIn Manager Objects.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // Both managers are created before either one is initialized. The layout and execution
        // logic methods call GetPlugInObject on them later.
        PrintExeMgr = new PrintExePlugInMgr();
        LayoutMgr = new LayoutPlugInMgr();

        // PrintExe and Layout Manager PlugIn Objects Initialize ...
        Msg = "Initialize PlugIn Manager Objects.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // Initialize runs before DefaultPlugInName is read below.
        PrintExeMgr.Initialize();
        LayoutMgr.Initialize();

        // Construct Print Job Data Object ...
        Msg = "Construct PrintJobDataObj Object.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // One PrintJobData serves the life of the service. Each Prepare call reinitializes it
        // rather than replacing it.
        PrintJobDataObj = new PrintJobData();

        // Print Service Data ...
        DefPrintExePlugInName = PrintExeMgr.DefaultPlugInName;
        // Defaults used when callers omit them. The PrintImagesDocument overloads without
        // showProgress and the ClientDrawPreview overloads read DefShowProgress.
        DefShowProgress = false;
        DefShowPrintDialog = false;
        DefPrintDialogType = false;
      }
      finally
      {
        Msg = "E N D  Default Constructor.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    #endregion

    #region PrintServices Public Methods

    //
    // Prepare Page Layout Document ... 
    //
    // Create XML Page Layout from Input Xml Document and PrintDocument.
    // 

    public int PrepareImagesDocument(
      string inputXmlDoc,
      PrintDocument printDoc,
      string docName)
    {

      // Passes all three arguments unchanged to PrepareImagesDocumentLogic and returns its page
      // count. The shorter overloads pass null for what they omit, and the logic method turns null
      // into a new PrintDocument or a default job name.
      int numOfPageLayoutPages = 0;
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrepareImagesDocument() Method 0";

      try
      {
        Msg = "S T A R T  PrepareImagesDocument() Method 0.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // Invoke Helper Method ...
        numOfPageLayoutPages = 
          PrepareImagesDocumentLogic(
          inputXmlDoc, 
          printDoc, 
          docName);

        // Return Number of Pages Prepared ...
        return numOfPageLayoutPages;
      }
      finally
      {
        Msg = "E N D  PrepareImagesDocument() Method 0.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// No document name is given, so the logic method substitutes the result of
    /// GetDefaultPrintJobName.
    /// </summary>
    public int PrepareImagesDocument(
      string inputXmlDoc,
      PrintDocument printDoc)
    {

      int numOfPageLayoutPages = 0;
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrepareImagesDocument() Method 1";

      try
      {
        Msg = "S T A R T  PrepareImagesDocument() Method 1.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // Special Case ...
        // No Document Name, Assign Document Name in Helper Method ...
        string NULLDocName = null;

        // Invoke Helper Method ...
        numOfPageLayoutPages =
          PrepareImagesDocumentLogic(
          inputXmlDoc,
          printDoc,
          NULLDocName);

        // Return Number of Pages Prepared ...
        return numOfPageLayoutPages;
      }
      finally
      {
        Msg = "E N D  PrepareImagesDocument() Method 1.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// No PrintDocument is given, so the logic method creates a new PrintDocument with default
    /// printer settings.
    /// </summary>
    public int PrepareImagesDocument(string inputXmlDoc, string docName)
    {

      int numOfPageLayoutPages = 0;
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrepareImagesDocument() Method 2";

      try
      {
        Msg = "S T A R T  PrepareImagesDocument() Method 2.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // Special Case ...
        PrintDocument NULLPrintDoc = null;

        // Invoke Helper Method ...
        numOfPageLayoutPages =
          PrepareImagesDocumentLogic(
          inputXmlDoc,
          NULLPrintDoc,
          docName);

        // Return Number of Pages Prepared ...
        return numOfPageLayoutPages;
      }
      finally
      {
        Msg = "E N D  PrepareImagesDocument() Method 2.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Both are omitted: the logic method uses a new PrintDocument and the default job name.
    /// </summary>
    public int PrepareImagesDocument(string inputXmlDoc)
    {

      int numOfPageLayoutPages = 0;
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrepareImagesDocument() Method 3";

      try
      {
        Msg = "S T A R T  PrepareImagesDocument() Method 3.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // Special Case ...
        PrintDocument NULLPrintDoc = null;
        string NULLDocName = null;

        // Invoke Helper Method ...
        numOfPageLayoutPages =
          PrepareImagesDocumentLogic(
          inputXmlDoc,
          NULLPrintDoc,
          NULLDocName);

        // Return Number of Pages Prepared ...
        return numOfPageLayoutPages;
      }
      finally
      {
        Msg = "E N D  PrepareImagesDocument() Method 3.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    //
    // PrintDocument Construction
    //

    public int PrepareImagesDocument(
      string inputXmlDoc,
      string printerName,
      string docName)
    {
      // Builds a PrintDocument aimed at a named printer, checks the name, then runs the same
      // layout preparation as the other overloads. A null name throws ArgumentNullException, which
      // the catch below traces before rethrowing. A name that Win32Print rejects throws
      // InvalidPrinterNameException, which is not caught here and leaves only the finally trace.
      int numOfPageLayoutPages = 0;
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrepareImagesDocument() Method 4";

      try
      {
        Msg = "S T A R T  PrepareImagesDocument() Method 4.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // Construct Printer Settings ...
        Msg = "Create PrinterSettings Object.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        PrinterSettings printerSettings = new PrinterSettings();

        // The printer name is written to the trace before validation, so a rejected name still
        // shows up in the log.
        Msg = string.Format("Assign PrinterName in PrinterSettings Object ... [printerName = {0}]", printerName);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // The name is assigned before the null check; the validity test below reads it from the
        // settings object.
        printerSettings.PrinterName = printerName;

        // Check Printer Name ...
        Msg = "Check PrinterName Input.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // Null is rejected before the Win32Print validation runs.
        if (printerName == null)
        {
          throw new ArgumentNullException("Invalid PrinterName.");
        }
        else if (!Win32Print.IsPrinterSettingsValid(printerSettings))
        {
          Msg =
            string.Format(
            "Invalid Friendly Printer Name :\n {0}",
            printerName);
          throw new InvalidPrinterNameException(Msg);
        }

        // Construct Print Document ...
        Msg = "Create PrintDocument Object.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // A new document is created per call. The caller gets back only the page count and reaches
        // the document through PrintJobDataObj.PrintDoc.
        PrintDocument printDoc = new PrintDocument();
        
        Msg = "PrinterSettings in PrintDocument Object.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // The validated settings replace the new document's defaults before layout, so
        // CreateDocument receives a document already bound to the chosen printer.
        printDoc.PrinterSettings = printerSettings;

        // Invoke Helper Method ...
        numOfPageLayoutPages =
          PrepareImagesDocumentLogic(
          inputXmlDoc,
          printDoc,
          docName);

        return numOfPageLayoutPages;
      }
      catch (ArgumentNullException ex)
      {
        // Only the null-name case is caught here; it is traced at Exception level and rethrown to
        // the caller.
        Msg = string.Format(" *** Argument Null Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        throw ex;
      }
      finally
      {
        Msg = "E N D  PrepareImagesDocument() Method 4.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    //
    // Prepare Page Layout Document with Print and Preview Dialogs from UI ...
    //
    // Create XML Page Layout from Input Xml Document and PrintDocument.
    // 

    public int PrepareImagesDocumentShowUI(
      string inputXmlDoc,
      bool printUIType,
      string printerName,
      string docName,
      out PrintDocument printDoc)
    {

      // Shows a print dialog (printUIType true) or a preview dialog (false), optionally preset to
      // printerName. It then lays out the XML against the PrintDocument the dialog returns, and
      // that document comes back through printDoc. Every ShowUI overload funnels into
      // PrepareImagesDocumentShowUILogic, and a cancelled dialog surfaces as
      // UserCancelledPrintDialogException.
      int numOfPageLayoutPages = 0;
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrepareImagesDocumentShowUI() Method 0";

      try
      {
        Msg = "S T A R T  PrepareImagesDocumentShowUI() Method 0.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // Invoke Helper Method ...
        numOfPageLayoutPages =
          PrepareImagesDocumentShowUILogic(
          inputXmlDoc,
          printUIType,
          printerName,
          docName,
          out printDoc);

        // Return Number of Pages Prepared ...
        return numOfPageLayoutPages;
      }
      finally
      {
        Msg = "E N D  PrepareImagesDocumentShowUI() Method 0.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// No printer name is given, so the parameterless ShowPrintDialog or ShowPrintPreviewDialog is
    /// used and no printer validation happens.
    /// </summary>
    public int PrepareImagesDocumentShowUI(
      string inputXmlDoc,
      bool printUIType,
      string docName,
      out PrintDocument printDoc)
    {

      int numOfPageLayoutPages = 0;
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrepareImagesDocumentShowUI() Method 1";

      try
      {
        Msg = "S T A R T  PrepareImagesDocumentShowUI() Method 1.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // Special Case ...
        // No printerName, Pass null ...
        string NULLString = null;

        // Invoke Helper Method ...
        numOfPageLayoutPages =
          PrepareImagesDocumentShowUILogic(
          inputXmlDoc,
          printUIType,
          NULLString,
          docName,
          out printDoc);

        // Return Number of Pages Prepared ...
        return numOfPageLayoutPages;
      }
      finally
      {
        Msg = "E N D  PrepareImagesDocumentShowUI() Method 1.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Neither a printer name nor a document name is given; the job name falls back to
    /// GetDefaultPrintJobName after the dialog closes.
    /// </summary>
    public int PrepareImagesDocumentShowUI(
      string inputXmlDoc,
      bool printUIType,
      out PrintDocument printDoc)
    {

      int numOfPageLayoutPages = 0;
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrepareImagesDocumentShowUI() Method 2";

      try
      {
        Msg = "S T A R T  PrepareImagesDocumentShowUI() Method 2.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // Special Case ...
        // No printerName, Pass null ...
        string NULLString = null;

        // No Document Name, Assign Document Name in Helper Method ...
        string NULLDocName = null;

        // Invoke Helper Method ...
        numOfPageLayoutPages =
          PrepareImagesDocumentShowUILogic(
          inputXmlDoc,
          printUIType,
          NULLString,
          NULLDocName,
          out printDoc);

        // Return Number of Pages Prepared ...
        return numOfPageLayoutPages;
      }
      finally
      {
        Msg = "E N D  PrepareImagesDocumentShowUI() Method 2.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Works like Method 0 but discards the chosen PrintDocument. The document stays reachable
    /// through PrintJobDataObj.PrintDoc, which the logic method stores.
    /// </summary>
    public int PrepareImagesDocumentShowUI(
      string inputXmlDoc,
      bool printUIType,
      string printerName,
      string docName)
    {

      int numOfPageLayoutPages = 0;
      PrintDocument printDoc = null;
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrepareImagesDocumentShowUI() Method 3";

      try
      {
        Msg = "S T A R T  PrepareImagesDocumentShowUI() Method 3.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // Invoke Helper Method ...
        numOfPageLayoutPages =
          PrepareImagesDocumentShowUILogic(
          inputXmlDoc,
          printUIType,
          printerName,
          docName,
          out printDoc);

        // Return Number of Pages Prepared ...
        return numOfPageLayoutPages;
      }
      finally
      {
        Msg = "E N D  PrepareImagesDocumentShowUI() Method 3.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Discards the PrintDocument as Method 3 does, and passes no printer name.
    /// </summary>
    public int PrepareImagesDocumentShowUI(
      string inputXmlDoc,
      bool printUIType,
      string docName)
    {

      int numOfPageLayoutPages = 0;
      PrintDocument printDoc = null;
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrepareImagesDocumentShowUI() Method 4";

      try
      {
        Msg = "S T A R T  PrepareImagesDocumentShowUI() Method 4.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // Special Case ...
        // No printerName, Pass null ...
        string NULLString = null;

        // Invoke Helper Method ...
        numOfPageLayoutPages =
          PrepareImagesDocumentShowUILogic(
          inputXmlDoc,
          printUIType,
          NULLString,
          docName,
          out printDoc);

        // Return Number of Pages Prepared ...
        return numOfPageLayoutPages;
      }
      finally
      {
        Msg = "E N D  PrepareImagesDocumentShowUI() Method 4.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    //
    // Validate Page Layout Document ... 
    //
    // Validates XML Page Layout from Input Xml Document and PrintDocument.
    // 

    public bool ValidateDocument(string inputXmlDoc, PrintDocument printDoc)
    {

      // Asks the layout plug-in named in the XML whether the input suits the given PrintDocument.
      // The logic method turns null inputs and a missing or unknown plug-in into false rather than
      // an exception, and it does not touch PrintJobDataObj.
      bool validateIsSuccessful = false;
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "ValidateDocument() Method 0";

      try
      {
        Msg = "S T A R T  ValidateDocument() Method 0.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // Invoke Helper Method ...
        validateIsSuccessful =
          ValidateDocumentLogic(
          inputXmlDoc,
          printDoc);

        // Return Validation Result ...
        return validateIsSuccessful;
      }
      finally
      {
        Msg = "E N D  ValidateDocument() Method 0.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    //
    // Print Dialog Based ...
    //

    //
    // ActivePreview Dialog ... 
    //
    // Launch Print Preview Dialog with ActivePreview Facilites ...
    // 
    //

    public void ActivePreviewImagesDocument(string printExePlugInName)
    {
      // Lets the user edit the prepared layout in an active preview dialog. If the dialog reports
      // success, the edited layout is stored back in PrintJobDataObj and printed. A prior Prepare
      // call must have filled PrintJobDataObj.XmlPageLayout, which is the layout the dialog starts
      // from.
      bool userPrintDialogSuccessful = false;
      string xmlPageLayout = string.Empty;
      string Msg = null;
      string ThisMethod = "ActivePreviewImagesDocument()";
      string ThisClass = "PrintServices";
      
      try
      {
        Msg = "S T A R T  ActivePreviewImagesDocument() Method 0.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        //
        // Acquire XmlPageLayout which was created by the Print 
        // Service before the Preview Dialog is Presented to User ...
        //
        
        xmlPageLayout = PrintJobDataObj.XmlPageLayout;

        //
        // Create ActivePreview Dialog and Retrieve XmlPageLayout ...
        //

        ActivePreviewUI activePrevDlg = new ActivePreviewUI();

        // The dialog receives the layout by ref and may replace it. A false result means nothing
        // is stored and nothing prints.
        userPrintDialogSuccessful = 
          activePrevDlg.ShowActivePreviewDialog(ref xmlPageLayout);

        // On success the edited layout replaces PrintJobDataObj.XmlPageLayout, and
        // PrintImagesDocument(name, true) prints it with progress forced on, ignoring
        // DefShowProgress.
        if (userPrintDialogSuccessful)
        {
          //
          // Ensure Xml Page Layout Has Contents ...
          // 

          if (xmlPageLayout.Length < 1)
          {
            // Thrown before the store below, so PrintJobDataObj keeps its previous layout when the
            // dialog hands back an empty string.
            throw new Exception("Invalid (Empty) Page Layout Document!");
          }

          //
          // Assign Modified XmlPageLayout to PrintJobData Object
          // that is maintained withing Print Service ...
          //

          PrintJobDataObj.XmlPageLayout = xmlPageLayout;

          //
          // Print Document using ActivePreview XmlPageLayout and 
          // Existing PrintDocument ...
          //

          PrintImagesDocument(printExePlugInName, true);
        }
      }
      catch (Exception ex)
      {
        // Catches every exception type, including the layout and plug-in exceptions raised by the
        // print call, then traces it and rethrows.
        Msg = string.Format(" *** Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        throw ex;
      }
      finally
      {
        Msg = "E N D  ActivePreviewImagesDocument() Method 0.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Same flow limited to customPages. The array goes both to the dialog and to the print call,
    /// which prints with progress on.
    /// </summary>
    public void ActivePreviewImagesDocument(
      string printExePlugInName, 
      int[] customPages)
    {
      bool userPrintDialogSuccessful = false;
      string xmlPageLayout = string.Empty;
      string Msg = null;
      string ThisMethod = "ActivePreviewImagesDocument()";
      string ThisClass = "PrintServices";

      try
      {
        Msg = "S T A R T  ActivePreviewImagesDocument() Method 1.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        //
        // Acquire XmlPageLayout which was created by the Print 
        // Service before the Preview Dialog is Presented to User ...
        //

        xmlPageLayout = PrintJobDataObj.XmlPageLayout;

        //
        // Create ActivePreview Dialog and Retrieve XmlPageLayout ...
        //

        ActivePreviewUI activePrevDlg = new ActivePreviewUI();

        // The dialog receives customPages as well as the layout.
        userPrintDialogSuccessful =
          activePrevDlg.ShowActivePreviewDialog(ref xmlPageLayout, customPages);

        if (userPrintDialogSuccessful)
        {
          //
          // Ensure Xml Page Layout Has Contents ...
          // 

          if (xmlPageLayout.Length < 1)
          {
            throw new Exception("Invalid (Empty) Page Layout Document!");
          }

          //
          // Assign Modified XmlPageLayout to PrintJobData Object
          // that is maintained withing Print Service ...
          //

          PrintJobDataObj.XmlPageLayout = xmlPageLayout;

          //
          // Print Document using ActivePreview XmlPageLayout and 
          // Existing PrintDocument ...
          //

          PrintImagesDocument(printExePlugInName, true, customPages);
        }
      }
      catch (Exception ex)
      {
        Msg = string.Format(" *** Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        throw ex;
      }
      finally
      {
        Msg = "E N D  ActivePreviewImagesDocument() Method 1.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    //
    // Preview Dialog ... 
    //

    //
    // Preview XmlPageLayout using Print Preview Dialog ...
    //

    public void PreviewImagesDocument(string printExePlugInName)
    {
      // Previews the prepared layout through the named execution plug-in. The page list is null,
      // which the logic method logs as all pages and passes to the plug-in as CustomPages.
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "PreviewImagesDocument() Method 0";

      try
      {
        Msg = "S T A R T  PreviewImagesDocument() Method 0.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // No Custom Pages ... Print All ..
        int[] NULLcustomPagesList = null;

        // Invoke Helper Method ...

        PreviewImagesDocumentLogic(printExePlugInName, NULLcustomPagesList);
      }
      finally
      {
        Msg = "E N D  PreviewImagesDocument() Method 0.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Previews only the pages in customPages. The array reaches the plug-in unchanged, with no
    /// range checking here.
    /// </summary>
    public void PreviewImagesDocument(
      string printExePlugInName,
      int[] customPages)
    {
      string Msg = string.Empty;
      string ThisClass = "PrintServices";
      string ThisMethod = "PreviewImagesDocument() Method 1";

      try
      {
        Msg = "S T A R T  PreviewImagesDocument() Method 1.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // Invoke Helper Method ...
        PreviewImagesDocumentLogic(printExePlugInName, customPages);
      }
      finally
      {
        Msg = "E N D  PreviewImagesDocument() Method 1.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    //
    // Print Dialog ... 
    //

    public void PrintImagesDocument(
      string printExePlugInName, 
      bool showProgress)
    {
      // Prints the prepared layout with all pages and PNG transparency off. The
      // PrintImagesDocument overloads differ only in which of showProgress, customPages, the
      // transparency flag and a cancel monitor they take. An omitted showProgress comes from
      // DefShowProgress, omitted pages are null, and omitted transparency is false.
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrintImagesDocument() Method 0";

      try
      {
        Msg = "S T A R T  PrintImagesDocument() Method 0.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // No Custom Pages ... Print All ..
        int[] NULLcustomPagesList = null;
        // Transparency is off in every overload that does not take the flag.
        bool enablePngTranspanency = false;

        // Print XmlPageLayout of PrintJobData Obj using PrintDocument of PrintJobData Object ...
        PrintImagesDocumentLogic(printExePlugInName, showProgress, NULLcustomPagesList, 
          enablePngTranspanency);
      }
      finally
      {
        Msg = "E N D  PrintImagesDocument() Method 0.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// showProgress comes from DefShowProgress, read at call time.
    /// </summary>
    public void PrintImagesDocument(string printExePlugInName)
    {
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrintImagesDocument() Method 1";

      try
      {
        Msg = "S T A R T  PrintImagesDocument() Method 1.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // Set Default Value for Show Progress ...
        bool showProgress = this.DefShowProgress;

        // No Custom Pages ... Print All ..
        int[] NULLcustomPagesList = null;
        bool enablePngTranspanency = false;

        PrintImagesDocumentLogic(printExePlugInName, showProgress, NULLcustomPagesList, 
          enablePngTranspanency);
      }
      finally
      {
        Msg = "E N D  PrintImagesDocument() Method 1.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// The caller gives both progress and the page list; transparency stays off.
    /// </summary>
    public void PrintImagesDocument(
      string printExePlugInName,
      bool showProgress,
      int[] customPages)
    {
      string Msg = string.Empty;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrintImagesDocument() Method 2";

      try
      {
        Msg = "S T A R T  PrintImagesDocument() Method 2.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);
        bool enablePngTranspanency = false;

        // Print XmlPageLayout of PrintJobData Obj using PrintDocument of PrintJobData Object ...
        PrintImagesDocumentLogic(printExePlugInName, showProgress, customPages, 
          enablePngTranspanency);
      }
      finally
      {
        Msg = "E N D  PrintImagesDocument() Method 2.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// The page list is given; progress comes from DefShowProgress.
    /// </summary>
    public void PrintImagesDocument(
      string printExePlugInName,
      int[] customPages)
    {
      string Msg = string.Empty;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrintImagesDocument() Method 3";

      try
      {
        Msg = "S T A R T  PrintImagesDocument() Method 3.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // Set Default Value for Show Progress ...
        bool showProgress = DefShowProgress;
        bool enablePngTranspanency = false;

        // Print XmlPageLayout of PrintJobData Obj using PrintDocument of PrintJobData Object ...
        PrintImagesDocumentLogic(printExePlugInName, showProgress, customPages, 
          enablePngTranspanency);
      }
      finally
      {
        Msg = "E N D  PrintImagesDocument() Method 3.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    //
    // Print Dialog With CancelPrintJobMgr Object ... 
    //

    public void PrintImagesDocument(
      string printExePlugInName,
      bool showProgress,
      ref CancelPrintJobMgr cancelPrintJobObj)
    {
      // Prints all pages, then hands the job name and the printer name to cancelPrintJobObj so it
      // can watch the spooler. The job name is generated fresh and written into
      // PrintJobDataObj.PrintDoc.DocumentName before printing, so the monitor looks for the same
      // name the document is spooled under. PrintJobDataObj.PrintDoc must already be set by a
      // Prepare call, because it is dereferenced here before PrintImagesDocumentLogic checks it.
      string printJobName = string.Empty;
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrintImagesDocument() Method 4";

      try
      {
        Msg = "S T A R T  PrintImagesDocument() Method 4.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        //
        // Retrieve and Assign Print Job Name ...
        //

        printJobName = GetDefaultPrintJobName();
        // This overwrites the name chosen during Prepare. GetDefaultPrintJobName includes seconds
        // and milliseconds, so jobs started within the same minute still get different names for
        // the spooler lookup.
        PrintJobDataObj.PrintDoc.DocumentName = printJobName;

        // No Custom Pages ... Print All ..
        int[] NULLcustomPagesList = null;
        // Same defaults as Method 0: all pages, transparency off.
        bool enablePngTranspanency = false;

        // Print XmlPageLayout of PrintJobData Obj using PrintDocument of PrintJobData Object ...
        PrintImagesDocumentLogic(printExePlugInName, showProgress, NULLcustomPagesList, 
          enablePngTranspanency);

        //
        // Monitor Printer Spooler for Print Job Cancellation
        //

        cancelPrintJobObj.MonitorPrintJobSpooler(
          printJobName,
          PrintJobDataObj.PrintDoc.PrinterSettings.PrinterName);
      }
      finally
      {
        Msg = "E N D  PrintImagesDocument() Method 4.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Same as Method 4 but for customPages. Monitoring starts only after PrintImagesDocumentLogic
    /// returns, and it is skipped if that call throws.
    /// </summary>
    public void PrintImagesDocument(
      string printExePlugInName,
      bool showProgress,
      int[] customPages,
      ref CancelPrintJobMgr cancelPrintJobObj)
    {
      string printJobName = string.Empty;
      string Msg = string.Empty;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrintImagesDocument() Method 5";

      try
      {
        Msg = "S T A R T  PrintImagesDocument() Method 5.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        //
        // Retrieve and Assign Print Job Name ...
        //

        printJobName = GetDefaultPrintJobName();
        // Renamed before printing for the same spooler-matching reason as in Method 4.
        PrintJobDataObj.PrintDoc.DocumentName = printJobName;

        // Transparency is always off in this overload.
        bool enablePngTranspanency = false;

        // Print XmlPageLayout of PrintJobData Obj using PrintDocument of PrintJobData Object ...
        PrintImagesDocumentLogic(printExePlugInName, showProgress, customPages, 
          enablePngTranspanency);
    

        //
        // Monitor Printer Spooler for Print Job Cancellation
        //

        cancelPrintJobObj.MonitorPrintJobSpooler(
          printJobName,
          PrintJobDataObj.PrintDoc.PrinterSettings.PrinterName);
      }
      finally
      {
        Msg = "E N D  PrintImagesDocument() Method 5.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }
    //********** Added for HighResolutionUnsupportedPrinters Start***************************
    public void PrintImagesDocument(
      string printExePlugInName,
      bool showProgress,
      ref CancelPrintJobMgr cancelPrintJobObj,bool enablePngTranspanency)
    {
      // Cancel-monitored printing of all pages, with the PNG transparency flag chosen by the
      // caller. The flag is copied onto the plug-in's EnablePngTranspanency before Print runs.
      string printJobName = string.Empty;
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrintImagesDocument() Method 6";

      try
      {
        Msg = "S T A R T  PrintImagesDocument() Method 6.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        //
        // Retrieve and Assign Print Job Name ...
        //

        printJobName = GetDefaultPrintJobName();
        PrintJobDataObj.PrintDoc.DocumentName = printJobName;

        // A null page list means all pages.
        int[] NULLcustomPages = null;


        // Print XmlPageLayout of PrintJobData Obj using PrintDocument of PrintJobData Object ...
        PrintImagesDocumentLogic(printExePlugInName, showProgress, 
          NULLcustomPages, enablePngTranspanency);


        //
        // Monitor Printer Spooler for Print Job Cancellation
        //

        cancelPrintJobObj.MonitorPrintJobSpooler(
          printJobName,
          PrintJobDataObj.PrintDoc.PrinterSettings.PrinterName);
      }
      finally
      {
        Msg = "E N D  PrintImagesDocument() Method 6.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Full form with a page list, a cancel monitor and the transparency flag. The print call and
    /// the monitor use the same generated job name.
    /// </summary>
    public void PrintImagesDocument(
      string printExePlugInName,
      bool showProgress,
      int[] customPages,
      ref CancelPrintJobMgr cancelPrintJobObj,bool enablePngTranspanency)
    {
      string printJobName = string.Empty;
      string Msg = string.Empty;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrintImagesDocument() Method 7";

      try
      {
        Msg = "S T A R T  PrintImagesDocument() Method 7.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        //
        // Retrieve and Assign Print Job Name ...
        //

        printJobName = GetDefaultPrintJobName();
        PrintJobDataObj.PrintDoc.DocumentName = printJobName;

        // Print XmlPageLayout of PrintJobData Obj using PrintDocument of PrintJobData Object ...
        PrintImagesDocumentLogic(printExePlugInName,
          showProgress, customPages, enablePngTranspanency);


        //
        // Monitor Printer Spooler for Print Job Cancellation
        //

        cancelPrintJobObj.MonitorPrintJobSpooler(
          printJobName,
          PrintJobDataObj.PrintDoc.PrinterSettings.PrinterName);
      }
      finally
      {
        Msg = "E N D  PrintImagesDocument() Method 7.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Takes every print option but has no cancel monitor and does no renaming, so the document
    /// keeps the name given during Prepare.
    /// </summary>
    public void PrintImagesDocument(
      string printExePlugInName,
      bool showProgress,
      int[] customPages,
      bool enablePngTranspanency)
    {
      string Msg = string.Empty;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrintImagesDocument() Method 8";

      try
      {
        Msg = "S T A R T  PrintImagesDocument() Method 8.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

       
        // Print XmlPageLayout of PrintJobData Obj using PrintDocument of PrintJobData Object ...
        PrintImagesDocumentLogic(printExePlugInName,
          showProgress, customPages, enablePngTranspanency);

      }
      finally
      {
        Msg = "E N D  PrintImagesDocument() Method 8.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }
    
    //*** Added for HighResolutionUnsupportedPrinters End*****

    #endregion

    #region PrintServices Private Methods


    private int PrepareImagesDocumentLogic(
      string inputXmlDoc,
      PrintDocument printDoc,
      string docName)
    {
      // Shared body of the PrepareImagesDocument overloads. It fills in a missing PrintDocument or
      // name, reinitializes PrintJobDataObj, picks the layout plug-in from the XML, and stores the
      // plug-in's layout XML and page count in PrintJobDataObj. A page count below 1 is only
      // traced as a warning and is still returned. Its own exception types are traced and
      // rethrown; anything else, such as an exception from the plug-in's CreateDocument, passes
      // through with only the exit trace.
      int numOfPageLayoutPages = 0;
      string pageLayoutPlugInName = null;
      LayoutServices pageLayoutPlugInObj = null;
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrepareImagesDocumentLogic()";

      try
      {
        Msg = "S T A R T  PrepareImagesDocumentLogic() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // 
        // Input Parameters ...
        //

        // Ensure InputXmlDoc is Valid ...
        if (inputXmlDoc == null)
        {
          // Checked before any state changes, so a null input leaves PrintJobDataObj untouched.
          throw new InvalidInputXmlDocException("InputXmlDoc is null.");
        }

        // Ensure PrintDoc is Valid
        if (printDoc == null)
        {
          Msg = "Create New Default Print Document.";
          PrintServiceTrace.TraceMsg(
            PrintServiceTracing.GetTrace().Info,
            ThisClass, ThisMethod, Msg);

          // If not, create and assign default PrintDoc ...
          printDoc = new PrintDocument();
        }

        // Null and empty names are treated alike; the default name embeds the current date and
        // time.
        if (docName == null || docName.Length < 1)
        {
          // Get Default Print Job Name ...
          docName = GetDefaultPrintJobName();
        }

        Msg = "Assign Document Name.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // The name is set on the document itself as well as passed to Initialize.
        printDoc.DocumentName = docName;

        //
        // Initialize Print Job Data Object  ...
        //

        Msg = "Initialize PrintJobDataObj.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // No printer name and no UI on this path, and false for the flag that the ShowUI path sets
        // to its dialog type.
        string printerName = null;
        bool showUI = false;
        bool printerType = false;

        // Initialize must run before the lookups below, which read InputXmlDoc and PrintDoc back
        // from PrintJobDataObj rather than using the parameters.
        PrintJobDataObj.Initialize(
          inputXmlDoc,
          printDoc,
          docName,
          printerName,
          showUI,
          printerType);

        //
        // Parse Xml Document to Retrieve Elements of Interest ...
        //

        Msg = "Parse Input XML Document To Retrieve Layout PlugIn Name (Unique ID).";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // GetLayoutPlugInName returns null for empty or malformed XML and when no element named by
        // _ElementLayoutPlugInName exists. All of those cases end in InvalidLayoutPlugInException
        // here.
        pageLayoutPlugInName = GetLayoutPlugInName(PrintJobDataObj.InputXmlDoc);

        if (pageLayoutPlugInName == null)
        {
          throw new InvalidLayoutPlugInException(
            "Unable to Determine Layout PlugIn Name!");
        }

        // The plug-in name is traced before the lookup, so a name the manager does not know can be
        // read from the log.
        Msg = string.Format("   ... Layout PlugIn Name = {0}",pageLayoutPlugInName);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        //
        // Dispatch Layout PlugIn Object Method to Transform Input Xml Document
        // and PrintDocument Information to Page Layout XML Document
        // for Printing ...
        //

        Msg = "Retrieve Layout PlugIn Object.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // A null result from the manager leads to the same exception type with a different
        // message.
        pageLayoutPlugInObj = LayoutMgr.GetPlugInObject(pageLayoutPlugInName);

        if (pageLayoutPlugInObj == null)
        {
          throw new InvalidLayoutPlugInException(
            "Layout PlugIn Object Is Null!");
        }

        // 
        // Invoke CreateDocument() Method of LayoutServices Object
        // to Create Print Document in Native Page Layout SubCommand Document ...
        //

        Msg = "Invoke LayoutServices CreateDocument() Method to Create Page Layout XML Document of Print Job Data Object.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // CreateDocument returns the layout XML and reports the page count through its out
        // argument. Both are stored so that later print and preview calls can use them without the
        // caller passing them back.
        PrintJobDataObj.XmlPageLayout =
          pageLayoutPlugInObj.CreateDocument(
          PrintJobDataObj.InputXmlDoc,
          PrintJobDataObj.PrintDoc,
          out numOfPageLayoutPages);

        // A null layout throws here. By then XmlPageLayout has already been set to null, so later
        // print or preview calls fail their own layout check.
        if (PrintJobDataObj.XmlPageLayout == null)
        {
          throw new InvalidXmlPageLayoutException(
            "Unable to Create Layout Print Document!");
        }

        Msg = string.Format("Assign Number Of Pages   ... [{0}]", numOfPageLayoutPages);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        PrintJobDataObj.NumOfPages = numOfPageLayoutPages;

        // Zero or negative counts do not stop preparation; the count is still stored and returned
        // to the caller.
        if (numOfPageLayoutPages < 1)
        {
          Msg = string.Format("***** W A R N I N G  ***** Number Of Pages   ... [{0}]", numOfPageLayoutPages);
          PrintServiceTrace.TraceMsg(
            PrintServiceTracing.GetTrace().Warning,
            ThisClass, ThisMethod, Msg);
        }

        // 
        // Return Number of Logical Pages ...
        //

        Msg = "Return Number Of Pages";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        return numOfPageLayoutPages;
      }
      catch (InvalidInputXmlDocException ex)
      {
        Msg = string.Format("*** Invalid Input XmlDoc Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        // Each catch only adds a type-specific trace line before rethrowing.
        throw ex;
      }
      catch (InvalidLayoutPlugInException ex)
      {
        Msg = string.Format(" *** Invalid Layout PlugIn Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        throw ex;
      }
      catch (InvalidXmlPageLayoutException ex)
      {
        Msg = string.Format(" *** Invalid XML Page Layout Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        throw ex;
      }
      finally
      {
        Msg = "E N D  PrepareImagesDocumentLogic() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Shared body of the ShowUI overloads. It shows the chosen dialog, takes the PrintDocument the
    /// user confirmed, then performs the same layout steps as PrepareImagesDocumentLogic. Unlike
    /// that method, it records the printer name, showUI true and the dialog type in
    /// PrintJobDataObj, and it does not trace a warning for a page count below 1.
    /// </summary>
    private int PrepareImagesDocumentShowUILogic(
      string inputXmlDoc,
      bool printUIType,
      string printerName,
      string docName,
      out PrintDocument printDoc)
    {
      bool showUISuccessful = false;
      int numOfPageLayoutPages = 0;
      string pageLayoutPlugInName = null;
      LayoutServices pageLayoutPlugInObj = null;
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrepareImagesDocumentLogic()";

      try
      {
        Msg = "S T A R T  PrepareImagesDocumentLogic() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // 
        // Input Parameters ...
        //

        // Ensure InputXmlDoc is Valid ...
        if (inputXmlDoc == null)
        {
          // Checked before any dialog appears.
          throw new InvalidInputXmlDocException("InputXmlDoc is null.");
        }

        //
        // Create the UI Print Dialog Object and 
        // Display the Appropriate Dialog ...
        //

        Msg = "Create PrintUI Form.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // A fresh dialog object is made on every call; unlike in GetPrintDocument, it is not
        // stored in ClientPrintDialog.
        PrintUI printUIDlg = new PrintUI();

        // Interface, instead of concrete object ...
        IPrintUI printDlgUI = printUIDlg;

        // Ensure Print Dialog Is Valid ...
        if (printDlgUI == null)
        {
          throw new NullReferenceException("Unable to create PrintUI Object.");
        }

        //
        // Check if Printer Name is Specified ...
        //

        if (printerName != null)
        {
          // Assign Printer Name to Document ...
          PrinterSettings printerSettings = new PrinterSettings();
          // A given printer name is validated before any dialog opens. The validated settings then
          // replace those on the dialog's PrintDocument before the dialog is shown.
          printerSettings.PrinterName = printerName;

          // Check Printer Name ...
          if (!Win32Print.IsPrinterSettingsValid(printerSettings))
          {
            Msg =
              string.Format(
              "Invalid Friendly Printer Name :\n {0}",
              printerName);
            // InvalidPrinterNameException is traced by its own catch below and rethrown, and no
            // dialog is shown.
            throw new InvalidPrinterNameException(Msg);
          }

          //
          // Assign PrinterSettings to Document in PrintDialogUI ...
          //

          printDlgUI.PrintDocument.PrinterSettings = printerSettings;


          //
          // Show Preview or Print Based on UI Type ...
          //

          if (printUIType)
          {
            // Coerce to be PrintDialog ... 
            showUISuccessful = printDlgUI.ShowPrintDialog(printerName);
          }
          else
          {
            // Coerce to be PreviewDialog ...
            showUISuccessful = printDlgUI.ShowPrintPreviewDialog(printerName);
          }
        }
        else
        {
          //
          // Show Preview or Print Based on UI Type ...
          //

          if (printUIType)
          {
            // Coerce to be PrintDialog ... 
            showUISuccessful = printDlgUI.ShowPrintDialog();
          }
          else
          {
            // Coerce to be PreviewDialog ...
            showUISuccessful = printDlgUI.ShowPrintPreviewDialog();
          }
        }

        //
        // Ensure UI was Successful ... 
        //

        if (showUISuccessful)
        {
          //
          // Retrieve PrintDocument from UI Object ...
          //

          printDoc = printDlgUI.PrintDocument;
        }
        else
        {
          // A false result from either dialog ends the call with
          // UserCancelledPrintDialogException. No catch here matches it, so only the exit trace
          // runs and PrintJobDataObj is left as it was.
          Msg = "User Cancelled Out Of Print Dialog.";
          throw new UserCancelledPrintDialogException(Msg);
        }

        //
        // Get/Assign Document Name ...
        //

        if (docName == null || docName.Length < 1)
        {
          // Get Default Print Job Name ...
          docName = GetDefaultPrintJobName();
        }

        Msg = "Assign Document Name.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // The dialog's document gets the name, so it is also the name stored through Initialize.
        printDoc.DocumentName = docName;

        //
        // Initialize Print Job Data Object  ...
        //

        Msg = "Initialize PrintJobDataObj.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // showUI true and printUIType tell Initialize that this job came from a dialog and which
        // kind of dialog it was.
        bool showUI = true;

        PrintJobDataObj.Initialize(
          inputXmlDoc,
          printDoc,
          docName,
          printerName,
          showUI,
          printUIType);

        //
        // Parse Xml Document to Retrieve Element of Interest ... Layout PlugIn Name ...
        //

        Msg = "Parse Input XML Document To Retrieve Layout PlugIn Name (Unique ID).";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // Read back from PrintJobDataObj, as in PrepareImagesDocumentLogic, so Initialize must
        // come before it.
        pageLayoutPlugInName = GetLayoutPlugInName(PrintJobDataObj.InputXmlDoc);

        if (pageLayoutPlugInName == null)
        {
          throw new InvalidLayoutPlugInException(
            "Unable to Determine Layout PlugIn Name!");
        }

        //
        // Dispatch Layout PlugIn Object Method to Transform Input Xml Document
        // and PrintDocument Information to Page Layout XML Document
        // for Printing ...
        //

        Msg = "Retrieve Layout PlugIn Object.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // Same plug-in lookup and null check as on the non-UI path.
        pageLayoutPlugInObj = LayoutMgr.GetPlugInObject(pageLayoutPlugInName);

        if (pageLayoutPlugInObj == null)
        {
          throw new InvalidLayoutPlugInException(
            "Layout PlugIn Object Is Null!");
        }

        // 
        // Invoke CreateDocument() Method of LayoutServices Object
        // to Create Print Document in Native Page Layout SubCommand Document ...
        //

        Msg = "Invoke LayoutServices CreateDocument() Method to Create Page Layout " + 
          "XML Document of Print Job Data Object.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // The layout is built against PrintJobDataObj.PrintDoc, which is the dialog's document
        // passed to Initialize above.
        PrintJobDataObj.XmlPageLayout =
          pageLayoutPlugInObj.CreateDocument(
          PrintJobDataObj.InputXmlDoc,
          PrintJobDataObj.PrintDoc,
          out numOfPageLayoutPages);

        // A null layout throws after the dialog has been confirmed and PrintJobDataObj
        // reinitialized, which leaves it without a layout.
        if (PrintJobDataObj.XmlPageLayout == null)
        {
          throw new InvalidXmlPageLayoutException(
            "Unable to Create Layout Print Document!");
        }

        // Assign Number of Pages ...

        PrintJobDataObj.NumOfPages = numOfPageLayoutPages;

        // 
        // Return Number of Logical Pages ...
        //

        return numOfPageLayoutPages;
      }
      catch (NullReferenceException ex)
      {
        // A NullReferenceException from anywhere in the body is traced and rethrown, like the
        // custom exception types.
        Msg = string.Format(" *** Null Reference Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        throw ex;
      }
      catch (InvalidInputXmlDocException ex)
      {
        Msg = string.Format("*** Invalid Input XmlDoc Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        throw ex;
      }
      catch (InvalidPrinterNameException ex)
      {
        Msg = string.Format(" *** Invalid Printer Name Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        throw ex;
      }
      catch (InvalidLayoutPlugInException ex)
      {
        Msg = string.Format(" *** Invalid Layout PlugIn Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        throw ex;
      }
      catch (InvalidXmlPageLayoutException ex)
      {
        Msg = string.Format(" *** Invalid XML Page Layout Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        throw ex;
      }
      finally
      {
        Msg = "E N D  PrepareImagesDocumentLogic() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Validation body. It checks both inputs, finds the layout plug-in named in the XML and
    /// returns that plug-in's ValidateDocument result. Null inputs and a missing or unknown plug-in
    /// name yield false after tracing. Exceptions from the plug-in's own ValidateDocument are not
    /// caught and propagate to the caller.
    /// </summary>
    private bool ValidateDocumentLogic(
      string inputXmlDoc,
      PrintDocument printDoc)
    {
      bool validateIsSuccessful = false;
      string pageLayoutPlugInName = null;
      LayoutServices pageLayoutPlugInObj = null;
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "ValidateDocumentLogic()";

      try
      {
        Msg = "S T A R T  ValidateDocumentLogic() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // 
        // Input Parameters ...
        //

        // Ensure InputXmlDoc is Valid ...
        if (inputXmlDoc == null)
        {
          throw new InvalidInputXmlDocException("InputXmlDoc is null.");
        }

        // Ensure PrintDoc is Valid
        if (printDoc == null)
        {
          // Unlike on the Prepare path, a null PrintDocument is not replaced with a new one; it
          // ends in false.
          throw new InvalidPrintDocumentException("PrintDocument is null.");
        }

        //
        // Parse Xml Document to Retrieve Layout PlugIn Name ...
        //

        Msg = "Parse Input XML Document To Retrieve Layout PlugIn Name (Unique ID).";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // Parsed from the argument itself, so an XML string that fails to parse gives false, not
        // an exception.
        pageLayoutPlugInName = GetLayoutPlugInName(inputXmlDoc);

        if (pageLayoutPlugInName == null)
        {
          throw new InvalidLayoutPlugInException(
            "Unable to Determine Layout PlugIn Name!");
        }

        //
        // Dispatch Layout PlugIn Object Method to 
        // Validate Input XmlDoc against PrintDocument ...
        //

        Msg = "Retrieve Layout PlugIn Object.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        pageLayoutPlugInObj = LayoutMgr.GetPlugInObject(pageLayoutPlugInName);

        if (pageLayoutPlugInObj == null)
        {
          throw new InvalidLayoutPlugInException(
            "Layout PlugIn Object Is Null!");
        }

        // 
        // Invoke ValidateDocument() Method of LayoutServices Object
        // to Validate Input XML Document Using PrintDocument Settings ...
        //

        Msg = "Invoke LayoutServices ValidateDocument() Method to Validate XML Document Using PrintDocument Settings.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // The plug-in's verdict is returned as is; only the exception cases below are mapped to
        // false here.
        validateIsSuccessful =
          pageLayoutPlugInObj.ValidateDocument(
          inputXmlDoc, 
          printDoc);

        return validateIsSuccessful;
      }
      catch (InvalidInputXmlDocException ex)
      {
        Msg = string.Format("*** Invalid Input XmlDoc Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        // Invalid input and a negative verdict both reach the caller as false; the trace log holds
        // the reason.
        return false;
      }
      catch (InvalidPrintDocumentException ex)
      {
        Msg = string.Format("*** Invalid PrintDocument Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        return false;
      }
      catch (InvalidLayoutPlugInException ex)
      {
        Msg = string.Format(" *** Invalid Layout PlugIn Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        return false;
      }
      finally
      {
        Msg = "E N D  ValidateDocumentLogic() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Checks the plug-in name and the three PrintJobDataObj fields that a Prepare call fills. It
    /// then binds them to the named execution plug-in, attaches the three layout-path event
    /// forwarders and calls Preview. Handlers are detached in finally whenever the plug-in was
    /// obtained, so repeated calls do not stack duplicate forwarders on a plug-in object the
    /// manager may return again.
    /// </summary>
    private void PreviewImagesDocumentLogic(
      string printExePlugInName,
      int[] customPages)
    {
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "PreviewImagesDocumentLogic()";
      PrintExecutionBase printExePlugInObj = null;

      try
      {
        Msg = "S T A R T  PreviewImagesDocumentLogic() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // 
        // Check Input Parameters ...
        //

        Msg = "Check Input Parameters";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // Ensure PrintExe Plug-In Name is Valid ...
        if (printExePlugInName == null)
        {
          throw new InvalidPrintExePlugInException("Print Execution PlugIn Name Is Null!");
        }

        //
        // Check PrintJobDataObj Members ...
        //

        Msg = "Check PrintJobData Object Fields";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // Ensure Xml Page Layout Has Contents ...
        if (PrintJobDataObj.XmlPageLayout == null)
        {
          // Checked first, so a job whose CreateDocument returned null stops here, before the
          // document and input checks.
          throw new InvalidXmlPageLayoutException(
            "XML Page Layout Document Is Null");
        }

        // Ensure Document to Print is Valid ...
        if (PrintJobDataObj.PrintDoc == null)
        {
          throw new InvalidPrintDocumentException(
            "Adjusted Print Doument Is Null!");
        }

        // Ensure Input Xml Document is Valid ...
        if (PrintJobDataObj.InputXmlDoc == null)
        {
          throw new InvalidInputXmlDocException(
            "Input XML Doument Is Null!");
        }

        //
        // Create/Retrieve Print Execution PlugIn Object ...
        //

        Msg = "Retrieve Print Execution PlugIn Object";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // A null result from the manager becomes InvalidPrintExePlugInException.
        printExePlugInObj = PrintExeMgr.GetPlugInObject(printExePlugInName);

        // Ensure Plug-In is Valid ...
        if (printExePlugInObj == null)
        {
          throw new InvalidPrintExePlugInException("Print Execution PlugIn Object Is Null!");
        }

        // 
        // Dispatch PrintExePlugIn ...
        //

        Msg = "Assign New PrintDocument and XMLLayout Properties of Print Exeuction PlugIn Object";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // The plug-in receives its inputs through properties rather than Preview arguments, so
        // these assignments must come before the Preview call.
        printExePlugInObj.PrintDocument = PrintJobDataObj.PrintDoc;
        printExePlugInObj.XMLLayout = PrintJobDataObj.XmlPageLayout;
        // EnablePngTranspanency is not assigned on this path, so the plug-in keeps whatever value
        // it already has.
        printExePlugInObj.CustomPages = customPages;

        // Print All Pages or Custom Pages ...
        if (customPages == null)
        {
          // Both branches only trace. Null or not, the array has already been assigned to
          // CustomPages above.
          Msg = "CustomPages == NULL! ... Print All Pages!";
          PrintServiceTrace.TraceMsg(
            PrintServiceTracing.GetTrace().Info,
            ThisClass, ThisMethod, Msg);
        }
        else
        {
          Msg = "CustomPages != NULL! ... Print Custom Pages!";
          PrintServiceTrace.TraceMsg(
            PrintServiceTracing.GetTrace().Info,
            ThisClass, ThisMethod, Msg);
        }

        //
        // Register Event Handlers for PrintExePlugInObj ...
        //

        Msg = "Register For Layout Print Execution Events";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // Only BeginPrint, PagePrinted and EndPrint are forwarded; QueryPageSettings and PrintPage
        // stay with the plug-in.
        RegisterLayoutPrintExecutionEvents(printExePlugInObj, true);

        //
        // Invoke Preview() Method of PrintExecution Base Class ...
        //

        Msg = "Invoke PrintExecutionBase Preview() Method";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // Preview runs while the forwarders are attached; they are removed in finally once it
        // returns or throws.
        printExePlugInObj.Preview();
      
      }
      catch (NullReferenceException ex)
      {
        Msg = string.Format("*** Null Reference Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        throw ex;
      }
      catch (InvalidInputXmlDocException ex)
      {
        Msg = string.Format("*** Invalid Input XmlDoc Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        throw ex;
      }
      catch (InvalidXmlPageLayoutException ex)
      {
        Msg = string.Format("*** Invalid XML Page Layout Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        throw ex;
      }
      catch (InvalidPrintDocumentException ex)
      {
        Msg = string.Format("*** Invalid XML Page Layout Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        throw ex;
      }
      catch (InvalidPrintExePlugInException ex)
      {
        Msg = string.Format("*** Invalid PrintExe PlugIn Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        throw ex;
      }
      finally
      {
        //
        // Deregister Print Execution Event Handlers ...
        //

        Msg = "UnRegister For Layout Print Execution Events";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // printExePlugInObj stays null if a check fails before the lookup, so there is then
        // nothing to detach.
        if (printExePlugInObj != null)
        {
          RegisterLayoutPrintExecutionEvents(printExePlugInObj, false);
        }

        Msg = "E N D  PreviewImagesDocumentLogic() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Performs the same checks, binding and event forwarding as PreviewImagesDocumentLogic. It
    /// also sets EnablePngTranspanency and calls Print(showProgress). NullReferenceException is not
    /// caught here, so it passes through with only the exit trace, while the custom exception types
    /// are traced and rethrown.
    /// </summary>
    private void PrintImagesDocumentLogic(
      string printExePlugInName,
      bool showProgress,
      int[] customPages,
      bool enablePngTranspanency)
    {
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "PrintImagesDocumentLogic()";
      PrintExecutionBase printExePlugInObj = null;

      try
      {
        Msg = "S T A R T  PrintImagesDocumentLogic() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // 
        // Check Input Parameters ...
        // 

        Msg = "Check Input Parameters";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // Ensure PrintExe Plug-In Name is Valid ...
        if (printExePlugInName == null)
        {
          throw new InvalidPrintExePlugInException("Print Execution PlugIn Name Is Null!");
        }

        //
        // Check PrintJobDataObj Members ...
        //

        Msg = "Check PrintJobData Object Fields";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // Ensure Xml Page Layout Has Contents ...
        if (PrintJobDataObj.XmlPageLayout == null)
        {
          throw new InvalidXmlPageLayoutException(
            "XML Page Layout Document Is Null");
        }

        // Ensure Document to Print is Valid ...
        if (PrintJobDataObj.PrintDoc == null)
        {
          throw new InvalidPrintDocumentException(
            "Adjusted Print Doument Is Null!");
        }

        // Ensure Input Xml Document is Valid ...
        if (PrintJobDataObj.InputXmlDoc == null)
        {
          throw new InvalidInputXmlDocException(
            "Input XML Doument Is Null!");
        }

        //
        // Create/Retrieve Print Execution PlugIn Object ...
        //

        Msg = string.Format("Retrieve Print Execution PlugIn Object ... PlugInName = {0}", printExePlugInName);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // The requested name is traced so that a failing lookup can be matched to the plug-in
        // asked for.
        printExePlugInObj = PrintExeMgr.GetPlugInObject(printExePlugInName);

        // Ensure Plug-In is Valid ...
        if (printExePlugInObj == null)
        {
          throw new InvalidPrintExePlugInException("Print Execution PlugIn Object Is Null!");
        }

        // 
        // Dispatch PrintExePlugIn ...
        //

        Msg = "Assign New PrintDocument and XMLLayout Properties of Print Exeuction PlugIn Object";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        printExePlugInObj.PrintDocument = PrintJobDataObj.PrintDoc;
        printExePlugInObj.XMLLayout = PrintJobDataObj.XmlPageLayout;
        printExePlugInObj.CustomPages = customPages;
        // Assigned on every print, so passing false replaces a true value left on the plug-in
        // object by an earlier call.
        printExePlugInObj.EnablePngTranspanency = enablePngTranspanency;

        // Print All Pages or Custom Pages ...
        if (customPages == null)
        {
          Msg = "CustomPages == NULL! ... Print All Pages!";
          PrintServiceTrace.TraceMsg(
            PrintServiceTracing.GetTrace().Info,
            ThisClass, ThisMethod, Msg);
        }
        else
        {
          Msg = "CustomPages != NULL! ... Print Custom Pages!";
          PrintServiceTrace.TraceMsg(
            PrintServiceTracing.GetTrace().Info,
            ThisClass, ThisMethod, Msg);
        }

        //
        // Register Event Handlers for PrintExePlugInObj ...
        //

        Msg = "Register For Layout Print Execution Events";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        RegisterLayoutPrintExecutionEvents(printExePlugInObj, true);

        //
        // Invoke Print() Method of PrintExecution Base Class ...
        //

        Msg = "Invoke PrintExecutionBase Print() Method";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // showProgress is handed to the plug-in as is.
        printExePlugInObj.Print(showProgress);
      }
      catch (InvalidInputXmlDocException ex)
      {
        Msg = string.Format("*** Invalid Input XmlDoc Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        throw ex;
      }
      catch (InvalidXmlPageLayoutException ex)
      {
        Msg = string.Format("*** Invalid XML Page Layout Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        throw ex;
      }
      catch (InvalidPrintDocumentException ex)
      {
        Msg = string.Format("*** Invalid XML Page Layout Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        throw ex;
      }
      catch (InvalidPrintExePlugInException ex)
      {
        Msg = string.Format("*** Null Invalid PrintExe PlugIn Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        throw ex;
      }
      finally
      {
        //
        // Deregister Print Execution Event Handlers ...
        //

        Msg = "UnRegister For Layout Print Execution Events";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        if (printExePlugInObj != null)
        {
          RegisterLayoutPrintExecutionEvents(printExePlugInObj, false);
        }



        Msg = "E N D  PrintImagesDocumentLogic() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    //
    // Clinet Print/Preview/ShowUI ...
    //

    public void ClientDrawPreview(
      string printExePlugInName,
      PrintDocument printDoc,
      string docName)
    {
      // Previews a document with no layout XML involved. PrintPage and QueryPageSettings are
      // forwarded to this service's subscribers, who can draw the pages. All ClientDraw overloads
      // call ClientDrawPrintPreviewLogic; the preview ones pass DefShowProgress, which the Preview
      // branch does not use.
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "ClientDrawPreview() Method 0";

      try
      {
        Msg = "S T A R T  ClientDrawPreview() Method 0.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // Invoke Helper Method ...
        ClientDrawPrintPreviewLogic(
          IXVEVO.CUE.Printing.Subsystem.Dialogs.PrintDialogType.Preview,
          printExePlugInName,
          this.DefShowProgress,
          printDoc,
          docName);
      }
      finally
      {
        Msg = "E N D  ClientDrawPreview() Method 0.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// No name is given, so GetPrintDocument names the document from the current date and time.
    /// </summary>
    public void ClientDrawPreview(
      string printExePlugInName,
      PrintDocument printDoc)
    {
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "ClientDrawPreview() Method 1";

      try
      {
        Msg = "S T A R T  ClientDrawPreview() Method 1.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // Invoke Helper Method ...
        string NULLdocName = null;

        ClientDrawPrintPreviewLogic(
          IXVEVO.CUE.Printing.Subsystem.Dialogs.PrintDialogType.Preview,
          printExePlugInName,
          this.DefShowProgress,
          printDoc,
          NULLdocName);
      }
      finally
      {
        Msg = "E N D  ClientDrawPreview() Method 1.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// No PrintDocument is given, so GetPrintDocument shows a preview dialog first; a cancel
    /// surfaces as NullReferenceException.
    /// </summary>
    public void ClientDrawPreview(
      string printExePlugInName,
      string docName)
    {
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "ClientDrawPreview() Method 2";

      try
      {
        Msg = "S T A R T  ClientDrawPreview() Method 2.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // Invoke Helper Method ...
        PrintDocument NULLprintDoc = null;

        ClientDrawPrintPreviewLogic(
          IXVEVO.CUE.Printing.Subsystem.Dialogs.PrintDialogType.Preview,
          printExePlugInName,
          this.DefShowProgress,
          NULLprintDoc,
          docName);
      }
      finally
      {
        Msg = "E N D  ClientDrawPreview() Method 2.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Both are omitted: the dialog comes first, then a date-time name.
    /// </summary>
    public void ClientDrawPreview(
      string printExePlugInName)
    {
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "ClientDrawPreview() Method 3";

      try
      {
        Msg = "S T A R T  ClientDrawPreview() Method 3.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // Invoke Helper Method ...
        PrintDocument NULLprintDoc = null;
        string NULLdocName = null;

        ClientDrawPrintPreviewLogic(
          IXVEVO.CUE.Printing.Subsystem.Dialogs.PrintDialogType.Preview,
          printExePlugInName,
          this.DefShowProgress,
          NULLprintDoc,
          NULLdocName);
      }
      finally
      {
        Msg = "E N D  ClientDrawPreview() Method 3.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Print counterpart of ClientDrawPreview with an explicit showProgress. A supplied
    /// PrintDocument is used without any dialog, but its DocumentName is still overwritten by
    /// GetPrintDocument.
    /// </summary>
    public void ClientDrawPrint(
      string printExePlugInName,
      bool showProgress,
      PrintDocument printDoc,
      string docName)
    {
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "ClientDrawPrint() Method 0";

      try
      {
        Msg = "S T A R T  ClientDrawPrint() Method 0.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // Invoke Helper Method ...
        ClientDrawPrintPreviewLogic(
          IXVEVO.CUE.Printing.Subsystem.Dialogs.PrintDialogType.Print,
          printExePlugInName,
          showProgress,
          printDoc,
          docName);
      }
      finally
      {
        Msg = "E N D  ClientDrawPrint() Method 0.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// No name is given, so a date-time name replaces any DocumentName already on printDoc.
    /// </summary>
    public void ClientDrawPrint(
      string printExePlugInName,
      bool showProgress,
      PrintDocument printDoc)
    {
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "ClientDrawPrint() Method 1";

      try
      {
        Msg = "S T A R T  ClientDrawPrint() Method 1.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // Invoke Helper Method ...
        string NULLdocName = null;

        ClientDrawPrintPreviewLogic(
          IXVEVO.CUE.Printing.Subsystem.Dialogs.PrintDialogType.Print,
          printExePlugInName,
          showProgress,
          printDoc,
          NULLdocName);
      }
      finally
      {
        Msg = "E N D  ClientDrawPrint() Method 1.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// No PrintDocument is given, so a print dialog runs first.
    /// </summary>
    public void ClientDrawPrint(
      string printExePlugInName,
      bool showProgress,
      string docName)
    {
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "ClientDrawPrint() Method 2";

      try
      {
        Msg = "S T A R T  ClientDrawPrint() Method 2.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // Invoke Helper Method ...
        PrintDocument NULLprintDoc = null;

        ClientDrawPrintPreviewLogic(
          IXVEVO.CUE.Printing.Subsystem.Dialogs.PrintDialogType.Print,
          printExePlugInName,
          showProgress,
          NULLprintDoc,
          docName);
      }
      finally
      {
        Msg = "E N D  ClientDrawPrint() Method 2.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// The dialog comes first, then a date-time name.
    /// </summary>
    public void ClientDrawPrint(
      string printExePlugInName,
      bool showProgress)
    {
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "ClientDrawPrint() Method 3";

      try
      {
        Msg = "S T A R T  ClientDrawPrint() Method 3.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // Invoke Helper Method ...
        PrintDocument NULLprintDoc = null;
        string NULLdocName = null;

        ClientDrawPrintPreviewLogic(
          IXVEVO.CUE.Printing.Subsystem.Dialogs.PrintDialogType.Print,
          printExePlugInName,
          showProgress,
          NULLprintDoc,
          NULLdocName);
      }
      finally
      {
        Msg = "E N D  ClientDrawPrint() Method 3.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Resolves the PrintDocument through GetPrintDocument and hands it to the named execution
    /// plug-in. It then attaches all five event forwarders and calls Print or Preview according to
    /// dlgType. Nothing from PrintJobDataObj is used. A cancelled dialog and a null PrintExeMgr
    /// both end as NullReferenceException, traced and rethrown, and the forwarders are detached in
    /// finally.
    /// </summary>
    private void ClientDrawPrintPreviewLogic(
      IXVEVO.CUE.Printing.Subsystem.Dialogs.PrintDialogType dlgType,
      string printExePlugInName,
      bool showProgress,
      PrintDocument printDoc,
      string docName)
    {
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "ClientDrawPrintPreviewLogic()";
      PrintExecutionBase printExePlugInObj = null;

      try
      {
        Msg = "S T A R T  ClientDrawPrintPreviewLogic() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // 
        // Check Input Parameters
        //

        Msg = "Invoke GetPrintDocument() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // printDoc is passed by ref. GetPrintDocument may replace a null with the dialog's
        // document, or leave it null after a cancel.
        GetPrintDocument(dlgType, docName, ref printDoc);

        // Ensure Valid PrintDocument (User Might Cancel)
        if (printDoc == null)
        {
          // Reached after a cancelled dialog. The cancel is reported as a NullReferenceException
          // with this message, which the catch below traces and rethrows.
          throw new NullReferenceException("PrintDocument is Null!");
        }
        
        // Ensure PrintExeMgr is Valid ... (If Null then Constructor Failed!)
        if (PrintExeMgr == null)
        {
          // Checked after the dialog, so the user may already have picked a document before this
          // failure surfaces.
          throw new NullReferenceException("PrintExeMgr is Null!");
        }

        //
        // Create ... 
        //

        Msg = "Get PrintExePlugIn Object.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        printExePlugInObj = PrintExeMgr.GetPlugInObject(printExePlugInName);

        // Ensure Plug-In is Valid ...
        if (printExePlugInObj == null)
        {
          throw new InvalidPrintExePlugInException(
            "PrintExe PlugIn Object Is Null!");
        }

        // 
        // Dispatch PrintExePlugIn ...
        //

        Msg = "Assign PrintDocument Of PrintExePlugIn Object.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // Only the PrintDocument is assigned to the plug-in on this path.
        printExePlugInObj.PrintDocument = printDoc;

        //
        // Register Event Handlers for PrintExePlugIn Object ...
        //

        Msg = "Register For All PrintExection Event Handlers.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // All five events are forwarded here, including QueryPageSettings and PrintPage, which
        // lets subscribers take part in drawing.
        RegisterAllPrintExecutionEvents(printExePlugInObj, true);

        //
        // Invoke Print() or Preview() Method of PrintExecution Base Class ...
        //

        Msg = "Start Print/Preview Sequence.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // Two separate tests rather than if/else. A dlgType that is neither Print nor Preview runs
        // neither call, and the method returns without output.
        if (dlgType == IXVEVO.CUE.Printing.Subsystem.Dialogs.PrintDialogType.Print)
        {
          // Dispatch PrintExePlugIn's Print() Method ...
          printExePlugInObj.Print(showProgress);
        }
        if (dlgType == PrintDialogType.Preview)
        {
          // Dispatch PrintExePlugIn's Preview() Method ...
          printExePlugInObj.Preview();
        }
      }
      catch (InvalidPrintExePlugInException ex)
      {
        Msg = string.Format(
          "*** Invalid PrintExe PlugIn Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        throw ex;
      }
      catch (NullReferenceException ex)
      {
        Msg = string.Format("*** Null Reference Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        throw ex;
      }
      finally
      {
        //
        // Deregister Print Execution Event Handlers ...
        //

        Msg = "UnRegister For All PrintExection Event Handlers.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // Null when the failure came before the plug-in lookup, such as after a cancelled dialog.
        if (printExePlugInObj != null)
        {
          RegisterAllPrintExecutionEvents(printExePlugInObj, false);
        }

        Msg = "E N D  ClientDrawPrintPreviewLogic() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Forwarding handler attached to the plug-in's BeginPrint. It re-raises the event to this
    /// service's subscribers with this service, not the plug-in, as sender. It is protected
    /// virtual, so an override that skips the base call stops the forwarding.
    /// </summary>
    protected virtual void OnBeginPrint(
      object sender, System.Drawing.Printing.PrintEventArgs pea)
    {
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "OnBeginPrint()";

      try
      {
        Msg = "S T A R T  OnBeginPrint() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        if (BeginPrintEvent != null)
        {
          Msg = "Raise Print Service Begin Print Event.";
          PrintServiceTrace.TraceMsg(
            PrintServiceTracing.GetTrace().Info,
            ThisClass, ThisMethod, Msg);

          // The incoming sender is dropped; subscribers always see this service as the sender.
          BeginPrintEvent(this, pea);
        }
      }
      finally
      {
        Msg = "E N D  OnBeginPrint() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Same forwarding, for EndPrint.
    /// </summary>
    protected virtual void OnEndPrint(
      object sender, System.Drawing.Printing.PrintEventArgs pea)
    {
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "OnEndPrint()";

      try
      {
        Msg = "S T A R T  OnEndPrint() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        if (EndPrintEvent != null)
        {
          Msg = "Raise Print Service End Print Event.";
          PrintServiceTrace.TraceMsg(
            PrintServiceTracing.GetTrace().Info,
            ThisClass, ThisMethod, Msg);

          EndPrintEvent(this, pea);
        }
      }
      finally
      {
        Msg = "E N D  OnEndPrint() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Same forwarding, for PagePrinted. It carries PrintEventArgs, so no page graphics travel with
    /// it.
    /// </summary>
    protected virtual void OnPagePrinted(
      object sender, System.Drawing.Printing.PrintEventArgs pea)
    {
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "OnPagePrinted()";

      try
      {
        Msg = "S T A R T  OnPagePrinted() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        if (PagePrintedEvent != null)
        {
          Msg = "Raise Print Service Page Printed Event.";
          PrintServiceTrace.TraceMsg(
            PrintServiceTracing.GetTrace().Info,
            ThisClass, ThisMethod, Msg);

          PagePrintedEvent(this, pea);
        }
      }
      finally
      {
        Msg = "E N D  OnPagePrinted() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Forwards QueryPageSettings with the same args object, so a subscriber's changes to
    /// qpsea.PageSettings are visible to the plug-in that raised the event.
    /// </summary>
    protected virtual void OnQueryPageSettings(
      object sender, System.Drawing.Printing.QueryPageSettingsEventArgs qpsea)
    {
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "OnQueryPageSettings()";

      try
      {
        Msg = "S T A R T  OnQueryPageSettings() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        if (QueryPageSettingsEvent != null)
        {
          Msg = "Raise Print Service Query Page Settings Event.";
          PrintServiceTrace.TraceMsg(
            PrintServiceTracing.GetTrace().Info,
            ThisClass, ThisMethod, Msg);

          QueryPageSettingsEvent(this, qpsea);
        }
      }
      finally
      {
        Msg = "E N D  OnQueryPageSettings() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Forwards PrintPage with the same PrintPageEventArgs. Whatever a subscriber draws on
    /// ppea.Graphics or sets in HasMorePages is visible to the plug-in that raised the event.
    /// </summary>
    protected virtual void OnPrintPage(
      object sender, System.Drawing.Printing.PrintPageEventArgs ppea)
    {
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "OnPrintPage()";

      try
      {
        Msg = "S T A R T  OnPrintPage() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        if (PrintPageEvent != null)
        {
          Msg = "Raise Print Service Print Page Event.";
          PrintServiceTrace.TraceMsg(
            PrintServiceTracing.GetTrace().Info,
            ThisClass, ThisMethod, Msg);

          PrintPageEvent(this, ppea);
        }
      }
      finally
      {
        Msg = "E N D  OnPrintPage() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Supplies the PrintDocument for the ClientDraw path. A null printDoc opens a print or preview
    /// dialog, held in ClientPrintDialog, and takes the document from it. A cancel sets printDoc to
    /// null and returns early, skipping the naming and the PrintDoc update. Otherwise the document
    /// is named from docName, or from the current date and time, and stored in PrintDoc.
    /// </summary>
    private void GetPrintDocument(
      IXVEVO.CUE.Printing.Subsystem.Dialogs.PrintDialogType dlgType,
      string docName,
      ref PrintDocument printDoc)
    {
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "GetPrintDocument()";

      try
      {
        Msg = "S T A R T  GetPrintDocument() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        //
        // No PrintDocument is Passed in, Create and Display PrintDialog ...
        //

        if (printDoc == null)
        {
          Msg = "Assign new PrintDocument and Display PrintDialog.";
          PrintServiceTrace.TraceMsg(
            PrintServiceTracing.GetTrace().Info,
            ThisClass, ThisMethod, Msg);

          // Assign New Print Dialog Client Object ...
          ClientPrintDialog = new PrintUI();

          // Interface, instead of concrete object ...
          bool dlgResult;
          // ClientPrintDialog keeps this dialog after the call; each later call without a document
          // replaces it with a new one.
          IPrintUI printDlgInterface = ClientPrintDialog;

          // Ensure Print Dialog Is Valid ...
          if (printDlgInterface == null)
          {
            throw new NullReferenceException("Unable to create PrintUI Object.");
          }

          // Treat who calls this as Print or a Preview ...
          if (dlgType == IXVEVO.CUE.Printing.Subsystem.Dialogs.PrintDialogType.Print)
          {
            // Any dlgType other than Print opens the preview dialog in the else branch.
            dlgResult = printDlgInterface.ShowPrintDialog();
          }
          else
          {
            dlgResult = printDlgInterface.ShowPrintPreviewDialog();
          }

          if (dlgResult == false)
          {
            Msg = "User Canceled Dialog ... set printDoc to null and return.";
            PrintServiceTrace.TraceMsg(
              PrintServiceTracing.GetTrace().Info,
              ThisClass, ThisMethod, Msg);

            // Set PrintDoc to null so everybody can get correct result ...
            printDoc = null;
            // The return is inside try, so the finally still traces the exit; the caller tests
            // printDoc for null to detect the cancel.
            return;
          }

          // Assign new PrintDocument as Basis for Requested Print Job ...
          Msg = "Assign printDoc.";
          PrintServiceTrace.TraceMsg(
            PrintServiceTracing.GetTrace().Info,
            ThisClass, ThisMethod, Msg);

          printDoc = printDlgInterface.PrintDocument;
        }

        //
        // Get/Assign Document Name ...
        //

        if (docName == null || docName.Length < 1)
        {
          // Assign Document Name based on Time and Date ...
          Msg = "Construct Document Name.";
          PrintServiceTrace.TraceMsg(
            PrintServiceTracing.GetTrace().Info,
            ThisClass, ThisMethod, Msg);

          // The fallback name uses the invariant general date-time pattern: month/day/year, then
          // 24-hour time with seconds. This differs from GetDefaultPrintJobName, which the layout
          // path uses.
          docName = DateTime.Now.ToString("G", DateTimeFormatInfo.InvariantInfo);
        }

        Msg = "Assign PrintDocument Name.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);
        
        // Runs both for a caller's document and for one taken from the dialog.
        printDoc.DocumentName = docName;

        //
        // Assign PrintDocument ....
        //

        PrintDoc = printDoc;
      }
      catch (NullReferenceException ex)
      {
        Msg = string.Format(" *** Null Reference Exception : {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        throw ex;
      }
      finally
      {
        Msg = "E N D  GetPrintDocument() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    #endregion

    #region PrintServices Private Helper Methods ...

    /// <summary>
    /// Scans the XML string for elements named by _ElementLayoutPlugInName and returns their text,
    /// with a later match overwriting an earlier one. Empty input, malformed XML and a missing
    /// element are traced and turned into null, which callers convert into
    /// InvalidLayoutPlugInException. A null argument is not tested and throws
    /// NullReferenceException at the Length check. Both readers are closed in finally on every
    /// path.
    /// </summary>
    private string GetLayoutPlugInName(string xmlDoc)
    {
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "GetLayoutPlugInName()";
      string ReturnLayoutName = null;
      StringReader xmlStrReader = null;
      XmlTextReader xmlTxtReader = null;

      try
      {
        Msg = "S T A R T  GetLayoutPlugInName() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        // 
        // Check Input...
        //

        if (xmlDoc.Length == 0)
        {
          // Thrown as ArgumentException so the catch below turns it into a null result.
          throw new ArgumentException("Invalid XML Document!");
        }

        //
        // Create String Reader and XML Text Reader from Input String ...
        //

        Msg = "Create String Reader.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        xmlStrReader = new StringReader(xmlDoc);

        Msg = "Create XML Reader.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        xmlTxtReader = new XmlTextReader(xmlStrReader);
        // A null XmlResolver stops the reader from fetching external DTDs or entities while it
        // parses the string.
        xmlTxtReader.XmlResolver = null;
        // Whitespace nodes are skipped, so the loop below sees only significant nodes.
        xmlTxtReader.WhitespaceHandling = WhitespaceHandling.None;

        //
        // Parse Input XML Document ...
        //

        Msg = "Parse XML.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // MoveToContent skips the declaration and comments and stops on the root element. The
        // first Read then moves past the root, so the root element itself is never compared.
        xmlTxtReader.MoveToContent();

        while (xmlTxtReader.Read())
        {
          // On a match, ReadElementString returns the element's text and moves past its end tag.
          // It throws XmlException if the element has child elements, and the catch below turns
          // that into null.
          XmlNodeType nType = xmlTxtReader.NodeType;
          // Matching uses an exact, case-sensitive comparison on Name, which includes any
          // namespace prefix.
          if (
            (nType == XmlNodeType.Element) &&
            (xmlTxtReader.Name == _ElementLayoutPlugInName)
            )
          {
            //
            // Assign Layout PlugIn Name ...
            //

            ReturnLayoutName = xmlTxtReader.ReadElementString();
          }
        }

        //
        // Ensure Layout PlugIn Name Element Was Found ...
        //

        Msg = "Ensure XML Config Elements Are Valid.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // Still null after the scan means no matching element was found. The exception is thrown
        // so the catch traces why and returns null.
        if (ReturnLayoutName == null)
        {
          throw new System.ArgumentException(
            "PlugInName XML Element in XML File NOT Found!");
        }
      }
      catch (System.Xml.XmlException ex)
      {
        Msg = string.Format("*** Xml Exception: {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        // Malformed XML, or a matching element with child elements, gives null rather than an
        // exception.
        return null;
      }
      catch (System.ArgumentException ex)
      {
        Msg = string.Format("*** Argument Exception: {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);

        return null;
      }
      finally
      {
        Msg = "Close XML Text Reader and Memory Stream.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // The XmlTextReader is closed before the StringReader it reads from.
        if (xmlTxtReader != null)
        {
          xmlTxtReader.Close();
        }
        if (xmlStrReader != null)
        {
          xmlStrReader.Close();
        }

        Msg = "E N D  GetLayoutPlugInName() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }

      // Reached only on success; the catch blocks return null before this point.
      return ReturnLayoutName;
    }

    /// <summary>
    /// Builds a job name from the DefaultPrintJobName resource string plus a bracketed timestamp.
    /// The timestamp holds the current short date, the short time, then seconds and milliseconds as
    /// plain integers joined by a dot. Seconds and milliseconds are added because the short time
    /// pattern of common cultures stops at minutes. With no ResourceAssembly, the resulting
    /// NullReferenceException is caught and traced, and the method returns null.
    /// </summary>
    private string GetDefaultPrintJobName()
    {
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "GetDefaultPrintJobName()";
      string defaultPrintJobName = null;

      try
      {
        Msg = "S T A R T  GetDefaultPrintJobName() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        Msg = "Check Input.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        if (ResourceAssembly == null)
        {
          throw new NullReferenceException("Unable to Create Resources Object.");
        }

        Msg = "Get Default String From Resource.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);

        // Date and time use the current culture, while the two integers use the invariant culture
        // without padding. For example, 7 seconds and 42 milliseconds make the bracket end in "
        // 7.42]".
        defaultPrintJobName =
          ResourceAssembly.StringResourceManager.GetString("DefaultPrintJobName") +
          " [" + DateTime.Now.ToShortDateString() + " " +
          DateTime.Now.ToShortTimeString() + " " +
          DateTime.Now.Second.ToString(CultureInfo.InvariantCulture) + "." +
          DateTime.Now.Millisecond.ToString(CultureInfo.InvariantCulture) + "]";

        Msg = string.Format("   ... Default Print Job Name String = [\"{0}\"]", defaultPrintJobName);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Info,
          ThisClass, ThisMethod, Msg);
      }
      catch (NullReferenceException ex)
      {
        Msg = string.Format("*** Null Reference Exception: {0}", ex.Message);
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exception,
          ThisClass, ThisMethod, Msg);
      }
      finally
      {
        Msg = "E N D  GetDefaultPrintJobName() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
      // Null when the resource object is missing. Callers then assign a null DocumentName and, on
      // the cancel-monitor path, pass null to MonitorPrintJobSpooler.
      return defaultPrintJobName;
    }

    /// <summary>
    /// Attaches (true) or detaches (false) the five forwarding handlers on a plug-in; the
    /// ClientDraw path uses it. Detaching builds new delegates for the same target and method,
    /// which compare equal to the ones added, so each -= matches an earlier +=.
    /// </summary>
    private void RegisterAllPrintExecutionEvents(
      PrintExecutionBase printExePlugInObj,
      bool registerEvents)
    {
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "RegisterAllPrintExecutionEvents()";

      try
      {
        Msg = "S T A R T  RegisterAllPrintExecutionEvents() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        //
        // Register or Unregister Print Service Event Handlers ...
        //

        if (registerEvents)
        {
          //
          // PrintExePlugInObj Object Event Registration ...
          //

          Msg = "Register Event Handlers for All PrintExe PlugIn Obj Events.";
          PrintServiceTrace.TraceMsg(
            PrintServiceTracing.GetTrace().Info,
            ThisClass, ThisMethod, Msg);

          // Each call with true adds one handler per event. Two calls without a false in between
          // would forward every event twice, so callers pair each registration with a false in
          // finally.
          printExePlugInObj.BeginPrint +=
            new System.Drawing.Printing.PrintEventHandler(this.OnBeginPrint);
          printExePlugInObj.QueryPageSettings +=
            new System.Drawing.Printing.QueryPageSettingsEventHandler(this.OnQueryPageSettings);
          printExePlugInObj.PrintPage +=
            new System.Drawing.Printing.PrintPageEventHandler(this.OnPrintPage);
          printExePlugInObj.PagePrinted +=
            new System.Drawing.Printing.PrintEventHandler(this.OnPagePrinted);
          printExePlugInObj.EndPrint +=
            new System.Drawing.Printing.PrintEventHandler(this.OnEndPrint);
        }
        else
        {
          //
          // PrintExePlugInObj Object Event UnRegistration ...
          //

          Msg = "UnRegister Event Handlers for All PrintExe PlugIn Obj Events.";
          PrintServiceTrace.TraceMsg(
            PrintServiceTracing.GetTrace().Info,
            ThisClass, ThisMethod, Msg);

          printExePlugInObj.BeginPrint -=
            new System.Drawing.Printing.PrintEventHandler(this.OnBeginPrint);
          printExePlugInObj.QueryPageSettings -=
            new System.Drawing.Printing.QueryPageSettingsEventHandler(this.OnQueryPageSettings);
          printExePlugInObj.PrintPage -=
            new System.Drawing.Printing.PrintPageEventHandler(this.OnPrintPage);
          printExePlugInObj.PagePrinted -=
            new System.Drawing.Printing.PrintEventHandler(this.OnPagePrinted);
          printExePlugInObj.EndPrint -=
            new System.Drawing.Printing.PrintEventHandler(this.OnEndPrint);
        }
      }
      finally
      {
        Msg = "E N D  RegisterAllPrintExecutionEvents() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    /// <summary>
    /// Attaches or detaches only BeginPrint, PagePrinted and EndPrint; the layout-based print and
    /// preview logic uses it. On that path, subscribers to QueryPageSettings and PrintPage receive
    /// nothing.
    /// </summary>
    private void RegisterLayoutPrintExecutionEvents(
      PrintExecutionBase printExePlugInObj,
      bool registerEvents)
    {
      string Msg = null;
      string ThisClass = "PrintServices";
      string ThisMethod = "RegisterLayoutPrintExecutionEvents()";

      try
      {
        Msg = "S T A R T  RegisterLayoutPrintExecutionEvents() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Enter,
          ThisClass, ThisMethod, Msg);

        //
        // Register or Unregister Print Service Event Handlers ...
        //

        if (registerEvents)
        {
          //
          // PrintExePlugInObj Object Event Registration ...
          //

          Msg = "Register Event Handlers for Layout PrintExe PlugIn Obj Events.";
          PrintServiceTrace.TraceMsg(
            PrintServiceTracing.GetTrace().Info,
            ThisClass, ThisMethod, Msg);

          printExePlugInObj.BeginPrint +=
            new System.Drawing.Printing.PrintEventHandler(this.OnBeginPrint);
          printExePlugInObj.PagePrinted +=
            new System.Drawing.Printing.PrintEventHandler(this.OnPagePrinted);
          printExePlugInObj.EndPrint +=
            new System.Drawing.Printing.PrintEventHandler(this.OnEndPrint);
        }
        else
        {
          //
          // PrintExePlugInObj Object Event UnRegistration ...
          //

          Msg = "UnRegister Event Handlers for Layout PrintExe PlugIn Obj Events.";
          PrintServiceTrace.TraceMsg(
            PrintServiceTracing.GetTrace().Info,
            ThisClass, ThisMethod, Msg);

          printExePlugInObj.BeginPrint -=
            new System.Drawing.Printing.PrintEventHandler(this.OnBeginPrint);
          printExePlugInObj.PagePrinted -=
            new System.Drawing.Printing.PrintEventHandler(this.OnPagePrinted);
          printExePlugInObj.EndPrint -=
            new System.Drawing.Printing.PrintEventHandler(this.OnEndPrint);
        }
      }
      finally
      {
        Msg = "E N D  RegisterLayoutPrintExecutionEvents() Method.";
        PrintServiceTrace.TraceMsg(
          PrintServiceTracing.GetTrace().Exit,
          ThisClass, ThisMethod, Msg);
      }
    }

    #endregion

  }
}
