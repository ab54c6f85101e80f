/*
 * Holds a list of logical-page info read from an XML file, a list of font settings and the
 * per-text font data they group, a timestamped trace helper, a lazily built shared XmlSerializer,
 * and ProjectSerializer, which writes a Project to XML and reads it back. On save,
 * ProjectSerializer creates a folder beside the XML file named after it, copies referenced images
 * into it, points page and layout file names at that folder, writes the project with the
 * serializer, then asks the project to write its own layouts or pages. A temporary-save mode skips
 * the image copy and puts the earlier file names back afterwards. Loading reverses this:
 * deserialize the project, then let it load its layouts.
 */
using System;
using System.Collections;
using System.IO;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System.Drawing;
using System.Drawing.Text;
using System.Diagnostics;
using System.Runtime.Remoting.Contexts;
using IXVEVO.CUE.Utilities.Diagnostics;
using System.Collections.Specialized;


namespace IXVEVO.CUE.Gallery.Projects
{

	/// <summary>
	/// List of info.
	/// </summary>
	public class LogicalPageInfoCollection : ICollection
	{
		/// <summary>
		/// Element name that CreateInstance(XmlTextReader) hands to LogicalPageInfo.CreateInstance;
		/// being a literal constant it is in the intern pool, which the string.IsInterned switch
		/// depends on.
		/// </summary>
		const string _TagInfo = "Info";

		/// <summary>
		/// List of info items. 
		/// </summary>
		ArrayList _Items = new ArrayList();

		public LogicalPageInfoCollection() {}
		
		/// <summary>
		/// Name of the collection (optional).
		/// </summary>
		/// <remarks>
		/// we do not have a concept of name, but if we ever do, it will be a nice validation on serialization/deserialization.
		/// </remarks>
		string _CollectionName;

		/// <summary>
		/// Name of the collection (optional).
		/// </summary>
		public string CollectionName
		{
			get { return _CollectionName; }
			set { _CollectionName = value; }
		}		

		/// <summary>
		/// Throws ArgumentOutOfRangeException for an index outside 0..Count-1; the cast holds
		/// because Add only accepts LogicalPageInfo and the list is private.
		/// </summary>
		public LogicalPageInfo this[int index]
		{
			get
			{
				return (LogicalPageInfo)_Items[index];
			}
		}

		#region ICollection Members

		/// <summary>
		/// Copies the items in list order into a starting at index; ArrayList throws if a is too
		/// short.
		/// </summary>
		public void CopyTo(System.Array a,int index)
		{
			_Items.CopyTo(a,index);
		}

		public int Count
		{
			get
			{
				return _Items.Count;
			}
		}

		/// <summary>
		/// Returns the collection itself; nothing in this class locks on it, and IsSynchronized
		/// reports false.
		/// </summary>
		public object SyncRoot
		{
			get
			{
				return this;
			}
		}

		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return _Items.GetEnumerator();
		}

		#endregion

		/// <summary>
		/// Accepts null and duplicates; items keep insertion order, which for a parsed file is the
		/// order of the Info elements.
		/// </summary>
		public void Add(LogicalPageInfo info)
		{
			 _Items.Add(info);
		}

		/// <summary>
		/// Removes only the first item equal to info; an item that is not in the list is ignored.
		/// </summary>
		public void Remove(LogicalPageInfo info)
		{    
			_Items.Remove(info); 
		}
		/// <summary>
		/// RemoveAll
		/// </summary>
		public void RemoveAll()
		{
			// Empties the list; Count becomes 0.
			_Items.RemoveRange(0, _Items.Count);
		}

		/// <summary>
		/// Opens fileName for reading while letting others read it too, and parses it into a new
		/// collection. Any failure, from a missing file to bad XML, surfaces as an
		/// ApplicationException with a fixed message, so the caller does not see the original
		/// exception type.
		/// </summary>
		public static LogicalPageInfoCollection CreateInstance( string fileName )
		{
			LogicalPageInfoCollection collection = null;
			XmlTextReader xmlReader = null;

			try
			{
				FileStream fs = new FileStream(
					fileName,
					FileMode.Open,
					FileAccess.Read,
					FileShare.Read);

				xmlReader = new XmlTextReader(fs);
				// With no resolver, external resources such as DTDs referenced by the file are not
				// fetched.
				xmlReader.XmlResolver = null;

				// Whitespace nodes are dropped so the parse loop only meets significant nodes.
				xmlReader.WhitespaceHandling = WhitespaceHandling.None;
				// Positions the reader on the root element; the overload's first Read then steps
				// onto the root's first child.
				xmlReader.MoveToContent();	// CollectionElement
			
				collection = CreateInstance(xmlReader);
			}
			catch
			{
				// Wraps every exception from opening and parsing, including those raised inside
				// LogicalPageInfo.CreateInstance.
				throw new System.ApplicationException("Possible problem with format of xml file.");
			}
			finally
			{
				// Null when the FileStream constructor threw before a reader existed.
				if (xmlReader != null)
				{
					xmlReader.Close();
				}
			}			

			return collection;
		}

		/// <summary>
		/// parse standard xml file methods:
		/// </summary>
		/// <param name="xmlReader"></param>
		/// <returns></returns>
		public static LogicalPageInfoCollection CreateInstance (XmlTextReader xmlReader)
		{
			// Reads sibling Info elements into a new collection until it meets any element with
			// another name or the end of input, passing over non-element nodes such as end tags.
			// For example, children Info, Info, Other yield two items and leave the reader on
			// Other; input with no further elements yields an empty collection.
			LogicalPageInfoCollection collection = new LogicalPageInfoCollection();

			//if MoveToContent() does not work because of any earlier node
			//since reading is required while parsing subnodes change it to Read()

			bool bInterrupt = false;
			// Set after each Info so the next pass inspects the node
			// LogicalPageInfo.CreateInstance left the reader on, instead of reading past it.
			bool skipRead = false;

			// Order matters: a pending skipRead enters the loop without calling Read, and once
			// bInterrupt is set no further Read happens.
			while( skipRead || (!bInterrupt && xmlReader.Read()))
			{
				skipRead = false;
				if (xmlReader.NodeType == XmlNodeType.Element)
				{
					// IsInterned returns null for a name absent from the intern pool, which falls
					// to default; a name equal to "Info" is always found because the constant is
					// interned.
					switch(string.IsInterned(xmlReader.Name))
					{
						case _TagInfo:
						{
							// Reads one Info element and its contents; the item is appended in
							// document order.
							LogicalPageInfo info = LogicalPageInfo.CreateInstance(xmlReader);
							collection.Add(info);
							skipRead = true;
							break;
						}
						default:
						{
							// Any other element ends the scan, and the reader stays on that
							// element.
							bInterrupt = true;
							break;
						}
					}
				}				
			}
			return collection;
		}
	}

	/// <summary>
	/// Represents a list of font settings.
	/// </summary>
	public class FontSettingsCollection : ICollection
	{
		/// <summary>
		/// list of fonts
		/// </summary>
		ArrayList _Items = new ArrayList();
		
		/// <summary>
		/// Name of the collection (optional).
		/// </summary>
		/// <remarks>
		/// we do not have a concept of name, but if we ever do, it will be a nice validation on serialization/deserialization.
		/// </remarks>
		string _CollectionName;

		/// <summary>
		/// Name of the collection (optional).
		/// </summary>
		public string CollectionName
		{
			get { return _CollectionName; }
			set { _CollectionName = value; }
		}		

		/// <summary>
		/// Throws ArgumentOutOfRangeException outside 0..Count-1; Add only accepts FontSettings, so
		/// the cast holds.
		/// </summary>
		public FontSettings this[int index]
		{
			get
			{
				return (FontSettings)_Items[index];
			}
		}
		
		public void CopyTo(System.Array a,int index)
		{
			_Items.CopyTo(a,index);
		}

		public int Count
		{
			get
			{
				return _Items.Count;
			}
		}

		/// <summary>
		/// Returns the collection itself; no member here locks on it.
		/// </summary>
		public object SyncRoot
		{
			get
			{
				return this;
			}
		}

		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return _Items.GetEnumerator();
		}

		#region List Add , Remove

		public void Add( FontSettings fontPackage )
		{
			 _Items.Add( fontPackage );
		}

		/// <summary>
		/// Removes only the first matching item; a missing one is ignored.
		/// </summary>
		public void Remove( FontSettings fontPackage )
		{    
			_Items.Remove( fontPackage ); 
		}

		/// <summary>
		/// Empties the list; Count becomes 0.
		/// </summary>
		public void RemoveAll()
		{
			_Items.RemoveRange(0, _Items.Count);
		}
		#endregion
	}

	/// <summary>
	/// Size, style, family name and colour for one kind of text. Only the plain properties go to
	/// XML; FontFamily is excluded and rebuilt from FontFamilyName on demand.
	/// </summary>
	public class FontSetting
	{
		#region Private/Protected variables		
		
		int _FontSize;

		FontStyle _FontStyle;

		string _FontFamilyName = string.Empty;

		/// <summary>
		/// new Color() equals Color.Empty, which stays the value until Color is set.
		/// </summary>
		Color _Color = new Color();

        /// <summary>
        /// Cache of the FontFamily built from _FontFamilyName; null until FontFamily is first read
        /// with a non-empty name.
        /// </summary>
        FontFamily _FontFamily = null;
		#endregion

		public FontSetting() 
		{}

		#region Properties

		[XmlElement(IsNullable=false)]
		public int Size
		{
			get{ return this._FontSize;}
			set{ this._FontSize = value; }
		}

		[XmlElement(IsNullable=false)]
		public FontStyle Style
		{
			get{ return this._FontStyle;}
			set{ this._FontStyle = value; }
		}
		/// <summary>
		/// We cant serialize a Font instance.
		/// </summary>
		[XmlElement(IsNullable=false)]
		public string FontFamilyName
		{
			get{ return this._FontFamilyName; }
			set
			{
				this._FontFamilyName = value;
                // Dropping the cached family makes the next FontFamily read build one for the new
                // name rather than return the old one.
                if (this._FontFamily != null)
                {
                    this._FontFamily = null;
                }
            }
        }
		/// <summary>
		/// The FontData.Color, will always have a default colour value.
		/// </summary>
		[XmlElement(IsNullable=false)]
		public System.Drawing.Color Color
		{
			get{ return _Color;}
			set{ _Color = value; }
		}

		/// <summary>
		/// Left out of XML; callers get a family object built from FontFamilyName.
		/// </summary>
		[XmlIgnore]
		public FontFamily FontFamily
		{
			get
			{
                if (_FontFamily == null)
                {
                    // With an empty name nothing is cached and null is returned, so every read
                    // repeats this check until a name is set.
                    if (this.FontFamilyName.Length > 0)
                    {
                        // Built once and reused by later reads until FontFamilyName changes.
                        _FontFamily = new FontFamily(this._FontFamilyName);
                        return _FontFamily;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
	                return _FontFamily;
                }
			}
		}
		#endregion
	}

	/// <summary>
	/// Groups the caption, title and sentiment FontSetting objects under a display name.
	/// </summary>
	public class FontSettings
	{
		#region Private/Protected variables		
		
		FontSetting _Caption = null;

		FontSetting _Title = null ;

		FontSetting _Sentiment = null;

		string _Name = null;

		#endregion

		/// <summary>
		/// All three parts start non-null so FontColor can read and write them straight away.
		/// </summary>
		public FontSettings() 
		{ 
			_Caption = new FontSetting();
			_Title = new FontSetting();
			_Sentiment = new FontSetting(); 
		}

		#region Properties
		
		[XmlElement(IsNullable=false)]
		public FontSetting Caption
		{
			get{ return _Caption;}
			set{ _Caption = value; }
		}

		[XmlElement(IsNullable=false)]
		public FontSetting Title
		{
			get{ return _Title;}
			set{ _Title = value; }
		}

		[XmlElement(IsNullable=false)]
		public FontSetting Sentiment
		{
			get{ return _Sentiment;}
			set{ _Sentiment = value; }
		}

		[XmlElement(IsNullable=false)]
		public string DisplayName
		{
			get{ return _Name;}
			set{ _Name= value; }
		}
		
		/// <summary>
		/// Read from Caption only; writing sets the same colour on all three parts. Needs Caption,
		/// Title and Sentiment to be non-null, which holds from construction unless a setter
		/// assigns null.
		/// </summary>
		[XmlIgnore]
		public Color FontColor
		{
			get{return _Caption.Color;}
			set
			{
				_Caption.Color = value;
				_Title.Color = value;
				_Sentiment.Color = value;
			}
		}
		
		#endregion
	}

	/// <summary>
	/// Provides methods to trace messages and data.
	/// </summary>
	public class ProjectsDataTrace
	{
		/// <summary>
		/// Creates a new instance of the <see cref="ProjectsDataTrace"/> class.
		/// 
		/// </summary>
		public ProjectsDataTrace()
		{
		}
	
		/// <summary>
		/// Write to the trace file.
		/// </summary>
		/// <param name="strClass">The name of the class that calls the TraceMsg function.</param>
		/// <param name="strMethod">The name of the method that calls this function.</param>
		/// <param name="msg">The message to write to the trace file. Text format.</param>
		public void WriteTraceMsg(string strClass, string strMethod, string msg)
		{
			// Instance wrapper that forwards to the static TraceMsg.
			TraceMsg(strClass, strMethod, msg);
		}

		/// <summary>
		/// Write to the trace file.
		/// </summary>
		/// <param name="strClass">The name of the class that calls the TraceMsg function.</param>
		/// <param name="strMethod">The name of the method that calls this function.</param>
		/// <param name="msg">The message to write to the trace file. Text format.</param>
		public static void TraceMsg(string strClass, string strMethod, string msg)
		{
			string strMsg = null;
			// With strClass "Pages", strMethod "Load" and msg "done", the text is an
			// invariant-culture timestamp followed by " --- [Pages.Load] done".
			strMsg = String.Format("{0} --- [{1}.{2}] {3}", 
				DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture), 
				strClass, strMethod, msg);

			// The line is written only when the shared switch's Info flag is true; the message is
			// formatted either way.
			Trace.WriteLineIf(Tracing.GetTrace().Info, strMsg);
		}

	}

	/// <summary>
	/// Holds one process-wide TraceOptionSwitch, created on first use from the three static
	/// strings.
	/// </summary>
	internal class Tracing
	{

		/// <summary>
		/// Name of the trace file.
		/// </summary>
		static string _filename = "zalnelix.trcf";
		/// <summary>
		/// Display name of the trace file.
		/// </summary>
		static string _displayName = "Projects Data";
		/// <summary>
		/// Description of the trace file.
		/// </summary>
		static string _description = "Projects Data Component.";
		
		/// <summary>
		/// Null until GetTrace first runs; after that the same instance is returned on every call.
		/// </summary>
		static TraceOptionSwitch _traceOptionSwitch = null;

		private Tracing()
		{}

		/// <summary>
		/// Creates the switch on the first call and hands back the cached one afterwards; both
		/// branches return the same field.
		/// </summary>
		public static TraceOptionSwitch GetTrace()
		{

			if (_traceOptionSwitch == null)
			{
				_traceOptionSwitch = new TraceOptionSwitch(_filename, _displayName, _description);

				// This will automatically load the trace file settings 
				// if the file exists and is formatted correctly.

				return _traceOptionSwitch;
			}
			else
			{
				return _traceOptionSwitch;
			}
		}


	}

	/// <summary>
	/// Represent an Xml serializer.
	/// </summary>
	public class ProjectXMLSerializerInit
	{
		public ProjectXMLSerializerInit()
		{}

		/// <summary>
		/// ProjectSerializer 
		/// </summary>
		public static System.Xml.Serialization.XmlSerializer ProjectSerializer
		{
			// Builds the ProjectsXMLSerializer on first read and returns that one instance to
			// every caller, so all ProjectSerializer objects made from a Project share it.
			get 
			{ 
				if(_ProjectSerializer == null)
					_ProjectSerializer = new ProjectsXMLSerializer();

				return _ProjectSerializer;
			}
		}

		/// <summary>
		/// Public and settable, so code elsewhere can replace the instance the getter returns; a
		/// null value makes the next read build a new one.
		/// </summary>
		public static System.Xml.Serialization.XmlSerializer _ProjectSerializer = null;
	}

	/// <summary>
	/// Saves a Project to an XML file plus a companion folder, and loads it back. The serializer is
	/// either supplied or the shared one from ProjectXMLSerializerInit. When _Project is null the
	/// save methods write nothing; the load methods replace _Project.
	/// </summary>
	public class ProjectSerializer
	{
		Project _Project;

		System.Xml.Serialization.XmlSerializer _ProjectSerializer=null;

		/// <summary>
		/// Used for loading: no project yet, so _Project is filled by a Deserialize method or
		/// through ProjectFileInfo.
		/// </summary>
		public ProjectSerializer(System.Xml.Serialization.XmlSerializer projectSerializer)
		{
			_ProjectSerializer = projectSerializer;
			_Project = null;
		}		

		/// <summary>
		/// Used for saving p with the shared serializer from ProjectXMLSerializerInit.
		/// </summary>
		public ProjectSerializer(Project p)
		{
			if(_ProjectSerializer == null)
				_ProjectSerializer = ProjectXMLSerializerInit.ProjectSerializer;
			
			_Project = p;
		}

		public Project ProjectFileInfo
		{
			set{ _Project = value; }
			get{ return _Project; }
		}
		/// <summary>
		/// FileName
		/// </summary>
		/// <param name="xmlFile"></param>
		public void Serialize(string xmlFile) 
		{
			// Full save, including copying images into the companion folder.
			Serialize(xmlFile, false);
		}
        
	    /// <summary>
        /// Serializes the Project class along with the images in the project.
	    /// </summary>
        /// <param name="xmlFile"></param>
        /// <returns></returns>
        public StringCollection SerializeForProjects(string xmlFile)
        {
            // Saves the project with layout file names stored relative to the XML file, copying
            // images into the companion folder. The steps run in a fixed order: collect image
            // pairs and layout names, copy the images, give the file collections folder-relative
            // names and the pages absolute ones, write the XML, switch the file collections to
            // absolute names, then let the project write its layouts. Returns every layout name
            // the pages reported, or null when there are none or _Project is null.
            StringCollection serializedLayoutsCollection = null;
            if (_Project != null)
            {
                SourceTargetFilesCollection srctrgCollection = new SourceTargetFilesCollection();

                string path = Path.GetDirectoryName(xmlFile);
                AdjustPath(ref path);
                // For xmlFile "C:\P\album.xml", path becomes "C:\P\album", the companion folder.
                path += Path.GetFileNameWithoutExtension(xmlFile);

                // Gives "album\" here, the folder-relative prefix later put in front of layout
                // file names.
                string relativePath = Path.GetFileNameWithoutExtension(xmlFile);
                AdjustPath(ref relativePath);
        
                // In the format returned by the AdjustPath routine the string is terminated by a "\"
                while (!Directory.Exists(path))
                {
                    // CreateDirectory also makes missing parent folders; the loop ends once the
                    // folder exists.
                    Directory.CreateDirectory(path);
                }

                // Now "C:\P\album\", so file names can be appended by plain concatenation.
                AdjustPath(ref path);
                for (int i = 0; i < _Project.Layouts_Collection.Count; i++)
                {
                    PhysicalPages collection = _Project.GetPageCollectionAt(i);
                    for (int j = 0; j < collection.Count; j++)
                    {
                        // Adds this page's image source and target pairs to srctrgCollection and
                        // returns the layout names it reports, or null.
                        StringCollection layouts = collection[j].UpdateImageLocations(srctrgCollection, i, j);
                        if (layouts != null)
                        {
                            // Created only when the first page reports layouts, which is why the
                            // method can return null.
                            if (serializedLayoutsCollection == null)
                            {
                                serializedLayoutsCollection = new System.Collections.Specialized.StringCollection();
                            }
                            for (int k = 0; k < layouts.Count; k++)
                            {
                                serializedLayoutsCollection.Add(layouts[k]);
                            }
                        }
                    }
                }

                // Copies each collected image into the companion folder.
                for (int i = 0; i < srctrgCollection.Count; i++)
                {
                    string templateFileDir = Path.GetDirectoryName(srctrgCollection[i].TemplateFile);

                    //////////////////
                    // Copy File
                    // 
                    string cacheFilename;
                    // Saved so the working directory can be put back in finally even if the copy
                    // throws.
                    string directoryOfGalleryServer = Directory.GetCurrentDirectory();
                    try
                    {
                        // Makes a relative SourceFile resolve against the template's folder in
                        // File.Exists and GetFullPath below.
                        Environment.CurrentDirectory = templateFileDir;
                        AdjustPath(ref templateFileDir);
                        // Pairs with an empty source are skipped.
                        if (srctrgCollection[i].SourceFile != string.Empty)
                        {
                            // When the source is not found as given, the template folder is put in
                            // front of it.
                            if (!File.Exists(srctrgCollection[i].SourceFile))
                            {
                                cacheFilename = templateFileDir + srctrgCollection[i].SourceFile;
                            }
                            else
                            {
                                cacheFilename = srctrgCollection[i].SourceFile;
                            }

                            // Only the target's file name is kept; it is placed in the companion
                            // folder.
                            string targetFile = path + Path.GetFileName(srctrgCollection[i].TargetFile);

                            // Case-insensitive full-path comparison; when the image already is the
                            // target file, copying it onto itself is skipped.
                            if (string.Compare(Path.GetFullPath(cacheFilename), targetFile, true, CultureInfo.InvariantCulture) != 0)
                            {
                                if (File.Exists(targetFile))
                                {
                                    FileInfo targetFInfo = new FileInfo(targetFile);
                                    // Clears attributes such as read-only on an existing target so
                                    // the overwriting copy below can replace it.
                                    targetFInfo.Attributes = FileAttributes.Normal;
                                    targetFInfo.Refresh();
                                }

                                FileInfo f = new FileInfo(cacheFilename);
                                // Overwrites any existing target; the copy is then given normal
                                // attributes.
                                FileInfo newFile = (FileInfo)f.CopyTo(targetFile, true);
                                newFile.Attributes = FileAttributes.Normal;
                                newFile.Refresh();
                            }

                        }
                    }
                    finally
                    {
                        // Restores the saved working directory whether or not the copy succeeded.
                        Environment.CurrentDirectory = directoryOfGalleryServer;
                    }
                    //////////////////
                }
                // The pairs have been used, so the collection is emptied.
                srctrgCollection.RemoveAll();

                // change layout files paths
                for (int i = 0; i < _Project.Layouts_Collection.Count; i++)
                {
                    TemplateFileCollection coll = new TemplateFileCollection();
                    PhysicalPages collection = _Project.GetPageCollectionAt(i);
                    // each collection has a count equal to the fileName count on a layout
                    for (int j = 0; j < collection.Count; j++)
                    {
                        // Layout i, file j receives the folder-relative name, e.g.
                        // "album\page1.xml"; these are the names in place when the project XML is
                        // written below.
                        _Project.UpdateFileNameForFileCollection(relativePath + Path.GetFileName(collection[j].FileName), /*i.e.LayoutNumber*/i,/*i.e.FileNumberOnThatLayout*/j);
                    }
                }

                // Change File Names
                for (int i = 0; i < _Project.Layouts_Collection.Count; i++)
                {
                    PhysicalPages collection = _Project.GetPageCollectionAt(i);
                    for (int j = 0; j < collection.Count; j++)
                    {
                        // Pages receive absolute names in the companion folder, e.g.
                        // "C:\P\album\page1.xml".
                        collection[j].FileName = path + Path.GetFileName(collection[j].FileName);
                    }
                }
        
        
                // Overwrites xmlFile in UTF-16 (Encoding.Unicode).
                TextWriter writer = new StreamWriter(xmlFile, false, Encoding.Unicode);
                _ProjectSerializer.Serialize(writer, _Project);
                writer.Close();
        
                // After the XML is written, the file-collection entries are switched to absolute
                // names in the companion folder, so the written file keeps the relative names
                // while memory holds absolute ones for SerializeLayouts.
                for (int i = 0; i < _Project.LayoutCollection.Count; i++)
                {
                    TemplateFileCollection coll = _Project.GetFileCollectionAt(i);
                    for (int j = 0; j < coll.Count; j++)
                    {
                        coll[j].TemplateFileName = path + Path.GetFileName(coll[j].TemplateFileName);
                    }
                }

                // Runs last, with every name in memory now absolute.
                _Project.SerializeLayouts();
            }
            return serializedLayoutsCollection;
        }

        /// <summary>
        /// FileName
        /// </summary>
        /// <param name="xmlFile"></param>
        /// <param name="isTemporaryFileNoImageCopy"></param>
        public void Serialize(string xmlFile, bool isTemporaryFileNoImageCopy)
        {
            // Saves the project to xmlFile and its companion folder. With
            // isTemporaryFileNoImageCopy false, images are collected and copied and the new
            // absolute names stay in memory afterwards; with it true no images are copied and the
            // page and file names are put back once writing ends. Projects with layouts go through
            // SerializeLayouts, projects with only file names through SerializePages; a project
            // with neither writes nothing, though the companion folder is still created. Unlike
            // SerializeForProjects, file collections get absolute names.
            if (_Project != null)
            {
                string path = Path.GetDirectoryName(xmlFile);
                AdjustPath(ref path);
                // Same naming as SerializeForProjects: "C:\P\album.xml" gives the folder
                // "C:\P\album".
                path += Path.GetFileNameWithoutExtension(xmlFile);
                // In the format returned by the AdjustPath routine the string is terminated by a "\"
                while (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                AdjustPath(ref path);

                // Layout-based project; the else-if branch below handles projects made of pages
                // only.
                if (_Project.LayoutCollection.Count > 0)
                {
                    SourceTargetFilesCollection srctrgCollection = new SourceTargetFilesCollection();
                    for (int i = 0; i < _Project.Layouts_Collection.Count; i++)
                    {
                        PhysicalPages layouts = _Project.GetPageCollectionAt(i);
                        for (int j = 0; j < layouts.Count; j++)
                        {
                            if (!isTemporaryFileNoImageCopy)
                            {
                                // Full save: records image pairs for copying.
                                layouts[j].UpdateImageLocations(srctrgCollection, i, j);
                            }
                            else
                            {
                                // Temporary save: refreshes image locations without a pair
                                // collection, so srctrgCollection stays empty and the copy step
                                // below does nothing.
                                string directoryOfLayoutfile = Path.GetDirectoryName(layouts[j].FileName);
                                //
                                // In order to convert a possible relative path to a full path,.
                                // we need the current working directory to be the direcotry of the layout file
                                // Hence setting current working directory to be the directory where the layout file is.
                                //
                                string directoryOfGalleryServer = Directory.GetCurrentDirectory();
                                try
                                {
                                    Environment.CurrentDirectory = directoryOfLayoutfile;
                                    layouts[j].UpdateImageLocations(null, i, j, false);
                                    
                                }
                                finally
                                {
                                    // Restored even when UpdateImageLocations throws, so relative
                                    // paths elsewhere resolve as before.
                                    Environment.CurrentDirectory = directoryOfGalleryServer;
                                }
                            }
                        }
                    }

                    // Only non-empty in a full save.
                    if (srctrgCollection.Count > 0)
                    {
                        for (int i = 0; i < srctrgCollection.Count; i++)
                        {
                            string templateFileDir = Path.GetDirectoryName(srctrgCollection[i].TemplateFile);

                            //////////////////
                            // Copy File
                            // 
                            string cacheFilename;
                            string directoryOfGalleryServer = Directory.GetCurrentDirectory();
                            try
                            {
                                // Relative sources resolve against the template's folder, as in
                                // SerializeForProjects.
                                Environment.CurrentDirectory = templateFileDir;
                                AdjustPath(ref templateFileDir);
                                if (srctrgCollection[i].SourceFile.Length > 0)
                                {
                                    if (!File.Exists(srctrgCollection[i].SourceFile))
                                    {
                                        cacheFilename = templateFileDir + srctrgCollection[i].SourceFile;
                                    }
                                    else
                                    {
                                        cacheFilename = srctrgCollection[i].SourceFile;
                                    }

                                    string targetFile = path + Path.GetFileName(srctrgCollection[i].TargetFile);

                                    // Skips the copy when the source already is the target,
                                    // compared case-insensitively by full path.
                                    if (string.Compare(Path.GetFullPath(cacheFilename), targetFile, true, CultureInfo.InvariantCulture) != 0)
                                    {
                                        if (File.Exists(targetFile))
                                        {
                                            FileInfo targetFInfo = new FileInfo(targetFile);
                                            // Clears read-only and other attributes so the
                                            // overwrite succeeds.
                                            targetFInfo.Attributes = FileAttributes.Normal;
                                            targetFInfo.Refresh();
                                        }

                                        FileInfo f = new FileInfo(cacheFilename);
                                        FileInfo newFile = (FileInfo)f.CopyTo(targetFile, true);
                                        newFile.Attributes = FileAttributes.Normal;
                                        newFile.Refresh();
                                    }

                                }
                            }
                            finally
                            {
                                Environment.CurrentDirectory = directoryOfGalleryServer;
                            }
                            //////////////////
                        }
                        srctrgCollection.RemoveAll();
                    }
                    // copy the file versions so you can put the previous ones back in when finished.
                    ArrayList tempFileList = null;
                    // In a temporary save, tempFileList gets one TemplateFileCollection per
                    // layout, index i matching layout i, holding that layout's page file names
                    // before they change.
                    if (isTemporaryFileNoImageCopy)
                    {
                        tempFileList = new ArrayList();
                    }
                    // change layout files paths
                    for (int i = 0; i < _Project.Layouts_Collection.Count; i++)
                    {
                        // Only used to hold the saved names in a temporary save.
                        TemplateFileCollection coll = new TemplateFileCollection();
                        PhysicalPages collection = _Project.GetPageCollectionAt(i);
                        // each collection has a count equal to the fileName count on a layout
                        // copy the file version if needed
                        for (int j = 0; j < collection.Count; j++)
                        {
                            if (isTemporaryFileNoImageCopy)
                            {
                                GenericTemplateFile file = new GenericTemplateFile();
                                file.TemplateFileName = collection[j].FileName;
                                coll.Add(file);
                            }

                            // Absolute name in the companion folder, e.g. "C:\P\album\page1.xml"
                            // for layout i, file j.
                            _Project.UpdateFileNameForFileCollection(path + Path.GetFileName(collection[j].FileName), /*i.e.LayoutNumber*/i,/*i.e.FileNumberOnThatLayout*/j);
                        }
                        if (isTemporaryFileNoImageCopy)
                        {
                            tempFileList.Add(coll);
                        }
                    }

                    // Change File Names
                    for (int i = 0; i < _Project.Layouts_Collection.Count; i++)
                    {
                        PhysicalPages collection = _Project.GetPageCollectionAt(i);
                        for (int j = 0; j < collection.Count; j++)
                        {
                            // Pages get the same absolute names.
                            collection[j].FileName = path + Path.GetFileName(collection[j].FileName);
                        }
                    }

                    // Overwrites xmlFile in UTF-16.
                    TextWriter writer = new StreamWriter(xmlFile, false, Encoding.Unicode);
                    _ProjectSerializer.Serialize(writer, _Project);
                    writer.Close();

                    // Runs while all names point into the companion folder.
                    _Project.SerializeLayouts();

                    if (isTemporaryFileNoImageCopy)
                    {
                        // rewind file paths if only serializing for session
                        for (int i = 0; i < _Project.LayoutCollection.Count; i++)
                        {
                            // Both the file-collection entries and the pages are restored from the
                            // saved page names; e.g. "C:\Work\page1.xml" is written as
                            // "C:\P\album\page1.xml" and afterwards reads "C:\Work\page1.xml"
                            // again. Each layout's file and page counts must match those saved,
                            // since restoring goes by position.
                            TemplateFileCollection cacheColl = _Project.GetFileCollectionAt(i);
                            TemplateFileCollection fileColl = (TemplateFileCollection)tempFileList[i];
                            
                            for (int j = 0; j < cacheColl.Count; j++)
                            {
                                cacheColl[j].TemplateFileName = fileColl[j].TemplateFileName;
                            }
                        }
                        
                        // change layout files paths
                        for (int i = 0; i < _Project.Layouts_Collection.Count; i++)
                        {
                            PhysicalPages layOutPages = _Project.GetPageCollectionAt(i);
                            TemplateFileCollection fileNameCache = (TemplateFileCollection)tempFileList[i];

                            // each collection has a count equal to the fileName count on a layout
                            // copy the file version if needed
                            for (int j = 0; j < layOutPages.Count; j++)
                            {
                                layOutPages[j].FileName = fileNameCache[j].TemplateFileName;
                            }
                        }

                        // A temporary save ends here; a full save falls through, keeping the new
                        // names.
                        return;
                    }
                }
                else if (_Project.FileNames.Count > 0)
                {
                    // Page-only project: the same save steps, with layout index 0 for every page,
                    // then SerializePages instead of SerializeLayouts.
                    SourceTargetFilesCollection srctrgCollection = new SourceTargetFilesCollection();
                    for (int j = 0; j < _Project.PhysicalPageCollection.Count; j++)
                    {
                        if (!isTemporaryFileNoImageCopy)
                        {
                            _Project.PhysicalPageCollection[j].UpdateImageLocations(srctrgCollection, 0, j);
                        }
                        else
                        {
                            string directoryOfLayoutfile = Path.GetDirectoryName(_Project.PhysicalPageCollection[j].FileName);
                            //
                            // In order to convert a possible relative path to a full path,.
                            // we need the current working directory to be the direcotry of the layout file
                            // Hence setting current working directory to be the directory where the layout file is.
                            //
                            string directoryOfGalleryServer = Directory.GetCurrentDirectory();
                            try
                            {
                                Environment.CurrentDirectory = directoryOfLayoutfile;
                                // Temporary save: no pair collection, so nothing is copied below.
                                _Project.PhysicalPageCollection[j].UpdateImageLocations(null, 0, j, false);
                            }
                            finally
                            {
                                Environment.CurrentDirectory = directoryOfGalleryServer;
                            }
                        }
                    }

                    if (srctrgCollection.Count > 0)
                    {
                        for (int i = 0; i < srctrgCollection.Count; i++)
                        {
                            // Here the working directory comes from the target's folder, not the
                            // template's as in the layout branch, so relative sources resolve
                            // against that folder.
                            string templateFileDir = Path.GetDirectoryName(srctrgCollection[i].TargetFile);

                            //////////////////
                            // Copy File
                            // 
                            string cacheFilename;
                            string directoryOfGalleryServer = Directory.GetCurrentDirectory();
                            try
                            {
                                Environment.CurrentDirectory = templateFileDir;
                                AdjustPath(ref templateFileDir);
                                if (srctrgCollection[i].SourceFile.Length > 0)
                                {
                                    if (!File.Exists(srctrgCollection[i].SourceFile))
                                    {
                                        cacheFilename = templateFileDir + srctrgCollection[i].SourceFile;
                                    }
                                    else
                                    {
                                        cacheFilename = srctrgCollection[i].SourceFile;
                                    }

                                    string targetFile = path + Path.GetFileName(srctrgCollection[i].TargetFile);

                                    if (string.Compare(Path.GetFullPath(cacheFilename), targetFile, true, CultureInfo.InvariantCulture) != 0)
                                    {
                                        if (File.Exists(targetFile))
                                        {
                                            FileInfo targetFInfo = new FileInfo(targetFile);
                                            targetFInfo.Attributes = FileAttributes.Normal;
                                            targetFInfo.Refresh();
                                        }
                                    
                                        FileInfo f = new FileInfo(cacheFilename);
                                        FileInfo newFile = (FileInfo)f.CopyTo(targetFile, true);
                                        newFile.Attributes = FileAttributes.Normal;
                                        newFile.Refresh();
                                    }

                                }
                            }
                            finally
                            {
                                Environment.CurrentDirectory = directoryOfGalleryServer;
                            }
                            //////////////////
                        }
                        srctrgCollection.RemoveAll();
                    }

                    // Saved names, one per entry, used to restore FileNames and page names after a
                    // temporary save.
                    StringCollection tempFileList = null;
                    StringCollection tempPgsList = null;
                    if (isTemporaryFileNoImageCopy)
                    {
                        tempFileList = new StringCollection();
                        tempPgsList = new StringCollection();
                    }
                    for (int i = 0; i < _Project.FileNames.Count; i++)
                    {
                        if (isTemporaryFileNoImageCopy)
                        {   
                            tempFileList.Add((string)_Project.FileNames[i]);
                        }
                        // Each file name becomes the companion folder plus its own file name.
                        _Project.FileNames[i] = path + Path.GetFileName((string)_Project.FileNames[i]);
                    }
                    for (int i = 0; i < _Project.PhysicalPageCollection.Count; i++)
                    {
                        if (isTemporaryFileNoImageCopy)
                        {
                            tempPgsList.Add(_Project.PhysicalPageCollection[i].FileName);
                        }
                        _Project.PhysicalPageCollection[i].FileName = path + Path.GetFileName(_Project.PhysicalPageCollection[i].FileName);
                    }

                    TextWriter writer = new StreamWriter(xmlFile, false, Encoding.Unicode);
                    _ProjectSerializer.Serialize(writer, _Project);
                    writer.Close();

                    // Runs while names point into the companion folder.
                    _Project.SerializePages();

                    if (isTemporaryFileNoImageCopy)
                    {
                        // rewind file paths if only serializing for session
                        for (int i = 0; i < _Project.FileNames.Count; i++)
                        {
                            // Restores by position, so the counts must not change between saving
                            // and restoring.
                            _Project.FileNames[i] = tempFileList[i];
                        }
                        for (int i = 0; i < _Project.PhysicalPageCollection.Count; i++)
                        {
                            _Project.PhysicalPageCollection[i].FileName = tempPgsList[i];
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Deserializes the page data
        /// </summary>
        /// <param name="xmlFile"></param>
        /// <param name="permission"></param>
        public void DeserializeForProjects(string xmlFile, FileAccess permission)
        {

            // Loads a project written by SerializeForProjects: deserializes it from xmlFile, then
            // has it load its layouts given the XML file's folder. permission sets the access used
            // to open xmlFile and is passed on to the layout loading.
            FileStream fs = new FileStream(xmlFile, FileMode.Open, permission);
            XmlTextReader reader = new XmlTextReader(fs);
            // External resources referenced by the file are not fetched.
            reader.XmlResolver = null;
            // When CanDeserialize is false, the file is closed and an exception is thrown before
            // any layout loading.
            if (_ProjectSerializer.CanDeserialize(reader))
            {
                // The result replaces any project held before.
                _Project = (Project)_ProjectSerializer.Deserialize(reader);
            }
            else
            {
                reader.Close();
                fs.Close();
                throw new System.ApplicationException("Possible problem with format of xml file.");
            }
            reader.Close();
            fs.Close();

            string tmpPath = Path.GetDirectoryName(xmlFile);
            // For "C:\P\album.xml" this gives "C:\P\", the folder the "album\" prefixes written by
            // SerializeForProjects start from.
            AdjustPath(ref tmpPath);

            _Project.DeserializeLayoutsForProjects(permission, tmpPath);
        }

        /// <summary>
        /// Deserializes the page data
        /// </summary>
        /// <param name="xmlFile"></param>
        /// <param name="permission"></param>
        public void Deserialize(string xmlFile, FileAccess permission)
        {

            // Loads a project written by Serialize: same checks as DeserializeForProjects, then
            // DeserializeLayouts with no base folder, matching the absolute names Serialize
            // writes.
            FileStream fs = new FileStream(xmlFile, FileMode.Open, permission);
            XmlTextReader reader = new XmlTextReader(fs);
            reader.XmlResolver = null;
            // If the root element is not one this serializer accepts, the file is closed and an
            // ApplicationException is thrown before _Project changes.
            if (_ProjectSerializer.CanDeserialize(reader))
            {
                _Project = (Project)_ProjectSerializer.Deserialize(reader);
            }
            else
            {
                reader.Close();
                fs.Close();
                throw new System.ApplicationException("Possible problem with format of xml file.");
            }
            reader.Close();
            fs.Close();

            _Project.DeserializeLayouts(permission);
        }

        /// <summary>
        /// For adjusting the path if it doesn't end with a '\'
        /// </summary>
        /// <param name="dir"></param>
        private void AdjustPath(ref string dir)
        {
            // Appends a backslash only when missing: "C:\P" becomes "C:\P\", while "C:\P\" is
            // unchanged; callers then join names by plain concatenation.
            if (!dir.EndsWith("\\"))
            {
                dir += "\\";
            }
        }
	}
}
