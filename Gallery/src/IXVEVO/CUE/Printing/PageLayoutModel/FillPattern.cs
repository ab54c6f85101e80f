/// <summary>
///  Class defining/managing a fill pattern for drawing objects
/// </summary>
/// <remarks>
///  Description : This class contains an interface to the fill pattern
///  for drawing objects. 
///  
/// </remarks>

using System;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;

namespace IXVEVO.CUE.Printing.PageLayoutModel
{
	
	/// <summary>
	/// A fill uses either a color or an image file name. Consumers pick one by calling IsColor(),
	/// so keep the flag in step with whichever member is set.
	/// </summary>
	[XmlRoot(Namespace="", IsNullable=false)]
	public class FillPattern
	{
		#region Display method
		#region FillPattern ToString()
		/// <summary>
		/// A display method.  Allows a developer to verify the 
		/// status of the object at runtime.
		/// </summary>
		/// <returns>String displaying relevant class information.</returns>
		public override String ToString()
		{
			string strOutput;
			strOutput  = "FillPattern-----";
			strOutput += "\nColor:" + PrintLayout.GetColorString(_Color);
			strOutput += "\nImage:" + _Image;
			return strOutput;
		}
		#endregion
		#endregion

		#region Construct / Destruct

		#region FillPattern Constructor #1
		/// <summary>
		/// Overload constructor.
		/// Allows a developer to build a fill pattern and populate the color
		/// member at the same time.
		/// </summary>
		/// <param name="fillColor">
		/// The fill color.
		/// </param>
		public FillPattern(System.Drawing.Color fillColor)
		{
			_FillWithColor = true;
			_Color  = fillColor;
			_Image = null;
		}
		#endregion

		#region FillPattern Constructor #2
		/// <summary>
		/// Overload constructor.
		/// Allows a developer to build a fill pattern and populate the image
		/// member at the same time.
		/// </summary>
		/// <param name="fillImage">
		/// The fill image.
		/// </param>
		public FillPattern(string fillImage)
		{
			_FillWithColor = false;
			_Image  = fillImage;
			// The color is made transparent so that a caller who ignores IsColor() and paints the
			// color anyway draws nothing over the image.
			_Color = Color.Transparent;
		}
		#endregion

		#region FillPattern Default Constructor
		/// <summary>
		/// Constructor adopted to support the XML serializer.
		/// Initializes to transparent.
		/// </summary>
		public FillPattern()
		{
			// By default the fill is a color fill, and that color is transparent.
			_FillWithColor = true;
			_Color = Color.Transparent;
			_Image = null;
		}
		#endregion

		#endregion

		#region Attributes

		#region Fill Color attribute (string translation)
		[XmlElement(ElementName="Color")]
		public string FillColorAsString
		{
			get
			{
				return PrintLayout.GetColorString(_Color);
			}
			set
			{
				_Color = PrintLayout.GetColorFromHex(value);
			}
		}
		#endregion

		#region Fill With Color attribute (set/retrieve boolean)
		/// <summary>
		/// There is no XmlElement attribute, so this is serialized under the element name
		/// "ColorBool". The invariant culture keeps the text as "True" or "False" on every locale.
		/// </summary>
		public string ColorBool
		{
			get
			{
				return  Convert.ToString(_FillWithColor, System.Globalization.CultureInfo.InvariantCulture);
			}
			set
			{
				// Any text other than a boolean string makes Convert.ToBoolean throw, and the XML
				// load then fails. A missing element leaves the constructor default in place.
				_FillWithColor = Convert.ToBoolean(value, System.Globalization.CultureInfo.InvariantCulture);
			}
		}
		#endregion

		#region Fill Image Attribute 
		[XmlElement(ElementName="Image")]
		public string FillImage
		{
			get
			{
				return _Image;
			}

			set
			{
				_Image = value;
			}
		}
		#endregion

		#region Fill Color Attribute (accessor)
		[XmlIgnore]
		public System.Drawing.Color FillColor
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
		#endregion

		#endregion//Attributes

		#region Methods
		/// <summary>
		/// Allows a user to determine which member to use.  
		/// </summary>
		/// <returns>
		/// True if member is suppose to use Color.
		/// </returns>
		public bool IsColor()
		{
			return _FillWithColor;
		}
		#endregion//Methods

		#region Data members
		// members
		bool								_FillWithColor;
		private System.Drawing.Color		_Color;
		private string						_Image;
		#endregion
	}//FillPattern
}
