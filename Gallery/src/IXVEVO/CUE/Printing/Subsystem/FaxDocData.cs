using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using IXVEVO.CUE.Utilities.InteropServices.Win32; //Win32Print
//-----------------------------------------------------------------------------
namespace IXVEVO.CUE.Printing.Subsystem
{
  /// <summary>
  /// Fax document data, used to build input and page layout XML documents.
  /// </summary>
  /// 
  public class FaxDocData
  {
    /// <summary>
    /// Fields stay null until set, except the URL collection, which the constructor creates.
    /// </summary>
    private string             _version;
    private string             _originator;
    private string             _plugInName;
    private StringCollection   _docImageUrls;

    /// <summary>
    /// Version
    /// Gets/Sets the Version field.
    /// </summary>
    public string Version
    {
      get {return _version;}
      set {_version = value;}
    }
    
    /// <summary>
    /// Originator
    /// Gets/Sets the Originator field.
    /// </summary>
    public string Originator
    {
      get {return _originator;}
      set {_originator = value;}
    }

    /// <summary>
    /// PlugInName
    /// Gets/Sets the PlugInName field.
    /// </summary>
    public string PlugInName
    {
      get {return _plugInName;}
      set {_plugInName = value;}
    }

    /// <summary>
    /// DocImageUrls
    /// Gets/Sets the DocImageUrls field.
    /// </summary>
    public StringCollection DocImageUrls
    {
      get {return _docImageUrls;}
      set {_docImageUrls = value;}
    }
    
    /// <summary>
    /// Default Constructor.
    /// Used for normal object creation.
    /// </summary>
		public FaxDocData()
		{
		  // One string is reused for every trace message in this constructor.
		  string _str = null;

		  // Define error location in case of errors thrown.
		  string _className  = "FaxDocData";
		  string _methodName = "FaxDocData()";
		  
		  // A NullReferenceException is traced and thrown again, and the end trace is written on
		  // every exit path.
		  try
		  {
  	    // Trace.
		    _str = "S T A R T  Default Constructor.";
		    FaxDocDataTrace.TraceMsg(_className,
		                             _methodName,
		                             _str);

		    // Create DocImageUrls String Collection.
		    DocImageUrls = new StringCollection();
		    
		    // Check it.
		    if(DocImageUrls == null)
		    {
		      // The constructor has just assigned a new collection, so this branch is never taken.
		      throw new NullReferenceException("Unable to Create Document Url Collection.");
		    }
		    
		    // Construct Hard Coded PlugIn Name.
        _str = "Assign PlugIn Name.";
		    // Every instance starts with this fixed plug-in name. LoadFromInputXmlDoc overwrites
		    // it only when the input has a HpLayoutPlugInName element.
		    FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
		    
		    // Assign the PlugInName.
		    PlugInName = "FaxDoc.1";
		    
        // Trace it.
        _str = String.Format("  ... PlugIn Name [{0}]", PlugInName);
		    FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
		    		    
		  } // End of TRY.
      catch (NullReferenceException nullRefEx)
      {
        // Trace.
	      _str = string.Format(" *** Null Reference Exception : {0}", nullRefEx.Message);
	      FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        // Rethrowing with "throw nullRefEx" resets the stack trace to this line.
        throw nullRefEx;
      } // End of CATCH.
      finally
      {
  	    // Trace.
		    _str = "E N D  Default Constructor.";
		    FaxDocDataTrace.TraceMsg(_className,
		                             _methodName,
		                             _str);
		  } // End of FINALLY.
		}

    /// <summary>
    /// Create an XML Reference Input Document from class level data.
    /// </summary>
    /// <returns>XML Document</returns>
    public string CreateInputXml()
    {
      // Local Declarations.
      string       _retVal   = null;
		  // Declared ahead of the try so the catch and finally blocks can see them. Neither writer
		  // is closed here, because both only hold memory.
		  StringWriter _strwrt   = null;
		  XmlTextWriter _textwrt = null;

		  	// Local Declarations.
		  string _str = null;

		  // Define error location in case of errors thrown.
		  string _className  = "FaxDocData";
		  string _methodName = "CreateInputXml()";

		  // Every failure is traced and returns null instead of throwing. Callers must test the
		  // result for null.
		  try
		  {
  	    // T R A C E
  	    _str = "S T A R T  CreateInputXml().";
		    FaxDocDataTrace.TraceMsg(_className,
		                             _methodName,
		                             _str);

        // Trace.
        _str = "Check Input.";
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        
        // Check input.
        if(Version == null)
        {
          // A null Version fails here, before the Originator is overwritten, so the object is left
          // unchanged.
          throw new NullReferenceException("Null Version String.");
        }
        
        if(PlugInName == null)
        {
          // Only Version and PlugInName are checked. Originator is set next, and DocImageUrls is
          // assumed to be non-null.
          throw new NullReferenceException("Null PlugIn Name String.");
        }
        
        // Trace.
        _str = "Set Originator Field.";
        // Originator is overwritten on every call, so a value loaded from XML does not survive
        // into new input XML.
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
              
        // Assign Originator. 
        Originator = string.Format("Class {0}", _className);

        // Trace.
        _str = "Create StringWriter Object.";
        // The invariant culture keeps number formatting in the output independent of the machine
        // locale.
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        
        // Create the StringWriter object.
		    _strwrt = new StringWriter(CultureInfo.InvariantCulture);
		    
		    // Check it.
		    if(_strwrt == null)
		    {
		      // A constructor never returns null, so these null checks never fire.
		      throw new NullReferenceException("Null StringWriter Object.");
		    }

        // Trace.
        _str = "Create XmlTextWriter Object.";
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        
		    // Create the XmlTextWriter object.
		    _textwrt = new XmlTextWriter(_strwrt);
		    
		    // Check it.
		    if(_textwrt == null)
		    {
		      throw new NullReferenceException("Null XmlTextWriter Object.");
		    }

        // Trace.
        _str = "Create XML Document String.";
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        
        // Format for legibility.
		    _textwrt.Formatting = Formatting.Indented;
		    
		    // Begin the document.
		    _textwrt.WriteStartDocument(); 
		    
		    // Write a document comment.
		    _textwrt.WriteComment("Fax Document Data");

		    // Root element.
		    _textwrt.WriteStartElement("FaxDocData");

		    // Version.
		    _textwrt.WriteStartElement("Version");
		    // WriteString escapes markup characters in the text, so the values do not need
		    // escaping first.
		    _textwrt.WriteString(Version);
		    _textwrt.WriteEndElement();

		    // Originator.
		    _textwrt.WriteStartElement("Originator");
		    _textwrt.WriteString(Originator);
		    _textwrt.WriteEndElement();

		    // PlugIn Name.
		    _textwrt.WriteStartElement("HpLayoutPlugInName");
		    // This element name must match the name LoadFromInputXmlDoc looks for. Renaming one
		    // side alone means the plug-in name is not read back, and loading then keeps the
		    // default.
		    _textwrt.WriteString(PlugInName);
		    _textwrt.WriteEndElement();

		    // Start DocImages.
		    _textwrt.WriteStartElement("DocImages");
		    
		    // Loop through the URL list.
		    for(int i=0; i<DocImageUrls.Count; i++)
		    {
		      // Write DocImage.
		      _textwrt.WriteStartElement("DocImage");
		      // The sequence is the zero-based position in the list. The loader sorts on it to
		      // rebuild the same order, so three URLs get sequences 0, 1 and 2.
		      _textwrt.WriteAttributeString("sequence", i.ToString());
		      _textwrt.WriteAttributeString("url", DocImageUrls[i]);
          _textwrt.WriteEndElement();
		    }
		    
              // End DocImages
              _textwrt.WriteEndElement();

		    // End Root Element FaxDocData
		    _textwrt.WriteEndElement();

        // End document.
        _textwrt.WriteEndDocument();
		    
		    // Trace.
		    _str = "Completed XML Document String Creation.";
		    // The document is written in full before the flush below. Reading the StringWriter
		    // earlier would give a truncated document.
		    FaxDocDataTrace.TraceMsg(_className,
		                             _methodName,
		                             _str);

		    // Trace.
		    _str = "Flush the XML Text Buffer.";
		    FaxDocDataTrace.TraceMsg(_className,
		                             _methodName,
		                             _str);

		    // Write the reference XML document into a string.
		    _textwrt.Flush();
		    
		    // Trace.
        _str = "Read Into Input XML String.";
		    FaxDocDataTrace.TraceMsg(_className,
		                             _methodName,
		                             _str);
        
        // Assign return value.
        _retVal = _strwrt.ToString();
        
        // Return it.
        return(_retVal);
	    } // End of TRY.
	    
      catch (NullReferenceException nullRefEx)
      {
        // Trace.
	      _str = string.Format(" *** Null Reference Exception : {0}", nullRefEx.Message);
	      FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        return(null);
      } // End of CATCH.
      
      catch (Exception ex)
      {
        // Trace.
	      _str = string.Format(" *** Exception : {0}", ex.Message);
	      FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        return(null);
      } // End of CATCH.

      finally
	    {
  	    // T R A C E
  	    _str = "E N D  CreateInputXml().";
		    // Runs on success and on error, so every START trace has a matching END trace.
		    FaxDocDataTrace.TraceMsg(_className,
		                             _methodName,
		                             _str);
	    } // End of FINALLY.
		}

    /// <summary>
    /// Create an XML Page Layout Document from the class level Doc Image URLs.
    /// </summary>
    /// <param name="printDoc">Print document supplying the page settings</param>
    /// <param name="numPages">Number of pages written to the layout</param>
    /// <returns>XML Document</returns>
    public string CreatePageLayout(PrintDocument printDoc, out int numPages)
    {
      // Local Declarations.
      string       _retVal   = null;
		  // The layout is built in memory. Nothing is written to the printer or to disk.
		  StringWriter _strwrt   = null;
		  XmlTextWriter _textwrt = null;
		  
  	  // Local Declarations.
      int _pageWidth   = 0;
      // Sizes are integers in hundredths of an inch. The paper size is given in those units.
      int _pageHeight  = 0;
      int _imageWidth  = 0;
      int _imageHeight = 0;
      int _x = 0;
      int _y = 0;
      PointF _pt;
      // Stays unassigned until the printer query runs. Every later use follows that assignment.
      string _physicalOffset;
      
      // Default Constant Parameters.
      string _type                = "Image";
      // These values are the same on every page, so only size, location and URL vary from image to
      // image.
      string _rotate              = "CCW0";
      string _zorder              = "0";
      string _chgt                = "0";
      string _cwid                = "0";
      string _cloc                = "0,0";
      string _cunits              = "CentiInch";
      // Written as lowercase text, so the reader must parse it as an XML boolean.
      string _presratio           = "true";
      
      // Heap and Stack.
  	  string _str = null;

		  // Define error location in case of errors thrown.
		  string _className  = "FaxDocData";
		  // Used only to tag trace messages.
		  string _methodName = "CreatePageLayout()";

		  // Failures, including an image that is missing or unreadable, end in null and zero pages
		  // rather than an exception.
		  try
		  {
  	    // T R A C E
  	    _str = "S T A R T  CreatePageLayout().";
		    FaxDocDataTrace.TraceMsg(_className,
		                             _methodName,
		                             _str);

        // Trace.
        _str = "Check Input.";
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);

        // Check input.
        if(printDoc == null)
        {
          // The single argument is taken as the parameter name, so the message shows up in
          // ParamName, not in Message.
          throw new ArgumentNullException("PrintDocument object is null.");
        }

        // Trace.
        _str = "Initialize numPages to Zero.";
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        // An out parameter must be assigned before the method returns. It is set here, and again
        // on every error path.
        numPages = 0;

        // Trace.
        _str = "Create StringWriter Object.";
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);

        // Create the StringWriter object.
		    _strwrt = new StringWriter(CultureInfo.InvariantCulture);

		    // Check it.
		    if(_strwrt == null)
		    {
		      // These null checks are never true, because constructors do not return null.
		      throw new NullReferenceException("Null StringWriter Object.");
		    }

        // Trace.
        _str = "Create XmlTextWriter Object.";
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);

		    // Create the XmlTextWriter object.
		    _textwrt = new XmlTextWriter(_strwrt);

		    // Check it.
		    if(_textwrt == null)
		    {
		      // Falls through to the general NullReferenceException handler, which returns null.
		      throw new NullReferenceException("Null XmlTextWriter Object.");
		    }

        // Get Page Width.
        _str = "Get Page Width.";
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        // Portrait dimensions of the paper. The landscape setting is not applied to them.
        _pageWidth = printDoc.DefaultPageSettings.PaperSize.Width;
        _str = string.Format("   ... Page Width = {0} centi-inches.", _pageWidth);
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);

        // Get Page Height.
        _str = "Get Page Height.";
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        // Width and height are each read once and used for every page.
        _pageHeight = printDoc.DefaultPageSettings.PaperSize.Height;
        _str = string.Format("   ... Page Height = {0} centi-inches.", _pageHeight);
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);

        // Get Printable Area.
        _str = "Get Printable Area.";
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        // The return value is discarded. Only the call itself happens here.
        Win32Print.GetPagePrintableArea(printDoc);

        // Get Page Physical Offset.
        _str = "Get Page Physical Offset.";
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        // The physical offset becomes the image location on every page, so each image's top left
        // corner sits at the printer's origin for printing.
        _pt = Win32Print.GetPagePhysicalOffsets(printDoc);
        _x = Convert.ToInt32(_pt.X, CultureInfo.InvariantCulture);
        // Convert.ToInt32 rounds half to even, so 12.5 becomes 12 and 13.5 becomes 14.
        _y = Convert.ToInt32(_pt.Y, CultureInfo.InvariantCulture);
        // The int ToString calls use the current culture, while DrawingObject.LocationAsString
        // parses with the invariant culture.
        _physicalOffset = string.Format("{0},{1}", _x.ToString(), _y.ToString());
        _str = string.Format("   ... Page Physical Offset = ({0}) centi-inches.", _physicalOffset);
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);

        // Trace.
        _str = "Create XML Document String.";
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);

        // Format for legibility.
		    _textwrt.Formatting = Formatting.Indented;

		    // Begin the document.
		    _textwrt.WriteStartDocument();

		    // Write document comments.
		    _textwrt.WriteComment("Print Layout Document");
		    // Every Width, Height and Location below is in hundredths of an inch.
		    _textwrt.WriteComment("All Units are in 1/100s of an Inch.");

		    // Root element.
		    _textwrt.WriteStartElement("PrintLayout");

		    // Version.
		    _textwrt.WriteStartElement("Version");
		    // Version and Originator are written as they stand. This method does not check them
		    // for null.
		    _textwrt.WriteString(Version);
		    _textwrt.WriteEndElement();

		    // Originator.
		    _textwrt.WriteStartElement("Originator");
		    _textwrt.WriteString(Originator);
		    _textwrt.WriteEndElement();

		    // Start Pages.
		    _textwrt.WriteStartElement("Pages");

		    // One page per image.
		    for(int i=0; i<DocImageUrls.Count; i++)
		    {
		      // Load the image.
		      Image _image = Image.FromFile(DocImageUrls[i]);

		      // Get Image Width.
		      _str = "Get Image Width.";
		      FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
		      // Converts pixels to hundredths of an inch using the image's DPI, truncating. For
		      // example, 1728 pixels at 204 DPI gives (int)847.06 = 847.
		      _imageWidth = (int)(_image.Width * 100.0 / _image.HorizontalResolution);
		      _str = string.Format("   ... Image Width = {0} centi-inches.", _imageWidth);
		      FaxDocDataTrace.TraceMsg(_className, _methodName, _str);

		      // Get Image Height.
		      _str = "Get Image Height.";
		      FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
		      // Uses the vertical DPI, which can differ from the horizontal one. For example, 2200
		      // rows at 196 DPI gives (int)1122.4 = 1122.
		      _imageHeight = (int)(_image.Height * 100.0 / _image.VerticalResolution);
		      _str = string.Format("   ... Image Height = {0} centi-inches.", _imageHeight);
		      FaxDocDataTrace.TraceMsg(_className, _methodName, _str);

		      // Release the image.
		      if(_image != null)
		      {
		        // If an exception occurs between the load and this call, the image is not
		        // disposed.
		        _image.Dispose();
		      }

		      // Page.
		      _textwrt.WriteStartElement("Page");

		      _textwrt.WriteStartElement("Width");
		      // Every page repeats the same paper size.
		      _textwrt.WriteString(_pageWidth.ToString());
		      _textwrt.WriteEndElement();

		      _textwrt.WriteStartElement("Height");
		      _textwrt.WriteString(_pageHeight.ToString());
		      _textwrt.WriteEndElement();

		      // DrawingObjects.
		      _textwrt.WriteStartElement("DrawingObjects");

		      // Image.
		      _textwrt.WriteStartElement("Image");

		      // Height is written before Width in the Image element, the reverse of the order used
		      // for the page.
		      _textwrt.WriteStartElement("Height");
		      _textwrt.WriteString(_imageHeight.ToString());
		      _textwrt.WriteEndElement();

		      _textwrt.WriteStartElement("Width");
		      _textwrt.WriteString(_imageWidth.ToString());
		      _textwrt.WriteEndElement();

		      _textwrt.WriteStartElement("Location");
		      // The same offset is used for every image.
		      _textwrt.WriteString(_physicalOffset);
		      _textwrt.WriteEndElement();

		      _textwrt.WriteStartElement("Type");
		      _textwrt.WriteString(_type);
		      _textwrt.WriteEndElement();

		      _textwrt.WriteStartElement("Rotation");
		      _textwrt.WriteString(_rotate);
		      _textwrt.WriteEndElement();

		      _textwrt.WriteStartElement("ZOrder");
		      _textwrt.WriteString(_zorder);
		      _textwrt.WriteEndElement();

		      // Zero crop size and origin together with the CentiInch unit are fixed defaults.
		      _textwrt.WriteStartElement("CropHeight");
		      _textwrt.WriteString(_chgt);
		      _textwrt.WriteEndElement();

		      _textwrt.WriteStartElement("CropWidth");
		      _textwrt.WriteString(_cwid);
		      _textwrt.WriteEndElement();

		      _textwrt.WriteStartElement("CropLocation");
		      _textwrt.WriteString(_cloc);
		      _textwrt.WriteEndElement();

		      _textwrt.WriteStartElement("CropUnits");
		      _textwrt.WriteString(_cunits);
		      _textwrt.WriteEndElement();

		      _textwrt.WriteStartElement("URL");
		      // The URL is written as it was stored, without a check that it resolves.
		      _textwrt.WriteString(DocImageUrls[i]);
		      _textwrt.WriteEndElement();

		      // Lets the consumer keep the image's proportions while fitting it to the page.
		      _textwrt.WriteStartElement("PreserveAspectRatio");
		      _textwrt.WriteString(_presratio);
		      _textwrt.WriteEndElement();

		      // End Image.
		      _textwrt.WriteEndElement();

		      // End DrawingObjects.
		      _textwrt.WriteEndElement();

		      // End Page.
		      _textwrt.WriteEndElement();
		    }

		    // End Pages.
		    _textwrt.WriteEndElement();

		    // End Root Element PrintLayout.
		    _textwrt.WriteEndElement();

        // End document.
        _textwrt.WriteEndDocument();

		    // Trace.
		    _str = "Completed XML Document String Creation.";
		    // All pages are written before the flush, so the string taken afterwards is complete.
		    FaxDocDataTrace.TraceMsg(_className,
		                             _methodName,
		                             _str);

		    // Trace.
		    _str = "Flush the XML Text Buffer.";
		    FaxDocDataTrace.TraceMsg(_className,
		                             _methodName,
		                             _str);

		    // Write the layout XML document into a string.
		    _textwrt.Flush();

		    // Assign page count.
		    numPages = DocImageUrls.Count;

		    // Trace.
        _str = "Read Into Input XML String.";
		    FaxDocDataTrace.TraceMsg(_className,
		                             _methodName,
		                             _str);

        // Assign return value.
        _retVal = _strwrt.ToString();

        // Return it.
        return(_retVal);
	    } // End of TRY.

      catch (NullReferenceException nullRefEx)
      {
        // Trace.
	      _str = string.Format(" *** Null Reference Exception : {0}", nullRefEx.Message);
	      FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        // Each handler returns null and zero pages, so callers see the same result whatever the
        // error type.
        numPages = 0;
        return(null);
      } // End of CATCH.

      catch (ArgumentNullException argNullEx)
      {
        // Trace.
	      _str = string.Format(" *** Argument Null Exception : {0}", argNullEx.Message);
	      FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        numPages = 0;
        return(null);
      } // End of CATCH.

      catch (Exception ex)
      {
        // Trace.
	      _str = string.Format(" *** Exception : {0}", ex.Message);
	      // Also catches failures from the printer queries and from image loading.
	      FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        numPages = 0;
        return(null);
      } // End of CATCH.

      finally
	    {
  	    // T R A C E
  	    _str = "E N D  CreatePageLayout().";
		    // Runs after the return value is chosen, so this trace is the last one for every call.
		    FaxDocDataTrace.TraceMsg(_className,
		                             _methodName,
		                             _str);
	    } // End of FINALLY.
		}

    /// <summary>
    /// Create an instance of FaxDocData Class from an input XML document.
    /// </summary>
    /// <param name="inputXmlDoc">Input XML Document</param>
    /// <returns>FaxDocData class</returns>
    public static FaxDocData LoadFromInputXmlDoc(string inputXmlDoc)
    {
      // Define local variables.
      FaxDocData   fdd = null;
		  // Declared outside the try so the finally block can close them.
		  StringReader strrdr = null;
		  XmlTextReader txtrdr = null;
		  // Keyed by the integer sequence, so URLs come out in numeric order, with 10 after 9 and
		  // not after 1.
		  SortedList _urlSortList = null;
		  IList      _urlList = null;
		  int        _key = 0;
      // Reused for each DocImage element that is read.
      string     _url = null;
      
		  // Heap and Stack.
		  string _str = null;

		  // Define error location in case of errors thrown.
		  string _className  = "FaxDocData";
		  string _methodName = "STATIC ... LoadFromInputXmlDoc()";

		  // All errors, including bad XML, a duplicate sequence or a missing attribute, are traced
		  // and turned into a null return.
		  try
		  {
  	    // T R A C E
  	    _str = "S T A R T  STATIC ... LoadFromInputXmlDoc().";
		    FaxDocDataTrace.TraceMsg(_className,
		                             _methodName,
		                             _str);

        // Trace.
        _str = "Check Input.";
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        
        // Check input.
        if(inputXmlDoc == null)
        {
          // Only null is rejected here. An empty string fails later, while the XML is parsed.
          throw new ArgumentNullException("Null Input XML Document.");
        }

        // Create FaxDocData Object.
        _str = "Construct New FaxDocData Object.";
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
		    // Starts with the default plug-in name "FaxDoc.1", so the check after parsing passes
		    // even when the input has no HpLayoutPlugInName element.
		    fdd = new FaxDocData();

        // Create Sorted Collection for string of URLs.
        _str = "Create Sorted List Container.";
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
		    // The collection is sorted on its integer keys.
		    _urlSortList = new SortedList(); 
		    
		    // Check it.
		    if(_urlSortList == null)
		    {
		      throw new NullReferenceException("Unable to Create SortedList Object.");
		    }

        // Trace.
        _str = "Create StringReader.";
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);

        // Create the StringReader object.
		    strrdr = new StringReader(inputXmlDoc);

		    // Check it.
		    if(strrdr == null)
		    {
		      // This check can never fire. Its message names a MemoryStream, which this method
		      // does not use.
		      throw new NullReferenceException("Unable to Create MemoryStream Object.");
		    }
		    
        // Trace.
        _str = "Create XML Text Reader.";
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        
        // Create the XmlTextReader object with the StringReader object as input.
		    txtrdr = new XmlTextReader(strrdr);

		    // Check it.
		    if(txtrdr == null)
		    {
		      // This check cannot fire either, and it would be caught by the general handler.
		      throw new ArgumentNullException("Unable to create XmlTextReader Object!");
		    }
		    
		    // Do not resolve external resources.
		    txtrdr.XmlResolver = null;

		    // Handle White Space.
		    txtrdr.WhitespaceHandling = WhitespaceHandling.None;
		    
        // Trace.
        _str = "BEGIN ... Parse Input XML Document.";
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        
		    // Skip non-significant nodes.
		    txtrdr.MoveToContent();
		    
		    // Read all nodes.
        while(txtrdr.Read())
        {
          // Node Switch.
          switch (txtrdr.NodeType)
          {
            // If it's an Element.
            case XmlNodeType.Element:
  
              // Look for specific items.

              // Version.
              if(txtrdr.Name == "Version")
              {
                // ReadElementString moves the reader past the end tag. The next if statement then
                // tests the node after it, and the loop's Read skips one more node. Elements
                // written next to each other may therefore be missed.
                fdd.Version       = txtrdr.ReadElementString();
              }
              
              // Originator.
              if(txtrdr.Name == "Originator")
              {
                // Read here but overwritten when CreateInputXml is called.
                fdd.Originator    = txtrdr.ReadElementString();
              }
              
              // PlugIn Name.
              if(txtrdr.Name == "HpLayoutPlugInName")
              {
                // Replaces the default name only when the element is present.
                fdd.PlugInName    = txtrdr.ReadElementString();
              }
              
              // Get DocImages.
              if(txtrdr.Name == "DocImage")
              {
                // Get ordered sequence ID.
                txtrdr.MoveToAttribute("sequence");
                // A missing sequence attribute leaves the reader on the element itself, and
                // conversion then fails. A value that is not a number throws FormatException.
                _key = Convert.ToInt32(txtrdr.Value, CultureInfo.InvariantCulture);
                
                // Get url.
                txtrdr.MoveToAttribute("url");
                // A missing url attribute leaves the value from the previous position.
                _url = txtrdr.Value;
                
                // Add URLs to SortedList.
                _urlSortList.Add(_key, _url);
              }
              // Only Element nodes are examined.
              break;

            // Default Element, extract nothing.
            default:
              // Text, comments and end tags are ignored.
              break;
          } // End of NODE switch.
        } // End of READ.
        
        // Trace.
        _str = "END ... Parse Input XML Document.";
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        
        // Trace.
        _str = "Check Parsed Values.";
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        
        // Check output.
        if(fdd.PlugInName == null)
        {
          // This can only happen if an element sets the name to null. An empty element gives an
          // empty string, which the next check catches.
          throw new ArgumentNullException("PlugInName is Null.");
        }
        // An empty HpLayoutPlugInName element sets the name to an empty string, which fails here.
        if(fdd.PlugInName.Length < 1)
        {
          throw new ArgumentException("PlugInName is Invalid.");
        }
        // A document must list at least one DocImage.
        if(_urlSortList.Count < 1)
        {
          // The exception is caught below and the method returns null.
          throw new ArgumentException("Zero DocImages.");
        }
        
        // Trace.
        _str = "Added Sorted URLs to String Collection.";
        FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        
        // Add URLs to StringCollection.
        _urlList = _urlSortList.GetValueList();
        // Values come out in ascending key order, so gaps in the sequence numbers are closed up.
        // Sequences 0, 2 and 5 become positions 0, 1 and 2.
        for(int i=0; i<_urlSortList.Count; i++)
        {
          // DocImageUrls is still the collection the constructor created, so the URLs are appended
          // to it.
          fdd.DocImageUrls.Add( (string)_urlList[i] );
        }
        
        // Trace.
        _str = "Return FaxDocData Object.";
        FaxDocDataTrace.TraceMsg(_className,
                                 _methodName,
                                 _str);
	      // The finally block closes the readers before the caller receives the object.
	      return(fdd);
	    } // End of TRY.
	    
      catch (NullReferenceException nullRefEx)
      {
        // Trace.
	      _str = string.Format(" *** Null Reference Exception : {0}", nullRefEx.Message);
	      FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        return(null);
      } // End of CATCH.
      
      catch (Exception ex)
      {
        // Trace.
	      _str = string.Format(" *** Exception : {0}", ex.Message);
	      FaxDocDataTrace.TraceMsg(_className, _methodName, _str);
        return(null);
      } // End of CATCH.
      
      finally
	    {
        // Trace.
        _str = "Close XML Text Reader and String Reader.";
        FaxDocDataTrace.TraceMsg(_className,
                                 _methodName,
                                 _str);
		    // The readers stay null if construction failed before they were created, so they are
		    // checked first.
		    if(txtrdr != null)
		    {
		      // Closing the XmlTextReader also closes the StringReader beneath it. The second
		      // Close is harmless.
		      txtrdr.Close();
		    }
		    if(strrdr != null)
		    {
		      strrdr.Close();
		    }

  	    // T R A C E
  	    _str = "E N D  STATIC ... LoadFromInputXmlDoc().";
		    // Written on every exit path.
		    FaxDocDataTrace.TraceMsg(_className,
		                             _methodName,
		                             _str);
	    } // End of FINALLY.
    }
  } // End of FaxDocData Class.
} // End of IXVEVO.CUE.Printing.Subsystem Namespace.
