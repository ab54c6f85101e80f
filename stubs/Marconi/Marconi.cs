// Stand-in for the vendor printer driver's extension interface ("Marconi"): the driver-private
// settings (media types, page mode, automatic duplex, mirrored printing) read and written through a
// printer's DEVMODE. No printer on this machine has that driver, so every printer answers that it
// is not such a printer, and the settings calls fail as they do for any other printer.
// It names the print subsystem's MediaTypeCollection and Win32GDI's page-mode enum, so it is
// compiled into the program, not into Stubs.dll.
using System;

using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Utilities.InteropServices.Win32;

namespace IXVEVO.CUE.Utilities.InteropServices.CUE
{
	public sealed class Marconi
	{
		private Marconi()
		{
		}

		/// <summary>
		/// Whether the printer's driver has the extension interface: no printer here has it.
		/// </summary>
		public static bool IsMarconiPrinter(string printerName, IntPtr pDevMode)
		{
			return false;
		}

		public static MediaTypeCollection GetMediaTypes(string printerName, IntPtr pDevMode)
		{
			throw NotSupported(printerName);
		}

		public static Win32GDI.HPDJ_PDMVALUE_PAGEMODE GetPageMode(string printerName, IntPtr pDevMode)
		{
			throw NotSupported(printerName);
		}

		public static void SetPageMode(string printerName, IntPtr pDevMode, Win32GDI.HPDJ_PDMVALUE_PAGEMODE pageMode)
		{
			throw NotSupported(printerName);
		}

		public static bool GetAutoDuplexSetting(string printerName, IntPtr pDevMode)
		{
			throw NotSupported(printerName);
		}

		public static void SetAutoDuplexSetting(string printerName, IntPtr pDevMode, bool autoDuplex)
		{
			throw NotSupported(printerName);
		}

		public static bool GetMirroredPrinting(string printerName, IntPtr pDevMode)
		{
			throw NotSupported(printerName);
		}

		public static void SetMirroredPrinting(string printerName, IntPtr pDevMode, bool mirrored)
		{
			throw NotSupported(printerName);
		}

		private static Exception NotSupported(string printerName)
		{
			return new NotSupportedException("The driver of printer '" + printerName + "' has no extension interface.");
		}
	}
}
