/// <summary>
///  Class defining/managing a rectangle drawing object
/// </summary>
/// <remarks>
///  Description : This class contains an interface to the rectangle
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
	/// Serialized by XmlSerializer; the public read/write properties below define the XML element
	/// names, so renaming an ElementName breaks files that were already saved.
	/// </summary>
	[XmlRoot(Namespace="", IsNullable=false)]
	public class Rectangle : DrawingObject
	{
		#region Display method
		#region Rectangle ToString()
		/// <summary>
		/// A display method.  Allows a developer to verify the 
		/// status of the object at runtime.
		/// </summary>
		/// <returns>String displaying relevant class information.</returns>
		public override String ToString()
		{
			string strOutput;
			strOutput = base.ToString();
			strOutput += "\nRectangle-----";
			// The color is written in the same string form the Color element uses, so this output
			// matches the XML.
			strOutput += "\nColor:" + PrintLayout.GetColorString(_Color);
			strOutput += "\nThickness:" + _LineThickness;
			strOutput += "\nStyle:" + _Style.ToString();
			strOutput += "\n";
			// Throws if Fill has been set to null, because the fill is expected to always be
			// present.
			strOutput += _Fill.ToString();

			return strOutput;
		}
		#endregion
		#endregion

		#region Construct / Destruct
		
		#region Rectangle Constructor #1
		/// <summary>
		/// Overload constructor.
		/// This allows a developer to build a rectangle shape without specifying
		/// the rectangle's style, in most cases the default style is what the client is 
		/// after.
		/// </summary>
		/// <param name="sizeAndLocation">
		/// A rectangle defining the rectangle shape's size and location.
		/// </param>
		/// <param name="color">
		/// The rectangle shape's line color.
		/// </param>
		/// <param name="lineThickness">
		/// The rectangle shape's line thickness.
		/// </param>
		/// <param name="fp">
		/// The rectangle shape's fill pattern.
		/// </param>
		/// <param name="zorder">
		/// The rectangle's depth, where this rectangle lies in relation to other objects
		/// in the drawing plane.
		/// </param>
		public Rectangle(System.Drawing.Rectangle sizeAndLocation, System.Drawing.Color color, int lineThickness, FillPattern fp, int zorder, Rotation rotation)
		{
			// Initialize members
			_Color  = color;
			_Fill = fp;
			_LineThickness  = lineThickness;
			// This overload always uses a single line; the other constructor takes the style as a
			// parameter.
			_Style = LineStyle.SingleLine;
			SizeAndLocation = sizeAndLocation;
			Rotation = rotation;
			ZOrder = zorder;
		}
		#endregion

		#region Rectangle Constructor #2
		/// <summary>
		/// Overload constructor.
		/// 
		/// Same as the first overloaded constructor, but this version 
		/// accepts user specified style.
		/// </summary>
		/// <param name="sizeAndLocation">
		/// A rectangle defining the rectangle shape's size and location.
		/// </param>
		/// <param name="color">
		/// The rectangle shape's line color.
		/// </param>
		/// <param name="lineThickness">
		/// The rectangle shape's line thickness.
		/// </param>
		/// <param name="fp">
		/// The rectangle shape's fill pattern.
		/// </param>
		/// <param name="style">
		/// The rectangle's line style.  See LineStyle enum.
		/// </param>
		/// <param name="zorder">
		/// The rectangle's depth, where this rectangle lies in relation to other objects
		/// in the drawing plane.
		/// </param>
		public Rectangle(System.Drawing.Rectangle sizeAndLocation, System.Drawing.Color color, int lineThickness, FillPattern fp, LineStyle style, int zorder, Rotation rotation)
		{
			// Initialize members
			_Color  = color;
			_Fill = fp;
			_LineThickness  = lineThickness;
			_Style = style;
			SizeAndLocation = sizeAndLocation;
			Rotation = rotation;
			ZOrder = zorder;
		}
		#endregion

		#region Rectangle Default Constructor
		/// <summary>
		/// Constructor adopted to support the XML serializer.
		/// This class is initialized to be a transparent black outline.
		/// </summary>
		public Rectangle()
		{
			_Color = Color.Black;
			// A new FillPattern starts as a transparent color fill, so an unfilled rectangle still
			// has a non-null Fill.
			_Fill = new FillPattern();
			// Zero thickness together with a transparent fill gives an invisible shape until the
			// file supplies values.
			_LineThickness = 0;
			_Style = LineStyle.SingleLine;
			ObjectWidth = 0;
			ObjectHeight = 0;
			Location = new Point(0, 0);
			ZOrder = 0;
			Rotation = Rotation.CCW0;
		}
		#endregion

		#endregion

		#region Attributes
		#region Color attribute (string translation)
		/// <summary>
		/// XML stores the color through this string form; RectColor is marked XmlIgnore so the
		/// color is not written twice.
		/// </summary>
		[XmlElement(ElementName="Color")]
		public string RectColorAsString
		{
			get
			{
				return PrintLayout.GetColorString(_Color);
			}

			set
			{
				// The stored string must be in the form PrintLayout.GetColorFromHex accepts;
				// reading the file fails otherwise.
				_Color = PrintLayout.GetColorFromHex(value);
			}
		}
		#endregion

		#region Type attribute.  (READ ONLY)
		/// <summary>
		/// XmlSerializer writes only properties with both get and set, so this property has a
		/// setter that does nothing. On load, the Type element is read and then discarded, and the
		/// value always comes from the class itself.
		/// </summary>
		[XmlElement(ElementName="Type")]
		public override DrawingObjectDataType  ObjectType
		{
			get
			{
				return DrawingObjectDataType.Rectangle;				
			}

			set
			{
				// Do Nothing
			}
		}
		#endregion

		#region Thickness attribute
		[XmlElement(ElementName="Thickness")]
		public int Thickness
		{
			get
			{
				return _LineThickness;
			}

			set
			{
				_LineThickness = value;
			}
		}
		#endregion

		#region Color attribute (accessor)
		[XmlIgnore]
		public System.Drawing.Color RectColor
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

		#region Fill attribute
		[XmlElement(ElementName="Fill")]
		public FillPattern Fill
		{
			get
			{
				return _Fill;
			}

			set
			{
				_Fill = value;
			}
		}
		#endregion

		#region LineStyle attribute
		[XmlElement(ElementName="EdgeStyle")]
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
		#endregion
		#endregion//Attributes
		
		#region Data members
		// members
		private FillPattern			_Fill;
		private System.Drawing.Color		_Color;
		private int					_LineThickness;	
		private LineStyle			_Style;
		#endregion
	}//rectangle
}
