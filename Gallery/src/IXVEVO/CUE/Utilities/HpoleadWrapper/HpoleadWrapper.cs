/*
 * Exposes three native functions from hpqlhp08.dll as static P/Invoke methods, and the private
 * constructor blocks instances. The IntPtr returned by CreateCExifInstanceWrap is the first
 * argument of the other two calls, so it must be obtained first.
 */
using System;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Utilities.HpoleadWrapper
{
	/// <summary>
	/// Summary description for HpoleadWrapper.
	/// </summary>
	public sealed class HpoleadWrapper
	{
		private HpoleadWrapper() {}

		/// <summary>
		/// ExactSpelling stops any A/W suffix lookup, and strings are marshalled as ANSI.
		/// </summary>
		[DllImport("hpqlhp08.dll", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern public IntPtr CreateCExifInstanceWrap(string filename);

		[DllImport("hpqlhp08.dll", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern public string GetDriveDirWrap(IntPtr exifInstance, string absFname);

		[DllImport("hpqlhp08.dll", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern public bool AudioEmbedFromExifWrap(IntPtr exifInstance, string pathnameExif, string dirnameTmp);
	}
}
