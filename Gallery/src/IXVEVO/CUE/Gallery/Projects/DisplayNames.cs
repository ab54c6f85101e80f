/// <summary>
///  DisplayNames instance.  This class is used by the Page Size List to map
///  English names to internationalized versions of the names.
/// </summary>
/// <remarks>
///  Description : This class contains a single instance of the base
///  DisplayNames class.  One instance is utilized by the Page Size List to 
///  load name information from the xml file.
///  
/// </remarks>
using System;
using System.Xml;
using System.IO;
using System.Collections;
using System.Threading;
using System.Globalization;

namespace IXVEVO.CUE.Gallery.Projects
{
	/// <summary>
	/// Holds one display name per UI language, loaded from an XML file whose element names are the
	/// _Tag constants. Any language the file omits stays an empty string.
	/// </summary>
	public class DisplayNames
	{
		#region Public properties
		public string CHS{ get { return _zh_CHS; } set { _zh_CHS = value; } }
		public string CHT{ get { return _zh_CHT; } set { _zh_CHT = value; } }
		public string CSY{ get { return _cs; } set { _cs = value; } }
		public string DAN{ get { return _da; } set { _da = value; } }
		public string DEU{ get { return _de; } set { _de = value; } }
		public string ELL{ get { return _el; } set { _el = value; } }
		public string ENU{ get { return _en; } set { _en = value; } }
		public string ESN{ get { return _es; } set { _es = value; } }
		public string FIN{ get { return _fi; } set { _fi = value; } }
		public string FRA{ get { return _fr; } set { _fr = value; } }
		public string HUN{ get { return _hu; } set { _hu = value; } }
		public string ITA{ get { return _it; } set { _it = value; } }
		public string JPN{ get { return _ja; } set { _ja = value; } }
		public string KOR{ get { return _ko; } set { _ko = value; } }
		public string NLD{ get { return _nl; } set { _nl = value; } }
		public string NOB{ get { return _nb_NO; } set { _nb_NO = value; } }
		public string PLK{ get { return _pl; } set { _pl = value; } }
		public string PTB{ get { return _pt; } set { _pt = value; } }
		public string RUS{ get { return _ru; } set { _ru = value; } }
		public string SVE{ get { return _sv; } set { _sv = value; } }
		public string TRK{ get { return _tr; } set { _tr = value; } }
		#endregion//public properties

		#region class constructors
		/// <summary>
		/// Class constructor.
		/// </summary>
		public DisplayNames()
		{}
		#endregion//class constructors

		#region public methods
		/// <summary>
		/// This method will determine the current culture and return the 
		/// property of the desired culture. In the event that we do not 
		/// have a wanted culture defined in this class, an empty string will
		/// be returned.
		/// </summary>
		/// <returns>string</returns>
		public string GetDisplayName()
		{
			string strResult = string.Empty;

			// The culture is read and the map is built only on the first call. Later changes to
			// CurrentUICulture are not seen by this instance.
			if (_CultureInfo == null )
			{
				Thread currentThread = Thread.CurrentThread;
				_CultureInfo = currentThread.CurrentUICulture;

				//Map culture info to Table
				MapCultureInfo(_CultureInfo);
			}

			// The full culture name is tried first so that the Chinese variants, which are keyed
			// as "zh-CHS" and "zh-CHT", are found. All other languages match through the
			// two-letter ISO code below; for example "de-AT" falls back to "de" and returns DEU.
			if (_Table.Contains(_CultureInfo.Name))
			{
				// Return the wanted culture
				_CultureName = _Table[_CultureInfo.Name].ToString();
				return GetProperty;
			} 
			if (_Table.Contains(_CultureInfo.TwoLetterISOLanguageName))
			{
				// Return the wanted culture
				_CultureName = _Table[_CultureInfo.TwoLetterISOLanguageName].ToString();
				return GetProperty;
			} 

			// in lieu of returning default name strings in English
			// return a blank string.
			return strResult;
		}
		#endregion//public methods

		#region private methods
		/// <summary>
		/// Get access to property based on culture name.
		/// </summary>
		private string GetProperty
		{
			get 
			{ 
				// The case labels share the _Tag constants with the XML reader, so a tag, a
				// property and a file element always use the same string.
				switch (_CultureName)
				{
					
					case _TagCHS:
						return _zh_CHS;
					case _TagCHT:
						return _zh_CHT;
					case _TagCSY:
						return _cs;
					case _TagDAN:
						return _da;
					case _TagDEU:
						return _de;
					case _TagELL:
						return _el;
					case _TagENU:
						return _en;
					case _TagESN:
						return _es;
					case _TagFIN:
						return _fi;
					case _TagFRA:
						return _fr;
					case _TagHUN:
						return _hu;
					case _TagITA:
						return _it;
					case _TagJPN:
						return _ja;
					case _TagKOR:
						return _ko;
					case _TagNLD:
						return _nl;
					case _TagNOB:
						return _nb_NO;
					case _TagPLK:
						return _pl;
					case _TagPTB:
						return _pt;
					case _TagRUS:
						return _ru;
					case _TagSVE:
						return _sv;
					case _TagTRK:
						return _tr;
					default:
						return string.Empty;
				}
			
			}
		}

		/// <summary>
		/// This method will load a hashtable, that will be used as a mapping
		/// tool when requesting the english names.
		/// </summary>
		/// <param name="cinfo"></param>
		private void MapCultureInfo(CultureInfo cinfo)
		{
			// The capacity comes from the number of public properties, one per language. It is
			// only a sizing hint.
			int count = this.GetType().GetProperties().Length;
			// This is rebuilt on each call. Hashtable.Add throws on a duplicate key, so every key
			// below must be unique.
			_Table = new Hashtable(count);

			// Create a hashtable that will be used to map incoming 
			// culture info to the language specific properties
			// stored in this class.
			// Keep in mind that 'no' in the incoming culture info maps 
			// to the internal string NOB.
			_Table.Add("zh-CHT", _TagCHT); 
			_Table.Add("zh-CHS", _TagCHS); 
			_Table.Add("cs", _TagCSY);
			_Table.Add("da", _TagDAN);
			_Table.Add("de", _TagDEU);
			_Table.Add("el", _TagELL);
			_Table.Add("en", _TagENU);
			_Table.Add("es", _TagESN);
			_Table.Add("fi", _TagFIN);
			_Table.Add("fr", _TagFRA);
			_Table.Add("hu", _TagHUN);
			_Table.Add("it", _TagITA);
			_Table.Add("ja", _TagJPN);
			_Table.Add("ko", _TagKOR);
			_Table.Add("nl", _TagNLD);
			// "no" is the key that maps to NOB. Any culture whose two-letter code is not "no" does
			// not reach NOB.
			_Table.Add("no", _TagNOB);
			_Table.Add("pl", _TagPLK);
			_Table.Add("pt", _TagPTB);
			_Table.Add("ru", _TagRUS);
			_Table.Add("sv", _TagSVE);
			_Table.Add("tr", _TagTRK);
		}

		/// <summary>
		/// Constructs an instance of DisplayNames from file rather than
		/// program body (above).  The file is read into a FileStream which
		/// is used to initialize an XmlTextReader.  The XmlTextReader object
		/// is passed to a public static method of this class to create a
		/// DisplayNames instance.
		/// </summary>
		/// <param name="fileName">fully qualified path and filename of source-
		/// xml file</param>
		/// <returns>DisplayNames instance</returns>
		public static DisplayNames CreateInstance(string fileName)
		{
			DisplayNames displayNames = null;
			XmlTextReader xmlReader = null;

			try
			{
				// Opened read-only with FileShare.Read, so other readers can hold the file open at
				// the same time.
				FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
				xmlReader = new XmlTextReader(fileStream);
				// With a null resolver, external DTDs and entities are not fetched while the file
				// is parsed.
				xmlReader.XmlResolver = null;
				xmlReader.WhitespaceHandling = WhitespaceHandling.Significant;
				// Positions the reader on the root element. The loop in the reader overload starts
				// by calling Read, which moves past the root to its first child.
				xmlReader.MoveToContent();
				displayNames = CreateInstance(xmlReader);;
			}
			catch
			{
				// Any failure, including a missing file or a bad path, is reported as this one
				// exception type, and the original exception is not attached.
				throw new ApplicationException("Possible problem with format of xml file.");
			}
			finally
			{
				if( xmlReader != null )
				{
					// Closing the reader also closes the FileStream it wraps, including when the
					// load fails.
					xmlReader.Close();
				}
			}
			return displayNames;
		}

		/// <summary>
		/// This method, called from within the method above, consumes -
		/// the XmlTextReader object and translates it into a DisplayNames instance.
		/// </summary>
		/// <param name="xmlReader">XmlTextReader</param>
		/// <returns>DisplayNames instance based on xml content loaded via
		/// XmlTextReader</returns>
		public static DisplayNames CreateInstance(XmlTextReader xmlReader)
		{
			DisplayNames displayNames = new DisplayNames();
	
			bool noDataFound = false;
			bool moreData = false;
			// Reads continue until the document ends or until an element that is not a language
			// tag is reached.
			while ( moreData == true || noDataFound == false && xmlReader.Read() == true ) 
			{
				moreData = false;
				if( xmlReader.NodeType == XmlNodeType.Element )
				{
					// Element names are matched case-sensitively against the _Tag constants.
					string keyValue = xmlReader.Name;
					switch(keyValue)
					{
						case _TagCHS:
							// ReadString consumes the element's text and leaves the reader on the
							// end tag, so the next Read moves to the next sibling.
							displayNames.CHS = xmlReader.ReadString();
							break;
						case _TagCHT:
							displayNames.CHT = xmlReader.ReadString();
							break;
						case _TagCSY:
							displayNames.CSY = xmlReader.ReadString();
							break;
						case _TagDAN:
							displayNames.DAN = xmlReader.ReadString();
							break;
						case _TagDEU:
							displayNames.DEU = xmlReader.ReadString();
							break;
						case _TagELL:
							displayNames.ELL = xmlReader.ReadString();
							break;
						case _TagENU:
							displayNames.ENU = xmlReader.ReadString();
							break;
						case _TagESN:
							displayNames.ESN = xmlReader.ReadString();
							break;
						case _TagFIN:
							displayNames.FIN = xmlReader.ReadString();
							break;
						case _TagFRA:
							displayNames.FRA = xmlReader.ReadString();
							break;
						case _TagHUN:
							displayNames.HUN = xmlReader.ReadString();
							break;
						case _TagITA:
							displayNames.ITA = xmlReader.ReadString();
							break;
						case _TagJPN:
							displayNames.JPN = xmlReader.ReadString();
							break;
						case _TagKOR:
							displayNames.KOR = xmlReader.ReadString();
							break;
						case _TagNLD:
							displayNames.NLD = xmlReader.ReadString();
							break;
						case _TagNOB:
							displayNames.NOB = xmlReader.ReadString();
							break;
						case _TagPLK:
							displayNames.PLK = xmlReader.ReadString();
							break;
						case _TagPTB:
							displayNames.PTB = xmlReader.ReadString();
							break;
						case _TagRUS:
							displayNames.RUS = xmlReader.ReadString();
							break;
						case _TagSVE:
							displayNames.SVE = xmlReader.ReadString();
							break;
						case _TagTRK:
							displayNames.TRK = xmlReader.ReadString();
							break;
						default: 
							// The first element that is not a language tag ends the scan, and any
							// language elements after it are never read. The wrapping root element
							// is skipped because the loop has already moved past it.
							noDataFound = true;
							break;
					}
				}
			}
			return displayNames;
		}

		#endregion//private methods

		#region private members
		/// <summary>
		/// private collection of properties
		/// </summary>
		private string _zh_CHS = string.Empty;
		private string _zh_CHT = string.Empty;
		private string _cs = string.Empty;
		private string _da = string.Empty;
		private string _de = string.Empty;
		private string _el = string.Empty;
		private string _en = string.Empty;
		private string _es = string.Empty;
		private string _fi = string.Empty;
		private string _fr = string.Empty;
		private string _hu = string.Empty;
		private string _it = string.Empty;
		private string _ja = string.Empty;
		private string _ko = string.Empty;
		private string _nl = string.Empty;
		private string _nb_NO = string.Empty;
		private string _pl = string.Empty;
		private string _pt = string.Empty;
		private string _ru = string.Empty;
		private string _sv = string.Empty;
		private string _tr = string.Empty;

		/// <summary>
		/// Store reference to current culture.
		/// </summary>
		private CultureInfo _CultureInfo = null;
		private string _CultureName = string.Empty;

		/// <summary>
		/// A hastable containing the map of incoming culture name to
		/// the culture name stored in this class.  It is not being
		/// loaded with CreateInstance.
		/// </summary>
		private Hashtable _Table = null;

		/// <summary>
		/// The _TagXXXX constants are used to map the properties
		/// using a switch, so the strings used for the properties and
		/// the xml file entries are always the same.
		/// </summary>
		private const string _TagCHS = "CHS";
		private const string _TagCHT = "CHT";
		private const string _TagCSY = "CSY";
		private const string _TagDAN = "DAN";
		private const string _TagDEU = "DEU";
		private const string _TagELL = "ELL";
		private const string _TagENU = "ENU";
		private const string _TagESN = "ESN";
		private const string _TagFIN = "FIN";
		private const string _TagFRA = "FRA";
		private const string _TagHUN = "HUN";
		private const string _TagITA = "ITA";
		private const string _TagJPN = "JPN";
		private const string _TagKOR = "KOR";
		private const string _TagNLD = "NLD";
		private const string _TagNOB = "NOB";
		private const string _TagPLK = "PLK";
		private const string _TagPTB = "PTB";
		private const string _TagRUS = "RUS";
		private const string _TagSVE = "SVE";
		private const string _TagTRK = "TRK";
		#endregion

	}//DisplayNames
}
