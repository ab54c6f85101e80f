// Stand-in for the vendor printer driver's ticket-conversion interface ("ConvertTicket"): asks the
// spooler whether a printer's driver converts print tickets itself. No printer on this machine has
// that driver, so every printer answers no.
using System;

namespace IXVEVO.CUE.Utilities.InteropServices.CUE
{
	public sealed class ConvertTicket
	{
		private ConvertTicket()
		{
		}

		public static bool IsConvertTicketPrinter(string printerName)
		{
			return false;
		}
	}
}
