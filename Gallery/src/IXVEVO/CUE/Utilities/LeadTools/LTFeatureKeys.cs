/*
 * Holds six static readonly key strings, one per feature group named by each field. The private
 * constructor keeps the class from being instantiated.
 */
namespace IXVEVO.CUE.Utilities.LeadTools
{
    public sealed class LTFeatureKeys
    {
        private LTFeatureKeys()
        {
        }

        public static readonly string Document = "<LEADTOOLS_DOCUMENT_KEY>";
        public static readonly string GifLZW = "<LEADTOOLS_GIFLZW_KEY>";
        public static readonly string TifLZW = "<LEADTOOLS_TIFLZW_KEY>";
        public static readonly string FpxExtensions = "<LEADTOOLS_FPX_KEY>";
        public static readonly string Medical = "<LEADTOOLS_MEDICAL_KEY>";
        public static readonly string Pdf = "<LEADTOOLS_PDF_KEY>";
    }
}
