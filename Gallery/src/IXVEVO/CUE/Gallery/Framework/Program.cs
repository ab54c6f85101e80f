using System;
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
			SingletonApplication.Run(new GalleryFramework(args), UniqueName);
		}
	}
}
