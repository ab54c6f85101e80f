/*
 * Undefined is set to -1 so that Completed gets 0. The real states then run 0 to 6, and
 * HighestIndex is 7, one past the last.
 */
namespace Interop.DeviceIOImp
{
	public enum ObmeLia_JobStateEnum
	{
		ObmeLia_JobStateUndefined = -1,
		ObmeLia_JobStateCompleted,
		ObmeLia_JobStatePseudo,
		ObmeLia_JobStateDelayed,
		ObmeLia_JobStateBlocked,
		ObmeLia_JobStateSuspended,
		ObmeLia_JobStateRunning,
		ObmeLia_JobStateCanceled,
		ObmeLia_JobStateHighestIndex
	}
}
