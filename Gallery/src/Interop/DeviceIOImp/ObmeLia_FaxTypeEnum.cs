/*
 * Values are implicit, 0 to 5 in order, so inserting or reordering members changes them.
 */
namespace Interop.DeviceIOImp
{
	public enum ObmeLia_FaxTypeEnum
	{
		ObmeLia_FaxTypeMonitorDial,
		ObmeLia_FaxTypeSend,
		ObmeLia_FaxTypeReceive,
		ObmeLia_FaxTypePollSend,
		ObmeLia_FaxTypePollReceive,
		ObmeLia_FaxTypeReceiveOrPollTransmit
	}
}
