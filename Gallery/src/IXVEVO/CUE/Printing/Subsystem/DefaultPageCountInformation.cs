/*
 * Page-count source that reports no count: the count always reads as PAGE_COUNT_UNKNOWN and
 * display is off.
 */
namespace IXVEVO.CUE.Printing.Subsystem
{
	public class DefaultPageCountInformation : PageCountInformation
	{
		public DefaultPageCountInformation(string printerName, string cueContextID) : base(printerName, cueContextID)
		{
		}

		public override int CurrentPageCount
		{
			get { return PAGE_COUNT_UNKNOWN; }
			// Assignments are dropped, so CurrentPageCountChanged is never raised by this setter.
			set {}
		}

		public override bool DisplayPageCount
		{
			get { return false; }
		}

		public override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
		}
	}
}
