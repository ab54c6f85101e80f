/*
 * Names seven job stages, Queued through Complete, Failed and Unknown, numbered 0 to 6 in order.
 */
namespace IXVEVO.InstantShare {
    using System.Xml.Serialization;
    
    public enum JobStates {
        
        Queued,
        
        Starting,
        
        Uploading,
        
        Finishing,
        
        Complete,
        
        Failed,
        
        Unknown,
    }
}
