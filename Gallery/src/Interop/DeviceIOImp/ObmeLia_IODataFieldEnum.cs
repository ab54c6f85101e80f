/*
 * Zero marks the unset field, the real fields run 1 to 4, and HighestIndex, at 5, lies one past
 * them.
 */
namespace Interop.DeviceIOImp
{
	public enum ObmeLia_IODataFieldEnum
	{
		ObmeLia_IODataFieldIndefined,
		ObmeLia_IODataFieldSDName,
		ObmeLia_IODataFieldSDData,
		ObmeLia_IODataFieldJFCSID,
		ObmeLia_IODataFieldSTDesc,
		ObmeLia_IODataFieldHighestIndex
	}
}
