namespace IXVEVO.CUE.Printing.Subsystem	// IXVEVO CUE Print Services Namespace
{                             

#region USING DIRECTIVES
// +==========================================================================
// | N A M E S P A C E   S Y S T E M   U S I N G   D I R E C T I V E S.
// +==========================================================================
using System;
using System.Drawing.Printing;

// +==========================================================================
// | N A M E S P A C E   U S E R   C U S T O M   U S I N G   D I R E C T I V E
// +==========================================================================
#endregion

#region FAX CLASS DIRECTIVES
/// <summary>
/// FAX COVER PAGE(S) Class
/// </summary>
public class FaxDocLayout : LayoutServices    // PEL Template for FAX COVER PAGE Class
{
	#region FAX CLASS CONSTRUCTOR (default)
	// --------------------------------------------------------------------------
	// FaxDocLayout() - constructor (default)
	// --------------------------------------------------------------------------
	public FaxDocLayout()	// Begin PEL Class Constructor.
	{
		// +==========================================
		// | LOCAL VARIABLE ACCESSED WITHIN THIS METHOD.
		// +==========================================
		string strMsg				= null;						// Local General Purpose Trace Message
		string strClass			= "FaxDocLayout";	// Local Used in Trace Calls
		string strMethod		= "FaxDocLayout()";	// Local Used in Trace Calls

		// The finally block logs the end note even if the start trace throws. An exception from
		// the trace call is not caught here, so it leaves the constructor.
		try
		{
			strMsg = "S T A R T  Default Constructor.";
			FaxDocLayoutTrace.TraceMsg(strClass, strMethod, strMsg);
		}	// END try ...

		// +----------------------------
		// | TRACE END NOTE FOR LEAVING.
		// +----------------------------
		finally
		{
			strMsg = "E N D  Default Constructor.";
			FaxDocLayoutTrace.TraceMsg(strClass, strMethod, strMsg);
		}	// END finally ...
	}	// END PEL Class Constructor.
	#endregion
	// ==========================================================================

	#region CREATE FAX Template Section
	// --------------------------------------------------------------------------
	// CreateDocument() - FAX Template Creation Method using printDoc Param
	// --------------------------------------------------------------------------
	public override string CreateDocument(
		string inputXmlDoc,					// Input [esc] Job XMLDocument String Param
		PrintDocument printDoc,			// Input Printer PrintDocument Object
    out Int32  numPages					// OUTPUT Number of PAGES to Print Int32
	)
	{
		// +==========================================
		// | LOCAL VARIABLE ACCESSED WITHIN THIS METHOD.
		// +==========================================
		string strPageLayout  = null;           // Layout Top Level Definition in a String
		// It stays null until LoadFromInputXmlDoc returns. A null result is turned into an
		// exception below, so the layout call never runs on a missing object.
		FaxDocData    PageData      = null;       // COVER PAGE(S) - ACCESSIBLE Public Methods Class

		string strMsg				= null;						// Local General Purpose Trace Message
		string strClass			= "FaxDocLayout";	// Local Used in Trace Calls
		string strMethod		= "CreateDocument()";	// Local Used in Trace Calls

		// +====================================================
		// | TRACE STARTUP NOTE THAT YOU ARE ENTERING "FAXLAYOUT".
		// +====================================================
    try		// to (catch) All the Inner Exceptions branch to outer catch, last.
    {
			strMsg = "S T A R T  CreateDocument().";
			FaxDocLayoutTrace.TraceMsg(strClass, strMethod, strMsg);

			// +============================================
			// | OUTPUT NUMBER OF PAGES PARAMETER MUST BE ZERO.
			// +============================================
			strMsg = "Initialize Number of Pages to Zero.";
			FaxDocLayoutTrace.TraceMsg(strClass, strMethod, strMsg);
			// An out parameter must be assigned before any return. Setting it first means every
			// exit path, including both catch blocks, reports a defined count.
			numPages = 0;

			// +============================================
			// | ATTEMPT TO CREATE FaxDocData() OBJECT.
			// +============================================
			strMsg = "Create FaxDocData Object Using LoadFromInputXmlDoc() Method.";
			FaxDocLayoutTrace.TraceMsg(strClass, strMethod, strMsg);

			// +--------------------------------------------
			// | Create FaxDocData Object (data structure)
			// | In order to extract the [esc] job settings 
			// | and pass this object to the CreatePageLayout() Method.
			// +--------------------------------------------
			PageData = FaxDocData.LoadFromInputXmlDoc(inputXmlDoc);

			// +---------------------------------------------
			// | THROW AN EXCEPTION IF CANNOT CREATE FaxDocData.
			// +---------------------------------------------
			if (PageData == null)
				throw new System.NullReferenceException(
					"Unable to Create FaxDocData Object.");

			// +====================================================
			// | CREATE STRING CONTAINING THE PAGE LAYOUT DEFINITION.
			// +====================================================
			strMsg = "Create Page Layout String.";
			FaxDocLayoutTrace.TraceMsg(strClass, strMethod, strMsg);
			// This call overwrites numPages with the count for this layout. If it throws, the
			// catch blocks reset numPages to zero, so a failed call never reports a partial count.
			strPageLayout = PageData.CreatePageLayout(printDoc, out numPages);

			// +------------------------------------------------
			// | THROW AN EXCEPTION IF CANNOT CREATE Layout (null).
			// +------------------------------------------------
			if (strPageLayout == null)
				throw new System.NullReferenceException(
					"Unable to Create Print Layout Document.");

			// +====================================================
			// | RETURN COVER PAGE Layout / Template STRING TO CALLER.
			// +====================================================
			strMsg = String.Format("Return Page Layout Document. "
				+ "Number of Pages [{0}].", numPages);
			FaxDocLayoutTrace.TraceMsg(strClass, strMethod, strMsg);

			// Returning inside try still runs the finally block, so the end trace is written after
			// the success trace.
			return(strPageLayout);
		}	// END try ...

		// +============================================
		// | CATCH AND HANDLE ALL 'INNER' EXCEPTIONS ..
		// | THEN BRANCH TO OUTMOST EXCEPTION HANDLER.
		// +============================================
		catch (System.NullReferenceException null_e)
		{
			// Both explicit null checks above land here, and so does any NullReferenceException
			// raised inside the data or layout calls. The caller sees only a null result, and the
			// reason appears in the trace log alone.
			strMsg = String.Format(" *** Exception : {0}", null_e.Message);
			FaxDocLayoutTrace.TraceMsg(strClass, strMethod, strMsg);

			strMsg = "Set Number of Pages to Zero and Return Null.";
			FaxDocLayoutTrace.TraceMsg(strClass, strMethod, strMsg);
			// Zero pages with a null layout is the failure signal that callers such as
			// ValidateDocument rely on.
			numPages = 0;

			return(null);
		}		// END catch NullReferenceException ...

		catch (System.Exception e)
		{
			// Every other exception is also swallowed. The method never throws to its caller and
			// signals failure only by returning null with zero pages.
			strMsg = String.Format(" *** Exception : {0}", e.Message);
			FaxDocLayoutTrace.TraceMsg(strClass, strMethod, strMsg);

			strMsg = "Set Number of Pages to Zero and Return Null.";
			FaxDocLayoutTrace.TraceMsg(strClass, strMethod, strMsg);
			numPages = 0;

			return(null);
		}		// END catch Exception ...

		// +----------------------------
		// | TRACE END NOTE FOR LEAVING.
		// +----------------------------
		finally
		{
			// This runs after either catch block, so every call ends with this note, whether it
			// succeeded or failed.
			strMsg = "E N D  CreateDocument().";
			FaxDocLayoutTrace.TraceMsg(strClass, strMethod, strMsg);
		}		// END finally ...

	}		// END CreateDocument ( ..., PrintDocument, ...): returns strPageLayout.
	#endregion

	//==========================================================================
	#region VALIDATE FAX Template Section
	// --------------------------------------------------------------------------
	// ValidateDocument() Method - To Validate the NULL PrintDoc to Create PageLayout
	// --------------------------------------------------------------------------
	public override bool ValidateDocument(
		string inputXmlDoc,				// Input [esc] Job XMLDocument String Param
		PrintDocument printDoc		// Input Printer PrintDocument Object
	)
	{
		// +==========================================
		// | LOCAL VARIABLE ACCESSED WITHIN THIS METHOD.
		// +==========================================
		Int32   numPages   = 0;         // OUTPUT CreateDocument() Number of Pages Int32
		string  strPageLayout  = null;  // Layout Top Level Definition in a String

		string strMsg				= null;						// Local General Purpose Trace Message
		string strClass			= "FaxDocLayout";	// Local Used in Trace Calls
		string strMethod		= "ValidateDocument()";	// Local Used in Trace Calls

		// +====================================================
		// | TRACE STARTUP NOTE THAT YOU ARE ENTERING "VALIDATE.".
		// +====================================================
		try		// to (catch) All the Inner Exceptions branch to outer catch, last.
		{
			strMsg = "S T A R T  ValidateDocument().";
			FaxDocLayoutTrace.TraceMsg(strClass, strMethod, strMsg);

			// +====================================================
			// | CHECK THE NON-NULL-NESS OF INPUT PARAMETERS.
			// +====================================================
			strMsg = "Check Input.";
			FaxDocLayoutTrace.TraceMsg(strClass, strMethod, strMsg);
			// The inputs are checked here before a full layout build is attempted. A null XML
			// string or PrintDocument gives false without calling CreateDocument.
			if (inputXmlDoc == null)
				throw new System.NullReferenceException(
					"Invalid (Null) Input XML Document.");
			if (printDoc == null)
				throw new System.NullReferenceException(
					"Invalid (Null) PrintDocument Object.");

			// +====================================================
			// | ATTEMPT TO CREATE DOCUMENT PROGRAMMATICALLY.
			// +====================================================
			strMsg = "Attempt to Create Document.";
			FaxDocLayoutTrace.TraceMsg(strClass, strMethod, strMsg);
			// Validation builds the whole layout and then discards it. The cost of validating is
			// the same as creating the document.
			strPageLayout = CreateDocument(inputXmlDoc, printDoc, out numPages);
			if (strPageLayout == null)
				throw new System.NullReferenceException(
					"Unable to Create Page Layout Document.");
			// A non-null layout with zero pages still counts as invalid. At least one page is
			// required.
			if (numPages < 1)
				throw new System.ArgumentOutOfRangeException(
					"Created a Document with Zero pages.");

			// +====================================================
			// | THE DOCUMENT IS VALID.
			// +====================================================
			strMsg = "Document Created Successfully ... "
				+ "Return Document is Valid (true).";
			FaxDocLayoutTrace.TraceMsg(strClass, strMethod, strMsg);
			return(true);
		}	// END try ...

		// +============================================
		// | CATCH AND HANDLE ALL 'INNER' EXCEPTIONS ..
		// | THEN BRANCH TO OUTMOST EXCEPTION HANDLER.
		// +============================================
		catch (System.NullReferenceException nre)
		{
			// Each failure is logged with its exception type and then mapped to false.
			// ValidateDocument never throws.
			strMsg = String.Format(" *** Null Reference Exception : {0}", nre.Message);
			FaxDocLayoutTrace.TraceMsg(strClass, strMethod, strMsg);

			return(false);
		}		// END catch NullReferenceException ...

		catch (System.ArgumentOutOfRangeException aor_e)
		{
			// This catches only the zero-page case raised above. Its message is passed as the
			// exception's parameter-name argument, so the logged text may differ from a plain
			// message.
			strMsg = String.Format(" *** Argument Out Of Range Exception : {0}",
				aor_e.Message);
			FaxDocLayoutTrace.TraceMsg(strClass, strMethod, strMsg);

			return(false);
		}		// END catch ArgumentOutOfRangeException ...

		catch (System.Exception e)
		{
			strMsg = String.Format(" *** Exception : {0}", e.Message);
			FaxDocLayoutTrace.TraceMsg(strClass, strMethod, strMsg);

			return(false);
		}		// END catch Exception ...

		// +--------------------------------
		// | TRACE END NOTE FOR EXITING METHOD.
		// +--------------------------------
		finally
		{
			strMsg = "E N D  ValidateDocument().";
			FaxDocLayoutTrace.TraceMsg(strClass, strMethod, strMsg);
		}	// END finally ...

	}		// END ValidateDocument ( ..., PrintDocument, ...) : returns bool.
	#endregion
	// ==========================================================================
}		// END PUBLIC CLASS FaxDocLayout : LayoutServices.
#endregion
// END NAMESPACE IXVEVO.CUE.Printing.Subsystem.  
}
