/*
 * Holds eight fixed GUID strings in braces, one per project type, as compile-time constants, so
 * callers can refer to each ID by name instead of repeating the literal.
 */
namespace IXVEVO.CUE.Gallery.Interfaces
{
	/// <summary>
	/// allow for passing create args when we switch to this desktop
	/// </summary>
	public struct CreateTabProjectIDs
	{
		/// <summary>
		/// Being const, each value is copied into any assembly that uses it at build time, so
		/// changing one here has no effect on those callers until they are rebuilt.
		/// </summary>
		public const string AlbumPages = "{6085B0C5-8019-4c3f-ADB6-7B8668563B2B}";

		public const string AtenaShokunin = "{5AEBF78A-B87D-41d0-B69E-DB04661AEEE2}";

		public const string Brochures = "{7ADD3D6F-67FC-4aeb-A738-263E39CA9E22}";

		public const string Calendars = "{EAA91C6D-368C-42ba-ADED-C834D1DC8FF1}";

		public const string CDLabels = "{FA07770B-9AC3-4cdb-A463-B7A9290374AA}";

		public const string Flyers = "{BB18BFBC-BB4F-43bf-AAED-B63A0A4BE7AB}";

		public const string GreetingCards = "{B439E359-B2DF-4336-AD0E-E567C24D365C}";

		public const string Panoramas = "{5B6E89FF-8CCF-4d81-B5A8-44D4A7BDD003}";
	}

}
