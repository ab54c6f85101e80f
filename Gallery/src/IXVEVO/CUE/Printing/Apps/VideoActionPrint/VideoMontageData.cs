/*
 * Holds one video's path, its clip data and a fixed nine-slot array of montage frame entries, and
 * renders them as a multi-line text summary. The constructor rejects an empty path and traces its
 * start, end and any NullReferenceException before rethrowing it. ToString traces the same way,
 * prints the clip fields, then prints every non-null frame slot.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;


namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
	/// <summary>
	/// The VideoMontageData class definition.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class VideoMontageData
	{
		#region Data/Class Members.
		private const string CLASSNAME			= "VideoMontageData";
		private string			_videoLocation;
		private VideoClipData	_videoData;
		private FrameImageData[] _montageImages;
		#endregion

		#region MSIL Property Methods

		public string VideoLocation
		{
			get	{ return _videoLocation; }
			// The public setters do no checks, so the constructor's empty-path rule does not hold
			// for values assigned later.
			set	{ _videoLocation = value; }
		}

		public VideoClipData VideoData
		{
			get	{ return _videoData; }
			set	{ _videoData = value; }
		}

		public FrameImageData[] MontageImages
		{
			get	{ return _montageImages; }
			set	{ _montageImages = value; }
		}
		#endregion

		#region Constructors.
		/// <summary>
		/// Constructor - Instanciate a montage for this video file.
		/// </summary>
		/// <param name="videoLocation"></param>
		public VideoMontageData(string videoLocation)
		{
			const string CONSTRUCT = "VideoMontageData Ctor";
			string  trace			= null;

			try 
			{
				// Start of function.
				trace = "S T A R T";
				VideoActionPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, CONSTRUCT, trace);

				trace = "Construct Field Members.";
				VideoActionPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Info, CLASSNAME, CONSTRUCT, trace);
				
				// A null path fails on Length with its own NullReferenceException; an empty string
				// throws explicitly. Both are traced in the catch below.
				if( videoLocation.Length == 0 )
				{
					throw new System.NullReferenceException("Null Video Location String.");
				}
				VideoLocation = videoLocation;

				// Create the VideoData class.
				VideoData = new VideoClipData();
				if(null == VideoData)
				{
					throw new System.NullReferenceException("Null VideoClipData Object Reference.");
				}

				// Always nine entries. ToString reads FrameNumber, time and location from every
				// filled one and skips entries that are still empty.
				MontageImages = new FrameImageData[9];
				if(null == MontageImages)
				{
					throw new System.NullReferenceException ("Null FrameImageData[] Object Reference.");
				}
			}
			catch (System.NullReferenceException e)
			{
				trace = String.Format(" *** Null Reference Exception : {0}", e.Message);
				VideoActionPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Info, CLASSNAME, CONSTRUCT, trace);
				// Rethrown after tracing so the caller still sees the failure, and the finally
				// still writes the exit trace.
				throw e;
			}
			finally
			{
				// Runs on success and failure alike, so each Enter trace gets a matching Exit
				// trace.
				trace = "E N D";
				VideoActionPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, CONSTRUCT, trace);
			}
		}
		#endregion

		#region Public virtual methods.
		/// <summary>
		/// ToString override.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			const string TOSTRING		= "ToString()";
			string		 trace			= null;
			string		 strReturnString;
			int			 k;

			try
			{
				// Start of function.
				trace = "S T A R T";
				VideoActionPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, TOSTRING, trace);
			
				// Create a data string.
				strReturnString  = "Montage Data:\n";
				strReturnString += string.Format("   Video Location    : {0}\n",
					VideoLocation);
				// If VideoData or MontageImages has been set to null through its setter, ToString
				// throws here or at the loop. No catch exists, but the finally still traces the
				// exit.
				strReturnString += string.Format("   Duration (millSec): {0}\n",
					VideoData.DurationMillisecond.ToString(CultureInfo.InvariantCulture));
				strReturnString += string.Format("   Frames Per Second : {0}\n",
					VideoData.FramesPerSecond.ToString(CultureInfo.InvariantCulture));
				strReturnString += string.Format("   Number of Frames  : {0}\n",
					VideoData.NumOfFrames.ToString(CultureInfo.InvariantCulture));
				strReturnString += string.Format("   Height            : {0}\n",
					VideoData.Height.ToString(CultureInfo.InvariantCulture));
				strReturnString += string.Format("   Width             : {0}\n", 
					VideoData.Width.ToString(CultureInfo.InvariantCulture));
				strReturnString += "   Montage Frame Image Data:\n";

				// Uses the array's actual Length rather than nine because the setter can swap in
				// an array of any size. Example: with only slots 0 and 4 filled, two three-line
				// frame blocks are printed.
				for(k=0; k < MontageImages.Length; k++)
				{
					if(null == MontageImages[k])
					{
						continue;
					}
					strReturnString += string.Format("      Frame Number : {0}\n",
						MontageImages[k].FrameNumber.ToString(CultureInfo.InvariantCulture));
					strReturnString += string.Format("         Frame Time: {0}\n",
						MontageImages[k].FrameTimeMillisecond.ToString(CultureInfo.InvariantCulture));
					strReturnString += string.Format("         Image Loc : {0}\n",
						MontageImages[k].ImageLocation);
				}

				// The string is built before the finally runs, so the exit trace comes after the
				// return value is ready.
				return(strReturnString);
			}
			finally
			{
				trace = "E N D";
				VideoActionPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, TOSTRING, trace);
			}
		}
		#endregion
	}
}
