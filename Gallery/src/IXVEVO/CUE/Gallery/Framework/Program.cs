using System;
using System.IO;
using System.Windows.Forms;
using IXVEVO.CUE.Windows.Forms;

namespace IXVEVO.CUE.Gallery.Framework
{
	/// <summary>
	/// The gallery's start: one instance per user session, whose main window holds the tabs.
	/// </summary>
	public sealed class Program
	{
		public const string UniqueName = "IXVEVO.CUE.Gallery";

		private Program() { }

		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			GalleryFramework window = new GalleryFramework(args);
			SingletonApplication.Run(window, UniqueName);
			// A later start only signals the running one: it leaves its command line where that one's window takes it.
			if (!window.IsDisposed && args.Length > 0)
				File.WriteAllLines(LaterStartArguments, args);
		}

		/// <summary>The file in the temp folder (beside the single-instance lock) a later start leaves its command line in.</summary>
		public static string LaterStartArguments
		{
			get { return Path.Combine(Path.GetTempPath(), UniqueName + ".args"); }
		}
	}
}
