/*
 * Declares P/Invoke bindings to a native image-enhancement library, with one static method per
 * exported function. Nearly every call takes a pointer to raw pixel data plus its width, height
 * and bits per pixel, and reports success as a bool. Several features come as a set. An Estimate
 * call returns parameters through out arguments, and the matching Apply call takes those same
 * parameters, possibly adjusted. An AutoApply call does both in one step. The memory behind
 * imageData must stay valid and pinned, for example through Bitmap.LockBits, for the whole call,
 * and its layout must match the width, height and bitsPerPixel given.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.ImageLibrary.Drawing
{
	public sealed class Fermat
	{
		/// <summary>
		/// A const because attribute arguments must be compile-time constants; every DllImport
		/// below names the library through it, so changing it redirects all bindings at once.
		/// </summary>
		const string _FermatDLLFilename			= "hpqfmt01.dll";

		#region GetVersionString
		/// <summary>
		/// Uses no EntryPoint, so the export is looked up by the method name itself.
		/// </summary>
		[DllImport(_FermatDLLFilename, CallingConvention = CallingConvention.Cdecl)]
        public static extern string GetVersionString();
        #endregion

		#region EstimateACE/ApplyACE/AutoApplyACE
		/// <summary>
		/// Fills z1, z9, midTone and contrastGamma from the image; these four values are the inputs
		/// ApplyACE expects.
		/// </summary>
		[DllImport(_FermatDLLFilename, EntryPoint = "EstimateACE", CallingConvention = CallingConvention.Cdecl)]
		public static extern bool EstimateACE(out int z1, out int z9, out int midTone, out double contrastGamma, IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);

		/// <summary>
		/// Takes the four values that EstimateACE produces, so a caller can estimate, adjust and
		/// then apply.
		/// </summary>
		[DllImport(_FermatDLLFilename, EntryPoint = "ApplyACE", CallingConvention = CallingConvention.Cdecl)]
		public static extern bool ApplyACE(int z1, int z9, int midTone, double contrastGamma, IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);

		/// <summary>
		/// Single-call form of the EstimateACE and ApplyACE pair, exposing no intermediate values.
		/// </summary>
		[DllImport(_FermatDLLFilename, EntryPoint = "AutoApplyACE", CallingConvention = CallingConvention.Cdecl)]
		public static extern bool AutoApplyACE(IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);
		#endregion

		#region EstimateLACE/ApplyLACE/AutoApplyLACE
		/// <summary>
		/// Produces strength and midTone, the two inputs ApplyLACE takes.
		/// </summary>
		[DllImport(_FermatDLLFilename, EntryPoint = "EstimateLACE", CallingConvention = CallingConvention.Cdecl)]
		public static extern bool EstimateLACE(out int strength, out int midTone, IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);

		/// <summary>
		/// Counterpart of EstimateLACE, taking its strength and midTone outputs.
		/// </summary>
		[DllImport(_FermatDLLFilename, EntryPoint = "ApplyLACE", CallingConvention = CallingConvention.Cdecl)]
		public static extern bool ApplyLACE(int strength, int midTone, IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);

		/// <summary>
		/// Single-call form of the EstimateLACE and ApplyLACE pair.
		/// </summary>
		[DllImport(_FermatDLLFilename, EntryPoint = "AutoApplyLACE", CallingConvention = CallingConvention.Cdecl)]
		public static extern bool AutoApplyLACE(IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);
		#endregion

		#region AutoApplyFadeRestore
		/// <summary>
		/// Has only an automatic form, with no estimate or parameters exposed.
		/// </summary>
		[DllImport(_FermatDLLFilename, EntryPoint = "AutoApplyFadeRestore", CallingConvention = CallingConvention.Cdecl)]
		public static extern bool AutoApplyFadeRestore(IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);
		#endregion

		#region EstimateRedEye/ApplyRedEye/AutoApplyRedEye/DecodeRedEyeRectangles
		/// <summary>
		/// Returns the rectangles through an out array, leaving the marshaler to allocate it.
		/// </summary>
		[DllImport(_FermatDLLFilename, EntryPoint = "EstimateRedEye", CallingConvention = CallingConvention.Cdecl)]
		public static extern bool EstimateRedEye(out int[] redEyeRectangles, IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);

		/// <summary>
		/// Shares its C# name with the estimate above but binds to the ReEstimateRedEye export,
		/// taking a caller-supplied array instead of an out one; overload resolution picks between
		/// them by the out modifier.
		/// </summary>
		[DllImport(_FermatDLLFilename, EntryPoint = "ReEstimateRedEye", CallingConvention = CallingConvention.Cdecl)]
		public static extern bool EstimateRedEye(int[] redEyeRectangles, IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);

		/// <summary>
		/// Takes a source array and a destination array, both supplied by the caller.
		/// </summary>
		[DllImport(_FermatDLLFilename, EntryPoint = "DecodeRedEyeRectangles", CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DecodeRedEyeRectangles(int[] redEyeRectanglesToDecode, int[] redEyeRectangles);

		/// <summary>
		/// Applies the correction to the rectangles given, typically an array obtained from one of
		/// the estimate calls.
		/// </summary>
		[DllImport(_FermatDLLFilename, EntryPoint = "ApplyRedEye", CallingConvention = CallingConvention.Cdecl)]
		public static extern bool ApplyRedEye(int[] redEyeRectangles, IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);

		[DllImport(_FermatDLLFilename, EntryPoint = "AutoApplyRedEye", CallingConvention = CallingConvention.Cdecl)]
		public static extern bool AutoApplyRedEye(IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);
		#endregion

		#region ApplyColorTemperatureShift
		/// <summary>
		/// The only parameter besides the pixel data is the shift amount, miredShift.
		/// </summary>
		[DllImport(_FermatDLLFilename, EntryPoint="ApplyColorTemperatureShift", CallingConvention=CallingConvention.Cdecl)]
		public static extern bool ApplyColorTemperatureShift(double miredShift, IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);
		#endregion

		#region ApplyColorHueShift
		/// <summary>
		/// Works on a single r, g, b color rather than on an image, returning the angle and
		/// magnitude that ApplyColorHueShift takes.
		/// </summary>
		[DllImport(_FermatDLLFilename, EntryPoint="EstimateColorHueShift", CallingConvention=CallingConvention.Cdecl)]
		public static extern bool EstimateColorHueShift(out double hueShiftAngle, out double hueShiftMagnitude, int r, int g, int b);

		/// <summary>
		/// Takes the hueShiftAngle and hueShiftMagnitude pair that EstimateColorHueShift returns.
		/// </summary>
		[DllImport(_FermatDLLFilename, EntryPoint="ApplyColorHueShift", CallingConvention=CallingConvention.Cdecl)]
		public static extern bool ApplyColorHueShift(double hueShiftAngle, double hueShiftMagnitude, IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);
		#endregion

		#region ApplyColorSaturationShift
		/// <summary>
		/// Takes one scale factor alongside the pixel data.
		/// </summary>
		[DllImport(_FermatDLLFilename, EntryPoint="ApplyColorSaturationShift", CallingConvention=CallingConvention.Cdecl)]
		public static extern bool ApplyColorSaturationShift(double saturationShiftFactor, IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);
		#endregion

		#region ConvertToGrayscale
		/// <summary>
		/// Takes six integer weights, r, g, b, c, m and y, ahead of the usual pixel arguments.
		/// </summary>
		[DllImport(_FermatDLLFilename, EntryPoint="ConvertToGrayscale", CallingConvention=CallingConvention.Cdecl)]
		public static extern bool ConvertToGrayscale(int r, int g, int b, int c, int m, int y, IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);
        #endregion

		#region Special Effects
		/// <summary>
		/// Each special effect below takes only the pixel data and its geometry, with no tuning
		/// parameters.
		/// </summary>
		[DllImport(_FermatDLLFilename, EntryPoint="ApplySepia", CallingConvention=CallingConvention.Cdecl)]
        public static extern bool ApplySepia(IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);

		[DllImport(_FermatDLLFilename, EntryPoint="ApplyAntique", CallingConvention=CallingConvention.Cdecl)]
		public static extern bool ApplyAntique(IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);

		[DllImport(_FermatDLLFilename, EntryPoint="ApplyLitho", CallingConvention=CallingConvention.Cdecl)]
		public static extern bool ApplyLitho(IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);

		[DllImport(_FermatDLLFilename, EntryPoint="ApplySolarize", CallingConvention=CallingConvention.Cdecl)]
		public static extern bool ApplySolarize(IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);

		[DllImport(_FermatDLLFilename, EntryPoint="ApplySoftGlow", CallingConvention=CallingConvention.Cdecl)]
		public static extern bool ApplySoftGlow(IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);

		[DllImport(_FermatDLLFilename, EntryPoint="ApplyWatercolor", CallingConvention=CallingConvention.Cdecl)]
		public static extern bool ApplyWatercolor(IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);

		[DllImport(_FermatDLLFilename, EntryPoint="ApplyMetallic", CallingConvention=CallingConvention.Cdecl)]
		public static extern bool ApplyMetallic(IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);

		[DllImport(_FermatDLLFilename, EntryPoint="ApplyCartoon", CallingConvention=CallingConvention.Cdecl)]
		public static extern bool ApplyCartoon(IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);

		[DllImport(_FermatDLLFilename, EntryPoint="ApplyPosterize", CallingConvention=CallingConvention.Cdecl)]
		public static extern bool ApplyPosterize(IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);

		[DllImport(_FermatDLLFilename, EntryPoint="ApplySketch", CallingConvention=CallingConvention.Cdecl)]
		public static extern bool ApplySketch(IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);

		[DllImport(_FermatDLLFilename, EntryPoint="ApplyVivid", CallingConvention=CallingConvention.Cdecl)]
		public static extern bool ApplyVivid(IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel);
		#endregion

		/// <summary>
		/// Private, so the bindings are reached only as static members.
		/// </summary>
		private Fermat()
		{
		}
	} // end class Fermat
} // end IXVEVO.CUE.ImageLibrary.Drawing
