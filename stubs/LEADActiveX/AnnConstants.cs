// Stand-in for the constants of the LEAD imaging toolkit's annotation interop (LTANNLib): the
// annotation tools and the annotation file formats.
namespace LTANNLib
{
	/// <summary>The tool a mouse drag on the view uses.</summary>
	public enum AnnToolConstants
	{
		/// <summary>Selects and moves annotations.</summary>
		ANNTOOL_POINTER = 0,
		ANNTOOL_ELLIPSE = 3,
		ANNTOOL_FREEHAND = 4,
		ANNTOOL_HILITE = 5,
		ANNTOOL_LINE = 7,
		ANNTOOL_NOTE = 8,
		ANNTOOL_POLYGON = 9,
		ANNTOOL_POLYLINE = 10,
		ANNTOOL_RECT = 11,
		ANNTOOL_STAMP = 13,
		ANNTOOL_TEXT = 14,
		ANNTOOL_BUTTON = 15,
		ANNTOOL_POINT = 16,
		ANNTOOL_PUSHPIN = 17,
		/// <summary>The mouse neither draws nor selects.</summary>
		ANNTOOL_NONE = 18,
		// Rubber stamps: a framed word.
		ANNTOOL_APPROVED = 32,
		ANNTOOL_ASSIGNED,
		ANNTOOL_CHECKED,
		ANNTOOL_CLATPRV,
		ANNTOOL_COPY,
		ANNTOOL_DRAFT,
		ANNTOOL_EXTENDED,
		ANNTOOL_FAX,
		ANNTOOL_FAXED,
		ANNTOOL_IMPORTANT,
		ANNTOOL_INVOICE,
		ANNTOOL_NOTICE,
		ANNTOOL_OFFICIAL,
		ANNTOOL_ONFILE,
		ANNTOOL_PAID,
		ANNTOOL_PASSED,
		ANNTOOL_PENDING,
		ANNTOOL_PROCESSED,
		ANNTOOL_RECEIVED,
		ANNTOOL_REJECTED,
		ANNTOOL_RELEASE,
		ANNTOOL_SENT,
		ANNTOOL_SHIPPED,
		ANNTOOL_TOPSECRET,
		ANNTOOL_URGENT,
		ANNTOOL_VOID
	}

	/// <summary>The format annotations are saved in.</summary>
	public enum AnnFMTConstants
	{
		/// <summary>The toolkit's own format.</summary>
		ANNFMT_NATIVE = 0
	}

	public delegate void AnnDrawnEventHandler(int hAnnObject);
	public delegate void AnnChangeEventHandler(int hAnnObject);
	public delegate void AnnMenuEventHandler(int hMenu);

	/// <summary>Stand-in for the toolkit's annotation menu object; the program only declares it.</summary>
	public class LEADRasterAnnMenuClass
	{
	}
}
