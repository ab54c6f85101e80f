/*
 * Values mix hex and decimal and are not sequential, so they must be matched exactly, never by
 * position.
 */
namespace Interop.DeviceIOImp
{
	public enum ObmeLia_FWCharSetIDEnum
	{
		FWCS_ECMA94 = 14,
		FWCS_LATIN2 = 0x4e,
		FWCS_LATIN5 = 0xae,
		FWCS_KATAKANA = 0x10b,
		FWCS_ROMAN8 = 0x115,
		FWCS_CYRILLIC = 0x14e,
		FWCS_GREEK = 0x18e,
		FWCS_UNICODE = 590,
		FWCS_UTF8 = 0xfde8
	}
}
