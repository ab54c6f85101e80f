/*
 * Values are 0, 1 and 2 in order, and 0 is Undefined, so the default value means undefined.
 */
namespace Interop.DeviceIOImp
{
	public enum ObmeLia_IOChannelTypeEnum
	{
		ObmeLia_IOChannelTypeUndefined,
		ObmeLia_IOChannelTypeStream,
		ObmeLia_IOChannelTypePacket
	}
}
