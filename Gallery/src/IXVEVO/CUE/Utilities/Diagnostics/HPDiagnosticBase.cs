using System;
using System.Text;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using System.Collections;
using System.IO;
using System.Threading;

namespace IXVEVO.CUE.Utilities.Diagnostics
{
  /// <summary>
  /// The HPDiagnosticBase class is the base class for tracing and debugging, and contains the mechanisms
  /// to open a configuration file. Client applications will not create HPDiagnosticBase objects.  HPDiagnosticBase
  /// objects will always have an application configuration file name associated with it.  There are two 
  /// different methods to create a HPDiagnostic object. For traces, use:  "HPTrace trace = HPTrace.GetInstance()",
  /// or "HPTrace.GetInstance(configName)".
  /// </summary>
  public abstract class HPDiagnosticBase
  {
    /// <summary>
    /// CallStack is meant to have an infinite number of arguments.
    /// If the argument is 0, all records will be printed.
    /// </summary>
    public const int CALLSTACK_ALL = 0;

    private const string DISPLAY_GAP_STRING = " | ";
    private const int DISPLAY_SOURCEFILE_LENGTH = 35;
    private const int DISPLAY_SOURCEPATH_LENGTH = 72;

    #region Sub Classes

    #region HPDiagnosticDictionary class

    protected class HPDiagnosticDictionary : DictionaryBase
    {
      public HPDiagnosticBase this[ string key ]
      {
        get { return (HPDiagnosticBase)Dictionary[ key ]; }
        set { Dictionary[ key ] = value; }
      }

      public ICollection Keys
      {
        get { return Dictionary.Keys; }
      }

      public ICollection Values
      {
        get { return Dictionary.Values; }
      }

      public void Add( string key, HPDiagnosticBase value )
      {
        Dictionary.Add( key, value );
      }

      public bool Contains( string key )
      {
        return Dictionary.Contains( key );
      }

      public void Remove( string key )
      {
        Dictionary.Remove( key );
      }
    }


    #endregion

    #region CodeBlockClass

    private class CodeBlockClass : IDisposable
    {
      /// <summary>
      /// The indent level is shared by all threads and instances, and it is changed without a
      /// shared lock, so interleaved blocks on different threads skew each other's indent.
      /// </summary>
      private static int _IndentLevel = 0; // static inited during construction
      private const int INDENT_MIN_LIMIT = 0;
      private const int INDENT_MAX_LIMIT = 20;

      /// <summary>
      /// This property shows the indent level that was formatted by traces.
      /// </summary>
      public static int IndentLevel
      {
        get { return _IndentLevel; }
      }

      private BlockFlag _Flag;
      private HPDiagnosticBase _Caller = null;
      private string _FormattedString = null;

      /// <exception cref="ArgumentNullException">The format  is null.</exception>
      /// <exception cref="FormatException">The format  is invalid</exception>
      /// <exception cref="ArgumentNullException">args  is null.  </exception>
      public CodeBlockClass( HPDiagnosticBase caller, BlockFlag flag, string format, params object[] args )
      {
        _Caller = caller;
        _Flag = flag;
        if (format != null)
        {
          StringBuilder sb = new StringBuilder();
          sb.AppendFormat( format, args );
          _FormattedString = sb.ToString();
        }
        // depth 2 skips this constructor and the CodeBlock factory, so the reported frame is the
        // method that opened the block.
        if (_Caller.Switch.Enter)
        {
          if (_FormattedString != null)
            _Caller.WriteWithDisplayOptions( _Flag, "ENTER: " + _FormattedString, 2, true );
          else
            _Caller.WriteWithDisplayOptions( _Flag, "ENTER", 2, true );

          // The indent rises only when Exit is also on, so that there is a matching decrement.
          // Without Exit the indent would grow without bound. It is capped at 20 levels, which is
          // 80 spaces.
          if (_Caller.Switch.Exit && _Caller.Switch.IndentBlocks)
          {
            ++_IndentLevel;

            if (_IndentLevel > INDENT_MAX_LIMIT)
              _IndentLevel = INDENT_MAX_LIMIT;
          }
        }
      }

      // Close on Dispose
      /// <exception cref="ArgumentException">The format  is invalid</exception>
      /// <exception cref="ArgumentNullException">The format  is Null.</exception>
      /// <exception cref="ArgumentNullException">args  is Null. </exception>
      /// <exception cref="KeyNotFoundException">The property is retrieved and key does not exist in the collection.</exception>
      /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
      ~CodeBlockClass()
      {
        // A block that is never disposed writes its EXIT line from the finalizer thread, at an
        // unpredictable time and with the indent of that moment.
        Dispose( false );
      }

      /// <exception cref="ArgumentNullException">The format  is null.</exception>
      /// <exception cref="FormatException">The format  is invalid</exception>
      /// <exception cref="ArgumentNullException">args  is null.  </exception>
      /// <exception cref="KeyNotFoundException">The property is retrieved and key does not exist in the collection.</exception>
      /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
      protected void Dispose( bool disposing )
      {
        // Locking only this instance keeps a Dispose call racing the finalizer from
        // double-writing, but it does not guard the static indent.
        lock (this)
        {
          if (_Caller.Switch.Exit)
          {
            // This mirrors the constructor's condition, Enter plus IndentBlocks plus Exit, so each
            // increment is undone once. The clamp at zero absorbs an extra exit.
            if (_Caller.Switch.IndentBlocks && _Caller.Switch.Enter)
            {
              --_IndentLevel;

              if (_IndentLevel < 0)
                _IndentLevel = 0;
            }

            if (_FormattedString != null)
              _Caller.WriteWithDisplayOptions( _Flag, "EXIT:  " + _FormattedString, 2, true );
            else
              _Caller.WriteWithDisplayOptions( _Flag, "EXIT", 2, true );
          }
        }
      }

      /// <summary>
      /// Close on dispose.  This works if its in a using statement, 
      /// or manually disposed.
      /// </summary>
      /// <exception cref="ArgumentException">The format  is invalid</exception>
      /// <exception cref="ArgumentNullException">The format  is Null.</exception>
      /// <exception cref="ArgumentNullException">args  is Null. </exception>
      /// <exception cref="KeyNotFoundException">The property is retrieved and key does not exist in the collection.</exception>
      /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
      public void Dispose()
      {
        // The finalizer is suppressed first, so a disposed block never writes EXIT a second time.
        GC.SuppressFinalize( this );
        Dispose( true );
      }
    }

    #endregion

    #endregion

    #region Internal variables and Initializers

    protected bool _Enabled = false;
    protected DiagnosticOptionSwitch _DiagnosticOptionSwitch = null;

    protected HPDiagnosticBase()
      : base()
    {
      _DiagnosticOptionSwitch = DiagnosticOptionSwitch.InactiveSwitch( false );
      _Enabled = false;
    }
    protected HPDiagnosticBase( DiagnosticOptionSwitch optionSwitch )
      : base()
    {
      _DiagnosticOptionSwitch = optionSwitch;
      _Enabled = optionSwitch.IsEnabled;
    }
    internal abstract bool UseDebug();

    #endregion

    #region protected and private utilitities

    /// <summary>
    /// Called with an application instance. A null switch, or filtering with no matching entry,
    /// means the component must not share that instance.
    /// </summary>
    protected static bool IsListed( string configName, HPDiagnosticBase appInstance )
    {
      bool found = false;

      if (appInstance._DiagnosticOptionSwitch != null)
      {
        if (appInstance._DiagnosticOptionSwitch.AssemblyFiltering)
        {
          // The extension is stripped before matching, so "Comm.trcf" matches the entry "Comm".
          // StringCollection.Contains is case-sensitive.
          if (appInstance._DiagnosticOptionSwitch.Assemblies.Contains( System.IO.Path.GetFileNameWithoutExtension( configName ) ))
            found = true;
        }
        else
        {
          found = true;
        }
      }
      return found;
    }

    /// <exception cref="BaseDirectoryNotFoundException">The base directory could not be found.</exception>
    /// <exception cref="NotSupportedException">Invalid path format.</exception>
    /// <exception cref="ArgumentNullException">Indicates the filename is null </exception>
    /// <exception cref="ArgumentException">Indiciates that the filename is not valid.  </exception>
    /// <exception cref="UnauthorizedAccessException">Indicates the an access problem during the open. </exception>
    /// <exception cref="FileNotFoundException">Indicates that the file could not be found.</exception>
    /// <exception cref="InvalidOperationException">Read Past end of file.</exception>
    protected static DiagnosticOptionSwitch OpenSwitch( string filename )
    {
      DiagnosticOptionSwitch diagnostic = null;
      try
      {
        diagnostic = DiagnosticOptionSwitch.Open( filename, false );
      }
      catch
      {
      }
      return diagnostic;
    }
    #endregion

    #region Internal and Public Write functions and properties 
    /// <summary>
    /// This pads or cuts str to exactly width characters before the suffix. With width 5, "abcdefg"
    /// gives "abcde", or "cdefg" when truncateLeft is set, and "ab" gives "ab   ".
    /// </summary>
    private void AppendStringFixedWidth( StringBuilder stringBuilder, String str, int width, string suffix, bool truncateLeft )
    {
      if (str.Length > width)
      {
        if (truncateLeft)
        {
          stringBuilder.Append( str, str.Length - width, width );
        }
        else
        {
          stringBuilder.Append( str, 0, width );
        }
      }
      else
      {
        // A width below str.Length never reaches here. A width of zero with an empty string
        // appends nothing and does not throw.
        stringBuilder.Append( str ).Append( ' ', width - str.Length );
      }
      stringBuilder.Append( suffix );
    }

    [ SuppressMessage( "Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters" ) ]
    internal void WriteWithDisplayOptions( object flag, string message, int depth, bool isCodeBlock )
    {
      // Check the format flags.
      bool showDisplaySourceName = false;
      // showDisplaySourceName is fixed to false, so the source-file column and file-info stack
      // walks below never run whatever the switch says.
      bool showDisplayAssembly = _DiagnosticOptionSwitch.DisplayAssembly;
      bool showDisplayClass = _DiagnosticOptionSwitch.DisplayClass;
      bool showDisplayMethodName = _DiagnosticOptionSwitch.DisplayMethod;
      bool truncateMethodNameLeft = _DiagnosticOptionSwitch.TruncateMethodLeft;

      // if isCodeBlock, then check the special display method flag
      if (isCodeBlock && _DiagnosticOptionSwitch.DisplayBlockMethod)
      {
        showDisplayMethodName = true;
      }

      // Calculate the buffer size, fieldCount is the total number of 
      // fields in the output.
      int fieldCount = 0;
      int bufferSize = 0;
      if (showDisplaySourceName)
      {
        fieldCount++;
        if (_DiagnosticOptionSwitch.DisplaySourcePath)
          bufferSize += DISPLAY_SOURCEPATH_LENGTH;
        else
          bufferSize += DISPLAY_SOURCEFILE_LENGTH;
      }
      if (_DiagnosticOptionSwitch.DisplayTime)
      {
        fieldCount++;
        // These widths must match the widths passed to AppendStringFixedWidth below. The total is
        // only a capacity hint, so a mismatch costs reallocation and not correctness.
        bufferSize += 10;
      }
      if (_DiagnosticOptionSwitch.DisplayThread)
      {
        fieldCount++;
        bufferSize += 13;
      }
      if (showDisplayClass && showDisplayMethodName &&
          showDisplayAssembly)
      {
        fieldCount++;
        bufferSize += 55; // method: 35, assembly: 10, class: 10(includes dots)
      }
      else if (showDisplayClass && showDisplayMethodName)
      {
        fieldCount++;
        bufferSize += 45; // method: 35, class: 10(includes dots)
      }
      else if (showDisplayClass)
      {
        fieldCount++;
        bufferSize += 15; // class:15
      }
      else if (showDisplayMethodName)
      {
        fieldCount++;
        bufferSize += 35; // method:35
      }
      else if (showDisplayAssembly)
      {
        fieldCount++;
        bufferSize += 10; // assembly:10
      }
      if (_DiagnosticOptionSwitch.DisplaySwitchName)
      {
        fieldCount++;
        bufferSize += 16; // Flag:16
      }

      if (fieldCount > 0)
        bufferSize += "".Length;

      // total gap size.
      bufferSize += DISPLAY_GAP_STRING.Length * fieldCount;

      // indent size
      bufferSize += CodeBlockClass.IndentLevel * 4;

      // message size
      bufferSize += message.Length;

      StringBuilder stringBuilder = new StringBuilder( bufferSize + 10 );

      StackTrace stackTrace = null;
      StackFrame stackFrame = null;
      if (showDisplayAssembly || showDisplayMethodName || showDisplayClass ||
        showDisplaySourceName)
      {
        // The extra 1 skips this method itself. depth then skips the public wrapper, 1 for
        // WriteLine or 2 for CodeBlockClass, so frame 0 is the user's method.
        stackTrace = new StackTrace( depth + 1, showDisplaySourceName );
        stackFrame = stackTrace.GetFrame( 0 );
      }

      if (showDisplaySourceName)
      {
        int displaySize = 0;
        string origin = string.Empty;
        if (stackFrame.GetFileName() != null)
        {
          if (_DiagnosticOptionSwitch.DisplaySourcePath)
          {
            displaySize = DISPLAY_SOURCEPATH_LENGTH;
            origin = string.Format( CultureInfo.InvariantCulture,
                "  {0}({1}):", stackFrame.GetFileName(),
                stackFrame.GetFileLineNumber() - 1 );
          }
          else
          {
            displaySize = DISPLAY_SOURCEFILE_LENGTH;
            origin = string.Format( CultureInfo.InvariantCulture,
                "  {0}({1}):", System.IO.Path.GetFileName( stackFrame.GetFileName() ),
                stackFrame.GetFileLineNumber() - 1 );
          }
        }
        AppendStringFixedWidth( stringBuilder, origin,
            displaySize, DISPLAY_GAP_STRING, false );
      }
      if (_DiagnosticOptionSwitch.DisplayTime)
      {
        AppendStringFixedWidth( stringBuilder,
            Environment.TickCount.ToString( CultureInfo.InvariantCulture ), 10, DISPLAY_GAP_STRING, false );
      }

      if (_DiagnosticOptionSwitch.DisplayThread)
      {
        Thread thread = Thread.CurrentThread;
        // An unnamed thread is identified by its hash code, which is not the managed thread id.
        if ((null == thread.Name) || (0 == thread.Name.Length))
        {
          AppendStringFixedWidth( stringBuilder,
              thread.GetHashCode().ToString( CultureInfo.InvariantCulture ), 13, DISPLAY_GAP_STRING, false );
        }
        else
        {
          AppendStringFixedWidth( stringBuilder, thread.Name, 13, DISPLAY_GAP_STRING, false );
        }
      }
      if (showDisplayAssembly || showDisplayMethodName || showDisplayClass)
      {
        MethodBase methodBase = stackFrame.GetMethod();

        Type type = null;
        if (showDisplayAssembly || showDisplayClass)
        {
          type = methodBase.ReflectedType;
        }

        // Assembly, class and method are combined into one column only when all three are shown.
        // Otherwise assembly and class print separately, and the method is dropped whenever class
        // is shown.
        if (showDisplayAssembly && showDisplayClass && showDisplayMethodName)
        {
          AppendStringFixedWidth( stringBuilder,
              type.Assembly.GetName().Name + "." +
              type.Name + "." +
              methodBase.Name + "()", 55, DISPLAY_GAP_STRING,
              truncateMethodNameLeft );
        }
        else if (showDisplayClass && showDisplayMethodName)
        {
          AppendStringFixedWidth( stringBuilder,
              type.Name + "." +
              methodBase.Name + "()", 45, DISPLAY_GAP_STRING,
              truncateMethodNameLeft );
        }
        else
        {
          if (showDisplayAssembly)
          {
            AppendStringFixedWidth( stringBuilder,
                type.Assembly.GetName().Name, 10, DISPLAY_GAP_STRING, false );
          }
          if (showDisplayClass)
          {
            AppendStringFixedWidth( stringBuilder,
                type.Name, 15, DISPLAY_GAP_STRING, false );
          }
          else if (showDisplayMethodName)
          {
            AppendStringFixedWidth( stringBuilder,
                methodBase.Name + "()", 35, DISPLAY_GAP_STRING,
                truncateMethodNameLeft );
          }
        }
      }
      if (_DiagnosticOptionSwitch.DisplaySwitchName)
      {
        AppendStringFixedWidth( stringBuilder,
            flag.ToString(), 16, DISPLAY_GAP_STRING, false );
      }

      if (fieldCount > 0)
        stringBuilder.Append( "" );

      stringBuilder.Append( string.Empty.PadLeft(
              CodeBlockClass.IndentLevel * 4, ' ' ) );
      stringBuilder.Append( message );

      Output( stringBuilder.ToString() );
    }

    /// <exception cref="System.Security.SecurityException">The caller does not have the required permission to 
    /// use Assertion (AssertUI) dialog buttons in a non-interactive window station or process.</exception>
    private void Output( String message )
    {
      // Debug-mode instances write through Debug, all others through Trace.
      if (UseDebug())
        System.Diagnostics.Debug.WriteLine( message );
      else
        System.Diagnostics.Trace.WriteLine( message );
    }

    /// <summary>
    /// The switch property returns the DiagnosticOptionSwitch that is associated
    /// with the HPDiagnostic object.  The property returns null if the switch
    /// is not considered valid.
    /// </summary>
    public DiagnosticOptionSwitch Switch
    {
      get { return _DiagnosticOptionSwitch; }
    }

    public bool IsEnabled
    {
      get { return _Enabled; }
    }

    /// <summary>
    /// This method writes messages if the flag value is true and IsEnabled is true.
    /// </summary>
    /// <param name="flag">A traceflag</param>
    /// <param name="obj">the strings to format</param>
    public void WriteLine( TraceFlag flag, object obj )
    {
      if (IsEnabled && _DiagnosticOptionSwitch.GetFlagValue( flag ))
      {
        // obj is dereferenced, so a null object throws NullReferenceException even when the
        // message would otherwise print.
        WriteWithDisplayOptions( flag, obj.ToString(), 1, false );
      }
    }

    /// <summary>
    /// This method writes messages if the flag value is true and IsEnabled is true.
    /// </summary>
    public void WriteLine( TraceFlag flag, string message )
    {
      if (IsEnabled && _DiagnosticOptionSwitch.GetFlagValue( flag ))
      {
        WriteWithDisplayOptions( flag, message, 1, false );
      }
    }

    /// <summary>
    /// This method writes messages if trcf.Default is true. and IsEnabled is true
    /// </summary>
    public void WriteLine( string message )
    {
      if (IsEnabled && _DiagnosticOptionSwitch.GetFlagValue( TraceFlag.Default ))
      {
        WriteWithDisplayOptions( TraceFlag.Default, message, 1, false );
      }
    }


    /// <summary>
    /// This method formats messages if its value is true and IsEnabled is true.
    /// </summary>
    /// <exception cref="ArgumentNullException">The format  is null.</exception>
    /// <exception cref="FormatException">The format  is invalid</exception>
    /// <exception cref="ArgumentNullException">args  is null.  </exception>
    public void Format( TraceFlag flag, string format, params object[] args )
    {
      if (IsEnabled && _DiagnosticOptionSwitch.GetFlagValue( flag ))
      {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.AppendFormat( format, args );

        WriteWithDisplayOptions( flag, stringBuilder.ToString(), 1, false );
      }
    }

    /// <exception cref="ArgumentNullException">The format  is null.</exception>
    /// <exception cref="FormatException">The format  is invalid</exception>
    /// <exception cref="ArgumentNullException">args  is null.  </exception>
    public void Format( string format, params object[] args )
    {
      // This reads Default directly, which gives the same result as
      // GetFlagValue(TraceFlag.Default).
      if (IsEnabled && _DiagnosticOptionSwitch.Default)
      {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.AppendFormat( format, args );

        WriteWithDisplayOptions( TraceFlag.Default, stringBuilder.ToString(), 1, false );
      }
    }

    /// <exception cref="ArgumentNullException">The value is null.</exception>
    public void Enter( BlockFlag flag, string format, params object[] args )
    {
      if (IsEnabled && _DiagnosticOptionSwitch.GetFlagValue( flag ) && _DiagnosticOptionSwitch.Enter)
      {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append( "Called. " );
        stringBuilder.AppendFormat( format, args );

        WriteWithDisplayOptions( flag, stringBuilder.ToString(), 1, true );
      }
    }

    /// <exception cref="ArgumentNullException">The value is null.</exception>
    public void Enter( string format, params object[] args )
    {
      if (IsEnabled && _DiagnosticOptionSwitch.Method &&
        _DiagnosticOptionSwitch.Enter)
      {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append( "Called. " );
        stringBuilder.AppendFormat( format, args );

        // BlockOptions.Enter is passed only as the label shown by DisplaySwitchName. It is not
        // checked again here.
        WriteWithDisplayOptions( BlockOptions.Enter,
            stringBuilder.ToString(), 1, true );
      }
    }

    /// <exception cref="ArgumentNullException">The value is null.</exception>
    public void Enter()
    {
      if (IsEnabled && _DiagnosticOptionSwitch.Enter)
      {
        WriteWithDisplayOptions( BlockOptions.Enter, "Called", 1, true );
      }
    }

    /// <exception cref="IOException">The system could not compute the relative path.</exception>
    /// <exception cref="ArgumentException">depth is invalid.</exception>
    /// <exception cref="ArgumentOutOfRangeException">The value of depth is negative.</exception>
    public void CallStack( int depth )
    {
      if (IsEnabled && _DiagnosticOptionSwitch.CallStack)
      {
        // by default, we don't search for debug info
        bool needFileInfo = false;
        // Skipping 1 frame hides CallStack itself, so frame 0 is the caller.
        StackTrace stackTrace = new StackTrace( 1, needFileInfo );
        Output( "Call Stack:" );
        StringBuilder sb = new StringBuilder();
        // 0, which is CALLSTACK_ALL, or any depth beyond the real frame count prints every frame.
        // A negative depth prints nothing.
        if (depth == 0 || depth > stackTrace.FrameCount)
        {
          depth = stackTrace.FrameCount;
        }
        for (int i = 0; i < depth; i++)
        {
          // One builder is reused for every frame and cleared each time.
          sb.Remove( 0, sb.Length );
          StackFrame stackFrame = stackTrace.GetFrame( i );
          MethodBase methodBase = stackFrame.GetMethod();

          if (needFileInfo)
          {
            int displaySize = 0;
            string origin = string.Empty;
            if (stackFrame.GetFileName() != null)
            {
              if (_DiagnosticOptionSwitch.DisplaySourcePath)
              {
                displaySize = DISPLAY_SOURCEPATH_LENGTH;
                origin = string.Format( CultureInfo.InvariantCulture,
                    "  {0}({1}):", stackFrame.GetFileName(),
                    stackFrame.GetFileLineNumber() - 1 );
              }
              else
              {
                displaySize = DISPLAY_SOURCEFILE_LENGTH;
                origin = string.Format( CultureInfo.InvariantCulture,
                    "  {0}({1}):", System.IO.Path.GetFileName( stackFrame.GetFileName() ),
                    stackFrame.GetFileLineNumber() - 1 );
              }
            }
            AppendStringFixedWidth( sb,
                origin, displaySize, DISPLAY_GAP_STRING, false );
          }
          else
          {
            sb.Append( "  " );
          }
          sb.AppendFormat( "{0}.{1}.{2}",
              methodBase.ReflectedType.Assembly.GetName().Name,
              methodBase.ReflectedType.Name,
              methodBase.Name );

          Output( sb.ToString() );
        }
      }
    }

    /// <exception cref="ArgumentNullException">The format  is null.</exception>
    /// <exception cref="FormatException">The format  is invalid</exception>
    /// <exception cref="ArgumentNullException">args  is null.  </exception>
    /// <exception cref="KeyNotFoundException">The property is retrieved and key does not exist in the collection.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>    
    public IDisposable CodeBlockFormat( BlockFlag blockFlag, string format, params object[] args )
    {
      // null is returned when disabled, and the C# using statement accepts a null resource, so
      // callers need no check.
      if (IsEnabled && _DiagnosticOptionSwitch.GetFlagValue( blockFlag ))
      {
        if (_DiagnosticOptionSwitch.Enter ||
          _DiagnosticOptionSwitch.Exit)
        {
          return new CodeBlockClass( this, blockFlag, format, args );
        }
      }
      return null;
    }

    /// <exception cref="ArgumentNullException">The format  is null.</exception>
    /// <exception cref="FormatException">The format  is invalid</exception>
    /// <exception cref="ArgumentNullException">args  is null.  </exception>
    /// <exception cref="KeyNotFoundException">The property is retrieved and key does not exist in the collection.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    public IDisposable CodeBlockFormat( string format, params object[] args )
    {
      if (IsEnabled && _DiagnosticOptionSwitch.Method)
      {
        if (_DiagnosticOptionSwitch.Enter ||
          _DiagnosticOptionSwitch.Exit)
        {
          return new CodeBlockClass( this, BlockFlag.Method,
              format, args );
        }
      }
      return null;
    }

    /// <exception cref="ArgumentNullException">The format  is null.</exception>
    /// <exception cref="FormatException">The format  is invalid</exception>
    /// <exception cref="ArgumentNullException">args  is null.  </exception>
    /// <exception cref="KeyNotFoundException">The property is retrieved and key does not exist in the collection.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    public IDisposable CodeBlockIf( BlockFlag blockFlag )
    {
      if (IsEnabled && _DiagnosticOptionSwitch.GetFlagValue( blockFlag ))
      {
        if (_DiagnosticOptionSwitch.Enter ||
          _DiagnosticOptionSwitch.Exit)
        {
          // Passing null as the single params argument makes format null, so no text is formatted
          // and the lines read plain ENTER and EXIT.
          return new CodeBlockClass( this, blockFlag, null );
        }
      }
      return null;
    }

    /// <exception cref="ArgumentNullException">The format  is null.</exception>
    /// <exception cref="FormatException">The format  is invalid</exception>
    /// <exception cref="ArgumentNullException">args  is null.  </exception>
    /// <exception cref="KeyNotFoundException">The property is retrieved and key does not exist in the collection.</exception>
    /// <exception cref="InvalidCastException"> A cast occured on an Invalid object.</exception>
    public IDisposable CodeBlock
    {
      get
      {
        if (IsEnabled && _DiagnosticOptionSwitch.GetFlagValue( BlockFlag.Method ))
        {
          if (_DiagnosticOptionSwitch.Enter ||
            _DiagnosticOptionSwitch.Exit)
          {
            return new CodeBlockClass( this, BlockFlag.Method, null );
          }
        }
        return null;
      }
    }
    #endregion
  }
}
