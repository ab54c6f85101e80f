/*
 * Gives names to integer values for a set of character code pages, so they can be passed as plain
 * ints and still read by name.
 */
namespace Interop.DeviceIOImp {
    
    /// <summary>
    /// No member is 0, so default(T) or an unset field holds an unnamed 0 whose ToString() is "0".
    /// Values are sparse (874, then 932 to 950, then 1200 and 1250 to 1257), so a cast int may
    /// match no member.
    /// </summary>
    public enum __MIDL___MIDL_itf_DeviceIOImp_0223_0011 {
        
        /// <summary>Ordinal=874</summary>
        CP_THAI = 874,
        
        /// <summary>Ordinal=932</summary>
        CP_JAPAN = 932,
        
        /// <summary>Ordinal=936</summary>
        CP_CHINA = 936,
        
        /// <summary>Ordinal=949</summary>
        CP_KOREAN = 949,
        
        /// <summary>Ordinal=950</summary>
        CP_TAIWAN = 950,
        
        /// <summary>Ordinal=1200</summary>
        CP_ISO10646 = 1200,
        
        /// <summary>Ordinal=1250</summary>
        CP_EUROPEAN = 1250,
        
        /// <summary>Ordinal=1251</summary>
        CP_CYRILLIC = 1251,
        
        /// <summary>Ordinal=1252</summary>
        CP_LATIN1 = 1252,
        
        /// <summary>Ordinal=1253</summary>
        CP_GREEK = 1253,
        
        /// <summary>Ordinal=1254</summary>
        CP_TURKISH = 1254,
        
        /// <summary>Ordinal=1255</summary>
        CP_HEBREW = 1255,
        
        /// <summary>Ordinal=1256</summary>
        CP_ARABIC = 1256,
        
        /// <summary>Ordinal=1257</summary>
        CP_BALTIC = 1257,
    }
}
