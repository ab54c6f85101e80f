/*
 * Models a page tree that XmlSerializer maps to nested DIV markup: a body holding one sub-page,
 * which holds logical pages, which hold drawing objects. Each level pairs string properties used
 * as XML attributes with XmlIgnore'd typed properties over the same fields, so setting either form
 * changes the other. Clone at each level copies its own fields and then clones every child, so the
 * new tree shares no SubPage, LogicalPage or DrawingObject with the source. LogicalPage keeps its
 * drawing objects in an ArrayList and builds a filtered array from it only when the serializer
 * reads it.
 */
namespace IXVEVO.CUE.Gallery.Projects {
    using System.Xml.Serialization;
    
    public class PhysicalPageBody {
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="DIV")]
        public SubPage Page;
        
        /// <summary>
        /// Defaults to white, so a body whose bgColor attribute is never set still has a color to
        /// write back.
        /// </summary>
        private System.Drawing.Color _BgColor = System.Drawing.Color.White;

        /// <summary>
        /// Holds the string last produced or received, but the bgColor getter rebuilds it from
        /// _BgColor on every read, so a string set earlier is never handed back unchanged.
        /// </summary>
        private string _BgColorString;

        /// <summary>
        /// Round-trips through _BgColor: reading formats the current color with
        /// Style.GetColorString and writing parses into a Color. After BackgroundColor is changed,
        /// the attribute therefore reflects the new color.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string bgColor {
            get {
                this._BgColorString = Style.GetColorString(this._BgColor);
                return this._BgColorString;
            }
            set {
                this._BgColorString = value;
                this._BgColor = this.GetColorFromString(this._BgColorString);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Drawing.Color BackgroundColor {
            get {
                return this._BgColor;
            }
            set {
                this._BgColor = value;
            }
        }

        /// <summary>
        /// Copies the color and a deep clone of Page, so the copy gets its own SubPage tree. Page
        /// must be set, since its Clone is called directly.
        /// </summary>
        public PhysicalPageBody Clone()
        {
            PhysicalPageBody pbody = new PhysicalPageBody();
            pbody.BackgroundColor = this.BackgroundColor;
            pbody.Page = this.Page.Clone();
            return pbody;
        }
        /// <summary>
        /// A leading '#' sends the string to Style.GetColorFromHex and anything else to
        /// Style.GetColorFromName. For example, "#FFFFFF" takes the hex path and "White" takes the
        /// name path. The string must be non-null, since StartsWith is called on it directly.
        /// </summary>
        private System.Drawing.Color GetColorFromString(string st)
        {
            if (st.StartsWith("#"))
                return Style.GetColorFromHex(st);
            else
                return Style.GetColorFromName(st);
        }
    }

    public class SubPage : Style{

        /// <summary>
        /// Each field backs both an XML string property and a typed XmlIgnore property further
        /// down.
        /// </summary>
        private HPPageOrientation _PageOrientation;
        private string _Id;
        private string _PageSize;
        private HPType _Type;

        /// <summary>
        /// Serialized as repeated DIV child elements with no wrapper element around them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="DIV")]
        public LogicalPage[] LPages;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this._Id;
            }
            set {
                this._Id = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HPPAGESIZENAME {
            get {
                return this._PageSize;
            }
            set {
                this._PageSize = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HPPAGEORIENTATION {
            get {
                return this._PageOrientation.ToString();
            }
            set {
                // Enum.Parse with ignoreCase true accepts any casing of a member name, or a
                // numeric string. An unrecognized name throws ArgumentException during
                // deserialization.
                this._PageOrientation = (HPPageOrientation) System.Enum.Parse(typeof(HPPageOrientation),value,true);
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HPTYPE {
            get {
                // Goes through DrawingObject's converters in both directions, so sub-pages,
                // logical pages and drawing objects share one text form for their type.
                return DrawingObject.ConvertToStringType(this._Type);
            }
            set {
                this._Type = DrawingObject.ConvertToHPType(value);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public HPPageOrientation HPPageOrientationValue {
            get {
                return this._PageOrientation;
            }
            set {
                this._PageOrientation = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public HPType HPPageType {
            get {
                return this._Type;
            }
            set {
                this._Type = value;
            }
        }

        public SubPage Clone() {
            SubPage s = new SubPage();
            s.HPPageOrientationValue = this.HPPageOrientationValue;
            s.HPPageType = this.HPPageType;
            // The string forms are copied too; their setters reparse the same values, so the
            // result matches the typed copies above.
            s.HPPAGEORIENTATION = this.HPPAGEORIENTATION;
            s.HPPAGESIZENAME = this.HPPAGESIZENAME;
            s.HPTYPE = this.HPTYPE;
            s.id = this.id;
            this.CloneStyle(s);
            // Array.Clone copies only references, so the loop then replaces each slot with a
            // cloned LogicalPage. LPages must be non-null here.
            s.LPages = (LogicalPage[])this.LPages.Clone();
            for (int i = 0; i < this.LPages.Length; ++i)
                s.LPages[i] = this.LPages[i].Clone();

            return s;
        }
    }

    public class LogicalPage : Style {
        
        private string _LId;
        
        private string _LPageId;
        
        private HPType _LPageType;
        
        /// <summary>
        /// A plain int written as HPORIENTATION, unlike SubPage's enum-backed orientation.
        /// </summary>
        private int _LPageOrientation;
        
        /// <summary>
        /// Kept separately from _DrawingObjectList; nothing here updates it when the list changes.
        /// </summary>
        private int _NumDrawingObjects = 0;
        
        /// <summary>
        /// Holds DrawingObject instances; SRO_DObjects builds its array from this list and appends
        /// to it.
        /// </summary>
        private System.Collections.ArrayList _DrawingObjectList = new System.Collections.ArrayList();
        
        private string _TemplateFileName = null;
        
        private SubPage _Parent = null;

        /// <summary>
        /// ArrayList.Clone is shallow, so after the list is copied each slot is overwritten with
        /// d.Clone(). The two pages end up with separate drawing objects.
        /// </summary>
        public LogicalPage Clone() {
            LogicalPage a = new LogicalPage();
            this.CloneStyle(a);
            a.HPPageType = this.HPPageType;
            a.Id = this.Id;
            a.LogicalPageId = this.LogicalPageId;
            a.NumDrawingObjects = this.NumDrawingObjects;
            a.Orientation = this.Orientation;
            a.DrawingObjects = (System.Collections.ArrayList)this._DrawingObjectList.Clone();
            for (int i = 0; i < this._DrawingObjectList.Count; ++i) {
                DrawingObject d = (DrawingObject)this._DrawingObjectList[i];
                a.DrawingObjects[i] = d.Clone();
            }

            return a;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="id")]
        public string Id {
            get {
                return this._LId;
            }
            set {
                this._LId = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="HPTYPE")]
        public string SRO_Type {
            get {
                return DrawingObject.ConvertToStringType(this._LPageType);
            }
            set {
                this._LPageType = DrawingObject.ConvertToHPType(value);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="HPORIENTATION")]
        public int Orientation {
            get {
                return this._LPageOrientation;
            }
            set {
                this._LPageOrientation = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="HPPAGEID")]
        public string LogicalPageId {
            get {
                return this._LPageId;
            }
            set {
                this._LPageId = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName="DIV", IsNullable = false)]
        public DrawingObject[] SRO_DObjects {
            get{ 
                // Sized to the full list count so that index i in the array matches index i in the
                // list.
                System.Array dobjs = System.Array.CreateInstance(typeof(DrawingObject),this._DrawingObjectList.Count);
                for(int i = 0; i < this._DrawingObjectList.Count; ++i)
                {
                    DrawingObject d = (DrawingObject)this._DrawingObjectList[i];
                    // Objects are skipped only while d.IsPrinting is set, and only when NeverPrint
                    // is set or IsPrintable is false. A skipped object's slot stays null. For
                    // example, with three objects where the second has NeverPrint during printing,
                    // the result is [d0, null, d2].
                    if(d.IsPrinting)
                    {
                        if(d.NeverPrint || !d.IsPrintable)
                            continue;
                        else
                            dobjs.SetValue(this._DrawingObjectList[i], i);
                    }
                    else
                        dobjs.SetValue(this._DrawingObjectList[i], i);
                } 
                return (DrawingObject[])dobjs; 
            }
            // Appends rather than replaces, and makes this page the Parent of each object.
            // Deserialization fills the page this way. A null array leaves the list unchanged.
            set{ 
                if(value != null)
                    for(int i = 0; i < value.Length; ++i) 
                    {
                        value[i].Parent = this;
                        this._DrawingObjectList.Add(value[i]);
                    }
            }
        }

        /// <summary>
        /// The setter swaps the whole list and does not touch Parent on the items.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Collections.ArrayList DrawingObjects {
            get{ 
                return this._DrawingObjectList; 
            }
            set{ 
                this._DrawingObjectList = value; 
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int NumDrawingObjects {
            get{ 
                return this._NumDrawingObjects; 
            }
            set{ 
                this._NumDrawingObjects = value; 
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public HPType HPPageType {
            get{ 
                return this._LPageType; 
            }
            set{ 
                this._LPageType = value; 
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string TemplateFileName {
            get{ 
                return this._TemplateFileName; 
            }
            set{ 
                this._TemplateFileName = value; 
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SubPage Parent {
            get{ 
                return this._Parent; 
            }
            set{ 
                this._Parent = value; 
            }
        }
    }
}
