// Stand-in for the LEAD imaging toolkit's licence support class (LEAD.Support): feature unlocking.
// The keys the program passes are placeholders; this stand-in keeps every lockable feature locked
// (no key unlocks one, IsLocked stays true), so the program's own locked branches run.
namespace LEAD
{
	public sealed class Support
	{
		/// <summary>The lockable toolkit features, under each spelling the program uses.</summary>
		public enum FeatureConstants
		{
			Document = 1,
			Clean = Document,
			GifLzw = 2,
			GifLZW = GifLzw,
			TifLzw = 3,
			TifLZW = TifLzw,
			FpxExtensions = 4,
			FpxExtended = FpxExtensions,
			FlashPix = FpxExtensions,
			Pdf = 5,
			PDF = Pdf,
			PdfSupport = Pdf,
			PDFSupport = Pdf,
			Medical = 6
		}

		private Support()
		{
		}

		/// <summary>Takes a feature key. No key is accepted: the feature stays locked.</summary>
		public static void Unlock(FeatureConstants feature, string key)
		{
		}

		/// <summary>Every lockable feature stays locked.</summary>
		public static bool IsLocked(FeatureConstants feature)
		{
			return true;
		}
	}
}
