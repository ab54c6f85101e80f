using System;
using System.Reflection;
using System.IO;
using System.Runtime.CompilerServices;

namespace IXVEVO.CUE.Utilities.Diagnostics
{
  /// <summary>
  /// Summary description for HPDebug .
  /// </summary>
  public class HPDebug : HPDiagnosticBase
  {
    // hide the default constructors
    protected HPDebug()
      : base()
    {
    }

    protected HPDebug( DiagnosticOptionSwitch optionSwitch )
      : base( optionSwitch )
    {
    }

    private static HPDiagnosticDictionary _HPDiagnosticDictionary = new HPDiagnosticDictionary();
    /// <summary>
    /// The order matters here as it does in HPTrace: the inactive instance must exist before
    /// AppInstance may fall back to it.
    /// </summary>
    private static HPDebug _InactiveInstance = InactiveInstance();
    private static HPDebug _AppInstance = AppInstance();

    static private HPDebug InactiveInstance()
    {
      HPDebug hpDebug = new HPDebug();
      hpDebug._DiagnosticOptionSwitch = DiagnosticOptionSwitch.InactiveSwitch( false );
      hpDebug._Enabled = false;
      return hpDebug;
    }

    /// <summary>
    /// This opens the ".trdf" file even though both GetInstance overloads below return only the
    /// inactive instance.
    /// </summary>
    static private HPDebug AppInstance()
    {
      HPDebug hpDebug = null;
      DiagnosticOptionSwitch diagnosticOptionSwitch = DiagnosticOptionSwitch.Open( true );
      if (diagnosticOptionSwitch != null)
      {
        hpDebug = new HPDebug();
        hpDebug._DiagnosticOptionSwitch = diagnosticOptionSwitch;
        hpDebug._Enabled = true;
      }
      else
        hpDebug = _InactiveInstance;

      return hpDebug;
    }

    /// <exception cref="System.NotSupportedException"> Security exception</exception>
    /// <exception cref="ApplicationException"> App instance error.  Should never see this</exception>
    /// <exception cref="System.ApplicationException">Application exception.  </exception>
    /// <exception cref="ArgumentException">the configName is invalid or the file Name is the name
    ///   of a system resource.  Also the syntax of the configName may be wrong.</exception>
    /// <exception cref="NotSupportedException">The path is invalid.</exception>
    /// <exception cref="ArgumentNullException">Path is null </exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    /// <exception cref="FileNotFoundException">The data(.dll) file could not be found.</exception>
    /// <exception cref="NotSupportedException">Invalid path format.</exception>
    /// <exception cref="UnauthorizedAccessException">Indicates the an access problem during the open. </exception>
    /// <exception cref="AmbiguousMatchException">Found more than one type of this name in this assembly.</exception>
    /// <exception cref="ArgumentNullException">name is Nothing.</exception>
    /// <exception cref="TypeLoadException">typeName has a invalid syntax.</exception>

    [MethodImplAttribute( MethodImplOptions.NoInlining )]
    static public HPDebug GetInstance( string name )
    {
      // name is ignored, so every caller gets the shared disabled instance and no ".trcf" file is
      // read.
      return _InactiveInstance;
    }

    /// <exception cref="System.NotSupportedException"> Security exception</exception>
    /// <exception cref="ApplicationException"> App instance error.  Should never see this</exception>
    /// <exception cref="System.ApplicationException">Application exception.  </exception>
    /// <exception cref="ArgumentException">the configName is invalid or the file Name is the name
    ///   of a system resource.  Also the syntax of the configName may be wrong.</exception>
    /// <exception cref="NotSupportedException">The path is invalid.</exception>
    /// <exception cref="ArgumentNullException">Path is null </exception>
    /// <exception cref="TypeLoadException"> A TypeLoadException usually results when a required .dll cannot be found.</exception>
    /// <exception cref="NullReferenceException">Attempt to dereference a null  object reference.</exception>
    /// <exception cref="FileNotFoundException">The data(.dll) file could not be found.</exception>
    /// <exception cref="NotSupportedException">Invalid path format.</exception>
    /// <exception cref="UnauthorizedAccessException">Indicates the an access problem during the open. </exception>
    /// <exception cref="AmbiguousMatchException">Found more than one type of this name in this assembly.</exception>
    /// <exception cref="ArgumentNullException">name is Nothing.</exception>
    /// <exception cref="TypeLoadException">typeName has a invalid syntax.</exception>

    [MethodImplAttribute( MethodImplOptions.NoInlining )]
    static public HPDebug GetInstance()
    {
      return _InactiveInstance;
    }
    internal override bool UseDebug()
    {
      // Output writes through Debug rather than Trace whenever this is true.
      return true;
    }
  }
}
