/*
 * Defines the page layout model that is saved to and loaded from XML. A PrintLayout holds a
 * PageCollection of Page objects, and each Page and each Image holds its own
 * DrawingObjectCollection of lines, images, text and rectangles. PrintLayout.Serialize and
 * DeSerialize convert the whole tree to and from an XML string through one shared
 * PrintLayoutSerializer. Several properties exist only as XML views of other state: the crop
 * width, height and location read and write parts of one crop rectangle, and a line's Color is
 * written as a "#aarrggbb" string through GetColorString and GetColorFromHex. The ObjectType
 * overrides return a fixed kind and ignore writes, so the Type element read from XML never changes
 * it.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;
using System.Collections;
using System.Globalization;

using IXVEVO.CUE.Utilities.Diagnostics;

namespace IXVEVO.CUE.Printing.PageLayoutModel
{


	[XmlRootAttribute(Namespace="", IsNullable=false)]
	public partial class Image : DrawingObject
	{
		private string			_ImageURL;
		private bool			_PreserveAspectRatio;
		/// <summary>
		/// Fully qualified because a Rectangle type declared in this namespace would otherwise take
		/// precedence over System.Drawing.Rectangle; CropHeight, CropWidth, CropLocationAsString
		/// and CropRect all share this one value.
		/// </summary>
		private System.Drawing.Rectangle	_CropRectangle;
		private CropUnit		_CropUnit;
		/// <summary>
		/// Unlike the crop field this is unqualified, so a Rectangle declared in this namespace
		/// wins over the System.Drawing one imported by the using directive.
		/// </summary>
		private Rectangle		_BorderRect;
		private bool			_UsingThumbnailGenerator;
		private ImageSubType	_SubType;
        private bool _UsingBestFit = false;
		private bool			_DrawImageActualSize;

		/// <summary>
		/// Builds a multi-line debug dump on top of the base description; the sub-type, best-fit
		/// and actual-size flags are not included.
		/// </summary>
		public override string ToString()
		{
			return  base.ToString() +
				"\nImage-----" +
				"\nImageURL:" + _ImageURL +
				"\nCropRect:(" + _CropRectangle.X + "," + _CropRectangle.Y + "," + _CropRectangle.Width + "," + _CropRectangle.Height + ")" +
				"\nCropUnit:" + _CropUnit.ToString() +
				"\nPreserveAspectRatio:" + _PreserveAspectRatio.ToString() +
				"\nUsingThumbGen:" + _UsingThumbnailGenerator.ToString() +
				"\nBorderRect:" + _BorderRect ;
		}


        [System.Xml.Serialization.XmlElementAttribute(ElementName = "CropHeight")]
        public int CropHeight
		{
			// Because _CropRectangle is a field and not a property, assigning its members here
			// changes the stored struct in place rather than a copy.
			get{return _CropRectangle.Height;}
			set{_CropRectangle.Height = value;}
		}

		[System.Xml.Serialization.XmlElementAttribute(ElementName = "CropWidth")]
		public int CropWidth
		{
			get{return _CropRectangle.Width;}
			set{_CropRectangle.Width = value;}
		}

		[System.Xml.Serialization.XmlElementAttribute(ElementName = "CropLocation")]
		public string CropLocationAsString
		{
			get
			{
				return _CropRectangle.X + ","  + _CropRectangle.Y;
			}
			set
			{
				// The split is limited to two parts, so "1,2,3" leaves "2,3" in split[1] and
				// int.Parse throws; a string with no comma gives one part and indexing split[1]
				// throws.
				string[] split = value.Split( new Char [] {','} , 2);
				// Invariant culture keeps the parse independent of the machine's number format.
				_CropRectangle.X = int.Parse(split[0], CultureInfo.InvariantCulture);
				_CropRectangle.Y = int.Parse(split[1], CultureInfo.InvariantCulture);
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(ElementName = "Type")]
		public override DrawingObjectDataType ObjectType
		{
			get
			{
				return DrawingObjectDataType.Image;
			}
			// Empty on purpose so that deserializing a Type element does not fail or overwrite the
			// fixed Image kind.
			set
			{
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(ElementName = "SubType")]
		public ImageSubType SubType
		{
			get
			{
				return _SubType;
			}
			set
			{
				_SubType = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.Drawing.Rectangle CropRect
		{
			get
			{
				return _CropRectangle;
			}
			set
			{
				_CropRectangle = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(ElementName = "URL")]
		public string ImageURL
		{
			get
			{
				return _ImageURL;
			}
			set
			{
				_ImageURL = value;
			}
		}


		[System.Xml.Serialization.XmlElementAttribute(ElementName = "CropUnits")]
		public CropUnit CropUnits
		{
			get
			{
				return _CropUnit;
			}
			set
			{
				_CropUnit = value;
			}
		}


		[System.Xml.Serialization.XmlElementAttribute(ElementName="PreserveAspectRatio")]
		public bool PreserveAspectRatio
		{
			get
			{
				return _PreserveAspectRatio;
			}
			set
			{
				_PreserveAspectRatio = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(ElementName="UsingBestFit")]
		public bool UsingBestFit
		{
			get
			{
				return _UsingBestFit;
			}
			set
			{
				_UsingBestFit = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(ElementName="DrawImageActualSize")]
		public bool DrawImageActualSize
		{
			get
			{
				return _DrawImageActualSize;
			}
			set
			{
				_DrawImageActualSize = value;
			}
		}


		[System.Xml.Serialization.XmlElementAttribute(ElementName="UseThumbGenerator")]
		public bool UseThumbnailGenerator
		{
			get
			{
				return _UsingThumbnailGenerator;
			}
			set
			{
				_UsingThumbnailGenerator = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(ElementName="BorderRect")]
		public Rectangle BorderRect
		{
			get
			{
				return _BorderRect;
			}
			set
			{
				_BorderRect = value;
			}
		}


		#region DrawingObjectCollection

		/// <summary>
		/// Adds to this image's own child collection, separate from any page collection the image
		/// itself belongs to.
		/// </summary>
		public void AddDrawingObject(DrawingObject drawobj)
		{
			_DrawingObjectCollection.Add(drawobj);
		}

		DrawingObjectCollection _DrawingObjectCollection = new DrawingObjectCollection();

		/// <summary>
		/// Each XmlArrayItem entry tells the serializer which element name maps to which drawing
		/// type, so a child can be read back as its concrete type.
		/// </summary>
		[XmlArrayItemAttribute(typeof(Line))]
		[XmlArrayItemAttribute(typeof(DrawingObject))]
		[XmlArrayItemAttribute(typeof(Rectangle))]
		[XmlArrayItemAttribute(typeof(Text))]
		[XmlArrayItemAttribute(typeof(Image))]
		public DrawingObjectCollection DrawingObjects
		{
			get
			{
				return _DrawingObjectCollection;
			}
		}
		#endregion
	}


	[XmlRootAttribute(Namespace="", IsNullable=false)]
	public class Line : DrawingObject
	{
		private int			_Length;
		private LineStyle	_Style;
		private System.Drawing.Color	_Color;
		private	int			_Thickness;

		public override string ToString()
		{
			return  base.ToString() +
				"\nLine-----" +
				"\nLength:" + _Length +
				"\nStyle:" + _Style.ToString() +
				"\nColor:" + PrintLayout.GetColorString(_Color) +
				"\nThickness:" + _Thickness;
		}


		/// <summary>
		/// Style, color and thickness are assigned before the length check, so a negative length
		/// throws after those fields are already set on the half-built object.
		/// </summary>
		public Line(int length, int thickness, LineStyle style, Color clr, Point location, int zorder, Rotation rotation)
		{
			this._Style     = style;
			this._Color     = clr;
			this._Thickness = thickness;

			if(length < 0)
			{
				throw new System.ArgumentException("Line length must be greater than or equal to zero");
			}

			this._Length = length;
			// The line's bounding box is its length wide and its thickness high; for example a
			// length of 100 and a thickness of 2 give a width of 100 and a height of 2.
			this.ObjectWidth = length;
			this.ObjectHeight = thickness;
			this.Location = location;
			this.ZOrder = zorder;
			this.Rotation = rotation;

		}

		/// <summary>
		/// Parameterless constructor needed by XmlSerializer; it yields a zero-size black single
		/// line at the origin with no rotation.
		/// </summary>
		public Line()
		{
			this.ObjectWidth = 0;
			this.ObjectHeight = 0;
			this.Location = new Point(0,0);
			this.ZOrder = 0;
			this.Rotation = Rotation.CCW0;

			this._Length = 0;
			this._Style = LineStyle.SingleLine;
			this._Color = Color.Black;
			this._Thickness = 0 ;
		}


		[System.Xml.Serialization.XmlElementAttribute(ElementName = "Color")]
		public string LineColorAsString
		{
			get
			{
				return (PrintLayout.GetColorString(_Color));
			}
			set
			{
				_Color = PrintLayout.GetColorFromHex(value);
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(ElementName = "Type")]
		public override DrawingObjectDataType ObjectType
		{
			get
			{
				return DrawingObjectDataType.Line;
			}
			set
			{
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.Drawing.Color LineColor
		{
			get
			{
				return _Color;
			}
			set
			{
				_Color = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(ElementName="Thickness")]
		public int Thickness
		{
			get
			{
				return _Thickness;
			}
			set
			{
				// Accepts zero and up; any negative value throws instead of being clamped.
				if(value > -1)
				{
					_Thickness = value;
				}
				else
				{
					throw new System.ArgumentException("Line.Thickness - line thickness cannot be less than zero");
				}
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(ElementName="Style")]
		public LineStyle Style
		{
			get
			{
				return _Style;
			}
			set
			{
				_Style = value;
			}
		}
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Length")]
		public int Length
		{
			get
			{
				return _Length;
			}
			set
			{
				// Same non-negative rule as the constructor, so a line is zero length or longer.
				if(value > -1)
				{
					_Length = value;
				}
				else
				{
					throw new System.ArgumentException("Line.Length - length of line cannot be less than 0");
				}
			}
		}
	}

	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public class Page
	{
		private string _PageID;
		private double _MediaSizeWidth;
		private double _MediaSizeHeight;
		/// <summary>
		/// Pages default to Document orientation unless the XML or a caller sets another.
		/// </summary>
		private PageOrientation _Orientation = PageOrientation.Document;

		[System.Xml.Serialization.XmlElementAttribute(ElementName="PageID")]
		public string PageID
		{
			get
			{
				return _PageID;
			}
			set
			{
				_PageID = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(ElementName="Width")]
		public double MediaSizeWidth
		{
			get
			{
				return _MediaSizeWidth;
			}
			set
			{
				_MediaSizeWidth = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(ElementName="Height")]
		public double MediaSizeHeight
		{
			get
			{
				return _MediaSizeHeight;
			}
			set
			{
				_MediaSizeHeight = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Orientation")]
		public PageOrientation Orientation
		{
			get
			{
				return _Orientation;
			}
			set
			{
				_Orientation = value;
			}
		}

		#region DrawingObjectCollection
		DrawingObjectCollection _DrawingObjectCollection = new DrawingObjectCollection();


		/// <summary>
		/// Media size starts at 0.0 by 0.0 until set.
		/// </summary>
		public Page()
		{
			_MediaSizeWidth = 0.0;
			_MediaSizeHeight = 0.0;
		}

		public void AddDrawingObject(DrawingObject drawobj)
		{
			_DrawingObjectCollection.Add(drawobj);
		}

		/// <summary>
		/// Listed types map XML element names back to concrete drawing objects when a page is
		/// loaded.
		/// </summary>
		[XmlArrayItemAttribute(typeof(Text))]
		[XmlArrayItemAttribute(typeof(Line))]
		[XmlArrayItemAttribute(typeof(Image))]
		[XmlArrayItemAttribute(typeof(Rectangle))]
		[XmlArrayItemAttribute(typeof(DrawingObject))]
		public DrawingObjectCollection DrawingObjects
		{
			get
			{
				return _DrawingObjectCollection;
			}
		}
		#endregion
	}

	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public class PageCollection : System.Collections.CollectionBase
	{
		public void Add(Page item)
		{
			this.List.Add(item);
		}

		/// <summary>
		/// Checks the range itself so a bad index throws ArgumentException naming "index"; on an
		/// empty collection every index fails.
		/// </summary>
		public void Remove(int index)
		{
			if (index > Count - 1 || index < 0)
			{
				throw new System.ArgumentException("Argument out of range", "index");
			}
			else
			{
				this.List.RemoveAt(index);
			}
		}

		/// <summary>
		/// The getter casts the stored item back to Page; the setter writes to the underlying list
		/// with no range check of its own.
		/// </summary>
		public Page this[int index]  
		{
			get
			{
				return((Page) this.List[index]);
			}
			set
			{
				this.List[index] = value;
			}
		}
	}

	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public class PrintLayout
	{
		private string _Version;
		private string _Originator;
		private string _LayoutPlugInName;

		/// <summary>
		/// One serializer instance is shared by every Serialize and DeSerialize call.
		/// </summary>
		private static System.Xml.Serialization.XmlSerializer _PrintLayoutXMLSerializer = new PrintLayoutSerializer();

		PageCollection _PageCollection = new PageCollection();


		/// <summary>
		/// Version and Originator start as empty strings; the plug-in name stays null until set.
		/// </summary>
		public PrintLayout()
		{
			_Version = "";
			_Originator = "";
		}

		public void AddPage(Page p)
		{
			this._PageCollection.Add(p);
		}



		public static string Serialize(PrintLayout printLayoutObj)
		{
			string s = string.Empty;

			// A StringWriter reports UTF-16, so the XML declaration in the result names that
			// encoding.
			using(System.IO.StringWriter sw = new System.IO.StringWriter(CultureInfo.InvariantCulture))
			{
				_PrintLayoutXMLSerializer.Serialize(sw, printLayoutObj);
				s = sw.ToString();
			}
			
			return s;
		}


		public static PrintLayout DeSerialize(string pageLayoutDoc)
		{
			System.IO.StringReader sr = new System.IO.StringReader(pageLayoutDoc);

			XmlReaderSettings settings = new XmlReaderSettings();
			// DTDs are skipped and, with no resolver, external entities or schemas are not fetched
			// while reading.
			settings.DtdProcessing = DtdProcessing.Ignore;
			settings.XmlResolver = null;

			using (sr)
			using (XmlReader xr = XmlReader.Create(sr, settings))
			{
				return (PrintLayout)_PrintLayoutXMLSerializer.Deserialize(xr);
			}
		}



		public string HpLayoutPlugInName { get{return _LayoutPlugInName;} set{_LayoutPlugInName = value;} }
		public string Version	{	get{return _Version;}	set{_Version = value;}	}
		public string Originator{	get{return _Originator;}set{_Originator = value;}}
		public PageCollection Pages{get{return _PageCollection;}}


		public static Color GetColorFromHex(string strHex)
		{
			int red = 0;
			int green = 0;
			int blue = 0;
			int alpha = 0;

			// Drops the first character, meant to be the "#" written by GetColorString.
			string colorcode = strHex.Remove(0,1);

			// Only an eight-digit code is parsed, as alpha, red, green and blue pairs; "#ff000000"
			// gives alpha 255 and black. Any other length falls through to fully transparent black
			// (all four values 0).
			if (colorcode.Length == 8)
			{
				string ahex = colorcode.Substring(0, 2);
				ahex.Insert(0, "0x");

				alpha = Convert.ToInt32(ahex, 16);

				string rhex = colorcode.Substring(2, 2);
				rhex.Insert(0, "0x");

				red = Convert.ToInt32(rhex, 16);

				string ghex = colorcode.Substring(4, 2);
				ghex.Insert(0, "0x");
				green = Convert.ToInt32(ghex, 16);

				string bhex = colorcode.Substring(6, 2);
				bhex.Insert(0, "0x");

				blue = Convert.ToInt32(bhex, 16);

				return (Color.FromArgb(alpha, red, green, blue));
			}

			return(Color.FromArgb(alpha, red, green, blue));
		}


		public static string GetColorString(Color cl)
		{
			// ToArgb returns a signed int, so an alpha of 0x80 or more gives a negative number
			// that Convert prints as eight hex digits in two's complement, for example Black
			// becomes "ff000000".
			string colorCode = Convert.ToString(cl.ToArgb(), 16);

			// Smaller values print with fewer digits; an alpha of 0 with blue 255 gives "ff",
			// padded to "000000ff", so the string is always eight digits after the "#".
			if (colorCode.Length < 8)
			{
				int count = 8 - colorCode.Length;

				for (int i = 1; i <= count; i++)
				{
					colorCode = colorCode.Insert(0,"0");
				}
			}
			colorCode = colorCode.Insert(0,"#");
			// Lower case keeps the output in one form, so the same color always gives the same
			// text.
			colorCode = colorCode.ToLower(CultureInfo.InvariantCulture);
			return(colorCode);
		}
	}

	internal class Tracing
	{
		private static IXVEVO.CUE.Utilities.Diagnostics.TraceOptionSwitch	_TraceOptionSwitch = null;
		private Tracing()
		{
		}

		/// <summary>
		/// Creates the switch on the first get and returns the same instance afterwards; the setter
		/// ignores any value.
		/// </summary>
		public static IXVEVO.CUE.Utilities.Diagnostics.TraceOptionSwitch Trace 
		{
			get
			{
				if(_TraceOptionSwitch == null) 
				{
					// The first argument is passed as given, followed by the display name and the
					// description.
					_TraceOptionSwitch = new IXVEVO.CUE.Utilities.Diagnostics.TraceOptionSwitch(
						"hpqdmpgl.trcf",
						//Our display name
						"LayoutDrawPrintExecutionTracing",
						//Our description
						"LayoutDrawPrintExecutionTracing" );
					return _TraceOptionSwitch;
				}
				else
				{
					return _TraceOptionSwitch;
				}
			}
			set
			{
			}
		}
	}
	

	public class PrintLayoutSerializer : System.Xml.Serialization.XmlSerializer {
    
		public PrintLayoutSerializer() {
			
		}
        
		/// <summary>
		/// Supplies the concrete reader type that Deserialize below casts to, so the two overrides
		/// must stay paired.
		/// </summary>
		protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
			return new XmlSerializationReader1();
		}
		
		protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
			return new XmlSerializationWriter1();
		}
		
	    /// <summary>
	    /// Returns true for any reader without checking the root element.
	    /// </summary>
	    public override bool CanDeserialize(XmlReader xmlReader) {
	        return true;
	    }

	    /// <summary>
	    /// The cast depends on CreateWriter having supplied an XmlSerializationWriter1.
	    /// </summary>
	    protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
	        ((XmlSerializationWriter1)writer).Write20_PrintLayout(objectToSerialize);
	    }

	    protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
	        return ((XmlSerializationReader1)reader).Read21_PrintLayout();
	    }
	}

}
