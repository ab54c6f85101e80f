/*
 * Deserializes a TraceOptions XML document into a TraceOptions object and its TraceListenerType
 * entries, on top of the XmlSerializationReader base. Read5_TraceOptions is the entry point: it
 * checks the root element and hands it to Read1_TraceOptions, which fills twelve boolean switches
 * and calls Read2_TraceListenerType for each listener child. Read3_Object reads a value whose type
 * is chosen by its xsi:type attribute and sends it to the same two readers or to a listener array.
 * Every name check compares string references against fields that InitIDs fills from the reader's
 * name table, so InitIDs must run before any read method. Inside an element, unexpected
 * attributes, children and repeated switches go to UnknownNode rather than stopping the read.
 */
namespace IXVEVO.CUE.Utilities.Diagnostics {
    using System;
    using System.Xml.Serialization;

    public class TraceOptionSwitchReader : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Each id field holds a name atomized into the reader's name table by InitIDs. XmlReader
        /// hands back names from that same table, so the read methods can match them by reference
        /// instead of by string comparison.
        /// </summary>
        private string id11_InteropExit;
        private string id8_Info;
        private string id17_InitializeData;
        private string id5_Exit;
        private string id7_Error;
        private string id10_InteropEnter;
        private string id4_Enter;
        private string id14_DetailedData;
        private string id19_ArrayOfTraceListenerType;
        private string id12_Performance;
        private string id18_Type;
        /// <summary>
        /// Namespace that every element name and xsi:type name in this reader must match along with
        /// its local name.
        /// </summary>
        private string id2_Item;
        private string id3_Exception;
        private string id1_TraceOptions;
        private string id6_Warning;
        private string id16_TraceListenerType;
        private string id15_TraceListeners;
        private string id9_Data;
        private string id13_DetailedInfo;
        
        /// <summary>
        /// Reads one TraceOptions element, starting with the reader on its start tag. With
        /// isNullable set, an xsi:nil element yields null. With checkType set, an xsi:type naming
        /// anything but TraceOptions in the id2_Item namespace throws, while a missing xsi:type is
        /// accepted. Read5_TraceOptions passes (false, true); Read3_Object passes checkType false
        /// because it has already matched the type.
        /// </summary>
        private TraceOptions Read1_TraceOptions(bool isNullable, bool checkType) {
            if ((isNullable && base.ReadNull())) {
                return null;
            }
            System.Xml.XmlQualifiedName xsiType;
            if (checkType) {
                xsiType = base.GetXsiType();
                if ((xsiType != null)) {
                    if (((object)(xsiType.Name) != (object)this.id1_TraceOptions) 
                                || ((object)(xsiType.Namespace) != (object)this.id2_Item)) {
                        throw base.CreateUnknownTypeException(xsiType);
                    }
                }
            }
            // Any switch absent from the XML keeps the constructor default. The TraceListeners
            // collection is created up front so callers get a collection even when no
            // TraceListeners element appears.
            TraceOptions ob = new TraceOptions();
            if ((ob.TraceListeners == null)) {
                ob.TraceListeners = new TraceListenerTypeCollection();
            }
            TraceListenerTypeCollection initialListeners = ob.TraceListeners;
            // One flag per switch element, set once that element has been read, so only the first
            // occurrence of each switch is applied.
            bool[] paramsRead = new bool[13];
            // Attributes carry no data for this type. Namespace declarations are passed over, and
            // every other attribute is reported to UnknownNode.
            while (base.Reader.MoveToNextAttribute()) {
                if (!base.IsXmlnsAttribute(base.Reader.Name)) {
                    base.UnknownNode(ob);
                }
            }
            // Returns the reader from the attributes to the element itself, so that IsEmptyElement
            // and ReadStartElement act on the element.
            base.Reader.MoveToElement();
            // A self-closing TraceOptions element is consumed with Skip and returned with its
            // defaults. It has no end tag for ReadEndElement to consume.
            if (base.Reader.IsEmptyElement) {
                base.Reader.Skip();
                return ob;
            }
            base.Reader.ReadStartElement();
            // MoveToContent skips whitespace, comments and processing instructions, so the loop
            // only sees elements, text and the closing tag.
            base.Reader.MoveToContent();
            // Loops until the closing TraceOptions tag. Children may come in any order, because
            // each pass tests every known name in turn.
            while ((base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Each switch is parsed with XmlConvert.ToBoolean, which accepts true, false,
                    // 1 and 0 and throws FormatException on other text. A repeated element fails
                    // its paramsRead test, drops through every branch and ends at UnknownNode. For
                    // example, with Error given first as true and then as false, Error stays true.
                    if (((!paramsRead[0]) 
                                && ((object)(base.Reader.LocalName) == (object)(this.id3_Exception)) 
                                && ((object)(base.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        ob.Exception = System.Xml.XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        if (((!paramsRead[1]) 
                                    && ((object)(base.Reader.LocalName) == (object)(this.id4_Enter)) 
                                    && ((object)(base.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                            ob.Enter = System.Xml.XmlConvert.ToBoolean(base.Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else {
                            if (((!paramsRead[2]) 
                                        && ((object)(base.Reader.LocalName) == (object)(this.id5_Exit)) 
                                        && ((object)(base.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                ob.Exit = System.Xml.XmlConvert.ToBoolean(base.Reader.ReadElementString());
                                paramsRead[2] = true;
                            }
                            else {
                                if (((!paramsRead[3]) 
                                            && ((object)(base.Reader.LocalName) == (object)(this.id6_Warning)) 
                                            && ((object)(base.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                    ob.Warning = System.Xml.XmlConvert.ToBoolean(base.Reader.ReadElementString());
                                    paramsRead[3] = true;
                                }
                                else {
                                    if (((!paramsRead[4]) 
                                                && ((object)(base.Reader.LocalName) == (object)(this.id7_Error)) 
                                                && ((object)(base.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                        ob.Error = System.Xml.XmlConvert.ToBoolean(base.Reader.ReadElementString());
                                        paramsRead[4] = true;
                                    }
                                    else {
                                        if (((!paramsRead[5]) 
                                                    && ((object)(base.Reader.LocalName) == (object)(this.id8_Info)) 
                                                    && ((object)(base.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                            ob.Info = System.Xml.XmlConvert.ToBoolean(base.Reader.ReadElementString());
                                            paramsRead[5] = true;
                                        }
                                        else {
                                            if (((!paramsRead[6]) 
                                                        && ((object)(base.Reader.LocalName) == (object)(this.id9_Data)) 
                                                        && ((object)(base.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                ob.Data = System.Xml.XmlConvert.ToBoolean(base.Reader.ReadElementString());
                                                paramsRead[6] = true;
                                            }
                                            else {
                                                if (((!paramsRead[7]) 
                                                            && ((object)(base.Reader.LocalName) == (object)(this.id10_InteropEnter)) 
                                                            && ((object)(base.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                    ob.InteropEnter = System.Xml.XmlConvert.ToBoolean(base.Reader.ReadElementString());
                                                    paramsRead[7] = true;
                                                }
                                                else {
                                                    if (((!paramsRead[8]) 
                                                                && ((object)(base.Reader.LocalName) == (object)(this.id11_InteropExit)) 
                                                                && ((object)(base.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                        ob.InteropExit = System.Xml.XmlConvert.ToBoolean(base.Reader.ReadElementString());
                                                        paramsRead[8] = true;
                                                    }
                                                    else {
                                                        if (((!paramsRead[9]) 
                                                                    && ((object)(base.Reader.LocalName) == (object)(this.id12_Performance)) 
                                                                    && ((object)(base.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                            ob.Performance = System.Xml.XmlConvert.ToBoolean(base.Reader.ReadElementString());
                                                            paramsRead[9] = true;
                                                        }
                                                        else {
                                                            if (((!paramsRead[10]) 
                                                                        && ((object)(base.Reader.LocalName) == (object)(this.id13_DetailedInfo)) 
                                                                        && ((object)(base.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                                ob.DetailedInfo = System.Xml.XmlConvert.ToBoolean(base.Reader.ReadElementString());
                                                                paramsRead[10] = true;
                                                            }
                                                            else {
                                                                if (((!paramsRead[11]) 
                                                                            && ((object)(base.Reader.LocalName) == (object)(this.id14_DetailedData)) 
                                                                            && ((object)(base.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                                    ob.DetailedData = System.Xml.XmlConvert.ToBoolean(base.Reader.ReadElementString());
                                                                    paramsRead[11] = true;
                                                                }
                                                                else {
                                                                    // TraceListeners has no paramsRead flag, so every
                                                                    // occurrence is read and its entries are appended to
                                                                    // the same collection. Two TraceListeners elements
                                                                    // with two listeners each give four entries.
                                                                    if (((object)(base.Reader.LocalName) == (object)(this.id15_TraceListeners) 
                                                                                && ((object)(base.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                                        // An xsi:nil TraceListeners element is consumed by
                                                                        // ReadNull and leaves the existing collection
                                                                        // untouched.
                                                                        if ((base.ReadNull() == false)) {
                                                                            if ((ob.TraceListeners == null)) {
                                                                                ob.TraceListeners = new TraceListenerTypeCollection();
                                                                            }
                                                                            TraceListenerTypeCollection listeners = ob.TraceListeners;
                                                                            // An empty TraceListeners element is skipped and
                                                                            // adds nothing.
                                                                            if (base.Reader.IsEmptyElement) {
                                                                                base.Reader.Skip();
                                                                            }
                                                                            else {
                                                                                base.Reader.ReadStartElement();
                                                                                base.Reader.MoveToContent();
                                                                                while ((base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                                                                                    if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                                                        // Each TraceListenerType child is read with
                                                                                        // isNullable and checkType set. A nil child passes
                                                                                        // null to Add, and a mismatched xsi:type throws.
                                                                                        if (((object)(base.Reader.LocalName) == (object)(this.id16_TraceListenerType) 
                                                                                                    && ((object)(base.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                                                            if ((listeners == null)) {
                                                                                                base.Reader.Skip();
                                                                                            }
                                                                                            else {
                                                                                                listeners.Add(this.Read2_TraceListenerType(true, true));
                                                                                            }
                                                                                        }
                                                                                        else {
                                                                                            // Any other child element, or any non-element node,
                                                                                            // inside TraceListeners is reported without an
                                                                                            // owning object.
                                                                                            base.UnknownNode(null);
                                                                                        }
                                                                                    }
                                                                                    else {
                                                                                        base.UnknownNode(null);
                                                                                    }
                                                                                    // Moves past whitespace and comments between
                                                                                    // children before the loop tests the node type
                                                                                    // again.
                                                                                    base.Reader.MoveToContent();
                                                                                }
                                                                                // Consumes the closing TraceListeners tag, which
                                                                                // leaves the reader on the next sibling for the
                                                                                // outer loop.
                                                                                base.ReadEndElement();
                                                                            }
                                                                        }
                                                                    }
                                                                    else {
                                                                        // Unrecognised element names, including repeats of
                                                                        // switches already read, go to UnknownNode with the
                                                                        // object being built.
                                                                        base.UnknownNode(ob);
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
                else {
                    // Text or other non-element content directly inside TraceOptions is reported
                    // the same way.
                    base.UnknownNode(ob);
                }
                base.Reader.MoveToContent();
            }
            // Consumes the closing TraceOptions tag, so the caller's reader sits after this
            // element.
            base.ReadEndElement();
            return ob;
        }
        
        /// <summary>
        /// Reads one TraceListenerType element with the same nil, xsi:type, attribute and
        /// empty-element rules as Read1_TraceOptions, and fills its two child values. A value that
        /// is not present keeps the constructor default.
        /// </summary>
        private TraceListenerType Read2_TraceListenerType(bool isNullable, bool checkType) {
            if ((isNullable && base.ReadNull())) {
                return null;
            }
            System.Xml.XmlQualifiedName xsiType;
            if (checkType) {
                xsiType = base.GetXsiType();
                if ((xsiType != null)) {
                    if (((object)(xsiType.Name) != (object)this.id16_TraceListenerType) 
                                || ((object)(xsiType.Namespace) != (object)this.id2_Item)) {
                        throw base.CreateUnknownTypeException(xsiType);
                    }
                }
            }
            TraceListenerType ob = new TraceListenerType();
            // Flags for InitializeData and Type. A repeated child is passed to UnknownNode, so the
            // first value wins.
            bool[] paramsRead = new bool[2];
            while (base.Reader.MoveToNextAttribute()) {
                if (!base.IsXmlnsAttribute(base.Reader.Name)) {
                    base.UnknownNode(ob);
                }
            }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement) {
                base.Reader.Skip();
                return ob;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            while ((base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0]) 
                                && ((object)(base.Reader.LocalName) == (object)(this.id17_InitializeData)) 
                                && ((object)(base.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // InitializeData is kept as the raw element text, with no conversion.
                        ob.InitializeData = base.Reader.ReadElementString();
                        paramsRead[0] = true;
                    }
                    else {
                        if (((!paramsRead[1]) 
                                    && ((object)(base.Reader.LocalName) == (object)(this.id18_Type)) 
                                    && ((object)(base.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                            // Type is parsed with XmlConvert.ToInt32 using XML rules rather than
                            // the current culture. A Type element of 3 gives 3, while text such as
                            // 3.5 throws FormatException.
                            ob.Type = System.Xml.XmlConvert.ToInt32(base.Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else {
                            base.UnknownNode(ob);
                        }
                    }
                }
                else {
                    base.UnknownNode(ob);
                }
                base.Reader.MoveToContent();
            }
            base.ReadEndElement();
            return ob;
        }

        /// <summary>
        /// Reads a value whose type is chosen by its xsi:type attribute rather than by its element
        /// name. With checkType set and no xsi:type, the content is read as an XML Schema anyType
        /// primitive. A TraceOptions or TraceListenerType xsi:type goes to Read1 or Read2 with
        /// checkType false, since the type is already settled. An ArrayOfTraceListenerType reads a
        /// listener list, and any other xsi:type goes to ReadTypedPrimitive.
        /// </summary>
        private object Read3_Object(bool isNullable, bool checkType) {
            if ((isNullable && base.ReadNull())) {
                return null;
            }
            System.Xml.XmlQualifiedName xsiType;
            if (checkType) {
                xsiType = base.GetXsiType();
                if ((xsiType == null)) {
                    return base.ReadTypedPrimitive(new System.Xml.XmlQualifiedName("anyType", "http://www.w3.org/2001/XMLSchema"));
                }
                else {
                    if (((object)(xsiType.Name) == (object)this.id1_TraceOptions) 
                                && ((object)(xsiType.Namespace) == (object)this.id2_Item)) {
                        return this.Read1_TraceOptions(isNullable, false);
                    }
                    else {
                        if (((object)(xsiType.Name) == (object)this.id16_TraceListenerType) 
                                    && ((object)(xsiType.Namespace) == (object)this.id2_Item)) {
                            return this.Read2_TraceListenerType(isNullable, false);
                        }
                        else {
                            if (((object)(xsiType.Name) == (object)this.id19_ArrayOfTraceListenerType) 
                                        && ((object)(xsiType.Namespace) == (object)this.id2_Item)) {
                                // The array form treats this element itself as the list, with
                                // TraceListenerType children. In the TraceListeners case, by
                                // contrast, the list is a child of TraceOptions. An xsi:nil
                                // element returns null here rather than an empty collection.
                                TraceListenerTypeCollection collection = null;
                                if ((base.ReadNull() == false)) {
                                    if ((collection == null)) {
                                        collection = new TraceListenerTypeCollection();
                                    }
                                    TraceListenerTypeCollection items = collection;
                                    if (base.Reader.IsEmptyElement) {
                                        base.Reader.Skip();
                                    }
                                    else {
                                        base.Reader.ReadStartElement();
                                        base.Reader.MoveToContent();
                                        while ((base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                                            if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if (((object)(base.Reader.LocalName) == (object)(this.id16_TraceListenerType) 
                                                            && ((object)(base.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                    if ((items == null)) {
                                                        base.Reader.Skip();
                                                    }
                                                    else {
                                                        // Children are read as in Read1_TraceOptions:
                                                        // nullable, type-checked, with one Add per
                                                        // TraceListenerType element.
                                                        items.Add(this.Read2_TraceListenerType(true, true));
                                                    }
                                                }
                                                else {
                                                    base.UnknownNode(null);
                                                }
                                            }
                                            else {
                                                base.UnknownNode(null);
                                            }
                                            base.Reader.MoveToContent();
                                        }
                                        base.ReadEndElement();
                                    }
                                }
                                return collection;
                            }
                            else {
                                return base.ReadTypedPrimitive(xsiType);
                            }
                        }
                    }
                }
            }
            // Reached only when checkType is false. The element is read as a bare object, so its
            // non-xmlns attributes and all its child content are reported to UnknownNode and
            // discarded.
            object ob = new object();
            bool[] paramsRead = new bool[0];
            while (base.Reader.MoveToNextAttribute()) {
                if (!base.IsXmlnsAttribute(base.Reader.Name)) {
                    base.UnknownNode(ob);
                }
            }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement) {
                base.Reader.Skip();
                return ob;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            while ((base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    base.UnknownNode(ob);
                }
                else {
                    base.UnknownNode(ob);
                }
                base.Reader.MoveToContent();
            }
            base.ReadEndElement();
            return ob;
        }
        
        /// <summary>
        /// No read callbacks are registered; each type this reader handles is read by its own
        /// method.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Public entry point. The root must be a TraceOptions element in the id2_Item namespace,
        /// otherwise CreateUnknownNodeException is thrown. The root is read with isNullable false,
        /// so xsi:nil on it is not treated as null, and with checkType true. If MoveToContent lands
        /// on something other than an element, UnknownNode is called and null is returned.
        /// </summary>
        public object Read5_TraceOptions() {
            object ob = null;
            base.Reader.MoveToContent();
            if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object)(base.Reader.LocalName) == (object)(this.id1_TraceOptions) 
                            && ((object)(base.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    ob = this.Read1_TraceOptions(false, true);
                }
                else {
                    throw base.CreateUnknownNodeException();
                }
            }
            else {
                base.UnknownNode(null);
            }
            return ob;
        }
        
        /// <summary>
        /// Fills the id fields by atomizing each name in the reader's name table. Every reference
        /// comparison in the read methods depends on this having run first. A name added to the XML
        /// shape needs both a field set here and a check in the matching read method.
        /// </summary>
        protected override void InitIDs() {
            this.id11_InteropExit = base.Reader.NameTable.Add("InteropExit");
            this.id8_Info = base.Reader.NameTable.Add("Info");
            this.id17_InitializeData = base.Reader.NameTable.Add("InitializeData");
            this.id5_Exit = base.Reader.NameTable.Add("Exit");
            this.id7_Error = base.Reader.NameTable.Add("Error");
            this.id10_InteropEnter = base.Reader.NameTable.Add("InteropEnter");
            this.id4_Enter = base.Reader.NameTable.Add("Enter");
            this.id14_DetailedData = base.Reader.NameTable.Add("DetailedData");
            this.id19_ArrayOfTraceListenerType = base.Reader.NameTable.Add("ArrayOfTraceListenerType");
            this.id12_Performance = base.Reader.NameTable.Add("Performance");
            this.id18_Type = base.Reader.NameTable.Add("Type");
            this.id2_Item = base.Reader.NameTable.Add("");
            this.id3_Exception = base.Reader.NameTable.Add("Exception");
            this.id1_TraceOptions = base.Reader.NameTable.Add("TraceOptions");
            this.id6_Warning = base.Reader.NameTable.Add("Warning");
            this.id16_TraceListenerType = base.Reader.NameTable.Add("TraceListenerType");
            this.id15_TraceListeners = base.Reader.NameTable.Add("TraceListeners");
            this.id9_Data = base.Reader.NameTable.Add("Data");
            this.id13_DetailedInfo = base.Reader.NameTable.Add("DetailedInfo");
        }
    }
}
