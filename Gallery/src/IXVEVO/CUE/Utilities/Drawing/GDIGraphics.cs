/*
 * Draws text and bitmaps onto a System.Drawing.Graphics surface by taking its device context and
 * calling GDI directly through the Win32GDI wrappers. Each method borrows the HDC with GetHdc,
 * changes the DC's state or selects a GDI object, draws, puts the previous state or object back,
 * and releases the HDC in a finally block so the Graphics can be used again. DrawString also
 * reports the height of the drawn text. The two image methods differ only in using StretchBlt
 * versus TransparentBlt with a colour key. A failed GDI call surfaces as a Win32Exception carrying
 * the last Win32 error.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using IXVEVO.CUE.Utilities.InteropServices.Win32;

namespace IXVEVO.CUE.Utilities.Drawing
{
    public sealed class GDIGraphics
    {
        /// <summary>
        /// All members are static; the private constructor keeps the class from being instantiated.
        /// </summary>
        private GDIGraphics() {}
        
        /// <summary>
        /// Left-aligned convenience overload; returns the same text height as the full overload.
        /// </summary>
        public static int DrawString(System.Drawing.Graphics g,
                                     string text, 
                                     Font font, 
                                     Color color,
                                     int X, int Y)
        {
            return DrawString(g, text, font, color, X, Y, Win32GDI.TextAlignment.Left);
        }

        /// <summary>
        /// Selects the font, colour, transparent background and alignment into the HDC, writes the
        /// string at (X, Y) and measures it. It then restores each setting in turn, so the DC goes
        /// back to the Graphics as it was found, and returns the measured height in logical units.
        /// </summary>
        public static int DrawString(Graphics g, 
                                     string text, 
                                     Font font, 
                                     Color color,
                                     int X, int Y,
                                     Win32GDI.TextAlignment align)
        {
            IntPtr hDC = IntPtr.Zero;
            Win32GDI.SizeStructure textSize;

            try
            {
                hDC = g.GetHdc();
                // ToHfont creates a new GDI font handle that this method owns; it is freed with
                // DeleteObject at the end, once it has been deselected.
                IntPtr hFont = font.ToHfont();

                // GDI expects a COLORREF laid out as 0x00BBGGRR, so red goes in the low byte; e.g.
                // R=0x12, G=0x34, B=0x56 gives 0x00563412. The alpha channel is dropped.
                uint cOldColor = Win32GDI.SetTextColor(hDC, (uint)(color.R | (color.G<<8) | color.B<<16));
                // SetTextColor reports failure as CLR_INVALID (0xFFFFFFFF); otherwise it returns
                // the previous colour, which is kept for restoring.
                if (cOldColor == UInt32.MaxValue)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Failed to SetTextColor, don't trust last error in 98/Me");
                }
                
                // The previous font handle is kept so it can be reselected later; SelectObject
                // returns null on failure.
                IntPtr hOldFont = Win32GDI.SelectObject(hDC, hFont);
                if (hOldFont == IntPtr.Zero)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Failed to SelectObject, don't trust last error in 98/Me");
                }
                
                // Transparent mode leaves the pixels between glyphs untouched instead of filling
                // them with the DC's background colour. The return value is the previous mode,
                // reused below to restore it; zero means failure.
                int result = Win32GDI.SetBkMode(hDC, (int)Win32GDI.BkMode.Transparent);
                if (result == 0)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Failed to SetBkMode, don't trust last error in 98/Me");
                }
                
                // The previous alignment flags come back here, or GDI_ERROR (0xFFFFFFFF) on
                // failure.
                uint nOldTextAlign = Win32GDI.SetTextAlign(hDC, (uint)align);
                if (nOldTextAlign == UInt32.MaxValue)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Failed to SetTextAlign, don't trust last error in 98/Me");
                }

                // TextOut positions the string relative to (X, Y) according to the alignment flags
                // just set, using the selected font and colour.
                if (!Win32GDI.TextOut(hDC, X, Y, text, text.Length))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Failed to TextOut, don't trust last error in 98/Me");
                }

                textSize = new Win32GDI.SizeStructure();
                // Measured with the same font still selected, so cy is the height of this string
                // in that font in logical units; the width cx is not returned.
                if (!Win32GDI.GetTextExtentPoint32(hDC, text, text.Length, out textSize))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Failed to GetTextExtentPoint32, don't trust last error in 98/Me");
                }

                // Restore background mode.
                int nSetReturn = Win32GDI.SetBkMode(hDC, result);
                // result held the mode in effect before Transparent was set, so this puts the
                // caller's mode back.
                if (nSetReturn == 0)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Failed to SetBkMode, don't trust last error in 98/Me");
                }

                // Now depopulate
                IntPtr hFontReturned = Win32GDI.SelectObject(hDC, hOldFont);
                // Reselecting the saved font detaches hFont from the DC, which has to happen
                // before DeleteObject frees it below.
                if (hFontReturned == IntPtr.Zero)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Failed to SelectObject, don't trust last error in 98/Me");
                }

                // Colour and alignment go back to the values returned when they were first
                // changed.
                uint cOldColorReturned = Win32GDI.SetTextColor(hDC, cOldColor);
                if (cOldColorReturned == UInt32.MaxValue)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Failed to SetTextColor, don't trust last error in 98/Me");
                }
                
                uint nOldTextAlignReturned = Win32GDI.SetTextAlign(hDC, nOldTextAlign);
                if (nOldTextAlignReturned == UInt32.MaxValue)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Failed to SetTextAlign, don't trust last error in 98/Me");
                }

                bool fDeleted = Win32GDI.DeleteObject(hFont);
                if (!fDeleted)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Failed to DeleteObject, don't trust last error in 98/Me");
                }
            }
            finally
            {
                // Runs on success and on any exception above, so each successful GetHdc is paired
                // with ReleaseHdc; until the release the Graphics object cannot be drawn on.
                if (hDC != IntPtr.Zero)
                    g.ReleaseHdc(hDC);
            }
            // The height of the measured text; e.g. adding it to Y gives the position for a
            // following line.
            return textSize.cy;
        }

        /// <summary>
        /// Copies the bitmap onto the Graphics at (X, Y) through a memory DC: a GDI copy of the
        /// bitmap is selected into a DC compatible with the target and then blitted across.
        /// </summary>
        public static void DrawImage(Graphics g, Bitmap bitmap, int X, int Y, int width, int height)
        {
            IntPtr hDC = IntPtr.Zero;
            IntPtr hMemDC = IntPtr.Zero;
            IntPtr hBitmap = IntPtr.Zero;

            try
            {
                // A zero HDC is reported as an ArgumentNullException naming hDC, not as a
                // Win32Exception.
                hDC = g.GetHdc();
                if (hDC == IntPtr.Zero)
                {
                    throw new ArgumentNullException("hDC", "hDC is null");
                }

                hMemDC = Win32GDI.CreateCompatibleDC(hDC);
                if (hMemDC == IntPtr.Zero)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Failed to CreateCompatibleDC, don't trust last error in 98/Me");
                }

                // GetHbitmap creates a new GDI bitmap owned by this method; the finally block
                // deletes it.
                hBitmap = bitmap.GetHbitmap();
                IntPtr hOldBitmap = Win32GDI.SelectObject(hMemDC, hBitmap);
                if (hOldBitmap == IntPtr.Zero)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Failed to SelectObject, don't trust last error in 98/Me");
                }

                // The source and destination rectangles both use the bitmap's own width and
                // height, so StretchBlt performs a plain 1:1 copy with SRCCOPY.
                if (!Win32GDI.StretchBlt(hDC,
                    X,
                    Y,
                    bitmap.Width,
                    bitmap.Height,
                    hMemDC,
                    0,
                    0,
                    bitmap.Width,
                    bitmap.Height,
                    Win32GDI.TernaryRasterOperations.SRCCOPY))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Failed to SelectObject, don't trust last error in 98/Me");
                }

                // Rerturn to it.
                IntPtr hReturnBitmap = Win32GDI.SelectObject(hMemDC, hOldBitmap);
                // Reselecting the original bitmap detaches hBitmap from the memory DC before both
                // are deleted in the finally block.
                if (hReturnBitmap == IntPtr.Zero)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Failed to SelectObject, don't trust last error in 98/Me");
                }
            }
            finally
            {
                // Cleanup runs in reverse order of creation: the GDI bitmap, then the memory DC,
                // then the borrowed HDC, each only if it was obtained.
                if (hBitmap != IntPtr.Zero)
                    Win32GDI.DeleteObject(hBitmap);
                if (hMemDC != IntPtr.Zero)
                    Win32GDI.DeleteDC(hMemDC);
                if (hDC != IntPtr.Zero)
                    g.ReleaseHdc(hDC);
            }
        }
        /// <summary>
        /// Follows the same sequence as DrawImage but draws with TransparentBlt, so source pixels
        /// equal to transparentKey leave the destination unchanged; e.g. a magenta key lets the
        /// surface show through a magenta-backed icon.
        /// </summary>
        public static void DrawImageWithTransparentKey(Graphics g, Bitmap bitmap, int X, int Y, int width, int height, Color transparentKey)
        {
            IntPtr hDC = IntPtr.Zero;
            IntPtr hMemDC = IntPtr.Zero;
            IntPtr hBitmap = IntPtr.Zero;

            try
            {
                hDC = g.GetHdc();
                if (hDC == IntPtr.Zero)
                {
                    throw new ArgumentNullException("hDC", "hDC is null");
                }

                hMemDC = Win32GDI.CreateCompatibleDC(hDC);
                if (hMemDC == IntPtr.Zero)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Failed to CreateCompatibleDC, don't trust last error in 98/Me");
                }

                hBitmap = bitmap.GetHbitmap();
                IntPtr hOldBitmap = Win32GDI.SelectObject(hMemDC, hBitmap);
                if (hOldBitmap == IntPtr.Zero)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Failed to SelectObject, don't trust last error in 98/Me");
                }

                //convert the transparent key to a Win32 type
                int crTransparent = System.Drawing.ColorTranslator.ToWin32(transparentKey);
                // ToWin32 turned the key into a COLORREF, the form TransparentBlt compares each
                // source pixel against; alpha takes no part in the match.
                if (!Win32GDI.TransparentBlt(hDC,
                    X,
                    Y,
                    bitmap.Width,
                    bitmap.Height,
                    hMemDC,
                    0,
                    0,
                    bitmap.Width,
                    bitmap.Height,
                    crTransparent))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Failed to SelectObject, don't trust last error in 98/Me");
                }

                // Rerturn to it.
                IntPtr hReturnBitmap = Win32GDI.SelectObject(hMemDC, hOldBitmap);
                if (hReturnBitmap == IntPtr.Zero)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Failed to SelectObject, don't trust last error in 98/Me");
                }
            }
            finally
            {
                if (hBitmap != IntPtr.Zero)
                    Win32GDI.DeleteObject(hBitmap);
                if (hMemDC != IntPtr.Zero)
                    Win32GDI.DeleteDC(hMemDC);
                if (hDC != IntPtr.Zero)
                    g.ReleaseHdc(hDC);
            }
        }
    }
}
