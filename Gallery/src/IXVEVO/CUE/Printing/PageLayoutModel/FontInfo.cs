/// <summary>
///  Class defining/managing a font for a text drawing object
/// </summary>
/// <remarks>
///  Description : This class contains an interface to the font
///  for a text object. 
///  
/// </remarks>

using System;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;


namespace IXVEVO.CUE.Printing.PageLayoutModel
{
	
	/// <summary>
	/// Holds the font settings of a text object. In XML the family is stored by name and the color
	/// as a string.
	/// </summary>
	[XmlRoot(Namespace="", IsNullable=false)]
	public class FontInfo
	{
		#region Display method
		#region FontInformation ToString()
		/// <summary>
		/// A display method.  Allows a developer to verify the 
		/// status of the object at runtime.
		/// </summary>
		/// <returns>String displaying relevant class information.</returns>
		public override string ToString()
		{
			string strOutput;
			strOutput  = "FontInfo-----";
			// Throws NullReferenceException when the family is null, which is the state the
			// default constructor leaves it in.
			strOutput += "\nFontFamily:" + _FontFamily.Name;
			strOutput += "\nFontSize:" + _FontSize;
			strOutput += "\nFontStyle:" + _FontStyles.ToString();
			strOutput += "\nFontColor:" + PrintLayout.GetColorString(_TextColor);
			return strOutput;
		}
		#endregion
		#endregion

		#region Construct / Destruct

		#region FontInformation Constructor #1
		/// <summary>
		/// Overload constructor.  Allows a developer to quickly build a font member
		/// by suppling all of the neccessary parameters.
		/// </summary>
		/// <param name="fontFamily">
		/// The font family of the font.
		/// </param>
		/// <param name="fontSize">
		/// The font size of the font.
		/// </param>
		/// <param name="style">
		/// The font style of the font.
		/// </param>
		/// <param name="txtColor">
		/// The font color.
		/// </param>
		public FontInfo(FontFamily fontFamily, int fontSize, FontStyle style, Color txtColor)
		{
			_FontFamily				= fontFamily;	
			_FontSize			= fontSize;	
			_FontStyles		= style;	
			_TextColor			= txtColor;
			
		}
		#endregion

		#region FontInformation Default Constructor
		/// <summary>
		/// Constructor adopted to support the XML serializer.  
		/// </summary>
		public FontInfo()
		{
			_FontFamily			= null;	
			_FontSize			= 0;	
			_FontStyles			= FontStyle.Regular;	
			_TextColor			= Color.Black;
		}
		#endregion

		#endregion

		#region Attributes

		#region Font Color attribute (string translation)
		[XmlElement(ElementName="Color")]
		public string TextColorAsString
		{
			get
			{
				return PrintLayout.GetColorString(_TextColor);
			}

			set
			{
				_TextColor = PrintLayout.GetColorFromHex(value);
			}
		}
		#endregion

		#region FontFamily Attribute (string translation)
		[XmlElement(ElementName="FontFamily")]
		public string FontFamilyName
		{
			get
			{
				// Serializing needs a family to be set; a null family throws here.
				return _FontFamily.Name;
			}

			set
			{
				// This creates a GDI+ FontFamily on load. It throws ArgumentException if no
				// installed font has that name, so the whole document then fails to load.
				_FontFamily = new FontFamily(value);
			}
		}
		#endregion

		#region FontFamily Attribute (accessor)
		[XmlIgnore]
		public System.Drawing.FontFamily FontFamily
		{
			get
			{
				return _FontFamily;
			}

			set
			{
				_FontFamily = value;
			}
		}
		#endregion
		
		#region FontSize attribute
		/// <summary>
		/// The unit of the size is not defined here; it is passed through exactly as stored.
		/// </summary>
		[XmlElement(ElementName="Size")]
		public int FontSize
		{
			get
			{
				return _FontSize;
			}
			set
			{
				_FontSize = value;
			}
		}
		#endregion
		
		#region FontStyle attribute
		/// <summary>
		/// FontStyle is a flags enum. Combined values such as Bold and Italic are serialized as a
		/// space-separated list.
		/// </summary>
		[XmlElement(ElementName="Style")]
		public System.Drawing.FontStyle FontTreatment
		{
			get
			{
				return _FontStyles;
			}

			set
			{
				_FontStyles = value;
			}	
				
		}
		#endregion
		
		#region Font Color Attribute (accessor)
		[XmlIgnore]
		public System.Drawing.Color TextColor
		{
			get
			{
				return _TextColor;
			}
			set
			{
				_TextColor = value;
			}
		}
		#endregion
		#endregion//Attributes
	
		#region Data members
		// members
		private System.Drawing.FontFamily	_FontFamily;
		private int							_FontSize;
		private System.Drawing.FontStyle	_FontStyles;
		private System.Drawing.Color		_TextColor;
		#endregion

		

	}//FontInfo
}
