/*
 * A print option that carries an explicit executable path: ExecutePrintRequest finds this tag and
 * takes its Path attribute instead of resolving a built-in program.
 */
using IXVEVO.CUE.Utilities.PrintAppLaunchUtils;

namespace IXVEVO.CUE.Gallery.Utilities
{
	/// <summary>
	/// Summary description for PrintExePathPrintOption.
	/// </summary>
	public class PrintExePathPrintOption : PrintOption
	{
		public PrintExePathPrintOption (string printExePath) : base(TAG_NAME)
		{
			AddAttribute(PATH_ATTRIBUTE_NAME, printExePath);
		}

		public static readonly string TAG_NAME = "PrintExePath";
		public static readonly string PATH_ATTRIBUTE_NAME = "Path";
	}//PrintExePathPrintOption
}//namespace
