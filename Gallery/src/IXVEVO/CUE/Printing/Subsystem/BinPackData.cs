using System;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;

using IXVEVO.CUE.Utilities.DateStamp;
using IXVEVO.CUE.Utilities.WorldPhoto;
using IXVEVO.CUE.Utilities.Diagnostics;

namespace IXVEVO.CUE.Printing.Subsystem
{
	///<summary>
	/// A XML based format used to pass information to the print engine.
	///</summary>
	[XmlRoot (Namespace="", IsNullable = false)]
	public partial class BinPackData : ICloneable
	{
        #region Private Members

        /// <summary>
        /// This defaults to a zero width in the enum's default unit until it is set.
        /// </summary>
        private OneDimUnits _WhiteBorder;
        private string _Version = string.Empty;
        private string _Originator = "unknown";
        /// <summary>
        /// This plug-in name is the default until a caller assigns another.
        /// </summary>
        private string _HpLayoutPlugInName = "BinPacking.1";
        /// <summary>
        /// The list is created here and PhotoList has no setter, so it is never null and callers
        /// fill it in place.
        /// </summary>
        private PhotoCollection _PhotoList = new PhotoCollection ();
        private Rectangle _PagePrintableArea = Rectangle.Empty;
        private Point _PagePhysicalOffsets = Point.Empty;
        private bool _Landscape = false;
        private int _PaperWidth = 0;
        private int _PaperHeight = 0;
        private bool _UseEmbeddedPrintData = false;

        internal class Tracing
        {
            private Tracing ()
            {
            }

            internal static TraceOptionSwitch _TraceOptionSwitch = null;
            public static TraceOptionSwitch GetTrace ()
            {
                // The switch is created lazily on first use. The check is not locked, so
                // concurrent first calls may each build one and the last write wins.
                if (null == _TraceOptionSwitch)
                {		
                    _TraceOptionSwitch = new TraceOptionSwitch ("hpqdmbpk.trcf",
                        "BinPackDataTracing", "BinPackDataTracing");

                    return _TraceOptionSwitch;
                }
                else
                {
                    return _TraceOptionSwitch;
                }
            }
        }
        #endregion
        #region Constructor
        public BinPackData ( )
        {
            // Every new instance reports version 1.1, even though the field initializer gives an
            // empty string.
            _Version = "1.1";
        }
        #endregion
      

        #region Public Properties
        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>The version.</value>
        public string Version
        {
            get
            {
                return _Version;
            }
            set
            {
                _Version = value;
            }
        }
        /// <summary>
        /// Gets or sets the originator.
        /// </summary>
        /// <value>The originator.</value>
        public string Originator
        {
            get
            {
                return _Originator;
            }
            set
            {
                _Originator = value;
            }
        }
        /// <summary>
        /// Gets or sets the name of the Plug In 
        /// that will perform the IXVEVO layout.
        /// </summary>
        /// <value>The name of the IXVEVO layout plug in.</value>
        public string HpLayoutPlugInName
        {
            get
            {
                return _HpLayoutPlugInName;
            }
            set
            {
                _HpLayoutPlugInName = value;
            }
        }
        /// <summary>
        /// Gets or sets the white border.
        /// </summary>
        /// <value>The white border.</value>
        public OneDimUnits WhiteBorder
        {
            get
            {
                return _WhiteBorder;
            }
            set
            {
                _WhiteBorder = value;
            }
        }
        /// <summary>
        /// Gets the photo list.
        /// </summary>
        /// <value>The photo list.</value>
        public PhotoCollection PhotoList
        {
            get
            {
                return _PhotoList;
            }
        }
        /// <summary>
        /// Gets or sets the page printable area.
        /// </summary>
        /// <value>The page printable area.</value>
        public Rectangle PagePrintableArea
        {
            get
            {
                return _PagePrintableArea;
            }
            set
            {
                _PagePrintableArea = value;
            }
        }
        /// <summary>
        /// Gets or sets the page physical offsets.
        /// </summary>
        /// <value>The page physical offsets.</value>
        public Point PagePhysicalOffsets
        {
            get
            {
                return _PagePhysicalOffsets;
            }
            set
            {
                _PagePhysicalOffsets = value;
            }
        }
        /// <summary>
        /// Gets or sets the height of the paper.
        /// </summary>
        /// <value>The height of the paper.</value>
        public int PaperHeight
        {
            get
            {
                return _PaperHeight;
            }
            set
            {
                _PaperHeight = value;
            }
        }
        /// <summary>
        /// Gets or sets the width of the paper.
        /// </summary>
        /// <value>The width of the paper.</value>
        public int PaperWidth
        {
            get
            {
                return _PaperWidth;
            }
            set
            {
                _PaperWidth = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="BinPackData"/> is landscape.
        /// </summary>
        /// <value><c>true</c> if landscape; otherwise, <c>false</c>.</value>
        public bool Landscape
        {
            get
            {
                return _Landscape;
            }
            set
            {
                _Landscape = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [use embedded print data].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [use embedded print data]; otherwise, <c>false</c>.
        /// </value>
        public bool UseEmbeddedPrintData
        {
            get
            {
                return _UseEmbeddedPrintData;
            }
            set
            {
                _UseEmbeddedPrintData = value;
            }
        }
        #endregion
        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <returns></returns>
        public override string  ToString()
        {
            string strTmp = string.Empty;

            strTmp = string.Format("Version: {0}\r\nOriginator: {1}\r\nHpLayoutPlugInName: {2}",
                Version,Originator,HpLayoutPlugInName);

            // ToString on OneDimUnits is a struct call and cannot fail on null.
            strTmp += "\r\nWhiteBorder: " + WhiteBorder.ToString ();

            // Each photo entry begins with its own line break, so no separator is added here.
            strTmp += PhotoList.ToString();

            return strTmp ;
        }
    }
	[ Serializable ]
	public struct OneDimUnits
	{
		#region Member fields
		private float _Width;
		private UnitEnum _Units;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>The width.</value>
        public float Width
        {
            get
            {
                return _Width;
            }
            set
            {
                // Negative widths are clamped to zero. NaN compares false and is stored as 0 too.
                _Width = value >= 0 ? value : 0;
            }
        }

        /// <summary>
        /// Gets or sets the units.
        /// </summary>
        /// <value>The units.</value>
        public UnitEnum Units
        {
            get
            {
                return _Units;
            }
            set
            {
                _Units = value;
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="OneDimUnits"/> struct.
        /// </summary>
        /// <param name="w">The w.</param>
        /// <param name="ue">The ue.</param>
        public OneDimUnits(float w, UnitEnum ue)
        {
            // The constructor stores the width as given, so a negative value passed here is kept;
            // only the Width setter clamps to zero.
            _Width = w;
            _Units = ue;
        }
        #endregion
        #region Public methods
        /// <summary>
        /// Standardizes this instance.
        /// </summary>
        /// <returns></returns>
        public int Standardize ()
        {
            // Any unit outside Inches, Centimeters and Millimeters falls through the switch and
            // yields 0, the same as a zero width.
            int stdVal = 0 ;

            switch ( _Units )
            {
                case UnitEnum.Inches:
                // Convert.ToInt32 on a double rounds half to even, so 1.005 inches gives 100 or
                // 101 depending on float error, not always up.
                stdVal = Convert.ToInt32 (_Width * 100.0, CultureInfo.InvariantCulture);
                break;

                case UnitEnum.Centimeters:
                // Centimeters become hundredths of an inch by dividing by 2.54; for example 10 cm
                // gives 1000 / 2.54 = 393.7, rounded to 394.
                stdVal = Convert.ToInt32 (_Width * 100.0 / 2.54, CultureInfo.InvariantCulture);
                break;

                case UnitEnum.Millimeters:
                // Millimeters divide by 25.4; for example 5 mm gives 500 / 25.4 = 19.69, rounded
                // to 20. A width large enough to overflow Int32 throws OverflowException.
                stdVal = Convert.ToInt32 (_Width * 100.0 / 25.4,CultureInfo.InvariantCulture);
                break;
            }
            return stdVal ;
        }
        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <returns></returns>
        public override string ToString ()
        {
            return string.Format ("{0} {1}", _Width, _Units);
        }
        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"></see> is equal to the current <see cref="T:System.Object"></see>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"></see> to compare with the current <see cref="T:System.Object"></see>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"></see> is equal to the current <see cref="T:System.Object"></see>; otherwise, false.
        /// </returns>
        public override bool Equals ( object obj )
        {
            if (obj == null || this.GetType () != obj.GetType ())
            {
                return false;
            }

            OneDimUnits that = (OneDimUnits) obj;

            // Exact float comparison is used, so a width of 2.54 and one computed as 254 / 100f
            // may not compare equal.
            if (that.Width!=this.Width)
            {
                return false;
            }
            if (that.Units != this.Units)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"></see>.
        /// </returns>
        public override int GetHashCode ()
        {
            // XOR of the parts; equal values always hash equally because Equals compares these
            // same two fields.
            return Width.GetHashCode () ^ Units.GetHashCode () ;
        }
        #endregion
        #region Operators
        /// <summary>
        /// Operator ==s the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns></returns>
        public static bool operator == (OneDimUnits x, OneDimUnits y)
        {
            // object.Equals boxes both structs and calls the Equals override, so == and Equals
            // always agree.
            return object.Equals (x, y);
        }

        /// <summary>
        /// Operator !=s the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns></returns>
        public static bool operator != (OneDimUnits x, OneDimUnits y)
        {
            return (!(x == y));
        }
        #endregion
    }
    [Serializable]
    public struct TwoDimUnits
    {
        #region Member fields
        private float _Width;
        private float _Height;
        private UnitEnum _Units;
        #endregion
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="TwoDimUnits"/> struct.
        /// </summary>
        /// <param name="w">The w.</param>
        /// <param name="h">The h.</param>
        /// <param name="ue">The ue.</param>
        public TwoDimUnits(float w, float h, UnitEnum ue)
        {
            // The constructor stores values as given; only the Width and Height setters clamp
            // negatives to zero.
            _Width = w;
            _Height = h;
            _Units = ue;
        } 
        #endregion
        #region Public Methods
        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("{0} x {1} {2}", _Width, _Height, _Units);

        }
        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"></see> is equal to the current <see cref="T:System.Object"></see>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"></see> to compare with the current <see cref="T:System.Object"></see>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"></see> is equal to the current <see cref="T:System.Object"></see>; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            TwoDimUnits that = (TwoDimUnits)obj;

            if (that._Width != this._Width)
            {
                return false;
            }
            if (that._Height != this._Height)
            {
                return false;
            }
            if (that._Units != this._Units)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"></see>.
        /// </returns>
        public override int GetHashCode()
        {
            return (_Width.GetHashCode() ^ _Height.GetHashCode() ^ _Units.GetHashCode());
        }

        /// <summary>
        /// Operator ==s the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns></returns>
        public static bool operator == (TwoDimUnits x, TwoDimUnits y)
        {
            // This boxes both values and defers to the Equals override above.
            return object.Equals(x, y);

        }
        /// <summary>
        /// Operator !=s the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns></returns>
        public static bool operator != (TwoDimUnits x, TwoDimUnits y)
        {
            return (!(x == y));
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>The width.</value>
        public float Width
        {
            get
            {
                return _Width;
            }
            set
            {
                // Negative widths are clamped to zero, as in OneDimUnits.
                _Width = value >= 0 ? value : 0;
            }
        }
        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value>The height.</value>
        public float Height
        {
            get
            {
                return _Height;
            }
            set
            {
                // Negative heights are clamped to zero.
                _Height = value >= 0 ? value : 0;
            }
        }
        /// <summary>
        /// Gets or sets the units.
        /// </summary>
        /// <value>The units.</value>
        public UnitEnum Units
        {
            get
            {
                return _Units;
            }
            set
            {
                _Units = value;
            }
        } 
        #endregion
        #region Public methods
        /// <summary>
        /// Standardizes this instance.
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Size Standardize()
        {
            int _width, _height;
            
            // Each side is converted on its own, so each is rounded independently to hundredths of
            // an inch.
            _width = (new OneDimUnits(_Width, _Units)).Standardize();
            _height = (new OneDimUnits(_Height, _Units)).Standardize();

            // The result is always portrait: the smaller side is width. A 6 x 4 inch size and a 4
            // x 6 inch size both give Size(400, 600), so callers cannot recover orientation from
            // this value.
            if (_width > _height)
            {
                int tmp = _height;
                _height = _width;
                _width = tmp;
            }

            return new System.Drawing.Size(_width, _height);
        } 
        #endregion
    }
    /// <summary>
    /// A collection of photos.
    /// <br/>
    /// Each item is :class:`IXVEVO.CUE.Printing.Subsystem.Photo`.
    /// </summary>
	[XmlRoot (Namespace="", IsNullable = false)]
	public class PhotoCollection : System.Collections.CollectionBase, ICloneable
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="PhotoCollection"/> class.
        /// </summary>
        public PhotoCollection ()
		{

		}

        #region Public Methods
        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Add (Photo item)
		{
			base.List.Add (item);
		}

        /// <summary>
        /// Inserts the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The item.</param>
        public void Insert (Int32 index, Photo item)
		{
			// index == Count is allowed and appends at the end. Anything outside 0..Count throws
			// ArgumentException rather than ArgumentOutOfRangeException.
			if (index > base.Count || index < 0)
			{
				throw (new System.ArgumentException ("Argument out of range","index"));
			}
			else
			{
				base.List.Insert (index, item);
			}
		}

        /// <summary>
        /// Removes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Remove (Photo item)
		{
			// CollectionBase removal throws ArgumentException when the item is absent. It matches
			// by Equals, so for PhotoSize it removes the first value-equal entry.
			base.List.Remove (item);
		}

        /// <summary>
        /// Gets or sets the <see cref="IXVEVO.CUE.Printing.Subsystem.Photo"/> at the specified index.
        /// </summary>
        /// <value></value>
        public Photo this [int index]
		{
			get
			{
				return (Photo) base.List [index];
			}
			set
			{
				base.List [index] = value;
			}
		}

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string strTmp = "";
            for(int i=0 ; i<base.Count ; i++)
            {
                // Each entry is prefixed with a line break, so the result starts with one; an
                // empty collection gives an empty string. A null item would throw.
                strTmp += "\r\n"+this[i].ToString () ;
            }
            return strTmp;
        } 
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            PhotoCollection that = new PhotoCollection();

            for (int i = 0; i < this.Count ; i++)
            {
                // Each photo is cloned, so the new collection shares no Photo instances with this
                // one. A null entry would throw here.
                that.Add((Photo)this[i].Clone());
            }

            return that;
        }

        #endregion
    }


    /// <summary>
    /// A collection of one or more 
    /// :class:`IXVEVO.CUE.Printing.Subsystem.PhotoSize` objects.
    /// Each photo size object has its own size definition
    /// and quantity.
    /// </summary>
	[XmlRoot (Namespace="", IsNullable = false)]
	public class PhotoSizeCollection : System.Collections.CollectionBase, ICloneable
    {

        #region ICloneable Members
        /// <summary>
        /// Initializes a new instance of the <see cref="PhotoSizeCollection"/> class.
        /// </summary>
        public PhotoSizeCollection()
		{
		}

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            PhotoSizeCollection that = new PhotoSizeCollection();

            for(int i=0 ; i < this.Count ; i++)
            {
                // Each size is cloned; a null entry would throw here.
                that.Add ((PhotoSize)this[i].Clone ());
            }

            return that;
        }

        #endregion
        #region Public methods
        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Add (PhotoSize item)
		{
			base.List.Add (item);
		}

        /// <summary>
        /// Inserts the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The item.</param>
        public void Insert (Int32 index, PhotoSize item)
		{
			// The bounds match PhotoCollection.Insert: 0..Count inclusive.
			if (index > base.Count || index < 0)
			{
				throw (new System.ArgumentException ("Argument out of range", "index"));
			}
			else
			{
				base.List.Insert (index, item);
			}
		}

        /// <summary>
        /// Removes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Remove (PhotoSize item)
		{
			// PhotoSize overrides Equals, so this removes the first entry equal by value, not
			// necessarily this same instance.
			base.List.Remove (item);
		}

        /// <summary>
        /// Gets or sets the <see cref="IXVEVO.CUE.Printing.Subsystem.PhotoSize"/> at the specified index.
        /// </summary>
        /// <value></value>
        public PhotoSize this [int index]
		{
			get
			{
				return (PhotoSize) base.List [index];
			}
			set
			{
				base.List [index] = value;
			}
		}
        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string strTmp="";
            for (int i = 0; i < base.Count ; i++)
            {
                strTmp+="\r\n"+this[i].ToString () ;
            }
            return strTmp;
        } 
        #endregion
    }
    /// <summary>
    /// A filepath or URL to a photo on the local system or remote system.
    /// This also contains a 
    /// :class:`IXVEVO.CUE.Printing.Subsystem.PhotoSizeCollection` which is
    /// is an array of one or more 
    /// :class:`IXVEVO.CUE.Printing.Subsystem.PhotoSize` objects. 
    /// Each :class:`IXVEVO.CUE.Printing.Subsystem.PhotoSize` objects has its own size definition
    /// and quantity.
    /// This object container also contains a 
    /// :class:`IXVEVO.CUE.Utilities.DateStamp.DateStamp` object
    /// that allows the user to print a date on the photo.
    /// </summary>
	public class Photo : ICloneable
	{
		private PhotoSizeCollection _PhotoSizeList = new PhotoSizeCollection ();
		private DateStamp _DateStamp = new DateStamp ();
		private string _Path;

        public Photo()
        {
        }

        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        /// <value>The path.</value>
        public string Path
        {
            get
            {
                return _Path;
            }
            set
            {
                _Path = value;
                // Setting the path also refreshes the date stamp from it. Assigning ds after Path
                // overrides that stamp, and assigning Path after ds replaces it again.
                _DateStamp.SetFromURL (_Path);
            }
        }

        /// <summary>
        /// Gets the photo size list.
        /// </summary>
        /// <value>The photo size list.</value>
        public PhotoSizeCollection PhotoSizeList
        {
            get
            {
                return _PhotoSizeList;
            }
        }
        /// <summary>
        /// Gets or sets the date stamp of the photo
        /// </summary>
        /// <value>The ds.</value>
        public DateStamp ds
        {
            get
            {
                return _DateStamp;
            }
            set
            {
                _DateStamp = value;
            }
        }

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <returns></returns>
        public override string  ToString()
        {
            // Sizes and the date stamp follow the path with no separator beyond what their own
            // ToString output adds.
            return string.Format("\r\npath = {0}{1}{2}", _Path,
                _PhotoSizeList.ToString(), _DateStamp.ToString());
        }

        #region ICloneable Members
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            Photo that = new Photo();
            // Clone writes the field directly so that the date stamp is not recomputed from the
            // path; the cloned stamp is copied separately below.
            that._Path = this._Path == null ? null : string.Copy(this._Path);
            // The size list and the date stamp are deep copied, so changing the clone leaves this
            // photo untouched.
            that._PhotoSizeList = (PhotoSizeCollection)this._PhotoSizeList.Clone();
            that._DateStamp = (DateStamp)this._DateStamp.Clone();
            return that;
        }
        #endregion
    }
	[Serializable]
	public class PhotoSize : ICloneable
	{
		private PhotoSizeEnum _StandardSize;
		private TwoDimUnits _CustomSize;
		private int _Quantity;

        /// <summary>
        /// Initializes a new instance of the <see cref="PhotoSize"/> class.
        /// </summary>
        public PhotoSize()
        {
            // A new size starts as no size with a quantity of zero, so it contributes no prints
            // until it is set.
            _StandardSize = PhotoSizeEnum.PhotoSizeNone;
            _CustomSize = new TwoDimUnits();
            _Quantity = 0;
        }

        #region ICloneable Members

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            PhotoSize that = new PhotoSize();

            that.StandardSize = this.StandardSize;
            // CustomSize is a struct, so assigning it copies the value.
            that.CustomSize = this.CustomSize;
            that.Quantity = this.Quantity;

            return that;
        }

        #endregion
        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Quantity is formatted with the invariant culture; the size name uses the enum name.
            string strTmp = string.Format("[{0}] {1}", _Quantity.ToString
                (CultureInfo.InvariantCulture), StandardSize.ToString ());

            // Custom dimensions are shown only for custom sizes, matching what Equals compares.
            if (_StandardSize == PhotoSizeEnum.Custom)
            {
                strTmp = strTmp + " " + _CustomSize.ToString();
            }
            return strTmp;
        }
        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"></see> is equal to the current <see cref="T:System.Object"></see>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"></see> to compare with the current <see cref="T:System.Object"></see>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"></see> is equal to the current <see cref="T:System.Object"></see>; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            PhotoSize that = (PhotoSize)obj;

            if (that._StandardSize != this._StandardSize)
            {
                return false;
            }
            // The custom size is compared only when the size is custom. For a standard size, two
            // instances whose CustomSize values differ still compare equal.
            if (that._StandardSize == PhotoSizeEnum.Custom
                && that._CustomSize != this._CustomSize)
            {
                return false;
            }
            if (that._Quantity != this._Quantity)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"></see>.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash also mixes in CustomSize, even when Equals ignores it. Two standard sizes
            // that are equal but carry different stale custom sizes can then hash differently.
            return (_StandardSize.GetHashCode() ^ _CustomSize.GetHashCode() ^ _Quantity.GetHashCode());
        }
        /// <summary>
        /// Operator ==s the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns></returns>
        public static bool operator == (PhotoSize x, PhotoSize y)
        {
            // object.Equals returns true when both sides are null and false when only one is, so
            // == never throws on null.
            return object.Equals(x, y);
        }
        /// <summary>
        /// Operator !=s the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns></returns>
        public static bool operator != (PhotoSize x, PhotoSize y)
        {
            return (!(x == y));
        }

        #region Properties
        /// <summary>
        /// Gets or sets the size of the standard.
        /// </summary>
        /// <value>The size of the standard.</value>
        public PhotoSizeEnum StandardSize
        {
            get
            {
                return _StandardSize;
            }
            set
            {
                _StandardSize = value;
            }
        }
        /// <summary>
        /// Gets or sets the size of the custom.
        /// </summary>
        /// <value>The size of the custom.</value>
        public TwoDimUnits CustomSize
        {
            get
            {
                return _CustomSize;
            }
            set
            {
                _CustomSize = value;
            }
        }
        /// <summary>
        /// Gets or sets the quantity.
        /// </summary>
        /// <value>The quantity.</value>
        public int Quantity
        {
            get
            {
                return _Quantity;
            }
            set
            {
                // Negative quantities are clamped to zero, so Clone, which copies through this
                // setter, can never bring a negative count back in.
                _Quantity = value >= 0 ? value : 0;
            }
        }
        #endregion
    }
}
