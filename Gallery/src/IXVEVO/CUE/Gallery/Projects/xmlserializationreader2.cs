/*
 * Turns an XML project document into a Project object graph by walking an XmlReader node by node.
 * Read8_Project is the public entry. It accepts only a root element named by id1_Project and hands
 * it to Read1_Project, which fills scalar members from attributes and child elements and descends
 * into Read2_GenericTemplateFile, Read4_LogicalPageInfo and, through it, Read5_DisplayNames.
 * Read6_DMMEDIA maps text onto the Win32GDI.DMMEDIA enum, and Read3_Object picks among the same
 * readers by xsi:type. Every name comparison uses the string fields that InitIDs fills from the
 * reader's name table, so InitIDs must run before any Read method. Unmatched content, including a
 * repeated single-valued field, goes to the base class's UnknownNode handling instead of failing
 * the read.
 */
namespace IXVEVO.CUE.Gallery.Projects
{
    using System;
    using System.Collections;
    using System.Xml;
    using System.Xml.Serialization;
    using IXVEVO.CUE.Utilities.InteropServices.Win32;  //	included for serializing DMMedia

    /// <summary>
    /// Extends XmlSerializationReader and relies on it for the shared helpers: ReadNull for
    /// xsi:nil, GetXsiType for xsi:type, UnknownNode for anything unmatched, and Reader for the
    /// underlying XmlReader. Each ReadN method taking isNullable and checkType expects the reader
    /// on the start tag of its element. It leaves the reader just past the matching end tag, which
    /// is what lets callers loop over sibling elements.
    /// </summary>
    public class XmlSerializationReader2 : System.Xml.Serialization.XmlSerializationReader
    {
        /// <summary>
        /// Each idN field holds a name string atomized in the reader's NameTable by InitIDs. The
        /// Read methods compare Reader.LocalName, Reader.NamespaceURI and xsi:type names against
        /// these fields. The number inside each field name is not used by any code.
        /// </summary>
        private string id60_RUS;
        private string id32_duplex;
        private string id52_HUN;
        private string id48_ENU;
        private string id28_IncludeTitlePage;
        private string id53_ITA;
        private string id19_ThemeTag;
        private string id61_SVE;
        private string id59_PTB;
        private string id16_MediaType;
        private string id51_FRA;
        private string id6_Version;
        private string id36_ArrayOfGenericTemplateFile;
        private string id12_LayoutCollection;
        private string id29_CaptionVisible;
        private string id15_Borderless;
        private string id21_DensityTag;
        private string id27_CardType;
        private string id45_DAN;
        private string id14_Info;
        private string id18_PaperSizeTag;
        private string id34_DisplayNames;
        private string id1_Project;
        private string id30_GenericTemplateFile;
        private string id33_LogicalPageInfo;
        private string id47_ELL;
        private string id37_ArrayOfArrayOfGenericTemplateFile;
        private string id38_ArrayOfLogicalPageInfo;
        private string id10_FileNames;
        private string id50_FIN;
        private string id46_DEU;
        private string id56_NLD;
        private string id40_Id;
        private string id24_FontColor;
        private string id20_SubThemeTag;
        private string id3_ProjectType;
        private string id22_LayoutMotifTag;
        private string id13_LogicalPageInfos;
        private string id58_PLK;
        private string id57_NOB;
        private string id17_ProjectID;
        private string id25_FontSize;
        /// <summary>
        /// Namespace that every element, attribute and xsi:type match in this class must carry,
        /// tested next to the local name. A node with a matching local name in any other namespace
        /// is treated as unknown.
        /// </summary>
        private string id2_Item;
        private string id7_Author;
        private string id54_JPN;
        private string id5_Layout;
        private string id8_ThumbnailURL;
        private string id26_FontName;
        private string id62_TRK;
        private string id49_ESN;
        private string id4_ProjectName;
        private string id55_KOR;
        private string id11_Name;
        private string id23_LayoutStyleTag;
        private string id9_HpLayoutPlugInName;
        private string id42_CHS;
        private string id39_DMMEDIA;
        private string id43_CHT;
        private string id44_CSY;
        private string id41_Label;
        private string id35_ArrayOfString;
        private string id31_desc;

        /// <summary>
        /// Reads one Project element, attributes first and then child elements in any order, and
        /// returns the filled object. With isNullable true, an xsi:nil element yields null. With
        /// checkType true, an xsi:type naming anything but Project in id2_Item throws, while a
        /// missing xsi:type is accepted. Read8_Project calls this with (false, true); Read3_Object
        /// passes checkType false because it has already matched the type.
        /// </summary>
        private Project Read1_Project(bool isNullable, bool checkType)
        {
            // ReadNull looks for xsi:nil="true" and, when it finds it, consumes the element, so
            // returning null here still leaves the reader past the element as callers expect.
            if (isNullable && ReadNull())
            {
                return null;
            }
            // GetXsiType gives null when the element has no xsi:type attribute, and checkType
            // false skips the lookup; in both cases no type check takes place.
            XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            // A derived or foreign xsi:type is rejected rather than dispatched, so only the exact
            // Project name in id2_Item gets through.
            if (xsiType != null && ((xsiType.Name != this.id1_Project) || (xsiType.Namespace != this.id2_Item)))
            {
                throw base.CreateUnknownTypeException(xsiType);
            }
            Project project = new Project();
            ArrayList fileNames = project.FileNames;
            ArrayList layoutCollection = project.LayoutCollection;
            // Guarantees LogicalPageInfos is non-null before reading, so the element loop below
            // can append Info entries to it.
            if (project.LogicalPageInfos == null)
            {
                project.LogicalPageInfos = new LogicalPageInfoCollection();
            }
            LogicalPageInfoCollection logicalPageInfos = project.LogicalPageInfos;
            // One flag per single-valued member across 25 slots: 0 to 5 for the attributes, 6 and
            // 10 to 24 for the scalar child elements. Slots 7 to 9 are never set, so FileNames,
            // LayoutCollection and LogicalPageInfos may appear any number of times. Example: with
            // Borderless given twice, the first sets the property and slot 10, and the second
            // misses its branch and reaches UnknownNode, so the first value is kept.
            bool[] flagArray = new bool[0x19];
            // Walks the attributes of the Project element. Each recognized attribute is copied as
            // raw text with no trimming or conversion. Any other attribute, except a namespace
            // declaration, goes to UnknownNode.
            while (base.Reader.MoveToNextAttribute())
            {
                // An attribute matches only when both its local name and its namespace fit, so a
                // prefixed attribute such as x:Version bound to another namespace counts as
                // unknown.
                if (!flagArray[0] && ((base.Reader.LocalName == this.id3_ProjectType) && (base.Reader.NamespaceURI == this.id2_Item)))
                {
                    project.SRO_ProjectType = base.Reader.Value;
                    flagArray[0] = true;
                }
                else if (!flagArray[1] && ((base.Reader.LocalName == this.id4_ProjectName) && (base.Reader.NamespaceURI == this.id2_Item)))
                {
                    project.Name = base.Reader.Value;
                    flagArray[1] = true;
                }
                else if (!flagArray[2] && ((base.Reader.LocalName == this.id5_Layout) && (base.Reader.NamespaceURI == this.id2_Item)))
                {
                    project.Layout = base.Reader.Value;
                    flagArray[2] = true;
                }
                else if (!flagArray[3] && ((base.Reader.LocalName == this.id6_Version) && (base.Reader.NamespaceURI == this.id2_Item)))
                {
                    project.Version = base.Reader.Value;
                    flagArray[3] = true;
                }
                else if (!flagArray[4] && ((base.Reader.LocalName == this.id7_Author) && (base.Reader.NamespaceURI == this.id2_Item)))
                {
                    // The attribute named by id7_Author is stored in Originator; the property name
                    // differs from the attribute name.
                    project.Originator = base.Reader.Value;
                    flagArray[4] = true;
                }
                else
                {
                    // The last case is inverted. An attribute that is not an unseen ThumbnailURL
                    // in id2_Item is reported as unknown, unless it is an xmlns declaration, and
                    // the loop moves on. Only a first ThumbnailURL reaches the assignment below.
                    if ((flagArray[5] || (base.Reader.LocalName != this.id8_ThumbnailURL)) || (base.Reader.NamespaceURI != this.id2_Item))
                    {
                        if (!IsXmlnsAttribute(base.Reader.Name))
                        {
                            UnknownNode(project);
                        }
                        continue;
                    }
                    project.ThumbnailURL = base.Reader.Value;
                    flagArray[5] = true;
                }
            }
            // Once MoveToNextAttribute returns false the reader still sits on the last attribute.
            // It must return to the element before IsEmptyElement and ReadStartElement, which work
            // on the element node.
            base.Reader.MoveToElement();
            // A self-closing Project has no end tag, so it is skipped whole and returned with only
            // its attribute values and the members a new Project starts with. The start and end
            // pair below would otherwise look for a closing tag that does not exist.
            if (base.Reader.IsEmptyElement)
            {
                base.Reader.Skip();
                return project;
            }
            // Consumes the start tag. MoveToContent then skips whitespace, comments and processing
            // instructions, so the loop sees only elements, text or the closing tag.
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            // Each pass begins on one content node inside Project, and every branch consumes
            // exactly that node by ReadElementString, a nested loop, Skip or UnknownNode. The
            // MoveToContent at the end then lands on the next node. A branch that left its node
            // unread would make this loop repeat on the same node.
            while (base.Reader.NodeType != XmlNodeType.EndElement)
            {
                if (base.Reader.NodeType == XmlNodeType.Element)
                {
                    // Every branch is tested on each pass, so the child elements may come in any
                    // order. Single-valued elements read their text with ReadElementString, which
                    // throws if the element holds child elements.
                    if ((!flagArray[6] && (base.Reader.LocalName == this.id9_HpLayoutPlugInName)) && (base.Reader.NamespaceURI == this.id2_Item))
                    {
                        project.HpLayoutPlugInName = base.Reader.ReadElementString();
                        flagArray[6] = true;
                    }
                    else if ((base.Reader.LocalName == this.id10_FileNames) && (base.Reader.NamespaceURI == this.id2_Item))
                    {
                        if (!this.ReadNull())
                        {
                            ArrayList list = project.FileNames;
                            // An empty FileNames element leaves the list as it was.
                            if (base.Reader.IsEmptyElement)
                            {
                                base.Reader.Skip();
                            }
                            else
                            {
                                base.Reader.ReadStartElement();
                                base.Reader.MoveToContent();
                                while (base.Reader.NodeType != XmlNodeType.EndElement)
                                {
                                    // Text or other non-element content directly inside FileNames
                                    // is handed to UnknownNode and so ignored.
                                    if (base.Reader.NodeType != XmlNodeType.Element)
                                    {
                                        this.UnknownNode(null);
                                    }
                                    else
                                    {
                                        // Only Name children count. ReadNullableString turns a
                                        // Name marked xsi:nil into a null entry rather than
                                        // dropping it, so the list keeps one entry per Name.
                                        if ((base.Reader.LocalName == this.id11_Name) && (base.Reader.NamespaceURI == this.id2_Item))
                                        {
                                            list.Add(base.ReadNullableString());
                                        }
                                        else
                                        {
                                            this.UnknownNode(null);
                                        }
                                    }
                                    base.Reader.MoveToContent();
                                }
                                base.ReadEndElement();
                            }
                        }
                    }
                    else if ((base.Reader.LocalName == this.id12_LayoutCollection) && (base.Reader.NamespaceURI == this.id2_Item))
                    {
                        if (!this.ReadNull())
                        {
                            ArrayList list3 = project.LayoutCollection;
                            if (base.Reader.IsEmptyElement)
                            {
                                base.Reader.Skip();
                            }
                            else
                            {
                                base.Reader.ReadStartElement();
                                base.Reader.MoveToContent();
                                while (base.Reader.NodeType != XmlNodeType.EndElement)
                                {
                                    if (base.Reader.NodeType != XmlNodeType.Element)
                                    {
                                        this.UnknownNode(null);
                                    }
                                    else if ((base.Reader.LocalName != this.id5_Layout) || (base.Reader.NamespaceURI != this.id2_Item))
                                    {
                                        this.UnknownNode(null);
                                    }
                                    else
                                    {
                                        // A nil Layout still appends an empty
                                        // TemplateFileCollection, so the list keeps one entry per
                                        // Layout child. Example: Layouts holding two names, then
                                        // nil, then one name give three collections of sizes 2, 0
                                        // and 1.
                                        if (this.ReadNull())
                                        {
                                            TemplateFileCollection item = new TemplateFileCollection();
                                            list3.Add(item);
                                        }
                                        else
                                        {
                                            TemplateFileCollection items2 = new TemplateFileCollection();
                                            list3.Add(items2);
                                            // An empty Layout element leaves its freshly added
                                            // collection empty, the same result as a nil one.
                                            if (base.Reader.IsEmptyElement)
                                            {
                                                base.Reader.Skip();
                                            }
                                            else
                                            {
                                                base.Reader.ReadStartElement();
                                                base.Reader.MoveToContent();
                                                while (base.Reader.NodeType != XmlNodeType.EndElement)
                                                {
                                                    if (base.Reader.NodeType != XmlNodeType.Element)
                                                    {
                                                        this.UnknownNode(null);
                                                    }
                                                    else if ((base.Reader.LocalName != this.id11_Name) || (base.Reader.NamespaceURI != this.id2_Item))
                                                    {
                                                        this.UnknownNode(null);
                                                    }
                                                    else if (items2 == null)
                                                    {
                                                        base.Reader.Skip();
                                                    }
                                                    else
                                                    {
                                                        // Each Name goes through Read2_GenericTemplateFile
                                                        // with isNullable and checkType true. A nil Name
                                                        // adds a null item, and a Name whose xsi:type is not
                                                        // GenericTemplateFile throws.
                                                        items2.Add(this.Read2_GenericTemplateFile(true, true));
                                                    }
                                                    base.Reader.MoveToContent();
                                                }
                                                base.ReadEndElement();
                                            }
                                        }
                                    }
                                    base.Reader.MoveToContent();
                                }
                                // Consumes the closing LayoutCollection tag. Each closing Layout
                                // tag was already consumed by the inner ReadEndElement.
                                base.ReadEndElement();
                            }
                        }
                    }
                    else if ((base.Reader.LocalName == this.id13_LogicalPageInfos) && (base.Reader.NamespaceURI == this.id2_Item))
                    {
                        if (!this.ReadNull())
                        {
                            if (project.LogicalPageInfos == null)
                            {
                                project.LogicalPageInfos = new LogicalPageInfoCollection();
                            }
                            LogicalPageInfoCollection infos2 = project.LogicalPageInfos;
                            if (base.Reader.IsEmptyElement)
                            {
                                base.Reader.Skip();
                            }
                            else
                            {
                                base.Reader.ReadStartElement();
                                base.Reader.MoveToContent();
                                while (base.Reader.NodeType != XmlNodeType.EndElement)
                                {
                                    if (base.Reader.NodeType != XmlNodeType.Element)
                                    {
                                        this.UnknownNode(null);
                                    }
                                    else if ((base.Reader.LocalName != this.id14_Info) || (base.Reader.NamespaceURI != this.id2_Item))
                                    {
                                        this.UnknownNode(null);
                                    }
                                    else if (infos2 == null)
                                    {
                                        base.Reader.Skip();
                                    }
                                    else
                                    {
                                        // Each Info is read with nullable and type checking on, so
                                        // a nil Info adds a null entry to the collection.
                                        infos2.Add(this.Read4_LogicalPageInfo(true, true));
                                    }
                                    base.Reader.MoveToContent();
                                }
                                base.ReadEndElement();
                            }
                        }
                    }
                    else if ((!flagArray[10] && (base.Reader.LocalName == this.id15_Borderless)) && (base.Reader.NamespaceURI == this.id2_Item))
                    {
                        project.Borderless = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        flagArray[10] = true;
                    }
                    else if ((!flagArray[11] && (base.Reader.LocalName == this.id16_MediaType)) && (base.Reader.NamespaceURI == this.id2_Item))
                    {
                        // The MediaType text is mapped through Read6_DMMEDIA. Any value other than
                        // its three exact names, such as glossy in lower case, throws.
                        project.MediaType = this.Read6_DMMEDIA(base.Reader.ReadElementString());
                        flagArray[11] = true;
                    }
                    else if ((!flagArray[12] && (base.Reader.LocalName == this.id17_ProjectID)) && (base.Reader.NamespaceURI == this.id2_Item))
                    {
                        project.ProjectID = base.Reader.ReadElementString();
                        flagArray[12] = true;
                    }
                    else if ((!flagArray[13] && (base.Reader.LocalName == this.id18_PaperSizeTag)) && (base.Reader.NamespaceURI == this.id2_Item))
                    {
                        project.PaperSizeTag = base.Reader.ReadElementString();
                        flagArray[13] = true;
                    }
                    else if ((!flagArray[14] && (base.Reader.LocalName == this.id19_ThemeTag)) && (base.Reader.NamespaceURI == this.id2_Item))
                    {
                        project.ThemeTag = base.Reader.ReadElementString();
                        flagArray[14] = true;
                    }
                    else if ((!flagArray[15] && (base.Reader.LocalName == this.id20_SubThemeTag)) && (base.Reader.NamespaceURI == this.id2_Item))
                    {
                        project.SubThemeTag = base.Reader.ReadElementString();
                        flagArray[15] = true;
                    }
                    else if ((!flagArray[0x10] && (base.Reader.LocalName == this.id21_DensityTag)) && (base.Reader.NamespaceURI == this.id2_Item))
                    {
                        project.DensityTag = base.Reader.ReadElementString();
                        flagArray[0x10] = true;
                    }
                    else if ((!flagArray[0x11] && (base.Reader.LocalName == this.id22_LayoutMotifTag)) && (base.Reader.NamespaceURI == this.id2_Item))
                    {
                        project.LayoutMotifTag = base.Reader.ReadElementString();
                        flagArray[0x11] = true;
                    }
                    else if ((!flagArray[0x12] && (base.Reader.LocalName == this.id23_LayoutStyleTag)) && (base.Reader.NamespaceURI == this.id2_Item))
                    {
                        project.LayoutStyleTag = base.Reader.ReadElementString();
                        flagArray[0x12] = true;
                    }
                    else if ((!flagArray[0x13] && (base.Reader.LocalName == this.id24_FontColor)) && (base.Reader.NamespaceURI == this.id2_Item))
                    {
                        project.FontColor = base.Reader.ReadElementString();
                        flagArray[0x13] = true;
                    }
                    else if ((!flagArray[20] && (base.Reader.LocalName == this.id25_FontSize)) && (base.Reader.NamespaceURI == this.id2_Item))
                    {
                        // FontSize is parsed by XmlConvert.ToInt32. Example: 12 becomes 12, 12.5
                        // throws a FormatException, and 2147483648, one past Int32.MaxValue,
                        // throws an OverflowException.
                        project.FontSize = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        flagArray[20] = true;
                    }
                    else if ((!flagArray[0x15] && (base.Reader.LocalName == this.id26_FontName)) && (base.Reader.NamespaceURI == this.id2_Item))
                    {
                        project.FontName = base.Reader.ReadElementString();
                        flagArray[0x15] = true;
                    }
                    else if ((!flagArray[0x16] && (base.Reader.LocalName == this.id27_CardType)) && (base.Reader.NamespaceURI == this.id2_Item))
                    {
                        project.CardType = base.Reader.ReadElementString();
                        flagArray[0x16] = true;
                    }
                    else if ((!flagArray[0x17] && (base.Reader.LocalName == this.id28_IncludeTitlePage)) && (base.Reader.NamespaceURI == this.id2_Item))
                    {
                        // IncludeTitlePage and the CaptionVisible branch below it parse their text
                        // with the same boolean rules as Borderless.
                        project.IncludeTitlePage = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        flagArray[0x17] = true;
                    }
                    else if ((!flagArray[0x18] && (base.Reader.LocalName == this.id29_CaptionVisible)) && (base.Reader.NamespaceURI == this.id2_Item))
                    {
                        project.CaptionVisible = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        flagArray[0x18] = true;
                    }
                    else
                    {
                        // Reached by an element with an unknown name, an element in another
                        // namespace, or a second copy of a single-valued element whose flag is
                        // already set.
                        this.UnknownNode(project);
                    }
                }
                else
                {
                    // Text and other non-element nodes between Project's child elements are
                    // reported through UnknownNode and skipped.
                    this.UnknownNode(project);
                }
                base.Reader.MoveToContent();
            }
            // Consumes the closing Project tag, leaving the reader after the element as the caller
            // expects.
            base.ReadEndElement();
            return project;
        }

        /// <summary>
        /// Reads one template-file entry. The desc and duplex attributes set Description and
        /// SRO_Duplex, and the element's text content becomes TemplateFileName. Nullability and
        /// xsi:type rules match Read1_Project, checked against the GenericTemplateFile name. Child
        /// elements are not expected, and each one is passed to UnknownNode.
        /// </summary>
        private GenericTemplateFile Read2_GenericTemplateFile(bool isNullable, bool checkType)
        {
            if (isNullable && ReadNull())
            {
                return null;
            }
            XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType != null && ((xsiType.Name != this.id30_GenericTemplateFile) || (xsiType.Namespace != this.id2_Item)))
            {
                throw base.CreateUnknownTypeException(xsiType);
            }
            GenericTemplateFile file = new GenericTemplateFile();
            // Slot 0 guards desc and slot 2 guards duplex. Once a slot is set, a later attribute
            // with that name is reported as unknown.
            bool[] flagArray = new bool[3];
            while (base.Reader.MoveToNextAttribute())
            {
                if (!flagArray[0] && ((base.Reader.LocalName == this.id31_desc) && (base.Reader.NamespaceURI == this.id2_Item)))
                {
                    file.Description = base.Reader.Value;
                    flagArray[0] = true;
                    continue;
                }
                if (!flagArray[2] && ((base.Reader.LocalName == this.id32_duplex) && (base.Reader.NamespaceURI == this.id2_Item)))
                {
                    file.SRO_Duplex = base.Reader.Value;
                    flagArray[2] = true;
                    continue;
                }
                if (!IsXmlnsAttribute(base.Reader.Name))
                {
                    UnknownNode(file);
                }
            }
            base.Reader.MoveToElement();
            // An empty element has no text, so TemplateFileName keeps whatever a new
            // GenericTemplateFile holds.
            if (base.Reader.IsEmptyElement)
            {
                base.Reader.Skip();
                return file;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            while (base.Reader.NodeType != XmlNodeType.EndElement)
            {
                // s is reset on every pass, so the value written comes only from the current text
                // run. When a child element splits the text, the last run wins. Example: content
                // a<x/>b stores a, reports x as unknown, then overwrites TemplateFileName with b.
                string s = null;
                if (base.Reader.NodeType == XmlNodeType.Element)
                {
                    UnknownNode(file);
                }
                else if ((((base.Reader.NodeType == XmlNodeType.Text) || (base.Reader.NodeType == XmlNodeType.CDATA)) || (base.Reader.NodeType == XmlNodeType.Whitespace)) || (base.Reader.NodeType == XmlNodeType.SignificantWhitespace))
                {
                    // ReadString gathers the adjacent text, CDATA and whitespace nodes into one
                    // string and stops at the next element or end tag.
                    s = base.ReadString(s);
                    file.TemplateFileName = s;
                }
                else
                {
                    UnknownNode(file);
                }
                base.Reader.MoveToContent();
            }
            base.ReadEndElement();
            return file;
        }

        /// <summary>
        /// Reads an element whose declared type is object and chooses a reader from its xsi:type.
        /// With checkType true, a missing xsi:type is read by ReadTypedPrimitive as xsd:anyType,
        /// and each known name in id2_Item goes to its reader or to an inline array loop. Any other
        /// xsi:type name goes to ReadTypedPrimitive with that type. With checkType false the
        /// element yields a bare object.
        /// </summary>
        private object Read3_Object(bool isNullable, bool checkType)
        {
            if (isNullable && ReadNull())
            {
                return null;
            }
            if (checkType)
            {
                XmlQualifiedName xsiType = base.GetXsiType();
                if (xsiType == null)
                {
                    return base.ReadTypedPrimitive(new XmlQualifiedName("anyType", "http://www.w3.org/2001/XMLSchema"));
                }
                if ((xsiType.Name == this.id1_Project) && (xsiType.Namespace == this.id2_Item))
                {
                    // The concrete reader is called with checkType false because the type has just
                    // been matched here. isNullable is passed on unchanged.
                    return this.Read1_Project(isNullable, false);
                }
                if ((xsiType.Name == this.id33_LogicalPageInfo) && (xsiType.Namespace == this.id2_Item))
                {
                    return this.Read4_LogicalPageInfo(isNullable, false);
                }
                if ((xsiType.Name == this.id34_DisplayNames) && (xsiType.Namespace == this.id2_Item))
                {
                    return this.Read5_DisplayNames(isNullable, false);
                }
                if ((xsiType.Name == this.id30_GenericTemplateFile) && (xsiType.Namespace == this.id2_Item))
                {
                    return this.Read2_GenericTemplateFile(isNullable, false);
                }
                // ArrayOfString becomes an ArrayList of Name children read with
                // ReadNullableString. A nil array returns null, while an empty one returns an
                // empty list.
                if ((xsiType.Name == this.id35_ArrayOfString) && (xsiType.Namespace == this.id2_Item))
                {
                    ArrayList list4 = null;
                    if (!this.ReadNull())
                    {
                        if (list4 == null)
                        {
                            list4 = new ArrayList();
                        }
                        ArrayList list = list4;
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            base.Reader.ReadStartElement();
                            base.Reader.MoveToContent();
                            while (base.Reader.NodeType != XmlNodeType.EndElement)
                            {
                                if (base.Reader.NodeType != XmlNodeType.Element)
                                {
                                    this.UnknownNode(null);
                                }
                                else
                                {
                                    if ((base.Reader.LocalName == this.id11_Name) && (base.Reader.NamespaceURI == this.id2_Item))
                                    {
                                        list.Add(base.ReadNullableString());
                                    }
                                    else
                                    {
                                        UnknownNode(null);
                                    }
                                }
                                base.Reader.MoveToContent();
                            }
                            base.ReadEndElement();
                        }
                    }
                    return list4;
                }
                // ArrayOfGenericTemplateFile follows the same pattern and returns a
                // TemplateFileCollection of GenericTemplateFile items, or null when the array is
                // nil.
                if ((xsiType.Name == this.id36_ArrayOfGenericTemplateFile) && (xsiType.Namespace == this.id2_Item))
                {
                    TemplateFileCollection files4 = null;
                    if (!this.ReadNull())
                    {
                        if (files4 == null)
                        {
                            files4 = new TemplateFileCollection();
                        }
                        TemplateFileCollection files = files4;
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            base.Reader.ReadStartElement();
                            base.Reader.MoveToContent();
                            while (base.Reader.NodeType != XmlNodeType.EndElement)
                            {
                                if (base.Reader.NodeType != XmlNodeType.Element)
                                {
                                    this.UnknownNode(null);
                                }
                                else if ((base.Reader.LocalName != this.id11_Name) || (base.Reader.NamespaceURI != this.id2_Item))
                                {
                                    this.UnknownNode(null);
                                }
                                else if (files == null)
                                {
                                    base.Reader.Skip();
                                }
                                else
                                {
                                    files.Add(this.Read2_GenericTemplateFile(true, true));
                                }
                                base.Reader.MoveToContent();
                            }
                            base.ReadEndElement();
                        }
                    }
                    return files4;
                }
                // ArrayOfArrayOfGenericTemplateFile has the same nested Layout and Name shape that
                // Read1_Project reads for LayoutCollection. It returns a new ArrayList of
                // TemplateFileCollection, and a nil Layout inside it adds an empty collection, not
                // null.
                if ((xsiType.Name == this.id37_ArrayOfArrayOfGenericTemplateFile) && (xsiType.Namespace == this.id2_Item))
                {
                    ArrayList list6 = null;
                    if (!this.ReadNull())
                    {
                        if (list6 == null)
                        {
                            list6 = new ArrayList();
                        }
                        ArrayList list2 = list6;
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            base.Reader.ReadStartElement();
                            base.Reader.MoveToContent();
                            while (base.Reader.NodeType != XmlNodeType.EndElement)
                            {
                                if (base.Reader.NodeType != XmlNodeType.Element)
                                {
                                    this.UnknownNode(null);
                                }
                                else if ((base.Reader.LocalName != this.id5_Layout) || (base.Reader.NamespaceURI != this.id2_Item))
                                {
                                    this.UnknownNode(null);
                                }
                                else
                                {
                                    if (this.ReadNull())
                                    {
                                        TemplateFileCollection items = new TemplateFileCollection();
                                        list2.Add(items);
                                    }
                                    else
                                    {
                                        TemplateFileCollection files3 = new TemplateFileCollection();
                                        list2.Add(files3);
                                        if (base.Reader.IsEmptyElement)
                                        {
                                            base.Reader.Skip();
                                        }
                                        else
                                        {
                                            base.Reader.ReadStartElement();
                                            base.Reader.MoveToContent();
                                            while (base.Reader.NodeType != XmlNodeType.EndElement)
                                            {
                                                if (base.Reader.NodeType != XmlNodeType.Element)
                                                {
                                                    this.UnknownNode(null);
                                                }
                                                else if ((base.Reader.LocalName != this.id11_Name) || (base.Reader.NamespaceURI != this.id2_Item))
                                                {
                                                    this.UnknownNode(null);
                                                }
                                                else if (files3 == null)
                                                {
                                                    base.Reader.Skip();
                                                }
                                                else
                                                {
                                                    files3.Add(this.Read2_GenericTemplateFile(true, true));
                                                }
                                                base.Reader.MoveToContent();
                                            }
                                            base.ReadEndElement();
                                        }
                                    }
                                }
                                base.Reader.MoveToContent();
                            }
                            base.ReadEndElement();
                        }
                    }
                    return list6;
                }
                // ArrayOfLogicalPageInfo reads Info children through Read4_LogicalPageInfo into a
                // LogicalPageInfoCollection; a nil array gives null.
                if ((xsiType.Name == this.id38_ArrayOfLogicalPageInfo) && (xsiType.Namespace == this.id2_Item))
                {
                    LogicalPageInfoCollection infos = null;
                    if (!this.ReadNull())
                    {
                        if (infos == null)
                        {
                            infos = new LogicalPageInfoCollection();
                        }
                        LogicalPageInfoCollection infos2 = infos;
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            base.Reader.ReadStartElement();
                            base.Reader.MoveToContent();
                            while (base.Reader.NodeType != XmlNodeType.EndElement)
                            {
                                if (base.Reader.NodeType != XmlNodeType.Element)
                                {
                                    this.UnknownNode(null);
                                }
                                else if ((base.Reader.LocalName != this.id14_Info) || (base.Reader.NamespaceURI != this.id2_Item))
                                {
                                    this.UnknownNode(null);
                                }
                                else if (infos2 == null)
                                {
                                    base.Reader.Skip();
                                }
                                else
                                {
                                    infos2.Add(this.Read4_LogicalPageInfo(true, true));
                                }
                                base.Reader.MoveToContent();
                            }
                            base.ReadEndElement();
                        }
                    }
                    return infos;
                }
                // A DMMEDIA element has its text read between its start and end tags and mapped by
                // Read6_DMMEDIA. The enum value is returned boxed as object.
                if ((xsiType.Name == this.id39_DMMEDIA) && (xsiType.Namespace == this.id2_Item))
                {
                    base.Reader.ReadStartElement();
                    object obj2 = this.Read6_DMMEDIA(base.Reader.ReadString());
                    base.ReadEndElement();
                    return obj2;
                }
                // Any other xsi:type is left to the base class's ReadTypedPrimitive.
                return base.ReadTypedPrimitive(xsiType);
            }
            // Without type checking, the element becomes a plain object. Attributes other than
            // namespace declarations, and every child node, are reported through UnknownNode and
            // consumed, so the reader still ends past the element.
            object plainObject = new object();
            while (base.Reader.MoveToNextAttribute())
            {
                if (!IsXmlnsAttribute(base.Reader.Name))
                {
                    UnknownNode(plainObject);
                }
            }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement)
            {
                base.Reader.Skip();
                return plainObject;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            while (base.Reader.NodeType != XmlNodeType.EndElement)
            {
                UnknownNode(plainObject);
                base.Reader.MoveToContent();
            }
            base.ReadEndElement();
            return plainObject;
        }

        /// <summary>
        /// Reads one Info element into a LogicalPageInfo. It takes no attributes besides namespace
        /// declarations. Its children Id, read as plain text, and Label, read as a DisplayNames
        /// block, may come in either order. Nullability and xsi:type rules match the other readers,
        /// checked against the LogicalPageInfo name.
        /// </summary>
        private LogicalPageInfo Read4_LogicalPageInfo(bool isNullable, bool checkType)
        {
            if (isNullable && ReadNull())
            {
                return null;
            }
            XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType != null && ((xsiType.Name != this.id33_LogicalPageInfo) || (xsiType.Namespace != this.id2_Item)))
            {
                throw base.CreateUnknownTypeException(xsiType);
            }
            LogicalPageInfo info = new LogicalPageInfo();
            // Slot 0 guards Id and slot 1 guards Label; a second copy of either is reported as
            // unknown.
            bool[] flagArray = new bool[2];
            while (base.Reader.MoveToNextAttribute())
            {
                if (IsXmlnsAttribute(base.Reader.Name))
                {
                    continue;
                }
                UnknownNode(info);
            }
            base.Reader.MoveToElement();
            // An empty Info element returns an object whose Id and SRO_LocalizedNames are whatever
            // a new LogicalPageInfo holds.
            if (base.Reader.IsEmptyElement)
            {
                base.Reader.Skip();
            }
            else
            {
                base.Reader.ReadStartElement();
                base.Reader.MoveToContent();
                while (base.Reader.NodeType != XmlNodeType.EndElement)
                {
                    if (base.Reader.NodeType == XmlNodeType.Element)
                    {
                        if ((!flagArray[0] && (base.Reader.LocalName == this.id40_Id)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            info.Id = base.Reader.ReadElementString();
                            flagArray[0] = true;
                        }
                        else if ((!flagArray[1] && (base.Reader.LocalName == this.id41_Label)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            // Label is read with isNullable false, so it always yields a
                            // DisplayNames object and never null. Its xsi:type, if present, is
                            // still checked against DisplayNames.
                            info.SRO_LocalizedNames = this.Read5_DisplayNames(false, true);
                            flagArray[1] = true;
                        }
                        else
                        {
                            UnknownNode(info);
                        }
                    }
                    else
                    {
                        UnknownNode(info);
                    }
                    base.Reader.MoveToContent();
                }
                base.ReadEndElement();
            }
            return info;
        }

        /// <summary>
        /// Reads a DisplayNames block of up to 21 child elements, each copied as text into the
        /// property with the same name as the element, for example ENU or JPN. The children may
        /// come in any order. A repeated child or any other element goes to UnknownNode, so the
        /// first occurrence of each name wins.
        /// </summary>
        private DisplayNames Read5_DisplayNames(bool isNullable, bool checkType)
        {
            if (isNullable && ReadNull())
            {
                return null;
            }
            XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (xsiType != null && ((xsiType.Name != this.id34_DisplayNames) || (xsiType.Namespace != this.id2_Item)))
            {
                throw base.CreateUnknownTypeException(xsiType);
            }
            DisplayNames names = new DisplayNames();
            // One slot per recognized child, 0 through 20 (0x15 is 21), in the same order as the
            // branches below.
            bool[] flagArray = new bool[0x15];
            while (base.Reader.MoveToNextAttribute())
            {
                if (IsXmlnsAttribute(base.Reader.Name))
                {
                    continue;
                }
                UnknownNode(names);
            }
            base.Reader.MoveToElement();
            // An empty DisplayNames element returns an object with every name property left at its
            // initial value.
            if (base.Reader.IsEmptyElement)
            {
                base.Reader.Skip();
            }
            else
            {
                base.Reader.ReadStartElement();
                base.Reader.MoveToContent();
                while (base.Reader.NodeType != XmlNodeType.EndElement)
                {
                    if (base.Reader.NodeType == XmlNodeType.Element)
                    {
                        if ((!flagArray[0] && (base.Reader.LocalName == this.id42_CHS)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            names.CHS = base.Reader.ReadElementString();
                            flagArray[0] = true;
                        }
                        else if ((!flagArray[1] && (base.Reader.LocalName == this.id43_CHT)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            names.CHT = base.Reader.ReadElementString();
                            flagArray[1] = true;
                        }
                        else if ((!flagArray[2] && (base.Reader.LocalName == this.id44_CSY)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            names.CSY = base.Reader.ReadElementString();
                            flagArray[2] = true;
                        }
                        else if ((!flagArray[3] && (base.Reader.LocalName == this.id45_DAN)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            names.DAN = base.Reader.ReadElementString();
                            flagArray[3] = true;
                        }
                        else if ((!flagArray[4] && (base.Reader.LocalName == this.id46_DEU)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            names.DEU = base.Reader.ReadElementString();
                            flagArray[4] = true;
                        }
                        else if ((!flagArray[5] && (base.Reader.LocalName == this.id47_ELL)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            names.ELL = base.Reader.ReadElementString();
                            flagArray[5] = true;
                        }
                        else if ((!flagArray[6] && (base.Reader.LocalName == this.id48_ENU)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            names.ENU = base.Reader.ReadElementString();
                            flagArray[6] = true;
                        }
                        else if ((!flagArray[7] && (base.Reader.LocalName == this.id49_ESN)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            names.ESN = base.Reader.ReadElementString();
                            flagArray[7] = true;
                        }
                        else if ((!flagArray[8] && (base.Reader.LocalName == this.id50_FIN)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            names.FIN = base.Reader.ReadElementString();
                            flagArray[8] = true;
                        }
                        else if ((!flagArray[9] && (base.Reader.LocalName == this.id51_FRA)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            names.FRA = base.Reader.ReadElementString();
                            flagArray[9] = true;
                        }
                        else if ((!flagArray[10] && (base.Reader.LocalName == this.id52_HUN)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            names.HUN = base.Reader.ReadElementString();
                            flagArray[10] = true;
                        }
                        else if ((!flagArray[11] && (base.Reader.LocalName == this.id53_ITA)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            names.ITA = base.Reader.ReadElementString();
                            flagArray[11] = true;
                        }
                        else if ((!flagArray[12] && (base.Reader.LocalName == this.id54_JPN)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            names.JPN = base.Reader.ReadElementString();
                            flagArray[12] = true;
                        }
                        else if ((!flagArray[13] && (base.Reader.LocalName == this.id55_KOR)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            names.KOR = base.Reader.ReadElementString();
                            flagArray[13] = true;
                        }
                        else if ((!flagArray[14] && (base.Reader.LocalName == this.id56_NLD)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            names.NLD = base.Reader.ReadElementString();
                            flagArray[14] = true;
                        }
                        else if ((!flagArray[15] && (base.Reader.LocalName == this.id57_NOB)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            names.NOB = base.Reader.ReadElementString();
                            flagArray[15] = true;
                        }
                        else if ((!flagArray[0x10] && (base.Reader.LocalName == this.id58_PLK)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            names.PLK = base.Reader.ReadElementString();
                            flagArray[0x10] = true;
                        }
                        else if ((!flagArray[0x11] && (base.Reader.LocalName == this.id59_PTB)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            names.PTB = base.Reader.ReadElementString();
                            flagArray[0x11] = true;
                        }
                        else if ((!flagArray[0x12] && (base.Reader.LocalName == this.id60_RUS)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            names.RUS = base.Reader.ReadElementString();
                            flagArray[0x12] = true;
                        }
                        else if ((!flagArray[0x13] && (base.Reader.LocalName == this.id61_SVE)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            names.SVE = base.Reader.ReadElementString();
                            flagArray[0x13] = true;
                        }
                        else if ((!flagArray[20] && (base.Reader.LocalName == this.id62_TRK)) && (base.Reader.NamespaceURI == this.id2_Item))
                        {
                            names.TRK = base.Reader.ReadElementString();
                            flagArray[20] = true;
                        }
                        else
                        {
                            UnknownNode(names);
                        }
                    }
                    else
                    {
                        // Text between the name elements is reported and skipped, just like an
                        // unknown element.
                        UnknownNode(names);
                    }
                    base.Reader.MoveToContent();
                }
                base.ReadEndElement();
            }
            return names;
        }

        /// <summary>
        /// Maps text onto Win32GDI.DMMEDIA by exact, case-sensitive comparison with three names.
        /// Example: GLOSSY gives DMMEDIA.GLOSSY, while Glossy or an empty string falls through to
        /// the exception.
        /// </summary>
        private Win32GDI.DMMEDIA Read6_DMMEDIA(string s)
        {
            switch (s)
            {
                // A null value skips the comparisons and goes straight to the exception below.
                case null:
                    break;

                default:
                    if (s == "STANDARD")
                    {
                        return Win32GDI.DMMEDIA.STANDARD;
                    }
                    if (s == "TRANSPARENCY")
                    {
                        return Win32GDI.DMMEDIA.TRANSPARENCY;
                    }
                    if (s == "GLOSSY")
                    {
                        return Win32GDI.DMMEDIA.GLOSSY;
                    }
                    break;
            }
            // Reached for every value that matched none of the three names. The exception reports
            // the value together with the DMMEDIA type.
            throw base.CreateUnknownConstantException(s, typeof(Win32GDI.DMMEDIA));
        }

        /// <summary>
        /// This reader registers no callbacks with the base class, so the override is left empty.
        /// </summary>
        protected override void InitCallbacks()
        {
        }

        /// <summary>
        /// Public entry that reads the document element. MoveToContent first skips the XML
        /// declaration, comments and whitespace. A non-element node there is reported and null is
        /// returned. A Project element in id2_Item is read with type checking but without xsi:nil
        /// support, and any other element throws.
        /// </summary>
        public object Read8_Project()
        {
            object obj2 = null;
            Reader.MoveToContent();
            if (base.Reader.NodeType != XmlNodeType.Element)
            {
                UnknownNode(null);
                return obj2;
            }
            if ((base.Reader.LocalName == this.id1_Project) && (base.Reader.NamespaceURI == this.id2_Item))
            {
                return this.Read1_Project(false, true);
            }
            throw base.CreateUnknownNodeException();
        }

        /// <summary>
        /// Adds every name this reader compares to the reader's NameTable and keeps the returned
        /// instances. The Read methods depend on these fields, so this must run before any of them;
        /// the base class calls this override during its initialization. The reader returns its
        /// LocalName and NamespaceURI from the same table, so those values are these very instances
        /// and the string comparisons succeed on the reference check.
        /// </summary>
        protected override void InitIDs()
        {
            this.id60_RUS = Reader.NameTable.Add("RUS");
            this.id32_duplex = Reader.NameTable.Add("duplex");
            this.id52_HUN = Reader.NameTable.Add("HUN");
            this.id48_ENU = Reader.NameTable.Add("ENU");
            this.id28_IncludeTitlePage = Reader.NameTable.Add("IncludeTitlePage");
            this.id53_ITA = Reader.NameTable.Add("ITA");
            this.id19_ThemeTag = Reader.NameTable.Add("ThemeTag");
            this.id61_SVE = Reader.NameTable.Add("SVE");
            this.id59_PTB = Reader.NameTable.Add("PTB");
            this.id16_MediaType = Reader.NameTable.Add("MediaType");
            this.id51_FRA = Reader.NameTable.Add("FRA");
            this.id6_Version = Reader.NameTable.Add("Version");
            this.id36_ArrayOfGenericTemplateFile = Reader.NameTable.Add("ArrayOfGenericTemplateFile");
            this.id12_LayoutCollection = Reader.NameTable.Add("LayoutCollection");
            this.id29_CaptionVisible = Reader.NameTable.Add("CaptionVisible");
            this.id15_Borderless = Reader.NameTable.Add("Borderless");
            this.id21_DensityTag = Reader.NameTable.Add("DensityTag");
            this.id27_CardType = Reader.NameTable.Add("CardType");
            this.id45_DAN = Reader.NameTable.Add("DAN");
            this.id14_Info = Reader.NameTable.Add("Info");
            this.id18_PaperSizeTag = Reader.NameTable.Add("PaperSizeTag");
            this.id34_DisplayNames = Reader.NameTable.Add("DisplayNames");
            this.id1_Project = Reader.NameTable.Add("Project");
            this.id30_GenericTemplateFile = Reader.NameTable.Add("GenericTemplateFile");
            this.id33_LogicalPageInfo = Reader.NameTable.Add("LogicalPageInfo");
            this.id47_ELL = Reader.NameTable.Add("ELL");
            this.id37_ArrayOfArrayOfGenericTemplateFile = Reader.NameTable.Add("ArrayOfArrayOfGenericTemplateFile");
            this.id38_ArrayOfLogicalPageInfo = Reader.NameTable.Add("ArrayOfLogicalPageInfo");
            this.id10_FileNames = Reader.NameTable.Add("FileNames");
            this.id50_FIN = Reader.NameTable.Add("FIN");
            this.id46_DEU = Reader.NameTable.Add("DEU");
            this.id56_NLD = Reader.NameTable.Add("NLD");
            this.id40_Id = Reader.NameTable.Add("Id");
            this.id24_FontColor = Reader.NameTable.Add("FontColor");
            this.id20_SubThemeTag = Reader.NameTable.Add("SubThemeTag");
            this.id3_ProjectType = Reader.NameTable.Add("ProjectType");
            this.id22_LayoutMotifTag = Reader.NameTable.Add("LayoutMotifTag");
            this.id13_LogicalPageInfos = Reader.NameTable.Add("LogicalPageInfos");
            this.id58_PLK = Reader.NameTable.Add("PLK");
            this.id57_NOB = Reader.NameTable.Add("NOB");
            this.id17_ProjectID = Reader.NameTable.Add("ProjectID");
            this.id25_FontSize = Reader.NameTable.Add("FontSize");
            // id2_Item is the namespace compared in every match. It is added like the other names
            // so that NamespaceURI values from the reader share its instance.
            this.id2_Item = Reader.NameTable.Add("");
            this.id7_Author = Reader.NameTable.Add("Author");
            this.id54_JPN = Reader.NameTable.Add("JPN");
            this.id5_Layout = Reader.NameTable.Add("Layout");
            this.id8_ThumbnailURL = Reader.NameTable.Add("ThumbnailURL");
            this.id26_FontName = Reader.NameTable.Add("FontName");
            this.id62_TRK = Reader.NameTable.Add("TRK");
            this.id49_ESN = Reader.NameTable.Add("ESN");
            this.id4_ProjectName = Reader.NameTable.Add("ProjectName");
            this.id55_KOR = Reader.NameTable.Add("KOR");
            this.id11_Name = Reader.NameTable.Add("Name");
            this.id23_LayoutStyleTag = Reader.NameTable.Add("LayoutStyleTag");
            this.id9_HpLayoutPlugInName = Reader.NameTable.Add("HpLayoutPlugInName");
            this.id42_CHS = Reader.NameTable.Add("CHS");
            this.id39_DMMEDIA = Reader.NameTable.Add("DMMEDIA");
            this.id43_CHT = Reader.NameTable.Add("CHT");
            this.id44_CSY = Reader.NameTable.Add("CSY");
            this.id41_Label = Reader.NameTable.Add("Label");
            this.id35_ArrayOfString = Reader.NameTable.Add("ArrayOfString");
            this.id31_desc = Reader.NameTable.Add("desc");
        }

        /// <summary>
        /// Holds no state of its own. The XmlReader and its name table arrive through the base
        /// class's initialization, which also triggers InitIDs.
        /// </summary>
        public XmlSerializationReader2()
        {
        }
    }
}
