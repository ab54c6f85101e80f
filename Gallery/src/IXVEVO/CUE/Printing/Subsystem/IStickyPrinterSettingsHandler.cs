namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// The printer settings handler of a program hosting a print app (e.g. a program showing the
	/// modal print dialog). It goes with the app's sticky printer settings file, the file the
	/// printer settings last used with the app are kept in, to PrinterSettingsBaseControl's
	/// SetStickySettings. The gallery passes none (null) for its own print apps.
	/// </summary>
	public interface IStickyPrinterSettingsHandler
	{
	}
}
