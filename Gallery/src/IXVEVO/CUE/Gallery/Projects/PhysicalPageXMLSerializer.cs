using System.Xml.Serialization;

namespace IXVEVO.CUE.Gallery.Projects
{
    /// <summary>
    /// Summary description for PhysicalPageXMLSerializer.
    /// This object is used to support deserialization and, in special
    /// circumstances, serialization of the PhysicalPage datastructure.
    /// The deserializer is used to populated the project object
    /// while the serializer is used when DIM decides it needs
    /// to write an updated PhysicalPage.
    /// </summary>
    public class PhysicalPageXMLSerializer : XmlSerializer
    {
        public PhysicalPageXMLSerializer()
        {
        }

        /// <summary>
        /// The reader and writer types are paired with specific root methods below; the casts in
        /// Serialize and Deserialize fail if these factories return other types.
        /// </summary>
        protected override XmlSerializationReader CreateReader() 
        {
            return new XmlSerializationReader1();
        }

        protected override XmlSerializationWriter CreateWriter() 
        {
            return new XmlSerializationWriter1();
        }

        /// <summary>
        /// Always returns true, so the root element is not checked before reading starts.
        /// </summary>
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) 
        {
            return true;
        }

        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) 
        {
            ((XmlSerializationWriter1)writer).Write12_HTML(objectToSerialize);
        }

        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) 
        {
            // The root read is Read13_HTML, so the page Xml is expected to have an HTML root.
            return ((XmlSerializationReader1)reader).Read13_HTML();
        }
    } // end of class PhysicalPageXMLSerializer
} // end of namespace IXVEVO.CUE.Gallery.Projects
