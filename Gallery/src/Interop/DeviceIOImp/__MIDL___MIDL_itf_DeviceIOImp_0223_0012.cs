/*
 * Names a separate set of integer character-set identifiers; as a distinct enum type it cannot be
 * mixed with the code page values without a cast.
 */
namespace Interop.DeviceIOImp {
    
    /// <summary>
    /// Values are widely spaced, from 14 up to 65000. No member is 0, so a default instance holds
    /// an unnamed 0.
    /// </summary>
    public enum __MIDL___MIDL_itf_DeviceIOImp_0223_0012 {
        
        /// <summary>Ordinal=14</summary>
        FWCS_ECMA94 = 14,
        
        /// <summary>Ordinal=78</summary>
        FWCS_LATIN2 = 78,
        
        /// <summary>Ordinal=174</summary>
        FWCS_LATIN5 = 174,
        
        /// <summary>Ordinal=267</summary>
        FWCS_KATAKANA = 267,
        
        /// <summary>Ordinal=277</summary>
        FWCS_ROMAN8 = 277,
        
        /// <summary>Ordinal=334</summary>
        FWCS_CYRILLIC = 334,
        
        /// <summary>Ordinal=398</summary>
        FWCS_GREEK = 398,
        
        /// <summary>Ordinal=590</summary>
        FWCS_UNICODE = 590,
        
        /// <summary>Ordinal=65000</summary>
        FWCS_UTF8 = 65000,
    }
}
