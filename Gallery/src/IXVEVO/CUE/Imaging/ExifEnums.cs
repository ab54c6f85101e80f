/*
 * Declares the small integer codes for EXIF fields: exposure program, metering mode, flash state,
 * contrast, saturation, sharpness, white balance and tag data format, plus three APP2 tag kinds.
 * Each enum is a plain int-backed value set with no behavior, so any int can be cast to one of
 * these types, including values it does not name.
 */
namespace IXVEVO.CUE.Imaging
{
	public enum ExposureProg
	{
		UNKNOWN=0,
		MANUAL=1,
		NORMAL_PROGRAM=2,
		APERTURE_PRIORITY=3,
		SHUTTER_PRIORITY=4,
		CREATIVE_PROGRAM=5,
		ACTION_PROGRAM=6,
		PORTRAIT_MODE=7,
		LANDSCAPE_MODE=8
	}
	public enum MeteringMod
	{
		UNKNOWN=0,
		AVERAGE=1,
		CENTER_WEIGHTED_AVERAGE=2,
		SPOT=3,
		MULTISPOT=4,
		PATTERN=5,
		PARTIAL=6
	}

	public enum Flash
	{
		FLASH_NOT_FIRED=0,
		FLASH_FIRED=1,
		STROBE_NO_LIGHT=5,
		STROBE_LIGHT=7,
		FLASH_COMP=0x9,
		FLASH_COMP_NO_LIGHT=0xd,
		FLASH_COMP_LIGHT=0xf,
		NO_FLASH_COMP=0x10,
		NO_FLASH_AUTO=0x18,
		FLASH_AUTO=0x19,
		FLASH_AUTO_NO_LIGHT=0x1d,
		FLASH_AUTO_LIGHT=0x1f,
		NO_FLASH=0x20,
		FLASH_RED_EYE=0x41,
		FLASH_RED_EYE_NO_LIGHT=0x45,
		FLASH_RED_EYE_LIGHT=0x47,
		FLASH_COMP_RED_EYE=0x49,
		FLASH_COMP_RED_EYE_NO_LIGHT=0x4d,
		FLASH_COMP_RED_EYE_LIGHT=0x4f,
		FLASH_AUTO_RED_EYE=0x59,
		FLASH_AUTO_RED_EYE_NO_LIGHT=0x5d,
		FLASH_AUTO_RED_EYE_LIGHT=0x5f
	}
	public enum Contrast
	{
		NORMAL=0,
		LOW=1,
		HIGH=2
	}
	public enum Saturation
	{
		NORMAL=0,
		LOW=1,
		HIGH=2
	}
	public enum Sharpness
	{
		NORMAL=0,
		SOFT=1,
		HARD=2
	}
	public enum DataFormat
	{
		/// <summary>
		/// The members after UBYTE have no explicit values and count up from 1, so ASCII is 2,
		/// URATIONAL is 5 and DOUBLE is 12.
		/// </summary>
		UBYTE=1,
		ASCII,
		USHORT,
		ULONG,
		URATIONAL,
		SBYTE,
		UNDEFINED,
		SSHORT,
		SLONG, 
		SRATIONAL, 
		FLOAT,
		DOUBLE,
	}
	public enum WhiteBal
	{
		AUTO_WHITE_BALANCE=0,
		MANUAL_WHITE_BALANCE=1
	}

	public enum APP2Tag
	{
		CONTENTS_LIST=1,
		STREAM_DATA,
		FLASHPIX_RESERVED
	}

}
