/*
 * Holds fixed macro tokens, each a name wrapped in dollar signs, exposed as static readonly
 * fields; the private constructor stops the class from being instantiated.
 */
namespace IXVEVO.CUE.Utilities.InteropServices.ContextManager
{
	/// <summary>
	/// Description for MacroStrings.
	/// </summary>
	public class MacroStrings
	{
		private MacroStrings()
		{
		}

		/// <summary>
		/// The values are static readonly rather than const, so they are read at run time instead
		/// of being copied into calling assemblies at compile time.
		/// </summary>
		public static readonly string EditorPluginsDir          = "$EditorPluginsDir$";
		public static readonly string PrintSubsystemPluginsDir  = "$PrintSubsystemPluginsDir$";
		public static readonly string ProgramDir                = "$ProgramDir$";
		public static readonly string ProjectsPluginsDir        = "$ProjectsPluginsDir$";
		public static readonly string ProjectsSpecsDir          = "$ProjectsSpecsDir$";
		public static readonly string ProjectsTemplatesDir      = "$ProjectsTemplatesDir$";
		public static readonly string UISkinsDir                = "$UISkinsDir$";
		public static readonly string SharedDataDir             = "$SharedDataDir$";
		public static readonly string UserLocalAppDataDir       = "$UserLocalAppDataDir$";
		public static readonly string PrintAppSpecsDir          = "$PrintAppSpecsDir$";
		public static readonly string DefLangAbbrev             = "$DefLangAbbrev$";
	}
}
