/*
 * Keeps the My Docs tab preferences (save and send warnings, thumbnail cache flag and text, OCR
 * language) in one shared object that saves itself with BinaryFormatter to a file in per-user,
 * per-assembly isolated storage. The factory property creates the object on first access. Its
 * constructor reads the stored copy and copies its fields in. If that read fails or the stored
 * version differs, it fills in defaults and writes them back at once. Callers change properties
 * and call WriteToFile to save, and reads and writes share one static store handle.
 */
using System;

using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


using IXVEVO.CUE.Utilities.InteropServices.DestinationComponent;
using IXVEVO.CUE.Utilities.InteropServices;


namespace IXVEVO.CUE.Gallery.MyDocsTab
{
	public class MyDocsPrefsDataFactory
	{
		private MyDocsPrefsDataFactory()
		{
		}

		/// <summary>
		/// Creates the shared preferences object on first access, which runs the constructor and so
		/// touches isolated storage; later accesses return the same instance, along with any
		/// unsaved changes made through it.
		/// </summary>
		public static MyDocsPrefsData MyDocsPrefsData
		{ 
			get 
			{
				if (_MyDocsPrefsData != null)
					return _MyDocsPrefsData;

				_MyDocsPrefsData = new MyDocsPrefsData();
				return _MyDocsPrefsData;
			}
		}
				
		private static MyDocsPrefsData _MyDocsPrefsData = null;

		public DpcOcrLanguage _CurrentLang = DpcOcrLanguage.EnglishUS;
	}

	[Serializable]
	public class MyDocsPrefsData 
	{
		/// <summary>
		/// A file whose stored version differs from this value is discarded and replaced with
		/// defaults.
		/// </summary>
		private static readonly int _CurrentVersion = 1;
   
		/// <summary>
		/// Static, so the store opened by the first read or write is reused by later reads and
		/// writes in the process.
		/// </summary>
		private static IsolatedStorageFile isoStore;
       
		private int _Version = 0;
		private bool _WarnWhenSave;
		private bool _WarnWhenSend;
		private bool _ThumbnailCache;
		private string _ThumbnailCacheTextBox;
		private int _OCRLanguage;

		public MyDocsPrefsData()
		{
			ReadFromFileorCreate();
		}

		public int Version
		{
			get
			{
				return this._Version;
			}
			set
			{
				// Values of zero or less are ignored and the field keeps its previous value.
				if (value > 0)
					this._Version = value;
			}
		}

		public bool WarnWhenSave
		{
			get
			{
				return this._WarnWhenSave;
			}
			set
			{
				this._WarnWhenSave = value;
			}
		}

		public bool WarnWhenSend
		{
			get
			{
				return this._WarnWhenSend;
			}
			set
			{
				this._WarnWhenSend = value;
			}
		}

		public bool ThumbnailCache
		{
			get
			{
				return this._ThumbnailCache;
			}
			set
			{
				this._ThumbnailCache = value;
			}
		}

		public string ThumbnailCacheTextBox
		{
			get
			{
				return this._ThumbnailCacheTextBox;
			}
			set
			{
				this._ThumbnailCacheTextBox = value;
			}
		}

		public int OCRLanguage
		{
			get
			{
				return this._OCRLanguage;
			}
			set
			{
				this._OCRLanguage = value;
			}
		}

		/// <summary>
		/// Limits deserialization to this class: any other type name in the file throws
		/// SerializationException, which ReadFromFileorCreate's catch turns into a reset to
		/// defaults.
		/// </summary>
		private sealed class PrefsBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				if (typeName == typeof(MyDocsPrefsData).FullName)
					return typeof(MyDocsPrefsData);
				throw new SerializationException("Unexpected type in preferences file.");
			}
		}

		/// <summary>
		/// BinaryFormatter does not run this class's constructor when it rebuilds the stored
		/// object, so calling this from the constructor does not recurse.
		/// </summary>
		private void ReadFromFileorCreate()
		{
			bool readFailed = false;
			IsolatedStorageFileStream iStream = null;
			try
			{
				if (isoStore == null)
				{

					isoStore = IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly |
						IsolatedStorageScope.User, null, null);
				}

				// OpenOrCreate gives a first run an empty file; deserializing an empty stream
				// throws, so a first run ends on the default path and writes a fresh file.
				iStream = new IsolatedStorageFileStream("MyDocsPrefs.dat", FileMode.OpenOrCreate, isoStore);
				IFormatter formatter = new BinaryFormatter();
				formatter.Binder = new PrefsBinder();
				MyDocsPrefsData myData;

				myData = (MyDocsPrefsData) formatter.Deserialize(iStream);
				CopyData(myData);

				// A file from another version counts as unreadable: a stored version of 2 against
				// _CurrentVersion 1 sets readFailed, and every field is overwritten with defaults.
				if (this._Version != MyDocsPrefsData._CurrentVersion)
					readFailed = true;
			}
			catch (Exception e)
			{
				// Every failure here (opening the store, I/O, corrupt data, an unexpected type)
				// leads to the same default reset.
				readFailed = true;
			}

			if (readFailed)
			{
				// Defaults are the current version, both warnings on, the thumbnail cache on with
				// empty text, and the OCR language from the current culture.
				this._Version = MyDocsPrefsData._CurrentVersion;
				this._WarnWhenSave = true;
				this._WarnWhenSend = true;
				this._ThumbnailCache = true;
				this._ThumbnailCacheTextBox = "";
				this._OCRLanguage = this.GetCurrentOSLanguage();
					
				// The read stream is closed before WriteToFile reopens the same file with
				// FileMode.Create, so the file is not held open twice.
				if (iStream != null)
				{
					iStream.Close();
					iStream = null;
				}
				this.WriteToFile();
			}
			if (iStream != null)
			{
				iStream.Close();
				iStream = null;
			}
			return;
		}

		/// <summary>
		/// Copies every persisted field; a new field must be added here too, or it keeps its
		/// default after loading.
		/// </summary>
		private void CopyData(MyDocsPrefsData dataSource)
		{
			this._Version = dataSource._Version;
			this._WarnWhenSave = dataSource._WarnWhenSave;
			this._WarnWhenSend = dataSource._WarnWhenSend;
			this._ThumbnailCache = dataSource._ThumbnailCache;
			this._ThumbnailCacheTextBox = dataSource._ThumbnailCacheTextBox;
			this._OCRLanguage = dataSource._OCRLanguage;
		}

		/// <summary>
		/// FileMode.Create truncates the file, then the whole object is serialized into it.
		/// </summary>
		public void WriteToFile()
		{
			IsolatedStorageFileStream iStream=null;
			try
			{
				if (isoStore == null)
				{

					isoStore = IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly |
						IsolatedStorageScope.User, null, null);
				}
				iStream = new IsolatedStorageFileStream("MyDocsPrefs.dat", FileMode.Create, isoStore);
			}
			catch (Exception e){}
			
			IFormatter formatter = new BinaryFormatter();
			formatter.Serialize(iStream, this);
			iStream.Close();
			iStream = null;
		}

		/// <summary>
		/// Matches CultureInfo.CurrentCulture.Name by exact string and returns the enum's int
		/// value. Only the listed names match: "de-AT" or "en-AU" fall to the EnglishUS default,
		/// neutral "pt" maps to Brazilian, and only "pt-PT" maps to Portuguese.
		/// </summary>
		private int GetCurrentOSLanguage()
		{
			int retLang = (int)DpcOcrLanguage.EnglishUS;

			string key = System.Globalization.CultureInfo.CurrentCulture.Name;

			switch (key)
			{
				case "en-US":
				{
					retLang = (int)DpcOcrLanguage.EnglishUS;
					break;
				}
				case "de":
				case "de-DE":
				{
					retLang = (int)DpcOcrLanguage.German;
					break;
				}
				case "fr":
				case "fr-FR":
				{
					retLang = (int)DpcOcrLanguage.French;
					break;
				}
				case "es":
				case "es-ES":
				{
					retLang = (int)DpcOcrLanguage.Spanish;
					break;
				}
				case "it":
				case "it-IT":
				{
					retLang = (int)DpcOcrLanguage.Italian;
					break;
				}
				case "en-GB":
				{
					retLang = (int)DpcOcrLanguage.EnglishUK;
					break;
				}
				case "sv":
				case "sv-SE":
				{
					retLang = (int)DpcOcrLanguage.Swedish;
					break;
				}
				case "da":
				case "da-DK":
				{
					retLang = (int)DpcOcrLanguage.Danish;
					break;
				}
				case "no":
				case "nb-NO":
				{
					retLang = (int)DpcOcrLanguage.Norwegian;
					break;
				}
				case "nl":
				case "nl-NL":
				{
					retLang = (int)DpcOcrLanguage.Dutch;
					break;
				}
				case "pt-PT":
				{
					retLang = (int)DpcOcrLanguage.Portuguese;
					break;

				}
				case "pt":
				case "pt-BR":
				{
					retLang = (int)DpcOcrLanguage.Brazilian;
					break;
				}
				case "el":
				case "el-GR":
				{
					
					retLang = (int)DpcOcrLanguage.Greek;
					break;
				}
				case "cs":
				case "cs-CZ":
				{
					retLang = (int)DpcOcrLanguage.Czech;
					break;
				}
				case "hu":
				case "hu-HU":
				{
					retLang = (int)DpcOcrLanguage.Hungarian;
					break;
				}
				case "pl":
				case "pl-PL":
				{
					retLang = (int)DpcOcrLanguage.Polish;
					break;
				}
				case "ro":
				case "ro-RO":
				{
					retLang = (int)DpcOcrLanguage.Romanian;
					break;
				}
				case "sk":
				case "sk-SK":
				{
					retLang = (int)DpcOcrLanguage.Slovak;
					break;
				}
				case "hr":
				case "hr-HR":
				{
					retLang = (int)DpcOcrLanguage.Croatian;
					break;
				}
				case "sl":
				case "sl-SI":
				{
					retLang = (int)DpcOcrLanguage.Slovenian;
					break;
				}
				case "fi":
				case "fi-FI":
				{
					retLang = (int)DpcOcrLanguage.Finnish;
					break;
				}
				case "tr":
				case "tr-TR":
				{
					retLang = (int)DpcOcrLanguage.Turkish;
					break;
				}
				case "ru":
				case "ru-RU":
				{
					retLang = (int)DpcOcrLanguage.Russian;
					break;
				}
				case "uk":
				case "uk-UA":
				{
					retLang = (int)DpcOcrLanguage.Ukrainian;
					break;
				}
				case "bg":
				case "bg-BG":
				{
					retLang = (int)DpcOcrLanguage.Bulgarian;
					break;
				}
				case "ja":
				case "ja-JP":
				{
					retLang = (int)DpcOcrLanguage.Japanese;
					break;
				}
				case "et":
				case "et-EE":
				{
					retLang = (int)DpcOcrLanguage.Estonian;
					break;
				}
				case "lt":
				case "lt-LT":
				{
					retLang = (int)DpcOcrLanguage.Lithuanian;
					break;
				}
				case "sq":
				case "sq-AL":
				{
					retLang = (int)DpcOcrLanguage.Albanian;
					break;
				}
				case "ca":
				case "ca-ES":
				{
					retLang = (int)DpcOcrLanguage.Catalan;
					break;
				}
				case "ko":
				case "ko-KR":
				{
					retLang = (int)DpcOcrLanguage.Korean;
					break;
				}
				case "zh-CHS": // Simplified Chinese
				case "zh-SG":
				case "zh-CN":
				{
					retLang = (int)DpcOcrLanguage.ChineseSimplified;
					break;
				}
				case "zh-CHT": // Traditional Chinese
				case "zh-TW":
				case "zh-HK":
				case "zh-MO":
				{
					retLang = (int)DpcOcrLanguage.ChineseTraditional;
					break;
				}
				default:
				{
					retLang = (int)DpcOcrLanguage.EnglishUS;
					break;
				}

			}
			return retLang;
		}
	}
}
