/*
 * Turns an XML print-layout document into a PrintLayout object graph on top of the
 * XmlSerializationReader base class. Read21_PrintLayout checks the root element and hands it to
 * Read1_PrintLayout, which reads scalar children and walks Pages into Read2_Page. Each page's
 * DrawingObjects children are routed by element name to the Text, Rectangle, Line and Image
 * readers or to Read5_DrawingObject, and small switch methods turn element text into enum values.
 * Every reader shares the base class's Reader and compares names by reference against the idN
 * fields, so InitIDs must fill them from that same reader's name table before any Read method
 * runs. Each object reader follows one order: nil and xsi:type checks, attributes, empty-element
 * shortcut, child loop, end tag.
 */
namespace IXVEVO.CUE.Printing.PageLayoutModel {
    using System.Drawing;
    using System.Xml;
    using System;
    using System.Xml.Serialization;
    using System.Collections;
#pragma warning disable 1591
    /// <summary>
    /// Its only state is the name atoms filled by InitIDs and the lazily built FontStyle table. One
    /// instance reads through the single XmlReader exposed by the base class's Reader property, and
    /// every Read method advances that shared reader.
    /// </summary>
    public class XmlSerializationReader1 : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Registers no read callbacks, so every object below is built directly from its own nested
        /// element rather than patched up after the document has been read.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Returns the PrintLayout read from the root element, or null. A root with the PrintLayout
        /// name in the id2_Item namespace is read. Any other element name throws. If the reader is
        /// not on an element at all, the node is reported as unknown and null comes back.
        /// </summary>
        public object Read21_PrintLayout() {
            object o = null;
            // Skips the XML declaration, whitespace, comments and processing instructions, so the
            // test below sees the root element rather than whatever precedes it.
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                // Plain reference comparison works because the reader hands out atomized strings
                // from its name table and InitIDs stored those same instances. A name typed as a
                // literal string here would never match.
                if (((object)Reader.LocalName == (object)id1_PrintLayout) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                    // isNullable is false, so xsi:nil is not checked on the root. checkType is
                    // true, so an xsi:type on the root that is not PrintLayout throws.
                    o = Read1_PrintLayout(false, true);
                }
                else {
                    // Unlike unexpected children further down, which are reported and skipped, a
                    // wrong root element aborts the read.
                    throw CreateUnknownNodeException();
                }
            }
            else {
                // o is still null here, so input with no root element yields a null result rather
                // than an exception.
                UnknownNode(null);
            }
            return (object)o;
        }
        
        /// <summary>
        /// Builds a PrintLayout from the current element. HpLayoutPlugInName, Version and
        /// Originator are read as plain strings, and Pages as a list of Page children. Children may
        /// come in any order, and the method leaves the reader just past this element's end tag.
        /// </summary>
        private PrintLayout Read1_PrintLayout(bool isNullable, bool checkType) {
            // When isNullable is set, ReadNull checks for xsi:nil and, if it is true, consumes the
            // element so the caller's loop resumes at the next sibling.
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            // With checkType false the xsi:type is not read, because a caller such as Read8_Object
            // has already dispatched on it. Otherwise only an absent xsi:type or exactly
            // PrintLayout in the id2_Item namespace is accepted.
            if (xsiType == null || (((object)xsiType.Name == (object)id1_PrintLayout) && ((object)xsiType.Namespace == (object)id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            // Starts from a default-constructed object, so any child the input leaves out keeps
            // whatever value the constructor gave it.
            PrintLayout o = new PrintLayout();
            PageCollection a_2 = (PageCollection)o.Pages;
            // Each flag marks a scalar child already taken. A second HpLayoutPlugInName, Version
            // or Originator then fails its test and is passed to UnknownNode instead of
            // overwriting the first value.
            bool[] paramsRead = new bool[4];
            // This type takes no attributes. Namespace declarations are passed over and every
            // other attribute is reported to UnknownNode with o as the target.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }
            // Returns from the last attribute to the element node itself, since IsEmptyElement and
            // ReadStartElement only make sense there.
            Reader.MoveToElement();
            // An empty element such as <PrintLayout/> has no end tag. It is skipped and returned
            // with default values, because ReadStartElement followed by the child loop and
            // ReadEndElement would run on into nodes that are not its children.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // Each pass handles one child node. The MoveToContent at the bottom skips whitespace
            // and comments, so this test sees either the next child element or this element's end
            // tag.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // The flag is tested first, so a repeat is rejected without any name
                    // comparison. The name must match and also sit in the id2_Item namespace.
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)id3_HpLayoutPlugInName) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // ReadElementString returns the element's text and leaves the reader after
                        // its end tag, so nothing else is needed before the MoveToContent at the
                        // bottom of the loop.
                        o.HpLayoutPlugInName = Reader.ReadElementString();
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id4_Version) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.Version = Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)Reader.LocalName == (object)id5_Originator) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.Originator = Reader.ReadElementString();
                        paramsRead[2] = true;
                    }
                    else if (((object)Reader.LocalName == (object)id6_Pages) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // With xsi:nil on Pages, ReadNull consumes the element and the collection
                        // is left as the constructor made it.
                        if (!ReadNull()) {
                            // Pages are added to the collection the new PrintLayout already holds.
                            // Nothing is ever assigned to o.Pages.
                            PageCollection a_2_0 = (PageCollection)o.Pages;
                            // <Pages/> leaves the collection empty.
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        // Only Page children are read. Anything else inside Pages
                                        // goes to UnknownNode with no target object.
                                        if (((object)Reader.LocalName == (object)id7_Page) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                            // When the PrintLayout exposes no collection, each
                                            // Page is skipped unread rather than added to a null
                                            // reference. Otherwise Read2_Page runs with nil
                                            // allowed, so <Page xsi:nil="true"/> adds a null
                                            // entry.
                                            if ((object)(a_2_0) == null) {
                                                Reader.Skip();
                                            }
                                            else
                                                a_2_0.Add(Read2_Page(true, true));
                                        }
                                        else {
                                            UnknownNode(null);
                                        }
                                    }
                                    else {
                                        UnknownNode(null);
                                    }
                                    Reader.MoveToContent();
                                }
                                // Consumes </Pages>, so the outer loop resumes at the next child
                                // of PrintLayout.
                                ReadEndElement();
                            }
                        }
                    }
                    else {
                        // Unrecognised children, and repeats of flagged ones, go to UnknownNode
                        // with o as the target, and reading continues after them.
                        UnknownNode(o);
                    }
                }
                else {
                    // Non-element content between children, such as stray text, is reported the
                    // same way.
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            // Consumes this element's closing tag. Without it, the caller's loop would take this
            // end tag as its own and stop early.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds a Page. PageID is read as text. Width and Height are read as doubles into
        /// MediaSizeWidth and MediaSizeHeight. Orientation goes through Read3_PageOrientation.
        /// DrawingObjects is a mixed list in which each child's element name picks the reader.
        /// </summary>
        private Page Read2_Page(bool isNullable, bool checkType) {
            // The Pages loops call this with isNullable true, so a nil Page comes back as null and
            // is still added to the collection.
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || (((object)xsiType.Name == (object)id7_Page) && ((object)xsiType.Namespace == (object)id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            Page o = new Page();
            DrawingObjectCollection a_4 = (DrawingObjectCollection)o.DrawingObjects;
            // Flags 0 to 3 guard PageID, Width, Height and Orientation against repeats.
            // DrawingObjects is never flagged, so repeated DrawingObjects blocks append to one
            // collection.
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)id8_PageID) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.PageID = Reader.ReadElementString();
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id9_Width) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.MediaSizeWidth = System.Xml.XmlConvert.ToDouble(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)Reader.LocalName == (object)id10_Height) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.MediaSizeHeight = System.Xml.XmlConvert.ToDouble(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object)Reader.LocalName == (object)id11_Orientation) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // The text must exactly equal an enum name. Different case or surrounding
                        // whitespace makes Read3_PageOrientation throw.
                        o.Orientation = Read3_PageOrientation(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (((object)Reader.LocalName == (object)id12_DrawingObjects) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        if (!ReadNull()) {
                            // As with Pages, objects are added into the collection the Page
                            // already owns rather than a new one being assigned.
                            DrawingObjectCollection a_4_0 = (DrawingObjectCollection)o.DrawingObjects;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        // The child's own element name selects its type: Text,
                                        // Rectangle, Line and Image go to their concrete readers.
                                        // An element named DrawingObject is resolved by its
                                        // xsi:type in Read5_DrawingObject. Every reader is called
                                        // with nil allowed, so nil children become null entries.
                                        if (((object)Reader.LocalName == (object)id13_Text) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                            // A Page that exposes no collection has each child
                                            // skipped unread. The same guard repeats for all five
                                            // names below.
                                            if ((object)(a_4_0) == null) {
                                                Reader.Skip();
                                            }
                                            else
                                                a_4_0.Add(Read4_Text(true, true));
                                        }
                                        else if (((object)Reader.LocalName == (object)id14_Rectangle) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                            if ((object)(a_4_0) == null) {
                                                Reader.Skip();
                                            }
                                            else
                                                a_4_0.Add(Read13_Rectangle(true, true));
                                        }
                                        else if (((object)Reader.LocalName == (object)id15_DrawingObject) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                            if ((object)(a_4_0) == null) {
                                                Reader.Skip();
                                            }
                                            else
                                                a_4_0.Add(Read5_DrawingObject(true, true));
                                        }
                                        else if (((object)Reader.LocalName == (object)id16_Line) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                            if ((object)(a_4_0) == null) {
                                                Reader.Skip();
                                            }
                                            else
                                                a_4_0.Add(Read16_Line(true, true));
                                        }
                                        else if (((object)Reader.LocalName == (object)id17_Image) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                            if ((object)(a_4_0) == null) {
                                                Reader.Skip();
                                            }
                                            else
                                                a_4_0.Add(Read17_Image(true, true));
                                        }
                                        else {
                                            // Other element names inside DrawingObjects are
                                            // reported with no target and passed over.
                                            UnknownNode(null);
                                        }
                                    }
                                    else {
                                        UnknownNode(null);
                                    }
                                    Reader.MoveToContent();
                                }
                                // Consumes </DrawingObjects>, so reading resumes among the Page's
                                // own children.
                                ReadEndElement();
                            }
                        }
                    }
                    else {
                        UnknownNode(o);
                    }
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            // Consumes </Page>, returning control to the Pages loop at the next sibling.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Maps exact, case-sensitive text to PageOrientation. For example "landscape" in lower
        /// case matches no case and throws the unknown-constant exception, as does text with
        /// leading or trailing spaces.
        /// </summary>
        private PageOrientation Read3_PageOrientation(string s) {
            switch (s) {
                case @"Landscape": return PageOrientation.Landscape;
                case @"Portrait": return PageOrientation.Portrait;
                case @"Document": return PageOrientation.Document;
                default: throw CreateUnknownConstantException(s, typeof(PageOrientation));
            }
        }
        
        /// <summary>
        /// Builds a Text drawing object. The first seven children (Height, ID, Width, Location,
        /// Type, Rotation, ZOrder) are the same set the Rectangle, Line and Image readers accept.
        /// The rest are specific to Text: BoundBoxColor, SubType, String, a nested FontInfo element
        /// and HorizAlign.
        /// </summary>
        private Text Read4_Text(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || (((object)xsiType.Name == (object)id13_Text) && ((object)xsiType.Namespace == (object)id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            Text o = new Text();
            // Twelve flags, one for each child tested below in the same order, so every child is
            // accepted at most once.
            bool[] paramsRead = new bool[12];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)id10_Height) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // Height and Width are whole numbers here, unlike Page's doubles. "12"
                        // gives 12, "12.5" throws a FormatException, and a value beyond the Int32
                        // range throws an OverflowException.
                        o.ObjectHeight = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id18_ID) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.ObjectId = Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)Reader.LocalName == (object)id9_Width) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.ObjectWidth = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object)Reader.LocalName == (object)id19_Location) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // Location is stored as its raw string through LocationAsString. No
                        // parsing happens in this reader.
                        o.LocationAsString = Reader.ReadElementString();
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && ((object)Reader.LocalName == (object)id20_Type) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // The Type child is read whatever the enclosing element is, so a Text
                        // element may carry any DrawingObjectDataType name, including Line or
                        // Image.
                        o.ObjectType = Read6_DrawingObjectDataType(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && ((object)Reader.LocalName == (object)id21_Rotation) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // Rotation text must be one of the exact names Read7_Rotation knows.
                        o.Rotation = Read7_Rotation(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (!paramsRead[6] && ((object)Reader.LocalName == (object)id22_ZOrder) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.ZOrder = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if (!paramsRead[7] && ((object)Reader.LocalName == (object)id23_BoundBoxColor) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // The element is named BoundBoxColor but fills TextBackColorAsString.
                        // Renaming either side means keeping this pairing in step.
                        o.TextBackColorAsString = Reader.ReadElementString();
                        paramsRead[7] = true;
                    }
                    else if (!paramsRead[8] && ((object)Reader.LocalName == (object)id24_SubType) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // SubType here goes through the TextSubType names. Image's SubType child
                        // uses a different converter for the same element name.
                        o.SubType = Read9_TextSubType(Reader.ReadElementString());
                        paramsRead[8] = true;
                    }
                    else if (!paramsRead[9] && ((object)Reader.LocalName == (object)id25_String) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.TextString = Reader.ReadElementString();
                        paramsRead[9] = true;
                    }
                    else if (!paramsRead[10] && ((object)Reader.LocalName == (object)id26_FontInfo) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // FontInfo is a nested element read in place by Read10_FontInfo, which
                        // consumes its own end tag. isNullable is false, so an xsi:nil attribute
                        // does not make FontInformation null.
                        o.FontInformation = Read10_FontInfo(false, true);
                        paramsRead[10] = true;
                    }
                    else if (!paramsRead[11] && ((object)Reader.LocalName == (object)id27_HorizAlign) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // HorizAlign uses the System.Drawing.StringAlignment names Near, Center
                        // and Far.
                        o.HorizontalAlignment = Read12_StringAlignment(Reader.ReadElementString());
                        paramsRead[11] = true;
                    }
                    else {
                        // Unknown or repeated children are reported against the Text object and
                        // skipped.
                        UnknownNode(o);
                    }
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads an element named DrawingObject whose concrete type comes only from xsi:type.
        /// Image, Line, Rectangle and Text are handed to their readers with checkType false, since
        /// the type is already settled. The result is null for a nil element or an instance of one
        /// of those four types.
        /// </summary>
        private DrawingObject Read5_DrawingObject(bool isNullable, bool checkType) {
            // A nil element returns null here, before any type dispatch. isNullable is still
            // passed on to the concrete reader.
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            // An absent xsi:type and an xsi:type naming DrawingObject itself both fall through
            // these empty branches to the abstract-type exception. Any other unknown xsi:type
            // throws the unknown-type exception instead.
            if (xsiType == null) {
            }
            else if (((object)xsiType.Name == (object)id15_DrawingObject) && ((object)xsiType.Namespace == (object)id2_Item)) {
            }
            else if (((object)xsiType.Name == (object)id17_Image) && ((object)xsiType.Namespace == (object)id2_Item))
                return (DrawingObject)Read17_Image(isNullable, false);
            else if (((object)xsiType.Name == (object)id16_Line) && ((object)xsiType.Namespace == (object)id2_Item))
                return (DrawingObject)Read16_Line(isNullable, false);
            else if (((object)xsiType.Name == (object)id14_Rectangle) && ((object)xsiType.Namespace == (object)id2_Item))
                return (DrawingObject)Read13_Rectangle(isNullable, false);
            else if (((object)xsiType.Name == (object)id13_Text) && ((object)xsiType.Namespace == (object)id2_Item))
                return (DrawingObject)Read4_Text(isNullable, false);
            else
                throw CreateUnknownTypeException(xsiType);
            // Reached only through those two empty branches. DrawingObject is never constructed
            // directly, so such an element aborts the read.
            throw CreateAbstractTypeException(@"DrawingObject", @"");
        }
        
        /// <summary>
        /// Maps the Type child's text by exact, case-sensitive name. Anything other than Line,
        /// Rectangle, Text or Image throws.
        /// </summary>
        private DrawingObjectDataType Read6_DrawingObjectDataType(string s) {
            switch (s) {
                case @"Line": return DrawingObjectDataType.Line;
                case @"Rectangle": return DrawingObjectDataType.Rectangle;
                case @"Text": return DrawingObjectDataType.Text;
                case @"Image": return DrawingObjectDataType.Image;
                default: throw CreateUnknownConstantException(s, typeof(DrawingObjectDataType));
            }
        }
        
        /// <summary>
        /// Accepts CCW0, CCW90, CCW180, CCW270 and AutoRotate by exact name. Numeric text such as
        /// "90" throws the unknown-constant exception.
        /// </summary>
        private Rotation Read7_Rotation(string s) {
            switch (s) {
                case @"CCW0": return Rotation.CCW0;
                case @"CCW90": return Rotation.CCW90;
                case @"CCW180": return Rotation.CCW180;
                case @"CCW270": return Rotation.CCW270;
                case @"AutoRotate": return Rotation.AutoRotate;
                default: throw CreateUnknownConstantException(s, typeof(Rotation));
            }
        }
        
        /// <summary>
        /// Reads an element whose type is named only by its xsi:type, covering every type this
        /// reader knows. Class types go to their readers, enum types are read as element text,
        /// ArrayOfChoice1 and ArrayOfChoice2 build a DrawingObjectCollection, and ArrayOfPage
        /// builds a PageCollection. An unrecognised xsi:type goes to ReadTypedPrimitive.
        /// </summary>
        private object Read8_Object(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            // With checkType false no dispatch happens, and execution drops to the tail below that
            // builds a bare object.
            if (!checkType) {
            }
            else if (xsiType == null) {
                // With no xsi:type to check, the element is read as the XML Schema anyType, and
                // ReadTypedPrimitive decides what value that yields.
                return ReadTypedPrimitive(new System.Xml.XmlQualifiedName("anyType", "http://www.w3.org/2001/XMLSchema"));
            }
            else if (((object)xsiType.Name == (object)id1_PrintLayout) && ((object)xsiType.Namespace == (object)id2_Item))
                return Read1_PrintLayout(isNullable, false);
            else if (((object)xsiType.Name == (object)id7_Page) && ((object)xsiType.Namespace == (object)id2_Item))
                return Read2_Page(isNullable, false);
            else if (((object)xsiType.Name == (object)id28_FillPattern) && ((object)xsiType.Namespace == (object)id2_Item))
                return Read14_FillPattern(isNullable, false);
            else if (((object)xsiType.Name == (object)id26_FontInfo) && ((object)xsiType.Namespace == (object)id2_Item))
                return Read10_FontInfo(isNullable, false);
            else if (((object)xsiType.Name == (object)id15_DrawingObject) && ((object)xsiType.Namespace == (object)id2_Item))
                return Read5_DrawingObject(isNullable, false);
            else if (((object)xsiType.Name == (object)id17_Image) && ((object)xsiType.Namespace == (object)id2_Item))
                return Read17_Image(isNullable, false);
            else if (((object)xsiType.Name == (object)id16_Line) && ((object)xsiType.Namespace == (object)id2_Item))
                return Read16_Line(isNullable, false);
            else if (((object)xsiType.Name == (object)id14_Rectangle) && ((object)xsiType.Namespace == (object)id2_Item))
                return Read13_Rectangle(isNullable, false);
            else if (((object)xsiType.Name == (object)id13_Text) && ((object)xsiType.Namespace == (object)id2_Item))
                return Read4_Text(isNullable, false);
            else if (((object)xsiType.Name == (object)id29_PageOrientation) && ((object)xsiType.Namespace == (object)id2_Item)) {
                // Enum values arrive as simple content: open the element, take its text, close it,
                // then map the text with the same converter the field readers use.
                Reader.ReadStartElement();
                object e = Read3_PageOrientation(Reader.ReadString());
                ReadEndElement();
                return e;
            }
            else if (((object)xsiType.Name == (object)id30_DrawingObjectDataType) && ((object)xsiType.Namespace == (object)id2_Item)) {
                Reader.ReadStartElement();
                object e = Read6_DrawingObjectDataType(Reader.ReadString());
                ReadEndElement();
                return e;
            }
            else if (((object)xsiType.Name == (object)id21_Rotation) && ((object)xsiType.Namespace == (object)id2_Item)) {
                Reader.ReadStartElement();
                object e = Read7_Rotation(Reader.ReadString());
                ReadEndElement();
                return e;
            }
            else if (((object)xsiType.Name == (object)id31_TextSubType) && ((object)xsiType.Namespace == (object)id2_Item)) {
                Reader.ReadStartElement();
                object e = Read9_TextSubType(Reader.ReadString());
                ReadEndElement();
                return e;
            }
            else if (((object)xsiType.Name == (object)id32_FontStyle) && ((object)xsiType.Namespace == (object)id2_Item)) {
                Reader.ReadStartElement();
                object e = Read11_FontStyle(Reader.ReadString());
                ReadEndElement();
                return e;
            }
            else if (((object)xsiType.Name == (object)id33_StringAlignment) && ((object)xsiType.Namespace == (object)id2_Item)) {
                Reader.ReadStartElement();
                object e = Read12_StringAlignment(Reader.ReadString());
                ReadEndElement();
                return e;
            }
            else if (((object)xsiType.Name == (object)id34_LineStyle) && ((object)xsiType.Namespace == (object)id2_Item)) {
                Reader.ReadStartElement();
                object e = Read15_LineStyle(Reader.ReadString());
                ReadEndElement();
                return e;
            }
            else if (((object)xsiType.Name == (object)id35_ImageSubType) && ((object)xsiType.Namespace == (object)id2_Item)) {
                Reader.ReadStartElement();
                object e = Read18_ImageSubType(Reader.ReadString());
                ReadEndElement();
                return e;
            }
            else if (((object)xsiType.Name == (object)id36_CropUnit) && ((object)xsiType.Namespace == (object)id2_Item)) {
                Reader.ReadStartElement();
                object e = Read19_CropUnit(Reader.ReadString());
                ReadEndElement();
                return e;
            }
            else if (((object)xsiType.Name == (object)id37_ArrayOfChoice1) && ((object)xsiType.Namespace == (object)id2_Item)) {
                // e starts null, so the test below always creates a fresh collection. This branch
                // accepts the same five child names as a page's DrawingObjects.
                DrawingObjectCollection e = null;
                // xsi:nil on the array returns null instead of an empty collection.
                if (!ReadNull()) {
                    if ((object)(e) == null) e = new DrawingObjectCollection();
                    DrawingObjectCollection z_3_0 = (DrawingObjectCollection)e;
                    if (Reader.IsEmptyElement) {
                        Reader.Skip();
                    }
                    else {
                        Reader.ReadStartElement();
                        Reader.MoveToContent();
                        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                if (((object)Reader.LocalName == (object)id13_Text) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                    // Same per-child guard as in the page reader. Every child
                                    // reader is called with nil allowed.
                                    if ((object)(z_3_0) == null) {
                                        Reader.Skip();
                                    }
                                    else
                                        z_3_0.Add(Read4_Text(true, true));
                                }
                                else if (((object)Reader.LocalName == (object)id14_Rectangle) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                    if ((object)(z_3_0) == null) {
                                        Reader.Skip();
                                    }
                                    else
                                        z_3_0.Add(Read13_Rectangle(true, true));
                                }
                                else if (((object)Reader.LocalName == (object)id15_DrawingObject) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                    if ((object)(z_3_0) == null) {
                                        Reader.Skip();
                                    }
                                    else
                                        z_3_0.Add(Read5_DrawingObject(true, true));
                                }
                                else if (((object)Reader.LocalName == (object)id16_Line) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                    if ((object)(z_3_0) == null) {
                                        Reader.Skip();
                                    }
                                    else
                                        z_3_0.Add(Read16_Line(true, true));
                                }
                                else if (((object)Reader.LocalName == (object)id17_Image) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                    if ((object)(z_3_0) == null) {
                                        Reader.Skip();
                                    }
                                    else
                                        z_3_0.Add(Read17_Image(true, true));
                                }
                                else {
                                    UnknownNode(null);
                                }
                            }
                            else {
                                UnknownNode(null);
                            }
                            Reader.MoveToContent();
                        }
                        // Consumes the array's end tag so the caller resumes after it.
                        ReadEndElement();
                    }
                }
                // Returns an empty collection for an empty element and a filled one otherwise.
                return e;
            }
            else if (((object)xsiType.Name == (object)id38_ArrayOfChoice2) && ((object)xsiType.Namespace == (object)id2_Item)) {
                // Read exactly like ArrayOfChoice1; only the xsi:type name differs.
                DrawingObjectCollection e = null;
                if (!ReadNull()) {
                    if ((object)(e) == null) e = new DrawingObjectCollection();
                    DrawingObjectCollection a_3_0 = (DrawingObjectCollection)e;
                    if (Reader.IsEmptyElement) {
                        Reader.Skip();
                    }
                    else {
                        Reader.ReadStartElement();
                        Reader.MoveToContent();
                        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                if (((object)Reader.LocalName == (object)id13_Text) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                    if ((object)(a_3_0) == null) {
                                        Reader.Skip();
                                    }
                                    else
                                        a_3_0.Add(Read4_Text(true, true));
                                }
                                else if (((object)Reader.LocalName == (object)id14_Rectangle) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                    if ((object)(a_3_0) == null) {
                                        Reader.Skip();
                                    }
                                    else
                                        a_3_0.Add(Read13_Rectangle(true, true));
                                }
                                else if (((object)Reader.LocalName == (object)id15_DrawingObject) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                    if ((object)(a_3_0) == null) {
                                        Reader.Skip();
                                    }
                                    else
                                        a_3_0.Add(Read5_DrawingObject(true, true));
                                }
                                else if (((object)Reader.LocalName == (object)id16_Line) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                    if ((object)(a_3_0) == null) {
                                        Reader.Skip();
                                    }
                                    else
                                        a_3_0.Add(Read16_Line(true, true));
                                }
                                else if (((object)Reader.LocalName == (object)id17_Image) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                    if ((object)(a_3_0) == null) {
                                        Reader.Skip();
                                    }
                                    else
                                        a_3_0.Add(Read17_Image(true, true));
                                }
                                else {
                                    UnknownNode(null);
                                }
                            }
                            else {
                                UnknownNode(null);
                            }
                            Reader.MoveToContent();
                        }
                        ReadEndElement();
                    }
                }
                return e;
            }
            else if (((object)xsiType.Name == (object)id39_ArrayOfPage) && ((object)xsiType.Namespace == (object)id2_Item)) {
                // ArrayOfPage accepts only Page children, each read with nil allowed, and reports
                // any other name.
                PageCollection e = null;
                if (!ReadNull()) {
                    if ((object)(e) == null) e = new PageCollection();
                    PageCollection a_4_0 = (PageCollection)e;
                    if (Reader.IsEmptyElement) {
                        Reader.Skip();
                    }
                    else {
                        Reader.ReadStartElement();
                        Reader.MoveToContent();
                        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                if (((object)Reader.LocalName == (object)id7_Page) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                    if ((object)(a_4_0) == null) {
                                        Reader.Skip();
                                    }
                                    else
                                        a_4_0.Add(Read2_Page(true, true));
                                }
                                else {
                                    UnknownNode(null);
                                }
                            }
                            else {
                                UnknownNode(null);
                            }
                            Reader.MoveToContent();
                        }
                        ReadEndElement();
                    }
                }
                return e;
            }
            else
                return ReadTypedPrimitive(xsiType);
            // Reached only when checkType is false. The result is a bare object, and every
            // attribute and child is reported to UnknownNode, so the content is consumed but not
            // kept.
            object o = new object();
            bool[] paramsRead = new bool[0];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            // An empty element returns the bare object at once, with no end tag to read.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    UnknownNode(o);
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            // Consumes the end tag so the caller's loop continues at the next sibling.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Maps the SubType of a Text by exact name. Only LabelTextObj and TextObj are accepted.
        /// </summary>
        private TextSubType Read9_TextSubType(string s) {
            switch (s) {
                case @"LabelTextObj": return TextSubType.LabelTextObj;
                case @"TextObj": return TextSubType.TextObj;
                default: throw CreateUnknownConstantException(s, typeof(TextSubType));
            }
        }
        
        /// <summary>
        /// Builds a FontInfo. Color goes into TextColorAsString, FontFamily into FontFamilyName,
        /// Size as an integer into FontSize, and Style through the FontStyle flag table into
        /// FontTreatment.
        /// </summary>
        private FontInfo Read10_FontInfo(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || (((object)xsiType.Name == (object)id26_FontInfo) && ((object)xsiType.Namespace == (object)id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            FontInfo o = new FontInfo();
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // Color is tested under the same atom that Rectangle, Line and FillPattern
                    // use. Which property receives it depends on the reader currently running, not
                    // on the name.
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)id40_Color) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.TextColorAsString = Reader.ReadElementString();
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id41_FontFamily) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.FontFamilyName = Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)Reader.LocalName == (object)id42_Size) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // "10" gives 10. A fractional size such as "10.5" throws, because
                        // XmlConvert.ToInt32 accepts only whole numbers.
                        o.FontSize = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object)Reader.LocalName == (object)id43_Style) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // Style here is a combinable flag list read through Read11_FontStyle,
                        // unlike Line's Style child, which goes through LineStyle.
                        o.FontTreatment = Read11_FontStyle(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else {
                        UnknownNode(o);
                    }
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Backing field for FontStyleValues. It is null until first use, then reused by this
        /// reader instance.
        /// </summary>
        private System.Collections.Hashtable _FontStyleValues;
        
        /// <summary>
        /// Maps each System.Drawing.FontStyle name to its value as a long, the form ToEnum expects.
        /// Regular is 0 and the other values 1, 2, 4 and 8 are separate bits, so several names can
        /// be combined.
        /// </summary>
        internal System.Collections.Hashtable FontStyleValues {
            get {
                // Filled completely in a local table before being stored, so the field goes
                // straight from null to a full table.
                if (((System.Collections.Hashtable)(_FontStyleValues)) == null) {
                    System.Collections.Hashtable h = new System.Collections.Hashtable();
                    h.Add(@"Regular", ((long)0));
                    h.Add(@"Bold", ((long)1));
                    h.Add(@"Italic", ((long)2));
                    h.Add(@"Underline", ((long)4));
                    h.Add(@"Strikeout", ((long)8));
                    _FontStyleValues = h;
                }
                return ((System.Collections.Hashtable)(_FontStyleValues));
            }
        }
        
        /// <summary>
        /// ToEnum splits the text on whitespace and ORs the table values of the names. "Bold
        /// Italic" gives 1 | 2 = 3, "Bold Underline" gives 1 | 4 = 5, and a name missing from the
        /// table throws.
        /// </summary>
        private System.Drawing.FontStyle Read11_FontStyle(string s) {
            return (System.Drawing.FontStyle)System.Xml.Serialization.XmlSerializationReader.ToEnum(s, FontStyleValues, @"System.Drawing.FontStyle");
        }
        
        /// <summary>
        /// Maps to System.Drawing.StringAlignment by exact name. Only Near, Center and Far are
        /// accepted.
        /// </summary>
        private System.Drawing.StringAlignment Read12_StringAlignment(string s) {
            switch (s) {
                case @"Near": return System.Drawing.StringAlignment.Near;
                case @"Center": return System.Drawing.StringAlignment.Center;
                case @"Far": return System.Drawing.StringAlignment.Far;
                default: throw CreateUnknownConstantException(s, typeof(System.Drawing.StringAlignment));
            }
        }
        
        /// <summary>
        /// Builds a Rectangle. After the seven children it shares with Text, it reads Color into
        /// RectColorAsString, Thickness as an integer, Fill as a nested FillPattern element, and
        /// EdgeStyle through the LineStyle names into Style.
        /// </summary>
        private Rectangle Read13_Rectangle(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || (((object)xsiType.Name == (object)id14_Rectangle) && ((object)xsiType.Namespace == (object)id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            Rectangle o = new Rectangle();
            // Eleven flags, one for each child in the order tested below.
            bool[] paramsRead = new bool[11];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)id10_Height) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.ObjectHeight = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id18_ID) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.ObjectId = Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)Reader.LocalName == (object)id9_Width) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.ObjectWidth = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object)Reader.LocalName == (object)id19_Location) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.LocationAsString = Reader.ReadElementString();
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && ((object)Reader.LocalName == (object)id20_Type) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.ObjectType = Read6_DrawingObjectDataType(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && ((object)Reader.LocalName == (object)id21_Rotation) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.Rotation = Read7_Rotation(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (!paramsRead[6] && ((object)Reader.LocalName == (object)id22_ZOrder) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.ZOrder = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if (!paramsRead[7] && ((object)Reader.LocalName == (object)id40_Color) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.RectColorAsString = Reader.ReadElementString();
                        paramsRead[7] = true;
                    }
                    else if (!paramsRead[8] && ((object)Reader.LocalName == (object)id44_Thickness) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // Thickness must be a whole number. For example "2" gives 2, while "2.5"
                        // throws a FormatException.
                        o.Thickness = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[8] = true;
                    }
                    else if (!paramsRead[9] && ((object)Reader.LocalName == (object)id45_Fill) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // Fill is read in place by Read14_FillPattern, which consumes its own end
                        // tag. With isNullable false, xsi:nil does not make Fill null.
                        o.Fill = Read14_FillPattern(false, true);
                        paramsRead[9] = true;
                    }
                    else if (!paramsRead[10] && ((object)Reader.LocalName == (object)id46_EdgeStyle) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // The element is named EdgeStyle but fills Style, using the same converter
                        // as Line's Style child.
                        o.Style = Read15_LineStyle(Reader.ReadElementString());
                        paramsRead[10] = true;
                    }
                    else {
                        UnknownNode(o);
                    }
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds a FillPattern from three text children: Color into FillColorAsString, ColorBool,
        /// and Image into FillImage. None of them is converted.
        /// </summary>
        private FillPattern Read14_FillPattern(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || (((object)xsiType.Name == (object)id28_FillPattern) && ((object)xsiType.Namespace == (object)id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            FillPattern o = new FillPattern();
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)id40_Color) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.FillColorAsString = Reader.ReadElementString();
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id47_ColorBool) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // ColorBool is kept as raw text with no boolean conversion, so "true" and
                        // "1" stay different strings.
                        o.ColorBool = Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)Reader.LocalName == (object)id17_Image) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // Inside a fill, an Image child is plain text for FillImage, not an Image
                        // drawing object. The enclosing reader, not the shared atom, decides how
                        // the name is handled.
                        o.FillImage = Reader.ReadElementString();
                        paramsRead[2] = true;
                    }
                    else {
                        UnknownNode(o);
                    }
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Maps by exact name to LineStyle. It serves both Rectangle's EdgeStyle and Line's Style
        /// child.
        /// </summary>
        private LineStyle Read15_LineStyle(string s) {
            switch (s) {
                case @"BlankLine": return LineStyle.BlankLine;
                case @"DashLine": return LineStyle.DashLine;
                case @"DotLine": return LineStyle.DotLine;
                case @"DoubleLine": return LineStyle.DoubleLine;
                case @"NoLine": return LineStyle.NoLine;
                case @"SingleLine": return LineStyle.SingleLine;
                default: throw CreateUnknownConstantException(s, typeof(LineStyle));
            }
        }
        
        /// <summary>
        /// Builds a Line. After the seven shared children it reads Color into LineColorAsString,
        /// Thickness and Length as integers, and Style through LineStyle.
        /// </summary>
        private Line Read16_Line(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || (((object)xsiType.Name == (object)id16_Line) && ((object)xsiType.Namespace == (object)id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            Line o = new Line();
            bool[] paramsRead = new bool[11];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)id10_Height) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.ObjectHeight = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id18_ID) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.ObjectId = Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)Reader.LocalName == (object)id9_Width) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.ObjectWidth = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object)Reader.LocalName == (object)id19_Location) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.LocationAsString = Reader.ReadElementString();
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && ((object)Reader.LocalName == (object)id20_Type) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.ObjectType = Read6_DrawingObjectDataType(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && ((object)Reader.LocalName == (object)id21_Rotation) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.Rotation = Read7_Rotation(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (!paramsRead[6] && ((object)Reader.LocalName == (object)id22_ZOrder) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.ZOrder = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if (!paramsRead[7] && ((object)Reader.LocalName == (object)id40_Color) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.LineColorAsString = Reader.ReadElementString();
                        paramsRead[7] = true;
                    }
                    else if (!paramsRead[8] && ((object)Reader.LocalName == (object)id44_Thickness) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.Thickness = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[8] = true;
                    }
                    else if (!paramsRead[9] && ((object)Reader.LocalName == (object)id43_Style) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // Line's Style child uses the LineStyle names, not the FontStyle flags
                        // read under the same element name by FontInfo.
                        o.Style = Read15_LineStyle(Reader.ReadElementString());
                        paramsRead[9] = true;
                    }
                    else if (!paramsRead[10] && ((object)Reader.LocalName == (object)id48_Length) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // Length is an integer. For example "100" gives 100, and text beyond the
                        // Int32 range throws an OverflowException.
                        o.Length = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[10] = true;
                    }
                    else {
                        UnknownNode(o);
                    }
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds an Image. After the seven shared children it reads crop size, location and units,
        /// SubType, URL, four boolean switches, a BorderRect given as a nested Rectangle element,
        /// and its own DrawingObjects list.
        /// </summary>
        private Image Read17_Image(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType == null || (((object)xsiType.Name == (object)id17_Image) && ((object)xsiType.Namespace == (object)id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            Image o = new Image();
            DrawingObjectCollection a_4 = (DrawingObjectCollection)o.DrawingObjects;
            // Nineteen flags, one for each scalar child in test order. DrawingObjects is never
            // flagged, so repeated blocks append to one collection.
            bool[] paramsRead = new bool[19];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)id10_Height) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.ObjectHeight = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id18_ID) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.ObjectId = Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)Reader.LocalName == (object)id9_Width) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.ObjectWidth = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object)Reader.LocalName == (object)id19_Location) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.LocationAsString = Reader.ReadElementString();
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && ((object)Reader.LocalName == (object)id20_Type) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.ObjectType = Read6_DrawingObjectDataType(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && ((object)Reader.LocalName == (object)id21_Rotation) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.Rotation = Read7_Rotation(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (!paramsRead[6] && ((object)Reader.LocalName == (object)id22_ZOrder) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.ZOrder = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if (!paramsRead[7] && ((object)Reader.LocalName == (object)id49_CropHeight) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // CropHeight and CropWidth are integers. Whether they count pixels or
                        // CentiInch is carried separately by CropUnits.
                        o.CropHeight = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[7] = true;
                    }
                    else if (!paramsRead[8] && ((object)Reader.LocalName == (object)id50_CropWidth) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.CropWidth = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[8] = true;
                    }
                    else if (!paramsRead[9] && ((object)Reader.LocalName == (object)id51_CropLocation) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // CropLocation is stored as raw text through CropLocationAsString, with no
                        // parsing here.
                        o.CropLocationAsString = Reader.ReadElementString();
                        paramsRead[9] = true;
                    }
                    else if (!paramsRead[10] && ((object)Reader.LocalName == (object)id24_SubType) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // SubType here uses the ImageSubType names, not the TextSubType names that
                        // Read4_Text uses for the same element name.
                        o.SubType = Read18_ImageSubType(Reader.ReadElementString());
                        paramsRead[10] = true;
                    }
                    else if (!paramsRead[11] && ((object)Reader.LocalName == (object)id52_URL) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.ImageURL = Reader.ReadElementString();
                        paramsRead[11] = true;
                    }
                    else if (!paramsRead[12] && ((object)Reader.LocalName == (object)id53_CropUnits) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // CropUnits accepts only the names Read19_CropUnit knows.
                        o.CropUnits = Read19_CropUnit(Reader.ReadElementString());
                        paramsRead[12] = true;
                    }
                    else if (!paramsRead[13] && ((object)Reader.LocalName == (object)id54_PreserveAspectRatio) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // XmlConvert.ToBoolean accepts "true", "false", "1" and "0". "True" or
                        // "yes" throws a FormatException.
                        o.PreserveAspectRatio = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[13] = true;
                    }
                    else if (!paramsRead[14] && ((object)Reader.LocalName == (object)id55_UsingBestFit) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.UsingBestFit = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[14] = true;
                    }
                    else if (!paramsRead[15] && ((object)Reader.LocalName == (object)id56_DrawImageActualSize) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.DrawImageActualSize = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[15] = true;
                    }
                    else if (!paramsRead[16] && ((object)Reader.LocalName == (object)id57_UseThumbGenerator) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.UseThumbnailGenerator = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[16] = true;
                    }
                    else if (!paramsRead[17] && ((object)Reader.LocalName == (object)id58_BorderRect) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // BorderRect is read in place as a Rectangle, so its children use
                        // Rectangle's names and the nested reader consumes the end tag. Nil is not
                        // honoured here.
                        o.BorderRect = Read13_Rectangle(false, true);
                        paramsRead[17] = true;
                    }
                    else if (((object)Reader.LocalName == (object)id12_DrawingObjects) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        if (!ReadNull()) {
                            // As with Page, children are added to the collection the Image already
                            // owns.
                            DrawingObjectCollection a_4_0 = (DrawingObjectCollection)o.DrawingObjects;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                // Accepts the same five names as a page's DrawingObjects. An Image
                                // child re-enters Read17_Image, so each level of nested images
                                // adds one level of recursion.
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if (((object)Reader.LocalName == (object)id13_Text) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                            if ((object)(a_4_0) == null) {
                                                Reader.Skip();
                                            }
                                            else
                                                a_4_0.Add(Read4_Text(true, true));
                                        }
                                        else if (((object)Reader.LocalName == (object)id14_Rectangle) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                            if ((object)(a_4_0) == null) {
                                                Reader.Skip();
                                            }
                                            else
                                                a_4_0.Add(Read13_Rectangle(true, true));
                                        }
                                        else if (((object)Reader.LocalName == (object)id15_DrawingObject) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                            if ((object)(a_4_0) == null) {
                                                Reader.Skip();
                                            }
                                            else
                                                a_4_0.Add(Read5_DrawingObject(true, true));
                                        }
                                        else if (((object)Reader.LocalName == (object)id16_Line) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                            if ((object)(a_4_0) == null) {
                                                Reader.Skip();
                                            }
                                            else
                                                a_4_0.Add(Read16_Line(true, true));
                                        }
                                        else if (((object)Reader.LocalName == (object)id17_Image) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                            if ((object)(a_4_0) == null) {
                                                Reader.Skip();
                                            }
                                            else
                                                a_4_0.Add(Read17_Image(true, true));
                                        }
                                        else {
                                            UnknownNode(null);
                                        }
                                    }
                                    else {
                                        UnknownNode(null);
                                    }
                                    Reader.MoveToContent();
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else {
                        UnknownNode(o);
                    }
                }
                else {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            // Consumes </Image> so the enclosing collection loop continues with the next sibling.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Maps by exact name to ImageSubType. Only ImageDecoration, PhotoImage, LinkedImage and
        /// DocumentGraphic are accepted.
        /// </summary>
        private ImageSubType Read18_ImageSubType(string s) {
            switch (s) {
                case @"ImageDecoration": return ImageSubType.ImageDecoration;
                case @"PhotoImage": return ImageSubType.PhotoImage;
                case @"LinkedImage": return ImageSubType.LinkedImage;
                case @"DocumentGraphic": return ImageSubType.DocumentGraphic;
                default: throw CreateUnknownConstantException(s, typeof(ImageSubType));
            }
        }
        
        /// <summary>
        /// Only Pixels and CentiInch are accepted. Any other text, including a different case,
        /// throws.
        /// </summary>
        private CropUnit Read19_CropUnit(string s) {
            switch (s) {
                case @"Pixels": return CropUnit.Pixels;
                case @"CentiInch": return CropUnit.CentiInch;
                default: throw CreateUnknownConstantException(s, typeof(CropUnit));
            }
        }
        
        /// <summary>
        /// Adds every element, type and namespace name compared above to the reader's name table
        /// and keeps the returned instances. Add returns the existing instance for a name already
        /// present, so each field is the very string object the reader reports for that name. The
        /// order of these calls does not matter.
        /// </summary>
        protected override void InitIDs() {
            id46_EdgeStyle = Reader.NameTable.Add(@"EdgeStyle");
            id43_Style = Reader.NameTable.Add(@"Style");
            id42_Size = Reader.NameTable.Add(@"Size");
            id15_DrawingObject = Reader.NameTable.Add(@"DrawingObject");
            id49_CropHeight = Reader.NameTable.Add(@"CropHeight");
            id25_String = Reader.NameTable.Add(@"String");
            id1_PrintLayout = Reader.NameTable.Add(@"PrintLayout");
            id57_UseThumbGenerator = Reader.NameTable.Add(@"UseThumbGenerator");
            id26_FontInfo = Reader.NameTable.Add(@"FontInfo");
            id19_Location = Reader.NameTable.Add(@"Location");
            id4_Version = Reader.NameTable.Add(@"Version");
            id56_DrawImageActualSize = Reader.NameTable.Add(@"DrawImageActualSize");
            id11_Orientation = Reader.NameTable.Add(@"Orientation");
            id31_TextSubType = Reader.NameTable.Add(@"TextSubType");
            id10_Height = Reader.NameTable.Add(@"Height");
            id58_BorderRect = Reader.NameTable.Add(@"BorderRect");
            id23_BoundBoxColor = Reader.NameTable.Add(@"BoundBoxColor");
            id27_HorizAlign = Reader.NameTable.Add(@"HorizAlign");
            id28_FillPattern = Reader.NameTable.Add(@"FillPattern");
            id32_FontStyle = Reader.NameTable.Add(@"FontStyle");
            id50_CropWidth = Reader.NameTable.Add(@"CropWidth");
            id29_PageOrientation = Reader.NameTable.Add(@"PageOrientation");
            id16_Line = Reader.NameTable.Add(@"Line");
            id8_PageID = Reader.NameTable.Add(@"PageID");
            id14_Rectangle = Reader.NameTable.Add(@"Rectangle");
            id5_Originator = Reader.NameTable.Add(@"Originator");
            id36_CropUnit = Reader.NameTable.Add(@"CropUnit");
            id35_ImageSubType = Reader.NameTable.Add(@"ImageSubType");
            id22_ZOrder = Reader.NameTable.Add(@"ZOrder");
            id9_Width = Reader.NameTable.Add(@"Width");
            id53_CropUnits = Reader.NameTable.Add(@"CropUnits");
            id52_URL = Reader.NameTable.Add(@"URL");
            id40_Color = Reader.NameTable.Add(@"Color");
            id34_LineStyle = Reader.NameTable.Add(@"LineStyle");
            id24_SubType = Reader.NameTable.Add(@"SubType");
            id21_Rotation = Reader.NameTable.Add(@"Rotation");
            id20_Type = Reader.NameTable.Add(@"Type");
            id6_Pages = Reader.NameTable.Add(@"Pages");
            id37_ArrayOfChoice1 = Reader.NameTable.Add(@"ArrayOfChoice1");
            id54_PreserveAspectRatio = Reader.NameTable.Add(@"PreserveAspectRatio");
            id17_Image = Reader.NameTable.Add(@"Image");
            id51_CropLocation = Reader.NameTable.Add(@"CropLocation");
            // id2_Item is the namespace atom tested in every element and xsi:type comparison, so
            // only names in this namespace are recognised.
            id2_Item = Reader.NameTable.Add(@"");
            id30_DrawingObjectDataType = Reader.NameTable.Add(@"DrawingObjectDataType");
            id48_Length = Reader.NameTable.Add(@"Length");
            id33_StringAlignment = Reader.NameTable.Add(@"StringAlignment");
            id12_DrawingObjects = Reader.NameTable.Add(@"DrawingObjects");
            id7_Page = Reader.NameTable.Add(@"Page");
            id13_Text = Reader.NameTable.Add(@"Text");
            id3_HpLayoutPlugInName = Reader.NameTable.Add(@"HpLayoutPlugInName");
            id55_UsingBestFit = Reader.NameTable.Add(@"UsingBestFit");
            id39_ArrayOfPage = Reader.NameTable.Add(@"ArrayOfPage");
            id47_ColorBool = Reader.NameTable.Add(@"ColorBool");
            id45_Fill = Reader.NameTable.Add(@"Fill");
            id44_Thickness = Reader.NameTable.Add(@"Thickness");
            id38_ArrayOfChoice2 = Reader.NameTable.Add(@"ArrayOfChoice2");
            id41_FontFamily = Reader.NameTable.Add(@"FontFamily");
            id18_ID = Reader.NameTable.Add(@"ID");
        }
        
        /// <summary>
        /// Each idN field holds one atomized name, set by InitIDs and only read afterwards. Until
        /// InitIDs runs they are null, and no name comparison can succeed.
        /// </summary>
        private string id46_EdgeStyle;
        
        private string id43_Style;
        
        private string id42_Size;
        
        private string id15_DrawingObject;
        
        private string id49_CropHeight;
        
        private string id25_String;
        
        /// <summary>
        /// Serves both as the root element name in Read21_PrintLayout and as an xsi:type name in
        /// Read1_PrintLayout and Read8_Object.
        /// </summary>
        private string id1_PrintLayout;
        
        private string id57_UseThumbGenerator;
        
        private string id26_FontInfo;
        
        private string id19_Location;
        
        private string id4_Version;
        
        private string id56_DrawImageActualSize;
        
        private string id11_Orientation;
        
        private string id31_TextSubType;
        
        /// <summary>
        /// Shared by Page, where Height is read as a double, and by every drawing object, where it
        /// is read as an integer.
        /// </summary>
        private string id10_Height;
        
        private string id58_BorderRect;
        
        private string id23_BoundBoxColor;
        
        private string id27_HorizAlign;
        
        private string id28_FillPattern;
        
        private string id32_FontStyle;
        
        private string id50_CropWidth;
        
        private string id29_PageOrientation;
        
        private string id16_Line;
        
        private string id8_PageID;
        
        private string id14_Rectangle;
        
        private string id5_Originator;
        
        private string id36_CropUnit;
        
        private string id35_ImageSubType;
        
        private string id22_ZOrder;
        
        /// <summary>
        /// Shared by Page, where Width is read as a double, and by every drawing object, where it
        /// is read as an integer.
        /// </summary>
        private string id9_Width;
        
        private string id53_CropUnits;
        
        private string id52_URL;
        
        /// <summary>
        /// One atom for the Color child of FontInfo, Rectangle, Line and FillPattern. Each goes to
        /// a different property depending on the reader.
        /// </summary>
        private string id40_Color;
        
        private string id34_LineStyle;
        
        private string id24_SubType;
        
        private string id21_Rotation;
        
        private string id20_Type;
        
        private string id6_Pages;
        
        private string id37_ArrayOfChoice1;
        
        private string id54_PreserveAspectRatio;
        
        /// <summary>
        /// Compared in three roles: an Image drawing-object element, an Image xsi:type, and the
        /// text child of a FillPattern.
        /// </summary>
        private string id17_Image;
        
        private string id51_CropLocation;
        
        /// <summary>
        /// Namespace atom used by every comparison in this class. Renaming or re-namespacing the
        /// input's elements would make every element unrecognised.
        /// </summary>
        private string id2_Item;
        
        private string id30_DrawingObjectDataType;
        
        private string id48_Length;
        
        private string id33_StringAlignment;
        
        private string id12_DrawingObjects;
        
        private string id7_Page;
        
        private string id13_Text;
        
        private string id3_HpLayoutPlugInName;
        
        private string id55_UsingBestFit;
        
        /// <summary>
        /// Compared only in Read8_Object, where it selects the PageCollection branch.
        /// </summary>
        private string id39_ArrayOfPage;
        
        private string id47_ColorBool;
        
        private string id45_Fill;
        
        private string id44_Thickness;
        
        private string id38_ArrayOfChoice2;
        
        private string id41_FontFamily;
        
        private string id18_ID;
    }
#pragma warning restore 1591
}
