/*
 * Provides string keys for localized labels, together with a ResourceManager that resolves them.
 * Each public field holds a key, and passing it to StringResourceManager.GetString returns the
 * matching text, or null if the resource set lacks that key. The manager is created per instance
 * in the constructor and reads the "MetadataManager.SharedStrings" resources from the assembly of
 * the runtime type.
 */
using System.Resources;

namespace IXVEVO.CUE.Imaging
{
    public class Resources
    {
        #region Member variables

        /// <summary>
        /// Assigned in the constructor and only read afterwards.
        /// </summary>
        private ResourceManager _stringsResourceManager = null;
        
        #endregion


        #region Resource Strings

        /// <summary>
        /// Keys for the HPDSD_ tag labels. All keys are static readonly rather than const, so other
        /// assemblies read them at run time instead of compiling the values in.
        /// </summary>
        public static readonly string HPDSD_VERSION_IDENTIFIER = "HPDSD_VERSION_IDENTIFIER";
        public static readonly string HPDSD_IQ_FACTOR          = "HPDSD_IQ_FACTOR";
        public static readonly string HPDSD_IMG_STAT           = "HPDSD_IMG_STAT";
        public static readonly string HPDSD_AE_LEVEL           = "HPDSD_AE_LEVEL";
        public static readonly string HPDSD_AWB_LEVEL          = "HPDSD_AWB_LEVEL";
        public static readonly string HPDSD_MT_NOISE_LEVEL     = "HPDSD_MT_NOISE_LEVEL";
        public static readonly string HPDSD_SH_NOISE_LEVEL     = "HPDSD_SH_NOISE_LEVEL";
        public static readonly string HPDSD_PATTERN_NOISE_LEVEL = "HPDSD_PATTERN_NOISE_LEVEL";
        public static readonly string HPDSD_CHROM_NOISE_LEVEL  = "HPDSD_CHROM_NOISE_LEVEL";
        public static readonly string HPDSD_FOCUS_LEVEL        = "HPDSD_FOCUS_LEVEL";
        public static readonly string HPDSD_LC_ENHANCE_LEVEL   = "HPDSD_LC_ENHANCE_LEVEL";
        public static readonly string HPDSD_SPATIAL_ARTIFACTS_LVL = "HPDSD_SPATIAL_ARTIFACTS_LVL";
        public static readonly string HPDSD_STROBE_LIGHTING_RATIO = "HPDSD_STROBE_LIGHTING_RATIO";
        public static readonly string HPDSD_FLASH_OUT_OF_RANGE = "HPDSD_FLASH_OUT_OF_RANGE";
        public static readonly string HPDSD_REDEYE_REMOVAL_LEVEL = "HPDSD_REDEYE_REMOVAL_LEVEL";
        public static readonly string HPDSD_PAN_EVENT          = "HPDSD_PAN_EVENT";
        public static readonly string HPDSD_PAN_ORIENTATION    = "HPDSD_PAN_ORIENTATION";
        public static readonly string HPDSD_PAN_SEQUENCE       = "HPDSD_PAN_SEQUENCE";
        public static readonly string HPDSD_PAN_OVERLAP        = "HPDSD_PAN_OVERLAP";
        /// <summary>
        /// Labels for exposure program values. The field names from MANUAL to LANDSCAPE_MODE match
        /// ExposureProg members, so an enum value's ToString() gives the matching field name.
        /// </summary>
        public static readonly string NOT_DEFINED               = "NOT_DEFINED";
        public static readonly string MANUAL                    = "MANUAL";
        public static readonly string NORMAL_PROGRAM            = "NORMAL_PROGRAM";
        public static readonly string APERTURE_PRIORITY         = "APERTURE_PRIORITY";
        public static readonly string SHUTTER_PRIORITY          = "SHUTTER_PRIORITY";
        public static readonly string CREATIVE_PROGRAM          = "CREATIVE_PROGRAM";
        public static readonly string ACTION_PROGRAM            = "ACTION_PROGRAM";
        public static readonly string PORTRAIT_MODE             = "PORTRAIT_MODE";
        public static readonly string LANDSCAPE_MODE            = "LANDSCAPE_MODE";
        /// <summary>
        /// OTHER_RESERVED has no counterpart in ExposureProg, which stops at LANDSCAPE_MODE = 8.
        /// </summary>
        public static readonly string OTHER_RESERVED            = "OTHER_RESERVED";
        /// <summary>
        /// Metering mode labels. UNKNOWN through PARTIAL match MeteringMod members by name.
        /// </summary>
        public static readonly string UNKNOWN                       = "UNKNOWN";
        public static readonly string AVERAGE                       = "AVERAGE";
        public static readonly string CENTER_WEIGHTED_AVERAGE       = "CENTER_WEIGHTED_AVERAGE";
        public static readonly string SPOT                          = "SPOT";
        public static readonly string MULTISPOT                     = "MULTISPOT";
        public static readonly string PATTERN                       = "PATTERN";
        public static readonly string PARTIAL                   = "PARTIAL";
        /// <summary>
        /// RESERVED and OTHER have no MeteringMod member.
        /// </summary>
        public static readonly string RESERVED                  = "RESERVED";
        public static readonly string OTHER                     = "OTHER";
        /// <summary>
        /// These two match WhiteBal members by name.
        /// </summary>
        public static readonly string AUTO_WHITE_BALANCE        = "AUTO_WHITE_BALANCE";
        public static readonly string MANUAL_WHITE_BALANCE      = "MANUAL_WHITE_BALANCE";
        /// <summary>
        /// NORMAL, LOW and HIGH serve both Contrast and Saturation, and NORMAL, SOFT and HARD serve
        /// Sharpness, because those enums reuse the same member names.
        /// </summary>
        public static readonly string NORMAL                    = "NORMAL";
        public static readonly string LOW                       = "LOW";
        public static readonly string HIGH                      = "HIGH";
        public static readonly string SOFT                      = "SOFT";
        public static readonly string HARD                      = "HARD";
        /// <summary>
        /// Generic labels not tied to any enum in ExifEnums.
        /// </summary>
        public static readonly string NO                        = "NO";
        public static readonly string YES                       = "YES";
        public static readonly string OFF                       = "OFF";
        public static readonly string NOT_APPLIED               = "NOT_APPLIED";
        public static readonly string APPLIED               = "APPLIED";
        /// <summary>
        /// Labels for two EXIF version values.
        /// </summary>
        public static readonly string EXIF_2_1              = "EXIF_2_1";
        public static readonly string EXIF_2_2              = "EXIF_2_2";
        /// <summary>
        /// Flash labels. The field names from here to FLASH_AUTO_RED_EYE_LIGHT match the 22 Flash
        /// enum members one for one.
        /// </summary>
        public static readonly string FLASH_NOT_FIRED       = "FLASH_NOT_FIRED";
        public static readonly string FLASH_FIRED           = "FLASH_FIRED";
        public static readonly string STROBE_NO_LIGHT       = "STROBE_NO_LIGHT";
        public static readonly string STROBE_LIGHT          = "STROBE_LIGHT";
        public static readonly string FLASH_COMP            = "FLASH_COMP";
        public static readonly string FLASH_COMP_NO_LIGHT   = "FLASH_COMP_NO_LIGHT";
        public static readonly string FLASH_COMP_LIGHT      = "FLASH_COMP_LIGHT";
        public static readonly string NO_FLASH_COMP         = "NO_FLASH_COMP";
        public static readonly string NO_FLASH_AUTO         = "NO_FLASH_AUTO";
        public static readonly string FLASH_AUTO            = "FLASH_AUTO";
        public static readonly string FLASH_AUTO_NO_LIGHT   = "FLASH_AUTO_NO_LIGHT";
        public static readonly string FLASH_AUTO_LIGHT      = "FLASH_AUTO_LIGHT";
        public static readonly string NO_FLASH              = "NO_FLASH";
        public static readonly string FLASH_RED_EYE         = "FLASH_RED_EYE";
        public static readonly string FLASH_RED_EYE_NO_LIGHT    = "FLASH_RED_EYE_NO_LIGHT";
        public static readonly string FLASH_RED_EYE_LIGHT   = "FLAASH_RED_EYE_LIGHT";
        public static readonly string FLASH_COMP_RED_EYE    = "FLASH_COMP_RED_EYE";
        public static readonly string FLASH_COMP_RED_EYE_NO_LIGHT   = "FLASH_COMP_RED_EYE_NO_LIGHT";
        public static readonly string FLASH_COMP_RED_EYE_LIGHT  = "FLASH_COMP_RED_EYE_LIGHT";
        public static readonly string FLASH_AUTO_RED_EYE    = "FLASH_AUTO_RED_EYE";
        public static readonly string FLASH_AUTO_RED_EYE_NO_LIGHT   = "FLASH_AUTO_RED_EYE_NO_LIGHT";
        public static readonly string FLASH_AUTO_RED_EYE_LIGHT  = "FLASH_AUTO_RED_EYE_LIGHT";
        /// <summary>
        /// RED_EYE has no Flash enum member of that name.
        /// </summary>
        public static readonly string RED_EYE               = "RED_EYE";
        #endregion

        public Resources()
        {
            // GetType() rather than typeof(Resources) means a subclass in another assembly looks
            // for the resources in its own assembly. Nothing is loaded here, so a missing resource
            // set only shows up at the first lookup, as MissingManifestResourceException.
            _stringsResourceManager = new ResourceManager("MetadataManager.SharedStrings", GetType().Assembly);
        }

        /// <summary>
        /// Each Resources instance has its own manager, and the same one is returned on every call.
        /// </summary>
        public ResourceManager StringResourceManager
        {
            get { return _stringsResourceManager; }
        }


    }
}
