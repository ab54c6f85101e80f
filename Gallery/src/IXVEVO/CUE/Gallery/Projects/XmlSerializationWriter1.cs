/*
 * Writes a PhysicalPage tree as XML through the XmlSerializationWriter base, starting at
 * Write12_HTML. It emits an HTML root, then HEAD with META and TITLE, then BODY with bgColor and
 * one DIV sub-page; that sub-page's DIVs are logical pages, whose DIVs are drawing objects with
 * IMG and P children. Each WriteN method follows one pattern. A null object yields an xsi:nil
 * element only when isNullable is true, and nothing otherwise. A runtime type other than the
 * declared one throws unless needType is set. Otherwise the method opens the element, adds
 * xsi:type if needType is set, writes every attribute before any child, and closes the element.
 * Write4_Object and Write7_Style choose the method by the object's exact runtime type.
 */
namespace IXVEVO.CUE.Gallery.Projects {
    using System.Xml;
    using System.Xml.Serialization;
    
    
    public class XmlSerializationWriter1 : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Children go in fixed order, HEAD then BODY. Both use isNullable false, so a null Header
        /// or Body just leaves that element out.
        /// </summary>
        private void Write1_PhysicalPage(string n, string ns, PhysicalPage o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // The check compares exact types, so a subclass of PhysicalPage is rejected unless the
            // caller asked for xsi:type output. The same guard opens every typed writer below.
            if ((!needType & (o.GetType() != typeof(PhysicalPage)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if (needType) {
                this.WriteXsiType("PhysicalPage", "");
            }
            this.Write2_PhysicalPageHeader("HEAD", "", o.Header, false, false);
            this.Write5_PhysicalPageBody("BODY", "", ((PhysicalPageBody)(o.Body)), false, false);
            this.WriteEndElement(o);
        }
        
        private void Write2_PhysicalPageHeader(string n, string ns, PhysicalPageHeader o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType & (o.GetType() != typeof(PhysicalPageHeader)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if (needType) {
                this.WriteXsiType("PhysicalPageHeader", "");
            }
            // META elements all come before TITLE. A null MetaDatas array writes no META, and null
            // entries inside it are skipped because isNullable is false.
            MetaData[] a0 = ((MetaData[])(o.MetaDatas));
            if ((a0 != null)) {
                for (int i0 = 0; (i0 < a0.Length); i0 = (i0 + 1)) {
                    this.Write3_MetaData("META", "", ((MetaData)(a0[i0])), false, false);
                }
            }
            this.WriteElementString("TITLE", "", o.TITLE);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes an empty element carrying only the name and content attributes.
        /// </summary>
        private void Write3_MetaData(string n, string ns, MetaData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType & (o.GetType() != typeof(MetaData)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if (needType) {
                this.WriteXsiType("MetaData", "");
            }
            this.WriteAttribute("name", "", o.name);
            this.WriteAttribute("content", "", o.content);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Handles a value typed only as object. When needType is false and the runtime type is one
        /// of the listed model types, the matching method is called with needType true, so the
        /// element carries an xsi:type naming that type. Only a plain object instance, or any
        /// object once needType is already true, reaches the bottom and becomes an empty element.
        /// </summary>
        private void Write4_Object(string n, string ns, object o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType & (o.GetType() != typeof(object)))) {
                if ((o.GetType() == typeof(PhysicalPage))) {
                    this.Write1_PhysicalPage(n, ns, ((PhysicalPage)(o)), isNullable, true);
                    return;
                }
                if ((o.GetType() == typeof(PhysicalPageBody))) {
                    this.Write5_PhysicalPageBody(n, ns, ((PhysicalPageBody)(o)), isNullable, true);
                    return;
                }
                if ((o.GetType() == typeof(Style))) {
                    this.Write7_Style(n, ns, ((Style)(o)), isNullable, true);
                    return;
                }
                if ((o.GetType() == typeof(FntObject))) {
                    this.Write11_FntObject(n, ns, ((FntObject)(o)), isNullable, true);
                    return;
                }
                if ((o.GetType() == typeof(ImageInfo))) {
                    this.Write10_ImageInfo(n, ns, ((ImageInfo)(o)), isNullable, true);
                    return;
                }
                if ((o.GetType() == typeof(DrawingObject))) {
                    this.Write9_DrawingObject(n, ns, ((DrawingObject)(o)), isNullable, true);
                    return;
                }
                if ((o.GetType() == typeof(LogicalPage))) {
                    this.Write8_LogicalPage(n, ns, ((LogicalPage)(o)), isNullable, true);
                    return;
                }
                if ((o.GetType() == typeof(SubPage))) {
                    this.Write6_SubPage(n, ns, ((SubPage)(o)), isNullable, true);
                    return;
                }
                if ((o.GetType() == typeof(PhysicalPageHeader))) {
                    this.Write2_PhysicalPageHeader(n, ns, ((PhysicalPageHeader)(o)), isNullable, true);
                    return;
                }
                if ((o.GetType() == typeof(MetaData))) {
                    this.Write3_MetaData(n, ns, ((MetaData)(o)), isNullable, true);
                    return;
                }
                // Anything not listed above, such as a string or a number, is written as a typed
                // primitive that carries xsi:type.
                this.WriteTypedPrimitive(n, ns, o, true);
                return;
            }
            this.WriteStartElement(n, ns, o);
            this.WriteEndElement(o);
        }
        
        private void Write5_PhysicalPageBody(string n, string ns, PhysicalPageBody o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType & (o.GetType() != typeof(PhysicalPageBody)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if (needType) {
                this.WriteXsiType("PhysicalPageBody", "");
            }
            // Written before the DIV child because an XmlWriter accepts attributes only before
            // element content. The value comes from the bgColor getter, which formats the current
            // BackgroundColor rather than the string last assigned.
            this.WriteAttribute("bgColor", "", o.bgColor);
            this.Write6_SubPage("DIV", "", ((SubPage)(o.Page)), false, false);
            this.WriteEndElement(o);
        }
        
        private void Write6_SubPage(string n, string ns, SubPage o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType & (o.GetType() != typeof(SubPage)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if (needType) {
                this.WriteXsiType("SubPage", "");
            }
            this.WriteAttribute("style", "", o.style);
            this.WriteAttribute("id", "", o.id);
            this.WriteAttribute("HPPAGESIZENAME", "", o.HPPAGESIZENAME);
            // The getter returns the enum member's name via ToString, whatever casing was parsed
            // on input.
            this.WriteAttribute("HPPAGEORIENTATION", "", o.HPPAGEORIENTATION);
            this.WriteAttribute("HPTYPE", "", o.HPTYPE);
            // Each logical page becomes a DIV after all of the sub-page's attributes. A null array
            // writes none, and null entries are skipped.
            LogicalPage[] a1 = ((LogicalPage[])(((SubPage)(o)).LPages));
            if ((a1 != null)) {
                for (int i1 = 0; (i1 < a1.Length); i1 = (i1 + 1)) {
                    this.Write8_LogicalPage("DIV", "", ((LogicalPage)(a1[i1])), false, false);
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// When given a known Style subclass with needType false, forwards with needType true so
        /// the output names the subclass through xsi:type. A Style subclass not listed here throws.
        /// Only a plain Style writes its own element, and that element carries just the style
        /// attribute.
        /// </summary>
        private void Write7_Style(string n, string ns, Style o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType & (o.GetType() != typeof(Style)))) {
                if ((o.GetType() == typeof(FntObject))) {
                    this.Write11_FntObject(n, ns, ((FntObject)(o)), isNullable, true);
                    return;
                }
                if ((o.GetType() == typeof(ImageInfo))) {
                    this.Write10_ImageInfo(n, ns, ((ImageInfo)(o)), isNullable, true);
                    return;
                }
                if ((o.GetType() == typeof(DrawingObject))) {
                    this.Write9_DrawingObject(n, ns, ((DrawingObject)(o)), isNullable, true);
                    return;
                }
                if ((o.GetType() == typeof(LogicalPage))) {
                    this.Write8_LogicalPage(n, ns, ((LogicalPage)(o)), isNullable, true);
                    return;
                }
                if ((o.GetType() == typeof(SubPage))) {
                    this.Write6_SubPage(n, ns, ((SubPage)(o)), isNullable, true);
                    return;
                }
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if (needType) {
                this.WriteXsiType("Style", "");
            }
            this.WriteAttribute("style", "", o.style);
            this.WriteEndElement(o);
        }
        
        private void Write8_LogicalPage(string n, string ns, LogicalPage o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType & (o.GetType() != typeof(LogicalPage)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if (needType) {
                this.WriteXsiType("LogicalPage", "");
            }
            this.WriteAttribute("style", "", o.style);
            this.WriteAttribute("id", "", ((string)(((LogicalPage)(o)).Id)));
            this.WriteAttribute("HPTYPE", "", ((string)(((LogicalPage)(o)).SRO_Type)));
            // XmlConvert formats the int without the current culture, so the attribute text is the
            // same on every machine.
            this.WriteAttribute("HPORIENTATION", "", System.Xml.XmlConvert.ToString(o.Orientation));
            this.WriteAttribute("HPPAGEID", "", ((string)(((LogicalPage)(o)).LogicalPageId)));
            // SRO_DObjects builds a fresh array on each read, with null slots for objects excluded
            // while printing. Because Write9 is called with isNullable false, those slots produce
            // no DIV, so printed output omits them.
            DrawingObject[] a2 = ((DrawingObject[])(((LogicalPage)(o)).SRO_DObjects));
            if ((a2 != null)) {
                for (int i2 = 0; (i2 < a2.Length); i2 = (i2 + 1)) {
                    this.Write9_DrawingObject("DIV", "", ((DrawingObject)(a2[i2])), false, false);
                }
            }
            this.WriteEndElement(o);
        }
        
        private void Write9_DrawingObject(string n, string ns, DrawingObject o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType & (o.GetType() != typeof(DrawingObject)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if (needType) {
                this.WriteXsiType("DrawingObject", "");
            }
            this.WriteAttribute("style", "", o.style);
            // The numeric attributes go through XmlConvert so their text does not depend on
            // culture.
            this.WriteAttribute("TRAYPOSITION", "", System.Xml.XmlConvert.ToString(o.TrayPosition));
            this.WriteAttribute("IMAGEROTATION", "", System.Xml.XmlConvert.ToString(o.ImageRotation));
            this.WriteAttribute("id", "", o.Id);
            this.WriteAttribute("HPGROUP", "", System.Xml.XmlConvert.ToString(o.GroupNumber));
            this.WriteAttribute("Visible", "", ((string)(((DrawingObject)(o)).SRO_StrVisible)));
            this.WriteAttribute("AutoRotate", "", ((string)(((DrawingObject)(o)).SRO_StrAutoRotate)));
            this.WriteAttribute("MultiLine", "", ((string)(((DrawingObject)(o)).SRO_StrMultiLine)));
            this.WriteAttribute("SRO_HPCROPHEIGHT", "", ((string)(((DrawingObject)(o)).SRO_HPCROPHEIGHT)));
            this.WriteAttribute("SRO_HPCROPWIDTH", "", ((string)(((DrawingObject)(o)).SRO_HPCROPWIDTH)));
            this.WriteAttribute("SRO_HPCROPTOP", "", ((string)(((DrawingObject)(o)).SRO_HPCROPTOP)));
            this.WriteAttribute("SRO_HPCROPLEFT", "", ((string)(((DrawingObject)(o)).SRO_HPCROPLEFT)));
            this.WriteAttribute("HPTYPE", "", ((string)(((DrawingObject)(o)).SRO_Type)));
            this.WriteAttribute("HPTEXTTYPE", "", o.TextType);
            this.WriteAttribute("HPMATCHTO", "", o.MatchTo);
            // IMG and then P follow all of the attributes. Either child is left out when its
            // object is null, since isNullable is false.
            this.Write10_ImageInfo("IMG", "", ((ImageInfo)(((DrawingObject)(o)).SRO_ImgInfo)), false, false);
            this.Write11_FntObject("P", "", ((FntObject)(((DrawingObject)(o)).SRO_FontInfo)), false, false);
            this.WriteEndElement(o);
        }
        
        private void Write10_ImageInfo(string n, string ns, ImageInfo o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType & (o.GetType() != typeof(ImageInfo)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if (needType) {
                this.WriteXsiType("ImageInfo", "");
            }
            this.WriteAttribute("style", "", o.style);
            // Height and width are formatted with XmlConvert; src and style are written as given.
            this.WriteAttribute("height", "", System.Xml.XmlConvert.ToString(o.height));
            this.WriteAttribute("src", "", o.src);
            this.WriteAttribute("width", "", System.Xml.XmlConvert.ToString(o.width));
            this.WriteEndElement(o);
        }
        
        private void Write11_FntObject(string n, string ns, FntObject o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType & (o.GetType() != typeof(FntObject)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if (needType) {
                this.WriteXsiType("FntObject", "");
            }
            this.WriteAttribute("style", "", o.style);
            // EndTexts becomes the escaped text content of the P element, after its style
            // attribute.
            this.WriteValue(o.EndTexts);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// The abstract base requires this override. Nothing is registered here, because every type
        /// is written by the direct methods above.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Starts the document and writes a nil HTML element for null input. Otherwise it marks the
        /// next element as top-level and writes the page as the HTML root. Because needType is
        /// false, o must be exactly a PhysicalPage; another type fails the cast or the exact-type
        /// check.
        /// </summary>
        public void Write12_HTML(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteNullTagLiteral("HTML", "");
                return;
            }
            this.TopLevelElement();
            this.Write1_PhysicalPage("HTML", "", ((PhysicalPage)(o)), true, false);
        }
    }
}
