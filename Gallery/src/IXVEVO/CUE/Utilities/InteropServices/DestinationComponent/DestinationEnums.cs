/*
 * Declares the option sets for destinations, file and region types, layout, image type, OCR
 * language, TIFF compression and PDF type. The three [Flags] enums give each member its own bit,
 * so values combine with | and are tested with &. The other enums are plain single-choice values,
 * and some of their members share a number.
 */
using System;

namespace IXVEVO.CUE.Utilities.InteropServices.DestinationComponent
{
	/// <summary>
	/// Default works out to 0x5FFE: bits 1 to 12 plus bit 14.
	/// </summary>
	[Flags] public enum DestinationCategory
	{
		None                  = 0,   
		Hidden                = 1 << 0,   
		WordProcessor         = 1 << 1,   
		EMail                 = 1 << 2,   
		Fax                   = 1 << 3,   
		ImageEditor           = 1 << 4,   
		Printer               = 1 << 5,  
		EService              = 1 << 6,
		DocumentManagement    = 1 << 7,
		ImageManagement       = 1 << 8,
		Clipboard             = 1 << 9,
		WebUpload             = 1 << 10,
		WebApp				  = 1 << 11,
		EMailPortal			  = 1 << 12,
		DPC_SERVICES          = 1 << 13,
		OCR                   = 1 << 14,
		// every category a user can send to (all but Hidden and DPC_SERVICES)
		Default               = WordProcessor | EMail | Fax | ImageEditor | Printer | EService | DocumentManagement |
		                        ImageManagement | Clipboard | WebUpload | WebApp | EMailPortal | OCR
								 
	}

	[Flags] public enum FileType
	{
		None = 0,
		Txt = 1 << 0,
		Bmp = 1 << 1,
		Tif = 1 << 2,
		Rtf = 1 << 3,
		Wmf = 1 << 4,
		Htm = 1 << 5,
		Jpg = 1 << 6,
		Gif = 1 << 7,
		Dcx = 1 << 8,
		Pcx = 1 << 9,
		Pdf = 1 << 10,
		Hpd = 1 << 11,
		HPPdf = 1 << 12,
		Png	= 1 << 13,
		Fpx = 1 << 14,
		/// <summary>
		/// 0xffff sets bits 0 to 15, which covers every named bit (the highest is Fpx, bit 14) plus
		/// one unnamed bit.
		/// </summary>
		All = 0xffff
	}

	[Flags] public enum RegionType
	{
		None = 0,
		Photo = 1 << 0,
		Text = 1 << 1,	
		/// <summary>
		/// Addition binds tighter than a shift, so this is 1 &lt;&lt; 8 = 256, not 9.
		/// </summary>
		Drawing = 1 << 0 + 8,	
		All = 0xffff
	}

	public enum DpcLayoutMode
	{
		Flow = 0,
		Frame = 1,
		PagePreservation = 2,
		Body = 3
	};

	/// <summary>
	/// Not a flags enum: Any is its own value 3, not a combination of the others.
	/// </summary>
	public enum ImageType
	{
		Photo		   = 0,
		Text		   = 1,
		Mixed		   = 2,
		Any			   = 3,
		PDFOCR		   = 4
	};

	/// <summary>
	/// Names sharing a number, such as American and EnglishUS at 1, are aliases. The numbering
	/// skips values, for example 13 to 16.
	/// </summary>
	public enum DpcOcrLanguage
	{
		American        = 1,
		EnglishUS       = 1,
		German          = 2,
		French          = 3,
		Spanish         = 4,
		Italian         = 5,
		British         = 6,
		EnglishUK       = 6,
		Swedish         = 7,
		Danish          = 8,
		Norwegian       = 9,
		Dutch           = 10,
		Portuguese      = 11,
		Brazilian       = 12,
		Greek           = 17,
		Czech           = 18,
		Hungarian       = 19,
		Polish          = 20,
		Romanian        = 21,
		Slovak          = 22,
		Croatian        = 23,
		Slovenian       = 25,
		Finnish         = 29,
		Turkish         = 30,
		Russian         = 32,
		Ukrainian       = 34,
		Bulgarian       = 36,
		Japanese        = 37,
		Estonian        = 38,
		Lithuanian      = 39,
		Albanian        = 42,
		Catalan         = 43,
		Korean          = 55,
		ChineseSimplified  = 56,
		ChineseTraditional = 57
	};

	/// <summary>
	/// Internal, so visible only inside this assembly; the same holds for DpcPdfType.
	/// </summary>
	internal enum TIFCompression {
		None = 0,
		LZW = 1,
		CCITT = 2
	};

	internal enum DpcPdfType {
		Searchable = 0,
		NonSearchable = 1
	};
}
