namespace IXVEVO.CUE.Utilities.Diagnostics {

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "1.0.3705.1")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
internal sealed class DiagnosticOptionsSerializer : System.Xml.Serialization.XmlSerializer {
    
    /// <remarks/>
    public DiagnosticOptionsSerializer() {
    }
    
    protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
        return new XmlSerializationReader1();
    }
    
    protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
        return new XmlSerializationWriter1();
    }

    public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
        return true;
    }

    protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
        ((XmlSerializationWriter1)writer).Write3_DiagnosticOptions(objectToSerialize);
    }
    
    protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
        return ((XmlSerializationReader1)reader).Read4_DiagnosticOptions();
    }
    
    /// <remarks/>
    public class XmlSerializationWriter1 : System.Xml.Serialization.XmlSerializationWriter {

        void Write1_DiagnosticOptions(string n, string ns, DiagnosticOptions o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(DiagnosticOptions)) throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"DiagnosticOptions", @"");
            WriteElementStringRaw(@"Application", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@Application)));
            WriteElementStringRaw(@"Method", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@Method)));
            WriteElementStringRaw(@"Exception", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@Exception)));
            WriteElementStringRaw(@"UIEvent", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@UIEvent)));
            WriteElementStringRaw(@"SystemEvent", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@SystemEvent)));
            WriteElementStringRaw(@"Interop", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@Interop)));
            WriteElementStringRaw(@"Enter", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@Enter)));
            WriteElementStringRaw(@"Exit", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@Exit)));
            WriteElementStringRaw(@"Warning", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@Warning)));
            WriteElementStringRaw(@"Error", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@Error)));
            WriteElementStringRaw(@"Info", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@Info)));
            WriteElementStringRaw(@"Default", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@Default)));
            WriteElementStringRaw(@"Data", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@Data)));
            WriteElementStringRaw(@"Performance", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@Performance)));
            WriteElementStringRaw(@"CallStack", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@CallStack)));
            WriteElementStringRaw(@"DetailedInfo", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@DetailedInfo)));
            WriteElementStringRaw(@"DetailedData", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@DetailedData)));
            WriteElementStringRaw(@"DisplaySourceName", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@DisplaySourceName)));
            WriteElementStringRaw(@"DisplaySourcePath", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@DisplaySourcePath)));
            WriteElementStringRaw(@"DisplayMethod", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@DisplayMethod)));
            WriteElementStringRaw(@"DisplayClass", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@DisplayClass)));
            WriteElementStringRaw(@"DisplayAssembly", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@DisplayAssembly)));
            WriteElementStringRaw(@"DisplaySwitchName", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@DisplaySwitchName)));
            WriteElementStringRaw(@"DisplayTime", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@DisplayTime)));
            WriteElementStringRaw(@"DisplayThread", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@DisplayThread)));
            WriteElementStringRaw(@"IndentBlocks", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@IndentBlocks)));
            WriteElementStringRaw(@"DisplayBlockMethod", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@DisplayBlockMethod)));
            WriteElementStringRaw(@"TruncateMethodLeft", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@TruncateMethodLeft)));
            WriteElementStringRaw(@"AssemblyFiltering", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@AssemblyFiltering)));
            System.Collections.Specialized.StringCollection a30 = (System.Collections.Specialized.StringCollection)((System.Collections.Specialized.StringCollection)o.@Assemblies);
            if (a30 != null) {
                WriteStartElement(@"Assemblies", @"");
                for (int ai30 = 0; ai30 < a30.Count; ai30++) {
                    WriteNullableStringLiteral(@"string", @"", ((System.String)a30[ai30]));
                }
                WriteEndElement();
            }
            WriteEndElement(o);
        }
        
        void Write2_Object(string n, string ns, object o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(object)) {
                    if (t == typeof(DiagnosticOptions)) {
                        Write1_DiagnosticOptions(n, ns, (DiagnosticOptions)o, isNullable, true);
                        return;
                    }
                    else if (t == typeof(System.Collections.Specialized.StringCollection)) {
                        Writer.WriteStartElement(n, ns);
                        WriteXsiType(@"ArrayOfString", @"");
                        System.Collections.Specialized.StringCollection a35 = (System.Collections.Specialized.StringCollection)((System.Collections.Specialized.StringCollection)o);
                        {
                            if (a35 != null) {
                                for (int ai35 = 0; ai35 < a35.Count; ai35++) {
                                    WriteNullableStringLiteral(@"string", @"", ((System.String)a35[ai35]));
                                }
                            }
                        }
                        Writer.WriteEndElement();
                        return;
                    }
                    else {
                        WriteTypedPrimitive(n, ns, o, true);
                        return;
                    }
                }
            }
            WriteStartElement(n, ns, o);
            WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <remarks/>
        public void Write3_DiagnosticOptions(object o) {
            WriteStartDocument();
            if (o == null) {
                WriteEmptyTag(@"DiagnosticOptions", @"");
                return;
            }
            TopLevelElement();
            Write1_DiagnosticOptions(@"DiagnosticOptions", @"", ((DiagnosticOptions)o), false, false);
        }
    }
    
    /// <remarks/>
    public class XmlSerializationReader1 : System.Xml.Serialization.XmlSerializationReader {

        string id18_DetailedInfo;
        string id26_DisplayTime;
        string id8_Interop;
        string id31_AssemblyFiltering;
        string id25_DisplaySwitchName;
        string id23_DisplayClass;
        string id21_DisplaySourcePath;
        string id17_CallStack;
        string id24_DisplayAssembly;
        string id22_DisplayMethod;
        string id4_Method;
        string id7_SystemEvent;
        string id11_Warning;
        string id13_Info;
        string id14_Default;
        string id6_UIEvent;
        string id30_TruncateMethodLeft;
        string id5_Exception;
        string id1_DiagnosticOptions;
        string id28_IndentBlocks;
        string id33_string;
        string id3_Application;
        string id27_DisplayThread;
        string id10_Exit;
        string id2_Item;
        string id15_Data;
        string id12_Error;
        string id32_Assemblies;
        string id16_Performance;
        string id20_DisplaySourceName;
        string id19_DetailedData;
        string id29_DisplayBlockMethod;
        string id34_ArrayOfString;
        string id9_Enter;

        DiagnosticOptions Read1_DiagnosticOptions(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType == null || ((System.Object)((System.Xml.XmlQualifiedName)xsiType).Name == (System.Object)id1_DiagnosticOptions && (System.Object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (System.Object)id2_Item)) {
                }
                else
                    throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            DiagnosticOptions ia = new DiagnosticOptions();
            if ((object)(ia.@Assemblies) == null) ia.@Assemblies = new System.Collections.Specialized.StringCollection();
            bool[] paramsRead = new bool[30];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)ia);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) { Reader.Skip(); return ia; }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Application && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@Application = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && (object)Reader.LocalName == (object)id4_Method && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@Method = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && (object)Reader.LocalName == (object)id5_Exception && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@Exception = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && (object)Reader.LocalName == (object)id6_UIEvent && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@UIEvent = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && (object)Reader.LocalName == (object)id7_SystemEvent && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@SystemEvent = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && (object)Reader.LocalName == (object)id8_Interop && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@Interop = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (!paramsRead[6] && (object)Reader.LocalName == (object)id9_Enter && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@Enter = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if (!paramsRead[7] && (object)Reader.LocalName == (object)id10_Exit && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@Exit = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[7] = true;
                    }
                    else if (!paramsRead[8] && (object)Reader.LocalName == (object)id11_Warning && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@Warning = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[8] = true;
                    }
                    else if (!paramsRead[9] && (object)Reader.LocalName == (object)id12_Error && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@Error = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[9] = true;
                    }
                    else if (!paramsRead[10] && (object)Reader.LocalName == (object)id13_Info && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@Info = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[10] = true;
                    }
                    else if (!paramsRead[11] && (object)Reader.LocalName == (object)id14_Default && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@Default = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[11] = true;
                    }
                    else if (!paramsRead[12] && (object)Reader.LocalName == (object)id15_Data && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@Data = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[12] = true;
                    }
                    else if (!paramsRead[13] && (object)Reader.LocalName == (object)id16_Performance && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@Performance = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[13] = true;
                    }
                    else if (!paramsRead[14] && (object)Reader.LocalName == (object)id17_CallStack && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@CallStack = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[14] = true;
                    }
                    else if (!paramsRead[15] && (object)Reader.LocalName == (object)id18_DetailedInfo && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@DetailedInfo = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[15] = true;
                    }
                    else if (!paramsRead[16] && (object)Reader.LocalName == (object)id19_DetailedData && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@DetailedData = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[16] = true;
                    }
                    else if (!paramsRead[17] && (object)Reader.LocalName == (object)id20_DisplaySourceName && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@DisplaySourceName = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[17] = true;
                    }
                    else if (!paramsRead[18] && (object)Reader.LocalName == (object)id21_DisplaySourcePath && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@DisplaySourcePath = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[18] = true;
                    }
                    else if (!paramsRead[19] && (object)Reader.LocalName == (object)id22_DisplayMethod && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@DisplayMethod = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[19] = true;
                    }
                    else if (!paramsRead[20] && (object)Reader.LocalName == (object)id23_DisplayClass && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@DisplayClass = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[20] = true;
                    }
                    else if (!paramsRead[21] && (object)Reader.LocalName == (object)id24_DisplayAssembly && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@DisplayAssembly = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[21] = true;
                    }
                    else if (!paramsRead[22] && (object)Reader.LocalName == (object)id25_DisplaySwitchName && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@DisplaySwitchName = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[22] = true;
                    }
                    else if (!paramsRead[23] && (object)Reader.LocalName == (object)id26_DisplayTime && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@DisplayTime = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[23] = true;
                    }
                    else if (!paramsRead[24] && (object)Reader.LocalName == (object)id27_DisplayThread && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@DisplayThread = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[24] = true;
                    }
                    else if (!paramsRead[25] && (object)Reader.LocalName == (object)id28_IndentBlocks && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@IndentBlocks = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[25] = true;
                    }
                    else if (!paramsRead[26] && (object)Reader.LocalName == (object)id29_DisplayBlockMethod && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@DisplayBlockMethod = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[26] = true;
                    }
                    else if (!paramsRead[27] && (object)Reader.LocalName == (object)id30_TruncateMethodLeft && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@TruncateMethodLeft = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[27] = true;
                    }
                    else if (!paramsRead[28] && (object)Reader.LocalName == (object)id31_AssemblyFiltering && (object)Reader.NamespaceURI == (object)id2_Item) {
                            ia.@AssemblyFiltering = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[28] = true;
                    }
                    else if ((object)Reader.LocalName == (object)id32_Assemblies && (object)Reader.NamespaceURI == (object)id2_Item) {
                        if (!ReadNull()) {
                            if ((object)(ia.@Assemblies) == null) ia.@Assemblies = new System.Collections.Specialized.StringCollection();
                            System.Collections.Specialized.StringCollection a30 = (System.Collections.Specialized.StringCollection)(ia.@Assemblies);
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)Reader.LocalName == (object)id33_string && (object)Reader.NamespaceURI == (object)id2_Item) {
                                            a30.Add(ReadNullableString());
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
                        UnknownNode((object)ia);
                    }
                }
                else {
                    UnknownNode((object)ia);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return ia;
        }
        
        object Read2_Object(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType == null) return ReadTypedPrimitive(new System.Xml.XmlQualifiedName("anyType", "http://www.w3.org/2001/XMLSchema"));
                if ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id1_DiagnosticOptions && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)
                    return Read1_DiagnosticOptions(isNullable, false);
                else if ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id34_ArrayOfString && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item) {
                    System.Collections.Specialized.StringCollection a35_0 = null;
                    if (!ReadNull()) {
                        System.Collections.Specialized.StringCollection z35 = a35_0;
                        if ((object)a35_0 == null) a35_0 = z35 = new System.Collections.Specialized.StringCollection();
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id33_string && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        z35.Add(ReadNullableString());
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
                    return (System.Collections.Specialized.StringCollection)a35_0;
                }
                else {
                    return ReadTypedPrimitive((System.Xml.XmlQualifiedName)xsiType);
                }
            }
            object o = new object();
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) { Reader.Skip(); return o; }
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
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <remarks/>
        public object Read4_DiagnosticOptions() {
            object o = null;
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                if ((object)Reader.LocalName == (object)id1_DiagnosticOptions && (object)Reader.NamespaceURI == (object)id2_Item) {
                    o = Read1_DiagnosticOptions(false, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null);
            }
            return (object)o;
        }
        
        protected override void InitIDs() {
            id18_DetailedInfo = Reader.NameTable.Add(@"DetailedInfo");
            id26_DisplayTime = Reader.NameTable.Add(@"DisplayTime");
            id8_Interop = Reader.NameTable.Add(@"Interop");
            id31_AssemblyFiltering = Reader.NameTable.Add(@"AssemblyFiltering");
            id25_DisplaySwitchName = Reader.NameTable.Add(@"DisplaySwitchName");
            id23_DisplayClass = Reader.NameTable.Add(@"DisplayClass");
            id21_DisplaySourcePath = Reader.NameTable.Add(@"DisplaySourcePath");
            id17_CallStack = Reader.NameTable.Add(@"CallStack");
            id24_DisplayAssembly = Reader.NameTable.Add(@"DisplayAssembly");
            id22_DisplayMethod = Reader.NameTable.Add(@"DisplayMethod");
            id4_Method = Reader.NameTable.Add(@"Method");
            id7_SystemEvent = Reader.NameTable.Add(@"SystemEvent");
            id11_Warning = Reader.NameTable.Add(@"Warning");
            id13_Info = Reader.NameTable.Add(@"Info");
            id14_Default = Reader.NameTable.Add(@"Default");
            id6_UIEvent = Reader.NameTable.Add(@"UIEvent");
            id30_TruncateMethodLeft = Reader.NameTable.Add(@"TruncateMethodLeft");
            id5_Exception = Reader.NameTable.Add(@"Exception");
            id1_DiagnosticOptions = Reader.NameTable.Add(@"DiagnosticOptions");
            id28_IndentBlocks = Reader.NameTable.Add(@"IndentBlocks");
            id33_string = Reader.NameTable.Add(@"string");
            id3_Application = Reader.NameTable.Add(@"Application");
            id27_DisplayThread = Reader.NameTable.Add(@"DisplayThread");
            id10_Exit = Reader.NameTable.Add(@"Exit");
            id2_Item = Reader.NameTable.Add(@"");
            id15_Data = Reader.NameTable.Add(@"Data");
            id12_Error = Reader.NameTable.Add(@"Error");
            id32_Assemblies = Reader.NameTable.Add(@"Assemblies");
            id16_Performance = Reader.NameTable.Add(@"Performance");
            id20_DisplaySourceName = Reader.NameTable.Add(@"DisplaySourceName");
            id19_DetailedData = Reader.NameTable.Add(@"DetailedData");
            id29_DisplayBlockMethod = Reader.NameTable.Add(@"DisplayBlockMethod");
            id34_ArrayOfString = Reader.NameTable.Add(@"ArrayOfString");
            id9_Enter = Reader.NameTable.Add(@"Enter");
        }
    }
}
}
