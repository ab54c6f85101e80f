using System;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using IXVEVO.CUE.Utilities.InteropServices.Win32;

namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// The DEVMODE of a printer's settings for a runtime whose PrinterSettings has none (Mono does
	/// not implement GetHdevmode and SetHdevmode): built from the settings as a global memory block,
	/// and applied back to them. The media type, which the settings do not hold, is kept with the
	/// settings it was set on.
	/// </summary>
	internal sealed class PrinterSettingsDevMode
	{
		private const short DMSPEC_VERSION = 0x0401;
		private const short DMCOLOR_MONOCHROME = 1;
		private const short DMCOLOR_COLOR = 2;
		// tenths of a millimetre in a hundredth of an inch
		private const double TENTH_MM_PER_HUNDREDTH_INCH = 2.54;

		private class MediaTypeSetting
		{
			public uint MediaType = (uint)Win32GDI.DMMEDIA.STANDARD;
		}

		private static ConditionalWeakTable<PrinterSettings, MediaTypeSetting> _MediaTypes = new ConditionalWeakTable<PrinterSettings, MediaTypeSetting>();

		private PrinterSettingsDevMode()
		{
		}

		/// <summary>
		/// A new DEVMODE block (GlobalAlloc) holding the printer, paper, orientation, copies,
		/// quality, color, duplex, collation and media type of the settings.
		/// </summary>
		public static IntPtr GetHdevmode(PrinterSettings settings, PageSettings pageSettings)
		{
			Win32GDI.DevModeStructure dm = new Win32GDI.DevModeStructure();
			string name = settings.PrinterName;
			dm.dmDeviceName = (name.Length > 31) ? name.Substring(0, 31) : name;
			dm.dmSpecVersion = (ushort)DMSPEC_VERSION;
			dm.dmSize = (ushort)Marshal.SizeOf(typeof(Win32GDI.DevModeStructure));
			dm.dmDriverExtra = 0;
			dm.dmFields = (uint)(Win32GDI.dmFields.Orientation | Win32GDI.dmFields.PaperSize | Win32GDI.dmFields.PaperLength |
				Win32GDI.dmFields.PaperWidth | Win32GDI.dmFields.Copies | Win32GDI.dmFields.PrintQuality | Win32GDI.dmFields.YResolution |
				Win32GDI.dmFields.Color | Win32GDI.dmFields.Duplex | Win32GDI.dmFields.Collate | Win32GDI.dmFields.MediaType);
			dm.dmOrientation = (short)(pageSettings.Landscape ? Win32GDI.dmOrient.Landscape : Win32GDI.dmOrient.Portrait);
			PaperSize paper = pageSettings.PaperSize;
			dm.dmPaperSize = (short)paper.RawKind;
			dm.dmPaperWidth = (short)Math.Round(paper.Width * TENTH_MM_PER_HUNDREDTH_INCH);
			dm.dmPaperLength = (short)Math.Round(paper.Height * TENTH_MM_PER_HUNDREDTH_INCH);
			dm.dmScale = 100;
			dm.dmCopies = settings.Copies;
			PrinterResolution resolution = pageSettings.PrinterResolution;
			// a named quality (High, Medium, Low, Draft) is its negative DMRES value, else dots per inch
			dm.dmPrintQuality = (short)((resolution.Kind == PrinterResolutionKind.Custom) ? resolution.X : (int)resolution.Kind);
			dm.dmYResolution = (short)resolution.Y;
			dm.dmColor = pageSettings.Color ? DMCOLOR_COLOR : DMCOLOR_MONOCHROME;
			dm.dmDuplex = (short)((settings.Duplex == Duplex.Default) ? Duplex.Simplex : settings.Duplex);
			dm.dmCollate = (short)(settings.Collate ? 1 : 0);
			dm.dmMediaType = _MediaTypes.GetOrCreateValue(settings).MediaType;

			IntPtr hDevMode = Win32GDI.GlobalAlloc((uint)Win32GDI.GMem.GHnd, dm.dmSize);
			if (hDevMode == IntPtr.Zero)
			{
				throw new OutOfMemoryException("Failed to GlobalAlloc a DEVMODE");
			}
			Marshal.StructureToPtr(dm, Win32GDI.GlobalLock(hDevMode), false);
			Win32GDI.GlobalUnlock(hDevMode);
			return hDevMode;
		}

		/// <summary>
		/// Applies the fields the DEVMODE block marks as set to the settings.
		/// </summary>
		public static void SetHdevmode(PrinterSettings settings, PageSettings pageSettings, IntPtr hDevMode)
		{
			IntPtr pDevMode = Win32GDI.GlobalLock(hDevMode);
			if (pDevMode == IntPtr.Zero)
			{
				throw new ArgumentException("Not a DEVMODE block", "hDevMode");
			}
			Win32GDI.DevModeStructure dm = (Win32GDI.DevModeStructure)Marshal.PtrToStructure(pDevMode, typeof(Win32GDI.DevModeStructure));
			Win32GDI.GlobalUnlock(hDevMode);
			Win32GDI.dmFields fields = (Win32GDI.dmFields)dm.dmFields;

			if ((fields & Win32GDI.dmFields.Orientation) != 0)
			{
				pageSettings.Landscape = (dm.dmOrientation == (short)Win32GDI.dmOrient.Landscape);
			}
			if ((fields & Win32GDI.dmFields.PaperSize) != 0)
			{
				foreach (PaperSize paper in settings.PaperSizes)
				{
					if (paper.RawKind == dm.dmPaperSize)
					{
						pageSettings.PaperSize = paper;
						break;
					}
				}
			}
			if ((fields & Win32GDI.dmFields.Copies) != 0)
			{
				settings.Copies = dm.dmCopies;
			}
			if ((fields & Win32GDI.dmFields.Color) != 0)
			{
				pageSettings.Color = (dm.dmColor == DMCOLOR_COLOR);
			}
			if ((fields & Win32GDI.dmFields.Duplex) != 0)
			{
				settings.Duplex = (Duplex)dm.dmDuplex;
			}
			if ((fields & Win32GDI.dmFields.Collate) != 0)
			{
				settings.Collate = (dm.dmCollate == 1);
			}
			if ((fields & Win32GDI.dmFields.MediaType) != 0)
			{
				_MediaTypes.GetOrCreateValue(settings).MediaType = dm.dmMediaType;
			}
		}
	}
}
