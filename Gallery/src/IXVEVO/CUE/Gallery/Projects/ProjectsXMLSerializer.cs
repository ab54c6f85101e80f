/*
 * Ties the standard XmlSerializer pipeline to the XmlSerializationReader2 and
 * XmlSerializationWriter2 classes for Project objects. XmlSerializer first calls CreateReader or
 * CreateWriter, then hands that object to Deserialize or Serialize, which cast it back and call
 * the Project read or write entry point.
 */
using System.Xml.Serialization;

namespace IXVEVO.CUE.Gallery.Projects
{
    /// <summary>
    /// Summary description for projectsXMLSerializer.
    /// </summary>
    public class ProjectsXMLSerializer : XmlSerializer
    {
        public ProjectsXMLSerializer()
        {
        }

        protected override XmlSerializationReader CreateReader() 
        {
            return new XmlSerializationReader2();
        }

        protected override XmlSerializationWriter CreateWriter() 
        {
            return new XmlSerializationWriter2();
        }

        /// <summary>
        /// Reports true for every input without looking at the root element, so any mismatch is
        /// left to Read8_Project.
        /// </summary>
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) 
        {
            return true;
        }

        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) 
        {
            ((XmlSerializationWriter2)writer).Write7_Project(objectToSerialize);
        }

        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) 
        {
            // This cast is valid only because CreateReader supplied this reader type.
            return ((XmlSerializationReader2)reader).Read8_Project();
        }
    } // end of class projectsXMLSerializer
} // endof namespace IXVEVO.CUE.Gallery.Projects
