/*
 * Holds the integer IDs that select standard comments and EXIF and GPS fields when reading or
 * writing through the LeadTools metadata manager. The IDs fall into separate ranges: 0 to 9 for
 * basic text comments, 21 to 40 for camera fields, 0x29 to 0x43 (41 to 67) for GPS fields, and
 * 0x9f to 0xf4 for further EXIF and GPS fields. No two constants share a value, so any of them can
 * serve together as switch case labels.
 */
namespace IXVEVO.CUE.Imaging
{
	/// <summary>
	/// Provides the IDs of strings that can be set and retrieved to
	/// standard comments to image files by LeadTool's MetadataManager class.
	/// </summary>
	public sealed class LTStandardComment
	{
		/// <summary>
		/// The private constructor blocks instances, because the class only carries constants.
		/// </summary>
		private LTStandardComment()
		{	
		}

		#region StandardComment IDs

		/// <summary>
		/// The first ten IDs are declared out of numeric order, but together they cover 0 through 9
		/// with no gaps.
		/// </summary>
		public const int szArtist					= 0;
		public const int szDesc						= 3;
		public const int szMake						= 5;
		public const int SzCopyright				= 1;
		public const int SzDateTime					= 2;
		public const int SzHostComp					= 4;
		public const int SzModel					= 6;
		public const int SzNameOfDoc				= 7;
		public const int SzNameOfPage				= 8;
		public const int SzSoftware					= 9;
		public const int ExifVersion				= 21;
		public const int SzDateTimeOriginal			= 22;
		public const int SzDateTimeDigitized		= 23;
		public const int ShutterSpeedValue			= 24;
		public const int Aperture					= 25;
		public const int Brightness					= 26;
		public const int ExposureBias				= 27;
		public const int MaxAperture				= 28;
		public const int SubjectDistance			= 29;
		public const int MeteringMode				= 30;
		public const int LightSource				= 31;
		/// <summary>
		/// Inside this class, Flash, Contrast, Saturation and Sharpness resolve to these int
		/// constants rather than to the same-named enums in the namespace.
		/// </summary>
		public const int Flash						= 32;
		public const int FocalLength				= 33;
		public const int ExposureTime				= 34;
		public const int FNumber					= 35;
		public const int MakerNote					= 36;
		public const int UserComment				= 37;
		public const int SzSubsecTime				= 38;
		public const int SzSubsecTimeOriginal		= 39;
		public const int SzSubsecTimeDigitized		= 40;
		//This IDs below are from Sec 4.6.8. in exif v. 2.2, 
		public const int Exposureprogram			= 0xa0;
		public const int Szspectralsensitivity		= 0xa1;
		public const int Szrelatedsoundfile			= 0xa4;
		public const int Flashenergy				= 0xa5;
		public const int Spatialfrequencyresponse	= 0xa6;
		public const int Focalplanexresolution		= 0xa7;
		public const int Focalplaneyresolution		= 0xa8;
		public const int Exposureindex				= 0xaa;
		public const int Sensingmethod				= 0xab;
		public const int Optoelectriccoefficient	= 0xa3;
		public const int Subjectlocation			= 0xa9;
		public const int Filesource					= 0xac;
		public const int Scenetype					= 0xad;
		public const int Cfapattern					= 0xae;
		public const int SubjectArea				= 0xe3;

		/// <summary>
		/// ColorSpace at 0x9f (159) sits just below the 0xa0 block, and 0xe3 to 0xef (227 to 239)
		/// form a second unbroken run.
		/// </summary>
		public const int ColorSpace					= 0x9f;
		public const int ExposureMode				= 0xe5;
		public const int CustomRendered				= 0xe4;
		public const int WhiteBalance				= 0xe6;
		public const int SceneCaptureType			= 0xe9;
		public const int GainControl				= 0xea;
		public const int DigitalZoomRatio			= 0xe7;
		public const int FocalLengthIn35mmFilm		= 0xe8;
		public const int Contrast					= 0xeb;
		public const int Sharpness					= 0xed;
		public const int Saturation					= 0xec;
		public const int DeviceSettingDescription	= 0xee;
		public const int SubjectDistanceRange		= 0xef;

		//Below are GPS(Global Positioning System)IDs from Sec 4.6.6 of exif v2.2,
		public const int GpsVersionid				= 0x29;
		/// <summary>
		/// The GPS run starts at 0x29 (41), right after SzSubsecTimeDigitized at 40, and continues
		/// without gaps to 0x43 (67).
		/// </summary>
		public const int GpsLatituderef				= 0x2a;
		public const int GpsLatitude				= 0x2b;
		public const int GpsLongituderef			= 0x2c;
		public const int GpsLongitude				= 0x2d;
		public const int GpsAltituderef				= 0x2e;
		public const int GpsAltitude				= 0x2f;
		public const int GpsTimestamp				= 0x30;
		public const int GpsSatellites				= 0x31;
		public const int GpsStatus					= 0x32;
		public const int GpsMeasuremode				= 0x33;
		public const int GpsDop						= 0x34;
		public const int GpsSpeedref				= 0x35;
		public const int GpsSpeed					= 0x36;
		public const int GpsTrackref				= 0x37;
		public const int GpsTrack					= 0x38;
		public const int GpsImgdirectionref			= 0x39;
		public const int GpsImgdirection			= 0x3a;
		public const int GpsMapdatum				= 0x3b;
		public const int GpsDestlatituderef			= 0x3c;
		public const int GpsDestlatitude			= 0x3d;
		public const int GpsDestlongitudere			= 0x3e;
		public const int GpsDestlongitude			= 0x3f;
		public const int GpsDestbearingref			= 0x40;
		public const int GpsDestbearing				= 0x41;
		public const int GpsDestdistanceref			= 0x42;
		public const int GpsDestdistance			= 0x43;
		/// <summary>
		/// The remaining GPS IDs sit at 0xf1 to 0xf4 (241 to 244), just past the 0xef EXIF run.
		/// </summary>
		public const int GpsProcessingMethod		= 0xf1;
		public const int GpsAreaInformation			= 0xf2;
		public const int GpsDateStamp				= 0xf3;
		public const int GpsDifferential			= 0xf4;
	    public const int IsoSpeedRatings			= 0xa2;
    
		#endregion

	}
}
