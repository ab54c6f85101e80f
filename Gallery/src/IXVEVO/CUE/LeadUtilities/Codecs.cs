/*
 * Wraps one LEAD Codecs instance and passes each call on to it unchanged. Every property and
 * method works on that same object, so GetInfo, the Info properties, PDFOptions, Load and Save all
 * share its state. Dispose releases the object and sets the field to null. After that, any other
 * member throws a NullReferenceException, so no member may be used after Dispose.
 */
using System;
using System.Drawing;
using LEAD.Drawing.Imaging.Codecs;

namespace IXVEVO.CUE.LeadUtilities
{
	/// <summary>
	/// A thin holder of one imaging-toolkit Codecs object: file information (pages, size,
	/// resolution, format), loading and saving pages and stamps, and the PDF options the loads use.
	/// </summary>
	public class Codecs : IDisposable
	{
		/// <summary>
		/// Created together with the wrapper and owned by it; only Dispose releases it.
		/// </summary>
		private LEAD.Drawing.Imaging.Codecs.Codecs _Codecs = new LEAD.Drawing.Imaging.Codecs.Codecs();

		public Codecs()
		{
		}

		public PDFOptions PDFOptions
		{
			get { return _Codecs.PDFOptions; }
			set { _Codecs.PDFOptions = value; }
		}

		public int InfoTotalPages
		{
			get { return _Codecs.InfoTotalPages; }
		}

		public Size InfoSize
		{
			get { return _Codecs.InfoSize; }
		}

		public Size InfoResolutionSize
		{
			get { return _Codecs.InfoResolutionSize; }
		}

		public LEAD.Drawing.Imaging.ImageFormat InfoImageFormat
		{
			get { return _Codecs.InfoImageFormat; }
		}

		public LEAD.Drawing.Imaging.PixelFormat InfoPixelFormat
		{
			get { return _Codecs.InfoPixelFormat; }
		}

		/// <summary>Reads the information of the file's first page.</summary>
		public void GetInfo(string fileName)
		{
			// Fixed to page 1 with no flags; use the overload below for another page or other
			// flags.
			_Codecs.GetInfo(fileName, 1, LEAD.Drawing.Imaging.Codecs.Codecs.GetInfoFlagsConstants.None);
		}

		public void GetInfo(string fileName, int page, LEAD.Drawing.Imaging.Codecs.Codecs.GetInfoFlagsConstants flags)
		{
			_Codecs.GetInfo(fileName, page, flags);
		}

		public void Load(LEAD.Drawing.Image image, string fileName, LEAD.Drawing.Imaging.PixelFormat pixelFormat, int firstPage, int lastPage)
		{
			_Codecs.Load(image, fileName, pixelFormat, firstPage, lastPage);
		}

		public void LoadStamp(LEAD.Drawing.Image image, string fileName)
		{
			_Codecs.LoadStamp(image, fileName);
		}

		public void Save(LEAD.Drawing.Image image, string fileName, LEAD.Drawing.Imaging.ImageFormat format, LEAD.Drawing.Imaging.PixelFormat pixelFormat)
		{
			_Codecs.Save(image, fileName, format, pixelFormat);
		}

		public void Dispose()
		{
			// The null check makes a second Dispose call do nothing.
			if (_Codecs != null)
			{
				_Codecs.Dispose();
				// Clearing the field is what keeps a repeated Dispose from releasing the object
				// twice.
				_Codecs = null;
			}
		}
	}
}
