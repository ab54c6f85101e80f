using System;
using System.Xml.Serialization;
using System.Globalization;
using System.Text;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Collections.Specialized;
using System.Collections;

namespace IXVEVO.CUE.Gallery.Projects
{
    /// <summary>
    /// Holds the layout settings of an item. The settings are stored as one XML attribute of style
    /// text, and the typed properties below are excluded from XML.
    /// </summary>
    public class Style {

		public Style()
		{
			// Minus one marks a length as unset, and UpdateStyle leaves out every length whose
			// Value is -1. Only Value is set here, so the unit of an unset length keeps its
			// default.
			_BorderTopWidth.Value	= -1;
			_BorderRightWidth.Value = -1;
			_BorderLeftWidth.Value  = -1;
			_BorderBottomWidth.Value= -1;
			_Width.Value			= -1;
			_Height.Value			= -1;
			_TopPosition.Value		= -1;
			_LeftPosition.Value		= -1;
			_FontSize.Value			= -1 ;
		}

		/// <summary>
		/// Copies the settings of this style into the given one. Setting style re-parses this text
		/// onto the target partway through, and the later lines then set the same fields again.
		/// FontFaces gets a new collection of its own, which the re-parse then fills.
		/// </summary>
		protected void CloneStyle(Style style)
		{
			// The field is written directly, while the other values go through property setters.
			style._BackColor		= BackColor;	
			
			style.BorderBottomColor = BorderBottomColor;	
			style.BorderBottomStyle = BorderBottomStyle;	
			style.BorderBottomWidth	= BorderBottomWidth	;
			style.BorderLeftColor	= BorderLeftColor;	
			style.BorderLeftStyle	= BorderLeftStyle;	
			style.BorderLeftWidth	= BorderLeftWidth;	
			style.BorderRightColor	= BorderRightColor;		
			style.BorderRightStyle	= BorderRightStyle	;
			style.BorderRightWidth	= BorderRightWidth	;
			style.BorderTopColor	= BorderTopColor;	
			style.BorderTopStyle	= BorderTopStyle	;
			style.BorderTopWidth	= BorderTopWidth	;
			style.BorderBottomColor = BorderBottomColor;	
			style.BorderBottomStyle = BorderBottomStyle	;
			style.BorderBottomWidth	= BorderBottomWidth	;
			style.Color				= Color	;
			
			style.Filter			= Filter ;
			style.Font_Size			= Font_Size	;
			style.Font_Style		= Font_Style ;
			style.FontFaces			= new StringCollection() ;
			style.Height			= Height ;
			style.Left				= Left	 ;
			
			style.PositionType		= PositionType ;		
			style.Scalable			= Scalable ;		
			style.style				= this.style;
			style.TextAlignment		= TextAlignment;
			style.Top				= Top ;	
			style.Width				= Width ;	
			style.Z_index			= Z_index;
		}

		#region STYLE_STRINGS

		/// <summary>
		/// This map is shared by all instances and built on first use. It maps each upper-case key
		/// to its case number in UpdateStyleMembers. A key and its case number must be changed
		/// together.
		/// </summary>
		private static Hashtable			StylesStrings;

		private string						_Style		;
		private bool						_Scalable	= false;
		private StylePosType				_PositionType=StylePosType.none;
		private StyleLengthUnit				_LeftPosition;
		private StyleLengthUnit				_TopPosition;
		private StyleLengthUnit				_Width;
		private StyleLengthUnit				_Height;
		private StyleLengthUnit				_BorderTopWidth;
		private StyleLengthUnit				_BorderRightWidth;
		private StyleLengthUnit				_BorderLeftWidth;
		private StyleLengthUnit				_BorderBottomWidth;
		private StyleLengthUnit				_FontSize;
		private int							_Z_index	=-1;
		private string						_Filter;
		private BorderStyle					_BorderTopStyle		= BorderStyle.None;
		private BorderStyle					_BorderBottomStyle	= BorderStyle.None;
		private BorderStyle					_BorderRightStyle	= BorderStyle.None;
		private BorderStyle					_BorderLeftStyle	= BorderStyle.None;
		private Color						_BorderTopColor		= Color.White;
		private Color						_BorderRightColor	= Color.White;
		private Color						_BorderLeftColor	= Color.White;
		private Color						_BorderBottomColor	= Color.White;
		private Color						_BackColor			= Color.Empty;
		private Color						_Color				= Color.Empty;
		private StringCollection			_FontFaces	= new StringCollection();
		private HorizontalAlign				_TextAlign	= HorizontalAlign.Left;
		private FontStyle					_FontStyle	= FontStyle.Regular;
		
		#endregion

		#region COLOR_RELATED
		/// <summary>
		/// Only a text of exactly seven characters reaches the digit parsing. The first character
		/// is removed whatever it is, and the six left are read in pairs as red, green and blue.
		/// For example, "#1a2b3c" gives (26, 43, 60). Any other length returns black. Characters
		/// that are not hex digits make Convert.ToInt32 throw a FormatException.
		/// </summary>
		public static Color GetColorFromHex( string  strHex )
		{ 
			int r=0,g=0,b=0;
			// strip off the # symbol if it's there
			string colorString = strHex.Remove(0,1);
	
			// only the six-digit format is handled, two digits per color
			if( colorString.Length == 6 )
			{
			   // six-digit format

				string red	=colorString.Substring(0,2);
				red.Insert(0,"0x");
				r = Convert.ToInt32(red, 16);

				string green	=colorString.Substring(2,2);
				green.Insert(0,"0x");
				g = Convert.ToInt32(green, 16);

				string blue		=colorString.Substring(4,2);
				blue.Insert(0,"0x");
				b = Convert.ToInt32(blue, 16);
			
			}

			return Color.FromArgb(r,g,b);
		}

		public static Color GetColorFromName( string color_name)
		{
			return Color.FromName(color_name);
		}


		/// <summary>
		/// Turns a colour into lowercase "#rrggbb" with the alpha dropped. For example, Color.Red
		/// has ToArgb -65536, which gives hex "ffff0000" and then "#ff0000".
		/// </summary>
		public static string GetColorString(Color cl) 
		{
			// Convert to HEX 
			string cl_string;
			cl_string = Convert.ToString(cl.ToArgb(), 16);
	
			// A positive ARGB value, which means alpha is below 0x80, can come out shorter than
			// eight digits. For example, 255 gives "ff", which is padded to "000000ff" so that
			// removing two characters drops only the alpha, giving "#0000ff".
			if (cl_string.Length < 8) 
			{
				// Needs to be 8 char
				int nByte = 8 - cl_string.Length;
				for (int i = 1; i <= nByte; i++) 
				{
					cl_string = cl_string.Insert(0, "0");
				}
			}
    
			// This drops the two alpha digits.
			cl_string = cl_string.Remove(0,2); // No need for alpha value
			cl_string = cl_string.Insert(0,"#");
			cl_string = cl_string.ToLower(CultureInfo.InvariantCulture); // A lowercased!
    
			return cl_string;
		}
		#endregion
		
		/// <summary>
		/// Builds the text from the current fields. A field at its default (-1, None, Empty, Left,
		/// Regular, null) is left out, so the text only carries values that differ from the
		/// defaults.
		/// </summary>
		private void UpdateStyle()
		{
			//I know it's not very elequent but it's very readable.
			StringBuilder sb = new StringBuilder();
			// Z-index is the only entry written without a leading ';', so the text begins with ';'
			// whenever Z-index is -1. On reading, that empty segment has no ':', is not FILTER,
			// and is ignored.
			if(_Z_index != -1){
				sb.Append("Z-INDEX: ");
				sb.Append(this._Z_index.ToString(CultureInfo.InvariantCulture));
			}
			if(_BackColor.IsEmpty == false){
				sb.Append(";");
				sb.Append("BACKGROUND-COLOR: ");
				sb.Append(GetColorString(_BackColor));
			}
			// A side's colour is written only while that side's style is not None. A colour set on
			// a None side is therefore not kept when the text is written and read back.
			if(_BorderTopStyle!=BorderStyle.None && _BorderTopColor.IsEmpty == false){
				sb.Append(";");
				sb.Append("BORDER-TOP-COLOR: ");
				sb.Append(GetColorString(_BorderTopColor));
			}
			if(_BorderBottomStyle!=BorderStyle.None && _BorderBottomColor.IsEmpty == false){
				sb.Append(";");
				sb.Append("BORDER-BOTTOM-COLOR: ");
				sb.Append(GetColorString(_BorderBottomColor));
			}
			if(_BorderRightStyle!=BorderStyle.None && _BorderRightColor.IsEmpty == false){
				sb.Append(";");
				sb.Append("BORDER-RIGHT-COLOR: ");
				sb.Append(GetColorString(_BorderRightColor));
			}
			if(_BorderLeftStyle!=BorderStyle.None && _BorderLeftColor.IsEmpty == false){
				sb.Append(";");
				sb.Append("BORDER-LEFT-COLOR: ");
				sb.Append(GetColorString(_BorderLeftColor));
			}
			// Likewise, a side's width is written only while its style is not None and its Value
			// is not -1.
			if(_BorderTopStyle!=BorderStyle.None && _BorderTopWidth.Value != -1){
				sb.Append(";");
				sb.Append("BORDER-TOP-WIDTH: ");
				sb.Append(_BorderTopWidth.Value.ToString(CultureInfo.InvariantCulture));
				sb.Append(Style.ConvertToStyleUnitString(_BorderTopWidth.Unit));
			}
			if(_BorderBottomStyle!=BorderStyle.None && _BorderBottomWidth.Value != -1){
				sb.Append(";");
				sb.Append("BORDER-BOTTOM-WIDTH: ");
				sb.Append(_BorderBottomWidth.Value.ToString(CultureInfo.InvariantCulture));
				sb.Append(Style.ConvertToStyleUnitString(_BorderBottomWidth.Unit));
			}
			if(_BorderRightStyle!=BorderStyle.None && _BorderRightWidth.Value != -1){
				sb.Append(";");
				sb.Append("BORDER-RIGHT-WIDTH: ");
				sb.Append(_BorderRightWidth.Value.ToString(CultureInfo.InvariantCulture));
				sb.Append(Style.ConvertToStyleUnitString(_BorderRightWidth.Unit));
			}
			if(_BorderLeftStyle!=BorderStyle.None && _BorderLeftWidth.Value != -1){
				sb.Append(";");
				sb.Append("BORDER-LEFT-WIDTH: ");
				sb.Append(_BorderLeftWidth.Value.ToString(CultureInfo.InvariantCulture));
				sb.Append(Style.ConvertToStyleUnitString(_BorderLeftWidth.Unit));
			}
			if(_BorderTopStyle!=BorderStyle.None){
				sb.Append(";");
				sb.Append("BORDER-TOP-STYLE: ");
				// BorderStyle names lowercased give the CSS keywords, for example Dashed gives
				// "dashed".
				sb.Append(_BorderTopStyle.ToString(CultureInfo.InvariantCulture).ToLower(CultureInfo.InvariantCulture));
			}
			if(_BorderRightStyle!=BorderStyle.None){
				sb.Append(";");
				sb.Append("BORDER-RIGHT-STYLE: ");
				sb.Append(_BorderRightStyle.ToString(CultureInfo.InvariantCulture).ToLower(CultureInfo.InvariantCulture));
			}
			if(_BorderLeftStyle!=BorderStyle.None){
				sb.Append(";");
				sb.Append("BORDER-LEFT-STYLE: ");
				sb.Append(_BorderLeftStyle.ToString(CultureInfo.InvariantCulture).ToLower(CultureInfo.InvariantCulture));
			}
			if(_BorderBottomStyle!=BorderStyle.None){
				sb.Append(";");
				sb.Append("BORDER-BOTTOM-STYLE: ");
				sb.Append(_BorderBottomStyle.ToString(CultureInfo.InvariantCulture).ToLower(CultureInfo.InvariantCulture));
			}
			if(_Height.Value != -1){
				sb.Append(";");
				sb.Append("HEIGHT: ");
				sb.Append(_Height.Value.ToString(CultureInfo.InvariantCulture));
				sb.Append(Style.ConvertToStyleUnitString(_Height.Unit));
			}
			if(_Width.Value != -1){
				sb.Append(";");
				sb.Append("WIDTH: ");
				sb.Append(_Width.Value.ToString(CultureInfo.InvariantCulture));
				sb.Append(Style.ConvertToStyleUnitString(_Width.Unit));
			}
			if(_LeftPosition.Value != -1){
				sb.Append(";");
				sb.Append("LEFT: ");
				sb.Append(_LeftPosition.Value.ToString(CultureInfo.InvariantCulture));
				sb.Append(Style.ConvertToStyleUnitString(_LeftPosition.Unit));
			}
			if(_TopPosition.Value != -1){
				sb.Append(";");
				sb.Append("TOP: ");
				sb.Append(_TopPosition.Value.ToString(CultureInfo.InvariantCulture));
				sb.Append(Style.ConvertToStyleUnitString(_TopPosition.Unit));
			}
			if(_Scalable)
			{
				sb.Append(";");
				sb.Append("scalable: yes");
			}
			if(_PositionType != StylePosType.none)
			{
				sb.Append(";");
				sb.Append("POSITION: ");
				// The enum name is lowercased to get the CSS keyword, so StylePosType names must
				// match the CSS words.
				sb.Append(_PositionType.ToString().ToLower(CultureInfo.InvariantCulture));
			}
			if(_FontFaces.Count != 0){
				sb.Append(";");
				sb.Append("FONT-FAMILY: ");
				// Faces are joined with " ,". Parsing trims each face, so this round-trips.
				for(int i=0;i<_FontFaces.Count;i++){
					sb.Append(_FontFaces[i]);
					if(i != _FontFaces.Count-1)
						sb.Append(" ,");
				}
			}
			if((_FontStyle & FontStyle.Bold) != 0){
				sb.Append(";");
				sb.Append("FONT-WEIGHT: ");
				sb.Append("bold");
			}
			if(_FontSize.Value != -1){
				sb.Append(";");
				sb.Append("FONT-SIZE: ");
				sb.Append(_FontSize.Value.ToString(CultureInfo.InvariantCulture));
				sb.Append(Style.ConvertToStyleUnitString(_FontSize.Unit));
			}
			if((_FontStyle & FontStyle.Italic) != 0){
				sb.Append(";");
				sb.Append("FONT-STYLE: ");
				sb.Append("italic");
			}
			// Left is the default alignment and is never written.
			if(_TextAlign != HorizontalAlign.Left){
				sb.Append(";");
				sb.Append("TEXT-ALIGN: ");
				sb.Append(_TextAlign.ToString(CultureInfo.InvariantCulture).ToLower(CultureInfo.InvariantCulture));
			}
			if(_Filter != null){
				sb.Append(";");
				sb.Append("FILTER: ");
				sb.Append(_Filter);
			}
			if(_Color.IsEmpty == false){
				sb.Append(";");
				sb.Append("COLOR: ");
				sb.Append(GetColorString(_Color));
			}

			_Style = sb.ToString();
		}

		/// <summary>
		/// Obtains a length unit object representing the pairing obtained in the string argument 
		/// Ex. 3cm, 20px, .34em
		/// </summary>
		/// <param name="st">string value and unit ex. 20px </param>
		/// <param name="lengthUnitRet">receives the parsed value and unit</param>
		/// <returns>true if a value with a known unit was found</returns>
		public static bool GetValueAndUnit(string st,ref StyleLengthUnit lengthUnitRet)
		{
			// The text must be longer than two characters and start with a digit. So ".34em",
			// "-1px" and "5px" with a leading space return false. On false, lengthUnitRet is left
			// unchanged.
			bool unitFound = false;
			
			//only values of type number can be parsed
			if(st.Length > 2 && Char.IsNumber(st,0))
			{

				string unitStr=st.Substring(st.Length-2);
				switch(unitStr) 
				{ 
					case "in":
						lengthUnitRet.Unit= UnitType.Inch;
						unitFound = true;
						break;
					case "cm":
						lengthUnitRet.Unit= UnitType.Cm;
						unitFound = true;
						break;
					case "mm":
						lengthUnitRet.Unit= UnitType.Mm;
						unitFound = true;
						break;
					case "pt":
						lengthUnitRet.Unit= UnitType.Point;
						unitFound = true;
						break;
					case "pc":
						lengthUnitRet.Unit= UnitType.Pica;
						unitFound = true;
						break;
					case "em":
						lengthUnitRet.Unit= UnitType.Em;
						unitFound = true;
						break;
					case "px":
						lengthUnitRet.Unit= UnitType.Pixel;
						unitFound = true;
						break;
					case "ex":
						lengthUnitRet.Unit= UnitType.Ex;
						unitFound = true;
						break;
					case " %":
						lengthUnitRet.Unit= UnitType.Percentage;
						unitFound = true;
						break;
					default:
						unitFound = false;
						break;
				}
			
				if(unitFound)
				{
					// remove two chars containing unit identifiers ex. 20px -> 20
					st=st.Remove(st.Length-2,2);
					// return result
					lengthUnitRet.Value = Convert.ToDouble(st, CultureInfo.InvariantCulture);
				}
			}

			return(unitFound);
		}

		/// <summary>
		/// Any word that is not listed, such as a colour or a width in a shorthand, maps to None.
		/// </summary>
		private BorderStyle GetBorderStyle(string st)
		{
			BorderStyle borderStyleRet = BorderStyle.None;

			switch(st)
			{
				case "none":
					borderStyleRet = BorderStyle.None;
					break;
				case "dashed":
					borderStyleRet = BorderStyle.Dashed;
					break;
				case "dotted":
					borderStyleRet = BorderStyle.Dotted;
					break;
				case "solid":
					borderStyleRet = BorderStyle.Solid;
					break;
				case "double":
					borderStyleRet = BorderStyle.Double;
					break;
				case "groove":
					borderStyleRet = BorderStyle.Groove;
					break;
				case "ridge":
					borderStyleRet = BorderStyle.Ridge;
					break;
				case "inset":
					borderStyleRet = BorderStyle.Inset;
					break;
				case "outset":
					borderStyleRet = BorderStyle.Outset;
					break;

			}
			return(borderStyleRet);
		}

		
		/// <summary>
		/// Applies one "key: value" declaration to the fields. Keys are upper-cased and trimmed,
		/// and values are trimmed and lowercased.
		/// </summary>
		private void UpdateStyleMembers(string st)
		{
			if(StylesStrings== null)
			{
				// The table holds thirty keys, so a capacity of 60 leaves room for more.
				StylesStrings = new Hashtable(60,0.5f);
				StylesStrings.Add("SCALABLE",0);
				StylesStrings.Add("Z-INDEX",1);
				StylesStrings.Add("LEFT",2);
				StylesStrings.Add("WIDTH",3);
				StylesStrings.Add("TOP",4);
				StylesStrings.Add("HEIGHT",5);
				StylesStrings.Add("BORDER-STYLE",6);
				StylesStrings.Add("BORDER-TOP-STYLE",7);
				StylesStrings.Add("BORDER-RIGHT-STYLE",8);
				StylesStrings.Add("BORDER-LEFT-STYLE",9);
				StylesStrings.Add("BORDER-BOTTOM-STYLE",10);
				StylesStrings.Add("BORDER-COLOR",11);
				StylesStrings.Add("BORDER-TOP-COLOR",12);
				StylesStrings.Add("BORDER-RIGHT-COLOR",13);
				StylesStrings.Add("BORDER-LEFT-COLOR",14);
				StylesStrings.Add("BORDER-BOTTOM-COLOR",15);
				StylesStrings.Add("BORDER-WIDTH",16);
				StylesStrings.Add("BORDER-TOP-WIDTH",17);
				StylesStrings.Add("BORDER-RIGHT-WIDTH",18);
				StylesStrings.Add("BORDER-LEFT-WIDTH",19);
				StylesStrings.Add("BORDER-BOTTOM-WIDTH",20);
				StylesStrings.Add("POSITION",21);
				StylesStrings.Add("BACKGROUND-COLOR",22);
				StylesStrings.Add("COLOR",	23);
				StylesStrings.Add("FONT-FAMILY",24);
				StylesStrings.Add("FONT-SIZE",25);
				StylesStrings.Add("FONT-WEIGHT",26);
				StylesStrings.Add("TEXT-ALIGN",27);
				StylesStrings.Add("FONT-STYLE",28);
				StylesStrings.Add("FILTER",29);
			}

			// One buffer is shared by all the length cases. StyleLengthUnit is assigned by value,
			// so each field that receives it gets its own copy.
			StyleLengthUnit tempValueUnit = new StyleLengthUnit();
			tempValueUnit.Value = 1.0;
			tempValueUnit.Unit = UnitType.Inch;
				
			string sep= ":";
			char[] chSep = sep.ToCharArray();
			string[] arrStrings= null;
			arrStrings  = st.Split(chSep);

			// A declaration with exactly one ':' is looked up by key. Any other count goes to the
			// FILTER handling further down, because a filter value can itself contain ':'.
			if(arrStrings.Length==2)
			{

				// keys are looked up in upper case
				arrStrings[0] = arrStrings[0].ToUpper(CultureInfo.InvariantCulture);
				// Trimming comes after upper-casing, so a space around the key does not stop the
				// lookup.
				arrStrings[0] = arrStrings[0].Trim();
				// 1 and 0 space are important in some case like when searching for 
				// style values
				arrStrings[1] = arrStrings[1].Trim();
				// all should be lower case in stying string after and values should be trimmed
				// colors are handled in a special case
				arrStrings[1] =arrStrings[1].ToLower(CultureInfo.InvariantCulture);

				// Keys that are not in the table are ignored without any error.
				object styleIndex = StylesStrings[arrStrings[0]];
				if(styleIndex != null)
				switch((int)styleIndex)
				{
					case 0: // SCALABEL
						if(string.Compare(arrStrings[1],"yes",true,CultureInfo.InvariantCulture) == 0)
						{
							_Scalable = true;
						}else
						{
							_Scalable = false;
						}
					break;
					case 1: // Z_INDEX
						if(Char.IsNumber(arrStrings[1],0))
						{
							Z_index = Convert.ToInt32(arrStrings[1], CultureInfo.InvariantCulture);
						}
					break;
					case 2: // POSITION "LEFT" 
						if(GetValueAndUnit(arrStrings[1],ref tempValueUnit))
						{
							_LeftPosition = tempValueUnit;
						}
					break;
					case 3: // WIDTH
						if(GetValueAndUnit(arrStrings[1],ref tempValueUnit))
						{
							_Width = tempValueUnit;
						}
					break;
					case 4: // POSITION "TOP"
						if(GetValueAndUnit(arrStrings[1],ref tempValueUnit))
						{
							_TopPosition = tempValueUnit;
						}
					break;
					case 5: // HEIGHT
						if(GetValueAndUnit(arrStrings[1],ref tempValueUnit))
						{
							_Height = tempValueUnit;
						}
					break;
					case 6: // BORDER-STYLE 
						// Valid values denote styles when given one value
						// ex. border: none
						// two values denote groups of border values
						// ex. border: solid gray
						// three denote values when to accept single style for all 
						// node elements and separat widths in defined order
						// ex. border: 1em solid gray 
						// or: border: <top width> <right and left width> <width bottom> ex. border: thin medium thick
						// the four cannot be set through border style it must be set
						// by setting top right left and bottom but border width can set a group of values
						// acording to 4 as follows:
						// 1: one value: apply to each of border widths
						// 2: two value: apply two first to top bottom and two latters to left ride
						// ex. border-width: thin thick  -> top bottom = thin, left right = thick
						// 3: three values: apply firt two same as number 2 and last to bottom
						// 4: if four value apply normally
						arrStrings[1] = arrStrings[1].Trim();
						// chSep is shared, so it is switched to a space here. FONT-FAMILY builds
						// its own separator, and the FILTER branch below does not use chSep.
						chSep[0] = ' ';
						string[] arrBorderStyles=null;
						// The value is split on single spaces only, so the count of entries
						// decides which sides get which value.
						arrBorderStyles = arrStrings[1].Split(chSep);
						
						if(arrBorderStyles.Length==1)
						{
							// With one value, the whole trimmed text is applied to all four sides.
							BorderStyle  tempStyle = GetBorderStyle(arrStrings[1]);
							_BorderTopStyle		= tempStyle;
							_BorderLeftStyle	= tempStyle;
							_BorderRightStyle	= tempStyle;
							_BorderBottomStyle	= tempStyle;
						}else
						{
							// Entries beyond four are parsed but never assigned to any side.
							BorderStyle[] tempArrStyle = new BorderStyle[arrBorderStyles.Length];
							
							// put in a temp array of styles
							for(int i=0;i<tempArrStyle.Length;i++)
							{
								tempArrStyle[i]=GetBorderStyle(arrBorderStyles[i]);
							}

							// asign individual array elements to style properties
							// according to given rules
							if(arrBorderStyles.Length == 2)
							{
								// asign values directly according places in array
								_BorderTopStyle		= tempArrStyle[0];
								// Two values mean top and bottom, then left and right.
								_BorderBottomStyle	= tempArrStyle[0];
								_BorderLeftStyle	= tempArrStyle[1];
								_BorderRightStyle	= tempArrStyle[1];
							}
							if(arrBorderStyles.Length == 3)
							{
								// asign values directly according places in array
								_BorderTopStyle		= tempArrStyle[0];
								// Three values mean top, then left and right, then bottom.
								_BorderBottomStyle	= tempArrStyle[2];
								_BorderLeftStyle	= tempArrStyle[1];
								_BorderRightStyle	= tempArrStyle[1];
							}
							if(arrBorderStyles.Length == 4)
							{
								// asign values directly according places in array
								_BorderTopStyle		= tempArrStyle[0];
								// Four values follow the order top, right, bottom, left.
								_BorderBottomStyle	= tempArrStyle[2];
								_BorderLeftStyle	= tempArrStyle[3];
								_BorderRightStyle	= tempArrStyle[1];
							}
						}
					break;
					case 7: // BORDER-TOP-STYLE
						_BorderTopStyle = GetBorderStyle(arrStrings[1]);
					break;
					case 8: // BORDER-RIGHT-STYLE
						_BorderRightStyle = GetBorderStyle(arrStrings[1]);
					break;
					case 9: // BORDER-LEFT-STYLE
						_BorderLeftStyle = GetBorderStyle(arrStrings[1]);
					break;
					case 10: // BORDER-BOTTOM-STYLE
						_BorderBottomStyle = GetBorderStyle(arrStrings[1]);
					break;
					case 11: // BORDER-COLOR
						// Valid values denote styles when given one value
						// ex. border-color: gray
						// two values denote groups of border values
						// ex. border-color: gray blue 
						// three denote values when to accept single style for all 
						// node elements and separat widths in defined order
						// ex. border-color: gray blue red
						// or: border: <top width> <right and left width> <width bottom> ex. border: thin medium thick
						// the four cannot be set through border style it must be set
						// by setting top right left and bottom but border width can set a group of values
						// acording to 4 as follows:
						// 1: one value: apply to each of border widths
						// 2: two value: apply two first to top bottom and two latters to left ride
						// ex. border-width: thin thick  -> top bottom = thin, left right = thick
						// 3: three values: apply firt two same as number 2 and last to bottom
						// 4: if four value apply normally
						arrStrings[1] = arrStrings[1].Trim();
						chSep[0] = ' ';
						string[] arrBorderClrs=null;
						arrBorderClrs = arrStrings[1].Split(chSep);
						
						if(arrBorderClrs.Length==1)
						{
							Color  tempClr;
							// A value beginning with '#' is read as hex, and anything else is
							// passed to Color.FromName.
							if( arrStrings[1].StartsWith("#") )
							{
								tempClr = GetColorFromHex(arrStrings[1]);
							}else
							{
								tempClr = GetColorFromName(arrStrings[1]);
							}
							_BorderTopColor = tempClr;
							_BorderLeftColor = tempClr;
							_BorderRightColor = tempClr;
							_BorderBottomColor = tempClr;
						}else
						{
							Color[] tempArrClr = new Color[arrBorderClrs.Length];
							
							// put in a temp array of colors
							for(int i=0;i<tempArrClr.Length;i++)
							{
								if( arrBorderClrs[i].StartsWith("#") )
								{
									tempArrClr[i] = GetColorFromHex(arrBorderClrs[i]);
								}else
								{
									tempArrClr[i] = GetColorFromName(arrBorderClrs[i]);
								}
							}

							if(arrBorderClrs.Length == 2)
							{
								// asign values directly according places in array
								_BorderTopColor		= tempArrClr[0];
								_BorderBottomColor	= tempArrClr[0];
								_BorderLeftColor	= tempArrClr[1];
								_BorderRightColor	= tempArrClr[1];
							}
							if(arrBorderClrs.Length == 3)
							{
								// asign values directly according places in array
								_BorderTopColor		= tempArrClr[0];
								_BorderBottomColor	= tempArrClr[2];
								_BorderLeftColor	= tempArrClr[1];
								_BorderRightColor	= tempArrClr[1];
							}
							if(arrBorderClrs.Length == 4)
							{
								// asign values directly according places in array
								_BorderTopColor		= tempArrClr[0];
								_BorderBottomColor	= tempArrClr[2];
								_BorderLeftColor	= tempArrClr[3];
								_BorderRightColor	= tempArrClr[1];
							}
						}
					break;
					case 12: // BORDER-TOP-COLOR
												
						if( arrStrings[1].StartsWith("#") )
						{
							_BorderTopColor = GetColorFromHex(arrStrings[1]);
						}else
						{
							_BorderTopColor = GetColorFromName(arrStrings[1]);
						}
					break;
					case 13: // BORDER-RIGHT-COLOR
						if( arrStrings[1].StartsWith("#") )
						{
							_BorderRightColor = GetColorFromHex(arrStrings[1]);
						}else
						{
							_BorderRightColor = GetColorFromName(arrStrings[1]);
						}
					break;
					case 14: // BORDER-LEFT-COLOR
						if( arrStrings[1].StartsWith("#") )
						{
							_BorderLeftColor = GetColorFromHex(arrStrings[1]);
						}else
						{
							_BorderLeftColor = GetColorFromName(arrStrings[1]);
						}
					break;
					case 15: // BORDER-BOTTOM-COLOR
						if( arrStrings[1].StartsWith("#") )
						{
							_BorderBottomColor = GetColorFromHex(arrStrings[1]);
						}else
						{
							_BorderBottomColor = GetColorFromName(arrStrings[1]);
						}
					break;
					case 16: // BORDER-WIDTH
						arrStrings[1] = arrStrings[1].Trim();
						chSep[0] = ' ';
						string[] arrBorderWidths=null;
						arrBorderWidths = arrStrings[1].Split(chSep);
						
						if(arrBorderWidths.Length==1)
						{
							StyleLengthUnit tempValue = new StyleLengthUnit();
							// The value starts at -1 so that, even if it were used after a failed
							// parse, it would still mean unset.
							tempValue.Value = -1;
							tempValue.Unit = UnitType.Inch;

							if(GetValueAndUnit(arrStrings[1], ref tempValue) == true)
							{
								_BorderTopWidth		= tempValue;
								_BorderLeftWidth	= tempValue;
								_BorderRightWidth	= tempValue;
								_BorderBottomWidth	= tempValue;
							}
						}else
						{
							StyleLengthUnit[] tempValueArr = new StyleLengthUnit[arrBorderWidths.Length];
							
							// put in an array
							for(int i=0;i<arrBorderWidths.Length;i++)
							{
								// An entry that fails to parse leaves its slot at the default
								// StyleLengthUnit and not at -1, so that side is still assigned
								// and can then be written out.
								if(GetValueAndUnit(arrBorderWidths[i], ref tempValueUnit) == true)
								{
									tempValueArr[i]  = tempValueUnit;
								}
							} 

							// asign parsed values to style according 
							// to given rules
							if(arrBorderWidths.Length == 2)
							{
								// asign values directly according places in array
								_BorderTopWidth		= tempValueArr[0];
								_BorderBottomWidth	= tempValueArr[0];
								_BorderLeftWidth	= tempValueArr[1];
								_BorderRightWidth	= tempValueArr[1];
							}
							if(arrBorderWidths.Length == 3)
							{
								// asign values directly according places in array
								_BorderTopWidth		= tempValueArr[0];
								_BorderBottomWidth	= tempValueArr[2];
								_BorderLeftWidth	= tempValueArr[1];
								_BorderRightWidth	= tempValueArr[1];
							}
							if(arrBorderWidths.Length == 4)
							{
								// asign values directly according places in array
								_BorderTopWidth		= tempValueArr[0];
								_BorderBottomWidth	= tempValueArr[2];
								_BorderLeftWidth	= tempValueArr[3];
								_BorderRightWidth	= tempValueArr[1];
							}
						}
					break;
					case 17: // BORDER-TOP-WIDTH
						if(GetValueAndUnit(arrStrings[1], ref tempValueUnit) == true)
						{
							_BorderTopWidth = tempValueUnit;
						}
					break;
					case 18: // BORDER-RIGHT-WIDTH
						if(GetValueAndUnit(arrStrings[1], ref tempValueUnit) == true)
						{
							_BorderRightWidth	= tempValueUnit;
						}
					break;
					case 19: // BORDER-LEFT-WIDTH
						if(GetValueAndUnit(arrStrings[1], ref tempValueUnit) == true)
						{
							_BorderLeftWidth	= tempValueUnit;
						}
					break;
					case 20: // BORDER-BOTTOM-WIDTH
						if(GetValueAndUnit(arrStrings[1], ref tempValueUnit) == true)
						{
							_BorderBottomWidth = tempValueUnit;
						}
					break;
					case 21: // POSITION
						// Any value other than "absolute", including "static", becomes relative.
						if(string.Compare(arrStrings[1],"absolute",true,CultureInfo.InvariantCulture) == 0)
						{
							_PositionType = StylePosType.absolute;
						}else
						{
							_PositionType = StylePosType.relative;
						}
					break;
					case 22: // BACKGROUND-COLOR
						if( arrStrings[1].StartsWith("#") )
						{
							_BackColor = GetColorFromHex(arrStrings[1]);
						}else
						{
							_BackColor = GetColorFromName(arrStrings[1]);
						}
					break;
					case 23: // COLOR
						if( arrStrings[1].StartsWith("#") )
						{
							_Color = GetColorFromHex(arrStrings[1]);
						}else
						{
							_Color = GetColorFromName(arrStrings[1]);
						}
					break;
					case 24: // FONT-FAMILY
						sep = ",";
						chSep = sep.ToCharArray();
						string[] arrFaces = null;
						arrFaces = arrStrings[1].Split(chSep);

						for(int i=0; i<arrFaces.Length; i++)
						{
							arrFaces[i] = arrFaces[i].Trim();
							// Faces are added to the current list, which is never cleared. Setting
							// the style text twice therefore repeats the faces.
							_FontFaces.Add(arrFaces[i]);
						}
					break;
					case 25: // FONT-SIZE
						if(GetValueAndUnit(arrStrings[1],ref tempValueUnit))
						{
							_FontSize = tempValueUnit;
						}
					break;
					case 26: // FONT-WEIGHT
						if(string.Compare(arrStrings[1],"bold",true,CultureInfo.InvariantCulture) == 0)
						{
							// Bold and italic are only ever added by parsing and never removed. A
							// "normal" value leaves an earlier flag in place.
							_FontStyle |= FontStyle.Bold;   
						}
					break;
					case 27: // TEXT-ALIGN
						if(string.Compare(arrStrings[1],"left",true,CultureInfo.InvariantCulture) == 0)
						{
							_TextAlign = HorizontalAlign.Left;
						}
						if(string.Compare(arrStrings[1],"right",true,CultureInfo.InvariantCulture) == 0)
						{
							_TextAlign = HorizontalAlign.Right;
						}
						if(string.Compare(arrStrings[1],"center",true,CultureInfo.InvariantCulture) == 0)
						{
							_TextAlign = HorizontalAlign.Center;
						}
						if(string.Compare(arrStrings[1],"justify",true,CultureInfo.InvariantCulture) == 0)
						{
							_TextAlign = HorizontalAlign.Justify;
						}
					break;
					case 28: // FONT-STYLE
						if(string.Compare(arrStrings[1],"italic",true,CultureInfo.InvariantCulture) == 0)
						{
							_FontStyle |= FontStyle.Italic;
						}
					break;
					case 29: // FILTER
						_Filter = arrStrings[1];
					break;
				}
			}

			// A FILTER value made of several ':'-separated parts is trimmed, lowercased and joined
			// again with ':'. Keys other than FILTER with any part count other than two are
			// dropped.
			if(arrStrings.Length != 2)
			{
				//Special case used for filters
				// keys are looked up in upper case
				arrStrings[0] = arrStrings[0].ToUpper(CultureInfo.InvariantCulture);
				arrStrings[0] = arrStrings[0].Trim();
				if(string.Compare(arrStrings[0],
								  "FILTER",
								  true,
								  CultureInfo.InvariantCulture) == 0){
					// all should be lower case in stying string after and values should be trimmed
					// colors are handled in a special case
					StringBuilder sb= new StringBuilder();
					for(int i=1;i<arrStrings.Length;i++)
					{
						arrStrings[i] = arrStrings[i].Trim();
						arrStrings[i] = arrStrings[i].ToLower(CultureInfo.InvariantCulture);
						
						sb.Append(arrStrings[i]);
						if(i != arrStrings.Length-1){
							sb.Append(":");
						}
					}
					_Filter = sb.ToString();
				}
			}
		}

		/// <summary>
		/// Each ';' segment is applied in turn, so when a key appears more than once the later one
		/// wins.
		/// </summary>
		private void ParseStyleString(string st){
			
			string separ=";";
			char[] ch_separ = separ.ToCharArray();
			string[] strings_array= null;
			strings_array  = st.Split(ch_separ);


			for(int i=0; i<strings_array.Length;i++)
			{
				UpdateStyleMembers(strings_array[i]);
			}
		}

		#region CONVERT_TO_STYLE_STRING
		/// <summary>
		/// A unit that is not listed returns null, and StringBuilder.Append(null) adds nothing, so
		/// only the number is written.
		/// </summary>
		public static string ConvertToStyleUnitString(UnitType ut)
		{
			string ret = null;
			switch(ut)
			{
				case UnitType.Inch:
					ret = "in";
					break;
				case UnitType.Cm:
					ret = "cm";
					break;
				case UnitType.Em:
					ret = "em";
					break;
				case UnitType.Ex:
					ret = "ex";
					break;
				case UnitType.Mm:
					ret = "mm";
					break;
				case UnitType.Percentage:
					// A percentage is written with a space before '%', and GetValueAndUnit reads
					// it back by those same two characters.
					ret = " %";
					break;
				case UnitType.Pica:
					ret = "pc";
					break;
				case UnitType.Pixel:
					ret = "px";
					break;
				case UnitType.Point:  
					ret = "pt";
					break;
			}
			return ret;
		}

		#endregion

		#region STYLE_PROPERTIES
		/// <summary>
		/// The getter rebuilds the text from the fields on every read, so reading back gives the
		/// normalised form and not the raw text that was set. The setter parses on top of the
		/// current fields without clearing them, so a key missing from the new text keeps its
		/// earlier value.
		/// </summary>
		[XmlAttribute]
		public string style
		{
			get{
				this.UpdateStyle();
				return _Style;
			}
			set{
				_Style = value;
				ParseStyleString(_Style);
			}
		}
		
		[XmlIgnore]
		public bool Scalable{
			get{
				return _Scalable;
			}
			set{
				_Scalable = value;
			}
		}

		[XmlIgnore]
		public int Z_index{
			get{
				return _Z_index;
			}
			set{
				_Z_index = value;
			}
		}

		[XmlIgnore]
		public string Filter{
			get{
				return _Filter;
			}
			set{
				_Filter = value;
			}
		}

		[XmlIgnore]
		public StyleLengthUnit Left{
			get{
				return _LeftPosition;
			}
			set{
				// The parts are copied into the field, so later changes to the caller's value do
				// not reach this style.
				_LeftPosition.Value = value.Value;
				_LeftPosition.Unit = value.Unit;
			}
		}

		[XmlIgnore]
		public StyleLengthUnit Top{
			get{
				return _TopPosition;
			}
			set{
				_TopPosition.Value = value.Value;
				_TopPosition.Unit = value.Unit;
			}
		}

		[XmlIgnore]
		public StyleLengthUnit Width{
			get{
				return _Width;
			}
			set{
				_Width.Value = value.Value;
				_Width.Unit = value.Unit;
			}
		}

		[XmlIgnore]
		public StyleLengthUnit Height{
			get{
				return _Height;
			}
			set{
				_Height.Value = value.Value;
				_Height.Unit = value.Unit;
			}
		}

		[XmlIgnore]
		public BorderStyle BorderTopStyle{
			get{
				return _BorderTopStyle;
			}
			set{
				_BorderTopStyle = value;
			}
		}

		[XmlIgnore]
		public BorderStyle BorderBottomStyle	{
			get{
				return _BorderBottomStyle;
			}
			set{
				_BorderBottomStyle = value;
			}
		}

		[XmlIgnore]
		public BorderStyle BorderLeftStyle{
			get{
				return _BorderLeftStyle;
			}
			set{
				_BorderLeftStyle = value;
			}
		}

		[XmlIgnore]
		public BorderStyle BorderRightStyle{
			get{
				return _BorderRightStyle;
			}
			set{
				_BorderRightStyle = value;
			}
		}

		[XmlIgnore]
		public Color BorderTopColor{
			get{
				return _BorderTopColor;
			}
			set{
				_BorderTopColor = value;
			}
		}

		[XmlIgnore]
		public Color BorderRightColor{
			get{
				return _BorderRightColor;
			}
			set{
				_BorderRightColor = value;
			}
		}

		[XmlIgnore]
		public Color BorderLeftColor{
			get{
				return _BorderLeftColor;
			}
			set{
				_BorderLeftColor = value;
			}
		}

		[XmlIgnore]
		public Color BorderBottomColor{
			get{
				return _BorderBottomColor;
			}
			set{
				_BorderBottomColor = value;
			}
		}

		[XmlIgnore]
		public StyleLengthUnit BorderTopWidth{
			get{
				return _BorderTopWidth;
			}
			set{
				_BorderTopWidth = value;
			}
		}

		[XmlIgnore]
		public StyleLengthUnit BorderRightWidth	{
			get{
				return _BorderRightWidth;
			}
			set{
				_BorderRightWidth = value;
			}
		}

		[XmlIgnore]
		public StyleLengthUnit BorderLeftWidth{
			get{
				return _BorderLeftWidth;
			}
			set{
				_BorderLeftWidth = value;
			}
		}

		[XmlIgnore]
		public StyleLengthUnit BorderBottomWidth{
			get{
				return _BorderBottomWidth;
			}
			set{
				_BorderBottomWidth = value;
			}
		}

		[XmlIgnore]
		public Color BackColor{
			get{
				return _BackColor;
			}
			set{
				_BackColor = value;
			}
		}

		[XmlIgnore]
		public Color Color{
			get{
				return _Color;
			}
			set{
				_Color = value;
			}
		}

		[XmlIgnore]
		public StylePosType PositionType{
			get{
				return _PositionType;
			}
			set{
				_PositionType = value;
			}
		}

		[XmlIgnore]
		public StringCollection FontFaces{
			get{
				return _FontFaces;
			}
			set{
				_FontFaces = value;
			}
		}

		[XmlIgnore]
		public HorizontalAlign TextAlignment{
			get{
				return _TextAlign;
			}
			set{
				_TextAlign = value;
			}
		}

		[XmlIgnore]
		public FontStyle Font_Style{
			get{
				return _FontStyle;
			}		
			set{
				_FontStyle = value;
			}
		}

		[XmlIgnore]
		public StyleLengthUnit Font_Size{
			get{
				return _FontSize;
			}
			set{
				_FontSize = value;
			}
		}
		#endregion
       
		// this endof class
    }
}
