namespace IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces
{
	/// <summary>
	/// Defines an interface to help with maintaining the order of task launches in the print environment
	/// </summary>
	public interface IPrioritySortable
	{
		/// <summary>
		/// A higher value for the Priority indicates the task is preferred when launching a new task in the Print environment.
		/// </summary>
		int Priority
		{
			// Higher values are launched first, for example a task of priority 5 is chosen before
			// one of priority 2.
			get;
		}
	}
}
