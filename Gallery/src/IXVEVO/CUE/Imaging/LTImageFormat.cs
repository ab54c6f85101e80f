namespace IXVEVO.CUE.Imaging
{
	/// <summary>
    /// Summary description for LTImageFormat.
    /// </summary>
	public sealed class LTImageFormat
	{
		#region Constructors

		/// <summary>
		/// Not constructable
		/// </summary>
		private LTImageFormat()
		{
		}

		#endregion
        /// <summary>
        /// Image format that is used by IXVEVO for Don't Care. Not a LEAD file format.
        /// </summary>
        public static readonly int DontCare = -1;

        /// <summary>
        /// Image format that is used to show that no image is supplied (no file type specifed).
        /// Not a LEAD file format.
        /// </summary>
        public static readonly int None = 0;
      
        /// <summary>
        /// A sequence of one or more still image frames with no index. 
        /// Meant for archiving a sequence of frames that are not related other than time.
        /// 
        /// LEADTOOLS implements only the Microsoft AVI 1.0/AVI 2.0 file format.
        /// 
        /// LEADTOOLS recommends moving up to the newer OpenDML file format, AVI2.You can create 
        /// AVI 2 files using opcode CREATE_AVI_EX1 along with the LTAviOptionFlags.Avi2 
        /// flag set in the LADFAAvieSetup member of the LADFAAvi structure. 
        /// For more information, refer to the C API Programmer’s Guide.
        /// </summary>
        public static readonly int Avi = 0x3b;

        /// <summary>
        /// A file format for showing device-independent raster images (bitmaps). BMP doesn't support CMYK.  
        /// 
        /// LEADTOOLS can load all BMP file formats except JPEG and PNG compressed BMPs. 
	    ///	LEADTOOLS can save the following BMP proprietary file formats: 
	    ///		1, 4, 8, 16, 24 and 32 bits-per-pixel 
	    ///		16-bit data types sampled at 15 bits-per-pixel and 16 bits-per-pixel 
	    ///	LEADTOOLS can save only uncompressed data. 
	    ///
	    /// See also the BmpRle.
        /// </summary>
        public static readonly int Bmp = 0x06;

        /// <summary>
        /// A file format for showing device-independent raster images (bitmaps). BMP doesn't support CMYK.  
        /// 
        /// LEADTOOLS can load all BMP file formats except JPEG and PNG compressed BMPs. 
        ///	LEADTOOLS can save the following BMP proprietary file formats: 
        ///		1, 4, 8, 16, 24 and 32 bits-per-pixel 
        ///		16-bit data types sampled at 15 bits-per-pixel and 16 bits-per-pixel 
        ///	LEADTOOLS can save only uncompressed data.	
        ///	
        /// See also the Bmp.
        /// </summary>
        public static readonly int BmpRle = 0x54;

        /// <summary>
        /// A file format for storing images from digital cameras, PC scanners, and other input 
        /// devices. Supports JPEG compression. 
        /// </summary>
        public static readonly int Exif = 0x60;

        /// <summary>
        /// A file format for storing images from digital cameras, PC scanners, and other input 
        /// devices. Supports JPEG compression. 
        /// </summary>
        public static readonly int ExifJpeg = 0x62;

        /// <summary>
        /// A file format for storing images from digital cameras, PC scanners, and other input 
        /// devices. Supports JPEG compression. 
        /// </summary>
        public static readonly int ExifJpeg411 = 0x65;

        /// <summary>
        /// A file format for storing images from digital cameras, PC scanners, and other input 
        /// devices. Supports JPEG compression. 
        /// </summary>
        public static readonly int ExifYcc = 0x61;

        /// <summary>
        /// A file format for high resolution that can be used for professional photography, 
        /// animation and graphic design purposes.
        /// </summary>
        public static readonly int Fpx = 0x50;

        /// <summary>
        /// A file format for high resolution that can be used for professional photography, 
        /// animation and graphic design purposes.
        /// </summary>
        public static readonly int FpxJpeg = 0x52;

        /// <summary>
        /// A file format for high resolution that can be used for professional photography, 
        /// animation and graphic design purposes.
        /// </summary>
        public static readonly int FpxJpegQFactor = 0x53;

        /// <summary>
        /// A file format for high resolution that can be used for professional photography, 
        /// animation and graphic design purposes.
        /// </summary>
        public static readonly int FpxSingleColor = 0x51;

        /// <summary>
        /// Every format code is static readonly and not const. Other assemblies therefore read the
        /// value when they run and do not copy it in when they are built, so changing a code here
        /// takes effect without rebuilding those callers.
        /// </summary>
        public static readonly int Gif = 0x02;

        /// <summary>
        /// The codes are plain ints, not an enum, so any int can be passed where a format is
        /// expected. Callers have to compare against these fields and must not assume a value is
        /// valid. DontCare (-1) and None (0) are the only values this component defines for itself;
        /// they are not codec formats.
        /// </summary>
        public static readonly int Jfif = 0x0a;

        /// <summary>
        /// Each value must stay equal to the codec's own file format number, because the code is
        /// handed straight to the toolkit. Renaming a field is harmless, but changing its number
        /// changes which format the toolkit reads or writes.
        /// </summary>
        public static readonly int JTif = 0x0b;

        /// <summary>
        /// A compact file format that supports wavelet compression. 
        /// The JPEG-2000 compressed bitstream may be embedded in a TIFF or JPEG-2000 file format wrapper. 
        /// Generally, it should only be used with such a wrapper.
        /// </summary>
        public static readonly int J2k = 0xa4;

        /// <summary>
        /// The fields are not kept in numeric order. Check for clashes across the whole class
        /// before adding a code, because two names sharing one number could not be told apart.
        /// </summary>
        public static readonly int Png = 0x4b;

        /// <summary>
        /// Pcx uses 1, the lowest positive code here. Zero is already taken by None, so no codec
        /// format may use 0.
        /// </summary>
        public static readonly int Pcx = 0x01;

        /// <summary>
        /// A format for Postscript printing. Similar to Tif.
        /// </summary>
        public static readonly int RasPdf = 0x92;

        /// <summary>
        /// A format for Postscript printing. Similar to Tif.
        /// </summary>
        public static readonly int RasPdfG31D = 0x93;

        /// <summary>
        /// A format for Postscript printing. Similar to Tif.
        /// </summary>
        public static readonly int RasPdfG32D = 0x94;

        /// <summary>
        /// A format for Postscript printing. Similar to Tif.
        /// </summary>
        public static readonly int RasPdfG4 = 0x95;

        /// <summary>
        /// A format for Postscript printing. Similar to Tif.
        /// </summary>
        public static readonly int RasPdfJpeg = 0x96;

        /// <summary>
        /// A format for Postscript printing. Similar to Tif.
        /// </summary>
        public static readonly int RasPdfJpeg411 = 0x98;

        /// <summary>
        /// A format for Postscript printing. Similar to Tif.
        /// </summary>
        public static readonly int RasPdfJpeg422 = 0x97;

        /// <summary>
        /// A file format for storing images from digital cameras, PC scanners, and other input devices. Supports JPEG compression.  
        /// WARNING: (1) This has no Baseline TIFF support, and (2) it also has the ability to compress a C-YCC image to JPEG 
        /// within a TIFF file format.
        /// </summary>
        public static readonly int TifYcc = 0x5d;

        /// <summary>
        /// A proprietary version of TIFF. The usage of this format has been eliminated.
        /// </summary>
        public static readonly int TifCmp = 0x8a;

        /// <summary>
        /// A file format for data that is CMYK encoded.
        /// </summary>
        public static readonly int TifCmyk = 0x55;

        /// <summary>
        /// A file format for storing images from J2K files. Supports JPEG compression.  
        /// </summary>
        public static readonly int TifJ2k = 0xa6;

        /// <summary>
        /// A proprietary version of TIFF. The usage of this format has been eliminated.
        /// </summary>
        public static readonly int TifJbig = 0x8b;

        /// <summary>
        /// A versatile file format that allows data storage in a variety of forms and permits easy uncompressed/compressed image 
        /// interchange between different platforms and applications. TIFF is composed of a header, a directory of one or more 
        /// data blocks that describe the file contents (an Image File Directory, or IFD), and the raster data.
        /// 
        /// NOTE: This file format was referred to as TIFF V6 in the legacy LEADTOOLS help files. 
        /// </summary>
        public static readonly int Tif = 0x03;

        /// <summary>
        /// A versatile image file format that allows data storage in a variety of forms and offers uncompressed and compressed image interchange 
        /// between different applications and platforms. Composed of a file header (optionally compressed with LZW), with a directory of one or 
        /// more data blocks describing the file contents (the Image File Directory, or IFD). 
        /// </summary>
        public static readonly int TifLzw = 0x11;

        /// <summary>
        /// A proprietary version of TIFF. The usage of this format has been eliminated.
        /// </summary>
        public static readonly int TifDxf = 0x8c;

        /// <summary>
        /// A file format for data that is CMYK encoded.
        /// </summary>
        public static readonly int TifLzwCmyk = 0x56;

        /// <summary>
        /// A file format for compression of CMYK images that are also YCC encoded. 
        /// </summary>
        public static readonly int TifLzwYcc = 0x5e;

        /// <summary>
        /// A file format for storing images from digital cameras, PC scanners, and other input devices. Supports JPEG compression.  
        /// WARNING: (1) This has no Baseline TIFF support, and (2) it also has the ability to compress a CMYK TIFF 
        /// (thus the name PackBitsCMYK JPEG).
        /// </summary>
        public static readonly int TifPackBits = 0x57;

        /// <summary>
        /// A file format for storing images from digital cameras, PC scanners, and other input devices. Supports JPEG compression.  
        /// WARNING: (1) This has no Baseline TIFF support, and (2) it also has the ability to compress a CMYK TIFF 
        /// (thus the name PackBitsCMYK JPEG).
        /// </summary>
        public static readonly int TifPackBitsCmyk = 0x58;

        /// <summary>
        /// A file format for storing images from digital cameras, PC scanners, and other input devices. Supports JPEG compression.  
        /// WARNING: (1) This has no Baseline TIFF support, and (2) it also has the ability to compress a C-YCC image to JPEG 
        /// within a TIFF file format.
        /// </summary>
        public static readonly int TifPackBitsYcc = 0x5f;

        /// <summary>
        /// This code is kept as its own distinct number so that a TIFF file the codec cannot
        /// classify is still told apart from None and DontCare.
        /// </summary>
        public static readonly int TifUnknown = 0x8d;
	}
}
