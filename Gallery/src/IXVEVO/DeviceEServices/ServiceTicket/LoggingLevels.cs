/*
 * Declares a logging-level enum with a single member, off, serialized under its schema namespace.
 */
namespace IXVEVO.DeviceEServices.ServiceTicket {
    using System.Xml.Serialization;
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com/schemas/imaging/con/tickets/1.0/")]
    public enum LoggingLevels {
        
        off,
    }
}
