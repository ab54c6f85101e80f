namespace IXVEVO.CUE.Imaging
{
    /// <summary>
    /// Contains pixel formats supported by LTMetadataManager, which
    /// are used by LTMetadataManager.Save() to indicate to the image
    /// what format the pixel data should be saved in.
    /// 
    /// They are the same numbers that have the corresponding
    /// names in the LeadTools RasterPixelFormat enumeration. 
    /// 
    /// Note: If you make any changes in this class, you will likely
    /// have to make identical changes in LTMetadataManager.cs .
    /// </summary>
    public sealed class LTPixelFormat
    {
        /// <summary>
        /// Private constructor so the class is used only through its static members.
        /// </summary>
        private LTPixelFormat()
        { 
        }

        /// <summary>
        /// Copy the existing pixel format.
        /// </summary>
        public static int Undefined = 0x400000;

        /// <summary>
        /// Keep the pixel format
        /// </summary>
        public const int DontCare = 0x400000;

        /// <summary>
        /// 1 bit per pixel, indexed using a palette
        /// </summary>
        public const int Format1bppIndexed = 0x30101;

        /// <summary>
        /// 2 bits per pixel, indexed using a palette
        /// </summary>
        public const int Format2bppIndexed = 0x30202;

        /// <summary>
        /// 3 bits per pixel, indexed using a palette
        /// </summary>
        public const int Format3bppIndexed = 0x30303;

        /// <summary>
        /// 4 bits per pixel, indexed using a palette
        /// </summary>
        public const int Format4bppIndexed = 0x30404;

        /// <summary>
        /// 5 bits per pixel, indexed using a palette
        /// </summary>
        public const int Format5bppIndexed = 0x30505;

        /// <summary>
        /// 6 bits per pixel, indexed using a palette
        /// </summary>
        public const int Format6bppIndexed = 0x30606;

        /// <summary>
        /// 7 bits per pixel, indexed using a palette
        /// </summary>
        public const int Format7bppIndexed = 0x30707;

        /// <summary>
        /// 8 bits per pixel, indexed using a palette
        /// </summary>
        public const int Format8bppIndexed = 0x30808;

        /// <summary>
        /// 12 bits gray scale
        /// </summary>
        public const int Format12bppGrayScale = 0x100C09;

        /// <summary>
        /// 16 bits gray scale
        /// </summary>
        public const int Format16bppGrayScale = 0x10100A;

        /// <summary>
        /// 16 bits, 5 bits for each color and 1 bit for alpha
        /// </summary>
        public const int Format16bppArgb1555 = 0x6100B;

        /// <summary>
        /// 24 bits, r8 bits, g8 bits and b8 bits, in same order.
        /// </summary>
        public const int Format24bppRgb = 0x2180C;

        /// <summary>
        /// 24 bits (blue in the low bit), g8 bits and r8 bits, in same order.
        /// </summary>
        public const int Format24BppBgr = 0x2180D;

        /// <summary>
        /// 32 bits (blue in the low bit), b8 bits, g8 bits, r8 bits and a8 bits, in same order.
        /// </summary>
        public const int Format32bppArgb = 0x26200E;

        /// <summary>
        /// 48 bits, r16 bits, g16 bits and b16 bits, in same order.
        /// </summary>
        public const int Format48bppRgb = 0x10300F;

        /// <summary>
        /// 64 bits, r16 bits, g16 bits, b16 bits and a16 bits, in same order.
        /// </summary>
        public const int Format64bppArgb = 0x344010;

    } // LTPixelFormat
} // IXVEVO.CUE.Imaging
