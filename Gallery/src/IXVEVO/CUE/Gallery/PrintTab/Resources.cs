using System.Resources;

namespace IXVEVO.CUE.Gallery.PrintTab
{
	/// <summary>
	/// The strings of the print tab; ResourcesFactory hands out the one instance.
	/// </summary>
	public class Resources
	{
		private ResourceManager _StringResourceManager = null;

		public Resources()
		{
			// The base name is the namespace plus the embedded strings.resources file name.
			_StringResourceManager = new ResourceManager("IXVEVO.CUE.Gallery.PrintTab.strings", GetType().Assembly);
		}

		public ResourceManager StringResourceManager
		{
			get
			{
				return _StringResourceManager;
			}
		}

		// String Resources: lookup keys into the strings resources.
		public static readonly string HPPrint = "HPPrint";
		public static readonly string FailedHelp = "FailedHelp";
		public static readonly string HelpButtonText = "HelpButtonText";
		public static readonly string FileNotFound = "FileNotFound";
		public static readonly string CannotClose = "CannotClose";
		public static readonly string ComboEntry_inch = "ComboEntry_inch";
		public static readonly string ComboEntry_cm = "ComboEntry_cm";
		public static readonly string ComboEntry_mm = "ComboEntry_mm";
		public static readonly string MaxCustomSize = "MaxCustomSize";
		public static readonly string MinCustomSize = "MinCustomSize";
	}
}
