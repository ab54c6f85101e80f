/*
 * Queries and adjusts printer page geometry through GDI and the printer driver. Most entry points
 * save the CRT floating-point exception control word and restore it in a finally block once the
 * native calls return. The PrintDocument overloads zero the margins, set OriginAtMargins and
 * delegate to the PrinterSettings overloads. Those overloads validate the DEVMODE through
 * DocumentProperties, create measurement graphics, measure, and then dispose the graphics and
 * delete its DC. Borderless detection compares the measurable width with the paper width and, on a
 * near miss, also requires zero physical offsets. Public methods lock the PrinterSettings they
 * use, which serializes callers that share one settings instance.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using IXVEVO.CUE.Utilities.InteropServices.CUE;

namespace IXVEVO.CUE.Utilities.InteropServices.Win32
{
    public sealed class Win32Print
    {
        private Win32Print()
        {
        }


        /// <summary>
        /// Changes the document's own page settings as a side effect, so that drawing origins sit
        /// at the paper corner with no margin, then measures through the PrinterSettings overload.
        /// </summary>
        public static PointF GetPagePhysicalOffsets( PrintDocument pd)
        {
            pd.OriginAtMargins = true;
            pd.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
            return GetPagePhysicalOffsets( pd.PrinterSettings );
        }

        /// <summary>
        /// Returns the unprintable offset in hundredths of an inch, or (0,0) on runtimes that throw
        /// NotImplementedException. The DEVMODE is run through the driver before the measurement
        /// graphics are created from it. Other exceptions propagate after the control word is
        /// restored.
        /// </summary>
        public static PointF GetPagePhysicalOffsets( PrinterSettings printerSettings )
        {
            uint            originalFPUControlWord;
            Graphics        graphics;
            PointF          offset;

            lock( printerSettings )
            {
                // Captured before any native call so that the finally can restore it, whatever the
                // driver calls leave behind.
                originalFPUControlWord = CRTWrapper.GetFPUExceptionControlWord();
                try
                {
                    ValidatePrinterProperties( printerSettings );
                    graphics = printerSettings.CreateMeasurementGraphics();
                    offset   = GetPagePhysicalOffsets( graphics );
                    DisposeGraphicsDeletingDC( graphics );
                }
                catch( NotImplementedException )    // a runtime without measurement graphics (Mono): the paper's corner
                {
                    offset = PointF.Empty;
                }
                finally
                {
                    CRTWrapper.SetFPUExceptionControlWord( originalFPUControlWord );
                }
            }

            return offset;
        }


        /// <summary>
        /// Reads the physical offset in device pixels and the DPI, then converts them to hundredths
        /// of an inch. Example: PHYSICALOFFSETX 50 at 600 DPI gives 50*100/600 = 8.33.
        /// </summary>
        public static PointF GetPagePhysicalOffsets( Graphics pageGraphics )
        {
            uint            originalFPUControlWord;
            IntPtr          hdc;
            double          physicalOffsetX;
            double          physicalOffsetY;
            double          xDPI;
            double          yDPI;
            PointF          offset = PointF.Empty;

            originalFPUControlWord = CRTWrapper.GetFPUExceptionControlWord();
            try
            {
                hdc                    = pageGraphics.GetHdc();
                physicalOffsetX        = Convert.ToDouble( Win32GDI.GetDeviceCaps( hdc, (int) Win32GDI.DevCaps.PHYSICALOFFSETX ));
                physicalOffsetY        = Convert.ToDouble( Win32GDI.GetDeviceCaps( hdc, (int) Win32GDI.DevCaps.PHYSICALOFFSETY ));
                xDPI                   = Convert.ToDouble( Win32GDI.GetDeviceCaps( hdc, (int) Win32GDI.DevCaps.LOGPIXELSX ));
                yDPI                   = Convert.ToDouble( Win32GDI.GetDeviceCaps( hdc, (int) Win32GDI.DevCaps.LOGPIXELSY ));
                // An explicit throw is needed because dividing a double by zero would not throw;
                // it would quietly give an infinite offset.
                if( xDPI == 0 || yDPI == 0 )
                {
                    throw new DivideByZeroException( "X or Y DPI is 0, will cause a divde by zerio exception" );
                }
                // The HDC is handed back once the four values are read, because the Graphics
                // cannot be used while its HDC is held.
                pageGraphics.ReleaseHdc( hdc );
                //  Convert device pixels into 100ths of inches
                offset.X = (float) ((physicalOffsetX*100) / xDPI );
                offset.Y = (float) ((physicalOffsetY*100) / yDPI );
            }
            finally
            {
                CRTWrapper.SetFPUExceptionControlWord( originalFPUControlWord );
            }

            return offset;
        }



        /// <summary>
        /// Same setup as the offsets overload: zero margins with origin at margins, applied to the
        /// document before measuring its printer settings.
        /// </summary>
        public static RectangleF GetPagePrintableArea( PrintDocument pd )
        {
            RectangleF  result;

            // This should have been done by the client code, but in case it's forgotten
            pd.OriginAtMargins = true;
            pd.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins( 0, 0, 0, 0 );
            result = GetPagePrintableArea( pd.PrinterSettings );

            return result;
        }

        /// <summary>
        /// Returns the printable area measured from driver-validated settings. In the
        /// NotImplementedException fallback it returns the whole paper, with width and height
        /// swapped for landscape, e.g. Letter 850x1100 becomes 0,0,1100,850.
        /// </summary>
        public static RectangleF GetPagePrintableArea( PrinterSettings printerSettings )
        {
            uint            originalFPUControlWord;
            Graphics        graphics;
            RectangleF      rect;

            lock( printerSettings )
            {
                originalFPUControlWord = CRTWrapper.GetFPUExceptionControlWord();
                try
                {
                    ValidatePrinterProperties( printerSettings );
                    graphics = printerSettings.CreateMeasurementGraphics();
                    rect     = GetPagePrintableArea( graphics );
                    DisposeGraphicsDeletingDC( graphics );
                }
                catch( NotImplementedException )    // a runtime without measurement graphics (Mono): all of the paper
                {
                    PaperSize paper = printerSettings.DefaultPageSettings.PaperSize;
                    rect = printerSettings.DefaultPageSettings.Landscape ? new RectangleF( 0, 0, paper.Height, paper.Width ) : new RectangleF( 0, 0, paper.Width, paper.Height );
                }
                finally
                {
                    CRTWrapper.SetFPUExceptionControlWord( originalFPUControlWord );
                }
            }
            return rect;
        }

        /// <summary>
        /// VisibleClipBounds is in the graphics' current page units and transform, so the caller
        /// must pass graphics that has not been rescaled.
        /// </summary>
        public static RectangleF GetPagePrintableArea( Graphics pageGraphics )
        {
            RectangleF      rect;

            rect = pageGraphics.VisibleClipBounds;

            return rect;
        }


        /// <summary>
        /// GetHdc and ReleaseHdc are used only to obtain the DC handle so that DeleteDC can free
        /// it. The handle is released before it is deleted, and the Graphics is disposed last. The
        /// Graphics must not be used after this call.
        /// </summary>
        public static void DisposeGraphicsDeletingDC( Graphics graphics )
        {
            IntPtr  hdc;

            hdc = graphics.GetHdc();
            graphics.ReleaseHdc( hdc );
            Win32GDI.DeleteDC( hdc );
            graphics.Dispose();
        }

        /// <summary>
        /// Builds fresh settings for the named printer with the given paper and measures the
        /// printable width. An exact match with the paper width means borderless. A difference of
        /// at most 2 hundredths (e.g. 400 against 402) also needs zero physical offsets. Any
        /// exception gives false, and the finally disposes the graphics and restores the control
        /// word.
        /// </summary>
        public static bool IsPaperSizeBorderless( PaperSize ps, string printerName )
        {
            uint            originalFpu;
            Graphics        graphics = null;
            PrinterSettings printerSettings = null;
            int             papersizeSupportedFAndMax1stPixelWidth;
            PointF          offset;

            originalFpu          = global::IXVEVO.CUE.Utilities.InteropServices.CUE.CRTWrapper.GetFPUExceptionControlWord();
            try
            {
                printerSettings      = new System.Drawing.Printing.PrinterSettings();
                printerSettings.PrinterName = printerName;
                printerSettings.DefaultPageSettings.PaperSize = ps;
                graphics             = printerSettings.CreateMeasurementGraphics();
                // Convert.ToInt32 rounds to the nearest integer, e.g. 399.6 becomes 400, before
                // the comparison with the paper width.
                papersizeSupportedFAndMax1stPixelWidth = Convert.ToInt32( graphics.VisibleClipBounds.Width );
                //  Exact match is sufficient for Borderless Full Bleed
                if( papersizeSupportedFAndMax1stPixelWidth == ps.Width )
                {
                    return true;
                }
                //  Papers that end in '0' as the most significant digit in 1/100th of an inch (0.093, 11.00, 4.00)
                //  use cause LP to use 4004 as the Width for 4.00 instead of 4000, and 11*100 = 1100.
                //  This condition catches that condition.
                if( Math.Abs( ps.Width - papersizeSupportedFAndMax1stPixelWidth ) <= 2 )   // For new 438 at least.
                {
                    // A near-miss width counts as borderless only when the printer reports no
                    // unprintable offset. A nonzero offset falls through to false.
                    offset = GetPagePhysicalOffsets( printerSettings );
                    if( offset.X == 0 && offset.Y == 0 )
                    {
                        return true;
                    }
                }
            }
            catch( Exception e )
            {
                e.ToString();
                return false;
            }
            finally
            {
                if( graphics != null )
                {
                    DisposeGraphicsDeletingDC( graphics );
                }
                CRTWrapper.SetFPUExceptionControlWord( originalFpu );
            }
            return false;
        }

        /// <summary>
        /// Returns whether the Paper size in the PrintDocument can be printed on the printer being printed
        /// to, as indicated by its PrinterSettings, without using the built-in LP mechanism that makes papersizes that
        /// cannot be printed without an unprintable border behave like Borderless papersizes, i.e., a 
        /// full-size paper is generated, rather than a paper of reduced size that leaves a border 
        /// (which is not in agreement wiht the printer's imageable area).
        /// </summary>
        /// <param name="pd"></param>
        /// <returns></returns>
        public static bool IsPaperSizeBorderless( System.Drawing.Printing.PrintDocument pd )
        {
            bool isPaperSizeBorderless;

            // The lock covers the call, but the inner overload builds its own PrinterSettings from
            // only the printer name and paper size, so the document's DEVMODE is not read.
            lock( pd.PrinterSettings )
            {
                isPaperSizeBorderless = IsPaperSizeBorderless( pd.DefaultPageSettings.PaperSize, pd.PrinterSettings.PrinterName );
            }
            return isPaperSizeBorderless;
        }

        /// <summary>
        /// Returns whether the Paper size in the printerSettings's  default pagesettings can be printed on the printer being printed
        /// to, as indicated by its PrinterSettings, without using the built-in LP mechanism that makes papersizes that
        /// cannot be printed without an unprintable border behave like Borderless papersizes, i.e., a 
        /// full-size paper is generated, rather than a paper of reduced size that leaves a border 
        /// (which is not in agreement wiht the printer's imageable area).
        /// </summary>
        /// <param name="ps"></param>
        /// <returns></returns>
        public static bool IsPaperSizeBorderless( PrinterSettings ps )
        {

            bool isPaperSizeBorderless;

            lock( ps )
            {
                // Same delegation as the PrintDocument overload, using the settings' default paper
                // size and printer name.
                isPaperSizeBorderless = IsPaperSizeBorderless( ps.DefaultPageSettings.PaperSize, ps.PrinterName );
            }

            return isPaperSizeBorderless;
        }


        /// <summary>
        /// IntPtr.Zero as the parent window means any dialog the driver shows has no owner.
        /// </summary>
        public static int DocumentProperties( String printerName, IntPtr pOutDevMode, IntPtr pInDevMode, int dmFlags )
        {
            return DocumentProperties( IntPtr.Zero, printerName, pOutDevMode, pInDevMode, dmFlags );
        }

        /// <summary>
        /// Opens the printer by name, calls the driver's DocumentProperties, closes the printer
        /// handle and returns the driver's status. Returns -1 when the printer cannot be opened.
        /// The buffers must be DEVMODE blocks as the flags require.
        /// </summary>
        public static int DocumentProperties( IntPtr parentWindow, String printerName, IntPtr pOutDevMode, IntPtr pInDevMode, int dmFlags )
        {
            IntPtr  hPrinter;
            uint    originalFpu;

            originalFpu          = global::IXVEVO.CUE.Utilities.InteropServices.CUE.CRTWrapper.GetFPUExceptionControlWord();
            try
            {
                if( Win32GDI.OpenPrinter( printerName, out hPrinter, IntPtr.Zero ))
                {
                    int         status;

                    status = Win32GDI.DocumentProperties( parentWindow, hPrinter, printerName, pOutDevMode, pInDevMode, dmFlags );
                    Win32GDI.ClosePrinter( hPrinter );
                    return status;
                }
                else
                {
                    return -1;
                }
            }
            finally
            {
                CRTWrapper.SetFPUExceptionControlWord( originalFpu );
            }
        }

        public static int ShowPrinterProperties( IntPtr parentWindow, String printerName, IntPtr pDevMode )
        {
            // Passes the same buffer as input and output, and DM_IN_PROMPT shows the driver's
            // dialog, so the user's choices are written back into pDevMode.
            return DocumentProperties( parentWindow, printerName, pDevMode, pDevMode, (int)(Win32GDI.dmFlags.DM_IN_BUFFER | Win32GDI.dmFlags.DM_IN_PROMPT | Win32GDI.dmFlags.DM_OUT_BUFFER ));
        }


        /// <summary>
        /// Takes a DEVMODE copy of the default page settings and lets the driver merge and correct
        /// it in place. When the driver accepts it, the result is written into the printer
        /// settings, their default page settings and the document's page settings. The global copy
        /// is then freed.
        /// </summary>
        public static bool ValidatePrinterProperties( PrintDocument pd )
        {
            IntPtr          hDevmode;
            uint            originalFpu;
            IntPtr          lpDevmode;
            bool            result;

            originalFpu = global::IXVEVO.CUE.Utilities.InteropServices.CUE.CRTWrapper.GetFPUExceptionControlWord();
            lock( pd.PrinterSettings )
            {
                try
                {
                    // NOTE: pd.PrinterSettings.GetHdevmode doesn't work here... it returns
                    // the hdevmode for the default printer, so we do it this way...
                    hDevmode = (pd.PrinterSettings.GetHdevmode( pd.PrinterSettings.DefaultPageSettings ));
                    // GlobalLock turns the movable handle into a pointer that the driver can read
                    // and write. A zero pointer means the lock failed.
                    lpDevmode = Win32GDI.GlobalLock( hDevmode );
                    if( lpDevmode == IntPtr.Zero )
                    {
                        throw new OutOfMemoryException( "Failed to GlobalLock hDevmode" );
                    }
                    result = ValidatePrinterProperties( pd.PrinterSettings.PrinterName, lpDevmode );
                    // Unlocked before SetHdevmode, which reads the handle's memory. The global
                    // handle from GetHdevmode is freed once the settings have copied it.
                    Win32GDI.GlobalUnlock( hDevmode );
                    if( result == true )
                    {
                        // SetHdevmode copies the DEVMODE, which is why GlobalFree below can run
                        // straight after these three calls.
                        pd.PrinterSettings.SetHdevmode( hDevmode );
                        pd.PrinterSettings.DefaultPageSettings.SetHdevmode( hDevmode );
                        pd.DefaultPageSettings.SetHdevmode( hDevmode );
                    }
                    Win32GDI.GlobalFree( hDevmode );
                }
                finally
                {
                    CRTWrapper.SetFPUExceptionControlWord( originalFpu );
                }
            }

            return result;
        }


        /// <summary>
        /// Same flow as the PrintDocument overload, but it first returns false for settings that
        /// fail IsValid, such as an uninstalled printer name, before any DEVMODE is requested. Only
        /// the printer settings and their default page settings are updated.
        /// </summary>
        public static bool ValidatePrinterProperties( PrinterSettings printerSettings )
        {
            uint            originalFpu;
            IntPtr          hDevmode;
            IntPtr          lpDevmode;
            bool            result;

            lock( printerSettings )
            {
                originalFpu = global::IXVEVO.CUE.Utilities.InteropServices.CUE.CRTWrapper.GetFPUExceptionControlWord();
                try
                {
                    if( IsPrinterSettingsValid( printerSettings ) == false )
                    {
                        return false;
                    }
                    hDevmode = printerSettings.GetHdevmode( printerSettings.DefaultPageSettings );
                    lpDevmode = Win32GDI.GlobalLock( hDevmode );
                    if( lpDevmode == IntPtr.Zero )
                    {
                        throw new OutOfMemoryException( "Failed to GlobalLock hDevmode" );
                    }
                    result = ValidatePrinterProperties( printerSettings.PrinterName, lpDevmode );
                    Win32GDI.GlobalUnlock( hDevmode );
                    if( result == true )
                    {
                        printerSettings.SetHdevmode( hDevmode );
                        printerSettings.DefaultPageSettings.SetHdevmode( hDevmode );
                    }
                    Win32GDI.GlobalFree( hDevmode );
                }
                finally
                {
                    CRTWrapper.SetFPUExceptionControlWord( originalFpu );
                }
            }

            return result;
        }


        /// <summary>
        /// DM_IN_BUFFER with DM_OUT_BUFFER makes the driver merge the DEVMODE and write the result
        /// back into the same buffer. A negative status, including -1 for a printer that cannot be
        /// opened, counts as invalid.
        /// </summary>
        public static bool ValidatePrinterProperties( string printerName, IntPtr pDevMode )
        {

            int             statusDid;

            statusDid = DocumentProperties( printerName, pDevMode, pDevMode, (int)(Win32GDI.dmFlags.DM_IN_BUFFER | Win32GDI.dmFlags.DM_OUT_BUFFER ));
            if( statusDid >= 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Copies the DEVMODE header plus the driver-private bytes into a new zero-filled movable
        /// global block and returns its handle, which the caller owns and must GlobalFree. Example:
        /// dmSize 220 and dmDriverExtra 1000 copy 1220 bytes. The source handle is unlocked and
        /// left valid.
        /// </summary>
        public static IntPtr CloneDevMode( IntPtr hDevMode )
        {
            IntPtr                  hNewDevMode;
            int                     cbHeaderAndPrivateData;
            IntPtr                  pDevMode;
            Win32GDI.DevModeStructure devModeStructure;

            pDevMode        = Win32GDI.GlobalLock( hDevMode );
            devModeStructure = (Win32GDI.DevModeStructure)Marshal.PtrToStructure( pDevMode, typeof( Win32GDI.DevModeStructure ));
            cbHeaderAndPrivateData = (devModeStructure.dmSize + devModeStructure.dmDriverExtra);
            hNewDevMode     = Win32GDI.GlobalAlloc( (uint)Win32GDI.GMem.GHnd, cbHeaderAndPrivateData );
            IntPtr pNewDevMode = Win32GDI.GlobalLock( hNewDevMode );
            Win32GDI.CopyMemory( pNewDevMode, pDevMode, cbHeaderAndPrivateData );
            Win32GDI.GlobalUnlock( hDevMode );
            Win32GDI.GlobalUnlock( hNewDevMode );
            return hNewDevMode;
        }


        /// <summary>
        /// IsValid is read under the lock and with the control word saved and restored, because
        /// evaluating it queries the printer.
        /// </summary>
        public static bool IsPrinterSettingsValid( PrinterSettings ps )
        {
            uint            originalFPUControlWord;

            lock( ps )
            {
                originalFPUControlWord = CRTWrapper.GetFPUExceptionControlWord();
                try
                {
                    return ps.IsValid;
                }
                finally
                {
                    CRTWrapper.SetFPUExceptionControlWord( originalFPUControlWord );
                }
            }
        }

    }
}
