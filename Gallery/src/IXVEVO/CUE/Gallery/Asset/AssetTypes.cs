namespace IXVEVO.CUE.Gallery.Asset
{
	using System;
	using System.IO;
	using System.Globalization;
	using System.Xml;
	using System.Xml.Serialization;

	/// <summary>
	/// Extension tables for each asset type, read from AssetTypes.xml in the working directory or,
	/// failing that, the defaults below.
	/// </summary>
	public class AssetTypes
	{

		/// <summary>
		/// Field names are the XML element names, so renaming one breaks existing AssetTypes.xml
		/// files.
		/// </summary>
		[Serializable]
		public class AssetStrings
		{
			// supported still image file extensions
			public string[] _SupportedStillImageTypes;
			
			// supported video file extensions
			public string[] _SupportedVideoTypes;
			
			// supported audio file extensions
			public string[] _SupportedAudioTypes;

			// supported doc image types
			public string[] _SupportedDocImageTypes;

			// supported editable doc types
			public string[] _SupportedEditableDocTypes;
		} // class AssetStrings

		// Constants
		private const String _AssetTypesFile = "AssetTypes.xml";

		// default asset types
		private static String[]	_DefaultStillImageTypes = {".jpg",".tif", ".bmp", ".gif", ".png", ".jpeg", ".tiff", ".fpx", ".pcx", ".dcx" };
		private static String[] _DefaultVideoTypes = {".mpg", ".mov", ".qt", ".mpeg", ".avi"};
		private static String[] _DefaultAudioTypes = {".wav"};
		/// <summary>
		/// Shares ".jpg", ".jpeg", ".tif" and ".tiff" with the still image list; the two galleries
		/// split on which factory is called.
		/// </summary>
		private static String[] _DefaultDocImageTypes = {".jpg", ".tif", ".jpeg", ".tiff", ".pdf"};
		private static String[] _DefaultEditableDocTypes = {".txt", ".doc"};
		

		private static AssetStrings _AssetStrings;
		
		
		static AssetTypes()
		{
			
			_AssetStrings = null;

			// Leaves _AssetStrings null when the file is missing or cannot be opened, so the
			// defaults apply. Malformed XML throws from here and the type initializer fails.
			Deserialize();

			// Any list the file leaves out stays null, and the matching Is... check then throws.
			if (_AssetStrings == null)
			{
				_AssetStrings = new AssetStrings();

				// assign default values
				_AssetStrings._SupportedAudioTypes = _DefaultAudioTypes;
				_AssetStrings._SupportedStillImageTypes = _DefaultStillImageTypes;
				_AssetStrings._SupportedVideoTypes = _DefaultVideoTypes;
				_AssetStrings._SupportedDocImageTypes = _DefaultDocImageTypes;
				_AssetStrings._SupportedEditableDocTypes = _DefaultEditableDocTypes;
			}
		}

		/// <summary>
		/// Takes a full path or a bare extension; the text after the last dot, dot included, is
		/// compared without regard to case.
		/// </summary>
		public static bool IsStillImage(String pathName)
		{

			if (pathName == null)
				return false;

			String extension;

			//Obtain file extension
			int lastOccur = pathName.LastIndexOf('.');

			// assume
			if (lastOccur == -1)
				return false;

			// must account for bug in lastIndexOf
			// when activeFileName starts with '.'
			if ( lastOccur == 0)
			{
				extension = pathName;
			}
			else
				extension = pathName.Substring(lastOccur);


			// loop thru, check extension
			for (int i = 0; i < _AssetStrings._SupportedStillImageTypes.Length; i++)
			{

				// Invariant culture keeps case folding the same whatever the user's locale.
				if (String.Compare(extension, _AssetStrings._SupportedStillImageTypes[i], true, CultureInfo.InvariantCulture) == 0)

					// found match
					return true;
			}
			
			// reached end of loop with no match
			return false;
		}

		public static bool IsAudio(String pathName)
		{

			if (pathName == null)
				return false;

			String extension;

			//Obtain file extension
			int lastOccur = pathName.LastIndexOf('.');

			// assume
			if (lastOccur == -1)
				return false;

			// must account for bug in lastIndexOf
			// when activeFileName starts with '.'
			if ( lastOccur == 0)
			{
				extension = pathName;
			}
			else
				extension = pathName.Substring(lastOccur);

			// loop thru, check extension
			for (int i = 0; i < _AssetStrings._SupportedAudioTypes.Length; i++)
			{

				if (String.Compare(extension, _AssetStrings._SupportedAudioTypes[i], true, CultureInfo.InvariantCulture) == 0)

					// found match
					return true;
			}
			
			// reached end of loop with no match
			return false;

		}

		public static bool IsVideo(String pathName)
		{

			if (pathName == null)
				return false;

			String extension;

			//Obtain file extension
			int lastOccur = pathName.LastIndexOf('.');

			// assume
			if (lastOccur == -1)
				return false;

			// must account for bug in lastIndexOf
			// when activeFileName starts with '.'
			if ( lastOccur == 0)
			{
				extension = pathName;
			}
			else
				extension = pathName.Substring(lastOccur);


			// loop thru, check extension
			for (int i = 0; i < _AssetStrings._SupportedVideoTypes.Length; i++)
			{

				if (String.Compare(extension, _AssetStrings._SupportedVideoTypes[i], true, CultureInfo.InvariantCulture) == 0)

					// found match
					return true;
			}
			

			// reached end of loop with no match
			return false;
		}

		public static bool IsDocImage(String pathName)
		{
			// return false if null
			if (pathName == null)
				return false;

			String extension;

			//Obtain file extension
			int lastOccur = pathName.LastIndexOf('.');

			// assume
			if (lastOccur == -1)
				return false;

			// must account for bug in lastIndexOf
			// when activeFileName starts with '.'
			if ( lastOccur == 0)
			{
				extension = pathName;
			}
			else
				extension = pathName.Substring(lastOccur);


			// loop thru, check extension
			for (int i = 0; i < _AssetStrings._SupportedDocImageTypes.Length; i++)
			{

				if (String.Compare(extension, _AssetStrings._SupportedDocImageTypes[i], true, CultureInfo.InvariantCulture) == 0)

					// found match
					return true;
			}
			
			// reached end of loop with no match
			return false;
		}

		public static bool IsEditableDoc(String pathName)
		{
			// return false if null
			if (pathName == null)
				return false;

			String extension;

			//Obtain file extension
			int lastOccur = pathName.LastIndexOf('.');

			// assume
			if (lastOccur == -1)
				return false;

			// must account for bug in lastIndexOf
			// when activeFileName starts with '.'
			if ( lastOccur == 0)
			{
				extension = pathName;
			}
			else
				extension = pathName.Substring(lastOccur);


			// loop thru, check extension
			for (int i = 0; i < _AssetStrings._SupportedEditableDocTypes.Length; i++)
			{

				if (String.Compare(extension, _AssetStrings._SupportedEditableDocTypes[i], true, CultureInfo.InvariantCulture) == 0)

					// found match
					return true;
			}
			
			// reached end of loop with no match
			return false;
		}

		/// <summary>
		/// Media gallery check only; doc types are covered by IsSupportedDocType.
		/// </summary>
		public static bool IsSupportedType(String pathName)
		{

			// return false if null
			if (pathName == null)
				return false;

			String extension;

			//Obtain file extension
			int lastOccur = pathName.LastIndexOf('.');

			// assume
			if (lastOccur == -1)
				return false;

			// must account for bug in lastIndexOf
			// when activeFileName starts with '.'
			if ( lastOccur == 0)
			{
				extension = pathName;
			}
			else
				extension = pathName.Substring(lastOccur);

			if (IsStillImage(extension) == true)
				return true;
			
			if (IsAudio(extension) == true)
				return true;

			if (IsVideo(extension) == true)
				return true;


			return false;
		}

		public static bool IsSupportedDocType(String pathName)
		{
			// return false if null
			if (pathName == null)
				return false;

			String extension;

			//Obtain file extension
			int lastOccur = pathName.LastIndexOf('.');

			// assume
			if (lastOccur == -1)
				return false;

			// must account for bug in lastIndexOf
			// when activeFileName starts with '.'
			if ( lastOccur == 0)
			{
				extension = pathName;
			}
			else
				extension = pathName.Substring(lastOccur);

			if (IsDocImage(extension) == true)
				return true;
			
			if (IsEditableDoc(extension) == true)
				return true;


			return false;
		}

		/// <summary>
		/// Writes the current tables to AssetTypes.xml. An error from the serializer leaves the
		/// stream open.
		/// </summary>
		private static void Serialize()
		{
			Stream s = null;

			// try to construct the file - if this
			// fails, don't do anything
			try
			{
				s = File.Open(AssetTypes._AssetTypesFile, FileMode.Create, FileAccess.Write);
			}
			catch(Exception)
			{
				return;
			}
   
			
			
			XmlSerializer xs = new XmlSerializer(typeof (AssetTypes.AssetStrings));
			xs.Serialize(s, _AssetStrings);
			
			s.Close();
		}

		/// <summary>
		/// Replaces _AssetStrings only if the file opens and parses.
		/// </summary>
		private static void Deserialize()
		{
			Stream s = null;

			// try to open the file - if this
			// fails, don't do anything
			try
			{
				// NOTE: the parameters should always specify read or write
				// even if the method already defaults to one or the other
				if (File.Exists(_AssetTypesFile) == true)
					s = File.Open(AssetTypes._AssetTypesFile, FileMode.Open, FileAccess.Read);
				else
					return;
			}
			catch(Exception)
			{
				return;
			}

			XmlSerializer xs = new XmlSerializer(typeof (AssetTypes.AssetStrings));

			// do not resolve external entities or process DTDs
			XmlReaderSettings settings = new XmlReaderSettings();
			// DTDs are ignored and external entities are never resolved, so the file can only
			// supply plain element content.
			settings.DtdProcessing = DtdProcessing.Ignore;
			settings.XmlResolver = null;
			XmlReader reader = XmlReader.Create(s, settings);

			_AssetStrings = (AssetTypes.AssetStrings)xs.Deserialize(reader);

			reader.Close();
			s.Close();

		}

	} // class AssetTypes
}
