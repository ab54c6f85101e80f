/*
 * Serializes a Project object graph to XML through the XmlSerializationWriter base class. The
 * public entry Write7_Project starts the document and hands the root to Write1_Project.
 * Write1_Project writes the project's attributes and child elements and passes nested items to the
 * GenericTemplateFile and LogicalPageInfo writers, and the LogicalPageInfo writer passes its names
 * to the DisplayNames writer. Each element writer follows one pattern: isNullable decides whether
 * null becomes a nil tag, needType false demands the exact declared type, and needType true adds
 * an xsi:type attribute. Write3_Object picks a writer from a value's runtime type, and
 * Write6_DMMEDIA turns the media enum into text.
 */
namespace IXVEVO.CUE.Gallery.Projects {
    using System.Xml;
    using System.Xml.Serialization;
    using System.Collections;
    using System.Xml.Schema;
    using System;
    
    
    /// <summary>
    /// Holds no fields of its own; every method writes through the base class's Writer, so output
    /// order is exactly the order of the calls below.
    /// </summary>
    public class XmlSerializationWriter2 : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Writes o as element n. A null o writes a nil tag only when isNullable is true and
        /// otherwise writes nothing. With needType false, any subclass of Project throws through
        /// CreateUnknownTypeException, because only Project's exact layout is written here. All
        /// WriteAttribute calls must come before the first child element, since attributes can't be
        /// added once content has started.
        /// </summary>
        private void Write1_Project(string n, string ns, Project o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            System.Type t = null;
            if (!needType) {
                t = o.GetType();
                if ((t != typeof(Project))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o);
            // needType is true only on the path through Write3_Object, which then tags the element
            // with xsi:type Project.
            if (needType) WriteXsiType("Project", "");
            // WriteAttribute writes nothing for a null string, so a null property leaves its
            // attribute out rather than writing an empty one.
            WriteAttribute("ProjectType", "", o.SRO_ProjectType);
            WriteAttribute("ProjectName", "", o.Name);
            WriteAttribute("Layout", "", o.Layout);
            WriteAttribute("Version", "", o.Version);
            WriteAttribute("Author", "", o.Originator);
            WriteAttribute("ThumbnailURL", "", o.ThumbnailURL);
            WriteElementString("HpLayoutPlugInName", "", o.HpLayoutPlugInName);
            // A null list writes no FileNames element at all, while an empty list writes an empty
            // FileNames element. Each entry is cast to string, so a non-string entry throws
            // InvalidCastException, and a null entry becomes a Name element marked nil.
            System.Collections.ArrayList a_15 = (System.Collections.ArrayList)o.FileNames;
            if ((object)(a_15) != null) {
                WriteStartElement("FileNames", "");
                for (int ia = 0; ia < ((System.Collections.ArrayList)a_15).Count; ia++) {
                    WriteNullableStringLiteral("Name", "", ((string)a_15[ia]));
                }
                WriteEndElement();
            }
            // A list of lists: each TemplateFileCollection becomes one Layout element holding a
            // Name element per file. For example, collections of 3 and 1 files give two Layout
            // children with 3 and 1 Name elements.
            System.Collections.ArrayList a_16 = (System.Collections.ArrayList)o.LayoutCollection;
            if ((object)(a_16) != null) {
                WriteStartElement("LayoutCollection", "");
                for (int ia = 0; ia < ((System.Collections.ArrayList)a_16).Count; ia++) {
                    IXVEVO.CUE.Gallery.Projects.TemplateFileCollection a__1 = (IXVEVO.CUE.Gallery.Projects.TemplateFileCollection)((System.Collections.ArrayList)a_16)[ia];
                    // A null inner collection still writes a nil Layout tag, so the count and
                    // positions of Layout elements match the list.
                    if ((object)(a__1) == null) {
                        WriteNullTagLiteral("Layout", "");
                    }
                    else {
                        WriteStartElement("Layout", "");
                        for (int ib = 0; ib < ((IXVEVO.CUE.Gallery.Projects.TemplateFileCollection)a__1).Count; ib++) {
                            // isNullable true turns a null file into a nil Name tag, and needType
                            // false rejects subclasses of GenericTemplateFile.
                            Write2_GenericTemplateFile("Name", "", ((IXVEVO.CUE.Gallery.Projects.TemplateFileCollection)a__1)[ib], true, false);
                        }
                        WriteEndElement();
                    }
                }
                WriteEndElement();
            }
            // Each page info becomes an Info element inside LogicalPageInfos. A null collection
            // writes no wrapper element.
            IXVEVO.CUE.Gallery.Projects.LogicalPageInfoCollection a_18 = (IXVEVO.CUE.Gallery.Projects.LogicalPageInfoCollection)o.LogicalPageInfos;
            if ((object)(a_18) != null) {
                WriteStartElement("LogicalPageInfos", "");
                for (int ia = 0; ia < ((IXVEVO.CUE.Gallery.Projects.LogicalPageInfoCollection)a_18).Count; ia++) {
                    Write4_LogicalPageInfo("Info", "", ((IXVEVO.CUE.Gallery.Projects.LogicalPageInfoCollection)a_18)[ia], true, false);
                }
                WriteEndElement();
            }
            // Raw writing skips escaping, which XmlConvert output never needs. A bool always gives
            // "true" or "false", so Borderless is written even when false.
            WriteElementStringRaw("Borderless", "", System.Xml.XmlConvert.ToString(((bool)o.Borderless)));
            // The enum goes through Write6_DMMEDIA, so known members appear by name and others as
            // numbers.
            WriteElementString("MediaType", "", Write6_DMMEDIA(((IXVEVO.CUE.Utilities.InteropServices.Win32.Win32GDI.DMMEDIA)o.MediaType)));
            // String elements from here on are left out when their value is null, unlike the
            // value-type elements, which are always written.
            WriteElementString("ProjectID", "", ((string)o.ProjectID));
            WriteElementString("PaperSizeTag", "", ((string)o.PaperSizeTag));
            WriteElementString("ThemeTag", "", ((string)o.ThemeTag));
            WriteElementString("SubThemeTag", "", ((string)o.SubThemeTag));
            WriteElementString("DensityTag", "", ((string)o.DensityTag));
            WriteElementString("LayoutMotifTag", "", ((string)o.LayoutMotifTag));
            WriteElementString("LayoutStyleTag", "", ((string)o.LayoutStyleTag));
            WriteElementString("FontColor", "", ((string)o.FontColor));
            // An int such as 12 is written as "12" by XmlConvert, with no culture-specific
            // formatting.
            WriteElementStringRaw("FontSize", "", System.Xml.XmlConvert.ToString(((int)o.FontSize)));
            WriteElementString("FontName", "", ((string)o.FontName));
            WriteElementString("CardType", "", ((string)o.CardType));
            WriteElementStringRaw("IncludeTitlePage", "", System.Xml.XmlConvert.ToString(((bool)o.IncludeTitlePage)));
            WriteElementStringRaw("CaptionVisible", "", System.Xml.XmlConvert.ToString(((bool)o.CaptionVisible)));
            // Closes the Project element opened by WriteStartElement at the top of the method.
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes two attributes and then the template file name as the element's text. For
        /// example, Description "A", SRO_Duplex "x" and TemplateFileName "t.xml" give an element n
        /// with desc="A" and duplex="x" that contains t.xml.
        /// </summary>
        private void Write2_GenericTemplateFile(string n, string ns, IXVEVO.CUE.Gallery.Projects.GenericTemplateFile o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(GenericTemplateFile))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType("GenericTemplateFile", "");
            WriteAttribute("desc", "", o.Description);
            WriteAttribute("duplex", "", o.SRO_Duplex);
            WriteValue(o.TemplateFileName);
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Dispatches an untyped value. When needType is false, only an exact runtime-type match
        /// picks a specific writer, and that writer is called with needType true so the output
        /// carries xsi:type. A subclass of a listed type matches no branch and falls through to
        /// WriteTypedPrimitive.
        /// </summary>
        private void Write3_Object(string n, string ns, object o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            System.Type t = null;
            if (!needType) {
                t = o.GetType();
                // A plain object takes no branch here and falls through to the empty element
                // written at the end.
                if ((t == typeof(object))) {
                }
                else if ((t == typeof(Project))) {
                    Write1_Project(n, ns, ((Project)o), isNullable, true);
                    return;
                }
                else if ((t == typeof(LogicalPageInfo))) {
                    Write4_LogicalPageInfo(n, ns, ((LogicalPageInfo)o), isNullable, true);
                    return;
                }
                else if ((t == typeof(DisplayNames))) {
                    Write5_DisplayNames(n, ns, ((DisplayNames)o), isNullable, true);
                    return;
                }
                else if ((t == typeof(GenericTemplateFile))) {
                    Write2_GenericTemplateFile(n, ns, ((GenericTemplateFile)o), isNullable, true);
                    return;
                }
                else if ((t == typeof(System.Collections.ArrayList))) {
                    // Collections open the element directly on base.Writer and add xsi:type
                    // themselves, because they have no element writer of their own. The null check
                    // inside can't fail, since a null o has already returned.
                    base.Writer.WriteStartElement(n, ns);
                    WriteXsiType("ArrayOfString", "");
                    System.Collections.ArrayList a_7 = (System.Collections.ArrayList)o;
                    if ((object)(a_7) != null) {
                        for (int ia = 0; ia < ((System.Collections.ArrayList)a_7).Count; ia++) {
                            WriteNullableStringLiteral("Name", "", ((string)a_7[ia]));
                        }
                    }
                    base.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(IXVEVO.CUE.Gallery.Projects.TemplateFileCollection))) {
                    // Each file is written as a Name element with the same rules as inside a
                    // Layout element.
                    base.Writer.WriteStartElement(n, ns);
                    WriteXsiType("ArrayOfGenericTemplateFile", "");
                    IXVEVO.CUE.Gallery.Projects.TemplateFileCollection a_8 = (IXVEVO.CUE.Gallery.Projects.TemplateFileCollection)o;
                    if ((object)(a_8) != null) {
                        for (int ia = 0; ia < ((IXVEVO.CUE.Gallery.Projects.TemplateFileCollection)a_8).Count; ia++) {
                            Write2_GenericTemplateFile("Name", "", ((IXVEVO.CUE.Gallery.Projects.TemplateFileCollection)a_8)[ia], true, false);
                        }
                    }
                    base.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(IXVEVO.CUE.Gallery.Projects.LogicalPageInfoCollection))) {
                    // Items become Info elements, matching the LogicalPageInfos layout in
                    // Write1_Project.
                    base.Writer.WriteStartElement(n, ns);
                    WriteXsiType("ArrayOfLogicalPageInfo", "");
                    IXVEVO.CUE.Gallery.Projects.LogicalPageInfoCollection a_10 = (IXVEVO.CUE.Gallery.Projects.LogicalPageInfoCollection)o;
                    if ((object)(a_10) != null) {
                        for (int ia = 0; ia < ((IXVEVO.CUE.Gallery.Projects.LogicalPageInfoCollection)a_10).Count; ia++) {
                            Write4_LogicalPageInfo("Info", "", ((IXVEVO.CUE.Gallery.Projects.LogicalPageInfoCollection)a_10)[ia], true, false);
                        }
                    }
                    base.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(IXVEVO.CUE.Utilities.InteropServices.Win32.Win32GDI.DMMEDIA))) {
                    // The enum is written as the element's text, using the same name-or-number
                    // conversion as MediaType.
                    base.Writer.WriteStartElement(n, ns);
                    WriteXsiType("DMMEDIA", "");
                    base.Writer.WriteString(Write6_DMMEDIA(((IXVEVO.CUE.Utilities.InteropServices.Win32.Win32GDI.DMMEDIA)o)));
                    base.Writer.WriteEndElement();
                    return;
                }
                else {
                    WriteTypedPrimitive(n, ns, o, true);
                    return;
                }
            }
            // Reached for a plain object, or whenever needType is true, and writes an empty
            // element.
            WriteStartElement(n, ns, o);
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes an Id element and then the localized names under Label. With needType false, a
        /// subclass of LogicalPageInfo throws.
        /// </summary>
        private void Write4_LogicalPageInfo(string n, string ns, IXVEVO.CUE.Gallery.Projects.LogicalPageInfo o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LogicalPageInfo))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType("LogicalPageInfo", "");
            WriteElementString("Id", "", ((string)o.Id));
            // isNullable false means null SRO_LocalizedNames produces no Label element at all
            // instead of a nil tag.
            Write5_DisplayNames("Label", "", ((IXVEVO.CUE.Gallery.Projects.DisplayNames)o.SRO_LocalizedNames), false, false);
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one child element per property in a fixed order. Each null property is left out,
        /// so a DisplayNames with only ENU set gives one child.
        /// </summary>
        private void Write5_DisplayNames(string n, string ns, IXVEVO.CUE.Gallery.Projects.DisplayNames o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(DisplayNames))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType("DisplayNames", "");
            WriteElementString("CHS", "", ((string)o.CHS));
            WriteElementString("CHT", "", ((string)o.CHT));
            WriteElementString("CSY", "", ((string)o.CSY));
            WriteElementString("DAN", "", ((string)o.DAN));
            WriteElementString("DEU", "", ((string)o.DEU));
            WriteElementString("ELL", "", ((string)o.ELL));
            WriteElementString("ENU", "", ((string)o.ENU));
            WriteElementString("ESN", "", ((string)o.ESN));
            WriteElementString("FIN", "", ((string)o.FIN));
            WriteElementString("FRA", "", ((string)o.FRA));
            WriteElementString("HUN", "", ((string)o.HUN));
            WriteElementString("ITA", "", ((string)o.ITA));
            WriteElementString("JPN", "", ((string)o.JPN));
            WriteElementString("KOR", "", ((string)o.KOR));
            WriteElementString("NLD", "", ((string)o.NLD));
            WriteElementString("NOB", "", ((string)o.NOB));
            WriteElementString("PLK", "", ((string)o.PLK));
            WriteElementString("PTB", "", ((string)o.PTB));
            WriteElementString("RUS", "", ((string)o.RUS));
            WriteElementString("SVE", "", ((string)o.SVE));
            WriteElementString("TRK", "", ((string)o.TRK));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Returns the member name for the three listed members. Any other value, such as an
        /// integer cast to the enum that matches none of them, is written as its number via long.
        /// </summary>
        private string Write6_DMMEDIA(IXVEVO.CUE.Utilities.InteropServices.Win32.Win32GDI.DMMEDIA v) {
            string s = null;
            switch (v) {
                case IXVEVO.CUE.Utilities.InteropServices.Win32.Win32GDI.DMMEDIA.STANDARD: s = @"STANDARD"; break;
                case IXVEVO.CUE.Utilities.InteropServices.Win32.Win32GDI.DMMEDIA.TRANSPARENCY: s = @"TRANSPARENCY"; break;
                case IXVEVO.CUE.Utilities.InteropServices.Win32.Win32GDI.DMMEDIA.GLOSSY: s = @"GLOSSY"; break;
                default: s = ((long)v).ToString(); break;
            }
            return s;
        }
        
        /// <summary>
        /// Registers no callbacks. The override exists only because the base class declares the
        /// method abstract.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Public entry point: it writes the XML declaration first, so it must be the first call on
        /// a fresh writer. A null argument writes an empty Project element, not a nil one. Any
        /// non-Project object throws InvalidCastException at the cast.
        /// </summary>
        public void Write7_Project(object o) {
            base.WriteStartDocument();
            if ((object)(o) == null) {
                WriteEmptyTag("Project", "");
                return;
            }
            TopLevelElement();
            // Passing needType false makes the root an exact Project with no xsi:type attribute.
            Write1_Project("Project", "", ((Project)o), false, false);
        }
    }
}
