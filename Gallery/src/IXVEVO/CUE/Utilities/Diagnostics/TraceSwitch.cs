/*
 * TraceOptionSwitch is a System.Diagnostics.Switch whose per-category settings come from an XML
 * file of TraceOptions. The constructor first takes a file path from the "TraceOptionSwitchFile"
 * key in the "Settings" config section, then falls back to the argsFileName argument. Each path is
 * resolved by FindConfigFile, which checks the path itself and then the application base
 * directory. When no file is found, or reading it fails, the switch uses default TraceOptions with
 * everything off. After construction, LoadTraceListeners registers the listed listeners with
 * Trace.Listeners, the bool properties forward to the options object, and SaveConfigFile writes
 * the options back. TraceOptionsSerializer binds XmlSerializer to TraceOptionSwitchReader and
 * TraceOptionSwitchWriter.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Configuration;

namespace IXVEVO.CUE.Utilities.Diagnostics
{
    /// <summary>
    /// Switch class to control the tracing of applications.  Configurable through 
    /// .config file or calling application
    /// </summary>
    public class TraceOptionSwitch : System.Diagnostics.Switch
    {
        #region Constructor
        public TraceOptionSwitch(string argsFileName, string displayName, string description)
            : base(displayName, description)
        {
            string potentialFileName = null;
            string fileName = null;

            try
            {
                // Any failure reading the config section, including a section that is not an
                // IDictionary, is caught below and treated as having no configured path.
                IDictionary configData = (IDictionary)(ConfigurationSettings.GetConfig(_ConfigFileSettings));
                if (null != configData)
                {
                    potentialFileName = (string)configData[_ConfigFileTraceOptionKey];
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Failed to get settings from application config file: " + e.Message);
                potentialFileName = null;
            }

            // The configured path takes priority. argsFileName is consulted only when that path is
            // absent or not found on disk.
            if (null != potentialFileName) fileName = FindConfigFile(potentialFileName);

            if (null == fileName)
            {
                // The null check is needed because FindConfigFile passes a null file name on to
                // Path.Combine, which throws.
                if (null != argsFileName) fileName = FindConfigFile(argsFileName);
                if (null == fileName)
                {
                    // With no file, every category stays off and the listener list stays empty.
                    _Options = new TraceOptions();
                    return;
                }
            }

            Trace.WriteLine("Using configuration file: " + fileName);
            try
            {
                TextReader reader = TextReader.Synchronized(new StreamReader(fileName));
                XmlReader xmlReader = new XmlTextReader(reader);
                if (_TraceOptionsXMLSerializer == null)
                {
                    _TraceOptionsXMLSerializer = new TraceOptionsSerializer();
                }

                if (!_TraceOptionsXMLSerializer.CanDeserialize(xmlReader))
                {
                    Trace.WriteLine("Failed to instanciate trace options from file: " + fileName);
                    _Options = new TraceOptions();
                    reader.Close();
                    return;
                }

                // The probe reader is closed, and deserialization reads the file again through a
                // new reader that starts at the beginning.
                reader.Close();

                TextReader tstreader = new StreamReader(fileName);
                _Options = (TraceOptions)_TraceOptionsXMLSerializer.Deserialize(tstreader);

                // A null result from deserialization is replaced by defaults, so _Options is never
                // null after construction.
                if (_Options== null)
                {
                    Trace.WriteLine("Failed to instanciate trace options from file: " + fileName);
                    _Options = new TraceOptions();
                }
                tstreader.Close();
            }
            catch (Exception e)
            {
                // Malformed XML, I/O errors or a bad cast all end here. The switch still gets
                // default options instead of failing to construct.
                Trace.WriteLine("Failed to instanciate TraceOptionSwitch: " + e.Message+"File: "+fileName);
                _Options = new TraceOptions();
            }
        }
        #endregion Constructor

        #region Methods

        /// <summary>
        /// Load all the trace listeners as per the options in the configuration file
        /// </summary>
        public void LoadTraceListeners()
        {
            // Each call adds new listener instances, so calling this twice registers every
            // listener twice. Entries whose CreateInstance returns null are skipped without
            // notice.
            int count = _Options.TraceListeners.Count;

            for (int i=0; i < count; i++)
            {
                TraceListenerType lstType = _Options.TraceListeners[i];
                TraceListener lst = lstType.CreateInstance();
                if (lst != null) Trace.Listeners.Add(lst);
            }
        }

        /// <summary>
        /// Creates or overwrites fileName. The serializer is created on first use and shared with
        /// later loads and saves on this instance.
        /// </summary>
        public void SaveConfigFile(String fileName)
        {
            TextWriter writer = new StreamWriter(fileName);
            if (_TraceOptionsXMLSerializer == null)
            {
                _TraceOptionsXMLSerializer = new TraceOptionsSerializer();
            }
            _TraceOptionsXMLSerializer.Serialize(writer, _Options);
            writer.Close();
        }
        #endregion Methods

        #region Accessors/Mutators
        public TraceOptionFlag SwitchSettingFlags
        {
            get
            {
                return _Options.SwitchSetting;
            }
            set
            {
                // Only this setter calls OnSwitchSettingChanged. The individual bool setters below
                // change the same options without raising it.
                _Options.SwitchSetting = value;
                OnSwitchSettingChanged();
            }
        }

        /// <summary>
        /// The listener is registered and its description appended only when creation succeeds.
        /// Otherwise an ArgumentException is thrown and neither Trace.Listeners nor the options
        /// change. A successful add is included in the next SaveConfigFile.
        /// </summary>
        public void AddTraceListener(TraceListenerType type)
        {
            TraceListener lst = type.CreateInstance();
            if (lst != null)
            {
                Trace.Listeners.Add(lst);
                _Options.TraceListeners.Add(type);
            }
            else
            {
                throw new ArgumentException("Failed to AddTraceListener for input type", "type");
            }
        }

        /// <summary>
        /// Returns the live collection, so changes to it affect later LoadTraceListeners and
        /// SaveConfigFile calls.
        /// </summary>
        public TraceListenerTypeCollection TraceListeners
        {
            get
            {
                return _Options.TraceListeners;
            }
        }

        /// <summary>
        /// Each category property forwards directly to the options object, and a change is written
        /// out only by a later SaveConfigFile.
        /// </summary>
        public bool Exception
        {
            get
            {
                return _Options.Exception;
            }
            set
            {
                _Options.Exception = value;
            }
        }

        public bool Enter
        {
            get
            {
                return _Options.Enter;
            }
            set
            {
                _Options.Enter = value;
            }
        }

        public bool Exit
        {
            get
            {
                return _Options.Exit;
            }
            set
            {
                _Options.Exit = value;
            }
        }

        public bool Warning
        {
            get
            {
                return _Options.Warning;
            }
            set
            {
                _Options.Warning = value;
            }
        }

        public bool Error
        {
            get
            {
                return _Options.Error;
            }
            set
            {
                _Options.Error = value;
            }
        }

        public bool Info
        {
            get
            {
                return _Options.Info;
            }
            set
            {
                _Options.Info = value;
            }
        }

        public bool Data
        {
            get
            {
                return _Options.Data;
            }
            set
            {
                _Options.Data = value;
            }
        }

        public bool InteropEnter
        {
            get
            {
                return _Options.InteropEnter;
            }
            set
            {
                _Options.InteropEnter = value;
            }
        }

        public bool InteropExit
        {
            get
            {
                return _Options.InteropExit;
            }
            set
            {
                _Options.InteropExit = value;
            }
        }

        public bool Performance
        {
            get
            {
                return _Options.Performance;
            }
            set
            {
                _Options.Performance = value;
            }
        }

        public bool DetailedData
        {
            get
            {
                return _Options.DetailedData;
            }
            set
            {
                _Options.DetailedData = value;
            }
        }

        public bool DetailedInfo
        {
            get
            {
                return _Options.DetailedInfo;
            }
            set
            {
                _Options.DetailedInfo = value;
            }
        }
        #endregion Accessors/Mutators

        /// <summary>
        /// Returns filePath when it exists. Otherwise it tries the file name alone in the
        /// application base directory, and returns null if that is absent too. A missing
        /// "C:\cfg\trace.xml" leads to a check of "trace.xml" in the base directory. Relative paths
        /// are checked against the current directory first.
        /// </summary>
        private string FindConfigFile(string filePath)
        {
            string fileName = string.Empty;

            if (!File.Exists(filePath))
            {
                string fileNameOnly = System.IO.Path.GetFileName(filePath);

                string alternativeFilePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileNameOnly);

                if (!File.Exists(alternativeFilePath))
                {
                    fileName = null;
                }
                else
                {
                    fileName = alternativeFilePath;
                }
            }
            else
            {
                fileName = filePath;
            }

            return fileName;
        }

        /// <summary>
        /// Key in the config section whose value names the XML options file.
        /// </summary>
        public const string _ConfigFileTraceOptionKey = "TraceOptionSwitchFile";
        /// <summary>
        /// Name of the config section passed to ConfigurationSettings.GetConfig.
        /// </summary>
        public const string _ConfigFileSettings = "Settings";

        private TraceOptions _Options = new TraceOptions();
        /// <summary>
        /// Created on first use by the constructor or SaveConfigFile, one per switch instance.
        /// </summary>
        private XmlSerializer _TraceOptionsXMLSerializer = null;
    }

  /// <summary>
  /// Makes XmlSerializer use TraceOptionSwitchReader and TraceOptionSwitchWriter through the base
  /// class's protected hooks, without the type-based constructor.
  /// </summary>
  public class TraceOptionsSerializer : XmlSerializer
  {
      public TraceOptionsSerializer() : base()
      {
          
      }

    protected override XmlSerializationReader CreateReader()
    {
      return new TraceOptionSwitchReader();
    }
    protected override XmlSerializationWriter CreateWriter()
    {
      return new TraceOptionSwitchWriter();
    }

    /// <summary>
    /// Returns true for any input without looking at the root element, so unsuitable files are
    /// caught only when Deserialize fails.
    /// </summary>
    public override bool CanDeserialize(XmlReader xmlReader)
    {
      return true;
              
    }

    /// <summary>
    /// The base Serialize passes the writer made by CreateWriter, so the cast to
    /// TraceOptionSwitchWriter holds.
    /// </summary>
    protected override void Serialize(object objectToSerialize, XmlSerializationWriter writer)
    {
      ((TraceOptionSwitchWriter)writer).Write4_TraceOptions(objectToSerialize);
      
    }

    /// <summary>
    /// The reader comes from CreateReader, and its Read5_TraceOptions result is what the switch
    /// casts to TraceOptions.
    /// </summary>
    protected override object Deserialize(XmlSerializationReader reader)
    {
      return ((TraceOptionSwitchReader)reader).Read5_TraceOptions();
    }
    
  }

}
