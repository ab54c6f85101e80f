/*
 * Channel numbers run from 0 to 18, and the notation switches to hex at 0x10, which is 16, while
 * the values stay consecutive.
 */
namespace Interop.DeviceIOImp
{
	public enum ObmeLia_IOChannelEnum
	{
		/// <summary>
		/// Undefined sits at -1 because 0 is a real channel, ObmeLia_IOChannelCommand.
		/// </summary>
		ObmeLia_IOChannelUndefined = -1,
		ObmeLia_IOChannelCommand = 0,
		ObmeLia_IOChannelPML = 1,
		ObmeLia_IOChannelPrinter = 2,
		ObmeLia_IOChannelReserved1 = 3,
		ObmeLia_IOChannelScanner = 4,
		ObmeLia_IOChannelMIOCommand = 5,
		ObmeLia_IOChannelEcho = 6,
		ObmeLia_IOChannelFaxSend = 7,
		ObmeLia_IOChannelFaxReceive = 8,
		ObmeLia_IOChannelDiagnostic = 9,
		ObmeLia_IOChannelReserved2 = 10,
		ObmeLia_IOChannelImageDownload = 11,
		ObmeLia_IOChannelHDSUpload = 12,
		ObmeLia_IOChannelHDSDownload = 13,
		ObmeLia_IOChannelCfgUpload = 14,
		ObmeLia_IOChannelCfgDownload = 15,
		ObmeLia_IOChannelPCLColorCopy = 0x10,
		ObmeLia_IOChannelCardAccess = 0x11,
		ObmeLia_IOChannelDCSave = 0x12,
		/// <summary>
		/// 0x13, which is 19, is one past ObmeLia_IOChannelDCSave at 0x12, so it serves as a count
		/// or exclusive upper bound.
		/// </summary>
		ObmeLia_IOChannelHighestIndex = 0x13
	}
}
