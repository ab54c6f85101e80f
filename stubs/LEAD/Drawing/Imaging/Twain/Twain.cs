// Stand-in for the LEAD imaging toolkit's TWAIN scanner interface (LEAD.Drawing.Imaging.Twain.Twain).
// A scanner is a device; this plain stand-in offers one source, "Image File Scanner", whose scanned
// page is the image file named by the environment variable GALLERY_SCAN_IMAGE. With the variable
// unset or its file missing, Acquire scans nothing and reports Cancel.
using System;
using System.IO;
using System.Windows.Forms;

namespace LEAD.Drawing.Imaging.Twain
{
	public class AcquirePageEventArgs : EventArgs
	{
		private LEAD.Drawing.Image _Image;

		public AcquirePageEventArgs(LEAD.Drawing.Image image)
		{
			_Image = image;
		}

		/// <summary>The scanned page.</summary>
		public LEAD.Drawing.Image Image
		{
			get { return _Image; }
		}
	}

	public class Twain
	{
		/// <summary>The environment variable naming the image file the stand-in source scans.</summary>
		public const string PageFileVariable = "GALLERY_SCAN_IMAGE";
		private const string SourceName = "Image File Scanner";

		public delegate void AcquirePageDelegate(object sender, AcquirePageEventArgs e);

		public enum UserInterfaceConstants
		{
			NoUI = 0,
			UseUI = 1
		}

		/// <summary>Raised for each scanned page.</summary>
		public event AcquirePageDelegate OnAcquirePage;

		private bool _InSession;
		private string _AcquireSource;

		public Twain()
		{
		}

		public void InitSession(IWin32Window owner)
		{
			_InSession = true;
		}

		public void EndSession()
		{
			_InSession = false;
			_AcquireSource = null;
		}

		public int GetSourceCount()
		{
			CheckSession();
			return 1;
		}

		public string GetSourceName(int index)
		{
			CheckSession();
			if (index != 0)
				throw new LEAD.Exception(LEAD.Exception.InvalidParameter, "No TWAIN source " + index + ".");
			return SourceName;
		}

		public void SetAcquireSourceName(string name)
		{
			CheckSession();
			if (name != SourceName)
				throw new LEAD.Exception(LEAD.Exception.NotFound, "No TWAIN source named " + name + ".");
			_AcquireSource = name;
		}

		/// <summary>Scans: the page file becomes one page (OnAcquirePage). OK when a page was scanned,
		/// Cancel when the source has no page.</summary>
		public DialogResult Acquire(UserInterfaceConstants flags)
		{
			CheckSession();
			string file = Environment.GetEnvironmentVariable(PageFileVariable);
			if (string.IsNullOrEmpty(file) || !File.Exists(file))
				return DialogResult.Cancel;
			// The page belongs to the handler, which may keep it.
			LEAD.Drawing.Image page = LEAD.Drawing.Image.FromFile(file);
			if (OnAcquirePage != null)
				OnAcquirePage(this, new AcquirePageEventArgs(page));
			return DialogResult.OK;
		}

		private void CheckSession()
		{
			if (!_InSession)
				throw new LEAD.Exception(LEAD.Exception.InvalidParameter, "No TWAIN session.");
		}
	}
}
