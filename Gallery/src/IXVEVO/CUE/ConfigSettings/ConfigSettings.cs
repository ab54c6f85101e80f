/*
 * Keeps two in-memory string dictionaries of settings, one for a user section and one for an
 * all-users section, each backed by its own XML file. Initialize records a default file that must
 * exist and the two section file paths. Restore must run after it: it builds any missing section
 * file from that section's add entries in the default file, then clears both dictionaries and
 * reloads them from the section files. GetSetting and SetSetting then read and write the
 * dictionaries by section name, formatting and parsing values with the invariant culture. The
 * constructor and each method trace entry and exit through ConfigSettingsTrace.TraceMsg, gated by
 * the switch flags of the shared object from Tracing.GetTrace(). Failures are traced and rethrown,
 * except in GetSetting, which returns the caller's default, and SetSetting, which swallows them.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;


//<<< ConfigSettings namespace
namespace IXVEVO.CUE.ConfigSettings
{
    /// <summary>
    /// ConfigSettings class implementation.
    /// </summary>
    ///
    /// <remarks>
    /// Called from appropriate interface class(s).
    /// </remarks>
    public class ConfigSettings
    {
        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The constructor instantiates the Dictionary Objects.
        /// </para>
        /// </remarks>
        public ConfigSettings()
        {
            // _strClass reuses the root element name constant, so trace lines name the class as
            // ConfigSettings.
            string _strMsg          = null;
            string _strClass        = _ConfigSettingsElement;
            string _strMethod       = "ConfigSettings()";

            // The try has no catch, so an exception from tracing or allocation propagates, but the
            // finally still traces the exit.
            try
            {
                _strMsg = "S T A R T";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Enter,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);

                _strMsg = "Create Dictionary Objects";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Info,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);

                // Both dictionaries exist from construction on, so Restore's Clear calls and
                // GetSetting lookups work before any file is read; they stay empty until Restore
                // runs. StringDictionary keys are case-insensitive, so Color and color name one
                // entry.
                _UserDictionary     = new System.Collections.Specialized.StringDictionary();
                _AllUsersDictionary = new System.Collections.Specialized.StringDictionary();
            }
            finally
            {
                _strMsg = "E N D";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Exit,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
            }
        }
        #endregion /////////////////////////////////////////////////


        #region Properties

        /// <summary>
        /// The Default Configuration Settings File Location.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This is the property that gets and sets the defautl
        /// configuration settings file location.
        /// </para>
        /// </remarks>
        public string DefaultConfigFile
        {
            // Initialize sets this only after the file is shown to exist; assigning through this
            // setter skips that check.
            get { return _DefaultConfigFile; }
            set { _DefaultConfigFile = value; }
        }


        /// <summary>
        /// The User Configuration Settings File Location.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This is the property that gets and sets the
        /// user's configuration settings file location.
        /// </para>
        /// </remarks>
        public string UserConfigFile
        {
            // Restore creates this file from the default file when it is missing, then loads the
            // user dictionary from it.
            get { return _UserConfigFile; }
            set { _UserConfigFile = value; }
        }


        /// <summary>
        /// The All Users Configuration Settings File Location.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This is the property that gets and sets the
        /// configuration settings file location.
        /// </para>
        /// </remarks>
        public string AllUsersConfigFile
        {
            // Restore creates this file from the default file when it is missing, then loads the
            // all-users dictionary from it.
            get { return _AllUsersConfigFile; }
            set { _AllUsersConfigFile = value; }
        }


        /// <summary>
        /// The SectionNameUser Member.
        /// </summary>
        public string SectionNameUser
        {
            // Callers pass this value as sectionName to GetSetting and SetSetting to reach the
            // user dictionary; it is also the element name CreateConfigFile looks for in the
            // default file.
            get { return _SectionNameUser; }
        }

        /// <summary>
        /// The SectionNameAllUsers Member.
        /// </summary>
        public string SectionNameAllUsers
        {
            // Callers pass this value as sectionName to reach the all-users dictionary; it is also
            // the element name looked up in the default file for that section.
            get { return _SectionNameAllUsers; }
        }

        /// <summary>
        /// The SectionVersionUser Member.
        /// </summary>
        public string SectionVersionUser
        {
            // Written as the version attribute of the Section element in a newly created user
            // file; no lookup compares against it.
            get { return _SectionVersionUser; }
        }

        /// <summary>
        /// The SectionVersionAllUsers Member.
        /// </summary>
        public string SectionVersionAllUsers
        {
            get { return _SectionVersionAllUsers; }
        }

        /// <summary>
        /// The Dictionary member of StringDictionary type.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This is the property that gets and sets the
        /// StringDictionary member in the class.
        /// </para>
        /// </remarks>
        public System.Collections.Specialized.StringDictionary UserDictionary
        {
            // GetSetting, SetSetting and Restore use the backing field, so a dictionary assigned
            // here replaces the one they all work on.
            get { return _UserDictionary; }
            set { _UserDictionary = value; }
        }

        /// <summary>
        /// The Dictionary member of StringDictionary type.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This is the property that gets and sets the
        /// StringDictionary member in the class.
        /// </para>
        /// </remarks>
        public System.Collections.Specialized.StringDictionary AllUsersDictionary
        {
            // As with UserDictionary, an assigned dictionary becomes the one Restore clears and
            // refills and the one Get and SetSetting use for the all-users section.
            get { return _AllUsersDictionary; }
            set { _AllUsersDictionary = value; }
        }
        #endregion /////////////////////////////////////////////////


        #region Public Methods

        #region Settings Persistence Methods

        /// <summary>
        /// The Intialize method.
        /// </summary>
        ///
        /// <param name="defaultConfigFile">A string containing the Default Configuration File Location.</param>
        /// <param name="userConfigFile">A string containing the User Configuration File Location.</param>
        /// <param name="allUsersConfigFile">A string containing the All Users Configuration File Location.</param>
        ///
        /// <returns>
        /// No Values are returned by this function.
        /// </returns>
        ///
        /// <remarks>
        /// This method can be called by appropriate interface class.
        /// First it validates the default config files existence, then
        /// the user config and all users config files are assigned.
        /// </remarks>
        public void Initialize(string defaultConfigFile, string userConfigFile, string allUsersConfigFile)
        {
            string _strMsg          = null;
            string _strClass        = _ConfigSettingsElement;
            string _strMethod       = "Initialize(...)";

            try
            {
                _strMsg = "S T A R T";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Enter,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);

                _strMsg = "Check For Valid Default Configuration File.";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Info,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                // A null path also fails here, because reading Length on null raises
                // NullReferenceException before the explicit check; an empty path throws the
                // explicit one. Either way the catch below traces it and rethrows it.
                if (defaultConfigFile.Length == 0)
                {
                    throw new NullReferenceException("Null Default Configuration File!");
                }
                // Only the default file has to exist at this point; the user and all-users files
                // may be missing, because Restore can create them from this one.
                if (!(File.Exists(defaultConfigFile)))
                {
                    throw new NullReferenceException("Default Configuration File Does Not Exist!");
                }
                // DefaultConfigFile keeps its earlier value when either check above throws.
                this.DefaultConfigFile = defaultConfigFile;

                _strMsg = "Assign User and All Users Configuration File Location Members.";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Info,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                // The two section paths are stored without any check; Restore is where they are
                // first opened or created.
                this.UserConfigFile     = userConfigFile;
                this.AllUsersConfigFile = allUsersConfigFile;
            }
            catch (Exception ex)
            {
                // Messages are formatted with the invariant culture, so the trace text does not
                // vary with the machine's locale.
                _strMsg = System.String.Format(System.Globalization.CultureInfo.InvariantCulture,
                                               " *** Exception : {0}",
                                               ex.Message);
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Exception,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                throw ex;
            }
            finally
            {
                _strMsg = "E N D";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Exit,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
            }
        }


        /// <summary>
        /// The CreateConfigFile method.
        /// </summary>
        ///
        /// <param name="settingType">The Setting Section Type enum.</param>
        /// <param name="defaultDocFileLoc">A string containing the Default Doc File Location.</param>
        /// <param name="userConfigFileLoc">A string containing the User Config File Location.</param>
        ///
        /// <returns>
        /// No Values are returned by this function.
        /// </returns>
        ///
        /// <remarks>
        /// Creates the config file for the given section, copying the
        /// section's settings from the default config file.
        /// </remarks>
        private void CreateConfigFile(
                     SettingsSectionType    settingType,
                     string                 defaultDocFileLoc,
                     string                 userConfigFileLoc
                                     )
        {
            // _addSetting is true only between the start and end tags of the chosen section
            // element while the default file is scanned.
            bool            _addSetting     = false;
            int             _attCount;
            string          _appAssemblyName;
            string          _appAssemblyVersion;


            XmlTextReader       _XmlTxtReader       = null;
            FileStream          _FlVtxtReader       = null;

            string              _strSectBanner      = String.Empty;
            string              _strDocBanner       = String.Empty;
            string              _strSectionName     = String.Empty;
            string              _strSectionVersion  = System.String.Empty;


            XmlTextWriter       _XmlTxtWriter       = null;
            FileStream          _FileStream         = null;
            UnicodeEncoding     _uniEncoding        = null;

            string              _strMsg             = null;
            string              _strClass           = _ConfigSettingsElement;
            string              _strMethod          = "CreateConfigFile()";


            try
            {
                _strMsg = "S T A R T";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Enter,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                /* Assign Class Member Variables */
                if (settingType == SettingsSectionType.UserSettingsSection)
                {
                    // The user branch picks its banner, section name and version. A settingType
                    // matching neither branch leaves all four strings empty, so the Section
                    // element gets empty attributes and no element of the default file matches the
                    // section name.
                    _strSectBanner      = "........... User Configuration Settings XML Document ............";
                    _strDocBanner       = "=================================================================";
                    _strSectionName     = _SectionNameUser;
                    _strSectionVersion  = _SectionVersionUser;
                }
                else if (settingType == SettingsSectionType.AllUsersSetingsSection)
                {
                    _strSectBanner      = "......... All Users Configuration Settings XML Document .........";
                    _strDocBanner       = "=================================================================";
                    _strSectionName     = _SectionNameAllUsers;
                    _strSectionVersion  = _SectionVersionAllUsers;
                }


                _strMsg = "Create XML Text Writer.";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Info,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                // UnicodeEncoding makes the new file UTF-16 encoded.
                _uniEncoding    = new UnicodeEncoding();
                // FileMode.Create makes a new file or truncates an existing one; Restore calls
                // this method only when the target file is missing.
                _FileStream     = new FileStream(userConfigFileLoc, FileMode.Create, FileAccess.Write);
                _XmlTxtWriter   = new XmlTextWriter(_FileStream, _uniEncoding);


                _strMsg = "Create XML Document String.";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Info,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                _XmlTxtWriter.Formatting    = System.Xml.Formatting.Indented;
                _XmlTxtWriter.WriteStartDocument();

                // The name and version of the assembly containing this class are stamped into a
                // header comment of the new file.
                _appAssemblyName        = System.Reflection.Assembly.GetAssembly(typeof(ConfigSettings)).GetName(false).Name;
                _appAssemblyVersion     = System.Reflection.Assembly.GetAssembly(typeof(ConfigSettings)).GetName(false).Version.ToString();
                _strMsg = System.String.Format(System.Globalization.CultureInfo.InvariantCulture,
                                               "Created Using Assembly: {0}  Version: {1}",
                                               _appAssemblyName,
                                               _appAssemblyVersion);

                // The header is four comments before the root element: a rule line, the section
                // banner, the assembly line and the rule again.
                _XmlTxtWriter.WriteComment(_strDocBanner);
                _XmlTxtWriter.WriteComment(_strSectBanner);
                _XmlTxtWriter.WriteComment(_strMsg);
                _XmlTxtWriter.WriteComment(_strDocBanner);
                // The root ConfigSettings element and the Section element carrying name and
                // version attributes stay open while the scan below appends Setting elements
                // beneath Section; for the user section the attributes are UserSettings and 1.0.
                _XmlTxtWriter.WriteStartElement(_ConfigSettingsElement);
                _XmlTxtWriter.WriteStartElement(_SectionElement);
                _XmlTxtWriter.WriteAttributeString(_NameAttribute, _strSectionName);
                _XmlTxtWriter.WriteAttributeString(_VersionAttribute, _strSectionVersion);


                _strMsg = "Create XML Text Reader.";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Info,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                // The default file is opened read-only for the duration of this scan.
                _FlVtxtReader   = new FileStream(defaultDocFileLoc, FileMode.Open, FileAccess.Read);
                _XmlTxtReader   = new XmlTextReader(_FlVtxtReader);
                _XmlTxtReader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
                // MoveToContent lands on the root element, and the Read that starts the loop steps
                // past it, so the root's own name is never tested; the section element has to be
                // nested below the root to be found.
                _XmlTxtReader.MoveToContent();

                while (_XmlTxtReader.Read())
                {
                    switch (_XmlTxtReader.NodeType)
                    {
                        case (System.Xml.XmlNodeType.Element):
                            {
                                // Names are compared case-insensitively, so usersettings also
                                // matches UserSettings. Entering the section element turns copying
                                // on.
                                if (System.String.Compare(_XmlTxtReader.Name.ToString(), _strSectionName, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                                {
                                    _addSetting = true;
                                }

                                // add elements are copied only while inside the chosen section;
                                // those outside it, including those in the other section, are
                                // skipped.
                                if (System.String.Compare(_XmlTxtReader.Name.ToString(), _AddElement, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                                {
                                    if (_addSetting)
                                    {
                                        // Each copied entry becomes a Setting element that keeps
                                        // only the key and value attributes, written under the
                                        // lower-case constant names whatever their case in the
                                        // default file. Example: an add element with Key Color and
                                        // value Blue inside UserSettings becomes a Setting with
                                        // key Color and value Blue.
                                        _XmlTxtWriter.WriteStartElement(_SettingElement);

                                        // On an attribute, XmlTextReader still reports the owning
                                        // element's attribute count, so the loop visits each
                                        // attribute once; the next Read then moves on from the
                                        // attribute to the following node.
                                        for (_attCount = 0; _attCount < _XmlTxtReader.AttributeCount; _attCount++)
                                        {
                                            _XmlTxtReader.MoveToAttribute(_attCount);
                                            if (System.String.Compare(_XmlTxtReader.Name.ToString(), _KeyAttribute, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                                            {
                                                _XmlTxtWriter.WriteAttributeString(_KeyAttribute, _XmlTxtReader.Value);
                                            }
                                            if (System.String.Compare(_XmlTxtReader.Name.ToString(), _ValueAttribute, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                                            {
                                                _XmlTxtWriter.WriteAttributeString(_ValueAttribute, _XmlTxtReader.Value);
                                            }
                                        }
                                        _XmlTxtWriter.WriteEndElement();
                                    }
                                }
                            }
                            break;
                        case (System.Xml.XmlNodeType.EndElement):
                            {
                                // Leaving the section element turns copying off, so add elements
                                // that come after it are ignored.
                                if (System.String.Compare(_XmlTxtReader.Name.ToString(), _strSectionName, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                                {
                                    _addSetting = false;
                                }
                            }
                            break;
                        default:
                            {
                            }
                            break;
                    }
                }
                // The two end calls close Section and then the root ConfigSettings element, in
                // reverse order of opening.
                _XmlTxtWriter.WriteEndElement();
                _XmlTxtWriter.WriteEndElement();
                _XmlTxtWriter.WriteEndDocument();
            }
            catch (Exception ex)
            {
                _strMsg = System.String.Format(System.Globalization.CultureInfo.InvariantCulture,
                                               " *** Exception : {0}",
                                               ex.Message);
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Exception,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                // The exception is traced and then passed on to Restore, the only caller.
                throw ex;
            }
            finally
            {
                _strMsg = "Flush the XML Text Buffer to the Stream and also Flush the Stream.";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Info,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                // Flush pushes the writer's buffered text into the FileStream before Close, so the
                // file holds the whole document.
                _XmlTxtWriter.Flush();


                _strMsg = "Close XML Text Reader and Writer.";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Info,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                // Closing the reader and the writer also closes their FileStreams, which releases
                // the default file and the new section file.
                _XmlTxtReader.Close();
                _XmlTxtWriter.Close();


                _strMsg = "E N D";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Exit,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
            }
        }


        /// <summary>
        /// The Persist Operation.
        /// </summary>
        ///
        /// <returns>
        /// No Values are returned by this function.
        /// </returns>
        ///
        /// <remarks>
        /// This method can be called by appropriate interface class.
        /// </remarks>
        public virtual void Persist()
        {
            string              _strMsg     = null;
            string              _strClass   = _ConfigSettingsElement;
            string              _strMethod  = "Persist()";

            // Apart from entry and exit tracing, nothing happens here. No method of this class
            // writes the dictionaries to a file, so values changed by SetSetting live in memory
            // only. Being virtual, Persist can be overridden.
            try
            {
                _strMsg = "S T A R T";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Enter,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
            }
            catch (NullReferenceException ex)
            {
                // Only NullReferenceException and XmlException are traced here before being
                // rethrown; other exception types pass through untraced, though the finally still
                // traces the exit.
                _strMsg = System.String.Format(System.Globalization.CultureInfo.InvariantCulture,
                                               " *** Null Reference Exception : {0}",
                                               ex.Message);
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Exception,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                throw ex;
            }
            catch (XmlException ex)
            {
                _strMsg = System.String.Format(System.Globalization.CultureInfo.InvariantCulture,
                                               " *** XML Exception : {0}",
                                               ex.Message);
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Exception,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                throw ex;
            }
            finally
            {
                _strMsg = "E N D";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Exit,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
            }
        }


        /// <summary>
        /// The Restore Operation.
        /// </summary>
        ///
        /// <returns>
        /// No Values are returned by this function.
        /// </returns>
        ///
        /// <remarks>
        /// This method can be called by appropriate interface class.
        /// </remarks>
        public virtual void Restore()
        {
            string              _strMsg     = null;
            string              _strClass   = _ConfigSettingsElement;
            string              _strMethod  = "Restore()";

            try
            {
                _strMsg = "S T A R T";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Enter,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);

                _strMsg = "Check For Valid User Configuration File ... Create If Invalid.";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Info,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                // A missing user file is built from the user section of the default file. An
                // existing file is used as it is and is not compared with the default.
                if (!(File.Exists(this.UserConfigFile)))
                {
                    CreateConfigFile(SettingsSectionType.UserSettingsSection,
                                     this.DefaultConfigFile,
                                     this.UserConfigFile);
                }


                _strMsg = "Check For Valid All Users Configuration File ... Create If Invalid.";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Info,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                // The all-users file is built the same way, from the AllUsersSettings section of
                // the default file.
                if (!(File.Exists(this.AllUsersConfigFile)))
                {
                    CreateConfigFile(SettingsSectionType.AllUsersSetingsSection,
                                     this.DefaultConfigFile,
                                     this.AllUsersConfigFile);
                }


                _strMsg = "Clear Dictionaries.";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Info,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                // Clearing first matters because LoadDictionary uses StringDictionary.Add, which
                // throws on a key already present. Without it, a second Restore would fail on the
                // first repeated key and would also keep entries that were removed from the files.
                _UserDictionary.Clear();
                _AllUsersDictionary.Clear();


                _strMsg = "Load User Configuration Settings XML Document Dictionary.";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Info,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                // The user dictionary is loaded before the all-users one; if the user load throws,
                // the all-users dictionary is left empty.
                LoadDictionary(SettingsSectionType.UserSettingsSection,
                               this.UserConfigFile);


                _strMsg = "Load All Users Configuration Settings XML Document Dictionary.";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Info,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                // This load reads only the all-users file, but every Setting element in it goes
                // into the all-users dictionary.
                LoadDictionary(SettingsSectionType.AllUsersSetingsSection,
                               this.AllUsersConfigFile);
            }
            catch (Exception ex)
            {
                _strMsg = System.String.Format(System.Globalization.CultureInfo.InvariantCulture,
                                               " *** Exception : {0}",
                                               ex.Message);
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Exception,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                // The exception reaches the caller after being traced; files already created above
                // stay on disk.
                throw ex;
            }
            finally
            {
                _strMsg = "E N D";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Exit,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
            }
        }


        /// <summary>
        /// The LoadDictionary Operation.
        /// </summary>
        ///
        /// <param name="settingType">The Setting Section Type enum.</param>
        /// <param name="defaultConfigFileLoc">A string containing the Default Config File Location.</param>
        ///
        /// <returns>
        /// No Values are returned by this function.
        /// </returns>
        ///
        /// <remarks>
        /// Loads the settings of the given config file into the
        /// dictionary of the given section.
        /// </remarks>
        private void LoadDictionary(
                 SettingsSectionType    settingType,
                 string                 defaultConfigFileLoc
                                )
        {
            XmlTextReader       _XmlTxtRdr  = null;
            FileStream          _FlStrRdr   = null;
            String              _xmlSetting = String.Empty;
            String              _xmlValue   = String.Empty;
            int                 _argCnt;

            string              _strMsg     = null;
            string              _strClass   = _ConfigSettingsElement;
            string              _strMethod  = "LoadDictionary()";


            try
            {
                _strMsg = "S T A R T";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Enter,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);

                /* Create Text Reader Objects */
                _strMsg = "Create XML Text Reader.";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Info,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                // Restore passes the user or all-users file path here, never the default file.
                _FlStrRdr = new FileStream(defaultConfigFileLoc, FileMode.Open, FileAccess.Read);
                _XmlTxtRdr = new XmlTextReader(_FlStrRdr);
                _XmlTxtRdr.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
                // As in CreateConfigFile, MoveToContent followed by the first Read skips the root
                // element. In a file written by CreateConfigFile, the root and the Section element
                // are passed over, and only Setting elements are acted on.
                _XmlTxtRdr.MoveToContent();

                while (_XmlTxtRdr.Read())
                {
                    switch (_XmlTxtRdr.NodeType)
                    {
                        case (System.Xml.XmlNodeType.Element):
                            {
                                // Every Setting element in the file is loaded, whichever Section
                                // contains it; settingType only decides which dictionary receives
                                // the pairs.
                                if (System.String.Compare(_XmlTxtRdr.Name.ToString(), _SettingElement, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                                {
                                    for (_argCnt = 0; _argCnt < _XmlTxtRdr.AttributeCount; _argCnt++)
                                    {
                                        _XmlTxtRdr.MoveToAttribute(_argCnt);
                                        if (System.String.Compare(_XmlTxtRdr.Name.ToString(), _KeyAttribute, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                                        {
                                            _xmlSetting = _XmlTxtRdr.Value;
                                        }
                                        if (System.String.Compare(_XmlTxtRdr.Name.ToString(), _ValueAttribute, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                                        {
                                            _xmlValue = _XmlTxtRdr.Value;
                                        }
                                    }

                                    // StringDictionary.Add throws ArgumentException when the key,
                                    // compared case-insensitively, is already present. A file with
                                    // two Setting elements whose keys differ only in case
                                    // therefore aborts the load, and entries added before that
                                    // point stay in the dictionary.
                                    if (settingType == SettingsSectionType.UserSettingsSection)
                                    {
                                        _UserDictionary.Add(_xmlSetting, _xmlValue);
                                    }
                                    else if (settingType == SettingsSectionType.AllUsersSetingsSection)
                                    {
                                        _AllUsersDictionary.Add(_xmlSetting, _xmlValue);
                                    }
                                }
                            }
                            break;
                        default:
                            {
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                _strMsg = System.String.Format(System.Globalization.CultureInfo.InvariantCulture,
                                               " *** Exception : {0}",
                                               ex.Message);
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Exception,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                throw ex;
            }
            finally
            {
                _strMsg = "Close XML Text Reader.";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Info,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                // Closing the reader also closes its FileStream, which releases the section file
                // after the scan.
                _XmlTxtRdr.Close();


                _strMsg = "E N D";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Exit,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
            }
        }
        #endregion /////////////////////////////////////////////////



        #region Settings Get and Set Methods

        /// <summary>
        /// GetSetting method.
        /// </summary>
        ///
        /// <param name="sectionName">The section name containing the setting you are looking for.</param>
        /// <param name="sectionVersion">The version of the section containing the setting you are looking for.</param>
        /// <param name="settingKey">The setting you have specified for.</param>
        /// <param name="settingType">The datatype of the setting you have specified for.</param>
        /// <param name="defaultSetting">The default value in case the setting cannot be converted.</param>
        ///
        /// <returns>Setting Value.</returns>
        ///
        /// <remarks>
        /// Returns setting value based on section name, key pair value.
        /// Looks for the requested setting in the appropriate section.
        /// The setting is converted to the supplied datatype; if the
        /// conversion fails, the default setting is returned.
        /// </remarks>
        public object GetSetting(
                   string   sectionName,
                   string   sectionVersion,
                   string   settingKey,
                   Type     settingType,
                   object   defaultSetting

                                )
        {
            string          _strSetting     = null;
            object          _retVal         = null;

            string          _strMsg         = null;
            string          _strClass       = _ConfigSettingsElement;
            string          _strMethod      = "GetSetting()";

            try
            {
                _strMsg = "S T A R T";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Enter,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);

                _strMsg = "Get Value From Appropriate Dictionary.";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Info,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                // Section names are matched case-insensitively against UserSettings and
                // AllUsersSettings, and any other name leaves _strSetting null. sectionVersion
                // plays no part in the lookup.
                if (System.String.Compare(sectionName, _SectionNameUser, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    // The StringDictionary indexer returns null for a missing key and throws for a
                    // null key; the catch below turns the throw into the default.
                    _strSetting = _UserDictionary[settingKey];
                }
                else if (System.String.Compare(sectionName, _SectionNameAllUsers, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    _strSetting = _AllUsersDictionary[settingKey];
                }

                // When the key was not found, the value slot in this trace line is empty.
                _strMsg = System.String.Format(System.Globalization.CultureInfo.InvariantCulture,
                                               "Return Value [Key: {0}  Value: {1}]",
                                               settingKey,
                                               _strSetting);
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Info,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);

                // Type.GetTypeCode maps settingType to a TypeCode. An enum type converts to its
                // underlying integer type, and class types other than string map to Object, which
                // hands back the string unchanged. Example: a stored 1.5 with typeof(double)
                // yields 1.5, while a stored abc with typeof(int) throws FormatException and the
                // caller's default comes back.
                _retVal = System.Convert.ChangeType(_strSetting,
                                                    System.Type.GetTypeCode(settingType),
                                                    System.Globalization.CultureInfo.InvariantCulture);

                return _retVal;
            }
            catch (Exception ex)
            {
                _strMsg = System.String.Format(System.Globalization.CultureInfo.InvariantCulture,
                                               " *** Exception : {0}",
                                               ex.Message);
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Exception,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                // Any failure yields defaultSetting, including a null setting asked for as a value
                // type, which ChangeType rejects. A null setting asked for as string converts to
                // null instead of the default.
                _retVal = defaultSetting;
                return _retVal;
            }
            finally
            {
                _strMsg = "E N D";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Exit,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
            }
        }


        /// <summary>
        /// SetSetting method.
        /// </summary>
        /// <param name="sectionName">A string containing the Setting Section.</param>
        /// <param name="sectionVersion">A string containing the Setting Section Version.</param>
        /// <param name="settingKey">A string containing the Setting Key.</param>
        /// <param name="settingValue">An object containing the Setting Value.</param>
        ///
        /// <returns>
        /// No Values are returned by this function.
        /// </returns>
        ///
        /// <remarks>
        /// This method can be called by appropriate interface class.
        /// </remarks>
        public void SetSetting(
                    string      sectionName,
                    string      sectionVersion,
                    string      settingKey,
                    object      settingValue
                              )
        {
            string              _strMsg         = null;
            string              _strClass       = _ConfigSettingsElement;
            string              _strMethod      = "SetSetting()";

            try
            {
                _strMsg = "S T A R T";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Enter,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);

                _strMsg = "Set Value From Appropriate Dictionary.";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Info,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
                // The indexer adds the key or overwrites it, unlike the Add used by
                // LoadDictionary. An unknown section name stores nothing, but the trace below
                // still reports the value as set.
                if (System.String.Compare(sectionName, _SectionNameUser, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    // Values are stored with the invariant culture, matching the parsing in
                    // GetSetting, so a Double set under a comma-decimal locale converts back.
                    _UserDictionary[settingKey] = System.Convert.ToString(settingValue, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (System.String.Compare(sectionName, _SectionNameAllUsers, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    // The all-users section uses the same invariant formatting, so GetSetting can
                    // parse the value back whichever section holds it.
                    _AllUsersDictionary[settingKey] = System.Convert.ToString(settingValue, System.Globalization.CultureInfo.InvariantCulture);
                }

                // Convert.ToString stores a null settingValue as an empty string, after which
                // ToString here throws NullReferenceException.
                _strMsg = System.String.Format(System.Globalization.CultureInfo.InvariantCulture,
                                               "Set Value [Key: {0}  Value: {1}]",
                                               settingKey,
                                               settingValue.ToString());
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Info,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
            }
            catch (Exception ex)
            {
                // Exceptions are traced but not rethrown, so SetSetting returns normally after any
                // failure.
                _strMsg = System.String.Format(System.Globalization.CultureInfo.InvariantCulture,
                                               " *** Exception : {0}",
                                               ex.Message);
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Exception,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
            }
            finally
            {
                _strMsg = "E N D";
                ConfigSettingsTrace.TraceMsg(Tracing.GetTrace().Exit,
                                             _strClass,
                                             _strMethod,
                                             _strMsg);
            }
        }
        #endregion /////////////////////////////////////////////////

        #endregion ////////////////////////////////////////////


        #region Private Member Declarations

        /// <summary>
        /// The default file must exist when Initialize runs; Restore builds the section files from
        /// it.
        /// </summary>
        private string                              _DefaultConfigFile      = null;

        private string                              _UserConfigFile         = null;
        private string                              _AllUsersConfigFile     = null;

        /// <summary>
        /// These hold the loaded settings, keyed case-insensitively. They are created in the
        /// constructor, refilled by Restore and edited by SetSetting.
        /// </summary>
        private System.Collections.Specialized.StringDictionary    _UserDictionary         = null;
        private System.Collections.Specialized.StringDictionary    _AllUsersDictionary     = null;


        /// <summary>
        /// Each name serves three roles: the sectionName value for GetSetting and SetSetting, the
        /// section element name looked up in the default file, and the name attribute of the
        /// Section element written to a new file.
        /// </summary>
        private const string                        _SectionNameUser        = "UserSettings";
        private const string                        _SectionNameAllUsers    = "AllUsersSettings";

        /// <summary>
        /// Each version is written as the version attribute of the Section element; no method here
        /// compares against it.
        /// </summary>
        private const string                        _SectionVersionUser     = "1.0";
        private const string                        _SectionVersionAllUsers = "1.0";

        /// <summary>
        /// Element and attribute names for both formats: the default file lists add elements with
        /// key and value, and section files hold Setting elements with the same attributes inside
        /// ConfigSettings and Section.
        /// </summary>
        private const string                        _AddElement             = "add";
        private const string                        _ConfigSettingsElement  = "ConfigSettings";
        private const string                        _SectionElement         = "Section";
        private const string                        _SettingElement         = "Setting";
        private const string                        _NameAttribute          = "name";
        private const string                        _VersionAttribute       = "version";
        private const string                        _KeyAttribute           = "key";
        private const string                        _ValueAttribute         = "value";
        #endregion ////////////////////////////////////////////
    }
}
//>>> ConfigSettings namespace
