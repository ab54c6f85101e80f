using System;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Specialized; 
using System.Runtime.CompilerServices;

namespace IXVEVO.CUE.Utilities.Diagnostics
{
  /// <summary>
  /// This class processes a configuration file that contains Tracing and Debugging
  /// configuration options.  If this class can not find and open a valid configuration
  /// file, all configuration options are turned off and tracing and debugging will
  /// not occur.  The following example shows a configuration file.
  /// 
  /// Example configuration file:
  /// <code>
  /// <DiagnosticOptionSwitch>
  ///   <Info>1</Info>
  ///   <Data>0</Data>
  ///   <Performance>0</Performance>
  ///   <CallStack>0</CallStack>
  ///   <Application>1</Application>
  ///   <Method>1</Method>
  ///   <Exception>0</Exception>
  ///   <SystemEvent>0</SystemEvent>
  ///   <Owner>1</Owner>
  ///   <UIEvent>0</UIEvent>
  ///   <Interop>0</Interop>
  ///   <Enter>0</Enter>
  ///   <Exit>0</Exit>
  ///   <IndentBlocks>0</IndentBlocks>
  ///   <DisplayBlockMethods>0</DisplayBlockMethods>
  ///   <Default>0</Default>
  ///   <Error>1</Error>
  ///   <Warning>1</Warning>
  ///   <DisplaySwitchName>0</DisplaySwitchName>
  ///   <DisplayTime>0</DisplayTime>
  ///   <DisplayThread>0</DisplayThread>
  ///   <DisplaySourceName>0</DisplaySourceName>
  ///   <DisplaySourcePath>0</DisplaySourcePath>
  ///   <DisplayAssembly>0</DisplayAssembly>
  ///   <DisplayClass>0</DisplayClass>
  ///   <DisplayMethod>0</DisplayMethod>
  ///   <TruncateMethodLeft>0</TruncateMethodLeft>
  ///   <AssemblyFiltering>0</AssemblyFiltering>
  ///   <Assemblies>
  ///     <string>PnPUtilities</string>
  ///   </Assemblies>
  /// </DiagnosticOptionSwitch>
  /// </code>
  /// </summary>
  public sealed class DiagnosticOptionSwitch
  {
    #region configuration opening routines

    // force client to use a static Open method to create the DiagnosticOptionSwitch
    // instead of using "new DiagnosticOptionSwitch".
    private static DiagnosticOptions OpenOptions(string argsFileName)
    {
      // Stays null whenever the name is null, no file is found, the content is rejected or any
      // step throws, so a null return always means tracing is off for this name.
      DiagnosticOptions DiagnosticOptions = null;
      string fileName = null;

      // A null name skips the search entirely, because FindConfigFile would otherwise pass null to
      // File.Exists and Path.GetFileName.
      if (argsFileName != null)
        fileName = FindConfigFile(argsFileName);

      if (fileName != null)
      {
        try
        {
          // This first reader is only used to probe the root element with CanDeserialize. The real
          // read happens on a second, separate stream below, so the file is opened twice.
          TextReader textReader = TextReader.Synchronized(new StreamReader(fileName));
          XmlTextReader reader = new XmlTextReader(textReader);
          // With no resolver, external entities or DTD references in the file are never fetched
          // while probing.
          reader.XmlResolver = null;
          XmlSerializer DiagnosticOptionSerializer = null;

          DiagnosticOptionSerializer = new DiagnosticOptionsSerializer();
          // CanDeserialize only checks that the root element matches the serializer. A file with a
          // different root is reported here and yields null instead of throwing later.
          if (!DiagnosticOptionSerializer.CanDeserialize(reader))
            Trace.WriteLine("Failed to instantiate trace options from file: " + fileName);
          else
          {
            // A fresh StreamReader starts again at the top of the file, because the probe above
            // has already advanced the first reader past the start.
            TextReader tr = new StreamReader(fileName);
            DiagnosticOptions = (DiagnosticOptions)DiagnosticOptionSerializer.Deserialize(tr);
            if (DiagnosticOptions == null)
            {
              Trace.WriteLine("Failed to instantiate trace options from file: " + fileName);
            }
            // This reader is not closed if Deserialize throws. The catch below swallows the error
            // and nothing disposes it.
            tr.Close();
          }
          // textReader is also skipped by an exception thrown above it, so both handles are left
          // for the finalizer in that case.
          textReader.Close();
        }
        catch (Exception ex)
        {
          // Every failure, including malformed XML, access errors and type errors, is turned into
          // a trace line, and the method returns null instead of throwing.
          Trace.WriteLine("Failed to instantiate DiagnosticOptionSwitch: "
            + ex.Message + "File: " + fileName);
        }
      }
      return DiagnosticOptions;
    }

    #endregion

    #region internal variables and initializers

    DiagnosticOptions _Options = null;
    private string _Name = "";
    private bool _Enabled = false;

    /// <summary>
    /// Private so that callers go through Open or InactiveSwitch. An instance built here holds
    /// default options and stays disabled until Open fills it in.
    /// </summary>
    private DiagnosticOptionSwitch( bool application )
    {
      // The application argument only selects how DiagnosticOptions seeds its defaults. Open
      // replaces this object entirely when a file is read.
      _Options = new DiagnosticOptions( application );
      _Name = "";
      _Enabled = false;
    }

    #endregion

    /// <summary>
    /// This is useful since a trace or debug object supports multiple configuration files
    /// </summary>
    public string Name
    {
      get { return _Name; }
    }

    /// <exception cref="ArgumentException">Indiciates that the name is not valid.  </exception>
    /// <exception cref="ArgumentNullException">Indicates the name is null </exception>
    /// <exception cref="FileNotFoundException">Indicates that the file could not be found.</exception>
    /// <exception cref="UnauthorizedAccessException">Indicates the an access problem during the open. </exception>
    /// <exception cref="InvalidOperationException">Read Past end of file.</exception>
    public bool IsEnabled
    {
      get { return _Enabled; }
    }

    /// <summary>
    /// This saves the options values to a config file of the given name.
    /// </summary>
    /// <param name="fileName"></param>
    /// <exception cref="ArgumentException">Indiciates that the fileName is not valid.  </exception>
    /// <exception cref="ArgumentNullException">Indicates the fileName is null </exception>
    /// <exception cref="FileNotFoundException">Indicates that the file could not be found.</exception>
    /// <exception cref="UnauthorizedAccessException">Indicates the an access problem during the open. </exception>
    /// <exception cref="InvalidOperationException">Read Past end of file.</exception>
    public void SaveConfigFile( string fileName )
    {
      // This creates or overwrites the file. The writer is left open if Serialize throws, because
      // there is no using or finally.
      TextWriter textWriter = new StreamWriter(fileName);

      XmlSerializer DiagnosticOptionSerializer = null;

      DiagnosticOptionSerializer = new DiagnosticOptionsSerializer();
      DiagnosticOptionSerializer.Serialize(textWriter, _Options);

      textWriter.Close();
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public void AddAssembly(string assembly)
    {
      // Duplicates are not rejected. IsListed only tests Contains, so a repeated name has no
      // further effect.
      _Options.Assemblies.Add(assembly);
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public System.Collections.Specialized.StringCollection Assemblies
    {
      get { return _Options.Assemblies; }
    }

    #region mutable member variables structure definitions

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool Application
    {
      get { return _Options.Application; }
      set { _Options.Application = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool Method
    {
      get { return _Options.Method; }
      set { _Options.Method = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool Exception
    {
      get { return _Options.Exception; }
      set { _Options.Exception = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool UIEvent
    {
      get { return _Options.UIEvent; }
      set { _Options.UIEvent = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool SystemEvent
    {
      get { return _Options.SystemEvent; }
      set { _Options.SystemEvent = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool Interop
    {
      get { return _Options.Interop; }
      set { _Options.Interop = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool Enter
    {
      get { return _Options.Enter; }
      set { _Options.Enter = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool Exit
    {
      get { return _Options.Exit; }
      set { _Options.Exit = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool Warning
    {
      get { return _Options.Warning; }
      set { _Options.Warning = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool Error
    {
      get { return _Options.Error; }
      set { _Options.Error = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool Default
    {
      get { return _Options.Default; }
      set { _Options.Default = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool Info
    {
      get { return _Options.Info; }
      set { _Options.Info = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool Data
    {
      get { return _Options.Data; }
      set { _Options.Data = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool Performance
    {
      get { return _Options.Performance; }
      set { _Options.Performance = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool CallStack
    {
      get { return _Options.CallStack; }
      set { _Options.CallStack = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool DetailedData
    {
      get { return _Options.DetailedData; }
      set { _Options.DetailedData = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool DetailedInfo
    {
      get { return _Options.DetailedInfo; }
      set { _Options.DetailedInfo = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool DisplaySourceName
    {
      get { return _Options.DisplaySourceName; }
      set { _Options.DisplaySourceName = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool DisplaySourcePath
    {
      get { return _Options.DisplaySourcePath; }
      set { _Options.DisplaySourcePath = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool DisplayMethod
    {
      get { return _Options.DisplayMethod; }
      set { _Options.DisplayMethod = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool DisplayClass
    {
      get { return _Options.DisplayClass; }
      set { _Options.DisplayClass = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool DisplayAssembly
    {
      get { return _Options.DisplayAssembly; }
      set { _Options.DisplayAssembly = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool DisplaySwitchName
    {
      get { return _Options.DisplaySwitchName; }
      set { _Options.DisplaySwitchName = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool DisplayTime
    {
      get { return _Options.DisplayTime; }
      set { _Options.DisplayTime = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool DisplayThread
    {
      get { return _Options.DisplayThread; }
      set { _Options.DisplayThread = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool IndentBlocks
    {
      get { return _Options.IndentBlocks; }
      set { _Options.IndentBlocks = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool DisplayBlockMethod
    {
      get { return _Options.DisplayBlockMethod; }
      set { _Options.DisplayBlockMethod = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool TruncateMethodLeft
    {
      get { return _Options.TruncateMethodLeft; }
      set { _Options.TruncateMethodLeft = value; }
    }

    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Attempt to index  Beyond the limits of Container.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    public bool AssemblyFiltering
    {
      get { return _Options.AssemblyFiltering; }
      set { _Options.AssemblyFiltering = value; }
    }
    #endregion

    /// <exception cref="FileNotFoundException">Indicates that the file could not be found.</exception>
    /// <exception cref="BaseDirectoryNotFoundException">The base directory could not be found.</exception>
    /// <exception cref="NotSupportedException">Invalid path format.</exception>
    /// <exception cref="ArgumentNullException">Indicates the filePath is null </exception>
    /// <exception cref="ArgumentException">Indiciates that the filePath is not valid.  </exception>
    /// <exception cref="UnauthorizedAccessException">Indicates the an access problem during the open. </exception>
    private static string FindConfigFile( string filePath )
    {
      // The result is either an existing path or null, never this empty string. Every branch below
      // overwrites it.
      string retString = string.Empty;

      // The given path is tried first, as written, relative to the current working directory if it
      // is not rooted.
      if (false == File.Exists( filePath ))
      {
        // try default directory
        string fileName = Path.GetFileName( filePath );
        string defaultPath = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, fileName );
        if (false == File.Exists( defaultPath ))
        {
          retString = null;
        }
        else
        {
          retString = defaultPath;
        }
      }
      else
      {
        retString = filePath;
      }
      return retString;
    }

    /// <exception cref="ArgumentException"> the configName is invalid or the file Name is the name
    ///   of a system resource.  Also the syntax of the configName may be wrong.</exception>
    /// <exception cref="NotSupportedException">The path is invalid.</exception>
    /// <exception cref="ArgumentNullException">Path is null </exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    /// <exception cref="FileNotFoundException">The data(.dll) file could not be found.</exception>
    /// <exception cref="NotSupportedException">Invalid path format.</exception>
    /// <exception cref="UnauthorizedAccessException">Indicates the an access problem during the open. </exception>

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    static public DiagnosticOptionSwitch Open( string configName, bool application )
    {
      // Open returns null rather than an inactive switch when no usable file exists. Callers rely
      // on that to choose the app-wide or inactive instance.
      DiagnosticOptions options = null;
      try
      {
        options = OpenOptions( configName );
      }
      catch
      {
      }
      if (options == null)
        return null;
      // The inactive switch is used only as a shell. Its options, name and enabled state are all
      // replaced below, so this is the one path that yields an enabled switch.
      DiagnosticOptionSwitch diagnostic = InactiveSwitch(application);
      diagnostic._Options = options;
      // The name comes from the requested configName, not from the path that was actually found.
      // "C:/x/Comm.trcf" becomes "Comm".
      diagnostic._Name = System.IO.Path.GetFileNameWithoutExtension( configName );
      diagnostic._Enabled = true;

      return diagnostic;
    }

    /// <exception cref="SecurityException">Caller does not have the required Read permission. </exception>
    /// <exception cref="ImageBytesMissingException">The PE header of the assembly is malformed. </exception>
    /// <exception cref="FileNotFoundException">The data(.dll) file could not be found. </exception>
    /// <exception cref="FileLoadException">The assembly of type Assembly has been found but could not be loaded. <p>In the .NET Framework version 2.0 or later, this exception is thrown only when the calling code cannot access the assembly.</p> </exception>
    /// <exception cref="BadImageFormatException"><p>In the .NET Framework versions 1.0 and 1.1, this 
    /// exception is thrown if name begins with a valid version number but does not end with 
    /// one of the extensions listed in Remarks.</p>  <p>In the .NET Framework version 2.0 or later, this exception is thrown for an attempt to load an invalid assembly.</p> </exception>
    ///<exception cref="ArgumentNullException"> Path is  null</exception>
    ///<exception cref="ArgumentException">Path is empty or contains only white space </exception>	
    ///<exception cref="ArgumentException">Path contains illegal characters.</exception>		
    ///<exception cref="ArgumentException">path does not contain the name of the file.<p>pathis empty, contains only white spaces, contains one or more of the invalid characters defined in InvalidPathChars,  or  the name of the file is invalid.</p> </exception>   
    ///<exception cref="ArgumentException">The name of the file cannot be the same as name of a system device. Files  are named  , NUL, COM1, LPT1, etc.</exception>
    ///<exception cref="PathTooLongException">The path is too long.</exception>
    ///<exception cref="NotSupportedException">Isolated storage is not supported. </exception>
    /// <exception cref="NotSupportedException">Invalid path format.</exception>
    /// <exception cref="NotSupportedException">pathrefers to an off-line file, for example, a file on a tape drive.</exception> 
    /// <exception cref="SecurityException">The caller does not have the required permission. </exception>

    [ MethodImplAttribute( MethodImplOptions.NoInlining )]
    static public DiagnosticOptionSwitch Open( bool application )
    {
      // GetEntryAssembly is null when called from unmanaged code, which makes the dereference
      // throw. The catch turns that into a null result meaning no switch.
      DiagnosticOptionSwitch diagnostic = null;
      try
      {
        String appname = Assembly.GetEntryAssembly().GetName().Name;

        // The per-application file is named after the entry assembly with a ".trdf" extension, for
        // example App.exe reads App.trdf.
        diagnostic = DiagnosticOptionSwitch.Open( appname + ".trdf", application );
      }
      catch
      {
      }

      return diagnostic;
    }

    /// <summary>
    /// This always returns a new disabled switch with default options. It is never null, so callers
    /// can read flags without null checks.
    /// </summary>
    static public DiagnosticOptionSwitch InactiveSwitch( bool application )
    {
      return new DiagnosticOptionSwitch( application );
    }

    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    public bool GetFlagValue( object flag )
    {
      // this is very ugly, unfortunately because HPDiagnostic 
      // am not using reflection.  'cause reflection is sooooo slow.

      switch ((int)flag)
      {
        // traces
        case (int)TraceFlag.Default:     // special
          // The flag argument is cast to int, so it must be a boxed enum or int value. Any other
          // boxed type throws InvalidCastException.
          return Default;
        case (int)TraceFlag.Info:
          return Info;
        case (int)TraceFlag.Error:
          return Error;
        case (int)TraceFlag.Performance:
          return Performance;
        case (int)TraceFlag.Warning:
          return Warning;
        case (int)TraceFlag.Exception:
          return Exception;
        case (int)TraceFlag.Data:
          return Data;
        case (int)TraceFlag.DetailedData:
          return DetailedData;
        case (int)TraceFlag.DetailedInfo:
          return DetailedInfo;
        case (int)TraceFlag.CallStack:  // not by default
          return CallStack;

        // Code Blocks
        case (int)BlockFlag.Method:      // special
          return Method;
        case (int)BlockFlag.SystemEvent:
          return SystemEvent;
        case (int)BlockFlag.UIEvent:
          return UIEvent;
        case (int)BlockFlag.Interop:
          return Interop;

        // code enter/Exit
        case (int)BlockOptions.Enter:
          return Enter;
        case (int)BlockOptions.Exit:
          return Exit;

        default:
          break;
      }
      // Unknown values read as false, so a new flag stays off until it is given a case here.
      return false;
    }

    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    public bool GetFormatValue( object flag )
    {
      // Same integer-cast rule as GetFlagValue. A value with no case reads as false.
      switch ((int)flag)
      {
        default:
          return false;

        case (int)FormatOptions.DisplayAssembly:
          return DisplayAssembly;

        case (int)FormatOptions.DisplayClass:
          return DisplayClass;

        case (int)FormatOptions.DisplayMethod:
          return DisplayMethod;

        case (int)FormatOptions.DisplaySourceName:
          return DisplaySourceName;

        case (int)FormatOptions.DisplaySwitchName:
          return DisplaySwitchName;

        case (int)FormatOptions.DisplayTime:
          return DisplayTime;

        case (int)FormatOptions.DisplayThread:
          return DisplayThread;

        case (int)FormatOptions.IndentBlocks:
          return IndentBlocks;

        case (int)FormatOptions.DisplayBlockMethod:
          return DisplayBlockMethod;

        case (int)FormatOptions.TruncateMethodLeft:
          return TruncateMethodLeft;

        case (int)FormatOptions.DisplaySourcePath:
          return DisplaySourcePath;
      }
    }
    /// <exception cref="ArgumentException">type is a null reference or type is not an enum.</exception>
    /// <exception cref="TargetInvocationException">A static initializer is invoked and throws an exception.</exception>
    /// <exception cref="AccessException">The caller does not have permission to access this member. </exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    /// <exception cref="SecurityException">The caller does not have permission to invoke this member. </exception>
    /// <exception cref="ArgumentException">The specified enum is a null reference.</exception>
    /// <exception cref="InvalidOperationException"> Read Past end of file.</exception>
    /// <exception cref="ArgumentNullException">The name  is null. </exception>
    /// <exception cref="TypeLoadException">A TypeLoadException may occur if required DLLs cannot be fouund.</exception>

    public void SetFlagValue( object flag, bool val )
    {
      // The flag's enum member name must exactly match a settable public property of this class,
      // for example TraceFlag.Info sets Info. Otherwise InvokeMember throws.
      Object[] oarray = new Object[ 1 ];
      oarray[ 0 ] = val;
      // A null flag is silently ignored.
      if (flag != null)
        GetType().InvokeMember( Enum.GetName( flag.GetType(), flag ), BindingFlags.SetProperty, Type.DefaultBinder, this, oarray, CultureInfo.InvariantCulture );
    }
  }
}
