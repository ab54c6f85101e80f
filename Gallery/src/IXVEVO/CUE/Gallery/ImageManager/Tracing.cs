/*
 * Creates a shared trace switch for the image manager on first access, then hands back that same
 * cached instance afterwards.
 */
using IXVEVO.CUE.Utilities;
using IXVEVO.CUE.Utilities.Diagnostics;

namespace IXVEVO.CUE.Gallery.ImageManager
{
	/// <summary>
	/// Summary description for Tracing.
	/// </summary>
	internal sealed class Tracing
	{
		private static TraceOptionSwitch _ImageManagerTraceSwitch = null;

		public static TraceOptionSwitch ImageManagerTraceSwitch
		{
			get 
			{
				if (_ImageManagerTraceSwitch!=null)
					return _ImageManagerTraceSwitch;
				// Runs only while the field is still null; storing the switch here makes later
				// gets skip creation.
				_ImageManagerTraceSwitch=new TraceOptionSwitch("hpqmimgr.trcf", "ImageManager", "MyImages tab");
				return _ImageManagerTraceSwitch;
			}
		}
	}
}
