/*
 * Turns a PrintLayout object graph into XML by walking it top-down through the
 * XmlSerializationWriter helpers. Write20_PrintLayout is the public entry: it starts the document
 * and hands the root to Write1_PrintLayout. That method writes the header strings and then each
 * Page. Each page writes its size, orientation and a DrawingObjects list whose items are routed by
 * runtime type to the Text, Rectangle, Line or Image writers, and Image recurses into its own
 * DrawingObjects list. Enum values go through small switch methods that return the element text.
 * All state lives in the base writer, so each Write method must close exactly the elements it
 * opens, in order.
 */
namespace IXVEVO.CUE.Printing.PageLayoutModel {
    using System.Xml;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    
    
    /// <summary>
    /// Each complex-type method follows one shape. First comes null handling driven by isNullable,
    /// then an exact runtime-type check when needType is false, then the element itself, with an
    /// xsi:type attribute when needType is true, and finally the child elements in a fixed order.
    /// Element names and their order here define the XML layout, so renaming or reordering a
    /// WriteElement call changes the output format.
    /// </summary>
    public class XmlSerializationWriter1 : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Writes one PrintLayout as element n. With o null it writes a nil element only if
        /// isNullable is true, otherwise nothing. The top-level call passes false, but
        /// Write20_PrintLayout has already handled null before reaching here.
        /// </summary>
        private void Write1_PrintLayout(string n, string ns, PrintLayout o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    // WriteNullTagLiteral emits element n with xsi:nil="true" and no content; when
                    // isNullable is false a null produces no output at all.
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // The check uses exact type equality, so even a subclass of PrintLayout throws here
            // rather than being written with only the base members.
            if ((needType == false)) {
                System.Type type = o.GetType();
                if ((type != typeof(PrintLayout))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            // The overload taking o pairs with WriteEndElement(o) at the end of the method; the
            // base writer uses the object to track which instances are currently open, so both
            // calls must receive the same instance.
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                // needType true is passed by the object-typed dispatcher, so an xsi:type attribute
                // records the concrete type on the element.
                this.WriteXsiType("PrintLayout", "");
            }
            // WriteElementString writes nothing when the value is null, so a missing plug-in name,
            // version or originator produces no element rather than an empty one.
            this.WriteElementString("HpLayoutPlugInName", "", o.HpLayoutPlugInName);
            this.WriteElementString("Version", "", o.Version);
            this.WriteElementString("Originator", "", o.Originator);
            // A null Pages collection omits the Pages wrapper entirely, while an empty collection
            // writes an empty Pages element, so the two cases stay distinguishable in the output.
            PageCollection pages = ((PageCollection)(o.Pages));
            if ((pages != null)) {
                this.WriteStartElement("Pages", "");
                for (int pageIndex = 0; (pageIndex < pages.Count); pageIndex = (pageIndex + 1)) {
                    // Each page is written as a Page child with isNullable true, so a null entry
                    // becomes a Page element marked xsi:nil rather than being dropped, and the
                    // element count matches pages.Count. The exact-type check inside Write2_Page
                    // rejects Page subclasses.
                    this.Write2_Page("Page", "", ((Page)(pages[pageIndex])), true, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one Page: its identifier, media size and orientation, then its drawing objects in
        /// collection order.
        /// </summary>
        private void Write2_Page(string n, string ns, Page o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type type = o.GetType();
                if ((type != typeof(Page))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType("Page", "");
            }
            this.WriteElementString("PageID", "", o.PageID);
            // Media width and height are written under the names Width and Height. XmlConvert
            // formats doubles with the invariant culture, so the output does not depend on the
            // current locale, and the raw write needs no escaping because that text contains no
            // XML markup characters.
            this.WriteElementStringRaw("Width", "", System.Xml.XmlConvert.ToString(((double)(o.MediaSizeWidth))));
            this.WriteElementStringRaw("Height", "", System.Xml.XmlConvert.ToString(((double)(o.MediaSizeHeight))));
                       // Orientation is converted to its name by Write3_PageOrientation; that
                       // method never returns null, so this element is always present.
                       this.WriteElementString("Orientation", "", this.Write3_PageOrientation(o.Orientation));
            // Items are dispatched by is checks in the order Text, Rectangle, Line, Image. Because
            // is also matches subclasses, a subclass of Text passes here and then throws inside
            // Write4_Text, whose exact-type check runs with needType false.
            DrawingObjectCollection drawingObjects = ((DrawingObjectCollection)(o.DrawingObjects));
            if ((drawingObjects != null)) {
                this.WriteStartElement("DrawingObjects", "");
                for (int index = 0; (index < drawingObjects.Count); index = (index + 1)) {
                    DrawingObject drawingObject = drawingObjects[index];
                    if ((drawingObject is Text)) {
                        this.Write4_Text("Text", "", ((Text)(drawingObject)), true, false);
                    }
                    else {
                        if ((drawingObject is Rectangle)) {
                            this.Write13_Rectangle("Rectangle", "", ((Rectangle)(drawingObject)), true, false);
                        }
                        else {
                            if ((drawingObject is Line)) {
                                this.Write16_Line("Line", "", ((Line)(drawingObject)), true, false);
                            }
                            else {
                                if ((drawingObject is Image)) {
                                    this.Write17_Image("Image", "", ((Image)(drawingObject)), true, false);
                                }
                                else {
                                    // A null item fails every is test and arrives here, so null
                                    // entries are skipped without writing anything, unlike null
                                    // pages; any other DrawingObject type throws.
                                    if ((drawingObject != null)) {
                                        throw this.CreateUnknownTypeException(drawingObject);
                                    }
                                }
                            }
                        }
                    }
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps each named PageOrientation to its member name. Any other value, for example an
        /// integer 7 cast to the enum, falls to the default and is written as the text "7".
        /// </summary>
        private string Write3_PageOrientation(PageOrientation v) {
            string result = null;
            switch (v) {
                case PageOrientation.Landscape:
                    result = "Landscape";
                    break;
                case PageOrientation.Portrait:
                    result = "Portrait";
                    break;
                case PageOrientation.Document:
                    result = "Document";
                    break;
                default:
                    result = ((long)(v)).ToString();
                    break;
            }
            return result;
        }
        
        /// <summary>
        /// Writes a Text drawing object. The members shared by all drawing objects come first
        /// (Height, ID, Width, Location, Type, Rotation, ZOrder), in the same order used by the
        /// Rectangle, Line and Image writers, followed by the text-specific members.
        /// </summary>
        private void Write4_Text(string n, string ns, Text o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type type = o.GetType();
                if ((type != typeof(Text))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType("Text", "");
            }
            // ObjectHeight and ObjectWidth are passed to XmlConvert.ToString, so their XML text
            // follows XmlConvert's culture-independent format for their declared type.
            this.WriteElementStringRaw("Height", "", System.Xml.XmlConvert.ToString(o.ObjectHeight));
            this.WriteElementString("ID", "", o.ObjectId);
            this.WriteElementStringRaw("Width", "", System.Xml.XmlConvert.ToString(o.ObjectWidth));
            // Location is written from LocationAsString; a null string omits the element.
            this.WriteElementString("Location", "", o.LocationAsString);
            // The Type element comes from ObjectType, not from which writer was chosen, so it
            // reports whatever value that member holds.
            this.WriteElementString("Type", "", this.Write6_DrawingObjectDataType(o.ObjectType));
            this.WriteElementString("Rotation", "", this.Write7_Rotation(o.Rotation));
            this.WriteElementStringRaw("ZOrder", "", System.Xml.XmlConvert.ToString(o.ZOrder));
            // The text's background color string is written under the element name BoundBoxColor.
            this.WriteElementString("BoundBoxColor", "", o.TextBackColorAsString);
            this.WriteElementString("SubType", "", this.Write9_TextSubType(o.SubType));
            this.WriteElementString("String", "", o.TextString);
            // FontInfo is passed with isNullable false, so a null FontInformation writes no
            // FontInfo element at all, unlike a null page, which becomes a nil element.
            this.Write10_FontInfo("FontInfo", "", o.FontInformation, false, false);
            // HorizontalAlignment is a System.Drawing.StringAlignment written by name as Near,
            // Center or Far.
            this.WriteElementString("HorizAlign", "", this.Write12_StringAlignment(o.HorizontalAlignment));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Dispatches a value declared as DrawingObject to the writer for its exact runtime type.
        /// It passes needType true, so the chosen writer adds an xsi:type naming the concrete type.
        /// For example, a Line passed with n "Item" is written as element Item with
        /// xsi:type="Line".
        /// </summary>
        private void Write5_DrawingObject(string n, string ns, DrawingObject o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // The comparisons use exact types, so a subclass not listed below reaches the final
            // else and throws.
            if ((needType == false)) {
                System.Type type = o.GetType();
                if ((type == typeof(DrawingObject))) {
                    return;
                }
                else {
                    if ((type == typeof(Image))) {
                        this.Write17_Image(n, ns, ((Image)(o)), isNullable, true);
                        return;
                    }
                    else {
                        if ((type == typeof(Line))) {
                            this.Write16_Line(n, ns, ((Line)(o)), isNullable, true);
                            return;
                        }
                        else {
                            if ((type == typeof(Rectangle))) {
                                this.Write13_Rectangle(n, ns, ((Rectangle)(o)), isNullable, true);
                                return;
                            }
                            else {
                                if ((type == typeof(Text))) {
                                    this.Write4_Text(n, ns, ((Text)(o)), isNullable, true);
                                    return;
                                }
                                else {
                                    throw this.CreateUnknownTypeException(o);
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns the member name for the four drawing-object kinds, or the decimal value for
        /// anything else. Every drawing-object writer uses it for its Type element.
        /// </summary>
        private string Write6_DrawingObjectDataType(DrawingObjectDataType v) {
            string result = null;
            switch (v) {
                case DrawingObjectDataType.Line:
                    result = "Line";
                    break;
                case DrawingObjectDataType.Rectangle:
                    result = "Rectangle";
                    break;
                case DrawingObjectDataType.Text:
                    result = "Text";
                    break;
                case DrawingObjectDataType.Image:
                    result = "Image";
                    break;
                default:
                    result = ((long)(v)).ToString();
                    break;
            }
            return result;
        }
        
        /// <summary>
        /// Rotation names pass through unchanged, for example Rotation.CCW90 becomes "CCW90"; an
        /// unnamed value becomes its number.
        /// </summary>
        private string Write7_Rotation(Rotation v) {
            string result = null;
            switch (v) {
                case Rotation.CCW0:
                    result = "CCW0";
                    break;
                case Rotation.CCW90:
                    result = "CCW90";
                    break;
                case Rotation.CCW180:
                    result = "CCW180";
                    break;
                case Rotation.CCW270:
                    result = "CCW270";
                    break;
                case Rotation.AutoRotate:
                    result = "AutoRotate";
                    break;
                default:
                    result = ((long)(v)).ToString();
                    break;
            }
            return result;
        }
        
        /// <summary>
        /// Writes a value whose declared type is object by testing its exact runtime type against
        /// each type this writer knows. Complex types are handed to their writers with needType
        /// true so an xsi:type records the concrete type. Enums and the two collections are written
        /// inline with an xsi:type, and anything else goes to WriteTypedPrimitive.
        /// </summary>
        private void Write8_Object(string n, string ns, object o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // An instance whose type is exactly object skips the whole dispatch and falls through
            // to the empty element written at the end.
            if ((needType == false)) {
                System.Type type = o.GetType();
                if ((type != typeof(object))) {
                    if ((type == typeof(PrintLayout))) {
                        this.Write1_PrintLayout(n, ns, ((PrintLayout)(o)), isNullable, true);
                        return;
                    }
                    else {
                        if ((type == typeof(Page))) {
                            this.Write2_Page(n, ns, ((Page)(o)), isNullable, true);
                            return;
                        }
                        else {
                            if ((type == typeof(FillPattern))) {
                                this.Write14_FillPattern(n, ns, ((FillPattern)(o)), isNullable, true);
                                return;
                            }
                            else {
                                if ((type == typeof(FontInfo))) {
                                    this.Write10_FontInfo(n, ns, ((FontInfo)(o)), isNullable, true);
                                    return;
                                }
                                else {
                                    if ((type == typeof(DrawingObject))) {
                                        this.Write5_DrawingObject(n, ns, ((DrawingObject)(o)), isNullable, true);
                                        return;
                                    }
                                    else {
                                        if ((type == typeof(Image))) {
                                            this.Write17_Image(n, ns, ((Image)(o)), isNullable, true);
                                            return;
                                        }
                                        else {
                                            if ((type == typeof(Line))) {
                                                this.Write16_Line(n, ns, ((Line)(o)), isNullable, true);
                                                return;
                                            }
                                            else {
                                                if ((type == typeof(Rectangle))) {
                                                    this.Write13_Rectangle(n, ns, ((Rectangle)(o)), isNullable, true);
                                                    return;
                                                }
                                                else {
                                                    if ((type == typeof(Text))) {
                                                        this.Write4_Text(n, ns, ((Text)(o)), isNullable, true);
                                                        return;
                                                    }
                                                    else {
                                                        // Enum values are written directly through the
                                                        // underlying XmlWriter: the element, an xsi:type
                                                        // naming the enum, and the name string from the
                                                        // matching switch method. For example,
                                                        // PageOrientation.Portrait becomes element n with
                                                        // xsi:type PageOrientation and the text Portrait.
                                                        if ((type == typeof(PageOrientation))) {
                                                            this.Writer.WriteStartElement(n, ns);
                                                            this.WriteXsiType("PageOrientation", "");
                                                            this.Writer.WriteString(this.Write3_PageOrientation(((PageOrientation)(o))));
                                                            this.Writer.WriteEndElement();
                                                            return;
                                                        }
                                                        else {
                                                            if ((type == typeof(DrawingObjectDataType))) {
                                                                this.Writer.WriteStartElement(n, ns);
                                                                this.WriteXsiType("DrawingObjectDataType", "");
                                                                this.Writer.WriteString(this.Write6_DrawingObjectDataType(((DrawingObjectDataType)(o))));
                                                                this.Writer.WriteEndElement();
                                                                return;
                                                            }
                                                            else {
                                                                if ((type == typeof(Rotation))) {
                                                                    this.Writer.WriteStartElement(n, ns);
                                                                    this.WriteXsiType("Rotation", "");
                                                                    this.Writer.WriteString(this.Write7_Rotation(((Rotation)(o))));
                                                                    this.Writer.WriteEndElement();
                                                                    return;
                                                                }
                                                                else {
                                                                    if ((type == typeof(TextSubType))) {
                                                                        this.Writer.WriteStartElement(n, ns);
                                                                        this.WriteXsiType("TextSubType", "");
                                                                        this.Writer.WriteString(this.Write9_TextSubType(((TextSubType)(o))));
                                                                        this.Writer.WriteEndElement();
                                                                        return;
                                                                    }
                                                                    else {
                                                                        // FontStyle is a flags enum, so Write11_FontStyle
                                                                        // can return several space-separated names for a
                                                                        // combined value.
                                                                        if ((type == typeof(System.Drawing.FontStyle))) {
                                                                            this.Writer.WriteStartElement(n, ns);
                                                                            this.WriteXsiType("FontStyle", "");
                                                                            this.Writer.WriteString(this.Write11_FontStyle(((System.Drawing.FontStyle)(o))));
                                                                            this.Writer.WriteEndElement();
                                                                            return;
                                                                        }
                                                                        else {
                                                                            if ((type == typeof(System.Drawing.StringAlignment))) {
                                                                                this.Writer.WriteStartElement(n, ns);
                                                                                this.WriteXsiType("StringAlignment", "");
                                                                                this.Writer.WriteString(this.Write12_StringAlignment(((System.Drawing.StringAlignment)(o))));
                                                                                this.Writer.WriteEndElement();
                                                                                return;
                                                                            }
                                                                            else {
                                                                                if ((type == typeof(LineStyle))) {
                                                                                    this.Writer.WriteStartElement(n, ns);
                                                                                    this.WriteXsiType("LineStyle", "");
                                                                                    this.Writer.WriteString(this.Write15_LineStyle(((LineStyle)(o))));
                                                                                    this.Writer.WriteEndElement();
                                                                                    return;
                                                                                }
                                                                                else {
                                                                                    if ((type == typeof(ImageSubType))) {
                                                                                        this.Writer.WriteStartElement(n, ns);
                                                                                        this.WriteXsiType("ImageSubType", "");
                                                                                        this.Writer.WriteString(this.Write18_ImageSubType(((ImageSubType)(o))));
                                                                                        this.Writer.WriteEndElement();
                                                                                        return;
                                                                                    }
                                                                                    else {
                                                                                        if ((type == typeof(CropUnit))) {
                                                                                            this.Writer.WriteStartElement(n, ns);
                                                                                            this.WriteXsiType("CropUnit", "");
                                                                                            this.Writer.WriteString(this.Write19_CropUnit(((CropUnit)(o))));
                                                                                            this.Writer.WriteEndElement();
                                                                                            return;
                                                                                        }
                                                                                        else {
                                                                                            // A DrawingObjectCollection is written with the type
                                                                                            // name ArrayOfChoice1 and the same item dispatch
                                                                                            // used by Page and Image: is tests for Text,
                                                                                            // Rectangle, Line and Image, null items skipped,
                                                                                            // other types rejected.
                                                                                            if ((type == typeof(DrawingObjectCollection))) {
                                                                                                this.Writer.WriteStartElement(n, ns);
                                                                                                this.WriteXsiType("ArrayOfChoice1", "");
                                                                                                DrawingObjectCollection drawingObjects = ((DrawingObjectCollection)(o));
                                                                                                if ((drawingObjects != null)) {
                                                                                                    for (int index = 0; (index < drawingObjects.Count); index = (index + 1)) {
                                                                                                        DrawingObject drawingObject = drawingObjects[index];
                                                                                                        if ((drawingObject is Text)) {
                                                                                                            this.Write4_Text("Text", "", ((Text)(drawingObject)), true, false);
                                                                                                        }
                                                                                                        else {
                                                                                                            if ((drawingObject is Rectangle)) {
                                                                                                                this.Write13_Rectangle("Rectangle", "", ((Rectangle)(drawingObject)), true, false);
                                                                                                            }
                                                                                                            else {
                                                                                                                if ((drawingObject is Line)) {
                                                                                                                    this.Write16_Line("Line", "", ((Line)(drawingObject)), true, false);
                                                                                                                }
                                                                                                                else {
                                                                                                                    if ((drawingObject is Image)) {
                                                                                                                        this.Write17_Image("Image", "", ((Image)(drawingObject)), true, false);
                                                                                                                    }
                                                                                                                    else {
                                                                                                                        if ((drawingObject != null)) {
                                                                                                                            throw this.CreateUnknownTypeException(drawingObject);
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                                this.Writer.WriteEndElement();
                                                                                                return;
                                                                                            }
                                                                                            else {
                                                                                                // A PageCollection is written as ArrayOfPage. Each
                                                                                                // entry becomes a Page element, and null entries
                                                                                                // become nil Page elements because isNullable is
                                                                                                // true.
                                                                                                if ((type == typeof(PageCollection))) {
                                                                                                    this.Writer.WriteStartElement(n, ns);
                                                                                                    this.WriteXsiType("ArrayOfPage", "");
                                                                                                    PageCollection pages = ((PageCollection)(o));
                                                                                                    if ((pages != null)) {
                                                                                                        for (int pageIndex = 0; (pageIndex < pages.Count); pageIndex = (pageIndex + 1)) {
                                                                                                            this.Write2_Page("Page", "", ((Page)(pages[pageIndex])), true, false);
                                                                                                        }
                                                                                                    }
                                                                                                    this.Writer.WriteEndElement();
                                                                                                    return;
                                                                                                }
                                                                                                else {
                                                                                                    // Any other runtime type goes to WriteTypedPrimitive
                                                                                                    // with xsiType true. It writes built-in primitives
                                                                                                    // such as int or string with an xsi:type, and throws
                                                                                                    // for types it does not handle.
                                                                                                    this.WriteTypedPrimitive(n, ns, o, true);
                                                                                                    return;
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // This is reached when needType is true or when o is exactly of type object; either
            // way it writes an empty element with no type attribute.
            this.WriteStartElement(n, ns, o);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Returns LabelTextObj or TextObj for the two named members; any other value is written as
        /// its number.
        /// </summary>
        private string Write9_TextSubType(TextSubType v) {
            string result = null;
            switch (v) {
                case TextSubType.LabelTextObj:
                    result = "LabelTextObj";
                    break;
                case TextSubType.TextObj:
                    result = "TextObj";
                    break;
                default:
                    result = ((long)(v)).ToString();
                    break;
            }
            return result;
        }
        
        /// <summary>
        /// Writes the font color, family name, size and style as child elements, in that order. The
        /// Text writer calls it with isNullable and needType false, so a null FontInfo is omitted
        /// and a FontInfo subclass throws.
        /// </summary>
        private void Write10_FontInfo(string n, string ns, FontInfo o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type type = o.GetType();
                if ((type != typeof(FontInfo))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType("FontInfo", "");
            }
            this.WriteElementString("Color", "", o.TextColorAsString);
            this.WriteElementString("FontFamily", "", o.FontFamilyName);
            // The Size text comes from XmlConvert, so it does not change with the machine's
            // locale, and it is written raw because that text needs no escaping.
            this.WriteElementStringRaw("Size", "", System.Xml.XmlConvert.ToString(o.FontSize));
                       // FontTreatment is a System.Drawing.FontStyle, so a combined style is
                       // spelled out as a space-separated list of names.
                       this.WriteElementString("Style", "", this.Write11_FontStyle(o.FontTreatment));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Single named flags map directly to their names: Regular 0, Bold 1, Italic 2, Underline
        /// 4, Strikeout 8.
        /// </summary>
        private string Write11_FontStyle(System.Drawing.FontStyle v) {
            string result = null;
            switch (v) {
                case System.Drawing.FontStyle.Regular:
                    result = "Regular";
                    break;
                case System.Drawing.FontStyle.Bold:
                    result = "Bold";
                    break;
                case System.Drawing.FontStyle.Italic:
                    result = "Italic";
                    break;
                case System.Drawing.FontStyle.Underline:
                    result = "Underline";
                    break;
                case System.Drawing.FontStyle.Strikeout:
                    result = "Strikeout";
                    break;
                default:
                    // Combined flags fall to FromEnum, which joins the names of the set bits using
                    // the parallel arrays. Bold | Italic (3) becomes "Bold Italic", and Bold |
                    // Underline | Strikeout (13) becomes "Bold Underline Strikeout". A value with
                    // bits outside these five, such as 16, cannot be named, and FromEnum throws.
                    result = System.Xml.Serialization.XmlSerializationWriter.FromEnum(((long)(v)), new string[] {
                                "Regular",
                                "Bold",
                                "Italic",
                                "Underline",
                                "Strikeout"}, new long[] {
                                0L,
                                1L,
                                2L,
                                4L,
                                8L});
                    break;
            }
            return result;
        }
        
        /// <summary>
        /// Returns Near, Center or Far for the three System.Drawing.StringAlignment members,
        /// otherwise the number as text.
        /// </summary>
        private string Write12_StringAlignment(System.Drawing.StringAlignment v) {
            string result = null;
            switch (v) {
                case System.Drawing.StringAlignment.Near:
                    result = "Near";
                    break;
                case System.Drawing.StringAlignment.Center:
                    result = "Center";
                    break;
                case System.Drawing.StringAlignment.Far:
                    result = "Far";
                    break;
                default:
                    result = ((long)(v)).ToString();
                    break;
            }
            return result;
        }
        
        /// <summary>
        /// Writes a Rectangle: the shared drawing-object members, then color, thickness, an
        /// optional Fill element and the edge style. Image also calls it for BorderRect under a
        /// different element name, so the element name always comes from n.
        /// </summary>
        private void Write13_Rectangle(string n, string ns, Rectangle o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type type = o.GetType();
                if ((type != typeof(Rectangle))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType("Rectangle", "");
            }
            this.WriteElementStringRaw("Height", "", System.Xml.XmlConvert.ToString(o.ObjectHeight));
            this.WriteElementString("ID", "", o.ObjectId);
            this.WriteElementStringRaw("Width", "", System.Xml.XmlConvert.ToString(o.ObjectWidth));
            this.WriteElementString("Location", "", o.LocationAsString);
            this.WriteElementString("Type", "", this.Write6_DrawingObjectDataType(o.ObjectType));
            this.WriteElementString("Rotation", "", this.Write7_Rotation(o.Rotation));
            this.WriteElementStringRaw("ZOrder", "", System.Xml.XmlConvert.ToString(o.ZOrder));
            // RectColorAsString supplies the Color element, and a null string omits it; Thickness
            // is formatted by XmlConvert.
            this.WriteElementString("Color", "", o.RectColorAsString);
            this.WriteElementStringRaw("Thickness", "", System.Xml.XmlConvert.ToString(o.Thickness));
            // Fill is written with isNullable false, so a rectangle without a fill pattern has no
            // Fill element.
            this.Write14_FillPattern("Fill", "", o.Fill, false, false);
                       // The style goes under the element name EdgeStyle here, while Line writes
                       // the same LineStyle enum under Style.
                       this.WriteElementString("EdgeStyle", "", this.Write15_LineStyle(o.Style));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a FillPattern as Color, ColorBool and Image string elements. Each is omitted when
        /// its string is null, so a FillPattern with all three null yields an empty Fill element.
        /// </summary>
        private void Write14_FillPattern(string n, string ns, FillPattern o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type type = o.GetType();
                if ((type != typeof(FillPattern))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType("FillPattern", "");
            }
            this.WriteElementString("Color", "", o.FillColorAsString);
            // ColorBool is written through WriteElementString as a string with normal escaping,
            // not through XmlConvert.
            this.WriteElementString("ColorBool", "", o.ColorBool);
            this.WriteElementString("Image", "", o.FillImage);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Returns the name for each of the six named line styles, or the number for any other
        /// value. Both Rectangle's EdgeStyle and Line's Style use it.
        /// </summary>
        private string Write15_LineStyle(LineStyle v) {
            string result = null;
            switch (v) {
                case LineStyle.BlankLine:
                    result = "BlankLine";
                    break;
                case LineStyle.DashLine:
                    result = "DashLine";
                    break;
                case LineStyle.DotLine:
                    result = "DotLine";
                    break;
                case LineStyle.DoubleLine:
                    result = "DoubleLine";
                    break;
                case LineStyle.NoLine:
                    result = "NoLine";
                    break;
                case LineStyle.SingleLine:
                    result = "SingleLine";
                    break;
                default:
                    result = ((long)(v)).ToString();
                    break;
            }
            return result;
        }
        
        /// <summary>
        /// Writes a Line: the shared drawing-object members, then color, thickness, style and
        /// Length, in that order.
        /// </summary>
        private void Write16_Line(string n, string ns, Line o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type type = o.GetType();
                if ((type != typeof(Line))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType("Line", "");
            }
            this.WriteElementStringRaw("Height", "", System.Xml.XmlConvert.ToString(o.ObjectHeight));
            this.WriteElementString("ID", "", o.ObjectId);
            this.WriteElementStringRaw("Width", "", System.Xml.XmlConvert.ToString(o.ObjectWidth));
            this.WriteElementString("Location", "", o.LocationAsString);
            this.WriteElementString("Type", "", this.Write6_DrawingObjectDataType(o.ObjectType));
            this.WriteElementString("Rotation", "", this.Write7_Rotation(o.Rotation));
            this.WriteElementStringRaw("ZOrder", "", System.Xml.XmlConvert.ToString(o.ZOrder));
            // LineColorAsString supplies the Color element and omits it when null; Thickness and
            // Length are numeric and formatted by XmlConvert.
            this.WriteElementString("Color", "", o.LineColorAsString);
            this.WriteElementStringRaw("Thickness", "", System.Xml.XmlConvert.ToString(o.Thickness));
                       this.WriteElementString("Style", "", this.Write15_LineStyle(o.Style));
            this.WriteElementStringRaw("Length", "", System.Xml.XmlConvert.ToString(o.Length));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes an Image: the shared members, crop geometry, sub-type, URL, crop units, four
        /// flags, an optional BorderRect and finally a nested DrawingObjects list. That list may
        /// hold further Image items, so this method recurses, and the depth of the output follows
        /// the nesting of the object graph.
        /// </summary>
        private void Write17_Image(string n, string ns, Image o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type type = o.GetType();
                if ((type != typeof(Image))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType("Image", "");
            }
            this.WriteElementStringRaw("Height", "", System.Xml.XmlConvert.ToString(o.ObjectHeight));
            this.WriteElementString("ID", "", o.ObjectId);
            this.WriteElementStringRaw("Width", "", System.Xml.XmlConvert.ToString(o.ObjectWidth));
            this.WriteElementString("Location", "", o.LocationAsString);
            this.WriteElementString("Type", "", this.Write6_DrawingObjectDataType(o.ObjectType));
            this.WriteElementString("Rotation", "", this.Write7_Rotation(o.Rotation));
            this.WriteElementStringRaw("ZOrder", "", System.Xml.XmlConvert.ToString(o.ZOrder));
            // CropHeight and CropWidth are formatted by XmlConvert. CropLocation is taken from its
            // string form and omitted when null.
            this.WriteElementStringRaw("CropHeight", "", System.Xml.XmlConvert.ToString(o.CropHeight));
            this.WriteElementStringRaw("CropWidth", "", System.Xml.XmlConvert.ToString(o.CropWidth));
            this.WriteElementString("CropLocation", "", o.CropLocationAsString);
                       this.WriteElementString("SubType", "", this.Write18_ImageSubType(o.SubType));
            this.WriteElementString("URL", "", o.ImageURL);
            this.WriteElementString("CropUnits", "", this.Write19_CropUnit(o.CropUnits));
            // PreserveAspectRatio through UseThumbnailGenerator are formatted by
            // XmlConvert.ToString and written raw, so their text is culture-independent.
            this.WriteElementStringRaw("PreserveAspectRatio", "", System.Xml.XmlConvert.ToString(o.PreserveAspectRatio));
            this.WriteElementStringRaw("UsingBestFit", "", System.Xml.XmlConvert.ToString(o.UsingBestFit));
                       this.WriteElementStringRaw("DrawImageActualSize", "", System.Xml.XmlConvert.ToString(o.DrawImageActualSize));
                       // The member UseThumbnailGenerator is written under the shorter element
                       // name UseThumbGenerator.
                       this.WriteElementStringRaw("UseThumbGenerator", "", System.Xml.XmlConvert.ToString(o.UseThumbnailGenerator));
            // BorderRect reuses the Rectangle writer under the name BorderRect with isNullable and
            // needType false, so a null value is omitted and a Rectangle subclass throws.
            this.Write13_Rectangle("BorderRect", "", o.BorderRect, false, false);
            // The nested list uses the same dispatch as Page.DrawingObjects. Null items are
            // skipped, a Text subclass that reaches Write4_Text throws, and any unknown
            // DrawingObject type throws.
            DrawingObjectCollection drawingObjects = ((DrawingObjectCollection)(o.DrawingObjects));
            if ((drawingObjects != null)) {
                this.WriteStartElement("DrawingObjects", "");
                for (int index = 0; (index < drawingObjects.Count); index = (index + 1)) {
                    DrawingObject drawingObject = drawingObjects[index];
                    if ((drawingObject is Text)) {
                        this.Write4_Text("Text", "", ((Text)(drawingObject)), true, false);
                    }
                    else {
                        if ((drawingObject is Rectangle)) {
                            this.Write13_Rectangle("Rectangle", "", ((Rectangle)(drawingObject)), true, false);
                        }
                        else {
                            if ((drawingObject is Line)) {
                                this.Write16_Line("Line", "", ((Line)(drawingObject)), true, false);
                            }
                            else {
                                if ((drawingObject is Image)) {
                                    this.Write17_Image("Image", "", ((Image)(drawingObject)), true, false);
                                }
                                else {
                                    if ((drawingObject != null)) {
                                        throw this.CreateUnknownTypeException(drawingObject);
                                    }
                                }
                            }
                        }
                    }
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps the four image sub-types to their names; other values become their number.
        /// </summary>
        private string Write18_ImageSubType(ImageSubType v) {
            string result = null;
            switch (v) {
                case ImageSubType.ImageDecoration:
                    result = "ImageDecoration";
                    break;
                case ImageSubType.PhotoImage:
                    result = "PhotoImage";
                    break;
                case ImageSubType.LinkedImage:
                    result = "LinkedImage";
                    break;
                case ImageSubType.DocumentGraphic:
                    result = "DocumentGraphic";
                    break;
                default:
                    result = ((long)(v)).ToString();
                    break;
            }
            return result;
        }
        
        /// <summary>
        /// Returns Pixels or CentiInch for the two crop units, otherwise the number as text.
        /// </summary>
        private string Write19_CropUnit(CropUnit v) {
            string result = null;
            switch (v) {
                case CropUnit.Pixels:
                    result = "Pixels";
                    break;
                case CropUnit.CentiInch:
                    result = "CentiInch";
                    break;
                default:
                    result = ((long)(v)).ToString();
                    break;
            }
            return result;
        }
        
        /// <summary>
        /// The base class declares this method abstract. It is left empty, so no callbacks are
        /// registered and each type is written by the methods above.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Public entry that serializes o as the root PrintLayout element. A null o produces an
        /// empty PrintLayout element rather than a nil one. Any non-null value that is not a
        /// PrintLayout fails at the cast with an InvalidCastException.
        /// </summary>
        public void Write20_PrintLayout(object o) {
            // The base writer starts the document only if the XmlWriter has not written anything
            // yet, so the declaration precedes the root element.
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteEmptyTag("PrintLayout", "");
                return;
            }
            // TopLevelElement resets the base writer's record of objects currently being written,
            // so it must run before the root element is opened.
            this.TopLevelElement();
            // isNullable and needType are both false, so the root carries no xsi:type, and a
            // PrintLayout subclass is rejected by the exact-type check.
            this.Write1_PrintLayout("PrintLayout", "", ((PrintLayout)(o)), false, false);
        }
    }
}
