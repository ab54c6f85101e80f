using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.PrintTab;

namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
	/// <summary>
	/// This class encapsulates Video Action Print Project data.
	/// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(false)]
	public class VideoActionPrintData
	{
		#region Constants ...

		private const string	CLASSNAME = "VideoActionPrintData";

		#endregion

		#region Fields ...

		private int						_ActiveDesignSurfaceIndex;
		private bool					_frameNumberFlag;
		private bool					_frameTimeFlag;
		private GridSizeEnum			_gridSize;
		private string					_imageFolder;
		private int						_numCopies;
		private System.Drawing.Printing.PrintDocument	_printDoc;
		private string					_ProjectsTemplateFolderLoc;
		private string					_title;
		private bool					_titleFlag;
		private System.Drawing.Font		_UIFont;
		private StringCollection		_videoLocations;

		#endregion

		#region Properties ...

		/// <summary>
		/// Active Design Surface Index Property
		/// </summary>
		public int ActiveDesignSurfaceIndex
		{
			get {return _ActiveDesignSurfaceIndex;}
			set {_ActiveDesignSurfaceIndex = value;}
		}

		/// <summary>
		/// Frame Number Flag Property
		/// </summary>
		public bool FrameNumberFlag
		{
			get {return _frameNumberFlag;}
			set {_frameNumberFlag = value;}
		}

		/// <summary>
		/// Frame Time Flag Property
		/// </summary>
		public bool FrameTimeFlag
		{
			get {return _frameTimeFlag;}
			set {_frameTimeFlag = value;}
		}

		/// <summary>
		/// Grid Size Property
		/// </summary>
		public GridSizeEnum GridSize
		{
			get {return _gridSize;}
			set {_gridSize = value;}
		}

		/// <summary>
		/// Image Folder Property.
		/// </summary>
		public string ImageFolder
		{
			get {return _imageFolder;}
			set {_imageFolder = value;}
		}

		/// <summary>
		/// Number of Copies to Print.
		/// </summary>
		public int NumCopies
		{
			get {return _numCopies;}
			set {_numCopies = value;}
		}

		/// <summary>
		/// Print Document Property.
		/// </summary>
		public PrintDocument PrintDoc
		{
			get {return _printDoc;}
			set {_printDoc = value;}
		}

		/// <summary>
		/// Projects Template Folder Location Property.
		/// </summary>
		public string ProjectsTemplateFolderLoc
		{
			get {return _ProjectsTemplateFolderLoc;}
			set {_ProjectsTemplateFolderLoc = value;}
		}

		/// <summary>
		/// Project Title Property.
		/// </summary>
		public string Title
		{
			get {return _title;}
			set {_title = value;}
		}

		/// <summary>
		/// Title Flag Property, true = Print Project Title to Page.
		/// </summary>
		public bool TitleFlag
		{
			get {return _titleFlag;}
			set {_titleFlag = value;}
		}

		/// <summary>
		/// Application's User Interface Font
		/// </summary>
		public Font UIFont
		{
			get {return _UIFont;}
			set {_UIFont = value;}
		}

		/// <summary>
		/// String Collection of Video Location Paths
		/// </summary>
		public StringCollection VideoLocations
		{
			get {return _videoLocations;}
			set {_videoLocations = value;}
		}

		#endregion

		#region Methods ...

		#region Constructors ...

		/// <summary>
		/// Copy Constructor.
		/// </summary>
		/// <param name="printData">VideoActionPrintData.</param>
		public VideoActionPrintData(VideoActionPrintData printData)
		{
			const string	METHOD = "VideoActionPrintData()";

			int				count = 0;
			string			msg = null;

			
			try
			{
				msg = string.Format("{0} entered", METHOD);
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, METHOD, msg);

				msg = "Copy Field Members.";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, METHOD, msg);
				
				ActiveDesignSurfaceIndex = printData.ActiveDesignSurfaceIndex;
				FrameNumberFlag = printData.FrameNumberFlag;
				FrameTimeFlag = printData.FrameTimeFlag;
				GridSize = printData.GridSize;
				ImageFolder = printData.ImageFolder;
				NumCopies = printData.NumCopies;
				PrintDoc = printData.PrintDoc;
				ProjectsTemplateFolderLoc = printData.ProjectsTemplateFolderLoc;
				Title = printData.Title;
				TitleFlag = printData.TitleFlag;
				UIFont = printData.UIFont;
				
				// A null VideoLocations on the source is treated as an empty list. The default
				// constructor never creates this collection, so the copy then gets an empty one.
				count = (printData.VideoLocations == null) ? 0 : printData.VideoLocations.Count;
				// The list is rebuilt item by item so later edits to either copy's paths do not
				// show in the other. PrintDoc and UIFont above are shared references, not copies.
				VideoLocations = new StringCollection();
				for (int i = 0; i < count; i++)
				{
					VideoLocations.Add(printData.VideoLocations[i]);
				}
			}
			finally
			{
				msg = "E N D";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, METHOD, msg);
			}
		}

		/// <summary>
		/// Simple Constructor for Video Action Print Data.
		/// </summary>
		public VideoActionPrintData() 
		{
			const string	METHOD = "VideoActionPrintData()";
			
			string			msg = null;
			
			try
			{
				msg = string.Format("{0} entered", METHOD);
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, METHOD, msg);

				msg = "Assign Field Members.";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, METHOD, msg);
				
				// -1 means no design surface is active yet. Any code that indexes with this value
				// must check for it first.
				ActiveDesignSurfaceIndex	= -1;
				// PrintDoc, UIFont, Title, ImageFolder and VideoLocations all stay null here.
				// ToString and the copy constructor treat a null VideoLocations as an empty list.
				PrintDoc					= null;
				FrameNumberFlag				= false;
				FrameTimeFlag				= false;
				// The defaults are a 3x3 grid (9 frames per page) and one copy. They match the
				// fallbacks used by the conversion helpers below.
				GridSize					= GridSizeEnum.Grid_3x3;
				NumCopies					= 1;
				TitleFlag					= false;
				UIFont						= null;
			}
			finally
			{
				msg = "E N D";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, METHOD, msg);
			}
		}

		/// <summary>
		/// Constructor for VideoActionPrintData.
		/// </summary>
		/// <param name="printDoc">Print Document.</param>
		/// <param name="frameNumberFlag">Frame Number Flag.</param>
		/// <param name="frameTimeFlag">Frame Time Flag.</param>
		/// <param name="titleFlag">Title Flag.</param>
		/// <param name="numCopies">Number of Copies.</param>
		/// <param name="gridSize">Grid Size.</param>
		/// <param name="uiFont">User Interface Font.</param>
		public VideoActionPrintData(

					PrintDocument	printDoc,
					bool			frameNumberFlag,
					bool			frameTimeFlag,
					bool			titleFlag,
					int				numCopies,
					GridSizeEnum	gridSize,
					Font			uiFont)
		{
			const string	METHOD = "VideoActionPrintData(...)";
			
			string			msg = null;
			
			try
			{
				msg = string.Format("{0} entered", METHOD);
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, METHOD, msg);

				msg = "Assign Field Members.";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, METHOD, msg);
				
				// The active surface index is always reset to -1, even when the other settings
				// come from the caller. numCopies is stored without any range check, so zero or a
				// negative value passes through unchanged.
				ActiveDesignSurfaceIndex	= -1;
				PrintDoc					= printDoc;
				FrameNumberFlag				= frameNumberFlag;
				FrameTimeFlag				= frameTimeFlag;
				GridSize					= gridSize;
				NumCopies					= numCopies;
				TitleFlag					= titleFlag;
				UIFont						= uiFont;
			}
			finally
			{
				msg = "E N D";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, METHOD, msg);
			}
		}

		#endregion

		/// <summary>
		/// Static helper method to convert enumeration to number of Frames Per Page.
		/// </summary>
		/// <param name="gridSize">GridSizeEnum.</param>
		/// <returns>int Frames Per Page.</returns>
		public static int FramesPerPageFromGridSize(GridSizeEnum gridSize)
		{
			const string	METHOD = "FramesPerPageFromGridSize()";
			
			string			msg = string.Empty;
			const int		DEFAULT_NUM = 9;

			int				rval;
			
			try
			{
				msg = string.Format("{0} entered", METHOD);
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, METHOD, msg);

				// The mapping is the square of the grid side, for example Grid_4x4 gives 4 x 4 =
				// 16. Adding a new GridSizeEnum value needs a case here and in the three helpers
				// below, or it quietly falls back to 9.
				switch (gridSize)
				{
					case GridSizeEnum.Grid_2x2:
						rval = 4;
						break;

					case GridSizeEnum.Grid_3x3:
						rval = 9;
						break;

					case GridSizeEnum.Grid_4x4:
						rval = 16;
						break;

					case GridSizeEnum.Grid_5x5:
						rval = 25;
						break;

					default:
						msg = string.Format("Un-Recognized Grid Size [{0}]", gridSize.ToString(CultureInfo.InvariantCulture));
						// The throw is caught a few lines below. An unknown value is only traced,
						// and the caller always gets 9 back instead of an exception.
						throw new Exception(msg);
				}
			}
			catch (Exception exc)
			{
				msg = string.Format(" *** Exception : {0}\nSetting Frames Per Page to {1}!", exc.Message, DEFAULT_NUM.ToString(CultureInfo.InvariantCulture));

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, METHOD, msg);
			
				rval = DEFAULT_NUM;

			}
			finally
			{
				msg = "E N D";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, METHOD, msg);
			}

			return(rval);
		}

		/// <summary>
		/// Frames per Page from Grid Size Index.
		/// </summary>
		/// <param name="gridSizeIndex">Grid size Index as int.</param>
		/// <returns>Frames per Page.</returns>
		public static int FramesPerPageFromGridSizeIndex(int gridSizeIndex)
		{
			const string	METHOD = "FramesPerPageFromGridSizeIndex()";

			string			msg = string.Empty;
			const int		DEFAULT_NUM = 9;

			int				rval;
			
			try
			{
				msg = string.Format("{0} entered", METHOD);
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, METHOD, msg);

				// Indexes 0 to 3 follow the grid order 2x2, 3x3, 4x4, 5x5.
				// GridSizeIndexFromFramesPerPage must keep the same order for the two to
				// round-trip, for example index 2 gives 16 and 16 gives index 2 again.
				switch (gridSizeIndex)
				{
					case 0:
						rval = 4;
						break;

					case 1:
						rval = 9;
						break;

					case 2:
						rval = 16;
						break;

					case 3:
						rval = 25;
						break;

					default:
						msg = string.Format("Un-Recognized Grid Size Index [{0}]", gridSizeIndex.ToString(CultureInfo.InvariantCulture));
						// Any index outside 0 to 3, including negatives, is caught below and
						// yields 9 frames per page.
						throw new Exception(msg);
				}
			}
			catch (Exception exc)
			{
				msg = string.Format(" *** Exception : {0}\nSetting Frames Per Page to {1}!", exc.Message, DEFAULT_NUM.ToString(CultureInfo.InvariantCulture));

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, METHOD, msg);
			
				rval = DEFAULT_NUM;

			}
			finally
			{
				msg = "E N D";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, METHOD, msg);
			}

			return(rval);
		}


		/// <summary>
		/// Static helper method to convert number to GridSizeEnum
		/// </summary>
		/// <param name="framesPerPage"></param>
		/// <returns>GridSizeEnum</returns>
		public static GridSizeEnum GridSizeFromFramesPerPage(int framesPerPage)
		{
			const string	METHOD = "GridSizeFromFramesPerPage()";
			
			string			msg = string.Empty;
			GridSizeEnum	rval;
			
			try
			{
				msg = string.Format("{0} entered", METHOD);
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, METHOD, msg);

				// Only exact squares 4, 9, 16 and 25 are accepted. A value such as 10 is not
				// rounded to the nearest grid; it falls back to Grid_3x3.
				switch (framesPerPage)
				{
					case 4:
						rval = GridSizeEnum.Grid_2x2;
						break;

					case 9:
						rval = GridSizeEnum.Grid_3x3;
						break;

					case 16:
						rval = GridSizeEnum.Grid_4x4;
						break;

					case 25:
						rval = GridSizeEnum.Grid_5x5;
						break;

					default:
						msg = string.Format("Un-Recognized Frames Per Page [{0}]", framesPerPage.ToString(CultureInfo.InvariantCulture));
						throw new Exception(msg);
				}
			}
			catch (Exception exc)
			{
				// The fallback Grid_3x3 matches DEFAULT_NUM = 9 in the helpers above, so a bad
				// input gives a consistent 3x3 layout whichever helper is used.
				msg = string.Format(" *** Exception : {0}\nSetting Grid Size to 3x3!", exc.Message);

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, METHOD, msg);
			
				rval = GridSizeEnum.Grid_3x3;

			}
			finally
			{
				msg = "E N D";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, METHOD, msg);
			}

			return(rval);
		}


		/// <summary>
		/// Grid Size Index from number Frames per Page.
		/// </summary>
		/// <param name="framesPerPage">Frame per Page as int.</param>
		/// <returns>Grid Size Index (int).</returns>
		public static int GridSizeIndexFromFramesPerPage(int framesPerPage)
		{
			const string	METHOD = "GridSizeIndexFromFramesPerPage()";
			
			string			msg = string.Empty;
			int				rval;
			
			try
			{
				msg = string.Format("{0} entered", METHOD);
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, METHOD, msg);

				switch (framesPerPage)
				{
					case 4:
						rval = 0;
						break;

					case 9:
						rval = 1;
						break;

					case 16:
						rval = 2;
						break;

					case 25:
						rval = 3;
						break;

					default:
						msg = string.Format("Un-Recognized Frames Per Page [{0}]", framesPerPage.ToString(CultureInfo.InvariantCulture));
						throw new Exception(msg);
				}
			}
			catch (Exception exc)
			{
				// Index 1 is the 3x3 grid, the same fallback as the other helpers.
				msg = string.Format(" *** Exception : {0}\n Setting index to 1!", exc.Message);

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, METHOD, msg);
			
				rval = 1;

			}
			finally
			{
				msg = "E N D";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, METHOD, msg);
			}

			return(rval);
		}

		/// <summary>
		/// Overriden ToString Method.
		/// </summary>
		/// <returns>Formatted string to use for display/diagnostics.</returns>
		public override string ToString()
		{
			const string		METHOD = "ToString()";

			string				msg = null;
			string				rval;

			int					count;
			
			try
			{
				msg = string.Format("{0} entered", METHOD);
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, METHOD, msg);

				msg = "Construct String.";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, METHOD, msg);

				rval = "Video Action Print Data:\n";

				rval += string.Format("   Frame Number Flag : {0}\n", FrameNumberFlag.ToString(CultureInfo.InvariantCulture));
				rval += string.Format("   Frame Time Flag   : {0}\n", FrameTimeFlag.ToString(CultureInfo.InvariantCulture));
				rval += string.Format("   Title             : {0}\n", Title);
				rval += string.Format("   Image Folder      : {0}\n", ImageFolder);
				
				// Title and ImageFolder may be null and then format as empty text. A null
				// VideoLocations is treated as an empty list.
				count = (VideoLocations == null) ? 0 : VideoLocations.Count;
				for (int i = 0; i < count; i++)
				{
					rval += string.Format("   Video Location [{0}] : {1}\n", i, VideoLocations[i]);
				}
			}
			finally
			{
				msg = "E N D";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, METHOD, msg);
			}

			return(rval);
		}
		#endregion

	}
}
