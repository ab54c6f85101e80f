/*
 * Holds a print project: loose page files, groups of template files with the pages loaded from
 * them, and settings mapped to XML attributes and elements. Pages are read from and written to
 * their own files through one XmlSerializer. _LayoutCollection and _PageLayouts are kept parallel
 * by index, so file group k names the pages in page group k. Loading methods rename clashing file
 * names before giving them to pages. The Deserialize methods load pages from the names already
 * held in FileNames and LayoutCollection, which are the lists written into the project XML.
 * LogicalPageInfo reads an Id and a localized label from a small XML file by walking its elements.
 */
using System;
using System.IO;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Globalization;
using System.Text;

using IXVEVO.CUE.Utilities.InteropServices.Win32;




namespace IXVEVO.CUE.Gallery.Projects
{

    /// <summary>
    /// Serialized as a Project element. XmlIgnore members, the private serializer and the page
    /// objects stay out of the project XML, which holds only file names and settings.
    /// </summary>
    [XmlRoot(ElementName = "Project", IsNullable = false)]
    public class Project
    {
        #region Member Variables
        private string              _Name                   = null;
        private string				_Layout					= null;
        private string				_Version				= null;
        private string				_Originator				= null;
        private string				_ThumbnailURL			= null;
        private string				_PlugInName				= null;
        private string				_ProjectID				= null;
        private string				_PaperSizeTag			= null;
        private string				_ThemeTag				= null;
        private string				_SubThemeTag			= null;
        private string				_LayoutMotifTag			= null;
        private string				_LayoutStyleTag			= null;
        private string				_DensityTag				= null;
        private string				_FontColor				= null;
        private int  			    _FontSize;
        private string				_FontFamilyName			= null;
        private GenericProjectType  _ProjectType;

		/// <summary>
		/// Used for every page read and write; it is set only in the constructors.
		/// </summary>
		private XmlSerializer		_PhysicalPageSerializer	= null;

        /// <summary>
        /// Paths of loose page files that are not in a layout group. SerializePages writes
        /// _Pages[i] to entry i, so the order has to match _Pages when that method is called.
        /// </summary>
        private ArrayList           _FileNames              = new ArrayList();
        /// <summary>
        /// Flat list of every page loaded by any method, whether from loose files or from layout
        /// groups.
        /// </summary>
        private PhysicalPages       _Pages                  = new PhysicalPages();

        /// <summary>
        /// Each entry is a TemplateFileCollection; entry k names the files of the pages in
        /// _PageLayouts entry k.
        /// </summary>
        private ArrayList           _LayoutCollection       = new ArrayList();
        /// <summary>
        /// Each entry is a PhysicalPages group, kept at the same index as its file group in
        /// _LayoutCollection.
        /// </summary>
        private ArrayList           _PageLayouts            = new ArrayList();
        /// <summary>
        /// Stays null until it is assigned, so readers of LogicalPageInfos must allow for null.
        /// </summary>
        private LogicalPageInfoCollection _LogicalPageInfos = null;

        /// <summary>
        /// New projects default to borderless printing on glossy media.
        /// </summary>
        private bool				_Borderless				= true;
        private Win32GDI.DMMEDIA	_MediaType				= Win32GDI.DMMEDIA.GLOSSY;

        private bool                _IncludeTitlePage       = false;
        private string              _CardType               = string.Empty;
        private bool				_CaptionVisible		    = true;
        #endregion

        #region Constructors
        /// <summary>
        /// Stores the given serializer for all page reads and writes; unlike the parameterless
        /// constructor, it does not fall back to the shared instance.
        /// </summary>
        public Project(XmlSerializer physicalPageSerializer)
        {
            this._PhysicalPageSerializer = physicalPageSerializer;
        }

		// required for Serialization
		public Project()
		{
			// A new object's field is still null here. Every instance built this way, including
			// those XmlSerializer creates, therefore shares the single lazily created page
			// serializer.
			if(_PhysicalPageSerializer == null)
			{
				_PhysicalPageSerializer = PhysicalPageXMLSerializerInit.PhysicalPageSerializer;
			}
		}

        #endregion Constructors

        #region Properties
        [XmlIgnore]
        public PhysicalPages PhysicalPageCollection
        {
            get{ return this._Pages; }
        }


        /// <summary>
        /// Despite its name, this returns the page groups (_PageLayouts), not the template file
        /// groups that LayoutCollection exposes.
        /// </summary>
        [XmlIgnore]
        public ArrayList	Layouts_Collection
        {
            get{return _PageLayouts;}
        }


        [XmlIgnore]
        public GenericProjectType ProjectType
        {
            set{this._ProjectType = value;}
            get{return this._ProjectType;}
        }

        /// <summary>
        /// String form of ProjectType for the XML. Enum.Parse ignores case and throws
        /// ArgumentException for any name that is not a GenericProjectType member.
        /// </summary>
        [XmlAttribute(AttributeName="ProjectType")]
        public string SRO_ProjectType
        {
            set{this._ProjectType = (GenericProjectType)System.Enum.Parse(typeof(GenericProjectType), value, true);}
            get{return this._ProjectType.ToString();}
        }

        [XmlAttribute(AttributeName="ProjectName")]
        public string Name
        {
            set{this._Name = value;}
            get{return this._Name;} 
        }

        [XmlAttribute(AttributeName="Layout")]
        public string Layout
        {
            set{this._Layout = value;}
            get{return this._Layout;} 
        }
        
        [XmlAttribute(AttributeName="Version")]
        public string Version
        {
            set{this._Version = value;}
            get{return this._Version;} 
        }
        
        [XmlAttribute(AttributeName="Author")]
        public string Originator
        {
            set{this._Originator = value;}
            get{return this._Originator;} 
        }
        
        [XmlAttribute(AttributeName="ThumbnailURL")]
        public string ThumbnailURL
        {
            set{this._ThumbnailURL = value;}
            get{return this._ThumbnailURL;} 
        }
        
        [XmlElement(IsNullable=false)]
        public string	HpLayoutPlugInName
        {
            set{this._PlugInName = value;}
            get{return this._PlugInName;} 
        }
        
        /// <summary>
        /// Getter-only list: XmlSerializer fills the existing ArrayList on load and writes each
        /// string as a Name element.
        /// </summary>
        [XmlArray(IsNullable=false)]
        [XmlArrayItem(typeof(string),ElementName = "Name")]
        public ArrayList	FileNames
        {
            get{return this._FileNames;}
        }
       
        /// <summary>
        /// Two levels: each outer item is a TemplateFileCollection written as Layout, and each file
        /// inside it is a GenericTemplateFile written as Name.
        /// </summary>
        [XmlArray(IsNullable=false)]
        [XmlArrayItem(typeof(TemplateFileCollection),ElementName = "Layout", NestingLevel=0)]
        [XmlArrayItem(typeof(GenericTemplateFile), ElementName = "Name", NestingLevel=1)]
        public ArrayList	LayoutCollection
        {
            get{return this._LayoutCollection;}
        }


        [XmlArray(IsNullable=false)]
        [XmlArrayItem(typeof(LogicalPageInfo), ElementName = "Info")]
        public LogicalPageInfoCollection LogicalPageInfos
        {
            set{_LogicalPageInfos = value;}
            get{return _LogicalPageInfos;}

        }

        [XmlElement(IsNullable=false)]
        public bool Borderless
        {
            set{this._Borderless = value;}
            get{return this._Borderless;} 
        }
        
        [XmlElement(IsNullable=false)]
        public Win32GDI.DMMEDIA MediaType
        {
            set{this._MediaType = value;}
            get{return this._MediaType;} 
        }

        [XmlElement(IsNullable=false)]
        public string ProjectID
        {
            set{this._ProjectID = value;}
            get{return this._ProjectID;} 
        }
        
        [XmlElement(IsNullable=false)]
        public string PaperSizeTag
        {
            set{this._PaperSizeTag = value;}
            get{return this._PaperSizeTag;} 
        }

        [XmlElement(IsNullable=false)]
        public string ThemeTag
        {
            set{this._ThemeTag = value;}
            get{return this._ThemeTag;} 
        }

        [XmlElement(IsNullable=false)]
        public string SubThemeTag
        {
            set{this._SubThemeTag = value;}
            get{return this._SubThemeTag;} 
        }
        
        [XmlElement(IsNullable=false)]
        public string DensityTag
        {
            set{this._DensityTag = value;}
            get{return this._DensityTag;} 
        }
        
        [XmlElement(IsNullable=false)]
        public string LayoutMotifTag
        {
            set{this._LayoutMotifTag = value;}
            get{return this._LayoutMotifTag;} 
        }
        
        [XmlElement(IsNullable=false)]
        public string LayoutStyleTag
        {
            set{this._LayoutStyleTag = value;}
            get{return this._LayoutStyleTag;} 
        }

		[XmlElement(IsNullable=false)]
        public string FontColor
        {
            set{this._FontColor = value;}
            get{return this._FontColor;} 
        }

        [XmlElement(IsNullable=false)]
        public int FontSize
        {
            set{this._FontSize = value;}
            get{return this._FontSize;} 
        }

        [XmlElement(IsNullable=false)]
        public string FontName
        {
            set{this._FontFamilyName = value;}
            get{return this._FontFamilyName;} 
        }

        [XmlElement(IsNullable=false)]
        public string CardType
        {
            set{this._CardType = value;}
            // An empty or null card type is returned as null. With IsNullable false, the CardType
            // element is then left out of the XML instead of being written empty.
            get{if (string.IsNullOrEmpty(this._CardType))
                    return null;
                else
                    return this._CardType;} 
        }
        [XmlElement(IsNullable=false)]
        public bool IncludeTitlePage
        {
            set{this._IncludeTitlePage = value;}
            get{return this._IncludeTitlePage;} 
        }
        [XmlElement(IsNullable=false)]
        public bool CaptionVisible
        {
            set{this._CaptionVisible = value;}
            get{return this._CaptionVisible;} 
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Traces the unknown attribute's name, content and position when Info tracing is on. The
        /// handler is attached only while pages are being read.
        /// </summary>
        private void Serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
        {
            Trace.WriteLineIf(Tracing.GetTrace().Info,"Unknown Attribute");
            Trace.WriteLineIf(Tracing.GetTrace().Info,"\t" + e.Attr.Name + " " + e.Attr.InnerXml);
            Trace.WriteLineIf(Tracing.GetTrace().Info,"\t LineNumber: " + e.LineNumber);
            Trace.WriteLineIf(Tracing.GetTrace().Info,"\t LinePosition: " + e.LinePosition);
            PhysicalPage p = (PhysicalPage) e.ObjectBeingDeserialized;
        }

        /// <summary>
        /// Appends a name to _FileNames and returns the name actually stored. The bare file name is
        /// compared, ignoring case, with every entry; on a match a new GUID is inserted before the
        /// last dot. For example, C:\a\page.xml against D:\b\PAGE.xml becomes
        /// C:\a\page&lt;guid&gt;.xml. Later entries are compared with the changed name. The name
        /// must contain a dot, or Insert receives -1 and throws.
        /// </summary>
        private string AddToFileNames(string FileName)
        {
            for(int i = 0; i < this._FileNames.Count; i++)
            {
                if( String.Compare(Path.GetFileName(FileName), Path.GetFileName((string) this._FileNames[i]), true, CultureInfo.InvariantCulture) == 0)
                {
                    FileName = FileName.Insert(FileName.LastIndexOf('.'), System.Guid.NewGuid().ToString() );
                }
            }

            this._FileNames.Add(FileName);
            return FileName;
        }

        /// <summary>
        /// Returns a name that does not clash with existing ones, without storing it. A clash with
        /// a template file inserts a new GUID before the last dot. A clash with _FileNames inserts
        /// the matching index instead, so page.xml against entry 2 becomes page2.xml. Both checks
        /// compare bare file names, ignoring folder and case.
        /// </summary>
        private string GetUniqueFileName(string FileName)
        {

            if( this._LayoutCollection.Count  > 0 )
            {
                for(int outerIndex = 0; outerIndex< this._LayoutCollection.Count; outerIndex ++)
                {
                    TemplateFileCollection files = GetFileCollectionAt(outerIndex); 
                    for( int innerIndex = 0 ; innerIndex < files.Count; innerIndex++)
                    {
                        if( string.Compare( Path.GetFileName(FileName), Path.GetFileName(files[innerIndex].TemplateFileName), true, CultureInfo.InvariantCulture)== 0)
                        {
                            FileName = FileName.Insert(FileName.LastIndexOf('.'), System.Guid.NewGuid().ToString()); 	
                        }
                    } // End Inner for
                }  //End outer For
            }

            if( this._FileNames.Count >  0 )
            {
                for( int i = 0 ; i < this._FileNames.Count; i ++ )
                {
                    if( string.Compare( Path.GetFileName(FileName), Path.GetFileName( (string) this._FileNames[i]), true, CultureInfo.InvariantCulture) == 0)
                    {
                        FileName = FileName.Insert(FileName.LastIndexOf('.'), i.ToString(CultureInfo.InvariantCulture));
                    }
                }
            }

            return FileName;

        }


        /// <summary>
        /// Renames a name that clashes with another entry. outerIndex and innerIndex identify the
        /// caller's own template slot, which is skipped. A template clash inserts both indices
        /// before the last dot, so outer 1 and inner 2 turn page.xml into page12.xml. In _FileNames
        /// a clash inserts innerIndex alone. Callers handling loose files pass 0 and i.
        /// </summary>
        private string CheckForDuplicate(string FileName, int outerIndex, int innerIndex)
        {

            if( this._LayoutCollection.Count  > 0 )
            {
                GenericTemplateFile file = null;

                for(int i = 0; i < this._LayoutCollection.Count; i ++)
                {
                    TemplateFileCollection files = GetFileCollectionAt(i); 

                    for( int j = 0 ; j < files.Count; j++)
                    {
                        file = files[j] ;

                        // Compares full paths, case-insensitively, and skips only the one entry at
                        // the caller's own indices.
                        if( i != outerIndex || j != innerIndex)
                        {
                            if( string.Compare( FileName, file.TemplateFileName, true, CultureInfo.InvariantCulture)== 0)
                            {
                                string ids = outerIndex.ToString()+innerIndex.ToString(CultureInfo.InvariantCulture);



                                FileName = FileName.Insert(FileName.LastIndexOf('.'), ids); 

                            }
                        }

                    } // End Inner for
                }  //End outer For
            }

            if( this._FileNames.Count >  0 )
            {
                for( int i = 0 ; i < this._FileNames.Count; i ++ )
                {
                    // Only the index inside a group is checked here, so a template caller at outer
                    // 3, inner 1 also skips _FileNames entry 1.
                    if( i != innerIndex)
                    {
                        if( string.Compare( FileName, (string) this._FileNames[i], true, CultureInfo.InvariantCulture) == 0)
                        {
                            FileName = FileName.Insert(FileName.LastIndexOf('.'), innerIndex.ToString(CultureInfo.InvariantCulture));
                        }
                    }
                }
            }

            return FileName;

        }




        /// <summary>
        /// Empties the file names, both group lists and the flat page list; the settings and the
        /// serializer are kept.
        /// </summary>
        public void CleanupProject()
        {


            this._LayoutCollection.Clear();
            this._PageLayouts.Clear();
            this._Pages.RemoveAll();
            this._FileNames.Clear();
        }

        /// <summary>
        /// Reads one loose page file. The name is recorded before reading so that a file whose root
        /// is not a page can be withdrawn by removing the last entry. The stream opens the path as
        /// given, while the page gets the possibly renamed name from AddToFileNames. SerializePages
        /// later writes to that renamed name.
        /// </summary>
        public void AddPages(string strFileName)
        {   
            string FileName = AddToFileNames(strFileName);

            // Attached only for this read and detached afterwards by an equal delegate.
            _PhysicalPageSerializer.UnknownAttribute  += new XmlAttributeEventHandler(Serializer_UnknownAttribute);

            FileStream file = new FileStream(strFileName, FileMode.Open, FileAccess.Read);			
            // A null XmlResolver stops the reader from fetching external entities or DTDs named in
            // the page file.
            XmlReader reader = new XmlTextReader(file) { XmlResolver = null };					

            // A file whose root is not a PhysicalPage is skipped without error, and its name is
            // taken back out of _FileNames.
            if(this._PhysicalPageSerializer.CanDeserialize(reader))
            {
                PhysicalPage p = (PhysicalPage) this._PhysicalPageSerializer.Deserialize(reader);
                p.FileName	=	FileName;
                // Loose pages are always marked as the front side.
                p.Duplex	=	TemplateDuplex.Front;
                this._Pages.Add(p);
            }
            else
            {
                this._FileNames.RemoveAt(this._FileNames.Count - 1);
            }

            file.Close();

            _PhysicalPageSerializer.UnknownAttribute  -= new XmlAttributeEventHandler(Serializer_UnknownAttribute);

        }

        /// <summary>
        /// Drops the page's name from _FileNames (first exact, case-sensitive match) and the page
        /// from _Pages. If bRemoveFile is set and the file exists, it is deleted first. Page groups
        /// are not touched.
        /// </summary>
        public void RemovePage( PhysicalPage page, bool bRemoveFile)
        {
            this._FileNames.Remove(page.FileName);
            if( bRemoveFile)
            {
                if( File.Exists(page.FileName))
                {
                    File.Delete(page.FileName);
                }
            }
            this._Pages.Remove(page);
        }

        /// <summary>
        /// Writes _Pages[i] to _FileNames[i] as UTF-16, overwriting each file. index advances with
        /// i, so _FileNames needs at least as many entries as _Pages, in matching order.
        /// </summary>
        public void SerializePages()
        {
            int index = 0;

            for( int i = 0 ; i < this._Pages.Count; i ++)
            {
                PhysicalPage p = this._Pages[i];

                TextWriter w = new StreamWriter( (string)this._FileNames[index], false, Encoding.Unicode);
                _PhysicalPageSerializer.Serialize( w, p);
                w.Close();
                index ++;
            }


        }

        /// <summary>
        /// Loads every name in _FileNames as a loose front-side page. Each name goes through
        /// CheckForDuplicate after its file is opened, so the file is read from the old path while
        /// the page and the list take the possibly new name. Files that are not pages stay listed
        /// but add no page.
        /// </summary>
        public void DeserializePages(FileAccess permission)
        {
            // Attach the event handler

            _PhysicalPageSerializer.UnknownAttribute  += new XmlAttributeEventHandler(Serializer_UnknownAttribute);


            for( int i = 0; i < this._FileNames.Count; i ++ )
            {

                // permission sets the FileStream access; FileMode.Open requires the file to exist
                // already.
                FileStream file = new FileStream((string)_FileNames[i], FileMode.Open, permission);			
                XmlReader reader = new XmlTextReader(file) { XmlResolver = null };					
                _FileNames[i] = CheckForDuplicate((string) _FileNames[i], 0, i);

                if(this._PhysicalPageSerializer.CanDeserialize(reader))
                {
                    PhysicalPage p = (PhysicalPage) this._PhysicalPageSerializer.Deserialize(reader);
                    p.FileName	=	(string)_FileNames[i];
                    p.Duplex	=	 TemplateDuplex.Front;
                    this._Pages.Add(p);
                }

                file.Close();
            }

            _PhysicalPageSerializer.UnknownAttribute  -= new XmlAttributeEventHandler(Serializer_UnknownAttribute);
        }



        /// <summary>
        /// Adds one template group. The caller's entries are copied so that renaming leaves the
        /// caller's collection unchanged. Each file is read, and the new file group and page group
        /// are appended at the same index. strAdjustedPath is joined by plain concatenation, so it
        /// needs its trailing separator. A file that is not a page keeps its original name in the
        /// file group but adds no page, so the two groups can then differ in length.
        /// </summary>
        public void AddLayouts(TemplateFileCollection collection, string strAdjustedPath)
        {
            //Make a deep copy of the collection.

            TemplateFileCollection futureCollection = new TemplateFileCollection();
            GenericTemplateFile file = null;
            for( int i = 0; i < collection.Count; i++)
            {
                file = new GenericTemplateFile();
                file.Duplex = collection[i].Duplex;
                file.TemplateFileName = collection[i].TemplateFileName;
                futureCollection.Add(file);
            }
            string id = null;
            string templatePath = null;
            PhysicalPages pages = new PhysicalPages();
            for( int i = 0 ; i < futureCollection.Count ; i ++)
            {
                if(strAdjustedPath!= null)
                {
                    templatePath =strAdjustedPath+ futureCollection[i].TemplateFileName;
                }
                else
                {
                    templatePath = futureCollection[i].TemplateFileName;
                }
                // Computed before this group is added, so names are checked against earlier groups
                // and _FileNames but not against other files in the same group.
                id = GetUniqueFileName(templatePath);

                _PhysicalPageSerializer.UnknownAttribute  += new XmlAttributeEventHandler(Serializer_UnknownAttribute);
                FileStream templateStream = new FileStream(templatePath , FileMode.Open, FileAccess.Read);			
                XmlReader reader = new XmlTextReader(templateStream) { XmlResolver = null };					

                if(this._PhysicalPageSerializer.CanDeserialize(reader))
                {

                    PhysicalPage p = (PhysicalPage) this._PhysicalPageSerializer.Deserialize(reader);
                    p.FileName			= id;
                    // Duplex comes from the caller's entry. The page and the copied entry both
                    // take the unique name, which is where SerializeLayouts will write the page.
                    p.Duplex			=	collection[i].Duplex;
                    futureCollection[i].TemplateFileName = id;
                    pages.Add(p);
                    this._Pages.Add(p);
                }

                templateStream.Close();
            } // End for

            // Adding both groups here, one after the other, keeps their indices aligned across
            // _LayoutCollection and _PageLayouts.
            AddToFileCollection(futureCollection);
            AddToPageCollection(pages);
            _PhysicalPageSerializer.UnknownAttribute  -= new XmlAttributeEventHandler(Serializer_UnknownAttribute);
        }


        /// <summary>
        /// Removes the page's template name from the first matching slot of every file group (full
        /// path, ignoring case) and optionally deletes the file. It then removes the first entry
        /// equal (==) to the page from each page group. The flat _Pages list is left as it is.
        /// </summary>
        public void RemovePageFromCollectiom(PhysicalPage page, bool bRemoveFile)
        {

            for( int i = 0 ; i < this._LayoutCollection.Count; i ++)
            {
                TemplateFileCollection files = new TemplateFileCollection();
                files = GetFileCollectionAt(i);
                for( int j = 0 ; j < files.Count; j ++ )
                {
                    GenericTemplateFile file = files[j];
                    if( string.Compare(page.FileName, file.TemplateFileName, true, CultureInfo.InvariantCulture)== 0)
                    {
                        files.Remove(j);
                        break;
                    }

                }

            }

            if( bRemoveFile)
            {
                if( File.Exists(page.FileName))
                {
                    File.Delete(page.FileName);
                }
            }



            for( int k = 0 ; k < this._PageLayouts.Count ; k ++)
            {
                PhysicalPages pmem = new PhysicalPages();
                pmem = GetPageCollectionAt(k);

                for( int p = 0 ; p < pmem.Count ; p ++)
                {
                    PhysicalPage mem = pmem[p];
                    if(page == mem)
                    {
                        pmem.Remove(mem);
                        break;
                    }
                }
            }




        }

        /// <summary>
        /// Works like DeserializeLayouts, except that a template path that does not exist is
        /// retried with filepath prefixed by plain concatenation.
        /// </summary>
        public void DeserializeLayoutsForProjects(FileAccess permission, string filepath)
        {


            // Attach the event handler

            _PhysicalPageSerializer.UnknownAttribute  += new XmlAttributeEventHandler(Serializer_UnknownAttribute);
            if( _LayoutCollection.Count > 0 )
            {
               for( int outerIndex =0; outerIndex < this._LayoutCollection.Count; outerIndex ++)
                {
                    TemplateFileCollection files = GetFileCollectionAt(outerIndex);


                    PhysicalPages pages = new PhysicalPages();
                    for( int innerIndex = 0; innerIndex < files.Count; innerIndex ++)
                    {
                        // For example, a stored page1.xml with filepath C:\proj\ is opened as
                        // C:\proj\page1.xml, and that longer name is what the group,
                        // CheckForDuplicate and the page keep.
                        if( ! File.Exists(files[innerIndex].TemplateFileName) )
                        {
                            files[innerIndex].TemplateFileName = filepath + files[innerIndex].TemplateFileName;
                        }
                        FileStream file = new FileStream(files[innerIndex].TemplateFileName, FileMode.Open, permission);		

                        XmlReader reader = new XmlTextReader(file) { XmlResolver = null };		


                        files[innerIndex].TemplateFileName =  CheckForDuplicate(files[innerIndex].TemplateFileName, outerIndex, innerIndex);

                        if(this._PhysicalPageSerializer.CanDeserialize(reader))
                        {
                            PhysicalPage p = (PhysicalPage) this._PhysicalPageSerializer.Deserialize(reader);
                            p.FileName	=	files[innerIndex].TemplateFileName;
                            p.Duplex	=	files[innerIndex].Duplex;
                            pages.Add(p);
                            this._Pages.Add(p);
                        }

                        file.Close();
                    } // End inner For

                    AddToPageCollection(pages);
                } // End outer For
            }  // End if

            // Each loose file that is a page becomes its own one-file group in both lists, which
            // keeps them aligned. Unlike DeserializePages, these pages do not have Duplex set.
            if( this._FileNames.Count > 0 )
            {
                for( int i = 0 ; i < this._FileNames.Count; i ++)
                {

                    FileStream file = new FileStream( (string) _FileNames[i] , FileMode.Open, permission);		

                    XmlReader reader = new XmlTextReader(file) { XmlResolver = null };		

                    _FileNames[i] =  CheckForDuplicate((string)_FileNames[i], 0, i);

                    if(this._PhysicalPageSerializer.CanDeserialize(reader))
                    {
                        PhysicalPage p = (PhysicalPage) this._PhysicalPageSerializer.Deserialize(reader);
                        p.FileName	=	(string)_FileNames[i];

                        // Create a file collection
                        // tehn HANDLE OTHE PAGECOLLECTION

                        GenericTemplateFile tempFile = new GenericTemplateFile();

                        tempFile.TemplateFileName = (string) _FileNames[i];

                        TemplateFileCollection tempFiles = new TemplateFileCollection();

                        tempFiles.Add(tempFile);

                        AddToFileCollection(tempFiles);

                        PhysicalPages tempPages = new PhysicalPages();

                        tempPages.Add(p);

                        AddToPageCollection(tempPages);
                        this._Pages.Add(p);
                    }

                    file.Close();

                }

                // Cleared after the loop, so after this call every page lives in a group; names of
                // files that were not pages are dropped too.
                this._FileNames.Clear();

            }  // End Outout If

            _PhysicalPageSerializer.UnknownAttribute  -= new XmlAttributeEventHandler(Serializer_UnknownAttribute);
        }

        /// <summary>
        /// Rebuilds pages from the names in LayoutCollection and then FileNames. Page groups are
        /// appended, so file group k lines up with page group k only when _PageLayouts starts
        /// empty.
        /// </summary>
        public void DeserializeLayouts( FileAccess permission)
        {


            // Attach the event handler

            _PhysicalPageSerializer.UnknownAttribute  += new XmlAttributeEventHandler(Serializer_UnknownAttribute);
            if( _LayoutCollection.Count > 0 )
            {
                for( int outerIndex =0; outerIndex< this._LayoutCollection.Count; outerIndex ++)
                {
                    TemplateFileCollection files = GetFileCollectionAt(outerIndex);


                    PhysicalPages pages = new PhysicalPages();
                    for( int innerIndex = 0; innerIndex < files.Count; innerIndex ++)
                    {
                        FileStream file = new FileStream(files[innerIndex].TemplateFileName, FileMode.Open, permission);		

                        XmlReader reader = new XmlTextReader(file) { XmlResolver = null };		


                        // The name is checked after the stream opens, so the file is read from its
                        // stored path while the page takes the possibly renamed one.
                        files[innerIndex].TemplateFileName =  CheckForDuplicate(files[innerIndex].TemplateFileName, outerIndex, innerIndex);

                        if(this._PhysicalPageSerializer.CanDeserialize(reader))
                        {
                            PhysicalPage p = (PhysicalPage) this._PhysicalPageSerializer.Deserialize(reader);
                            p.FileName	=	files[innerIndex].TemplateFileName;
                            p.Duplex	=	files[innerIndex].Duplex;
                            pages.Add(p);
                            this._Pages.Add(p);
                        }

                        file.Close();
                    } // End inner For

                    AddToPageCollection(pages);
                } // End outer For
            }  // End if

            // Turns loose files into one-file groups, the same way DeserializeLayoutsForProjects
            // does.
            if( this._FileNames.Count > 0 )
            {
                for( int i = 0 ; i < this._FileNames.Count; i ++)
                {

                   FileStream file = new FileStream( (string) _FileNames[i] , FileMode.Open, permission);		

                    XmlReader reader = new XmlTextReader(file) { XmlResolver = null };		

                    _FileNames[i] =  CheckForDuplicate((string)_FileNames[i], 0, i);

                    if(this._PhysicalPageSerializer.CanDeserialize(reader))
                    {
                        PhysicalPage p = (PhysicalPage) this._PhysicalPageSerializer.Deserialize(reader);
                        p.FileName	=	(string)_FileNames[i];

                        // Create a file collection
                        // tehn HANDLE OTHE PAGECOLLECTION

                        GenericTemplateFile tempFile = new GenericTemplateFile();

                        tempFile.TemplateFileName = (string) _FileNames[i];

                        TemplateFileCollection tempFiles = new TemplateFileCollection();

                        tempFiles.Add(tempFile);

                        AddToFileCollection(tempFiles);

                        PhysicalPages tempPages = new PhysicalPages();

                        tempPages.Add(p);

                        AddToPageCollection(tempPages);
                        this._Pages.Add(p);
                    }

                    file.Close();

                }

                this._FileNames.Clear();

            }  // End Outout If

            _PhysicalPageSerializer.UnknownAttribute  -= new XmlAttributeEventHandler(Serializer_UnknownAttribute);
        }

        /// <summary>
        /// Writes every page of every group to its own FileName as UTF-16, overwriting; the names
        /// in _FileNames are not used here.
        /// </summary>
        public void SerializeLayouts()
        {
            for(int i = 0; i < this._PageLayouts.Count; i ++ )
            {
                PhysicalPages PhysicalPages = GetPageCollectionAt(i);
                for(int j = 0 ; j < PhysicalPages.Count; j ++ )
                {
                    TextWriter w = new StreamWriter( PhysicalPages[j].FileName, false, Encoding.Unicode);
                    _PhysicalPageSerializer.Serialize( w, PhysicalPages[j]);
                    w.Close();
                }
            }
        }

        /// <summary>
        /// Casts the entry; an index outside _PageLayouts throws ArgumentOutOfRangeException.
        /// </summary>
        public PhysicalPages GetPageCollectionAt(int index)
        {
            return (PhysicalPages) _PageLayouts[index];
        }

        /// <summary>
        /// Appends only to _PageLayouts; the caller must add the matching file group to keep the
        /// indices aligned.
        /// </summary>
        public void  AddToPageCollection(PhysicalPages p)
        {


            this._PageLayouts.Add(p);
        }



        /// <summary>
        /// Adds a ready page group and builds its file group from the pages' names. Each page is
        /// first renamed in place through GetUniqueFileName. The file group is added only after the
        /// loop, so pages in this group are not checked against each other.
        /// </summary>
        public void AddPagesToProject(PhysicalPages phyPages)
        {

            this._PageLayouts.Add(phyPages);
            TemplateFileCollection templateList = new TemplateFileCollection();
            for( int i = 0 ;  i < phyPages.Count ; i ++)
            {
                GenericTemplateFile tempFile = new GenericTemplateFile();
                phyPages[i].FileName = GetUniqueFileName(phyPages[i].FileName);
                tempFile.TemplateFileName = phyPages[i].FileName;
                templateList.Add(tempFile);
            }
            this._LayoutCollection.Add(templateList);
        }




        /// <summary>
        /// Removes the page group, then the first file group with the same count whose names match
        /// the pages' names position by position. That match uses != on strings, so it is exact and
        /// case-sensitive, unlike the other lookups.
        /// </summary>
        public void RemoveFromPageCollection(PhysicalPages p)
        {
            this._PageLayouts.Remove(p);
            TemplateFileCollection files = null;
            for( int i = 0 ; i < this._LayoutCollection.Count ; i ++)
            {
                TemplateFileCollection tempFiles = (TemplateFileCollection) this._LayoutCollection[i];
                if(tempFiles.Count == p.Count)
                {
                    bool found = true;

                    for( int j = 0; j < tempFiles.Count; j ++)
                    {
                        if(p[j].FileName != tempFiles[j].TemplateFileName)
                        {
                            found = false;
                            break;
                        }
                    }

                    if( found)
                    {
                        files = tempFiles;
                        break;
                    }
                }
            }

            if( files != null)
            {
                this._LayoutCollection.Remove(files);
            }


        }

        public TemplateFileCollection GetFileCollectionAt(int index)
        {
            return (TemplateFileCollection) this._LayoutCollection[index];
        }

        public void AddToFileCollection(TemplateFileCollection f)
        {
            this._LayoutCollection.Add(f);
        }

        public void RemoveFromFileCollection(TemplateFileCollection f)
        {
            this._LayoutCollection.Remove(f);
        }

        /// <summary>
        /// Changes only the stored template name; the matching page keeps its FileName, which is
        /// what SerializeLayouts writes to.
        /// </summary>
        public void UpdateFileNameForFileCollection(string newFile, int outerIndex, int innerIndex)
        {
            TemplateFileCollection coll = this.GetFileCollectionAt(outerIndex);

            coll[innerIndex].TemplateFileName = newFile;
        }

        /// <summary>
        /// Loops over _LayoutCollection indices but reads _PageLayouts, so both lists must have the
        /// same count. For example, groups of 3 and 2 pages give 5.
        /// </summary>
        public int GetTotalPhysicalPages()
        {
            int total = 0;

            for(int i = 0 ; i < this._LayoutCollection.Count ; i ++)
            {
                PhysicalPages phypages = GetPageCollectionAt(i);

                total += phypages.Count;
            }

            return total;

        }

        /// <summary>
        /// Returns the group holding the page, compared with ==, or null if there is none. The
        /// break exits only the inner loop, so if the page sits in several groups the last one
        /// wins.
        /// </summary>
        public PhysicalPages GetPageCollection(PhysicalPage page)
        {

            PhysicalPages pages = null ;

            for( int i = 0 ; i < this._PageLayouts.Count ; i ++)
            {
                PhysicalPages layoutPages = (PhysicalPages) this._PageLayouts[i];
                for( int j = 0 ; j < layoutPages.Count ; j ++)
                {
                    if( page == layoutPages[j])
                    {
                        pages = layoutPages;
                        break;
                    }
                }
            }

            return pages;
        }


        /// <summary>
        /// Collects PhotoInsertable drawing objects in group, page and logical-page order. It
        /// returns null rather than an empty list when none are found.
        /// </summary>
        public ArrayList GetDrawingObjectsFromFile()
        {
            ArrayList ret =null;
            PhysicalPages phy = null;
            PhysicalPage p =null;
            LogicalPage lp = null;
            DrawingObject d = null;
            for( int k = 0 ; k < this._PageLayouts.Count ;k ++ )
            {
                phy = (PhysicalPages) _PageLayouts[k];
                for(int i = 0; i < phy.Count; i ++ )
                {
                    p = phy[i];
                    for(int j = 0 ; j < p.LogicalPages.Length; j ++ )
                    {
                        lp = p.LogicalPages[j];

                        for( int y = 0 ; y < lp.DrawingObjects.Count ; y ++)
                        {
                            d = (DrawingObject) lp.DrawingObjects[y];
                            if( d.HPPageType == HPType.PhotoInsertable)
                            {
                                if( ret == null)
                                {
                                    ret = new ArrayList();
                                }
                                ret.Add(d);
                            }
                        }
                    }
                }

            }
            return ret;
        }



        #endregion Methods
    }


    /// <summary>
    /// Id and localized label of a logical page, built either by XmlSerializer through its
    /// properties or by hand through CreateInstance.
    /// </summary>
    public class LogicalPageInfo
    {
        #region Declaration Section
        private const string _TagId = "Id";
        private const string _TagLabel = "Label";

        private string _Id;
        private DisplayNames _LocalizedNames;
        #endregion

        #region Public Properties
        /// <summary>
        /// Empty when no label was read; otherwise whatever DisplayNames.GetDisplayName returns.
        /// </summary>
        [XmlIgnore]
        public string Label
        {
            get
            {
                if(_LocalizedNames != null)
                {
                    return _LocalizedNames.GetDisplayName();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

		public string Id
        {
            get {return _Id;}
            set{_Id = value;}
        }

        /// <summary>
        /// Uses the same Label element name that the hand-written reader matches through _TagLabel.
        /// </summary>
        [XmlElement(ElementName=_TagLabel)]
        public DisplayNames	SRO_LocalizedNames
        {
            get{return _LocalizedNames;}
            set{_LocalizedNames = value;}
        }
        #endregion

        # region Object Constructor/Factory

        /// <summary>
        /// Opens the file for shared reading, moves to the root element and parses from there. Any
        /// failure, including a missing file, is rethrown as an ApplicationException with a fixed
        /// message and no inner exception. The reader is closed in finally.
        /// </summary>
        public static LogicalPageInfo CreateInstance(string fileName)
        {
            LogicalPageInfo returnValue = null;


            XmlTextReader xmlReader= null;
            try
            {
                // Load the XML to object
                
                FileStream	aStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                
                xmlReader = new XmlTextReader(aStream);
                xmlReader.XmlResolver = null;
                // Only significant whitespace is reported, so indentation between elements does
                // not show up as nodes.
                xmlReader.WhitespaceHandling = WhitespaceHandling.Significant;
                xmlReader.MoveToContent();

				returnValue = CreateInstance(xmlReader);

            }
            catch
            {
				throw new System.ApplicationException("Possible problem with format of xml file.");
			}
			finally
			{
				if( xmlReader !=null)
					xmlReader.Close();
			}
            return returnValue;
        }

		/// <summary>
		/// Walks the elements after the reader's current node until it meets one that is neither Id
		/// nor Label, or the input ends. Id takes the element's text, and Label is handed to
		/// DisplayNames.CreateInstance. For example, after &lt;Info&gt; comes
		/// &lt;Id&gt;7&lt;/Id&gt;&lt;Label&gt;…&lt;/Label&gt;&lt;Other/&gt;: Id becomes 7, the
		/// label is parsed, and &lt;Other/&gt; ends the loop.
		/// </summary>
		public static LogicalPageInfo CreateInstance(XmlTextReader xmlReader)
		{

			LogicalPageInfo returnValue = new LogicalPageInfo();
			bool finished = false;
			bool inner = false;

			// && binds tighter than ||, so this is inner || (!finished && Read()). Read is skipped
			// only on the pass after a Label, so the node DisplayNames.CreateInstance leaves the
			// reader on is examined directly.
			while(inner || !finished && xmlReader.Read())
			{
				inner = false;
				// Whether is element, text or something else.
				if(xmlReader.NodeType ==  XmlNodeType.Element)
				{

					switch(xmlReader.Name)
					{
						case _TagId:
							returnValue.Id = xmlReader.ReadString();					
							break;
						case _TagLabel:
							returnValue.SRO_LocalizedNames = DisplayNames.CreateInstance(xmlReader);
							inner = true;
							break;
						default:
							finished = true;
							break;
					}
				}
			}
			return returnValue;
		}
        #endregion
    }  
}
