/*
 * Loads one skin for the whole process and answers color, bitmap and icon queries from it. The
 * static constructor reads an all_skins2.xml catalog, preferring the copy in the user local data
 * folder but deleting it and switching to the shared data copy when its minimum_version is below
 * the shared copy's, then takes the current skin's folder and definition file name. The definition
 * is deserialized with XmlSerializer and cached in the user local data folder, with the cache's
 * write time pinned to the XML's. All state is static; getters fall back to fixed colors when the
 * definition or a section is missing, and images are cached by full path and shared.
 */
namespace IXVEVO.CUE.Skinning.OneVoiceSkin
{
	using System;
	using System.Collections;
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.IO;
	using System.Xml;
	using System.Xml.Serialization;

	// add reference to System.Xml.Serialization.dll


	using IXVEVO.CUE.Utilities.InteropServices.ContextManager;


/// <summary>
/// Holds no instance state; every member is static and is filled once by the static constructor
/// below.
/// </summary>
public class Skin
{



	/// <summary>
	/// Minimum version read from the skins element of the catalog being read, compared against
	/// min_version to decide whether a user copy is too old.
	/// </summary>
	static double	version = 0.0;
	/// <summary>
	/// Minimum version from the shared data catalog, set by GetMinVersion and kept between calls;
	/// GetMinVersion raises it to 1.0 when it is zero or below.
	/// </summary>
	static double	min_version = 0.0;
	/// <summary>
	/// Resolves path tokens such as $ProgramDir$, $SharedDataDir$ and $UserLocalAppDataDir$; it
	/// must exist before ReadAllSkinsXml runs.
	/// </summary>
	static ContextManager _ContextManager;
	static string	allSkinsPath;
	static string	defaultAllSkinsFile = "all_skins2.xml";
	/// <summary>
	/// True while the shared data catalog is the one being read; a shared copy is never deleted for
	/// being too old.
	/// </summary>
	static bool		bUsingDefaultAllSkinsFile = true;
	static string	skinName;
	/// <summary>
	/// File name of the skin definition, taken from the first text node after a matching skin
	/// element's path and name attributes; LoadSkinDefXml joins it to skinBitmapPath.
	/// </summary>
	static string	skinXml;
	/// <summary>
	/// Skin folder; relative values are joined to $ProgramDir$, and every bitmap and icon ID is
	/// resolved under it.
	/// </summary>
	static string	skinBitmapPath;
	static string	skinDisplayName;
	/// <summary>
	/// Full path of the cached definition, set by CheckIfBinarySkinDefFile and used by the read and
	/// write steps that follow it.
	/// </summary>
	static string	skinBinary;
	/// <summary>
	/// Stays null if loading throws, in which case every getter returns its hard-coded colors.
	/// </summary>
	static SkinDefinition skinDef;
	/// <summary>
	/// Count of skin elements with attributes scanned in the catalog, or 1 when the fallback skin
	/// is used.
	/// </summary>
	static int			_NumberOfSkinsFound = 0;

	/// <summary>
	/// Order matters: the comparer and ContextManager are created before ReadAllSkinsXml and
	/// LoadSkinDefXml use them. Any exception is only traced, so the type still initializes and the
	/// getters see a null skinDef.
	/// </summary>
	static Skin()
	{
		try
		{
			long l = DateTime.Now.Ticks;
			_SortByName = new SortByName();
			_ContextManager = new ContextManager();
			_BitmapDictionary = new BitmapDictionary();
			_IconDictionary = new IconDictionary();

			// statis constructor, it grabs skinName and skinXml from the all_skins2.xml

			ReadAllSkinsXml(String.Empty);
			// ReadAllSkinsXml is called with an empty name, so what matters here is the fields it
			// sets; its finally block fills fallback values when skinXml is still null, so this
			// normally holds.
			if(skinXml != null)
			{
				if(!Path.IsPathRooted(skinBitmapPath))
				{
					skinBitmapPath = Path.Combine(_ContextManager.GetPath("$ProgramDir$"), skinBitmapPath);
				}
				// Needs skinXml and skinBitmapPath set; it loads skinDef and builds the palette
				// caches GetColor reads.
				LoadSkinDefXml();
			}
		}
		catch(Exception ex)
		{
			Trace.WriteLine("Skin contructor exception: " + ex.Message);
		}
	}

	// returns true if the 'skin' selected by the user
	// exists in the all_skins2.xmls list of avaiable skins
	static bool ReadAllSkinsXml(string skin)
	{

		// Called first: GetMinVersion sets bUsingDefaultAllSkinsFile, which the lines below
		// overwrite, and its result is the bar a user copy must meet.
		double ms_version = GetMinVersion();
		string location = null;
		int count = 0;
		bool found = false;
		// The user copy is tried only when this token gives a non-empty folder; otherwise location
		// stays null, File.Exists(null) is false, and the shared copy is used.
		string shareDir = _ContextManager.GetPath("$UserLocalAppDataDir$");

		// find all_skins2.xml file
		if (shareDir != null && shareDir != String.Empty)
		{
			location = Path.Combine(shareDir, defaultAllSkinsFile);
			bUsingDefaultAllSkinsFile = false;
		}

		XmlTextReader xr = null;
		if(!File.Exists(location))
		{
			location = Path.Combine(_ContextManager.GetPath("$SharedDataDir$"), defaultAllSkinsFile);
			bUsingDefaultAllSkinsFile = true;
		}
		bool found_current_skin = false;
		bool found_skins_ver = false;
		bool bCheckForNewGodAllFile = false;
		bool bFoundGoodAllFile = false;
		// Bounds the outer loop to six passes (iCheckCount 0 through 5), so a catalog with no
		// usable current element still ends.
		int iCheckCount = 0;
		try
		{
			if(File.Exists(location))
			{
				long l = DateTime.Now.Ticks;
				xr = new XmlTextReader(location);
				// The caller's name is kept in t_skin and skin is reused to hold the catalog's
				// current skin; the outer loop ends once it is non-empty.
				string t_skin = skin;
				skin = String.Empty;
				// Each pass either accepts the value already read into skin or scans on from the
				// reader's current position for the skins and current elements. After a switch to
				// the shared copy, skin is null and the next pass reads the new file from its
				// start.
				while(!bFoundGoodAllFile)
				{
					if(iCheckCount>5)
						break;
					iCheckCount++;
					if(skin != null && skin != String.Empty)
					{
					    bCheckForNewGodAllFile = false;
						bFoundGoodAllFile = true;
						continue;
					}
					else
					{
						while(xr.Read())
						{
							if(xr.NodeType == XmlNodeType.Element &&
								String.Compare(xr.Name, "skins", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
							{
								found_skins_ver = true;
								if(xr.HasAttributes)
								{
									// Only the first attribute is examined; a minimum_version in
									// any other position is ignored, and the file is then neither
									// accepted nor rejected by this element.
									xr.MoveToAttribute(0);
									if(String.Compare(xr.Name, "minimum_version", true,System.Globalization.CultureInfo.InvariantCulture) == 0)
									{
										string version_string = xr.Value;
										version = Convert.ToDouble(version_string,System.Globalization.CultureInfo.InvariantCulture);
										if(!bUsingDefaultAllSkinsFile)
										{
											// Only a user copy can be rejected; the shared copy is
											// accepted whatever its version. Example: a user copy
											// at 1.0 against a shared 2.0 is deleted, 2.0 against
											// 2.0 is kept.
											if(version < ms_version)
											{
												// this all_skins2.xml just won't cut it for this version and later
												// >>> DELETE it <<<
												// attributes not found or version mismatched delete bad all_skins2.xml
												try
												{
													if(xr != null)
													{
														// The reader holds the file open, so it is closed
														// before File.Delete; a failed delete is only traced
														// and the shared copy is still used.
														xr.Close();
													}
													File.Delete(location);
												}
												catch(Exception ex)
												{
													Trace.WriteLine(ex.Message, "Error: deleting bad versioned file: all_skins2.xml");
												}
												bCheckForNewGodAllFile = true;
												Trace.WriteLine("bad skin ignoring all_skins2.xml");
											}
											else
											{
												bCheckForNewGodAllFile = false;
												bFoundGoodAllFile = true;
											}
										}
										else
										{
											bCheckForNewGodAllFile = false;
											bFoundGoodAllFile = true;
										}
									}
								}
								else if(bUsingDefaultAllSkinsFile == true)
								{
									// A shared copy whose skins element has no attributes is
									// accepted as it stands.
									bCheckForNewGodAllFile = false;
									bFoundGoodAllFile=true;
								}
								else
								{
									// A user copy without a version counts as 0.0; GetMinVersion
									// raises zero or less to 1.0, so such a copy is normally
									// rejected.
									version = 0.0;
									if(version < ms_version)
									{
										// this all_skins2.xml just won't cut it for this version and later
										// >>> DELETE it <<<
										// attributes not found or version mismatched delete bad all_skins2.xml
										try
										{
											if(xr != null)
											{
												xr.Close();
											}
											File.Delete(location);
										}
										catch(Exception ex)
										{
											Trace.WriteLine(ex.Message, "Error: deleting bad versioned file: all_skins2.xml");
										}
										bCheckForNewGodAllFile = true;
										Trace.WriteLine("bad skin ignoring all_skins2.xml");
									}
									else
									{
										bCheckForNewGodAllFile = false;
										bFoundGoodAllFile = true;
									}
								}

							}

							// Runs on every node once skins was seen, but acts only after a user
							// copy was rejected: it reopens the shared copy and breaks to the
							// outer loop with skin null so the scan starts over.
							if(found_skins_ver == true)
							{
								if(bCheckForNewGodAllFile==true)
								{
									// reload the shared dir all_skins2.xml
									//-------------------------------
									if(xr != null)
									{
										xr.Close();
									}
									location = Path.Combine(_ContextManager.GetPath("$SharedDataDir$"), defaultAllSkinsFile);
									bUsingDefaultAllSkinsFile = true;
									bCheckForNewGodAllFile = false;
									bFoundGoodAllFile = false;
									//-----------------------------------
									if(xr != null)
									{
										xr.Close();
									}
									skin=null;
									xr = new XmlTextReader(location);
									Trace.WriteLine("go back to Default All Skins file");
									break;
								}
							}
							// The current element's text names the selected skin; breaking here
							// leaves the reader just after it, where the skin list is scanned
							// next. found is set only when that text equals the caller's name,
							// ignoring case.
							if(xr.NodeType == XmlNodeType.Element &&
								String.Compare(xr.Name, "current", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
							{
								skin = xr.ReadString();
								found_current_skin=true;
								if(String.Compare(skin, t_skin, true,  System.Globalization.CultureInfo.InvariantCulture) == 0)
								{
									found=true;
								}
								break;
							}
						}
					}
				}

				// Second phase: find the skin element whose first attribute is an id equal to the
				// current skin, then take its path and name attributes and the definition file
				// name that follows as text.
				bool found_path = false;
				bool found_name = false;
				bool found_data = false;
				while (xr.Read())
				{
					if(xr.NodeType == XmlNodeType.Element &&
						String.Compare(xr.Name, "skin", true,System.Globalization.CultureInfo.InvariantCulture) == 0)
					{
						// A skin element with no attributes ends the whole scan, so entries after
						// it are neither counted nor matched.
						if(!xr.HasAttributes)
							break;

						int i = 0;
						xr.MoveToAttribute(0);
						if(String.Compare(xr.Name, "id", true,System.Globalization.CultureInfo.InvariantCulture) == 0 &&
							String.Compare(xr.Value, skin, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
						{
							found_current_skin = true;
							// count rises for every skin element with attributes, matching or not
							// (see the else below), and becomes _NumberOfSkinsFound.
							++count;
							++i;
							for(; i < xr.AttributeCount && !found_data; i++)
							{
								xr.MoveToAttribute(i);
								if(String.Compare(xr.Name, "path", true,System.Globalization.CultureInfo.InvariantCulture) == 0)
								{
									found_path = true;
									skinBitmapPath = xr.Value;
									if(!Path.IsPathRooted(skinBitmapPath))
									{
										skinBitmapPath = Path.Combine(_ContextManager.GetPath("$ProgramDir$"), skinBitmapPath);
									}
								}
								if(String.Compare(xr.Name, "name", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
								{
									found_name = true;
									skinDisplayName = xr.Value;
								}
								// Checked after each attribute, so path and name may come in
								// either order; once both are seen the reader moves to the first
								// text node, whose value becomes skinXml.
								if(found_path == true)
								{
									if(found_name == true)
									{
										found_data = true;
										while (xr.Read())
										{
											if(xr.NodeType == XmlNodeType.Text)
											{
												skinXml = xr.Value;
												break;
											}
										}
									}
								}
							}
						}
						else
							++count;

						// Returns the reader from an attribute to its element before reading on;
						// after the text read above it leaves the position unchanged.
						xr.MoveToElement();
					}
				}
				// Ticks are 100 ns each, so dividing by 10000 gives milliseconds.
				Trace.WriteLine("Loading all_skins2.xml " + ((DateTime.Now.Ticks - l)/10000) + "ms");
			}

		}
		catch(Exception ex)
		{
			Trace.WriteLine("GallerySkin("+skin+"):ERROR->" + ex.Message);
			// The finally block runs after this and sets skinName back from skin whenever a
			// current element had been read.
			skinName = null;
		}
		finally
		{
			if(found_current_skin == true)
			{
				skinName = skin;
				_NumberOfSkinsFound = count;
			}
			if(xr != null)
			{
				xr.Close();
			}

			// fallout position.. in all failure to load xml situations
			if(skinBitmapPath == null || skinXml == null)
			{
				// Fallback when the catalog gave no folder or definition file, for example when
				// both catalogs are missing: the built-in skin folder under $ProgramDir$ and its
				// definition file. It replaces skinName even if a current skin was found.
				skinDisplayName 	= "IXVEVO OOV1";
				skinName 			= "hp1";
				skinBitmapPath 		= "..\\Skins\\oov1";
				skinXml 			= "oov1_skindef.xml";
				_NumberOfSkinsFound	= 1;
				if(!Path.IsPathRooted(skinBitmapPath))
				{
					skinBitmapPath = Path.Combine(_ContextManager.GetPath("$ProgramDir$"), skinBitmapPath);
				}
			}
		}
		// True only when the catalog's current skin equals the requested name; the fallback above
		// does not change it.
		if(found == true)
		{
			return true;
		}
		return false;
	}


	// reads the all_skin.xml in the installation shared data dir
	// then returns the attribute minmum_version from the skins node
	static double GetMinVersion()
	{

		// Always reads the shared data copy and marks it as the catalog in use; ReadAllSkinsXml
		// resets that flag after this returns.
		string location = null;
		// all_skins2.xml not in atts directory so go ahead and load shared dir one
			location = Path.Combine(_ContextManager.GetPath("$SharedDataDir$"), defaultAllSkinsFile);
			bUsingDefaultAllSkinsFile = true;
		XmlTextReader xr = null;
		try
		{
			// A missing file leaves min_version at its previous value, 0.0 on first use, which the
			// clamp below turns into 1.0.
			if(File.Exists(location))
			{
				xr = new XmlTextReader(location);
				while (xr.Read())
				{
					if(xr.NodeType == XmlNodeType.Element &&
						String.Compare(xr.Name, "skins", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
					{
						if(xr.HasAttributes)
						{
							xr.MoveToAttribute(0);
							// If the first attribute is not minimum_version the loop keeps
							// reading, so a later skins element could still supply the value.
							if(String.Compare(xr.Name, "minimum_version", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
							{
								string version_string = xr.Value;
								min_version = Convert.ToDouble(version_string, System.Globalization.CultureInfo.InvariantCulture);
								break;
							}
						}
						else
						{
							//default is all_skins2.xml that came in slipstream
							min_version = 1.0;
							break;
						}
						// attributes not found or version mismatched
					}
				}
			}
		}
		catch
		{}
		finally
		{
			if(xr != null)
			{
				xr.Close();
			}

		}

		// 0.0 or a negative value becomes 1.0. A parse failure is swallowed above and leaves the
		// earlier value, so the clamp applies to that too.
		if(min_version <= 0.0)
			min_version = 1.0;

		return min_version;
	}




	/// <summary>
	/// Requires skinXml and skinBitmapPath from ReadAllSkinsXml. Chooses between the cache and the
	/// XML by comparing write times, deserializes skinDef, sorts its palette and rebuilds the color
	/// caches.
	/// </summary>
	static void LoadSkinDefXml()
	{


		string location;

		// With an empty folder, skinXml is used as given and a relative name resolves against the
		// current directory.
		if(skinBitmapPath != String.Empty)
		{
			if(!Path.IsPathRooted(skinBitmapPath))
			{
				skinBitmapPath = Path.Combine(_ContextManager.GetPath("$ProgramDir$"), skinBitmapPath);
			}
			location = Path.Combine(skinBitmapPath, skinXml);
		}
		else
			location = skinXml;

		// Example: oov1_skindef.xml gives oov1_skindefV3.dat in the user local data folder. The
		// cache is written with XmlSerializer, so it holds XML despite its extension.
		string name_only = Path.GetFileNameWithoutExtension(skinXml);
		bool found_newer_binary = CheckIfBinarySkinDefFile(name_only+"V3.dat");
		DateTime xmlModificationTime = File.GetLastWriteTime(location);
		// we found the currently selected skins binary file and it needs to be updated
		if(found_newer_binary == true)
		{
			DateTime binaryModificationTime = File.GetLastWriteTime(skinBinary);
			// The cache's write time is set to the XML's when written, so any difference, earlier
			// or later, means the XML changed; the stale cache is deleted and rebuilt.
			if(DateTime.Compare(binaryModificationTime, xmlModificationTime) != 0)
			{
				File.Delete(skinBinary);
				found_newer_binary = false;
			}
		}
		if(found_newer_binary == false)
		{
			long l = DateTime.Now.Ticks;
			XmlSerializer readSkinDef = new XmlSerializer(typeof(SkinDefinition));
			// A TextReader is used to read the file into memory.
			TextReader f = new StreamReader(location);
			skinDef = (SkinDefinition)readSkinDef.Deserialize(f);
			f.Close();
			Trace.WriteLine("Loading XML skindef file took " + ( (DateTime.Now.Ticks-l) / 10000) + "ms");
			// Stamps the new cache with the XML's time so the next load takes the cached branch.
			WriteBinarySkinDefFile(xmlModificationTime);
		}
		else
		{
			long l = DateTime.Now.Ticks;
			// load cached copy
			XmlSerializer deserializer = new XmlSerializer(typeof(SkinDefinition));
			FileStream fs = new FileStream(skinBinary, FileMode.Open);
			try
			{
				skinDef = (SkinDefinition)deserializer.Deserialize(fs);
			}
			catch(InvalidOperationException)
			{
				// cached copy in an older format, read the skin xml instead
				fs.Close();
				// XmlSerializer reports unreadable or mismatched content as
				// InvalidOperationException. The stream was closed first because
				// WriteBinarySkinDefFile recreates the same file.
				TextReader f = new StreamReader(location);
				skinDef = (SkinDefinition)deserializer.Deserialize(f);
				f.Close();
				WriteBinarySkinDefFile(xmlModificationTime);
			}
			// On the fallback path the stream is already closed; closing a FileStream again does
			// nothing.
			fs.Close();
			Trace.WriteLine("Loading binary skindef file took " + ((DateTime.Now.Ticks-l)/10000) + "ms");
		}

		// Sorting must come before the caches are built: _ColorCache and _ColorNames are indexed
		// like the sorted array, and CheckOOVColor's binary search needs the same comparer's
		// order.
		skinDef.PaletteColor = sortColorNames(skinDef.PaletteColor);
		// since we changed the skin name only then re-initialize the cache
		if(_ColorCache != null)
		{
			_ColorCache = null;
			_ColorNames = null;
		}
		// New entries start as Color.Empty, which CheckOOVColor reads as not yet resolved.
		_ColorCache = new Color[skinDef.PaletteColor.Length];
		_ColorNames = new String[skinDef.PaletteColor.Length];
		_ColorConverter = new System.Drawing.ColorConverter();
		// initialize internal cache with accurate values for the palettecolor skinDef
		for(int i=0;i<skinDef.PaletteColor.Length;i++)
		{
			SkinDefinitionPaletteColor t = skinDef.PaletteColor[i];
			_ColorNames[i] = t.Name;
			string val = t.Value;
			// Only literal 0x values are converted now; values that name other colors are resolved
			// and stored on first lookup in CheckOOVColor.
			if(val.StartsWith("0x") || val.StartsWith("0X"))
			{
				Color c = (Color)_ColorConverter.ConvertFromString(val);
				_ColorCache[i] = c;
			}
		}
	
	}

	/// <summary>
	/// Sets skinBinary to the cache path under $UserLocalAppDataDir$ and reports whether the file
	/// exists. When it does not, it creates the folder so the later write can make the file; errors
	/// there are ignored.
	/// </summary>
	static bool CheckIfBinarySkinDefFile(string binary)
	{
		if(binary == string.Empty)
			return false;
		string s = Path.Combine(_ContextManager.GetPath("$UserLocalAppDataDir$"), binary);
		skinBinary = s;

		if(File.Exists(s)==true)
			return true;
		// create the directory
		try
		{
			System.IO.Directory.CreateDirectory(_ContextManager.GetPath("$UserLocalAppDataDir$"));
		}
		catch{}
		return false;
	}


	/// <summary>
	/// Overwrites skinBinary with skinDef as XML, then sets its write time to modTime, the XML's
	/// time, which LoadSkinDefXml compares on the next load.
	/// </summary>
	static void WriteBinarySkinDefFile(DateTime modTime)
	{
		long l = DateTime.Now.Ticks;
		XmlSerializer serializer = new XmlSerializer(typeof(SkinDefinition));
		FileStream fs = new FileStream(skinBinary, FileMode.Create);
		serializer.Serialize(fs, skinDef);
		fs.Close();
		File.SetLastWriteTime(skinBinary, modTime);
		Trace.WriteLine("Writing binary skindef file took " + ((DateTime.Now.Ticks-l)/10000) + "ms");
	}


	static ColorConverter _ColorConverter;
	// returns the System.Drawing.Color with the specified name
	// returns transparent if not found
	static Color[] _ColorCache;
	/// <summary>
	/// Holds the palette names in the same sorted order as _ColorCache.
	/// </summary>
	static String[] _ColorNames;
	/// <summary>
	/// Checks palette names first, then a .NET color name or value through ColorConverter.
	/// Examples: null or empty gives Color.Empty; a palette entry gives its resolved color; Red
	/// gives Color.Red; an unparsable string is traced and gives White.
	/// </summary>
	public static Color GetColor(string name)
	{
		if(name != null && name != String.Empty)
		{
			Color col = CheckOOVColor(name);
			// assume its an OOV color, check the OOV colors in skindef.xml
			// returns Color.Empty if not found
			if(col != Color.Empty && col != Color.Transparent)
				return col;

			// assume name is a .NET color name or a hex colorvalue
			ColorConverter cc = new System.Drawing.ColorConverter();
			try
			{
				col = (Color)cc.ConvertFromString(name);
				// note: we never cache values found here, the caching
				// of all -related only to XML palecolors defined in the skin xml
				// file
			}
			catch
			{
				Trace.WriteLine("GetColor: invalid color: " + name);
				col = Color.White;
			}

			// Empty or Transparent results come back as Transparent, so callers can tell a blank
			// name (Empty) from one that resolved to nothing visible.
			if(col != Color.Empty && col != Color.Transparent)
				return col;
			return Color.Transparent;
		}

		return Color.Empty;
	}

	/// <summary>
	/// Finds name in the sorted palette by a case-insensitive binary search with a probe object
	/// carrying only the name. A hit is resolved by passing its value back to GetColor, so an entry
	/// may name another entry or a literal, and the result is stored in _ColorCache at the same
	/// index. Returns Color.Empty on a miss or with no skinDef.
	/// </summary>
	static Color CheckOOVColor(string name)
	{
		Color col = Color.Empty;
		if(skinDef != null && skinDef.PaletteColor != null)
		{
			// Use a BinarySearch to find the real Skin defined Color
			String s = name;// as String
			SkinDefinitionPaletteColor sdpc = new SkinDefinitionPaletteColor();
			sdpc.Name = s;
			int iret = Array.BinarySearch(skinDef.PaletteColor, sdpc, _SortByName);
			if(iret >= 0)
			{
				//found OOV color
				sdpc = skinDef.PaletteColor[iret];
				string val = sdpc.Value;
				if(_ColorCache != null && _ColorCache.Length > iret)
				{
					// A value that resolves to Empty is stored as Empty and so is resolved again
					// on each lookup.
					if(_ColorCache[iret] != Color.Empty)
					{
						col = _ColorCache[iret];
					}
					else
					{
						col = GetColor(val); // recursive
						_ColorCache[iret] = col;
					}
				}
				else
					col = GetColor(val); // recursive
			}
			// not found
		}
		return col;
	}
	// always sorts the skin colors so that we can use a binary search
	static SkinDefinitionPaletteColor[] sortColorNames(SkinDefinitionPaletteColor[] old)
	{
		// Sorts in place and returns the same array; a null palette stays null.
		if(old != null)
		{
				//Sorting using a custom sort class with CompareTo(object x, object y)
				Array.Sort(old, _SortByName);
			return old;
		}
		return null;
	}


	/// <summary>
	/// Orders palette entries by Name, ignoring case under the invariant culture; both arguments
	/// must be SkinDefinitionPaletteColor or the casts throw. Used for both sorting and searching,
	/// so the two agree.
	/// </summary>
	public class SortByName : IComparer
	{
		//Calls CaseInsensitiveComparer.Compare
		// assume color values have been loaded, both Color.value and Color.Name
		public int Compare(Object x, Object y)
		{
			return String.Compare(((SkinDefinitionPaletteColor)x).Name, ((SkinDefinitionPaletteColor)y).Name, true, System.Globalization.CultureInfo.InvariantCulture);
		}
	}


	// pass in by reference so we can return more than
	// 1 color.  the call must always check for .Transparent
	// or .Empty .

	public static void GetApplicationColors(out Color backColor, out Color foreColor)
	{
		// Uses only the first Application entry; without a definition or section it returns White
		// back and Black fore.
		if(skinDef != null && skinDef.Application != null)
		{
			backColor 	= Skin.GetColor(skinDef.Application[0].BackColor);
			foreColor 	= Skin.GetColor(skinDef.Application[0].ForeColor);
		}
		else
		{
			backColor 	= Color.White;
			foreColor	= Color.Black;
		}
	}

	public static void GetPrimaryTabColors(OVTabStates state, out Color backColor,
		out Color foreColor, out Color shadowColor)
	{
		// in the skindef.xml file there are 2 possible values for
		// the state
		// selected and unselected
		SkinDefinitionPrimaryTab sd = null;
		// Maps state to Selected, Unselected or Unknown; the first PrimaryTab entry whose State
		// matches, ignoring case, is used, and no match gives Black, White and Gray.
		string tstate = TabState2String(state);
		if(skinDef != null && skinDef.PrimaryTab != null)
		{
			for(int i=0;i<skinDef.PrimaryTab.Length;i++)
			{
				if(String.Compare(skinDef.PrimaryTab[i].State, tstate, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
				{
					sd = skinDef.PrimaryTab[i];
					break;
				}
			}
		}
		if(sd != null)
		{
			backColor	= Skin.GetColor(sd.BackColor);
			foreColor	= Skin.GetColor(sd.ForeColor);
			shadowColor = Skin.GetColor(sd.ShadowColor);
		}
		else
		{
			backColor	= Color.Black;
			foreColor	= Color.White;
			shadowColor = Color.Gray;
		}
	}

	public static void GetNestedTabColors(OVTabStates state, out Color backColor,
		out Color foreColor, out Color shadowColor)
	{
		// in the skindef.xml file there are 2 possible values for
		// the state
		// selected and unselected
		SkinDefinitionNestedTab sd = null;
		// Same lookup as GetPrimaryTabColors against NestedTab, stopping at the first match.
		string tstate = TabState2String(state);
		if(skinDef != null && skinDef.NestedTab != null)
		{
			for(int i=0;i<skinDef.NestedTab.Length;i++)
			{
				if(String.Compare(skinDef.NestedTab[i].State, tstate, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
				{
					sd = skinDef.NestedTab[i];
					break;
				}
			}
		}
		if(sd != null)
		{
			backColor	= Skin.GetColor(sd.BackColor);
			foreColor	= Skin.GetColor(sd.ForeColor);
			shadowColor = Skin.GetColor(sd.ShadowColor);
		}
		else
		{
			backColor	= Color.Black;
			foreColor	= Color.White;
			shadowColor = Color.Gray;
		}
	}

	public static void GetSecondaryTabColors(OVTabStates state, out Color backColor,
		out Color foreColor, out Color shadowColor)
	{
		// in the skindef.xml file there are 2 possible values for
		// the state
		// selected and unselected
		SkinDefinitionSecondaryTab sd = null;
		string tstate = TabState2String(state);
		if(skinDef != null && skinDef.SecondaryTab != null)
		{
			// This loop has no break, so with duplicate states the last matching entry wins.
			for(int i=0;i<skinDef.SecondaryTab.Length;i++)
			{
				if(String.Compare(skinDef.SecondaryTab[i].State, tstate, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
				{
					sd = skinDef.SecondaryTab[i];
				}
			}
		}
		if(sd != null)
		{
			backColor	= Skin.GetColor(sd.BackColor);
			foreColor	= Skin.GetColor(sd.ForeColor);
			shadowColor = Skin.GetColor(sd.ShadowColor);
		}
		else
		{
			backColor	= Color.Black;
			foreColor	= Color.White;
			shadowColor = Color.Gray;
		}
	}

	public static void GetCommandButtonColors(OVButtonStates state, out Color backColor,
		out Color foreColor, out Color shadowColor)
	{
		SkinDefinitionCommandButton sd = null;
		// Button states map to their own names; the last CommandButton entry with that State wins,
		// and no match gives Black, White and Gray.
		string tstate = ButtonState2String(state);
		if(skinDef != null && skinDef.CommandButton != null)
		{
			for(int i=0;i<skinDef.CommandButton.Length;i++)
			{
				if(String.Compare(skinDef.CommandButton[i].State, tstate, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
				{
					sd = skinDef.CommandButton[i];
				}
			}
		}
		if(sd != null)
		{
			backColor	= Skin.GetColor(sd.BackColor);
			foreColor	= Skin.GetColor(sd.ForeColor);
			shadowColor = Skin.GetColor(sd.ShadowColor);
		}
		else
		{
			backColor	= Color.Black;
			foreColor	= Color.White;
			shadowColor = Color.Gray;
		}
	}

	public static void GetGlobalMenuBorderColor(out Color borderColor)
	{
		// Uses the first GlobalMenuBorder entry only; Black when absent.
		if(skinDef != null && skinDef.GlobalMenuBorder != null)
		{
			borderColor	= Skin.GetColor(skinDef.GlobalMenuBorder[0].BorderColor);
		}
		else
		{
			borderColor	= Color.Black;
		}
	}

	public static void GetGlobalMenuColors(OVMenuStates state, out Color backColor, out Color foreColor)
	{
		SkinDefinitionGlobalMenu sd = null;

		string tstate = MenuState2String(state);
		if(skinDef != null && skinDef.GlobalMenu != null)
		{
			// The last GlobalMenu entry with the matching state wins; no match gives Black back
			// and White fore.
			for(int i=0;i<skinDef.GlobalMenu.Length;i++)
			{
				if(String.Compare(skinDef.GlobalMenu[i].State, tstate, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
				{
					sd = skinDef.GlobalMenu[i];
				}
			}
		}

		if(sd != null)
		{
			backColor	= Skin.GetColor(sd.BackColor);
			foreColor	= Skin.GetColor(sd.ForeColor);
		}
		else
		{
			backColor	= Color.Black;
			foreColor	= Color.White;
		}
	}

	public static void GetGlobalMenuItemColors(OVMenuStates state, out Color backColor, out Color foreColor)
	{
		SkinDefinitionGlobalMenuItem sd = null;

		string tstate = MenuState2String(state);
		if(skinDef != null && skinDef.GlobalMenuItem != null)
		{
			// Same rule as GetGlobalMenuColors, over GlobalMenuItem.
			for(int i=0;i<skinDef.GlobalMenuItem.Length;i++)
			{
				if(String.Compare(skinDef.GlobalMenuItem[i].State, tstate, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
				{
					sd = skinDef.GlobalMenuItem[i];
				}
			}
		}

		if(sd != null)
		{
			backColor	= Skin.GetColor(sd.BackColor);
			foreColor	= Skin.GetColor(sd.ForeColor);
		}
		else
		{
			backColor	= Color.Black;
			foreColor	= Color.White;
		}
	}

	public static void GetLocalMenuBorderColor(out Color borderColor)
	{
		// Uses the first LocalMenuBorder entry only; Black when absent.
		if(skinDef != null && skinDef.LocalMenuBorder != null)
		{
			borderColor	= Skin.GetColor(skinDef.LocalMenuBorder[0].BorderColor);
		}
		else
		{
			borderColor	= Color.Black;
		}
	}

	public static void GetLocalMenuColors(OVMenuStates state, out Color backColor, out Color foreColor)
	{
		SkinDefinitionLocalMenu sd = null;

		string tstate = MenuState2String(state);
		if(skinDef != null && skinDef.LocalMenu != null)
		{
			// The last LocalMenu entry with the matching state wins; Black and White otherwise.
			for(int i=0;i<skinDef.LocalMenu.Length;i++)
			{
				if(String.Compare(skinDef.LocalMenu[i].State, tstate, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
				{
					sd = skinDef.LocalMenu[i];
				}
			}
		}

		if(sd != null)
		{
			backColor	= Skin.GetColor(sd.BackColor);
			foreColor	= Skin.GetColor(sd.ForeColor);
		}
		else
		{
			backColor	= Color.Black;
			foreColor	= Color.White;
		}
	}

	public static void GetLocalMenuItemColors(OVMenuStates state, out Color backColor, out Color foreColor)
	{
		SkinDefinitionLocalMenuItem sd = null;

		string tstate = MenuState2String(state);
		if(skinDef != null && skinDef.LocalMenuItem != null)
		{
			// Same rule as GetLocalMenuColors, over LocalMenuItem.
			for(int i=0;i<skinDef.LocalMenuItem.Length;i++)
			{
				if(String.Compare(skinDef.LocalMenuItem[i].State, tstate, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
				{
					sd = skinDef.LocalMenuItem[i];
				}
			}
		}

		if(sd != null)
		{
			backColor	= Skin.GetColor(sd.BackColor);
			foreColor	= Skin.GetColor(sd.ForeColor);
		}
		else
		{
			backColor	= Color.Black;
			foreColor	= Color.White;
		}
	}

	public static void GetStandardTrayContainerColors(out Color titleBarBackColor, out Color titleBarForeColor,
		out Color dividerColor, out Color backColor, out Color foreColor, out Color contentPaneBackColor,
		out Color contentPaneForeColor)
	{

		// All seven colors come from the first StandardTrayContainer entry; each goes through
		// GetColor, so a blank attribute yields Color.Empty.
		if(skinDef != null && skinDef.StandardTrayContainer != null)
		{
			titleBarBackColor		= Skin.GetColor(skinDef.StandardTrayContainer[0].TitleBarBackColor);
			titleBarForeColor		= Skin.GetColor(skinDef.StandardTrayContainer[0].TitleBarForeColor);
			dividerColor			= Skin.GetColor(skinDef.StandardTrayContainer[0].DividerColor);
			backColor				= Skin.GetColor(skinDef.StandardTrayContainer[0].BackColor);
			foreColor				= Skin.GetColor(skinDef.StandardTrayContainer[0].ForeColor);
			contentPaneBackColor	= Skin.GetColor(skinDef.StandardTrayContainer[0].ContentPaneBackColor);
			contentPaneForeColor	= Skin.GetColor(skinDef.StandardTrayContainer[0].ContentPaneForeColor);
		}
		else
		{
			titleBarBackColor		= Color.Black;
			titleBarForeColor		= Color.White;
			dividerColor			= Color.Gray;
			backColor				= Color.Black;
			foreColor				= Color.White;
			contentPaneBackColor	= Color.Black;
			contentPaneForeColor	= Color.White;
		}
	}


	/// <summary>
	/// Gives the State strings matched against the definition. Other values give Unknown, which
	/// selects the getters' defaults unless an entry's State is Unknown.
	/// </summary>
	static string TabState2String(OVTabStates state)
	{
		switch (state)
		{
			case OVTabStates.Selected:
				return "Selected";

			case OVTabStates.UnSelected:
				return "Unselected";

			default:
				return "Unknown";
		}
	}

	static string ButtonState2String(OVButtonStates state)
	{
		switch (state)
		{
			case OVButtonStates.Disabled:
				return "Disabled";

			case OVButtonStates.Emphasized:
				return "Emphasized";

			case OVButtonStates.Normal:
				return "Normal";

			case OVButtonStates.Pressed:
				return "Pressed";

			case OVButtonStates.RollOver:
				return "RollOver";

			default:
				return "Unknown";
		}
	}

	/// <summary>
	/// Menu states map to their names; anything else gives Unknown.
	/// </summary>
	static string MenuState2String(OVMenuStates state)
	{
		switch (state)
		{
			case OVMenuStates.Disabled:
				return "Disabled";

			case OVMenuStates.Normal:
				return "Normal";

			case OVMenuStates.Pressed:
				return "Pressed";

			case OVMenuStates.RollOver:
				return "RollOver";

			default:
				return "Unknown";
		}
	}

	/// <summary>
	/// Null or empty returns the skin folder itself; otherwise backslashes become the platform
	/// separator and the ID is joined under the folder. Example: tabs\left.bmp gives the skin
	/// folder plus tabs/left.bmp where the separator is '/'. Path errors return null.
	/// </summary>
	public static string GetFullPathForBitmapID(string path)
	{
		if(path == null || path.Length == 0)
			return skinBitmapPath;

		try
		{
			return Path.Combine(skinBitmapPath, path.Replace('\\', Path.DirectorySeparatorChar));
		}
		catch
		{
			return null;
		}
	}

	// For use only with Bitmaps and Icons
	private class BitmapDictionary : DictionaryBase
	{
		/// <summary>
		/// A missing key returns null because the underlying Hashtable does, which GetBitmapByID
		/// uses to detect a cache miss. Keys compare case-sensitively, so differently cased paths
		/// load separate bitmaps.
		/// </summary>
		public Bitmap this[ string key ]
		{
			get
			{
				return (Bitmap)Dictionary[key];
			}
			set
			{
				Dictionary[key] = value;
			}
		}
		public System.Collections.ICollection Keys
		{
			get
			{
				return (Dictionary.Keys);
			}
		}
		public System.Collections.ICollection Values
		{
			get
			{
				return(Dictionary.Values);
			}
		}
		
		/// <summary>
		/// Add throws on a duplicate key, while the indexer setter replaces the entry.
		/// </summary>
		public void Add(string key, Bitmap value)
		{
			Dictionary.Add(key,value);
		}
		public bool Contains(string key)
		{
			return (Dictionary.Contains(key));
		}
		public void Remove(string key)
		{
			Dictionary.Remove(key);
		}
	}
	private class IconDictionary : DictionaryBase
	{
		/// <summary>
		/// Same typed wrapper as BitmapDictionary, for Icon values; a missing key returns null.
		/// </summary>
		public Icon this[ string key ]
		{
			get
			{
				return (Icon)Dictionary[key];
			}
			set
			{
				Dictionary[key] = value;
			}
		}
		public System.Collections.ICollection Keys
		{
			get
			{
				return (Dictionary.Keys);
			}
		}
		public System.Collections.ICollection Values
		{
			get
			{
				return(Dictionary.Values);
			}
		}
		
		public void Add(string key, Icon value)
		{
			Dictionary.Add(key,value);
		}
		public bool Contains(string key)
		{
			return (Dictionary.Contains(key));
		}
		public void Remove(string key)
		{
			Dictionary.Remove(key);
		}
	}

	static SortByName _SortByName;
	/// <summary>
	/// Nothing in this class removes entries, so every bitmap handed out stays in the cache.
	/// </summary>
	static BitmapDictionary _BitmapDictionary;
	static IconDictionary   _IconDictionary;
	// DO NOT CALL Dispose() on the returned Bitmap for this function or
	// GetBitmapByID(bool)
	public static Bitmap GetBitmapByID(string path)
	{
		// Null or empty ID returns null without touching the cache.
		if(path == null || path == String.Empty)
			return null;

		string fullpath = String.Empty;
		try
		{
			// The full path is the cache key, so the same ID under a different skin folder loads a
			// separate bitmap.
			fullpath = Path.Combine(skinBitmapPath, path.Replace('\\', Path.DirectorySeparatorChar));
			Bitmap bmp = null;
			// since this is a shared bitmap we won't touch its transparency

			// search in cache
			bmp = _BitmapDictionary[fullpath];
			// On a miss the file is loaded and stored; every later caller gets this same instance,
			// which is why it must not be disposed. A load failure is traced and returns null
			// without caching, so it is tried again next time.
			if(bmp == null)
			{
				bmp = new Bitmap(fullpath);
				_BitmapDictionary[fullpath] = bmp;
			}
			return bmp;
		}
		catch(Exception ex)
		{
			Trace.WriteLine("OVSkin.GetBitmapByID: Could not create: " + fullpath + ": " + ex.Message);
			return null;
		}
	}

	public static Bitmap GetBitmapByID(string path, bool bitmapCannotBeNull)
	{
		// With bitmapCannotBeNull set, a failed lookup returns a new 1x1 bitmap instead of null;
		// that placeholder is not cached, so each failed call creates another.
		if(bitmapCannotBeNull)
		{
			Bitmap bmp = GetBitmapByID(path);
			if(bmp == null)
			{
				// create the Bitmap then...
				// Set Bitmap to Transparent!, yikes
				bmp = new Bitmap(1, 1);
				// Without an argument this uses the bottom-left pixel's color as transparent; with
				// one pixel the whole image becomes transparent.
				bmp.MakeTransparent();
				return bmp;
			}
			else
				return bmp;
		}
		else
			return GetBitmapByID(path);
	}

	/// <summary>
	/// Same caching scheme as GetBitmapByID, keyed by full path in _IconDictionary; null on an
	/// empty ID or a load failure.
	/// </summary>
	public static Icon GetIconByID(string path)
	{
		if(path == null || path == String.Empty)
			return null;

		string fullpath = String.Empty;
		try
		{
			fullpath = Path.Combine(skinBitmapPath, path.Replace('\\', Path.DirectorySeparatorChar));
			Icon bmp = null;
			// since this is a shared bitmap we won't touch its transparency

			// search in cache
			bmp = _IconDictionary[fullpath];
			if(bmp == null)
			{
				bmp = new Icon(fullpath);
				_IconDictionary[fullpath] = bmp;
			}
			return bmp;
		}
		catch(Exception ex)
		{
			Trace.WriteLine("OVSkin.GetIconByID: Could not create: " + fullpath + ": " + ex.Message);
			return null;
		}
	}
}
}
