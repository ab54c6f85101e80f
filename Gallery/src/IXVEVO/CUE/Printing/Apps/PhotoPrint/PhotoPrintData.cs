using System.Drawing.Printing;

namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
	/// <summary>
	/// A plain holder: the setters do no checks.
	/// </summary>
	public class PhotoPrintData
	{
		#region Data Members
		private PackageSelectionOption	_PackageSelectionOption;
		private ImagesToPrintOption		_ImagesToPrintOption;
		/// <summary>
		/// Null until a caller assigns it, since the constructor sets no document.
		/// </summary>
		private PrintDocument			_PrintDocument;
		private PaperTypes				_PaperType;
		private TemplateRegion			_TemplateRegion;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public PhotoPrintData()
		{
			// Defaults are package 1, all images, Letter paper and the US template.
			_PackageSelectionOption = PackageSelectionOption.PACKAGE_1;
			_ImagesToPrintOption	= ImagesToPrintOption.ALL_IMAGES;
			_PaperType				= PaperTypes.Letter;
			_TemplateRegion			= TemplateRegion.US;
		}
		#endregion	// Data Members

		#region Properties
		/// <summary>
		/// Package selection option.
		/// </summary>
		public PackageSelectionOption PackageSelectionOption
		{
			get { return _PackageSelectionOption; }
			set { _PackageSelectionOption = value; }
		}

		/// <summary>
		/// Images to print option.
		/// </summary>
		public ImagesToPrintOption ImagesToPrintOption
		{
			get { return _ImagesToPrintOption; }
			set { _ImagesToPrintOption = value; }
		}

		/// <summary>
		/// Print document to use.
		/// </summary>
		public PrintDocument PrintDocument
		{
			get { return _PrintDocument; }
			set { _PrintDocument = value; }
		}

		/// <summary>
		/// Paper type selected.
		/// </summary>
		public PaperTypes PaperType
		{
			get { return _PaperType; }
			set { _PaperType = value; }
		}

		/// <summary>
		/// Template country region
		/// </summary>
		public TemplateRegion TemplateRegion
		{
			get { return _TemplateRegion; }
			set { _TemplateRegion = value; }
		}
		#endregion	// Properties
	}
}
