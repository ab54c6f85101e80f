/*
 * Undefined is -1, so the two real directions take 0 and 1 and HighestIndex is 2.
 */
namespace Interop.DeviceIOImp
{
	public enum ObmeLia_IODirectionEnum
	{
		ObmeLia_IODirectionUndefined = -1,
		ObmeLia_IODirectionHostToPeripheral,
		ObmeLia_IODirectionPeripheralToHost,
		ObmeLia_IODirectionHighestIndex
	}
}
