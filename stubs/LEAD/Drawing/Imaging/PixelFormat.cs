// Stand-in for the LEAD imaging toolkit's pixel formats (LEAD.Drawing.Imaging.PixelFormat).
// Bits 8-15 of each value hold the bits per pixel; the numbers the program's own LTPixelFormat
// lists are kept.
namespace LEAD.Drawing.Imaging
{
	public enum PixelFormat
	{
		Undefined = 0x400000,
		DontCare = 0x400000,
		Format1bppIndexed = 0x30101,
		Format4bppIndexed = 0x30404,
		Format8bppIndexed = 0x30808,
		GrayScale = 0x100816,
		Format16bppGrayScale = 0x10100A,
		Format24bppRgb = 0x2180C,
		Format24bppBgr = 0x2180D,
		Format32bppArgb = 0x26200E,
		Format32bppAbgr = 0x262012,
		Format32bppPArgb = 0xE2013,
		Format48bppRgb = 0x10300F,
		Format48bppBgr = 0x103014,
		Format64bppArgb = 0x344010,
		Format64bppAbgr = 0x344015
	}
}
