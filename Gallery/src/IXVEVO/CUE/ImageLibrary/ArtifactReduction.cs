/*
 * Wraps a native artifact-reduction library for JPEG and PNG files. OkayToArtifactReduce reads a
 * file's format, size and pixel format with the LEAD Codecs class. It accepts the file only if the
 * size is below the native limits that MaximumImageWidth and MaximumImageHeight report.
 * ReduceArtifacts then allocates a Bitmap, locks it, and has the native routine write into its
 * pixel memory straight from the file. A non-zero native status becomes an
 * ArtifactReductionException carrying that status as an ARErrorCode. The native call receives no
 * dimensions, so the size and pixel format passed to ReduceArtifacts must describe the file the
 * check accepted.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using LEAD.Drawing.Imaging.Codecs;

namespace IXVEVO.CUE.ImageLibrary
{
    #region ArtifactReductionException
	/// <summary>
	/// Exception thrown by ReduceArtifacts when the native routine reports a failure; ErrorCode
	/// holds the native status that caused it.
	/// </summary>
	public class ArtifactReductionException : System.ApplicationException
	{
        /// <summary>
        /// Keeps its default of 0, which is ARErrorCode.Success, when a constructor without an
        /// errorCode argument is used.
        /// </summary>
        private ARErrorCode _ErrorCode;

        public ARErrorCode ErrorCode
        {
            set { _ErrorCode = value; }
            get { return _ErrorCode; }
        } // end ErrorCode

        public ArtifactReductionException() : base()
        {
        }

        public ArtifactReductionException(string message) : base(message)
        {
        }

        public ArtifactReductionException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Chains to the message-only constructor first, then records the code.
        /// </summary>
        public ArtifactReductionException(string message, ARErrorCode errorCode) : this(message)
        {
            ErrorCode = errorCode;
        }

        /// <summary>
        /// Chains to the message-and-inner constructor so both the inner exception and the code are
        /// kept.
        /// </summary>
        public ArtifactReductionException(string message, ARErrorCode errorCode, Exception innerException) :
            this(message, innerException)
        {
            ErrorCode = errorCode;
        }
    } // end class ArtifactReductionException
    #endregion

    /// <summary>
    /// Mirrors the native routine's status codes: ReduceArtifacts casts the returned int straight
    /// to this enum, so a value not listed here still arrives as an unnamed ARErrorCode.
    /// </summary>
    public enum ARErrorCode
    {
        Error		    = -2,
        IJPErro		    = -1,
        Success		    = 0,
        ARDJpegBadUsage	= 1,
        BadFileRead	    = 2,
		BadArgs		    = 3, 
        BadNComps	    = 4, 
        BadPostProc	    = 5, 
        BadImageSize	= 6,
        BadARMalloc	    = 7
    } // end ARErrorCode

    public sealed class ArtifactReduction
    {
        #region NativeReduceArtifacts
		/// <summary>
		/// Entry point cuemain gets only the start of the pixel buffer and an ANSI file name, with
		/// no width, height or stride; 0 means success.
		/// </summary>
		[DllImport("HPLARIJG.DLL", EntryPoint = "cuemain", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
		private static extern int NativeReduceArtifacts(IntPtr outBuf, String fileName);
        #endregion

        #region MaximumImageHeight
		/// <summary>
		/// Native row limit that OkayToArtifactReduce compares the image height against.
		/// </summary>
		[DllImport("HPLARIJG.DLL", EntryPoint = "ARMaxRows", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
		private static extern int NativeMaximumImageHeight();
        #endregion

        #region MaximumImageWidth
		/// <summary>
		/// Native column limit that OkayToArtifactReduce compares the image width against.
		/// </summary>
		[DllImport("HPLARIJG.DLL", EntryPoint = "ARMaxCols", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
		private static extern int NativeARMaximumImageWidth();
        #endregion

        /// <summary>
        /// Private, so the class is used only through its static members.
        /// </summary>
        private ArtifactReduction()
        {
        } // end constructor ArtifactReduction

        #region ReduceArtifacts
        /// <summary>
        /// Builds an empty Bitmap of the given size and format, lets the native routine fill its
        /// pixel memory from fileName, and returns it; on a non-zero status it throws
        /// ArtifactReductionException instead.
        /// </summary>
        public static Bitmap ReduceArtifacts(Size imageSize, String fileName, PixelFormat pixelFormat)
        {
			Bitmap reducedBitmap = new Bitmap(imageSize.Width, imageSize.Height, pixelFormat);
            Rectangle rect = new Rectangle(0, 0, imageSize.Width, imageSize.Height);

            // Locking pins the pixel memory, so the address handed to native code stays valid
            // until UnlockBits.
            BitmapData bd = reducedBitmap.LockBits(rect, ImageLockMode.ReadWrite, pixelFormat);
            IntPtr ptr = bd.Scan0;

            int result = NativeReduceArtifacts(ptr, fileName);
            if (result != (int)ARErrorCode.Success)
            {
                // Unlocks and disposes before throwing, so a failed call leaves no locked or
                // undisposed bitmap behind.
                reducedBitmap.UnlockBits(bd);
                reducedBitmap.Dispose();
                throw new ArtifactReductionException("Failure during Artifact Reduction.", (ARErrorCode)result);
            }

			reducedBitmap.UnlockBits(bd);

            // Give the Bitmap a linear grayscale ColorPalette
            // if it is an 8bppIndexed bitmap
            if (pixelFormat == PixelFormat.Format8bppIndexed)
            {
                // Bitmap.Palette hands back a copy, so the edited palette takes effect only once
                // it is assigned back below.
                ColorPalette palette = reducedBitmap.Palette;
                Color[] entries = palette.Entries;
                // Entry i becomes gray level i: with 256 entries, index 0 is black and 255 is
                // white.
                for (int i = 0, n = entries.Length; i < n; i++)
                    palette.Entries[i] = Color.FromArgb(i, i, i);
                reducedBitmap.Palette = palette;
            } // end 8bppIndexed check

			return reducedBitmap;
        } // end ReduceArtifacts
        #endregion

        #region OkayToArtifactReduce
        /// <summary>
        /// Returns true only for an existing file whose format, pixel format and size all suit the
        /// native routine; any failure along the way yields false rather than an exception.
        /// </summary>
        public static bool OkayToArtifactReduce(String fileName)
        {
            bool isOkay = false;

            // A missing file returns before any codec object is created.
            if (! File.Exists(fileName))
                return false;

            Codecs codecs = null;

            try
            {
				// Created inside the try, so a failure to construct the codecs also ends in false.
				codecs = new Codecs();

				// Use Codecs.GetInfo to determine the image format of the file
				codecs.GetInfo(fileName, 0, Codecs.GetInfoFlagsConstants.BasicInfo);
				// Get the Image Format of the Extracted image
				LEAD.Drawing.Imaging.ImageFormat iFmt = codecs.InfoImageFormat;
				// Store the OriginalBitmap Properties for later
				Size bmSize = codecs.InfoSize;
				LEAD.Drawing.Imaging.PixelFormat bmPFmt = codecs.InfoPixelFormat;
				
				StringBuilder sb = new StringBuilder();
				sb.Append("Codecs info about: ");
				sb.Append(fileName);
				sb.Append("\n\tImageFormat: ");
				sb.Append(iFmt.ToString());
				sb.Append("\n\tSize: ");
				sb.Append(bmSize.ToString());
				sb.Append("\n\tPixelFormat: ");
				sb.Append(bmPFmt.ToString());

				// Make sure we're dealing with only JPEG or PNG
                bool correctImageType = 
					( 	iFmt == LEAD.Drawing.Imaging.ImageFormat.Jpeg ||
						iFmt == LEAD.Drawing.Imaging.ImageFormat.PNG ||
						iFmt == LEAD.Drawing.Imaging.ImageFormat.Jpeg ||
						iFmt == LEAD.Drawing.Imaging.ImageFormat.JFIF );

				// Make sure we're not dealing with a Bilevel PNG
				bool correctColorType = ( bmPFmt == LEAD.Drawing.Imaging.PixelFormat.Format8bppIndexed || bmPFmt == LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb );
                
                // Make sure image is below size limits for Artifact Reduction
                bool isSmallerThanMaxARImageSize = bmSize.Width < MaximumImageWidth() && bmSize.Height < MaximumImageHeight();
                
                // Limits are strict: if the native width limit were 2000, a 2000-pixel-wide image
                // fails and a 1999-pixel-wide one passes.
                isOkay = correctImageType && correctColorType && isSmallerThanMaxARImageSize;
            } // end try
            catch (Exception exception)
            {
				// Every exception, including one from GetInfo on an unreadable file, is turned
				// into false.
				isOkay = false;
				String message = exception.Message;
            } // end catch
			finally
			{
                // Disposed on both the success and the exception path.
                if (codecs != null)
                    codecs.Dispose();
            } // end finally

            return isOkay;
        } // end OkayToArtifactReduce
        #endregion

        #region MaximumImageHeight
        public static int MaximumImageHeight()
        {
            return NativeMaximumImageHeight();
        } // end MaximumImageHeight
        #endregion

        #region MaximumImageWidth
        public static int MaximumImageWidth()
        {
            return NativeARMaximumImageWidth();
        } // end MaximumImageWidth
        #endregion
    } // end class ArtifactReduction
} // end IXVEVO.CUE.ImageLibrary
