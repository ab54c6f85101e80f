/*
 * Page-count source that asks for the count to be shown, keeping the base class's stored count and
 * change event as they are.
 */
using System.Runtime.InteropServices;
using IXVEVO.CUE.Utilities;

namespace IXVEVO.CUE.Printing.Subsystem
{
	[ClassInterface(ClassInterfaceType.None), ComVisible(false)]
	public class KleoPageCountInformation : PageCountInformation
	{
		public KleoPageCountInformation(string printerName, string cueContextID) : base(printerName, cueContextID)
		{
		}

		public override bool DisplayPageCount
		{
			get { return true; }
		}

		public override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
		}
	}
}
