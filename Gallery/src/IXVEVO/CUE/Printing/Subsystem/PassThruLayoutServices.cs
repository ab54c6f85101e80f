namespace IXVEVO.CUE.Printing.Subsystem	// IXVEVO CUE Print Services Namespace
{

#region USING DIRECTIVES
// +==========================================================================
// | N A M E S P A C E   S Y S T E M   U S I N G   D I R E C T I V E S.
// +==========================================================================
using System;
using System.IO;
using System.Xml;
using System.Drawing.Printing;
using System.Globalization;

// +==========================================================================
// | N A M E S P A C E   U S E R   C U S T O M   U S I N G   D I R E C T I V E.
// +==========================================================================
#endregion
	// ======================================================================================
  #region PASSTHRU LAYOUT CLASS DIRECTIVES
  /// <summary>
  /// PASSTHRU LAYOUT Class
  /// </summary>
  public class PassThruLayoutServices : LayoutServices    // PEL Template for CREATE PASSTHRU LAYOUT.
  {
    // ======================================================================================
    #region PASSTHRU LAYOUT SERVICES CLASS CONSTRUCTOR (default)
    // --------------------------------------------------------------------------
    // PassThruLayoutServices() - constructor (default)
    // --------------------------------------------------------------------------
    public PassThruLayoutServices()   // PassThru Layout Services Constructor.
    {
      return;
    }   // END Default Constructor ( ...() ) : Returns(void)
    #endregion

    // ======================================================================================
    #region CREATE PASSTHRU Template Section
    // --------------------------------------------------------------------------
    // CreateDocument() - PassThru Template Creation Method
    // --------------------------------------------------------------------------
		public override string CreateDocument(
			string inputXMLDocument,						// Input PassThru (page options) XML Document
			PrintDocument printDocument,				// INPUT PrintDocument Object
			out Int32 numberPages						// OUTPUT NumberPages to Print per Xml Doc
		)
    {
			// The out count starts at zero so it is assigned before any exit. If reading fails,
			// the exception propagates and the caller never receives a count.
			numberPages = 0;

      // With false, the comparison below is case-sensitive. Only elements named exactly "Page" are
      // counted, not "page" or "PAGE".
      bool ignoreCase = false;
      StringReader sr = null;
      XmlTextReader xr = null;
      try
      {
        // Get number of pages from XMLDocument.
        sr =  new StringReader(inputXMLDocument);
        // The reader works on an in-memory copy of the string. A null inputXMLDocument makes the
        // StringReader constructor throw.
        xr =  new XmlTextReader(sr);

        // Do not resolve external entities.
        xr.XmlResolver = null;

        // Skipped whitespace. ...
        xr.WhitespaceHandling = WhitespaceHandling.Significant;

        // Move to content.
        xr.MoveToContent();

        // Read all Page elements within the XML document.
        do
        {
          // Get XML node type.
          XmlNodeType type = xr.NodeType;
          if (type == XmlNodeType.Element)
          {
            // Every element named Page is counted at any depth, including nested ones and ones
            // under unrelated parents. Attributes and text do not count.
            if (string.Compare(xr.Name, "Page", ignoreCase, CultureInfo.InvariantCulture) == 0)
            {
              // If the document has no Page elements, the method returns the input unchanged with
              // a count of zero.
              ++numberPages;
            }
          }
        } while (xr.Read());
      }
      finally
      {
        // Both readers are closed even when parsing throws. If the XML is malformed, the
        // XmlException still reaches the caller after cleanup.
        xr.Close();
        sr.Close();
      }
      // The pass-through layout returns the original XML string itself. Only the page count is
      // derived from it.
      return inputXMLDocument;
    }   // END CreateDocument ( ... return(inputXMLDocument) ) : returns inputXMLDocument.
    #endregion

    // ======================================================================================
    #region VALIDATE PASSTHRU Template Section
    // --------------------------------------------------------------------------
    // ValidateDocument() Method - Always Valid for PassThru Documents
    // --------------------------------------------------------------------------
    public override bool ValidateDocument(string inputXMLDocument, PrintDocument printDocument)
    {
      // The pass-through layout reports every document as valid without parsing it. It does not
      // check for null input or a positive page count, unlike FaxDocLayout.ValidateDocument.
      return true;
    }   // END ValidateDocument ( ... return(valid) ) : returns bool.
    #endregion
  }   // END PUBLIC CLASS PassThruLayoutServices : LayoutServices.
  #endregion
  // END NAMESPACE IXVEVO.CUE.Printing.Subsystem.
  }
