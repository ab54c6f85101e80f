/*
 * Lists three availability states, OK, Unavailable and Discontinued, numbered 0 to 2 in declared
 * order.
 */
namespace IXVEVO.DeviceEServices.ServiceTicket {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    public enum statusEnum {
        
        OK,
        
        Unavailable,
        
        Discontinued,
    }
}
