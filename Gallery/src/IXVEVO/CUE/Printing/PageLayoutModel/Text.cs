/// <summary>
///  Class defining/managing a text drawing object
/// </summary>
/// <remarks>
///  Description : This class contains an interface to the text
///  object. 
///  
/// </remarks>

using System;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;

namespace IXVEVO.CUE.Printing.PageLayoutModel
{
	
	/// <summary>
	/// Text objects are often created with a zero size, and the bounds are worked out later from
	/// the font and string.
	/// </summary>
	[XmlRoot(Namespace="", IsNullable=false)]
	public class Text : DrawingObject , ICloneable
	{
		#region Display method
		#region Text ToString()
		/// <summary>
		/// A display method.  Allows a developer to verify the 
		/// status of the object at runtime.
		/// </summary>
		/// <returns>String displaying relevant class information.</returns>
		public override String ToString()
		{
			string strOutput;
			strOutput = base.ToString();
			strOutput += "\nText-----";
			strOutput += "\nTextString:" + _TextString;
			strOutput += "\nAlignment:" + _HorizStringAlignment.ToString();
			strOutput += "\n" + _FontInfo.ToString();

			return strOutput;
		}
		#endregion
		#endregion

		#region Construct / Destruct

		#region Text Constructor #1
		// Overload constructor.
		// This allows a TextObj to be created without a sizeAndLocation rect
		// This usually means that the sizeandlocation will be calculated later
		// and for now just set height and width to 0
		public Text(string text, FontInfo font, Point location, int zorder, Rotation rotation,
                    TextSubType subType)
		{
			_TextString		 = text;
			_FontInfo          = font;
			_BackColor		 = Color.Transparent;
			_HorizStringAlignment	 = System.Drawing.StringAlignment.Near;
			_SubType			= subType;
			// Width and height are 0, so only the location counts until the bounds are measured.
			SizeAndLocation = new System.Drawing.Rectangle(location, new Size(0, 0));
			Rotation = rotation;
			ZOrder = zorder;
		}

		public Text(string text, FontInfo font, Point location, int zorder, Rotation rotation)
		{
			_TextString		 = text;
			_FontInfo          = font;
			_BackColor		 = Color.Transparent;
			_HorizStringAlignment	 = System.Drawing.StringAlignment.Near;
			SizeAndLocation = new System.Drawing.Rectangle(location, new Size(0, 0));
			Rotation = rotation;
			ZOrder = zorder;
		}
		#endregion

		#region Text Constructor #2
		/// <summary>
		/// Overload constructor.
		/// This allows a developer to build a text object with all default
		/// values.  These will be interpreted later unless override.
		/// </summary>
		/// <param name="text">
		/// A string of text that will be the on the text object.
		/// </param>
		/// <param name="font">
		/// A FontInfo member defining all of the font setting for this text object.
		/// </param>
		/// <param name="boundingRect">
		/// A rectangle defining the size of the bounding box encapsulating
		/// the text object.
		/// </param>
		/// <param name="backColor">
		/// The color of the bounding box colr.
		/// </param>
		/// <param name="horizontalAlign">
		/// The horizontal alignment of the text.
		/// </param>
		/// <param name="zorder">
		/// The object's depth in the drawing space.
		/// </param>
		public Text(string text, FontInfo font, System.Drawing.Rectangle boundingRect, Color backColor, StringAlignment horizontalAlign, int zorder, Rotation rotation)
		{
			_TextString		 = text;
			_FontInfo          = font;
			_BackColor		 = backColor;
			_HorizStringAlignment	 = horizontalAlign;
			SizeAndLocation = boundingRect;
			Rotation = rotation;
			ZOrder = zorder;
		}
		#endregion

		#region Text default constructor
		/// <summary>
		/// Constructor adopted to support the XML serializer.
		/// This constructor is also used for this class in other
		/// processing situations.
		/// </summary>
		public Text()
		{
			_TextString = "";
			// A new FontInfo has a null font family. Set one before calling ToString or
			// serializing, because both of those read the family's Name.
			_FontInfo = new FontInfo();		
			_BackColor = Color.Transparent;
			_HorizStringAlignment = System.Drawing.StringAlignment.Near;
			_SubType = TextSubType.TextObj;
			ObjectWidth = 0;
			ObjectHeight = 0;
			Location = new Point(0, 0);
			ZOrder = 0;
			Rotation = Rotation.CCW0;
		}
		#endregion

		#endregion

		#region Attributes

		#region Bounding Box Color attribute (string translation)
		/// <summary>
		/// The bounding box color is stored as a string; BoundingBoxColor is XmlIgnore so the color
		/// is written only once.
		/// </summary>
		[XmlElement(ElementName="BoundBoxColor")]
		public string TextBackColorAsString
		{
			get
			{
				return PrintLayout.GetColorString(_BackColor);
			}

			set
			{
				_BackColor = PrintLayout.GetColorFromHex(value);
			}
		}
		#endregion

		#region Bounding Box Color Attribute (accessor)
		[XmlIgnore]
		public System.Drawing.Color BoundingBoxColor
		{
			get
			{
				return _BackColor;
			}
			set
			{
				_BackColor = value;
			}
		}
		#endregion 

		#region Type attribute.  (READ ONLY)
		/// <summary>
		/// The setter only exists so XmlSerializer will handle this property. A Type value read
		/// from XML is ignored.
		/// </summary>
		[XmlElement(ElementName="Type")]
		public override DrawingObjectDataType  ObjectType
		{
			get
			{
				return DrawingObjectDataType.Text;			
			}

			set
			{
				// Do Nothing
			}
		}
		#endregion

		#region Subtype attribute.
		[XmlElement(ElementName="SubType")]
		public TextSubType SubType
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
		#endregion

		#region String Attribute
		[XmlElement(ElementName="String")]
		public string TextString
		{
			get
			{
				return _TextString;
			}

			set
			{
				_TextString = value;
			}
		}
		#endregion

		#region Font Attribute
		[XmlElement(ElementName="FontInfo")]
		public FontInfo FontInformation
		{
			get
			{
				return _FontInfo;
			}

			set
			{
				_FontInfo = value;
			}
		}
		#endregion

		#region Horizontal Alignment Attribute
		[XmlElement(ElementName="HorizAlign")]
		public System.Drawing.StringAlignment HorizontalAlignment
		{
			get
			{
				return _HorizStringAlignment;
			}

			set
			{
				_HorizStringAlignment = value;
			}
		}
		#endregion
		#endregion//Attributes
		#region Methods - ICloneable
		/// <summary>
		/// This is a shallow copy. The clone shares the same FontInfo instance, so changing the
		/// font on one text object changes it on the other. Strings and colors are effectively
		/// independent.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}
		#endregion

		#region Data members
		// members
		string									_TextString = "";
		FontInfo								_FontInfo;
		System.Drawing.Color					_BackColor = Color.Transparent;
		System.Drawing.StringAlignment			_HorizStringAlignment = System.Drawing.StringAlignment.Near; 		
		TextSubType								_SubType = TextSubType.TextObj;
		#endregion
	}//Text
}
