/*
 * Device states take implicit values 0 to 7 in declaration order, so
 * ObmeLia_DeviceStateHighestIndex, at 8, equals the count of states before it.
 */
namespace Interop.DeviceIOImp
{
	public enum ObmeLia_DeviceStateEnum
	{
		ObmeLia_DeviceStateUndefined,
		ObmeLia_DeviceStateStartUp,
		ObmeLia_DeviceStateConnecting,
		ObmeLia_DeviceStateActive,
		ObmeLia_DeviceStateInactive,
		ObmeLia_DeviceStateOnlinePolling,
		ObmeLia_DeviceStateOfflinePolling,
		ObmeLia_DeviceStateShutdown,
		ObmeLia_DeviceStateHighestIndex
	}
}
