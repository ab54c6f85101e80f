/*
 * Each member's int value is the Windows code page number itself; for example, CP_LATIN1 is 1252.
 */
namespace Interop.DeviceIOImp
{
	public enum ObmeLia_CodePageEnum
	{
		CP_THAI = 874,
		CP_JAPAN = 932,
		CP_CHINA = 936,
		CP_KOREAN = 949,
		CP_TAIWAN = 950,
		CP_ISO10646 = 1200,
		CP_EUROPEAN = 1250,
		CP_CYRILLIC = 1251,
		CP_LATIN1 = 1252,
		CP_GREEK = 1253,
		CP_TURKISH = 1254,
		CP_HEBREW = 1255,
		CP_ARABIC = 1256,
		CP_BALTIC = 1257
	}
}
