namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// How the printer settings form was closed.
	/// </summary>
	public enum DialogReturnVal
	{
		OK,
		Cancel
	}
}
