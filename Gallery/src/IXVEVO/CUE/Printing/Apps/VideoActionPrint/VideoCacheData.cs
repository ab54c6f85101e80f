/*
 * Builds the per-clip frame cache used by video action printing: an array of uniqueFrames
 * FrameCacheData slots, each filled by one path chosen by clip.IsTimeBaseClip. Frame numbers or
 * times come from a FrameNumberData object, and captions come from the print resources' string
 * manager. The parameterized constructor stores the clip and FrameNumberData, obtains the
 * resources, allocates the array, and then fills it. The frame-based path spaces frame numbers
 * over NumOfFrames and derives each time from FramesPerSecond. The time-based path spaces times
 * over DurationMillisecond and leaves frame numbers at 0. Both paths call the two caption
 * formatters, which need PitResAssembly already set.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;

// PIT IXVEVO.CUE.Printing.Subsystem.PrintResources
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using Resources = IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources;
using ResourcesFactory = IXVEVO.CUE.Printing.Subsystem.PrintResources.ResourcesFactory;
using IXVEVO.CUE.Gallery.PrintTab;


namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
	[System.Runtime.InteropServices.ComVisible(false)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class VideoCacheData
	{
		#region Class Constants

		//	Constants
		private const string CLASSNAME = "VideoCacheData";
		/// <summary>
		/// Slot count for the cache array; it is public, static and writable, not const. The
		/// initializers write one slot per element of the array FrameNumberData returns (37
		/// entries), so this value must be at least that size. A change affects only arrays
		/// allocated afterwards.
		/// </summary>
		public  static int uniqueFrames = 37;

		#endregion	//	End of Class Constants


		//	Fields
		private FrameCacheData[]			_FrameCacheDataArray;
		/// <summary>
		/// The initializers read NumOfFrames, FramesPerSecond, DurationMillisecond and
		/// IsTimeBaseClip from this clip, and pass them to the stored FrameNumberData to get the
		/// slot layout.
		/// </summary>
		private VideoClipData				_VideoClipData;
		private FrameNumberData						_FrameNumberData;
		private Resources													_pitResourceAssembly;

		#region Public Properties for Accessing Members

		public FrameCacheData[] FrameCacheDataArray
		{
			get				{ return _FrameCacheDataArray; }
			set				{ _FrameCacheDataArray = value; }
		} // End of FrameCacheDataArray


		public FrameNumberData FrameNumberDataObj
		{
			get				{ return _FrameNumberData; }
			set				{ _FrameNumberData = value; }
		} // End of FrameNumberDataObj


		/// <summary>
		/// PitResAssembly is the object returned by ResourcesFactory.Resources. Only its
		/// StringResourceManager is used here, for the "frame" and "seconds" labels.
		/// </summary>
		public Resources PitResAssembly
		{
			get				{ return _pitResourceAssembly; }
			set				{ _pitResourceAssembly = value; }
		} // End of PitResAssembly


		public VideoClipData VideoClipDataObj
		{
			get				{ return _VideoClipData; }
			set				{ _VideoClipData = value; }
		} // End of VideoClipDataObj

		#endregion	//	End of Public Properties for Accessing Variables //


		/// <summary>
		/// Allocates the slot array but leaves every element null. It sets no clip, FrameNumberData
		/// or resources, so the slots stay empty until a caller fills them through
		/// FrameCacheDataArray.
		/// </summary>
		public VideoCacheData()
		{
			//	Variables
			string strTraceMessage = string.Empty;

			try
			{
				strTraceMessage = "{0} entered";

				strTraceMessage = string.Format(strTraceMessage, "Default VideoCacheData Ctor");

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "Default VideoCacheData Ctor", strTraceMessage);

				FrameCacheDataArray						= new FrameCacheData[uniqueFrames];
			} // End of Try
			finally
			{
				strTraceMessage = "{0} exited";

				strTraceMessage = string.Format(strTraceMessage, "Default VideoCacheData Ctor");

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "Default VideoCacheData Ctor", strTraceMessage);
			} // End of Finally

		} // End of default constructor


		public VideoCacheData( VideoClipData clip, FrameNumberData frameNumObj )
		{
			//	Variables

			string strTraceMessage = string.Empty;

			try
			{
				strTraceMessage = "{0} entered";

				strTraceMessage = string.Format(strTraceMessage, "Parameterized VideoCacheData Ctor");

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "Parameterized VideoCacheData Ctor", strTraceMessage);

				_FrameNumberData	= frameNumObj;
				_VideoClipData		= clip;

				//--------------------------------------------------------
				// Retrieve the print resources object.
				//--------------------------------------------------------
				strTraceMessage = "Create Resource Manager.";

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "Parameterized VideoCacheData Ctor", strTraceMessage);

				// Resources must be in place before either initializer runs, because
				// FormatFrameNum and FormatFrameTime read the string manager through
				// PitResAssembly. A null factory result stops construction with a
				// NullReferenceException instead.
				PitResAssembly = ResourcesFactory.Resources;

				if (PitResAssembly == null) 
				{
					throw new NullReferenceException("Unable to Create PIT Resources Object.");
				}

				// The array is allocated before the branch because both initializers write into it
				// by index. A clip with IsTimeBaseClip true is laid out by time; any other clip is
				// laid out by frame number.
				FrameCacheDataArray						= new FrameCacheData[uniqueFrames];

				if(clip.IsTimeBaseClip)
					InitializeTimeBasedClip();
				else
					InitializeFrameBasedClip();
			} // End of Try
			finally
			{
				strTraceMessage = "{0} exited";

				strTraceMessage = string.Format(strTraceMessage, "Parameterized VideoCacheData Ctor");

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "Parameterized VideoCacheData Ctor", strTraceMessage);
			} // End of Finally

		} // End of parameterized constructor


		//-------------------------------------------------------------------
		// Purpose:  Gets string resources from the resource manager in 
		//              format needed for the Page Cache caption. For 
		//              example, for 1 it returns "Frame 1" where frame is
		//              the localized write of "frame".
		//-------------------------------------------------------------------
		private string FormatFrameNum(int frameNum)
		{
			//------------------------
			// Local variables
			//------------------------
			const string METHOD_NAME  = "FormatFrameNum()";

			string strStatus	= null;
			string strFrameNum	= null;
			string strPreFix	= null; 

			try  //begin special catch
			{
				strStatus = "S T A R T";

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, METHOD_NAME, strStatus);

				//---------------------------------------------
				// Get the format string from the resources.
				// Format it as needed.  For example
				// Frame 1
				//---------------------------------------------
				strStatus = "Construct Formatted String.";

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, METHOD_NAME, strStatus);

				// The resource key "frame" supplies the localized label, and the number is then
				// written with the invariant culture. For frameNum 14 and a label "Frame", the
				// result is "Frame 14".
				strPreFix = PitResAssembly.StringResourceManager.GetString("frame");

				strFrameNum = string.Format("{0} {1}", strPreFix, 
									frameNum.ToString(System.Globalization.CultureInfo.InvariantCulture));

				strStatus = string.Format("Return Formatted Frame Number String ... [{0}]", strFrameNum);

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, METHOD_NAME, strStatus);

				return strFrameNum;
			} // End of Try

			catch (System.InvalidOperationException invalOpExcep)
			{
				// Each catch writes the exception message to the trace at Info level and throws
				// the same exception object on to the caller. Other exception types pass through
				// uncaught, and the finally trace runs in every case.
				strStatus = String.Format(" *** Invalid Operation Exception : {0}", invalOpExcep.Message);

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, METHOD_NAME, strStatus);

				throw invalOpExcep;
			} // End of catch
			catch (System.Resources.MissingManifestResourceException missingManResExcep)
			{
				strStatus = String.Format(" *** Missing Manifest Resource Exception : {0}", missingManResExcep.Message);

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, METHOD_NAME, strStatus);

				throw missingManResExcep;
			} // End of catch
			catch (System.ArgumentNullException argNullExcep)
			{
				strStatus = String.Format(" *** Argument Null Exception : {0}", argNullExcep.Message);

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, METHOD_NAME, strStatus);

				throw argNullExcep;
			} // End of catch
			finally
			{
				strStatus = "E N D";

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, METHOD_NAME, strStatus);
			} // End of Finally

		} // FormatFrameNum


		//-------------------------------------------------------------------
		// Purpose:  Gets string resources from the resource manager in 
		//              format needed for the Page Cache caption. The 
		//              frame time is converted to seconds and put after
		//              the localized write of "seconds".
		//-------------------------------------------------------------------
		private string FormatFrameTime(double frameTime)
		{
			//------------------------
			// Local variables
			//------------------------
			const string METHOD_NAME  = "FormatFrameTime()";

			string strStatus			= null;
			string strTime				= null;
			double dSeconds				= 0.0;
			string strTrailer			= null;

			try  //begin special catch
			{
				strStatus = "S T A R T";

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, METHOD_NAME, strStatus);

				strStatus = "Convert Frame Time From Milliseconds to Seconds.";

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, METHOD_NAME, strStatus);

				// Times are stored in milliseconds, so dividing by 1000 gives seconds: 2500 ms
				// becomes 2.5 s.
				dSeconds	= frameTime / 1000.0F;

				strStatus	= string.Format("   ... Frame Time = {0} Milliseconds  [{1} Seconds].", 
									frameTime.ToString(System.Globalization.CultureInfo.InvariantCulture), 
									dSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture));

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, METHOD_NAME, strStatus);

				//---------------------------------------------
				// Get the format string from the resources.
				// Format it as needed.
				//---------------------------------------------
				strStatus = "Construct Formatted String.";

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, METHOD_NAME, strStatus);

				strTrailer	= PitResAssembly.StringResourceManager.GetString("seconds");

				// The label from the "seconds" resource comes first and the number second. The
				// format ####0.00 gives at least one integer digit and exactly two decimals, so
				// 2.5 s prints as 2.50 and 0.333 s as 0.33.
				strTime = string.Format("{0} {1}", strTrailer, 
									dSeconds.ToString("####0.00"), 
										System.Globalization.CultureInfo.InvariantCulture
										);

				strStatus = string.Format("Return Formatted Frame Time String ... [{0}]", strTime);

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, METHOD_NAME, strStatus);

				return strTime;
			} // End of Try

			catch (System.InvalidOperationException invalOpExcep)
			{
				strStatus = string.Format(" *** Invalid Operation Exception : {0}", invalOpExcep.Message);

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, METHOD_NAME, strStatus);

				throw invalOpExcep;
			} // End of catch
			catch (System.Resources.MissingManifestResourceException missingManResExcep)
			{
				strStatus = string.Format(" *** Missing Manifest Resource Exception : {0}", missingManResExcep.Message);

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, METHOD_NAME, strStatus);

				throw missingManResExcep;
			} // End of catch
			catch (System.ArgumentNullException argNullExcep)
			{
				strStatus = string.Format(" *** Argument Null Exception : {0}", argNullExcep.Message);

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, METHOD_NAME, strStatus);

				throw argNullExcep;
			} // End of catch
			finally
			{
				strStatus = "E N D";

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, METHOD_NAME, strStatus);
			} // End of Finally

		} // End of FormatFrameTime


		//-------------------------------------------------------------------
		// Initializes cache, generates OSD names.    
		//-------------------------------------------------------------------

		private void InitializeFrameBasedClip()
		{
			//	Variables

			string strTraceMessage = string.Empty;
			int[] frameNumArray;
			double frameTime = 0;
			double frameNumDouble = 0.0;

			try
			{
				strTraceMessage = "{0} entered";

				strTraceMessage = string.Format(strTraceMessage, "InitializeFrameBasedClip");

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "InitializeFrameBasedClip", strTraceMessage);

				// The returned array has one frame number per slot, spread over NumOfFrames. For
				// 301 frames, slot 1 is (300 / 24) * 1 + 1 = 13.5, which Convert.ToInt32 rounds to
				// the even 14.
				frameNumArray = _FrameNumberData.GetFrameNumArray(_VideoClipData.NumOfFrames);

				for (int i = 0; i < frameNumArray.Length; i++)
				{
					FrameCacheData data			= new FrameCacheData();
	
					// Frame numbers are 1-based, so any value below 1 is forced to frame 1 with
					// time 0; the last slot when NumOfFrames is 0 is one such case. The array
					// returned by FrameNumberData is updated in place.
					if (frameNumArray[i] < 1)
					{
						frameNumArray[i] = 1;
						frameTime = 0;
					}
					else
					{
						// The time is the offset of the frame's start from the first frame: (frame
						// - 1) / FramesPerSecond seconds, then times 1000. Frame 14 at 30 frames
						// per second gives 13 / 30 = 0.4333 s, or about 433.33 ms, and frame 1
						// gives 0.
						frameNumDouble = Convert.ToDouble(frameNumArray[i] ) - 1;
						frameNumDouble /= _VideoClipData.FramesPerSecond;
						frameTime		= 1000.0d * frameNumDouble;

					} // End of Else

					data.FrameNum			= frameNumArray[i];
					data.FrameTimeMillisec	= frameTime;
					data.ExtractFlag		= false;
					data.FrameImageObj		= null;
					// The frame-number caption is taken from the clamped FrameNum, and the time
					// caption from the computed milliseconds.
					data.FrameNumCaption	= FormatFrameNum(data.FrameNum);
					data.FrameTimeCaption	= FormatFrameTime(frameTime); 

					// Slot i of the cache matches slot i of the frame array, so the cache order
					// follows FrameNumberData's fixed layout.
					_FrameCacheDataArray[i] = data;

				} // End of For Loop
			} // End of Try
			finally
			{
				strTraceMessage = "{0} exited";

				strTraceMessage = string.Format(strTraceMessage, "InitializeFrameBasedClip");

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "InitializeFrameBasedClip", strTraceMessage);
			} // End of Finally
		} // End of Initialize


		private void InitializeTimeBasedClip()
		{
			//	Variables

			string strTraceMessage = string.Empty;
			double[] frameTimeArray;
			double frameTime = 0;

			try
			{
				strTraceMessage = "{0} entered";

				strTraceMessage = string.Format(strTraceMessage, "InitializeTimeBasedClip");

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "InitializeTimeBasedClip", strTraceMessage);

				// Times are spread over DurationMillisecond by the same layout tables. For a 36000
				// ms clip, slot 1 uses a 25-image spacing at position 1: 36000 / 24 * 1 = 1500 ms,
				// captioned as 1.50 seconds. Slot 0 is 0, and the last slot is the full duration.
				frameTimeArray = _FrameNumberData.GetFrameTimeArray(_VideoClipData.DurationMillisecond);

				for (int i = 0; i < frameTimeArray.Length; i++)
				{
					frameTime = frameTimeArray[i];

					FrameCacheData data			= new FrameCacheData();
					
					// Time-based slots carry no frame number. FrameNum stays 0 and the number
					// caption is a single space rather than an empty string, so only the time
					// caption is meaningful.
					data.FrameNum				= 0;
					data.FrameTimeMillisec		= frameTime;
					data.ExtractFlag			= false;
					data.FrameImageObj			= null;
					data.FrameNumCaption		= " ";
					data.FrameTimeCaption		= FormatFrameTime(frameTime); 

					_FrameCacheDataArray[i] = data;

				} // End of For Loop
			} // End of Try
			finally
			{
				strTraceMessage = "{0} exited";

				strTraceMessage = string.Format(strTraceMessage, "InitializeTimeBasedClip");

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "InitializeTimeBasedClip", strTraceMessage);
			} // End of Finally
		} // End of Initialize



	} // End of Class
} // End of Namespace
