// Stand-in for the send-to destination COM server's objects (Interop.DestComp USD, USDs, DestConfig): one destination
// of Data/Destinations.xml, the list of them, and the delivery settings.
using System;
using System.Collections;
using System.Globalization;
using System.Xml;

namespace Interop.DestComp
{
	/// <summary>
	/// One destination: &lt;destination internalName description category fileFormats multiFile&gt; holding
	/// &lt;copyTo folder/&gt; or &lt;run program eachFile/&gt;.
	/// </summary>
	public class USD
	{
		private readonly string _InternalName;
		private readonly string _Description;
		private readonly int _Category;
		private readonly int _PictFileFormats;
		private readonly int _MultiFile;
		internal readonly string Action;
		internal readonly string Target;
		internal readonly string EachFile;

		internal USD(XmlElement dest)
		{
			_InternalName = dest.GetAttribute("internalName");
			_Description = dest.GetAttribute("description");
			_Category = int.Parse(dest.GetAttribute("category"), CultureInfo.InvariantCulture);
			_PictFileFormats = int.Parse(dest.GetAttribute("fileFormats"), CultureInfo.InvariantCulture);
			_MultiFile = int.Parse(dest.GetAttribute("multiFile"), CultureInfo.InvariantCulture);
			XmlElement copyTo = (XmlElement)dest.SelectSingleNode("copyTo");
			XmlElement run = (XmlElement)dest.SelectSingleNode("run");
			if (copyTo != null)
			{
				Action = "copyTo";
				Target = copyTo.GetAttribute("folder");
			}
			else if (run != null)
			{
				Action = "run";
				Target = run.GetAttribute("program");
				EachFile = run.GetAttribute("eachFile");
			}
			else
			{
				throw new XmlException(string.Format("destination {0} has neither copyTo nor run", _InternalName));
			}
		}

		public string InternalName
		{
			get { return _InternalName; }
		}

		public string Description
		{
			get { return _Description; }
		}

		public int Category
		{
			get { return _Category; }
		}

		public int PictFileFormats
		{
			get { return _PictFileFormats; }
		}

		public int MultiFile
		{
			get { return _MultiFile; }
		}
	}

	public class USDs
	{
		private readonly ArrayList _Items;

		internal USDs(ArrayList items)
		{
			_Items = (ArrayList)items.Clone();
		}

		public int Count
		{
			get { return _Items.Count; }
		}

		public object Item(int index)
		{
			return _Items[index];
		}
	}

	/// <summary>
	/// The image type and OCR language asked of the next delivery.
	/// </summary>
	public class DestConfig
	{
		private int _ImageType;
		private int _OCRLang;

		public int ImageType
		{
			get { return _ImageType; }
			set { _ImageType = value; }
		}

		public int OCRLang
		{
			get { return _OCRLang; }
			set { _OCRLang = value; }
		}
	}
}
