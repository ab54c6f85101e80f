using System;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using IXVEVO.CUE.Gallery.PrintTab;


namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{

	/// <summary>
	/// This class holds, for each variation of the number of frames
	/// per page, how the frames will be distributed.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class FrameNumberData
	{
		#region Class Constants

		//	Constants //
		private const string CLASSNAME = "FrameNumberData";
		//	Unique Frames For Timelapse & Whole 4, 9, 16 & 25 Collage SKUs //
		private const int UNIQUE_FRAMES = 37; //UniqueImages

		#endregion	//	End of Class Constants //

		//	Fields //
		private int[][]		_IndexArray;
		/// <summary>
		/// Indexed by slot: the layout size (4, 9, 16 or 25) whose even spacing places that slot.
		/// </summary>
		private int[] _NumImagesArray;
		/// <summary>
		/// Indexed by slot: the slot's position within the layout named in NumImagesArray. Position
		/// p of an n-frame layout lies at fraction p/(n-1) of the clip. For example, slot 12 is 4
		/// frames at position 1, which is one third of the way in.
		/// </summary>
		private int[] _NumImagesIndexArray;

		#region Public Properties for Accessing Members

		public int[][] IndexArray
		{
			get { return _IndexArray; }
		}

		public int[] NumImagesArray
		{
			get { return _NumImagesArray; }
		}

		public int[] NumImagesIndexArray
		{
			get { return _NumImagesIndexArray; }
		}

		#endregion	//	End of Public Properties for Accessing Variables //

		/// <summary>
		/// Default Constructor
		/// </summary>
		public FrameNumberData()
		{
			//	Local variables

			string	strTraceMessage = string.Empty;

			strTraceMessage = "{0} entered";

			strTraceMessage = string.Format(strTraceMessage, "FrameNumberData Ctor");

			VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "FrameNumberData Ctor", strTraceMessage);

			try
			{
				// Jagged Array consisting of 4 rows having different number of elements.
				_IndexArray		= new int[ 4 ][];

				//	4 Frames
				_IndexArray[0]	= new int[4];
				//	9 Frames
				_IndexArray[1]	= new int[9];
				//	16 Frames
				_IndexArray[2]	= new int[16];
				//	25 Frames
				_IndexArray[3]	= new int[25];

				//
				//	Row of Frames per page Index array for frame numbers and
				//		frame timelapse values for 4 Frames.
				//
				_IndexArray[0][0] = 0;
				// Each value here must be a slot whose NumImagesArray entry is 4 and whose
				// NumImagesIndexArray entry equals its column. Slot 12 gives 4 and 1 for column 1.
				_IndexArray[0][1] = 12;
				_IndexArray[0][2] = 24;
				_IndexArray[0][3] = 36;

				//
				//	Row of Frames per page Index array for frame numbers and
				//		frame timelapse values for 9 Frames.
				//
				_IndexArray[1][0] = 0;
				// As for 4 frames: each slot listed here has layout 9 and a position equal to its
				// column. For example, slot 4 gives 9 and 1.
				_IndexArray[1][1] = 4;
				_IndexArray[1][2] = 9;
				_IndexArray[1][3] = 13;
				_IndexArray[1][4] = 18;
				_IndexArray[1][5] = 23;
				_IndexArray[1][6] = 27;
				_IndexArray[1][7] = 32;
				_IndexArray[1][8] = 36;

				//
				//	Row of Frames per page Index array for frame numbers and
				//		frame timelapse values for 16 Frames.
				//
				_IndexArray[2][0] = 0;
				// Each slot listed here has layout 16 and a position equal to its column. For
				// example, slot 2 gives 16 and 1.
				_IndexArray[2][1] = 2;
				_IndexArray[2][2] = 5;
				_IndexArray[2][3] = 7;
				_IndexArray[2][4] = 10;
				_IndexArray[2][5] = 12;
				_IndexArray[2][6] = 14;
				_IndexArray[2][7] = 17;
				_IndexArray[2][8] = 19;
				_IndexArray[2][9] = 22;
				_IndexArray[2][10] = 24;
				_IndexArray[2][11] = 26;
				_IndexArray[2][12] = 29;
				_IndexArray[2][13] = 31;
				_IndexArray[2][14] = 34;
				_IndexArray[2][15] = 36;

				//
				//	Row of Frames per page Index array for frame numbers and
				//		frame timelapse values for 25 Frames.
				//
				_IndexArray[3][0] = 0;
				// Each slot listed here has layout 25 and a position equal to its column. For
				// example, slot 1 gives 25 and 1.
				_IndexArray[3][1] = 1;
				_IndexArray[3][2] = 3;
				_IndexArray[3][3] = 4;
				_IndexArray[3][4] = 6;
				_IndexArray[3][5] = 8;
				_IndexArray[3][6] = 9;
				_IndexArray[3][7] = 11;
				_IndexArray[3][8] = 12;
				_IndexArray[3][9] = 13;
				_IndexArray[3][10] = 15;
				_IndexArray[3][11] = 16;
				_IndexArray[3][12] = 18;
				_IndexArray[3][13] = 20;
				_IndexArray[3][14] = 21;
				_IndexArray[3][15] = 23;
				_IndexArray[3][16] = 24;
				_IndexArray[3][17] = 25;
				_IndexArray[3][18] = 27;
				_IndexArray[3][19] = 28;
				_IndexArray[3][20] = 30;
				_IndexArray[3][21] = 32;
				_IndexArray[3][22] = 33;
				_IndexArray[3][23] = 35;
				_IndexArray[3][24] = 36;

				// Slots are ordered by their place in the clip. Slots 0 and 36 are the first and
				// last frames, and their entries are overwritten by the callers.
				_NumImagesArray					= new int[ UNIQUE_FRAMES ];

				_NumImagesArray[0]			= 4;	//  4 Frames Per Page
				_NumImagesArray[1]			= 25;	// 25 Frames Per Page
				_NumImagesArray[2]			= 16;	// 16 Frames Per Page
				_NumImagesArray[3]			= 25;	// 25 Frames Per Page
				_NumImagesArray[4]			=  9;	//  9 Frames Per Page
				_NumImagesArray[5]			= 16;	// 16 Frames Per Page
				_NumImagesArray[6]			= 25;	// 25 Frames Per Page
				_NumImagesArray[7]			= 16;	// 16 Frames Per Page
				_NumImagesArray[8]			= 25;	// 25 Frames Per Page

				_NumImagesArray[9]			=  9;	//  9 Frames Per Page
				_NumImagesArray[10]			= 16;	// 16 Frames Per Page
				_NumImagesArray[11]			= 25;	// 25 Frames Per Page
				_NumImagesArray[12]			=  4;	//  4 Frames Per Page
				_NumImagesArray[13]			=  9;	//  9 Frames Per Page
				_NumImagesArray[14]			= 16;	// 16 Frames Per Page
				_NumImagesArray[15]			= 25;	// 25 Frames Per Page
				_NumImagesArray[16]			= 25;	// 25 Frames Per Page
				_NumImagesArray[17]			= 16;	// 16 Frames Per Page

				_NumImagesArray[18]			=  9;	//  9 Frames Per Page
				_NumImagesArray[19]			= 16;	// 16 Frames Per Page
				_NumImagesArray[20]			= 25;	// 25 Frames Per Page
				_NumImagesArray[21]			= 25;	// 25 Frames Per Page
				_NumImagesArray[22]			= 16;	// 16 Frames Per Page
				_NumImagesArray[23]			=  9;	//  9 Frames Per Page
				_NumImagesArray[24]			=  4;	//  4 Frames Per Page
				_NumImagesArray[25]			= 25;	// 25 Frames Per Page
				_NumImagesArray[26]			= 16;	// 16 Frames Per Page

				_NumImagesArray[27]			=  9;	//  9 Frames Per Page
				_NumImagesArray[28]			= 25;	// 25 Frames Per Page
				_NumImagesArray[29]			= 16;	// 16 Frames Per Page
				_NumImagesArray[30]			= 25;	// 25 Frames Per Page
				_NumImagesArray[31]			= 16;	// 16 Frames Per Page
				_NumImagesArray[32]			=  9;	//  9 Frames Per Page
				_NumImagesArray[33]			= 25;	// 25 Frames Per Page
				_NumImagesArray[34]			= 16;	// 16 Frames Per Page
				_NumImagesArray[35]			= 25;	// 25 Frames Per Page

				// The slot-36 entries (4 and 3) mark the last frame as position 3 of 4, which is
				// the end of the clip.
				_NumImagesArray[36]			= 4;	//  4 Frames Per Page, e.g. Last (36th) Frame

				// This must stay in step with NumImagesArray entry by entry. Changing one without
				// the other moves a frame to a different place in the clip.
				_NumImagesIndexArray			= new int[ UNIQUE_FRAMES ];

				_NumImagesIndexArray[0]			= 0;
				_NumImagesIndexArray[1]			= 1;
				_NumImagesIndexArray[2]			= 1;
				_NumImagesIndexArray[3]			= 2;
				_NumImagesIndexArray[4]			= 1;
				_NumImagesIndexArray[5]			= 2;
				_NumImagesIndexArray[6]			= 4;
				_NumImagesIndexArray[7]			= 3;
				_NumImagesIndexArray[8]			= 5;

				_NumImagesIndexArray[9]			= 2;
				_NumImagesIndexArray[10]		= 4;
				_NumImagesIndexArray[11]		= 7;
				_NumImagesIndexArray[12]		= 1;
				_NumImagesIndexArray[13]		= 3;
				_NumImagesIndexArray[14]		= 6;
				_NumImagesIndexArray[15]		= 10;
				_NumImagesIndexArray[16]		= 11;
				_NumImagesIndexArray[17]		= 7;

				_NumImagesIndexArray[18]		= 4;
				_NumImagesIndexArray[19]		= 8;
				_NumImagesIndexArray[20]		= 13;
				_NumImagesIndexArray[21]		= 14;
				_NumImagesIndexArray[22]		= 9;
				_NumImagesIndexArray[23]		= 5;
				_NumImagesIndexArray[24]		= 2;
				_NumImagesIndexArray[25]		= 17;
				_NumImagesIndexArray[26]		= 11;

				_NumImagesIndexArray[27]		= 6;
				_NumImagesIndexArray[28]		= 19;
				_NumImagesIndexArray[29]		= 12;
				_NumImagesIndexArray[30]		= 20;
				_NumImagesIndexArray[31]		= 13;
				_NumImagesIndexArray[32]		= 7;
				_NumImagesIndexArray[33]		= 22;
				_NumImagesIndexArray[34]		= 14;
				_NumImagesIndexArray[35]		= 23;

				_NumImagesIndexArray[36]		= 3;

			} // End of Try
			finally
			{
				strTraceMessage = "{0} exited";

				strTraceMessage = string.Format(strTraceMessage, "FrameNumberData Ctor");

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "FrameNumberData Ctor", strTraceMessage);
			} // End of Finally

		} // End of Default Constructor


		/// <summary>
		/// Returns the 1-based frame number for each of the 37 slots of a clip that has
		/// totalFramesInClip frames.
		/// </summary>
		public int[] GetFrameNumArray(int totalFramesInClip)
		{
			//	Local variables

			string		strTraceMessage = string.Empty;
			double		dFrameNum = 0;
			double		dFrames = 0;
			double		dNumImages = 0;
			double		dIndex = 0;
			int			iIndex = 0;

			strTraceMessage = "{0} entered";

			strTraceMessage = string.Format(strTraceMessage, "GetFrameNumArray ... All Unique Frames Signature");

			VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "GetFrameNumArray ... All Unique Frames Signature", strTraceMessage);

			try
			{
				int[]			iFrameNumArray	= new int[UNIQUE_FRAMES];

				dFrames	= (double)totalFramesInClip;

				// The first and last slots are skipped here and set exactly after the loop.
				for (int i=1; i<(UNIQUE_FRAMES-1); i++)
				{
					dNumImages  = (double)_NumImagesArray[ i ];
					iIndex		= _NumImagesIndexArray[ i ];
					dIndex		= (double)iIndex;

					// Frame = (total - 1) / (n - 1) * position + 1. For example, 101 frames at
					// slot 12 (n = 4, position 1) gives 100 / 3 * 1 + 1 = 34.33, which becomes 34.
					dFrameNum	= ((dFrames - 1.0F) / (dNumImages - 1.0)) * dIndex + 1.0F;

					// The result is clamped to 1..total. Convert.ToInt32 rounds halves to the
					// nearest even number.
					if (dFrameNum < 0.1)
						iFrameNumArray[ i ] = 1;
					else if (dFrameNum > ((double)totalFramesInClip))
						iFrameNumArray[ i ] = totalFramesInClip;
					else
						iFrameNumArray[ i ] = Convert.ToInt32(dFrameNum);

				} // For
    
				iFrameNumArray[ 0 ] = 1;
				iFrameNumArray[ UNIQUE_FRAMES - 1 ] = totalFramesInClip;

				return iFrameNumArray;
			} // End of Try
			finally
			{
				strTraceMessage = "{0} exited";

				strTraceMessage = string.Format(strTraceMessage, "GetFrameNumArray ... All Unique Frames Signature");

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "GetFrameNumArray ... All Unique Frames Signature", strTraceMessage);
			} // End of Finally

		} // End of GetFrameNumArray


		/// <summary>
		/// Returns frame numbers for a single page of 4, 9, 16 or 25 frames. Any other count throws
		/// ArgumentException.
		/// </summary>
		public int[] GetFrameNumArray(int totalFramesInClip, int framesPerPage)
		{
			//	Local variables

			string		strTraceMessage = string.Empty;
			double		dFrameNum = 0;
			double		dNumImages = 0;
			double		dFrames = 0;
			double		dBuffer = 0;
			int			iIndex = 0;


			int[] formatArray;

			strTraceMessage = "{0} entered";

			strTraceMessage = string.Format(strTraceMessage, "GetFrameNumArray ... Frames Per Page Signature");

			VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "GetFrameNumArray ... Frames Per Page Signature", strTraceMessage);

			try
			{
				dFrames	= (double)totalFramesInClip;
				dNumImages = (double)framesPerPage;

				switch (framesPerPage)
				{
					case 4:  formatArray  = GetIndexArray(FramesPerPageIndex.Frames04Index);
							 break;
								     
					case 9:  formatArray  = GetIndexArray(FramesPerPageIndex.Frames09Index);
							 break;

					case 16: formatArray  = GetIndexArray(FramesPerPageIndex.Frames16Index);
							 break;

					case 25: formatArray  = GetIndexArray(FramesPerPageIndex.Frames25Index);
							 break;

					default: strTraceMessage = string.Format("Invalid Number of Frames "
															+ "Per Page [{0}].",
															framesPerPage.ToString());

							 VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, 
															CLASSNAME, "GetFrameNumArray "
															+ "... Frames Per Page Signature", 
															strTraceMessage);

							 throw new ArgumentException(strTraceMessage);
				}// End of Select

				int[]			iFrameNumArray	= new int[framesPerPage];

				// The same spacing as the overload above, but without the +1 offset and without
				// the upper clamp. For example, 101 frames with 4 per page gives 100 / 3 * 1 =
				// 33.33, which becomes 33 for column 1.
				for (int i=1; i<(framesPerPage-1); i++)
				{
					// Looks up the slot's layout and position through the layout row, so shared
					// slots are spaced by their own layout.
					dNumImages	= (double)_NumImagesArray[ formatArray[i] ];
					iIndex		= _NumImagesIndexArray[ formatArray[i] ];
			        dBuffer		= (double)iIndex;

					dFrameNum	= ((dFrames - 1.0F) / (dNumImages - 1.0)) * dBuffer;
			                    
					if (dFrameNum < 0.01)
						iFrameNumArray[ i ] = 1;
					else
						iFrameNumArray[ i ] = Convert.ToInt32(dFrameNum);

				} // For
    
				// The first and last entries are always frame 1 and the full frame count.
				iFrameNumArray[ 0 ] = 1;
				iFrameNumArray[ framesPerPage - 1 ] = totalFramesInClip;

				return iFrameNumArray;
			} // End of Try
			finally
			{
				strTraceMessage = "{0} exited";

				strTraceMessage = string.Format(strTraceMessage, "GetFrameNumArray ... Frames Per Page Signature");

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "GetFrameNumArray ... Frames Per Page Signature", strTraceMessage);
			} // End of Finally

		} // End of GetFrameNumArray


		/// <summary>
		/// Returns the time in milliseconds of each of the 37 slots, using the same spacing as the
		/// frame numbers.
		/// </summary>
		public double[] GetFrameTimeArray(double clipDurationInMillisec)
		{
			//	Local variables

			string		strTraceMessage = string.Empty;
			double		dFrameTime = 0.0F;
			double		dNumImages = 0.0F;
			double		dIndex = 0.0F;
			int			iIndex = 0;

			strTraceMessage = "{0} entered";

			strTraceMessage = string.Format(strTraceMessage, "GetFrameTimeArray ... All Unique Frames Signature");

			VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "GetFrameTimeArray ... All Unique Frames Signature", strTraceMessage);

			try
			{
				double[]		dFrameTimeArray = new double[UNIQUE_FRAMES];

				for (int i=1; i<(UNIQUE_FRAMES-1); i++)
				{
					dNumImages  = (double)_NumImagesArray[ i ];
					iIndex		= _NumImagesIndexArray[ i ];
					dIndex		= (double)iIndex;

					// Time = duration / (n - 1) * position. For example, 9000 ms at slot 12 (n =
					// 4, position 1) gives 3000 ms.
					dFrameTime	= clipDurationInMillisec / (dNumImages - 1.0F) * dIndex;

					// Results below 0.01 ms are stored as exactly 0.
					if (dFrameTime < 0.01)
						dFrameTimeArray[ i ] = 0.0F;
					else
						dFrameTimeArray[ i ] = dFrameTime;

				} // For
    
				dFrameTimeArray[ 0 ] = 0.0F;
				dFrameTimeArray[ UNIQUE_FRAMES - 1 ] = clipDurationInMillisec;

				return dFrameTimeArray;
			} // End of Try
			finally
			{
				strTraceMessage = "{0} exited";

				strTraceMessage = string.Format(strTraceMessage, "GetFrameTimeArray ... All Unique Frames Signature");

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "GetFrameTimeArray ... All Unique Frames Signature", strTraceMessage);
			} // End of Finally

		} // End of GetFrameTimeArray


		/// <summary>
		/// Returns the times for a single page of 4, 9, 16 or 25 frames. Any other count throws
		/// ArgumentException.
		/// </summary>
		public double[] GetFrameTimeArray(double clipDurationInMillisec, int framesPerPage)
		{
			//	Local variables

			string		strTraceMessage = string.Empty;
			double		dFrameTime = 0.0F;
			double		dNumImages = 0.0F;
			double		dIndex = 0.0F;
			int			iIndex = 0;

			strTraceMessage = "{0} entered";

			strTraceMessage = string.Format(strTraceMessage, "GetFrameTimeArray ... Frames Per Page Signature");

			VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "GetFrameTimeArray ... Frames Per Page Signature", strTraceMessage);

			try
			{
				dNumImages  = (double)framesPerPage;
			    
				int[]	formatArray;

				switch (framesPerPage)
				{
					case 4:  formatArray  = GetIndexArray(FramesPerPageIndex.Frames04Index);
							 break;

					case 9:  formatArray  = GetIndexArray(FramesPerPageIndex.Frames09Index);
							 break;

					case 16: formatArray  = GetIndexArray(FramesPerPageIndex.Frames16Index);
							 break;

					case 25: formatArray  = GetIndexArray(FramesPerPageIndex.Frames25Index);
							 break;

					default: strTraceMessage = string.Format("Invalid Number of Frames "
															+ "Per Page [{0}].",
															framesPerPage.ToString());

							 VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, 
																CLASSNAME, "GetFrameTimeArray "
															  + "... Frames Per Page Signature", strTraceMessage);

							 throw new ArgumentException(strTraceMessage);
				}// Switch

				double[]	dFrameTimeArray	= new double[framesPerPage];

				for (int i=1; i<(framesPerPage-1); i++)
				{
					dNumImages	= (double)_NumImagesArray[ formatArray[i] ];
					iIndex		= _NumImagesIndexArray[ formatArray[i] ];
					dIndex		= (double)iIndex;

					// For example, 9000 ms with 9 per page gives column 2 at 9000 / 8 * 2 = 2250
					// ms.
					dFrameTime	= clipDurationInMillisec / (dNumImages - 1.0F) * dIndex;

					if (dFrameTime < 0.01)
						dFrameTimeArray[ i ] = 0.0F;
					else
						dFrameTimeArray[ i ] = dFrameTime;

				} // For
    
				// The endpoints are pinned to 0 and the full duration so the page always spans the
				// whole clip.
				dFrameTimeArray[ 0 ] = 0.0F;
				dFrameTimeArray[ framesPerPage - 1 ] = clipDurationInMillisec;

				return dFrameTimeArray;
			} // End of Try
			finally
			{
				strTraceMessage = "{0} exited";

				strTraceMessage = string.Format(strTraceMessage, "GetFrameTimeArray ... Frames Per Page Signature");

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "GetFrameTimeArray ... Frames Per Page Signature", strTraceMessage);
			} // End of Finally

		} // End of GetFrameTimeArray


		public int[] GetIndexArray(FramesPerPageIndex frames)
		{
			//	Local variables

			string		strTraceMessage = string.Empty;
			int			iSel = 0;

			strTraceMessage = "{0} entered";

			strTraceMessage = string.Format(strTraceMessage, "GetIndexArray");

			VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "GetIndexArray", strTraceMessage);

			try
			{
				// The enum's numeric value is used directly as the row number, so it must lie in
				// 0..3.
				iSel = Convert.ToInt32(frames);

				return _IndexArray[iSel];
			} // End of Try
			finally
			{
				strTraceMessage = "{0} exited";

				strTraceMessage = string.Format(strTraceMessage, "GetIndexArray");

				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "GetIndexArray", strTraceMessage);
			} // End of Finally
		} // End of GetIndexArray


	} // End of Class


} // End of Namespace
