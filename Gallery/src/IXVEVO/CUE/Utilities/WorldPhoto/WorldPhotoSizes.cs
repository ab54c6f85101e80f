using System;
using System.IO;
using System.Xml; 
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Collections;
using System.Globalization;
using IXVEVO.CUE.Utilities;
using IXVEVO.CUE.Utilities.Diagnostics;

namespace IXVEVO.CUE.Utilities.WorldPhoto
{
	/// <summary>
	/// Data used to build a CountryCollection.
	/// </summary>
  [System.Xml.Serialization.XmlRoot(Namespace="", IsNullable=false)]
  public class Country
  {
    private string _Country;

    public Country()
    {
    }

    /// <summary>
    /// three letter country code, i.e. USA
    /// </summary>
    [XmlElement(ElementName="CountryName")]
    public string CountryName
    {
      get{return _Country;}
      set{_Country = value;}
    }//public string CountryName
  }//public class Country

  /// <summary>
  /// Represents a collections of Countries.
  /// </summary>
  [System.Xml.Serialization.XmlRoot(Namespace="", IsNullable=false)]
  public class CountryCollection : System.Collections.CollectionBase
  {
    public void Add(Country objectToAdd)
    {
      List.Add(objectToAdd);
    }//public void Add(Country objectToAdd)

    public void Remove(int index)
    {
      // Check to see if there is a country at the supplied index.
      if(index > Count - 1 || index < 0)
        throw (
          new ArgumentOutOfRangeException(
            "Argument out of range", 
            "index"
            )
          );
      else
        // Use the List method RemoveAt to get rid of item at index.
        List.RemoveAt(index);
    }

    public Country this[int index]
    {
      get
      {
        return (Country)List[index];
      }
      set
      {
        List[index] = value;
      }
    }//public Country this[int index]
  }//public class CountryCollection : System.Collections.CollectionBase

	/// <summary>
	/// PhotoSizes gets photo size info from the data file.
  /// The Get methods attempt to return values based 
  /// on the current machine's locale.
	/// </summary>
	public class PhotoSizes
	{
    //name of the photo size file
    public static readonly string WORLD_PHOTO_SIZE_FILENAME = "hpqwpsd2.xml";

    private RegionData _RegionData = null;

		public PhotoSizes()
		{
    }    

    /// <summary>
    /// Read the photo size file and loads the RegionData object.
    /// 
    /// dataPath is a path without the file name.
    /// </summary>
    public void ReadPhotoSizeFile(string dataPath)
    {
      //if the object is already filled then ignore
      if(_RegionData != null)
        return;

      //build a path to the files
      string fullPath = Path.Combine(dataPath, WORLD_PHOTO_SIZE_FILENAME);

      if (!File.Exists(fullPath))
        throw new Exception("No data found to deserialize. " + fullPath);

      //now read the data file
      try
      {
        // The catch below ignores the reason FastRead failed and retries with the XmlSerializer
        // path; the second failure is reported without the inner exception.
        _RegionData = FastRead(fullPath);
      }
      catch
      {
        //due to a bug in v1.0 of NET, this deserialize method would throw an
        //old exception... we'll try the old slow way now just in case.
        //This exception occurs frequently - don't need to throw up a new one
        try
        {
          _RegionData = SlowRead(fullPath);
        }
        catch
        {
          throw new Exception("WorldPhotoSizes unable to read xml data file.");
        }
      }
    }

    /// <summary>
    /// This was the FastRead method that was created when we first 
    /// started using NET. The NET first version is buggy and will not
    /// deserialize the XML board data file using XmlSerializer. All data is lost.
    /// </summary>
    public RegionData FastRead(String path)
    {
      Region       region = null;
      WorldSize    size = null;
      XmlTextReader xmlReader = null;

      RegionData regionData = new RegionData();

      try
      {
        //read the XML data into memory
        FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        
        //creates the XmlReader
        xmlReader = new XmlTextReader(fs);
        // With no resolver, external DTDs and entities in the data file are not fetched.
        xmlReader.XmlResolver = null;
        xmlReader.WhitespaceHandling = WhitespaceHandling.Significant;
        xmlReader.MoveToContent();

        while (xmlReader.Read())
        {
          if (xmlReader.NodeType == XmlNodeType.Element)
          {
            // Element names are matched case-insensitively and without regard to nesting, so the
            // document order matters: each CountryName, WorldSize or DefaultSmallPhotoSize
            // attaches to the most recent Name, and each Enum, Width, Height or Units attaches to
            // the most recent WorldSize or ASize.
            if (string.Compare(xmlReader.Name, "Name", true, CultureInfo.InvariantCulture) == 0)
            {
              region = new Region();
              region.Name = xmlReader.ReadString();
              regionData.Regions.Add(region);
            }
            else if (string.Compare(xmlReader.Name, "CountryName", true, CultureInfo.InvariantCulture) == 0)
            {
              Country item = new Country();
              item.CountryName = xmlReader.ReadString();
              // A CountryName before any Name element leaves region null; the
              // NullReferenceException is rewrapped by the catch below.
              region.Countries.Add(item);
            }
            else if (string.Compare(xmlReader.Name, "WorldSize", true, CultureInfo.InvariantCulture) == 0)
            {
              size = new WorldSize();
              region.Sizes.Add(size);
            }
            else if (string.Compare(xmlReader.Name, "Enum", true, CultureInfo.InvariantCulture) == 0)
            {
              size.PhotoEnumVal = (PhotoSizeEnum)Enum.Parse(typeof(PhotoSizeEnum), xmlReader.ReadString());
            }
            else if (string.Compare(xmlReader.Name, "Width", true, CultureInfo.InvariantCulture) == 0)
            {
              // Parsed with the invariant culture, so "3.5" reads the same on machines whose
              // locale uses a comma as the decimal separator.
              decimal value = decimal.Parse(xmlReader.ReadString(), CultureInfo.InvariantCulture);
              size.Width = decimal.ToSingle(value);
            }
            else if (string.Compare(xmlReader.Name, "Height", true, CultureInfo.InvariantCulture) == 0)
            {
              decimal value = decimal.Parse(xmlReader.ReadString(), CultureInfo.InvariantCulture);
              size.Height = decimal.ToSingle(value);
            }
            else if (string.Compare(xmlReader.Name, "Units", true, CultureInfo.InvariantCulture) == 0)
            {
              size.UnitEnumVal = (UnitEnum)Enum.Parse(typeof(UnitEnum), xmlReader.ReadString());
            }
            else if (string.Compare(xmlReader.Name, "DefaultSmallPhotoSize", true, CultureInfo.InvariantCulture) == 0)
            {
              region.DefaultSmallPhotoSize = (PhotoSizeEnum)Enum.Parse(typeof(PhotoSizeEnum), xmlReader.ReadString());
            }
            else if (string.Compare(xmlReader.Name, "ASize", true, CultureInfo.InvariantCulture) == 0)
            {
              region.ASize = new WorldSize();
              // Later Enum, Width, Height and Units fill the region's ASize, not its last entry in
              // Sizes.
              size = region.ASize;
            }
          }
        }//while
      }
      catch
      {
        // Every read or parse error becomes this general message, and the original exception is
        // lost.
        throw new Exception("Possible problem with format of xml file.");
      }
      finally
      {
        if (xmlReader != null)
        {
          xmlReader.Close();
        }
      }
      return regionData;
    }//FastReadPhotoSizeFile

    /// <summary>
    /// This is the where we were introduced to bugs.
    /// </summary>
    public RegionData SlowRead(String path)
    {
      // Create an instance of the XmlSerializer specifying type
      // and namespace.

      RegionData regionData = null;
      TextReader tr = null;

      try
      {
        XmlSerializer xmlReader = new XmlSerializer(typeof(RegionData));

        // Creating an XmlReader
        tr = new StreamReader(path);

        // Deserialize the xml data file into the object
        regionData = (RegionData)xmlReader.Deserialize(tr);

        // The finally block closes the reader on both the success and the failure path.
        return regionData;
      }
      finally
      {
        if (tr != null)
        {
          // Closing the data file.
          tr.Close();
        }
      }
    }//SlowReadPhotoSizeFile

    /// <summary>
    /// Get the PhotoSizeEnum for the DefaultSmallPhotoSize based on the machine's locale.
    /// </summary>
    public PhotoSizeEnum GetDefaultSmallPhotoSize()
    {
      return GetDefaultSmallPhotoSize(GetRegion());
    }//public PhotoSizeEnum GetDefaultSmallPhotoSize()

    /// <summary>
    /// Get the PhotoSizeEnum for the DefaultSmallPhotoSize based on the supplied locale.
    /// </summary>
    public PhotoSizeEnum GetDefaultSmallPhotoSize(Locale locale)
    {
      // Requires ReadPhotoSizeFile to have succeeded; otherwise _RegionData is null and this
      // throws NullReferenceException.
      foreach(Region region in _RegionData.Regions)
      {
        if(WPSUtil.AreEqual(region.Name, locale.ToString()))
        {
          return region.DefaultSmallPhotoSize;
        }
      }
      // A locale whose name does not match any region Name in the file throws here rather than
      // returning a default.
      throw new ArgumentException("Locale not found");
    }//public PhotoSizeEnum GetDefaultSmallPhotoSize(Locale locale)

    /// <summary>
    /// Get the A size for the current locale.
    /// </summary>
    public WorldSize GetASize()
    {
      return GetASize(GetRegion());
    }//public WorldSize GetASize()

    /// <summary>
    /// Get the A size for the suppled locale.
    /// </summary>
    public WorldSize GetASize(Locale locale)
    {
      foreach(Region region in _RegionData.Regions)
      {
        if(WPSUtil.AreEqual(region.Name, locale.ToString()))
        {
          return region.ASize;
        }
      }
      throw new ArgumentException("Locale not found");      
    }//public WorldSize GetASize(Locale locale)

    /// <summary>
    /// Get the photo sizes collection based on the machine's locale.
    /// </summary>
    public SizeCollection GetPhotoSizes()
    {
      return GetPhotoSizes(GetRegion());
    }//public SizeCollection GetPhotoSizes()

    /// <summary>
    /// Get the photo sizes collection based on the supplied locale.
    /// </summary>
    public SizeCollection GetPhotoSizes(Locale locale)
    {
      foreach(Region region in _RegionData.Regions)
      {
        if(WPSUtil.AreEqual(region.Name, locale.ToString()))
        {
          // Returns a deep copy, so callers may change the sizes without altering the loaded data.
          return (SizeCollection)region.Sizes.Clone();
        }
      }
      throw new ArgumentException("Locale not found");
    }//public SizeCollection GetPhotoSizes(Locale locale)

    /// <summary>
    /// Used to get the machine locale.
    /// 
    /// The global RegionCollection object MUST be initialized before this method is called.
    /// 
    /// Assumes that _RegionData object has been initialized with data. This will happen
    /// when ReadPhotoSizeFile(dataPath) is called.
    /// </summary>
    public Locale GetRegion()
    {  
      string strRegion = "";

      try
      {
        RegionInfo ri = RegionInfo.CurrentRegion;
        // FindRegion throws for unlisted countries, and a null _RegionData also throws; both are
        // caught below and fall back to the UK locale.
        strRegion = _RegionData.Regions[_RegionData.FindRegion(ri.ThreeLetterISORegionName)].Name;
      }
      catch
      {
        System.Diagnostics.Trace.WriteLineIf(Tracing.GetTrace().Exception, "Region not found in list, returning UK Locale as default");
        strRegion = Locale.LOCALE_UK.ToString();
      }

      // Region names from the file are mapped to Locale values case-insensitively; any unlisted
      // name falls through to the UK locale.
      if(WPSUtil.AreEqual("LOCALE_USA", strRegion))
        return Locale.LOCALE_USA;

      if(WPSUtil.AreEqual("LOCALE_UK", strRegion))
        return Locale.LOCALE_UK;

      if(WPSUtil.AreEqual("LOCALE_ASIA", strRegion))
        return Locale.LOCALE_ASIA;

      if(WPSUtil.AreEqual("LOCALE_AUST", strRegion))
        return Locale.LOCALE_AUST;

      if(WPSUtil.AreEqual("LOCALE_LATIN", strRegion))
        return Locale.LOCALE_LATIN;

      if(WPSUtil.AreEqual("LOCALE_JAPAN", strRegion))
        return Locale.LOCALE_JAPAN;

      //default to uk
      return Locale.LOCALE_UK;
    }//GetRegion

    /// <summary>
    /// This function returns a WorldSize object for the enum specified.
    /// </summary>
    /// <param name="psEnum"></param>
    public WorldSize GetSize(PhotoSizeEnum psEnum)
    {
      // Searches every region in file order and returns the first match, so a size listed in
      // several regions returns the entry from the earliest region.
      for(int i = 0; i < _RegionData.Regions.Count; i++)
      {
        for(int j = 0; j < _RegionData.Regions[i].Sizes.Count; j++)
        {
          if(psEnum == _RegionData.Regions[i].Sizes[j].PhotoEnumVal)
            return _RegionData.Regions[i].Sizes[j];
        }
      }
      throw new ArgumentException("Enum value " + psEnum.ToString() + " was not found");
    }
	}// public class PhotoSizes

  internal class Tracing
  {
    static TraceOptionSwitch _TraceOptionSwitch = null;
    private Tracing() {}
    public static TraceOptionSwitch GetTrace()
    {
      // The lazy creation is not locked, so concurrent first calls may each build a switch.
      if(_TraceOptionSwitch == null)
      {
        _TraceOptionSwitch = new TraceOptionSwitch(
          "hpqwpsz.trcf", 
          "WorldPhotoSizesTracing",
          "WorldPhotoSizesTracing");
        return _TraceOptionSwitch;
      }
      return _TraceOptionSwitch;
    }
  }

  internal class WPSUtil
  {
    private WPSUtil() {}
    public static bool AreEqual(string str1, string str2)
    {
      if(string.Compare(str1, str2, true, CultureInfo.InvariantCulture) == 0)
        return true;
      return false;
    }
  }

	/// <summary>
	/// An object containing all data needed in order to create a RegionData object.
	/// </summary>
  [System.Xml.Serialization.XmlRoot(Namespace="", IsNullable=false)]
  public class RegionData
  {
    private RegionCollection _Regions = new RegionCollection();

    public RegionData()
    {
    }

    public RegionCollection Regions
    {
      get{return _Regions;}
    }//public RegionCollection Regions

    /// <summary>
    /// Searches the Country lists of each region element for the supplied three letter country code.
    /// </summary>
    public int FindRegion(string threeLetterISOCode)
    {
      for(int i = 0; i < Regions.Count; i++)
      {
        foreach(Country country in Regions[i].Countries)
        {
          if(WPSUtil.AreEqual(country.CountryName, threeLetterISOCode))
            return i;
        }
      }
      throw new ArgumentException("code " + threeLetterISOCode + " not found in any of the region country lists");
    }//public int FindRegion(string threeLetterISOCode)
  }//end class RegionData

  /// <summary>
  /// Region is an object that corresponds to one element inside of RegionData.
  /// 
  /// A Region has a name and a child Countries collection.
  /// </summary>
  [System.Xml.Serialization.XmlRoot(Namespace="", IsNullable=false)]
  public class Region
  {
    private string             _Name;
    private CountryCollection  _Countries = new CountryCollection();
    private SizeCollection     _SizeCollection = new SizeCollection();
    /// <summary>
    /// Used when the file has no DefaultSmallPhotoSize element for this region.
    /// </summary>
    private PhotoSizeEnum      _DefaultSmallPhotoSize = PhotoSizeEnum.in4x6;
    private WorldSize          _ASize = null; 

    public Region()
    {
    }

    [XmlElement(ElementName="Name")]
    public string Name
    {
      get{return _Name;}
      set{_Name = value;}
    }

    public CountryCollection Countries
    {
      get{return _Countries;}
    }

    public SizeCollection Sizes
    {
      get{return _SizeCollection;}
    }

    public PhotoSizeEnum DefaultSmallPhotoSize
    {
      get{return _DefaultSmallPhotoSize;}
      set{_DefaultSmallPhotoSize = value;}    
    }

    public WorldSize ASize
    {
      get{return _ASize;}
      set{_ASize = value;}    
    }
  }//public class Region

  /// <summary>
  /// Represents a collections of Regions.
  /// </summary>
  [System.Xml.Serialization.XmlRoot(Namespace="", IsNullable=false)]
  public class RegionCollection : System.Collections.CollectionBase
  {
    public void Add(Region objectToAdd)
    {
      List.Add(objectToAdd);
    }//public void Add(Region objectToAdd)

    public void Remove(int index)
    {
      // Check to see if there is an item at the supplied index.
      if(index > Count - 1 || index < 0)
      {
        throw (new ArgumentOutOfRangeException("Argument out of range", "index"));
      }
      else
      {
        // Use the List method RemoveAt to get rid of item at index.
        List.RemoveAt(index);
      }
    }

    public Region this[int index]
    {
      get
      {
        return (Region)List[index];
      }
      set
      {
        List[index] = value;
      }
    }//public Region this[int index]
  }//public class RegionCollection : System.Collections.CollectionBase

	/// <summary>
	/// Encapsulates the properties of a photo.
	/// </summary>
  [System.Xml.Serialization.XmlRoot(Namespace="", IsNullable=false)]
  public class WorldSize : ICloneable
	{
    PhotoSizeEnum _PhotoSizeEnum;
    UnitEnum      _UnitEnum;

    float         _Height;
    float         _Width;

    public WorldSize()
    {
    }
    
    [System.Xml.Serialization.XmlElement(ElementName="Enum")]
    public PhotoSizeEnum PhotoEnumVal
    {
      get{return _PhotoSizeEnum;}
      set{_PhotoSizeEnum = value;}
    }

    [System.Xml.Serialization.XmlElement(ElementName="Units")]
    public UnitEnum UnitEnumVal
    {
      get{return _UnitEnum;}
      set{_UnitEnum = value;}
    }

    [System.Xml.Serialization.XmlElement(ElementName="Height")]
    public float Height
    {
      get{return _Height;}
      set{_Height = value;}
    }//public float Height

    [System.Xml.Serialization.XmlElement(ElementName="Width")]
    public float Width
    {
      get{return _Width;}
      set{_Width = value;}
    }//public float Width

    /// <summary>
    /// Units are not compared, so sizes that differ only in units count as equal; a non-WorldSize
    /// argument triggers the cast failure and returns false.
    /// </summary>
    public override bool Equals(object obj)
    { 
      if(obj == null)
        return false;

      bool bRetVal = true;
      try
      {
        if(this.Width != ((WorldSize)obj).Width)
          bRetVal = false;

        if(this.Height != ((WorldSize)obj).Height)
          bRetVal = false;

        if(this.PhotoEnumVal != ((WorldSize)obj).PhotoEnumVal)
            bRetVal = false;
      }
      catch
      {
        bRetVal = false;
      }
      return bRetVal;
    }

    public override int GetHashCode()
    {
      // Hashes only the photo enum, which Equals also compares, so objects that are equal always
      // share a hash.
      return this.ToString().GetHashCode();
    }//public override int GetHashCode()

    public override string ToString()
    {
      return PhotoEnumVal.ToString();
    }//public override string ToString()

    [System.Xml.Serialization.XmlIgnore]
    public string ResourceKeyName
    {
      get{return _PhotoSizeEnum.ToString();}
    }//public string ResourceKeyName

    public Object Clone()
    {
      WorldSize retValue = new WorldSize();
      retValue.PhotoEnumVal = _PhotoSizeEnum;
      retValue.UnitEnumVal = _UnitEnum;

      retValue.Height = _Height;
      retValue.Width = _Width;

      return retValue;
    }//public Object Clone()
	}//public class WorldSize

	/// <summary>
	/// Represents a collections of PhotoSize.
	/// </summary>
  [System.Xml.Serialization.XmlRoot(Namespace="", IsNullable=false)]
  public class SizeCollection : System.Collections.CollectionBase, ICloneable
	{
    public void Add(WorldSize objectToAdd)
    {
      List.Add(objectToAdd);
    }//public void Add(WorldSize objectToAdd)

    public void Remove(int index)
    {
      // Check to see if there is an item at the supplied index.
      if(index > Count - 1 || index < 0)
      {
        throw (new ArgumentOutOfRangeException("Argument out of range", "index"));
      }
      else
      {
        // Use the List method RemoveAt to get rid of item at index.
        List.RemoveAt(index);
      }
    }

    public WorldSize this[int index]
    {
      get
      {
        return (WorldSize)List[index];
      }
      set
      {
        List[index] = value;
      }
    }

    public Object Clone()
    {
      // Create a deep clone of the SizeCollection
      SizeCollection retValue = new SizeCollection();

      // List all the size item in this collection
      for(int i = 0; i < this.Count; i++)
      {
        // Add the size item in source to the cloned collection
        retValue.Add((WorldSize)this[i].Clone());
      }//for 

      return retValue;
    }//public Object Clone()
  }//public class SizeCollection : System.Collections.CollectionBase
}//namespace
