/*
 * Serializes a TraceOptions object to XML. Write4_TraceOptions is the entry point: it starts the
 * document and writes a root TraceOptions element through Write1_TraceOptions. Write1_TraceOptions
 * writes the twelve flags as child elements holding "true" or "false", in a fixed order, followed
 * by a TraceListeners wrapper. Write2_TraceListenerType writes each entry in that wrapper as
 * InitializeData and an integer Type. Write3_Object dispatches an arbitrary object to these
 * methods by its exact runtime type and adds an xsi:type attribute. TraceOptionsSerializer creates
 * this writer and calls Write4_TraceOptions.
 */
namespace IXVEVO.CUE.Utilities.Diagnostics {
    using System.Xml.Serialization;
    
    
    public class TraceOptionSwitchWriter : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// n and ns name the element. isNullable decides whether a null object leaves a nil element
        /// or nothing. needType adds xsi:type and also allows derived types.
        /// </summary>
        private void Write1_TraceOptions(string n, string ns, IXVEVO.CUE.Utilities.Diagnostics.TraceOptions o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            System.Type t = o.GetType();
            // Without needType, only an object of exactly TraceOptions passes; a subclass throws
            // an unknown-type exception instead of losing its extra data silently.
            if (!needType) {
                if (t == typeof(IXVEVO.CUE.Utilities.Diagnostics.TraceOptions)) {
                }
                else {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, ((object)(o)));
            if (needType) this.WriteXsiType(@"TraceOptions", "");
            // XmlConvert gives the lowercase xs:boolean forms "true" and "false". These fixed
            // tokens need no escaping, so the raw write is enough.
            this.WriteElementStringRaw(@"Exception", "", System.Xml.XmlConvert.ToString(((bool)o.Exception)));
            this.WriteElementStringRaw(@"Enter", "", System.Xml.XmlConvert.ToString(((bool)o.Enter)));
            this.WriteElementStringRaw(@"Exit", "", System.Xml.XmlConvert.ToString(((bool)o.Exit)));
            this.WriteElementStringRaw(@"Warning", "", System.Xml.XmlConvert.ToString(((bool)o.Warning)));
            this.WriteElementStringRaw(@"Error", "", System.Xml.XmlConvert.ToString(((bool)o.Error)));
            this.WriteElementStringRaw(@"Info", "", System.Xml.XmlConvert.ToString(((bool)o.Info)));
            this.WriteElementStringRaw(@"Data", "", System.Xml.XmlConvert.ToString(((bool)o.Data)));
            this.WriteElementStringRaw(@"InteropEnter", "", System.Xml.XmlConvert.ToString(((bool)o.InteropEnter)));
            this.WriteElementStringRaw(@"InteropExit", "", System.Xml.XmlConvert.ToString(((bool)o.InteropExit)));
            this.WriteElementStringRaw(@"Performance", "", System.Xml.XmlConvert.ToString(((bool)o.Performance)));
            this.WriteElementStringRaw(@"DetailedInfo", "", System.Xml.XmlConvert.ToString(((bool)o.DetailedInfo)));
            this.WriteElementStringRaw(@"DetailedData", "", System.Xml.XmlConvert.ToString(((bool)o.DetailedData)));
            // A null collection leaves out the TraceListeners element entirely. An empty one
            // writes an empty wrapper element.
            IXVEVO.CUE.Utilities.Diagnostics.TraceListenerTypeCollection a0 = ((IXVEVO.CUE.Utilities.Diagnostics.TraceListenerTypeCollection)(o.TraceListeners));
            if (a0 != null) {
                this.WriteStartElement(@"TraceListeners", "");
                for (int ia0 = 0; ia0 < ((int)a0.Count); ia0++) {
                    // Items are written with isNullable true, so a null entry becomes a nil
                    // TraceListenerType element and the item count is kept.
                    this.Write2_TraceListenerType(@"TraceListenerType", "", ((IXVEVO.CUE.Utilities.Diagnostics.TraceListenerType)(a0[ia0])), true, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(((object)(o)));
        }
        
        private void Write2_TraceListenerType(string n, string ns, IXVEVO.CUE.Utilities.Diagnostics.TraceListenerType o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            System.Type t = o.GetType();
            if (!needType) {
                if (t == typeof(IXVEVO.CUE.Utilities.Diagnostics.TraceListenerType)) {
                }
                else {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, ((object)(o)));
            if (needType) this.WriteXsiType(@"TraceListenerType", "");
            // InitializeData is arbitrary text such as a file path, so it goes through the
            // escaping writer, unlike the numeric Type below.
            this.WriteElementString(@"InitializeData", "", ((string)o.InitializeData));
            // The kind is stored as its integer value, through the Type property.
            this.WriteElementStringRaw(@"Type", "", System.Xml.XmlConvert.ToString(((int)o.Type)));
            this.WriteEndElement(((object)(o)));
        }
        
        private void Write3_Object(string n, string ns, object o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            System.Type t = o.GetType();
            if (!needType) {
                // A plain object has no members, so it becomes an empty element.
                if (t == typeof(object)) {
                    this.WriteStartElement(n, ns, o);
                    WriteEndElement(o);
                    return;
                }
                else {
                    // Known types are forwarded with needType true, so their elements carry
                    // xsi:type naming the concrete type.
                    if (t == typeof(IXVEVO.CUE.Utilities.Diagnostics.TraceOptions)) {
                        Write1_TraceOptions(n, ns, ((IXVEVO.CUE.Utilities.Diagnostics.TraceOptions)(o)), isNullable, true);
                    }
                    else {
                        if (t == typeof(IXVEVO.CUE.Utilities.Diagnostics.TraceListenerType)) {
                            Write2_TraceListenerType(n, ns, ((IXVEVO.CUE.Utilities.Diagnostics.TraceListenerType)(o)), isNullable, true);
                        }
                        else {
                            if (t == typeof(IXVEVO.CUE.Utilities.Diagnostics.TraceListenerTypeCollection)) {
                                // A bare collection is written under the given name with xsi:type
                                // ArrayOfTraceListenerType, and one TraceListenerType element per
                                // item.
                                this.Writer.WriteStartElement(n, ns);
                                this.WriteXsiType(@"ArrayOfTraceListenerType", "");
                                IXVEVO.CUE.Utilities.Diagnostics.TraceListenerTypeCollection tmp0 = ((IXVEVO.CUE.Utilities.Diagnostics.TraceListenerTypeCollection)(o));
                                if (tmp0 != null) {
                                    for (int itmp0 = 0; itmp0 < tmp0.Count; itmp0++) {
                                        this.Write2_TraceListenerType("TraceListenerType", "", ((IXVEVO.CUE.Utilities.Diagnostics.TraceListenerType)(tmp0[itmp0])), true, false);
                                    }
                                }
                                this.Writer.WriteEndElement();
                            }
                            else {
                                // Any other type is handed to the base primitive writer, which
                                // writes it with its xsi:type.
                                this.WriteTypedPrimitive(n, ns, o, true);
                            }
                        }
                    }
                }
            }
            else {
                // With needType set, any non-null object becomes an empty element with no content,
                // whatever its type.
                this.WriteStartElement(n, ns, o);
                WriteEndElement(o);
            }
        }
        
        /// <summary>
        /// No callbacks are registered, so only the types handled by the methods above can be
        /// written.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        public void Write4_TraceOptions(object o) {
            this.WriteStartDocument();
            if ((object)o == null) {
                // A null root gives an empty TraceOptions element rather than a nil one.
                this.WriteEmptyTag(@"TraceOptions", "");
                return;
            }
            this.TopLevelElement();
            // The cast requires a TraceOptions. Passing isNullable and needType as false means the
            // root has no xsi attributes and must be exactly that type.
            this.Write1_TraceOptions(@"TraceOptions", "", ((IXVEVO.CUE.Utilities.Diagnostics.TraceOptions)(o)), false, false);
        }
    }
}
