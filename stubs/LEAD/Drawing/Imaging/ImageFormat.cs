// Stand-in for the LEAD imaging toolkit's file formats (LEAD.Drawing.Imaging.ImageFormat).
// The numbers the program's own LTImageFormat lists are kept; each spelling the program uses is
// declared.
namespace LEAD.Drawing.Imaging
{
	public enum ImageFormat
	{
		Unknown = 0,
		UnknownImageFormat = 0,
		Pcx = 0x01,
		Gif = 0x02,
		Tif = 0x03,
		Tiff = 0x03,
		Bmp = 0x06,
		Jpeg = 0x0a,
		Jfif = 0x0a,
		JFIF = 0x0a,
		JTif = 0x0b,
		TifLzw = 0x11,
		Png = 0x4b,
		PNG = 0x4b,
		Flashpix = 0x50,
		FpxJpeg = 0x52,
		TifYcc = 0x5d,
		Exif = 0x60,
		ExifYcc = 0x61,
		ExifJpeg = 0x62,
		ExifJpeg422 = 0x62,
		ExifJpeg411 = 0x65,
		Pdf = 0x92,
		PDF = 0x92,
		PdfThumb = 0x201,
		PdfFileXchg = 0x202,
		PdfArchived = 0x203,
		PdfPDFA = 0x204,
		PdfThumbXchg = 0x205,
		PdfPDFAwText = 0x206,
		TextPDF = 0x207,
		TransTextPDF = 0x208,
		ICO = 0x209,
		CALS = 0x20a,
		FullPageScan = 0x20b,
		WMF = 0x20c,
		EMF = 0x20d,
		EMZ = 0x20e,
		WMZ = 0x20f
	}
}
