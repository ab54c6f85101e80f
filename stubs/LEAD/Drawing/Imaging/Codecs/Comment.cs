// Stand-in for the LEAD imaging toolkit's metadata comment (LEAD.Drawing.Imaging.Codecs.Comment):
// one EXIF/TIFF/GPS tag value. Each comment type maps onto the tag it is stored in (see Tags).
// The type numbers are those the program's own LTStandardComment lists.
using System;
using System.Collections.Generic;

namespace LEAD.Drawing.Imaging.Codecs
{
	public class Comment
	{
		public enum TypeConstants
		{
			EXIF_ARTIST = 0,
			COPYRIGHT_STRING = 1,
			DATETIME = 2,
			IMAGE_CAPTION = 3,
			COMPUTERIDNUMBER = 4,
			MAKER = 5,
			MODEL = 6,
			DOCUMENTTYPE = 7,
			PAGE_NAME = 8,
			SOFTWARE = 9,
			ORIENTATION = 10,
			PAGE_NO = 11,
			// Comment kinds of other file formats: a JPEG/TIFF file has no tag for them, so
			// they are never found in one and are not written to one.
			SELTIMERSHUTTERSPEED = 12,
			CAMERAAUTHOR = 13,
			DATEANDTIME = 14,
			DIGICAMERA = 15,
			DIRECTORYNAME = 16,
			EXIF_CAMERA_OWENER = 17,
			ORGANIZATION = 18,
			PIXEL_MAP = 19,
			SOURCE_COLOR_SAMPLING = 20,
			ExifVersion = 21,
			EXIFDATETIME = 22,
			DateTimeDigitized = 23,
			ShutterSpeedValue = 24,
			Aperture = 25,
			Brightness = 26,
			ExposureBias = 27,
			MaxAperture = 28,
			SubjectDistance = 29,
			MeteringMode = 30,
			LightSource = 31,
			Flash = 32,
			FocalLength = 33,
			ExposureTime = 34,
			FNumber = 35,
			MakerNote = 36,
			ExifUserComment = 37,
			SubsecTime = 38,
			SubsecTimeOriginal = 39,
			SubsecTimeDigitized = 40,
			GPSVERSIONID = 0x29,
			GPSLATITUDEREF = 0x2a,
			GPSLATITUDE = 0x2b,
			GPSLONGITUDEREF = 0x2c,
			GPSLONGITUDE = 0x2d,
			GPSALTITUDEREF = 0x2e,
			GPSALTITUDE = 0x2f,
			GPSTIMESTAMP = 0x30,
			GPSSATELLITES = 0x31,
			GPSSTATUS = 0x32,
			GPSMEASUREMODE = 0x33,
			GPSDOP = 0x34,
			GPSSPEEDREF = 0x35,
			GPSSPEED = 0x36,
			GPSTRACKREF = 0x37,
			GPSTRACK = 0x38,
			GPSIMGDIRECTIONREF = 0x39,
			GPSIMGDIRECTION = 0x3a,
			GPSMAPDATUM = 0x3b,
			GPSDESTLATITUDEREF = 0x3c,
			GPSDESTLATITUDE = 0x3d,
			GPSDESTLONGITUDEREF = 0x3e,
			GPSDESTLONGITUDE = 0x3f,
			GPSDESTBEARINGREF = 0x40,
			GPSDESTBEARING = 0x41,
			GPSDESTDISTANCEREF = 0x42,
			GPSDESTDISTANCE = 0x43,
			LOCATION = 0x44,
			KEYWORD = 0x45,
			PART_NO = 0x46,
			RECORD_NO = 0x47,
			TITLE = 0x48,
			SECURITY_STRING = 0x49,
			SERIAL_NO = 0x4a,
			LEADTOOLS_NAME = 0x4b,
			M_WATERMARK = 0x4c,
			ColorSpace = 0x9f,
			ExposureProgram = 0xa0,
			SpectralSensitivity = 0xa1,
			IsoSpeedRatings = 0xa2,
			Oecf = 0xa3,
			RELATED_SOUNDFILE = 0xa4,
			FlashEnergy = 0xa5,
			SpatialFrequencyResponse = 0xa6,
			FocalPlaneXResolution = 0xa7,
			FocalPlaneYResolution = 0xa8,
			SubjectLocation = 0xa9,
			ExposureIndex = 0xaa,
			SensingMethod = 0xab,
			FileSource = 0xac,
			SceneType = 0xad,
			CfaPattern = 0xae,
			SubjectArea = 0xe3,
			CustomRendered = 0xe4,
			ExposureMode = 0xe5,
			WhiteBalance = 0xe6,
			DigitalZoomRatio = 0xe7,
			FocalLengthIn35mmFilm = 0xe8,
			SceneCaptureType = 0xe9,
			GainControl = 0xea,
			Contrast = 0xeb,
			Saturation = 0xec,
			Sharpness = 0xed,
			DeviceSettingDescription = 0xee,
			SubjectDistanceRange = 0xef,
			GPSPROCESSINGMETHOD = 0xf1,
			GPSAREAINFORMATION = 0xf2,
			GPSDATESTAMP = 0xf3,
			GPSDIFFERENTIAL = 0xf4
		}

		/// <summary>How a comment's value is held.</summary>
		public enum DataTypeConstants
		{
			/// <summary>byte[]: EXIF BYTE and UNDEFINED values.</summary>
			ByteArray = 1,
			/// <summary>string: EXIF ASCII values.</summary>
			String = 2,
			/// <summary>short[]: EXIF SHORT values.</summary>
			ShortArray = 3,
			/// <summary>int[] of numerator/denominator pairs: EXIF SRATIONAL values.</summary>
			IntArray = 4,
			/// <summary>int[] (unsigned bits) of numerator/denominator pairs: EXIF RATIONAL values.</summary>
			UIntArray = 5
		}

		private TypeConstants _Type;
		private byte[] _ByteArray;
		private int[] _IntArray;
		private short[] _ShortArray;
		private string _String;

		public Comment()
		{
		}

		public TypeConstants Type
		{
			get { return _Type; }
			set { _Type = value; }
		}

		public DataTypeConstants DataType
		{
			get
			{
				ExifTag tag = ExifTag.For(_Type);
				return tag == null ? DataTypeConstants.ByteArray : tag.DataType;
			}
		}

		public byte[] ByteArray
		{
			get { return _ByteArray; }
			set { _ByteArray = value; }
		}

		public int[] IntArray
		{
			get { return _IntArray; }
			set { _IntArray = value; }
		}

		public short[] ShortArray
		{
			get { return _ShortArray; }
			set { _ShortArray = value; }
		}

		public string String
		{
			get { return _String; }
			set { _String = value; }
		}

		/// <summary>Drops the value (the type stays).</summary>
		public void Clear()
		{
			_ByteArray = null;
			_IntArray = null;
			_ShortArray = null;
			_String = null;
		}

		internal Comment Copy()
		{
			Comment copy = new Comment();
			copy._Type = _Type;
			copy._ByteArray = _ByteArray == null ? null : (byte[]) _ByteArray.Clone();
			copy._IntArray = _IntArray == null ? null : (int[]) _IntArray.Clone();
			copy._ShortArray = _ShortArray == null ? null : (short[]) _ShortArray.Clone();
			copy._String = _String;
			return copy;
		}
	}

	/// <summary>Where a comment type lives in an EXIF/TIFF file: the directory, the tag number and its
	/// EXIF field type.</summary>
	internal sealed class ExifTag
	{
		internal const int Ifd0 = 0, ExifIfd = 1, GpsIfd = 2;
		internal const ushort BYTE = 1, ASCII = 2, SHORT = 3, LONG = 4, RATIONAL = 5, UNDEFINED = 7, SLONG = 9, SRATIONAL = 10;

		internal readonly int Directory;
		internal readonly ushort Tag;
		internal readonly ushort FieldType;

		private ExifTag(int directory, ushort tag, ushort fieldType)
		{
			Directory = directory;
			Tag = tag;
			FieldType = fieldType;
		}

		internal Comment.DataTypeConstants DataType
		{
			get
			{
				switch (FieldType)
				{
					case ASCII: return Comment.DataTypeConstants.String;
					case SHORT: return Comment.DataTypeConstants.ShortArray;
					case RATIONAL: return Comment.DataTypeConstants.UIntArray;
					case SRATIONAL: return Comment.DataTypeConstants.IntArray;
					default: return Comment.DataTypeConstants.ByteArray;
				}
			}
		}

		private static readonly Dictionary<Comment.TypeConstants, ExifTag> _Tags = new Dictionary<Comment.TypeConstants, ExifTag>();

		private static void Add(Comment.TypeConstants type, int directory, int tag, ushort fieldType)
		{
			_Tags[type] = new ExifTag(directory, (ushort) tag, fieldType);
		}

		internal static ExifTag For(Comment.TypeConstants type)
		{
			ExifTag tag;
			return _Tags.TryGetValue(type, out tag) ? tag : null;
		}

		internal static IEnumerable<KeyValuePair<Comment.TypeConstants, ExifTag>> All
		{
			get { return _Tags; }
		}

		static ExifTag()
		{
			Add(Comment.TypeConstants.EXIF_ARTIST, Ifd0, 0x013b, ASCII);
			Add(Comment.TypeConstants.COPYRIGHT_STRING, Ifd0, 0x8298, ASCII);
			Add(Comment.TypeConstants.DATETIME, Ifd0, 0x0132, ASCII);
			Add(Comment.TypeConstants.IMAGE_CAPTION, Ifd0, 0x010e, ASCII);
			Add(Comment.TypeConstants.COMPUTERIDNUMBER, Ifd0, 0x013c, ASCII);
			Add(Comment.TypeConstants.MAKER, Ifd0, 0x010f, ASCII);
			Add(Comment.TypeConstants.MODEL, Ifd0, 0x0110, ASCII);
			Add(Comment.TypeConstants.DOCUMENTTYPE, Ifd0, 0x010d, ASCII);
			Add(Comment.TypeConstants.PAGE_NAME, Ifd0, 0x011d, ASCII);
			Add(Comment.TypeConstants.SOFTWARE, Ifd0, 0x0131, ASCII);
			Add(Comment.TypeConstants.ORIENTATION, Ifd0, 0x0112, SHORT);
			Add(Comment.TypeConstants.PAGE_NO, Ifd0, 0x0129, SHORT);
			Add(Comment.TypeConstants.ExifVersion, ExifIfd, 0x9000, UNDEFINED);
			Add(Comment.TypeConstants.EXIFDATETIME, ExifIfd, 0x9003, ASCII);
			Add(Comment.TypeConstants.DateTimeDigitized, ExifIfd, 0x9004, ASCII);
			Add(Comment.TypeConstants.ShutterSpeedValue, ExifIfd, 0x9201, SRATIONAL);
			Add(Comment.TypeConstants.Aperture, ExifIfd, 0x9202, RATIONAL);
			Add(Comment.TypeConstants.Brightness, ExifIfd, 0x9203, SRATIONAL);
			Add(Comment.TypeConstants.ExposureBias, ExifIfd, 0x9204, SRATIONAL);
			Add(Comment.TypeConstants.MaxAperture, ExifIfd, 0x9205, RATIONAL);
			Add(Comment.TypeConstants.SubjectDistance, ExifIfd, 0x9206, RATIONAL);
			Add(Comment.TypeConstants.MeteringMode, ExifIfd, 0x9207, SHORT);
			Add(Comment.TypeConstants.LightSource, ExifIfd, 0x9208, SHORT);
			Add(Comment.TypeConstants.Flash, ExifIfd, 0x9209, SHORT);
			Add(Comment.TypeConstants.FocalLength, ExifIfd, 0x920a, RATIONAL);
			Add(Comment.TypeConstants.ExposureTime, ExifIfd, 0x829a, RATIONAL);
			Add(Comment.TypeConstants.FNumber, ExifIfd, 0x829d, RATIONAL);
			Add(Comment.TypeConstants.MakerNote, ExifIfd, 0x927c, UNDEFINED);
			Add(Comment.TypeConstants.ExifUserComment, ExifIfd, 0x9286, UNDEFINED);
			Add(Comment.TypeConstants.SubsecTime, ExifIfd, 0x9290, ASCII);
			Add(Comment.TypeConstants.SubsecTimeOriginal, ExifIfd, 0x9291, ASCII);
			Add(Comment.TypeConstants.SubsecTimeDigitized, ExifIfd, 0x9292, ASCII);
			Add(Comment.TypeConstants.GPSVERSIONID, GpsIfd, 0x00, BYTE);
			Add(Comment.TypeConstants.GPSLATITUDEREF, GpsIfd, 0x01, ASCII);
			Add(Comment.TypeConstants.GPSLATITUDE, GpsIfd, 0x02, RATIONAL);
			Add(Comment.TypeConstants.GPSLONGITUDEREF, GpsIfd, 0x03, ASCII);
			Add(Comment.TypeConstants.GPSLONGITUDE, GpsIfd, 0x04, RATIONAL);
			Add(Comment.TypeConstants.GPSALTITUDEREF, GpsIfd, 0x05, BYTE);
			Add(Comment.TypeConstants.GPSALTITUDE, GpsIfd, 0x06, RATIONAL);
			Add(Comment.TypeConstants.GPSTIMESTAMP, GpsIfd, 0x07, RATIONAL);
			Add(Comment.TypeConstants.GPSSATELLITES, GpsIfd, 0x08, ASCII);
			Add(Comment.TypeConstants.GPSSTATUS, GpsIfd, 0x09, ASCII);
			Add(Comment.TypeConstants.GPSMEASUREMODE, GpsIfd, 0x0a, ASCII);
			Add(Comment.TypeConstants.GPSDOP, GpsIfd, 0x0b, RATIONAL);
			Add(Comment.TypeConstants.GPSSPEEDREF, GpsIfd, 0x0c, ASCII);
			Add(Comment.TypeConstants.GPSSPEED, GpsIfd, 0x0d, RATIONAL);
			Add(Comment.TypeConstants.GPSTRACKREF, GpsIfd, 0x0e, ASCII);
			Add(Comment.TypeConstants.GPSTRACK, GpsIfd, 0x0f, RATIONAL);
			Add(Comment.TypeConstants.GPSIMGDIRECTIONREF, GpsIfd, 0x10, ASCII);
			Add(Comment.TypeConstants.GPSIMGDIRECTION, GpsIfd, 0x11, RATIONAL);
			Add(Comment.TypeConstants.GPSMAPDATUM, GpsIfd, 0x12, ASCII);
			Add(Comment.TypeConstants.GPSDESTLATITUDEREF, GpsIfd, 0x13, ASCII);
			Add(Comment.TypeConstants.GPSDESTLATITUDE, GpsIfd, 0x14, RATIONAL);
			Add(Comment.TypeConstants.GPSDESTLONGITUDEREF, GpsIfd, 0x15, ASCII);
			Add(Comment.TypeConstants.GPSDESTLONGITUDE, GpsIfd, 0x16, RATIONAL);
			Add(Comment.TypeConstants.GPSDESTBEARINGREF, GpsIfd, 0x17, ASCII);
			Add(Comment.TypeConstants.GPSDESTBEARING, GpsIfd, 0x18, RATIONAL);
			Add(Comment.TypeConstants.GPSDESTDISTANCEREF, GpsIfd, 0x19, ASCII);
			Add(Comment.TypeConstants.GPSDESTDISTANCE, GpsIfd, 0x1a, RATIONAL);
			Add(Comment.TypeConstants.GPSPROCESSINGMETHOD, GpsIfd, 0x1b, UNDEFINED);
			Add(Comment.TypeConstants.GPSAREAINFORMATION, GpsIfd, 0x1c, UNDEFINED);
			Add(Comment.TypeConstants.GPSDATESTAMP, GpsIfd, 0x1d, ASCII);
			Add(Comment.TypeConstants.GPSDIFFERENTIAL, GpsIfd, 0x1e, SHORT);
			Add(Comment.TypeConstants.ColorSpace, ExifIfd, 0xa001, SHORT);
			Add(Comment.TypeConstants.ExposureProgram, ExifIfd, 0x8822, SHORT);
			Add(Comment.TypeConstants.SpectralSensitivity, ExifIfd, 0x8824, ASCII);
			Add(Comment.TypeConstants.IsoSpeedRatings, ExifIfd, 0x8827, SHORT);
			Add(Comment.TypeConstants.Oecf, ExifIfd, 0x8828, UNDEFINED);
			Add(Comment.TypeConstants.RELATED_SOUNDFILE, ExifIfd, 0xa004, ASCII);
			Add(Comment.TypeConstants.FlashEnergy, ExifIfd, 0xa20b, RATIONAL);
			Add(Comment.TypeConstants.SpatialFrequencyResponse, ExifIfd, 0xa20c, UNDEFINED);
			Add(Comment.TypeConstants.FocalPlaneXResolution, ExifIfd, 0xa20e, RATIONAL);
			Add(Comment.TypeConstants.FocalPlaneYResolution, ExifIfd, 0xa20f, RATIONAL);
			Add(Comment.TypeConstants.SubjectLocation, ExifIfd, 0xa214, SHORT);
			Add(Comment.TypeConstants.ExposureIndex, ExifIfd, 0xa215, RATIONAL);
			Add(Comment.TypeConstants.SensingMethod, ExifIfd, 0xa217, SHORT);
			Add(Comment.TypeConstants.FileSource, ExifIfd, 0xa300, UNDEFINED);
			Add(Comment.TypeConstants.SceneType, ExifIfd, 0xa301, UNDEFINED);
			Add(Comment.TypeConstants.CfaPattern, ExifIfd, 0xa302, UNDEFINED);
			Add(Comment.TypeConstants.SubjectArea, ExifIfd, 0x9214, SHORT);
			Add(Comment.TypeConstants.CustomRendered, ExifIfd, 0xa401, SHORT);
			Add(Comment.TypeConstants.ExposureMode, ExifIfd, 0xa402, SHORT);
			Add(Comment.TypeConstants.WhiteBalance, ExifIfd, 0xa403, SHORT);
			Add(Comment.TypeConstants.DigitalZoomRatio, ExifIfd, 0xa404, RATIONAL);
			Add(Comment.TypeConstants.FocalLengthIn35mmFilm, ExifIfd, 0xa405, SHORT);
			Add(Comment.TypeConstants.SceneCaptureType, ExifIfd, 0xa406, SHORT);
			Add(Comment.TypeConstants.GainControl, ExifIfd, 0xa407, SHORT);
			Add(Comment.TypeConstants.Contrast, ExifIfd, 0xa408, SHORT);
			Add(Comment.TypeConstants.Saturation, ExifIfd, 0xa409, SHORT);
			Add(Comment.TypeConstants.Sharpness, ExifIfd, 0xa40a, SHORT);
			Add(Comment.TypeConstants.DeviceSettingDescription, ExifIfd, 0xa40b, UNDEFINED);
			Add(Comment.TypeConstants.SubjectDistanceRange, ExifIfd, 0xa40c, SHORT);
		}
	}
}
