/*
 * Implicit values start at 0 with ObmeLia_IOAccessMethodUndefined, so a zeroed field reads as
 * undefined.
 */
namespace Interop.DeviceIOImp
{
	public enum ObmeLia_IOAccessMethodEnum
	{
		ObmeLia_IOAccessMethodUndefined,
		ObmeLia_IOAccessMethodDefault,
		ObmeLia_IOAccessMethodChannelOpen,
		ObmeLia_IOAccessMethodPMLState,
		ObmeLia_IOAccessMethodPMLSemaphore
	}
}
