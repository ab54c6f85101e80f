/*
 * Models a gallery page layout that XmlSerializer reads from and writes to HTML-like XML. A
 * DrawingObject is either an image or a text element, and its kind follows whichever of its IMG or
 * P child elements was last set to a non-null value. The typed image and text accessors act only
 * when the kind matches; otherwise getters return placeholder values and setters do nothing.
 * Paired SRO_ string properties carry flags, crop lengths and the page-type enum as attributes,
 * and return null so the serializer omits an attribute that has its default. PhysicalPage maps the
 * HTML/HEAD/BODY structure and forwards most of its properties to Body.Page. Its
 * UpdateImageLocations walks every drawing object on its logical pages to record image copy jobs
 * in a SourceTargetFilesCollection, renaming clashing file names along the way.
 */
namespace IXVEVO.CUE.Gallery.Projects
{
	using System;
	using System.Collections;
    using System.Collections.Generic;
	using System.IO;
	using System.Xml;
	using System.Xml.Schema;
	using System.Xml.Serialization;
	using System.Drawing;
	using System.Globalization;
	using System.Collections.Specialized;

	#region DrawingObject
	/// <summary>
	/// An image or text element placed on a logical page.
	/// </summary>
	/// 
	public class DrawingObject: Style
	{
		/// <summary>
		/// Written to the Visible attribute, and matched case-insensitively when read back, to mark
		/// an element that must never be printed.
		/// </summary>
		const string NEVER_PRINT = "NeverPrint";

		#region Member Variables
		string				_id;
		/// <summary>
		/// Defaults to Text, so a new object exposes SRO_FontInfo and hides SRO_ImgInfo until an
		/// image info is assigned.
		/// </summary>
		DrawingObjectType	_Type = DrawingObjectType.Text;
		/// <summary>
		/// Both info objects are created up front, but only the one matching _Type is exposed
		/// through the SRO_ properties.
		/// </summary>
		ImageInfo			_ImgInfo = new ImageInfo();
		FntObject			_FontInfo = new FntObject();
		HPType				_HPTYPE;
		string				_TextType = "caption";
		string				_HPMATCHTO	=null;
		/// <summary>
		/// The four crop lengths use Value -1 as the "not set" marker, which the constructor
		/// assigns and the SRO_HPCROP* getters check.
		/// </summary>
		StyleLengthUnit		_CropHeight;
		StyleLengthUnit		_CropWidth;
		StyleLengthUnit		_CropTop;
		StyleLengthUnit		_CropLeft;
		bool				_MultiLine = true;
		bool				_AutoRotate = false;
		bool				_PreserveAspectRatio=true;
		bool				_UsingBestFit = true;
		int					_ImageRotation = 0;
		string				_LinkImage = string.Empty;
		bool				_Printable = true;
		bool				_NeverPrint = false;
		bool				_Printing = false;
		bool				_UseDefaultText=true;

		protected			LogicalPage		_Parent;
		int					_TrayPosition = -1;
		object				_Tag = null;
		int					_GroupNumber = -1;
		#endregion

		/// <summary>
		/// Marks every crop length as unset, so none of the crop attributes are written until a
		/// real value is given.
		/// </summary>
		public DrawingObject()
		{
			_CropHeight.Value = -1;
			_CropWidth.Value = -1;
			_CropTop.Value = -1;
			_CropLeft.Value = -1;
		}

		#region Attributes
		[XmlAttribute ("TRAYPOSITION")]
		public int TrayPosition
		{
			get {return _TrayPosition; }
			set { _TrayPosition = value; }
		}

		[XmlAttribute ("IMAGEROTATION")]
		public int ImageRotation
		{
			get {return _ImageRotation; }
			set { _ImageRotation = value; }
		}

		[XmlIgnore]
		public DrawingObjectType DrawingType
		{ 
			get 
			{
				return _Type;
			}
			set 
			{
				_Type = value;
			}
		}

		[XmlAttribute ("id")]
		public string Id
		{
			get {return _id; }
			set { _id = value; }
		}

		[XmlAttribute ("HPGROUP")]
		public int GroupNumber
		{
			get {return _GroupNumber; }
			set { _GroupNumber = value;}
		}

		/// <summary>
		/// The getter gives precedence to NeverPrint. Otherwise it writes "False" for a
		/// non-printable element and null for a printable one, so the attribute is omitted. The
		/// setter only ever clears _Printable or sets _NeverPrint. Any other value, including null,
		/// leaves both flags at their current values.
		/// </summary>
		[XmlAttribute ("Visible")]
		public string SRO_StrVisible
		{
			get
			{
				if (_NeverPrint)
					return NEVER_PRINT;
				else
					return _Printable == false?_Printable.ToString(CultureInfo.InvariantCulture):null;
			}
			set
			{
				if (string.Compare(value, "false", true, CultureInfo.InvariantCulture) == 0)
				{
					_Printable = false;
				}
				if (string.Compare(value, NEVER_PRINT, true, CultureInfo.InvariantCulture) == 0)
				{
					_NeverPrint = true;
				}
			}
		}


		[XmlIgnore]
		public object Tag
		{
			get { return _Tag; }
			set { _Tag = value;}
		}

		[XmlIgnore]
		public bool UseDefaultText
		{
			get { return _UseDefaultText; }
			set { _UseDefaultText = value; }
		}


		[XmlIgnore]
		public bool AutoRotate
		{
			get { return _AutoRotate; }
			set { _AutoRotate = value; }
		}
		/// <summary>
		/// Writes "True" only when auto-rotation is on and omits the attribute otherwise. The
		/// setter can only switch the flag on, so a missing attribute leaves the field's default of
		/// false.
		/// </summary>
		[XmlAttribute ("AutoRotate")]
		public string SRO_StrAutoRotate
		{
			get
			{
				if (_AutoRotate)
					return _AutoRotate.ToString(CultureInfo.InvariantCulture);
				else
					return null;
			}
			set
			{
				if (string.Compare(value, "true", true, CultureInfo.InvariantCulture) == 0)
				{
					_AutoRotate = true;
				}
			}

		}

		[XmlIgnore]
		public bool MultiLine
		{
			get { return _MultiLine; }
			set { _MultiLine = value; }
		}
		/// <summary>
		/// Writes "True" when multi-line is on and omits the attribute when it is off. The setter,
		/// like the AutoRotate one, can only set the flag to true.
		/// </summary>
		[XmlAttribute ("MultiLine")]
		public string SRO_StrMultiLine
		{
			get
			{
				if (_MultiLine)
					return _MultiLine.ToString(CultureInfo.InvariantCulture);
				else
					return null;
			}
			set
			{
				if (string.Compare(value, "true", true, CultureInfo.InvariantCulture) == 0)
				{
					_MultiLine = true;
				}
			}
		}


		/// <summary>
		/// Writes the crop height as its number in invariant culture followed by the unit suffix
		/// from Style.ConvertToStyleUnitString, and writes nothing while Value is -1. Reading
		/// parses the text back into the field by reference through Style.GetValueAndUnit.
		/// </summary>
		[XmlAttribute]
		public string SRO_HPCROPHEIGHT
		{
			get
			{
				if (_CropHeight.Value != -1)
				{
					return _CropHeight.Value.ToString(CultureInfo.InvariantCulture) + Style.ConvertToStyleUnitString(_CropHeight.Unit);
				}
				else
					return null;
			}
			set { Style.GetValueAndUnit(value, ref _CropHeight);}
		}

		[XmlIgnore]
		public StyleLengthUnit CropHeight
		{
			get { return _CropHeight; }
			set { _CropHeight = value;}
		}

		[XmlIgnore]
		public bool PreserveAspectRatio 
		{
			get { return _PreserveAspectRatio;  }
			set { _PreserveAspectRatio = value; }
		}

		[XmlIgnore]
		public bool UsingBestFit
		{
			get { return _UsingBestFit; }
			set { _UsingBestFit = value; }
		}

		

		/// <summary>
		/// Same pattern as SRO_HPCROPHEIGHT, applied to the crop width.
		/// </summary>
		[XmlAttribute]
		public string SRO_HPCROPWIDTH
		{
			get
			{
				if (_CropWidth.Value != -1)
				{
					return _CropWidth.Value.ToString(CultureInfo.InvariantCulture) + Style.ConvertToStyleUnitString(_CropWidth.Unit);
				}
				else
					return null;
			}
			set { Style.GetValueAndUnit(value, ref _CropWidth);}
		}

		[XmlIgnore]
		public StyleLengthUnit CropWidth
		{
			get { return _CropWidth; }
			set {_CropWidth = value;}
		}

		/// <summary>
		/// Same pattern as SRO_HPCROPHEIGHT, applied to the crop top offset.
		/// </summary>
		[XmlAttribute]
		public string SRO_HPCROPTOP
		{
			get
			{
				if (_CropTop.Value != -1)
				{
					return _CropTop.Value.ToString(CultureInfo.InvariantCulture) + Style.ConvertToStyleUnitString(_CropTop.Unit);
				}
				else
					return null;
			}
			set { Style.GetValueAndUnit(value, ref _CropTop);}
		}

		[XmlIgnore]
		public StyleLengthUnit CropTop
		{
			get { return _CropTop; }
			set { _CropTop = value;}
		}

		/// <summary>
		/// Same pattern as SRO_HPCROPHEIGHT, applied to the crop left offset.
		/// </summary>
		[XmlAttribute]
		public string SRO_HPCROPLEFT
		{
			get
			{
				if (_CropLeft.Value != -1)
				{
					return _CropLeft.Value.ToString(CultureInfo.InvariantCulture) + Style.ConvertToStyleUnitString(_CropLeft.Unit);
				}
				else
					return null;
			}
			set 
			{
				Style.GetValueAndUnit(value, ref _CropLeft);
			}
		}

		[XmlIgnore]
		public StyleLengthUnit CropLeft
		{
			get { return _CropLeft; }
			set {_CropLeft = value;}
		}

		[XmlIgnore]
		public HPType HPPageType
		{
			get 
			{
				return _HPTYPE; 
			}
			set 
			{
				_HPTYPE = value;
			}
		}

		/// <summary>
		/// Converts the HPTYPE attribute text through ConvertToHPType and ConvertToStringType.
		/// Unknown text reads as HPType.None, and None writes null, so the attribute is then
		/// omitted.
		/// </summary>
		[XmlAttribute ("HPTYPE")]
		public string SRO_Type
		{
			get
			{
				return ConvertToStringType(_HPTYPE);
			}
			set
			{
				_HPTYPE = ConvertToHPType(value);
			}
		}

		/// <summary>
		/// Returns null for image objects so HPTEXTTYPE is omitted for them. The setter stores the
		/// value whatever the kind is.
		/// </summary>
		[XmlAttribute ("HPTEXTTYPE")]
		public string TextType
		{
			get
			{
				if (_Type == DrawingObjectType.Image)
					return null;
				else
					return _TextType;
			}
			set 
			{
				_TextType = value;
			}
		}

		#region Image

		/// <summary>
		/// The image accessors below all read and write through SRO_ImgInfo, and only for image
		/// objects. On a text object the getters return null or 0 and the setters are ignored, so
		/// DrawingType must be Image before these are assigned.
		/// </summary>
		[XmlIgnore]
		public string ImageSource
		{
			get
			{
				if (_Type == DrawingObjectType.Image) 
				{
					return SRO_ImgInfo.src;
				} 
				else 
				{
					return null;
				}
			}
			set
			{
				if (_Type == DrawingObjectType.Image) 
				{
					SRO_ImgInfo.src = value;
				}
			}
		}

		[XmlIgnore]
		public int ImageWidth
		{
			get
			{
				if (_Type == DrawingObjectType.Image) 
				{
					return SRO_ImgInfo.width;
				} 
				else 
				{
					return 0;
				}
			}
			set
			{
				if (_Type == DrawingObjectType.Image) 
				{
					SRO_ImgInfo.width = value;
				}
			}
		}
		
		[XmlIgnore]
		public int ImageHeight
		{
			get
			{
				if (_Type == DrawingObjectType.Image) 
				{
					return SRO_ImgInfo.height;
				} 
				else 
				{
					return 0;
				}
			}
			set
			{
				if (_Type == DrawingObjectType.Image) 
				{
					SRO_ImgInfo.height = value;
				}
			}
		}	

		[XmlIgnore]
		public string ImageFilter
		{
			get
			{
				if (_Type == DrawingObjectType.Image) 
				{
					return SRO_ImgInfo.Filter;
				} 
				else 
				{
					return null;
				}
			}
			set
			{
				if (_Type == DrawingObjectType.Image) 
				{
					SRO_ImgInfo.Filter = value;
				}
			}
		}

		/// <summary>
		/// Exposes the IMG element only for images. Because IsNullable is false, text objects
		/// serialize without it. Assigning a non-null value switches the object to Image, which is
		/// how deserialization marks an image. Assigning null leaves the kind unchanged.
		/// </summary>
		[XmlElement ("IMG", IsNullable=false)]
		public ImageInfo SRO_ImgInfo{
			get{
				if (this._Type == DrawingObjectType.Image)
				{
					return this._ImgInfo;
				}
				else
				{
					return null;
				}
			}
			set{
				_ImgInfo = value;
				if (value != null)
				{
					_Type = DrawingObjectType.Image;
				}
			}
		}

		#endregion

		#region Text

		/// <summary>
		/// Plain pass-through of the HPMATCHTO attribute; a null value omits it.
		/// </summary>
		[XmlAttribute ("HPMATCHTO")]
		public string MatchTo
		{
			get{return _HPMATCHTO;}
			set{ _HPMATCHTO = value;}
		}

		/// <summary>
		/// Mirror of SRO_ImgInfo for the P element. A non-null assignment switches the object to
		/// Text, and image objects serialize without a P element.
		/// </summary>
		[XmlElement ("P", IsNullable=false)]
		public FntObject SRO_FontInfo
		{
			get
			{
				if (this._Type == DrawingObjectType.Text)
				{
					return this._FontInfo;
				}
				else
				{
					return null;
				}
			}
			set
			{
				_FontInfo = value;
				if (value != null)
				{
					_Type = DrawingObjectType.Text;
				}
			}
		}

		/// <summary>
		/// Returns or replaces the font object's StringCollection itself, not a copy, so changes
		/// made through the returned collection affect this object.
		/// </summary>
		[XmlIgnore]
		public StringCollection TextFontFamily
		{
			get
			{
				if (_Type == DrawingObjectType.Text) 
				{
					return SRO_FontInfo.FontFaces;
				} 
				else 
				{
					return null;
				}
			}
			set
			{
				if (_Type == DrawingObjectType.Text) 
				{
					SRO_FontInfo.FontFaces = value;
				}	
			}
		}

		/// <summary>
		/// For non-text objects the getter returns FontStyle.Strikeout, and the setter is ignored.
		/// </summary>
		[XmlIgnore]
		public System.Drawing.FontStyle TextFontStyle
		{
			get
			{
				if (_Type == DrawingObjectType.Text) 
				{
					return SRO_FontInfo.Font_Style;
				} 
				else 
				{
					return FontStyle.Strikeout;
				}
			}
			set
			{
				if (_Type == DrawingObjectType.Text) 
				{
					SRO_FontInfo.Font_Style = value;
				}
			}
		}

		/// <summary>
		/// For non-text objects the getter returns a new length of -1 inches rather than touching
		/// the font object.
		/// </summary>
		[XmlIgnore]
		public StyleLengthUnit TextFontSize
		{
			get
			{
				if (_Type == DrawingObjectType.Text) 
				{
					return SRO_FontInfo.Font_Size;
				} 
				else 
				{
					StyleLengthUnit styleLengthUnit = new StyleLengthUnit();
					styleLengthUnit.Value = -1;
					styleLengthUnit.Unit = System.Web.UI.WebControls.UnitType.Inch;
					return styleLengthUnit;
				}
			}
			set
			{
				if (_Type == DrawingObjectType.Text) 
				{
					SRO_FontInfo.Font_Size = value;
				}
			}
		}

		/// <summary>
		/// The setter ignores NotSet, so assigning NotSet never overwrites a stored alignment. The
		/// getter returns NotSet for images.
		/// </summary>
		[XmlIgnore]
		public System.Web.UI.WebControls.HorizontalAlign TextAlign
		{
			get
			{
				if (_Type == DrawingObjectType.Text) 
				{
					return SRO_FontInfo.TextAlignment;
				} 
				else 
				{
					return System.Web.UI.WebControls.HorizontalAlign.NotSet;
				}
			}
			set
			{
				if (_Type == DrawingObjectType.Text && value != System.Web.UI.WebControls.HorizontalAlign.NotSet) 
				{
					SRO_FontInfo.TextAlignment = value;
				}	
			}
		}

		[XmlIgnore]
		public string TextFirstLine
		{
			get
			{
				if (_Type == DrawingObjectType.Text) 
				{
					return SRO_FontInfo.FirstLine;
				} 
				else 
				{
					return null;
				}
			}
			set
			{
				if (_Type == DrawingObjectType.Text) 
				{
					SRO_FontInfo.FirstLine = value;
				}
			}
		}	

		/// <summary>
		/// An empty stored color reads as Black. The setter skips writing Black onto an empty color
		/// so the stored value stays Empty. For example, setting Black on a fresh text object keeps
		/// Color.Empty, and the getter still returns Black.
		/// </summary>
		[XmlIgnore]
		public Color TextColor
		{
			get
			{
				if (_Type == DrawingObjectType.Text) 
				{
					if (SRO_FontInfo.Color == Color.Empty) 
					{
						return Color.Black;
					} 
					else 
					{
						return SRO_FontInfo.Color;
					}
				} 
				else 
				{
					return Color.White;
				}
			}
			set
			{
				if (_Type == DrawingObjectType.Text) 
				{
					if (!(SRO_FontInfo.Color == Color.Empty && value == Color.Black)) 
					{
						SRO_FontInfo.Color = value;
					}
				}
			}
		}

		#endregion
		#endregion

		#region Statements
		[XmlIgnore]
		public bool IsPrintable
		{
			get	{ return _Printable; }
			set	{ _Printable = value; }
		}

		[XmlIgnore]
		public bool NeverPrint
		{
			get { return _NeverPrint; }
			set { _NeverPrint = value; }
		}

		/// <summary>
		/// Runtime-only flag marked XmlIgnore, so it is never serialized.
		/// </summary>
		[XmlIgnore]
		public bool IsPrinting
		{
			get { return _Printing; }
			set { _Printing = value; }
		}
		#endregion

		#region Public Function

		[XmlIgnore]
		public LogicalPage Parent
		{
			get { return _Parent; }
			set { _Parent = value; }
		}

		/// <summary>
		/// Copies the Style base first, then sets DrawingType before the image and text accessors,
		/// since those setters only act when the kind matches. Reference values such as the
		/// font-face StringCollection and Parent are shared with the source, not duplicated. Tag is
		/// not copied. For an image source, TextType reads as null, so the clone's text type
		/// becomes null.
		/// </summary>
		public DrawingObject Clone()
		{
			DrawingObject o = new DrawingObject();
			this.CloneStyle(o);
			o.DrawingType = this.DrawingType;
			o.AutoRotate = this.AutoRotate;
			o.CropHeight = this.CropHeight;
			o.CropLeft = this.CropLeft;
			o.CropTop = this.CropTop;
			o.CropWidth = this.CropWidth;
			o.HPPageType = this.HPPageType;
			o.Id = this.Id;
			o.ImageFilter = this.ImageFilter;
			o.ImageHeight = this.ImageHeight;
			o.ImageRotation = this.ImageRotation;
			o.ImageSource = this.ImageSource;
			o.ImageWidth = this.ImageWidth;
			o.MatchTo = this.MatchTo;
			o.MultiLine = this.MultiLine;
			o.PreserveAspectRatio = this.PreserveAspectRatio;
			o.TextAlign = this.TextAlign;
			o.TextColor = this.TextColor;
			o.TextFirstLine = this.TextFirstLine;
			o.TextFontFamily = this.TextFontFamily;
			o.TextFontSize = this.TextFontSize;
			o.TextFontStyle = this.TextFontStyle;
			o.UsingBestFit = this.UsingBestFit;
			o.TextType = this.TextType;
			o.IsPrintable = this.IsPrintable;
			o.IsPrinting = this.IsPrinting;
			o.UseDefaultText = this.UseDefaultText;
			o.Parent = this.Parent;
			o.TrayPosition = this.TrayPosition;
			o.GroupNumber = this.GroupNumber;
			o.IsPrintable = this.IsPrintable;
			o.NeverPrint = this.NeverPrint;
			return o;
		}

		#endregion

		#region Utility Functions
		/// <summary>
		/// Maps the enum to its attribute text. HPType.None, or any value not listed, returns null.
		/// "photo-Insertable" keeps its capital I, which still round-trips because ConvertToHPType
		/// compares case-insensitively.
		/// </summary>
		public static string ConvertToStringType(HPType type)
		{
			string strType = null;
			if (type == HPType.Page)
			{
				strType = "page";
			}
			else if (type == HPType.SubPage)
			{
				strType = "sub-page";
			}
			else if (type == HPType.PhotoInsertable)
			{
				strType = "photo-Insertable";
			}
			else if (type == HPType.PhotoThumbnail)
			{
				strType = "photo-thumbnail";
			}
			else if (type == HPType.PhotoDecoration)
			{
				strType = "photo-decoration";
			}
			else if (type == HPType.PhotoEmpty)
			{
				strType = "photo-empty";
			}
			else if (type == HPType.TextEditabe)
			{
				strType = "text-editable";
			}
			else if (type == HPType.TextStatic)
			{
				strType = "text-static";
			}
			else if (type == HPType.BorderOnly)
			{
				strType = "border-only";
			}
			return strType;
		}

		/// <summary>
		/// Compares case-insensitively against each known name. Null, empty or unmatched text
		/// yields HPType.None rather than an exception.
		/// </summary>
		public static HPType ConvertToHPType(string st)
		{
			HPType result;
			if (string.Compare(st, "page", true, CultureInfo.InvariantCulture) == 0)
			{
				result = HPType.Page;
			}
			else if (string.Compare(st, "sub-page", true, CultureInfo.InvariantCulture) == 0)
			{
				result = HPType.SubPage;
			}
			else if (string.Compare(st, "text-editable", true, CultureInfo.InvariantCulture) == 0)
			{
				result = HPType.TextEditabe;
			}
			else if (string.Compare(st, "text-static", true, CultureInfo.InvariantCulture) == 0)
			{
				result = HPType.TextStatic;
			}
			else if (string.Compare(st, "photo-decoration", true, CultureInfo.InvariantCulture) == 0)
			{
				result = HPType.PhotoDecoration;
			}
			else if (string.Compare(st, "photo-empty", true, CultureInfo.InvariantCulture) == 0)
			{
				result = HPType.PhotoEmpty;
			}
			else if (string.Compare(st, "photo-Insertable", true, CultureInfo.InvariantCulture) == 0)
			{
				result = HPType.PhotoInsertable;
			}
			else if (string.Compare(st, "photo-thumbnail", true, CultureInfo.InvariantCulture) == 0)
			{
				result = HPType.PhotoThumbnail;
			}
			else if (string.Compare(st, "border-only", true, CultureInfo.InvariantCulture) == 0)
			{
				result = HPType.BorderOnly;
			}
			else
			{
				result = HPType.None;
			}
			return result;
		}

		/// <summary>
		/// Returns None for non-text objects. Text objects return Caption when _TextType equals
		/// "caption" in any case, which is the field default, and NonCaption for anything else,
		/// including null.
		/// </summary>
		public HPCaptionTextType GetTextType()
		{
			HPCaptionTextType captionType = HPCaptionTextType.None;
			if (_Type == DrawingObjectType.Text)
				{
				if (String.Compare(this._TextType, "caption", true, CultureInfo.InvariantCulture) == 0)
				{
					captionType = HPCaptionTextType.Caption;
				}
				else
				{
					captionType = HPCaptionTextType.NonCaption;
				}
			}
			return captionType;
		}
		#endregion
	}

	/// <summary>
	/// Summary description for ImageInfo.
	/// </summary>
	[XmlRoot(Namespace="", IsNullable=false)]
	public class ImageInfo: Style
	{
		/// <summary>
		/// Backing fields for the height, src and width attributes of the IMG element.
		/// </summary>
		int			_height;
		string		_src;
		int			_width;

		public ImageInfo()
		{}

		[XmlAttribute]
		public int height{
			get{return this._height;}
			set{this._height = value;}
		}
				
		[XmlAttribute]
		public string src{
			get{return this._src;}
			set{this._src = value;}
		}
		
		[XmlAttribute]
		public int width{
			get{return this._width;}
			set{this._width = value;}
		}
	}
	

	/// <summary>
	/// Summary description for TextElement.
	/// </summary>
	[XmlRoot(Namespace="", IsNullable=false)]
	public class FntObject: Style
	{	
		/// <summary>
		/// Holds the whole text of the P element, with lines joined by CRLF.
		/// </summary>
		private string _FirstLine;

		public FntObject()
		{
		}

		
		[XmlIgnore()]
		public string FirstLine{ 
			get{ return _FirstLine; }
			set{ _FirstLine = value; }
		}
		/// <summary>
		/// Maps the element's text content. The first assignment stores the value, and each later
		/// non-null assignment appends it after a CRLF. For example, assigning "A" and then "B"
		/// gives "A\r\nB". The getter returns the joined string.
		/// </summary>
		[XmlText]
		public string EndTexts{
			get{ return _FirstLine; }
			set
			{
				if (_FirstLine == null)
					_FirstLine = value;
				else
				if (value != null)
					_FirstLine += "\r\n" + value;
				

			}
		}
		/// <summary>
		/// The getter always returns null, so no BR elements are written.
		/// </summary>
		[XmlElement("BR", IsNullable=false)]
		public string[] MiddleLines{
			get{ return null; }
		}
	}
	
	#endregion
	#region SourceTargetFilesCollection
	/// <summary>
	/// One image copy record: the page file it came from, the image path as found, and the name or
	/// path it should have at the target.
	/// </summary>
	public class SourceTargetFiles
	{
		string _TemplateFile = null;
		string _SourceFile = null;
		string _TargetFile = null;
	
		public SourceTargetFiles()
		{
		}

		public string SourceFile
		{
			get {return _SourceFile;}
			set{_SourceFile = value;}
		}

		public string TargetFile
		{
			get {return _TargetFile;}
			set{_TargetFile = value;}
		}

		public string TemplateFile
		{
			get {return _TemplateFile;}
			set{_TemplateFile = value;}
		}
	}

	


	public class
	SourceTargetFilesCollection : ICollection
	{
		/// <summary>
		/// Untyped ArrayList storage. The typed Add keeps it holding only SourceTargetFiles, which
		/// the indexer's cast relies on.
		/// </summary>
		ArrayList _Items = new ArrayList();
	
		//------------------------------------------------
		//
		//  Class Properties
		//
		//------------------------------------------------

		public SourceTargetFiles this[int index]  
		{
			get
			{ 
				return((SourceTargetFiles)_Items[index]);
			}
		}

		//------------------------------------------------
		//
		//  Interface implementations
		//
		//------------------------------------------------

		public void CopyTo(Array a, int index)
		{
			_Items.CopyTo(a, index);
		}
		public int Count
		{
			get
			{
				return(_Items.Count);
			}
		}
		/// <summary>
		/// Returns this collection as the lock object, and IsSynchronized reports false; no locking
		/// is done internally.
		/// </summary>
		public object SyncRoot
		{
			get
			{
				return(this);
			}
		}
		public bool IsSynchronized
		{
			get
			{
				return(false);
			}
		}
		public IEnumerator GetEnumerator()
		{
			return(_Items.GetEnumerator());
		}

		/// <summary>
		/// Returns the index of the new entry as given by ArrayList.Add. Duplicates and null are
		/// accepted.
		/// </summary>
		public int Add(SourceTargetFiles newPair)
		{
			return _Items.Add(newPair);
		}
		/// <summary>
		/// Removes the first matching entry, and does nothing if none is found.
		/// </summary>
		public void Remove(SourceTargetFiles newPair)
		{
			_Items.Remove(newPair);
		}
		/// <summary>
		/// Empties the list by removing the range from 0 to Count.
		/// </summary>
		public void RemoveAll()
		{
			_Items.RemoveRange(0, _Items.Count);
		}
	}
	#endregion
	#region PhysicalPages
	/// <summary>
	/// Typed wrapper over an ArrayList of PhysicalPage. CollectionName is only stored and is not
	/// used by the collection logic.
	/// </summary>
	public class 
	PhysicalPages : ICollection
	{	
		private string _CollectionName;

		public string CollectionName
		{
			get{ return _CollectionName; }
			set{ _CollectionName = value; }
		}

		ArrayList _Items = new ArrayList();
    
		//------------------------------------------------
		//
		//  Class Properties
		//
		//------------------------------------------------

		public PhysicalPage this[int index]  
		{
			get
			{ 
				return((PhysicalPage)_Items[index]);
			}
		}

		//------------------------------------------------
		//
		//  Interface implementations
		//
		//------------------------------------------------

		public void CopyTo(Array a, int index)
		{
			_Items.CopyTo(a, index);
		}
		public int Count
		{
			get
			{
				return(_Items.Count);
			}
		}
		public object SyncRoot
		{
			get
			{
				return(this);
			}
		}
		public bool IsSynchronized
		{
			get
			{
				return(false);
			}
		}
		public IEnumerator GetEnumerator()
		{
			return(_Items.GetEnumerator());
		}

		public void Add(PhysicalPage newPage)
		{
			_Items.Add(newPage);
		}
		public void Remove(PhysicalPage newPage)
		{
			_Items.Remove(newPage);
		}
		public void RemoveAll()
		{
			_Items.RemoveRange(0, _Items.Count);
		}
		/// <summary>
		/// Deep copy: each page is copied through PhysicalPage.Clone. CollectionName is not carried
		/// over to the new collection.
		/// </summary>
		public PhysicalPages Clone()
		{
			PhysicalPages pages = new PhysicalPages();
			for (int i=0; i<this._Items.Count; i++)
			{
				PhysicalPage p =((PhysicalPage)_Items[i]).Clone();
				pages.Add(p);
			}
			return pages;
		}
	}
	#endregion
	#region LogicalPages
	/// <summary>
	/// Typed ArrayList wrapper for logical pages, with the same members as PhysicalPages except for
	/// Clone.
	/// </summary>
	public class 
	LogicalPageCollection : ICollection
	{	
		private string _CollectionName;

		public string CollectionName
		{
			get{ return _CollectionName; }
			set{ _CollectionName = value; }
		}

		ArrayList _Items = new ArrayList();
    
		//------------------------------------------------
		//
		//  Class Properties
		//
		//------------------------------------------------

		public LogicalPage this[int index]  
		{
			get
			{ 
				return((LogicalPage)_Items[index]);
			}
		}

		//------------------------------------------------
		//
		//  Interface implementations
		//
		//------------------------------------------------

		public void CopyTo(Array a, int index)
		{
			_Items.CopyTo(a, index);
		}
		public int Count
		{
			get
			{
				return(_Items.Count);
			}
		}
		public object SyncRoot
		{
			get
			{
				return(this);
			}
		}
		public bool IsSynchronized
		{
			get
			{
				return(false);
			}
		}
		public IEnumerator GetEnumerator()
		{
			return(_Items.GetEnumerator());
		}

		public int Add(LogicalPage newPage)
		{
			return _Items.Add(newPage);
		}
		public void Remove(LogicalPage newPage)
		{
			_Items.Remove(newPage);
		}
		public void RemoveAll()
		{
			_Items.RemoveRange(0, _Items.Count);
		}
	}
	#endregion
	#region PhysicalPage
	/// <summary>
	/// Root element is HTML. The public Header and Body fields become the HEAD and BODY elements,
	/// while the XmlIgnore properties below forward to Body or Body.Page, so those must be
	/// populated before the properties are used.
	/// </summary>
	[XmlRoot (ElementName="HTML", IsNullable=true)]
	public class PhysicalPage
	{
		string	_FileName;
		[XmlElement (ElementName="HEAD")] 
		public	PhysicalPageHeader	Header;
		[XmlElement (ElementName="BODY")] 
		public	PhysicalPageBody	Body;
		TemplateDuplex				_Duplex = TemplateDuplex.Front;

		//Constructor
		public PhysicalPage()
		{
		}

		/// <summary>
		/// Compares only the file-name part of each recorded SourceFile with FileName,
		/// case-insensitively, and returns false for a null or empty collection.
		/// UpdateImageLocations calls it before adding the current entry, so an image never matches
		/// itself.
		/// </summary>
		private bool CheckforDuplicateFileName(SourceTargetFilesCollection coll, string FileName)
		{
			bool isDuplicate = false;
			for (int i=0; coll != null && i<coll.Count; i++)
			{
				if (string.Compare(Path.GetFileName(coll[i].SourceFile), FileName, true, CultureInfo.InvariantCulture) == 0)
				{
					isDuplicate = true;
					break;
				}
			}

			return isDuplicate;
		}

		#region Statements
		[XmlIgnore]
		public TemplateDuplex Duplex
		{
			get { return _Duplex; }
			set { _Duplex = value; }
		}

		[XmlIgnore]
		public string FileName
		{
			get { return _FileName; }
			set { _FileName = value; }
		}

		[XmlIgnore]
		public string Title
		{
			get{ return Header.TITLE; }
			set{ Header.TITLE = value; }
		}

		[XmlIgnore]
		public Color BackgroundColor
		{
			get { return Body.BackgroundColor; }
			set { Body.BackgroundColor = value; }
		}

		[XmlIgnore]
		public string Id
		{
			get{ return Body.Page.id; }
			set{ Body.Page.id = value; }
		}

		[XmlIgnore]
		public string Size
		{
			get{ return Body.Page.HPPAGESIZENAME; }
			set{Body.Page.HPPAGESIZENAME = value;}
		}

		[XmlIgnore]
		public HPPageOrientation HPPageOrientation
		{
			get{ return Body.Page.HPPageOrientationValue; }
			set{Body.Page.HPPageOrientationValue = value;}
		}

		[XmlIgnore]
		public HPType HPPageType
		{
			get{ return Body.Page.HPPageType; }
			set{ Body.Page.HPPageType = value; }
		}

		[XmlIgnore]
		public int ZIndex
		{
			get{ return Body.Page.Z_index; }
			set{ Body.Page.Z_index = value; }
		}

		[XmlIgnore]
		public StyleLengthUnit Left
		{
			get{return Body.Page.Left;}
			set{Body.Page.Left = value;}
		}

		[XmlIgnore]
		public StyleLengthUnit Top
		{
			get{return Body.Page.Top;}
			set{Body.Page.Top = value;}
		}

		[XmlIgnore]
		public StyleLengthUnit Width
		{
			get{ return Body.Page.Width; }
			set{ Body.Page.Width = value; }
		}

		[XmlIgnore]
		public StyleLengthUnit Height
		{
			get{return Body.Page.Height;}
			set{Body.Page.Height = value;}
		}

		[XmlIgnore]
		public StylePosType PositionType
		{
			get{return Body.Page.PositionType;}
			set{Body.Page.PositionType = value;}
		}

		[XmlIgnore]
		public bool Scalable
		{
			get{return Body.Page.Scalable;}
			set{Body.Page.Scalable = value;}
		}

		/// <summary>
		/// Array of logical pages taken from Body.Page.LPages; UpdateImageLocations iterates over
		/// it.
		/// </summary>
		[XmlIgnore]
		public LogicalPage[] LogicalPages
		{
			get { return Body.Page.LPages; }
		}

		#endregion
		/// <summary>
		/// Clones Body and Header and copies Duplex and FileName. The header clone carries only the
		/// title.
		/// </summary>
		public PhysicalPage Clone()
		{
			PhysicalPage page = new PhysicalPage();
			page.Body = this.Body.Clone();
			page.Duplex = this.Duplex;
			page.FileName = this.FileName;
			page.Header = this.Header.Clone();

			return page;
		}


        /// <summary>
        /// Defaults to the flattening mode, in which image paths are reduced to bare file names.
        /// </summary>
        public StringCollection UpdateImageLocations(SourceTargetFilesCollection coll, int layoutIndex, int pageIndex)
        {
			return UpdateImageLocations(coll, layoutIndex, pageIndex, true);
        }
        #region Update Image Location
        /// <summary>
        /// Visits each drawing object on each logical page, acting on images whose page type is not
        /// PhotoEmpty. In flattening mode it reduces each image path to a bare file name and
        /// records the original path as the source. In the other mode it makes relative paths
        /// absolute and records the same path as both source and target. Each record is appended to
        /// coll when coll is not null. The return value lists the renamed files, or is null if
        /// nothing was renamed.
        /// </summary>
        public StringCollection UpdateImageLocations(SourceTargetFilesCollection coll, int layoutIndex, int pageIndex, bool updateToOnlyFilename)
        {
            SourceTargetFiles p;
            StringCollection renamedFiles = null;
            //Loop through page elements to collect image locations
            for (int i = 0; i < this.LogicalPages.Length; i++)
            {
                // DrawingObjects is untyped, so each item is cast to DrawingObject.
                for (int k = 0; k < LogicalPages[i].DrawingObjects.Count; k++)
                {
                    p = new SourceTargetFiles();
                    DrawingObject b = (DrawingObject)LogicalPages[i].DrawingObjects[k];
                    if (b.DrawingType == DrawingObjectType.Image && b.HPPageType != Projects.HPType.PhotoEmpty)
                    {
						// A clash is checked only against sources already in coll. Only
						// PhotoInsertable images are renamed; other types with a clashing name
						// keep the bare name.
						if (updateToOnlyFilename)//The foloowing code would change the filename because of the merged flattened files all have to be in the same directory.
						{
							p.TemplateFile = this.FileName;
							p.SourceFile = b.ImageSource;
							//If we find a file with a duplicate filename, we need to change the filename in the template xml.
							if (CheckforDuplicateFileName(coll, Path.GetFileName(b.ImageSource)) && b.HPPageType == Projects.HPType.PhotoInsertable)
							{
								if (renamedFiles == null)
									renamedFiles = new StringCollection();
                    
								// The tag joins the four indices with no separators. For example,
								// layout 1, page 0, logical page 2 and object 3 give "_1023".
								string tag = "_" + layoutIndex.ToString(CultureInfo.InvariantCulture)
									+ pageIndex.ToString(CultureInfo.InvariantCulture)
									+ i.ToString(CultureInfo.InvariantCulture)
									+ k.ToString(CultureInfo.InvariantCulture);

								// The directory is stripped first, and then the tag is inserted
								// before the last dot. Continuing the example, "C:\pics\beach.jpg"
								// becomes "beach_1023.jpg".
								b.ImageSource = Path.GetFileName(b.ImageSource);
								b.ImageSource = b.ImageSource.Insert(b.ImageSource.LastIndexOf('.'), tag);
								renamedFiles.Add(b.ImageSource);
							}
							else
							{
								b.ImageSource = Path.GetFileName(b.ImageSource);
							}
							// The target is the name after any renaming, while SourceFile keeps
							// the original full path so the copy step can find the file.
							p.TargetFile = b.ImageSource;
							if (coll != null) 
							{
								coll.Add(p);
							}
						}
						else
						{
							// Blank or whitespace-only sources are skipped without adding a
							// record.
							if (b.ImageSource.Trim().Length > 0) 
							{
								try 
								{
									if (!Path.IsPathRooted(b.ImageSource)) 
									{
										// Relative paths are resolved against the process's
										// current directory.
										b.ImageSource = Path.GetFullPath(b.ImageSource);
									}
									p.TemplateFile = this.FileName;
									p.SourceFile = b.ImageSource;
									p.TargetFile = b.ImageSource;
									if (coll != null) 
									{
										coll.Add(p);
									}
                                }
                                catch (Exception eee)
                                {
                                    // A path that fails to resolve is skipped: the exception
                                    // message is only stored locally, no record is added, and the
                                    // loop continues.
                                    string filename = eee.Message;
                                }
                            }
						}
                    }
                }
            }
            // Null unless at least one PhotoInsertable image was renamed.
            return renamedFiles;
        }
        #endregion
	}
	#endregion

	#region PhysicalPageHeader
	/// <summary>
	/// HEAD content. TITLE is serialized as a child element named after the property, and each
	/// MetaData becomes a META element.
	/// </summary>
	public class PhysicalPageHeader
	{
		string						_Title;
		[XmlElement (ElementName="META", IsNullable=false)] 
		public	MetaData[]			MetaDatas;

		#region Statements
		public string		TITLE
		{
			get { return _Title; }
			set { _Title = value; }
		}
		#endregion
		
		#region Public Functions
		/// <summary>
		/// Copies only the title, so the clone has no META entries.
		/// </summary>
		public PhysicalPageHeader Clone()
		{
			PhysicalPageHeader p = new PhysicalPageHeader();
			p.TITLE = this.TITLE;
			return p;
		}
		#endregion
	}
	#endregion

	#region MetaData
	/// <summary>
	/// A single META element whose name and content fields are written as attributes.
	/// </summary>
	public class MetaData
	{
		[XmlAttribute] 
		public string name;
		[XmlAttribute] 
		public string content;
	}
	#endregion
}
