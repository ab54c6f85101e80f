/*
 * Holds one cached frame slot for a video clip: the frame number, its time offset in milliseconds,
 * an extraction flag, the frame-number and time caption strings, and a reference to a
 * FrameImageData. The fields are plain get/set storage. The constructor sets every field to a
 * zero, false, empty or null default and traces its own entry and exit. Callers fill in the real
 * values after construction.
 */
using System;
using Tracing = IXVEVO.CUE.Gallery.PrintTab.Tracing;

namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
	/// <summary>
	/// Summary description for FrameCacheData.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class FrameCacheData
	{
		#region Class Constants
		//
		// Constants
		//
			private const string CLASSNAME	= "FrameCacheData";
		#endregion	//	End of Class Constants


		// Fields
		private int				_FrameNum;
		private double			_FrameTimeMillisec;
		private bool			_ExtractFlag;
		private string			_FrameTimeCaption;
		private string			_FrameNumCaption;
		private FrameImageData	_FrameImageObj;


		#region Public Properties for Accessing Members
			
		public int FrameNum
		{
			get				{ return _FrameNum; }
			set				{ _FrameNum = value; }
		} // End of FrameNum

		public double FrameTimeMillisec
		{
			get				{ return _FrameTimeMillisec; }
			set				{ _FrameTimeMillisec = value; }
		} // End of FrameTimeMillisec

		public bool ExtractFlag
		{
			get				{ return _ExtractFlag; }
			set				{ _ExtractFlag = value; }
		} // End of ExtractFlag

		public string FrameTimeCaption
		{
			get				{ return _FrameTimeCaption; }
			set				{ _FrameTimeCaption = value; }
		} // End of FrameTimeCaption

		public string FrameNumCaption
		{
			get				{ return _FrameNumCaption; }
			set				{ _FrameNumCaption = value; }
		} // End of FrameNumCaption

		public FrameImageData FrameImageObj
		{
			get				{ return _FrameImageObj; }
			set				{ _FrameImageObj = value; }
		} // End of FrameImageObj
		#endregion	//	End of Public Properties for Accessing Variables



		public FrameCacheData()
		{
			//	Variables

			string	strTraceMessage = string.Empty;

			// The try/finally pairs every entry trace with an exit trace. The exit trace still
			// runs if the entry trace or any assignment throws.
			try
			{
				strTraceMessage = "{0} entered";

				strTraceMessage = string.Format(strTraceMessage, "FrameCacheData Ctor");

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "FrameCacheData Ctor", strTraceMessage);

				_FrameNum				= 0;
				_FrameTimeMillisec		= 0;
				_ExtractFlag			= false;
				_FrameTimeCaption		= String.Empty;
				_FrameNumCaption		= String.Empty;
				// No image is held until a caller assigns one, so readers of FrameImageObj must
				// handle null. Captions start empty rather than null.
				_FrameImageObj			= null;
			}
			finally
			{
				strTraceMessage = "{0} exited";

				strTraceMessage = string.Format(strTraceMessage, "FrameCacheData Ctor");

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "FrameCacheData Ctor", strTraceMessage);
			} // End of Finally
		} // End of Constructor
	}	// End of Class


} // End of Namespace
