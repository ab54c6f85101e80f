namespace IXVEVO.CUE.Printing.Subsystem.Dialogs
{
	/// <summary>
	/// What the print dialog is shown for: to print, or to preview.
	/// </summary>
	public enum PrintDialogType
	{
		Print,
		Preview
	}
}
