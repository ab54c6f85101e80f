/*
 * Turns an XML page description rooted at an HTML element into a tree of page objects, with one
 * Read method per type. HTML becomes a PhysicalPage. HEAD becomes a PhysicalPageHeader holding
 * META entries and a TITLE string. BODY becomes a PhysicalPageBody. Nested DIV elements become
 * SubPage, LogicalPage and DrawingObject in turn, and the IMG and P children of a DrawingObject
 * become ImageInfo and FntObject. Read13_HTML is the public entry point, while Read4_Object and
 * Read7_Style pick a more specific reader from an element's xsi:type. Names and namespaces are
 * compared by reference against atoms that InitIDs stores in the id fields, so InitIDs must run
 * against the same reader's name table before any Read method. Anything not recognised, including
 * a repeat of a single-valued attribute or child element, goes to UnknownNode instead of being
 * stored.
 */
namespace IXVEVO.CUE.Gallery.Projects {
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Inherits the XmlReader, name table, UnknownNode, ReadNull, GetXsiType and array helpers from
    /// XmlSerializationReader. Between calls the only state here is the atom fields and the
    /// reader's current position.
    /// </summary>
    public class XmlSerializationReader1 : System.Xml.Serialization.XmlSerializationReader {
        /// <summary>
        /// Each id field holds the name-table instance of one element, attribute or type name. The
        /// fields stay null until InitIDs fills them, and while null no reference test against them
        /// can succeed.
        /// </summary>
        private string id12_Style;
        
        private string id30_Visible;
        
        private string id15_DrawingObject;
        
        private string id26_HPPAGEID;
        
        private string id3_HEAD;
        
        private string id36_SRO_HPCROPLEFT;
        
        private string id8_MetaData;
        
        private string id16_LogicalPage;
        
        private string id9_name;
        
        private string id20_style;
        
        private string id19_DIV;
        
        private string id33_SRO_HPCROPHEIGHT;
        
        private string id31_AutoRotate;
        
        private string id1_PhysicalPage;
        
        private string id28_IMAGEROTATION;
        
        private string id40_P;
        
        private string id25_HPORIENTATION;
        
        private string id22_HPPAGESIZENAME;
        
        private string id7_TITLE;
        
        private string id11_PhysicalPageBody;
        
        private string id42_src;
        
        private string id38_HPMATCHTO;
        
        private string id29_HPGROUP;
        
        private string id23_HPPAGEORIENTATION;
        
        private string id34_SRO_HPCROPWIDTH;
        
        private string id35_SRO_HPCROPTOP;
        
        private string id32_MultiLine;
        
        private string id18_bgColor;
        
        private string id5_PhysicalPageHeader;
        
        private string id39_IMG;
        
        private string id43_width;
        
        private string id4_BODY;
        
        private string id13_FntObject;
        
        /// <summary>
        /// Namespace atom paired with every local-name test in this reader, for element and
        /// attribute NamespaceURI and for the namespace of an xsi:type alike. A matching local name
        /// in any other namespace does not count as a match.
        /// </summary>
        private string id2_Item;
        
        private string id21_id;
        
        private string id17_SubPage;
        
        private string id14_ImageInfo;
        
        private string id41_height;
        
        private string id10_content;
        
        private string id37_HPTEXTTYPE;
        
        private string id44_HTML;
        
        private string id24_HPTYPE;
        
        private string id27_TRAYPOSITION;
        
        private string id6_META;
        
        /// <summary>
        /// Reads the root page element into a PhysicalPage, taking at most one HEAD and one BODY
        /// child in either order and passing everything else to UnknownNode.
        /// </summary>
        private PhysicalPage Read1_PhysicalPage(bool isNullable, bool checkType) {
            // When isNullable is set, an xsi:nil root yields null instead of an empty
            // PhysicalPage; the root call from Read13_HTML sets it.
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            System.Xml.XmlQualifiedName xsiType = null;
            // With checkType set, an xsi:type that names anything other than PhysicalPage in the
            // id2_Item namespace throws, while a missing xsi:type is accepted.
            if (checkType) {
                xsiType = this.GetXsiType();
                if (xsiType != null) {
                    if (((object)(xsiType.Name) != (object)(id1_PhysicalPage))
                                || ((object)(xsiType.Namespace) != (object)(id2_Item))) {
                        throw this.CreateUnknownTypeException(xsiType);
                    }
                }
            }
            PhysicalPage o = new PhysicalPage();
            // paramsRead[0] marks HEAD as read and paramsRead[1] marks BODY. A second HEAD or BODY
            // therefore falls through to UnknownNode instead of replacing the first one.
            bool[] paramsRead = new bool[2];
            // The page element has no known attributes, so every attribute except a namespace
            // declaration is reported as unknown.
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            // Moves from the last attribute back to the element, so that IsEmptyElement and
            // ReadStartElement act on the element itself.
            this.Reader.MoveToElement();
            // A self-closing element has no children and no end tag. Skip steps past it and
            // returns the page with Header and Body unset.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // Runs until the element's own end tag. Each branch consumes the current node, and
            // MoveToContent then skips comments and processing instructions so the next test sees
            // an element, text or the end tag.
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0]
                                && ((object)(this.Reader.LocalName) == (object)(id3_HEAD))
                                && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // The nested reader consumes HEAD up to and including its end tag, so the
                        // loop resumes on the next sibling.
                        o.@Header = this.Read2_PhysicalPageHeader(false, true);
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1]
                                && ((object)(this.Reader.LocalName) == (object)(id4_BODY))
                                && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                        o.@Body = this.Read5_PhysicalPageBody(false, true);
                        paramsRead[1] = true;
                    }
                    else {
                        this.UnknownNode(((object)(o)));
                    }
                }
                else {
                    this.UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
            }
            // Consumes this element's end tag, leaving the caller's loop positioned on the next
            // sibling.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds a PhysicalPageHeader from HEAD: any number of META children are gathered into
        /// MetaDatas, and at most one TITLE is read as text.
        /// </summary>
        private PhysicalPageHeader Read2_PhysicalPageHeader(bool isNullable, bool checkType) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            System.Xml.XmlQualifiedName xsiType = null;
            if (checkType) {
                xsiType = this.GetXsiType();
                if (xsiType != null) {
                    if (((object)(xsiType.Name) != (object)(id5_PhysicalPageHeader))
                                || ((object)(xsiType.Namespace) != (object)(id2_Item))) {
                        throw this.CreateUnknownTypeException(xsiType);
                    }
                }
            }
            PhysicalPageHeader o = new PhysicalPageHeader();
            // a_1 is a growing buffer and ca_1 counts the filled slots. EnsureArrayIndex enlarges
            // the buffer when ca_1 reaches its length, and ShrinkArray trims it to exactly ca_1
            // items at the end.
            MetaData[] a_1 = null;
            int ca_1 = 0;
            // Only slot 1 is set here, and it guards TITLE. META has no flag because it may
            // repeat.
            bool[] paramsRead = new bool[2];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                // The empty-element exit also assigns MetaDatas, so both exits set the property
                // the same way. With no META children a_1 is still null, and ShrinkArray gets it
                // with the nullable flag true, giving null rather than an empty array.
                o.@MetaDatas = ((MetaData[])(this.ShrinkArray(((System.Array)(a_1)), ca_1, typeof(MetaData), true)));
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Every META appends one MetaData in document order. For example, three META
                    // children leave ca_1 at 3 and produce a three-element MetaDatas.
                    if (((object)(this.Reader.LocalName) == (object)(id6_META))
                                && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item))) {
                        // Must run before the indexed store that follows, or a_1 could be null or
                        // full when ca_1 is used as the index.
                        a_1 = ((MetaData[])(this.EnsureArrayIndex(((System.Array)(a_1)), ca_1, typeof(MetaData))));
                        a_1[ca_1++] = this.Read3_MetaData(false, true);
                    }
                    else if ((!paramsRead[1]
                                && ((object)(this.Reader.LocalName) == (object)(id7_TITLE))
                                && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // ReadElementString returns TITLE's text and moves past its end tag. It
                        // throws if TITLE contains child elements.
                        o.@TITLE = this.Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else {
                        this.UnknownNode(((object)(o)));
                    }
                }
                else {
                    this.UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
            }
            // Trims the buffer to the ca_1 filled slots. Spare capacity left by EnsureArrayIndex
            // does not end up as trailing null entries.
            o.@MetaDatas = ((MetaData[])(this.ShrinkArray(((System.Array)(a_1)), ca_1, typeof(MetaData), true)));
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one META element's name and content attributes into a MetaData. Any child content
        /// is reported as unknown and dropped.
        /// </summary>
        private MetaData Read3_MetaData(bool isNullable, bool checkType) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            System.Xml.XmlQualifiedName xsiType = null;
            if (checkType) {
                xsiType = this.GetXsiType();
                if (xsiType != null) {
                    if (((object)(xsiType.Name) != (object)(id8_MetaData))
                                || ((object)(xsiType.Namespace) != (object)(id2_Item))) {
                        throw this.CreateUnknownTypeException(xsiType);
                    }
                }
            }
            MetaData o = new MetaData();
            // paramsRead[0] guards name and paramsRead[1] guards content. Both values are stored
            // as the raw attribute strings.
            bool[] paramsRead = new bool[2];
            while (this.Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0]
                            && ((object)(this.Reader.LocalName) == (object)(id9_name))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.@name = this.Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[1]
                            && ((object)(this.Reader.LocalName) == (object)(id10_content))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.@content = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // Both branches call UnknownNode because MetaData keeps no element or text content.
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)));
                }
                else {
                    this.UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads an element declared only as object. With checkType set, the xsi:type picks the
        /// reader for one of the known types, and that reader is called with checkType false
        /// because the type is already settled.
        /// </summary>
        private object Read4_Object(bool isNullable, bool checkType) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            System.Xml.XmlQualifiedName xsiType = null;
            if (checkType) {
                xsiType = this.GetXsiType();
                // With no xsi:type, the content is read by ReadTypedPrimitive as xsd:anyType.
                if ((xsiType == null)) {
                    return this.ReadTypedPrimitive(new System.Xml.XmlQualifiedName("anyType", "http://www.w3.org/2001/XMLSchema"));
                }
                if (((object)(xsiType.Name) == (object)(id1_PhysicalPage))
                            && ((object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return this.Read1_PhysicalPage(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id11_PhysicalPageBody))
                            && ((object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return this.Read5_PhysicalPageBody(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id12_Style))
                            && ((object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return this.Read7_Style(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id13_FntObject))
                            && ((object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return this.Read11_FntObject(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id14_ImageInfo))
                            && ((object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return this.Read10_ImageInfo(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id15_DrawingObject))
                            && ((object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return this.Read9_DrawingObject(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id16_LogicalPage))
                            && ((object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return this.Read8_LogicalPage(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id17_SubPage))
                            && ((object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return this.Read6_SubPage(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id5_PhysicalPageHeader))
                            && ((object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return this.Read2_PhysicalPageHeader(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id8_MetaData))
                            && ((object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return this.Read3_MetaData(isNullable, false);
                }
                // An xsi:type that names none of the known types, such as xsd:int, is passed to
                // ReadTypedPrimitive with that type.
                return this.ReadTypedPrimitive(xsiType);
            }
            // Without checkType the element becomes a bare object: every attribute and child is
            // reported as unknown, and the returned object carries no data.
            object o = new object();
            bool[] paramsRead = new bool[0];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(o);
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(o);
                }
                else {
                    this.UnknownNode(o);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds a PhysicalPageBody from BODY, reading the bgColor attribute and at most one DIV
        /// child as a SubPage.
        /// </summary>
        private PhysicalPageBody Read5_PhysicalPageBody(bool isNullable, bool checkType) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            System.Xml.XmlQualifiedName xsiType = null;
            if (checkType) {
                xsiType = this.GetXsiType();
                if (xsiType != null) {
                    if (((object)(xsiType.Name) != (object)(id11_PhysicalPageBody))
                                || ((object)(xsiType.Namespace) != (object)(id2_Item))) {
                        throw this.CreateUnknownTypeException(xsiType);
                    }
                }
            }
            PhysicalPageBody o = new PhysicalPageBody();
            // paramsRead[1] guards the bgColor attribute and paramsRead[0] guards the DIV child
            // element.
            bool[] paramsRead = new bool[2];
            while (this.Reader.MoveToNextAttribute()) {
                if ((!paramsRead[1]
                            && ((object)(this.Reader.LocalName) == (object)(id18_bgColor))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    // bgColor is kept as the raw attribute text; nothing here parses it as a
                    // colour.
                    o.@bgColor = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Only the first DIV becomes Page. Any later DIV at this level goes to
                    // UnknownNode, along with its whole subtree.
                    if ((!paramsRead[0]
                                && ((object)(this.Reader.LocalName) == (object)(id19_DIV))
                                && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                        o.@Page = this.Read6_SubPage(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        this.UnknownNode(((object)(o)));
                    }
                }
                else {
                    this.UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds a SubPage from the DIV inside BODY. It reads five string attributes and any
        /// number of child DIVs, each read as a LogicalPage into LPages.
        /// </summary>
        private SubPage Read6_SubPage(bool isNullable, bool checkType) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            System.Xml.XmlQualifiedName xsiType = null;
            if (checkType) {
                xsiType = this.GetXsiType();
                if (xsiType != null) {
                    if (((object)(xsiType.Name) != (object)(id17_SubPage))
                                || ((object)(xsiType.Namespace) != (object)(id2_Item))) {
                        throw this.CreateUnknownTypeException(xsiType);
                    }
                }
            }
            SubPage o = new SubPage();
            LogicalPage[] a_1 = null;
            int ca_1 = 0;
            // Slots 0, 2, 3, 4 and 5 guard style, id, HPPAGESIZENAME, HPPAGEORIENTATION and
            // HPTYPE, in that order.
            bool[] paramsRead = new bool[6];
            while (this.Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0]
                            && ((object)(this.Reader.LocalName) == (object)(id20_style))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.@style = this.Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[2]
                            && ((object)(this.Reader.LocalName) == (object)(id21_id))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.@id = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else if ((!paramsRead[3]
                            && ((object)(this.Reader.LocalName) == (object)(id22_HPPAGESIZENAME))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    // The page size name and the orientation are stored as strings, unlike
                    // LogicalPage, which parses its own orientation attribute as an integer.
                    o.@HPPAGESIZENAME = this.Reader.Value;
                    paramsRead[3] = true;
                }
                else if ((!paramsRead[4]
                            && ((object)(this.Reader.LocalName) == (object)(id23_HPPAGEORIENTATION))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.@HPPAGEORIENTATION = this.Reader.Value;
                    paramsRead[4] = true;
                }
                else if ((!paramsRead[5]
                            && ((object)(this.Reader.LocalName) == (object)(id24_HPTYPE))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.@HPTYPE = this.Reader.Value;
                    paramsRead[5] = true;
                }
                else if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                // The empty-element exit still assigns LPages from the unused buffer, so the
                // property is set on both paths.
                o.@LPages = ((LogicalPage[])(this.ShrinkArray(((System.Array)(a_1)), ca_1, typeof(LogicalPage), true)));
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // DIV means something different at each depth: under BODY it is a SubPage,
                    // here it is a LogicalPage, and under a LogicalPage it is a DrawingObject.
                    // Only the nesting decides which.
                    if (((object)(this.Reader.LocalName) == (object)(id19_DIV))
                                && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item))) {
                        a_1 = ((LogicalPage[])(this.EnsureArrayIndex(((System.Array)(a_1)), ca_1, typeof(LogicalPage))));
                        // Each child DIV appends one LogicalPage in document order. For example,
                        // two DIVs leave ca_1 at 2.
                        a_1[ca_1++] = this.Read8_LogicalPage(false, true);
                    }
                    else {
                        this.UnknownNode(((object)(o)));
                    }
                }
                else {
                    this.UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
            }
            // Trims LPages to the ca_1 filled entries before the end tag is consumed.
            o.@LPages = ((LogicalPage[])(this.ShrinkArray(((System.Array)(a_1)), ca_1, typeof(LogicalPage), true)));
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads an element declared as Style. With checkType set, an xsi:type naming FntObject,
        /// ImageInfo, DrawingObject, LogicalPage or SubPage is sent to that reader, and the result
        /// is returned as a Style, so each of those types must be assignable to Style.
        /// </summary>
        private Style Read7_Style(bool isNullable, bool checkType) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            System.Xml.XmlQualifiedName xsiType = null;
            if (checkType) {
                xsiType = this.GetXsiType();
                if (xsiType != null) {
                    // The inner tests run only when the xsi:type is something other than Style
                    // itself. A type outside the listed five throws.
                    if (((object)(xsiType.Name) != (object)(id12_Style))
                                || ((object)(xsiType.Namespace) != (object)(id2_Item))) {
                        if (((object)(xsiType.Name) == (object)(id13_FntObject))
                                    && ((object)(xsiType.Namespace) == (object)(id2_Item))) {
                            return this.Read11_FntObject(isNullable, false);
                        }
                        if (((object)(xsiType.Name) == (object)(id14_ImageInfo))
                                    && ((object)(xsiType.Namespace) == (object)(id2_Item))) {
                            return this.Read10_ImageInfo(isNullable, false);
                        }
                        if (((object)(xsiType.Name) == (object)(id15_DrawingObject))
                                    && ((object)(xsiType.Namespace) == (object)(id2_Item))) {
                            return this.Read9_DrawingObject(isNullable, false);
                        }
                        if (((object)(xsiType.Name) == (object)(id16_LogicalPage))
                                    && ((object)(xsiType.Namespace) == (object)(id2_Item))) {
                            return this.Read8_LogicalPage(isNullable, false);
                        }
                        if (((object)(xsiType.Name) == (object)(id17_SubPage))
                                    && ((object)(xsiType.Namespace) == (object)(id2_Item))) {
                            return this.Read6_SubPage(isNullable, false);
                        }
                        throw this.CreateUnknownTypeException(xsiType);
                    }
                }
            }
            // A plain Style carries only the style attribute, and all of its content is reported
            // as unknown.
            Style o = new Style();
            bool[] paramsRead = new bool[1];
            while (this.Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0]
                            && ((object)(this.Reader.LocalName) == (object)(id20_style))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.@style = this.Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)));
                }
                else {
                    this.UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds a LogicalPage from a DIV inside a SubPage. It reads five attributes, one of them
        /// parsed as an integer, and gathers any number of child DIVs as DrawingObjects into
        /// SRO_DObjects.
        /// </summary>
        private LogicalPage Read8_LogicalPage(bool isNullable, bool checkType) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            System.Xml.XmlQualifiedName xsiType = null;
            if (checkType) {
                xsiType = this.GetXsiType();
                if (xsiType != null) {
                    if (((object)(xsiType.Name) != (object)(id16_LogicalPage))
                                || ((object)(xsiType.Namespace) != (object)(id2_Item))) {
                        throw this.CreateUnknownTypeException(xsiType);
                    }
                }
            }
            LogicalPage o = new LogicalPage();
            DrawingObject[] a_1 = null;
            int ca_1 = 0;
            // Slots 0 to 4 guard style, id, HPTYPE, HPORIENTATION and HPPAGEID, in that order.
            bool[] paramsRead = new bool[6];
            while (this.Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0]
                            && ((object)(this.Reader.LocalName) == (object)(id20_style))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.@style = this.Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[1]
                            && ((object)(this.Reader.LocalName) == (object)(id21_id))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.@Id = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((!paramsRead[2]
                            && ((object)(this.Reader.LocalName) == (object)(id24_HPTYPE))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    // Here the HPTYPE attribute goes into SRO_Type, whereas SubPage stores an
                    // attribute of the same name in its HPTYPE member.
                    o.@SRO_Type = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else if ((!paramsRead[3]
                            && ((object)(this.Reader.LocalName) == (object)(id25_HPORIENTATION))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    // XmlConvert.ToInt32 parses by XML Schema rules, independent of culture.
                    // HPORIENTATION="90" gives 90, while "90.0" or an empty value throws and stops
                    // the whole read.
                    o.@Orientation = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                    paramsRead[3] = true;
                }
                else if ((!paramsRead[4]
                            && ((object)(this.Reader.LocalName) == (object)(id26_HPPAGEID))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    // id and HPPAGEID are separate attributes: id goes into Id and HPPAGEID into
                    // LogicalPageId.
                    o.@LogicalPageId = this.Reader.Value;
                    paramsRead[4] = true;
                }
                else if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                // The empty-element exit still assigns SRO_DObjects, so a childless LogicalPage
                // gets the result of ShrinkArray on an unused buffer.
                o.@SRO_DObjects = ((DrawingObject[])(this.ShrinkArray(((System.Array)(a_1)), ca_1, typeof(DrawingObject), true)));
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((object)(this.Reader.LocalName) == (object)(id19_DIV))
                                && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item))) {
                        // Each child DIV appends one DrawingObject in document order. For example,
                        // three DIVs give ca_1 = 3 and a three-element SRO_DObjects once
                        // ShrinkArray has trimmed the buffer.
                        a_1 = ((DrawingObject[])(this.EnsureArrayIndex(((System.Array)(a_1)), ca_1, typeof(DrawingObject))));
                        a_1[ca_1++] = this.Read9_DrawingObject(false, true);
                    }
                    else {
                        this.UnknownNode(((object)(o)));
                    }
                }
                else {
                    this.UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
            }
            o.@SRO_DObjects = ((DrawingObject[])(this.ShrinkArray(((System.Array)(a_1)), ca_1, typeof(DrawingObject), true)));
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds a DrawingObject from a DIV inside a LogicalPage. It reads up to fifteen
        /// attributes, three of them parsed as integers, plus at most one IMG child as an ImageInfo
        /// and at most one P child as a FntObject.
        /// </summary>
        private DrawingObject Read9_DrawingObject(bool isNullable, bool checkType) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            System.Xml.XmlQualifiedName xsiType = null;
            if (checkType) {
                xsiType = this.GetXsiType();
                if (xsiType != null) {
                    if (((object)(xsiType.Name) != (object)(id15_DrawingObject))
                                || ((object)(xsiType.Namespace) != (object)(id2_Item))) {
                        throw this.CreateUnknownTypeException(xsiType);
                    }
                }
            }
            DrawingObject o = new DrawingObject();
            // A single flag array covers both attributes and child elements. Slots 0 to 13 and
            // slot 15 guard attributes, slot 14 guards IMG and slot 16 guards P, which is why the
            // array has 17 slots.
            bool[] paramsRead = new bool[17];
            while (this.Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0]
                            && ((object)(this.Reader.LocalName) == (object)(id20_style))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.@style = this.Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[1]
                            && ((object)(this.Reader.LocalName) == (object)(id27_TRAYPOSITION))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    // TRAYPOSITION, IMAGEROTATION and HPGROUP go through XmlConvert.ToInt32, so a
                    // value such as "2" becomes 2 while text such as "top" throws.
                    o.@TrayPosition = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                    paramsRead[1] = true;
                }
                else if ((!paramsRead[2]
                            && ((object)(this.Reader.LocalName) == (object)(id28_IMAGEROTATION))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.@ImageRotation = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                    paramsRead[2] = true;
                }
                else if ((!paramsRead[3]
                            && ((object)(this.Reader.LocalName) == (object)(id21_id))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    // id goes into Id, the same as in LogicalPage, so ids from different nesting
                    // levels share no field.
                    o.@Id = this.Reader.Value;
                    paramsRead[3] = true;
                }
                else if ((!paramsRead[4]
                            && ((object)(this.Reader.LocalName) == (object)(id29_HPGROUP))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.@GroupNumber = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                    paramsRead[4] = true;
                }
                else if ((!paramsRead[5]
                            && ((object)(this.Reader.LocalName) == (object)(id30_Visible))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    // Visible, AutoRotate and MultiLine are kept as raw strings in the SRO_Str
                    // members; nothing in this reader parses them as booleans.
                    o.@SRO_StrVisible = this.Reader.Value;
                    paramsRead[5] = true;
                }
                else if ((!paramsRead[6]
                            && ((object)(this.Reader.LocalName) == (object)(id31_AutoRotate))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.@SRO_StrAutoRotate = this.Reader.Value;
                    paramsRead[6] = true;
                }
                else if ((!paramsRead[7]
                            && ((object)(this.Reader.LocalName) == (object)(id32_MultiLine))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.@SRO_StrMultiLine = this.Reader.Value;
                    paramsRead[7] = true;
                }
                else if ((!paramsRead[8]
                            && ((object)(this.Reader.LocalName) == (object)(id33_SRO_HPCROPHEIGHT))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    // The four crop attributes are stored as strings, and nothing here checks that
                    // they are numeric.
                    o.@SRO_HPCROPHEIGHT = this.Reader.Value;
                    paramsRead[8] = true;
                }
                else if ((!paramsRead[9]
                            && ((object)(this.Reader.LocalName) == (object)(id34_SRO_HPCROPWIDTH))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.@SRO_HPCROPWIDTH = this.Reader.Value;
                    paramsRead[9] = true;
                }
                else if ((!paramsRead[10]
                            && ((object)(this.Reader.LocalName) == (object)(id35_SRO_HPCROPTOP))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.@SRO_HPCROPTOP = this.Reader.Value;
                    paramsRead[10] = true;
                }
                else if ((!paramsRead[11]
                            && ((object)(this.Reader.LocalName) == (object)(id36_SRO_HPCROPLEFT))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.@SRO_HPCROPLEFT = this.Reader.Value;
                    paramsRead[11] = true;
                }
                else if ((!paramsRead[12]
                            && ((object)(this.Reader.LocalName) == (object)(id24_HPTYPE))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    // HPTYPE and HPTEXTTYPE are separate attributes, stored in SRO_Type and
                    // TextType respectively.
                    o.@SRO_Type = this.Reader.Value;
                    paramsRead[12] = true;
                }
                else if ((!paramsRead[13]
                            && ((object)(this.Reader.LocalName) == (object)(id37_HPTEXTTYPE))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.@TextType = this.Reader.Value;
                    paramsRead[13] = true;
                }
                else if ((!paramsRead[15]
                            && ((object)(this.Reader.LocalName) == (object)(id38_HPMATCHTO))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    // HPMATCHTO is guarded by slot 15, because slot 14 is taken by the IMG child
                    // element.
                    o.@MatchTo = this.Reader.Value;
                    paramsRead[15] = true;
                }
                else if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // IMG and P may appear in either order. A second IMG or a second P goes to
                    // UnknownNode.
                    if ((!paramsRead[14]
                                && ((object)(this.Reader.LocalName) == (object)(id39_IMG))
                                && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // The nested reader consumes the whole IMG element, so the loop continues
                        // with the next sibling.
                        o.@SRO_ImgInfo = this.Read10_ImageInfo(false, true);
                        paramsRead[14] = true;
                    }
                    else if ((!paramsRead[16]
                                && ((object)(this.Reader.LocalName) == (object)(id40_P))
                                && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // P content is read as a FntObject, which keeps the paragraph's style
                        // attribute and its text.
                        o.@SRO_FontInfo = this.Read11_FntObject(false, true);
                        paramsRead[16] = true;
                    }
                    else {
                        this.UnknownNode(((object)(o)));
                    }
                }
                else {
                    this.UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads an IMG element into an ImageInfo, keeping style and src as strings and parsing
        /// height and width as integers.
        /// </summary>
        private ImageInfo Read10_ImageInfo(bool isNullable, bool checkType) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            System.Xml.XmlQualifiedName xsiType = null;
            if (checkType) {
                xsiType = this.GetXsiType();
                if (xsiType != null) {
                    if (((object)(xsiType.Name) != (object)(id14_ImageInfo))
                                || ((object)(xsiType.Namespace) != (object)(id2_Item))) {
                        throw this.CreateUnknownTypeException(xsiType);
                    }
                }
            }
            ImageInfo o = new ImageInfo();
            // Slots 0 to 3 guard style, height, src and width, in that order.
            bool[] paramsRead = new bool[4];
            while (this.Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0]
                            && ((object)(this.Reader.LocalName) == (object)(id20_style))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.@style = this.Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[1]
                            && ((object)(this.Reader.LocalName) == (object)(id41_height))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    // height="120" becomes 120. A value with units, such as "120px", is rejected
                    // by ToInt32 and throws.
                    o.@height = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                    paramsRead[1] = true;
                }
                else if ((!paramsRead[2]
                            && ((object)(this.Reader.LocalName) == (object)(id42_src))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    // src is stored as it appears in the attribute, with no resolution or
                    // checking.
                    o.@src = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else if ((!paramsRead[3]
                            && ((object)(this.Reader.LocalName) == (object)(id43_width))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.@width = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                    paramsRead[3] = true;
                }
                else if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // IMG content is not modelled, so any child or text inside it is reported as unknown.
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)));
                }
                else {
                    this.UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a P element into a FntObject, keeping the style attribute and storing the
        /// element's text in EndTexts.
        /// </summary>
        private FntObject Read11_FntObject(bool isNullable, bool checkType) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            System.Xml.XmlQualifiedName xsiType = null;
            if (checkType) {
                xsiType = this.GetXsiType();
                if (xsiType != null) {
                    if (((object)(xsiType.Name) != (object)(id13_FntObject))
                                || ((object)(xsiType.Namespace) != (object)(id2_Item))) {
                        throw this.CreateUnknownTypeException(xsiType);
                    }
                }
            }
            FntObject o = new FntObject();
            // Only slot 0 is used, to guard the style attribute.
            bool[] paramsRead = new bool[2];
            while (this.Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0]
                            && ((object)(this.Reader.LocalName) == (object)(id20_style))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.@style = this.Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                // tmp_11 is reset to null on every pass, so each text run is read on its own
                // rather than appended to the previous one.
                string tmp_11 = null;
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)));
                }
                else if (((((this.Reader.NodeType == System.Xml.XmlNodeType.Text)
                            || (this.Reader.NodeType == System.Xml.XmlNodeType.CDATA))
                            || (this.Reader.NodeType == System.Xml.XmlNodeType.Whitespace))
                            || (this.Reader.NodeType == System.Xml.XmlNodeType.SignificantWhitespace))) {
                    tmp_11 = this.ReadString(tmp_11);
                    o.@EndTexts = tmp_11;
                }
                else {
                    this.UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
            }
            // Consumes P's end tag so that the DrawingObject loop resumes on the next sibling.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Registers no callbacks; every type is read directly by the Read methods in this class.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Public entry point. It moves to the first content node and requires it to be an HTML
        /// element in the id2_Item namespace, which is read as a PhysicalPage with both nil and
        /// xsi:type checks switched on.
        /// </summary>
        public object Read13_HTML() {
            object o = null;
            // MoveToContent skips any leading declaration, comments and whitespace, so the test
            // below sees the first real node.
            this.Reader.MoveToContent();
            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // The root element is named HTML, but the object built from it is a PhysicalPage,
                // with HEAD and BODY expected beneath it.
                if (((object)(this.Reader.LocalName) == (object)(id44_HTML))
                            && ((object)(this.Reader.NamespaceURI) == (object)(id2_Item))) {
                    o = this.Read1_PhysicalPage(true, true);
                }
                else {
                    // A root element with any other name or namespace throws, so the caller gets
                    // an exception instead of a null result.
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                // Reached when no element is found, for example at the end of the input. o stays
                // null, and null is returned.
                this.UnknownNode(((object)(null)));
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Adds every name the readers compare against to the reader's NameTable and keeps the
        /// instance returned. NameTable.Add returns one shared instance for equal text, and the
        /// reader reports LocalName and NamespaceURI from that same table, so the Read methods can
        /// compare names by reference. Any new name that a Read method tests must also be added
        /// here, or its reference test can never match.
        /// </summary>
        protected override void InitIDs() {
            id12_Style = this.Reader.NameTable.Add(@"Style");
            id30_Visible = this.Reader.NameTable.Add(@"Visible");
            id15_DrawingObject = this.Reader.NameTable.Add(@"DrawingObject");
            id26_HPPAGEID = this.Reader.NameTable.Add(@"HPPAGEID");
            id3_HEAD = this.Reader.NameTable.Add(@"HEAD");
            id36_SRO_HPCROPLEFT = this.Reader.NameTable.Add(@"SRO_HPCROPLEFT");
            id8_MetaData = this.Reader.NameTable.Add(@"MetaData");
            id16_LogicalPage = this.Reader.NameTable.Add(@"LogicalPage");
            id9_name = this.Reader.NameTable.Add(@"name");
            id20_style = this.Reader.NameTable.Add(@"style");
            id19_DIV = this.Reader.NameTable.Add(@"DIV");
            id33_SRO_HPCROPHEIGHT = this.Reader.NameTable.Add(@"SRO_HPCROPHEIGHT");
            id31_AutoRotate = this.Reader.NameTable.Add(@"AutoRotate");
            id1_PhysicalPage = this.Reader.NameTable.Add(@"PhysicalPage");
            id28_IMAGEROTATION = this.Reader.NameTable.Add(@"IMAGEROTATION");
            id40_P = this.Reader.NameTable.Add(@"P");
            id25_HPORIENTATION = this.Reader.NameTable.Add(@"HPORIENTATION");
            id22_HPPAGESIZENAME = this.Reader.NameTable.Add(@"HPPAGESIZENAME");
            id7_TITLE = this.Reader.NameTable.Add(@"TITLE");
            id11_PhysicalPageBody = this.Reader.NameTable.Add(@"PhysicalPageBody");
            id42_src = this.Reader.NameTable.Add(@"src");
            id38_HPMATCHTO = this.Reader.NameTable.Add(@"HPMATCHTO");
            id29_HPGROUP = this.Reader.NameTable.Add(@"HPGROUP");
            id23_HPPAGEORIENTATION = this.Reader.NameTable.Add(@"HPPAGEORIENTATION");
            id34_SRO_HPCROPWIDTH = this.Reader.NameTable.Add(@"SRO_HPCROPWIDTH");
            id35_SRO_HPCROPTOP = this.Reader.NameTable.Add(@"SRO_HPCROPTOP");
            id32_MultiLine = this.Reader.NameTable.Add(@"MultiLine");
            id18_bgColor = this.Reader.NameTable.Add(@"bgColor");
            id5_PhysicalPageHeader = this.Reader.NameTable.Add(@"PhysicalPageHeader");
            id39_IMG = this.Reader.NameTable.Add(@"IMG");
            id43_width = this.Reader.NameTable.Add(@"width");
            id4_BODY = this.Reader.NameTable.Add(@"BODY");
            id13_FntObject = this.Reader.NameTable.Add(@"FntObject");
            id2_Item = this.Reader.NameTable.Add(@"");
            id21_id = this.Reader.NameTable.Add(@"id");
            id17_SubPage = this.Reader.NameTable.Add(@"SubPage");
            id14_ImageInfo = this.Reader.NameTable.Add(@"ImageInfo");
            id41_height = this.Reader.NameTable.Add(@"height");
            id10_content = this.Reader.NameTable.Add(@"content");
            id37_HPTEXTTYPE = this.Reader.NameTable.Add(@"HPTEXTTYPE");
            id44_HTML = this.Reader.NameTable.Add(@"HTML");
            id24_HPTYPE = this.Reader.NameTable.Add(@"HPTYPE");
            id27_TRAYPOSITION = this.Reader.NameTable.Add(@"TRAYPOSITION");
            id6_META = this.Reader.NameTable.Add(@"META");
        }
    }
}
