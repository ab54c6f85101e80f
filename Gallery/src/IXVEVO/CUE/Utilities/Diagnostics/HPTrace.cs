using System;
using System.Reflection;
using System.IO;
using System.Runtime.CompilerServices;

namespace IXVEVO.CUE.Utilities.Diagnostics
{
  /// <summary>
  /// Summary description for HPTrace .
  /// </summary>
  public class HPTrace : HPDiagnosticBase
  {
    // hide the default constructors
    protected HPTrace()
      : base()
    {
    }

    protected HPTrace( DiagnosticOptionSwitch optionSwitch )
      : base( optionSwitch )
    {
    }

    /// <summary>
    /// Instances are cached per name and never removed, so a configuration file is read at most
    /// once per name for the life of the process.
    /// </summary>
    private static HPDiagnosticDictionary _HPDiagnosticDictionary = new HPDiagnosticDictionary();
    /// <summary>
    /// The order matters: static initializers run in text order, and AppInstance falls back to
    /// _InactiveInstance, which must already be assigned.
    /// </summary>
    private static HPTrace _InactiveInstance = InactiveInstance();
    private static HPTrace _AppInstance = AppInstance();

    static private HPTrace InactiveInstance()
    {
      HPTrace hpTrace = new HPTrace();
      hpTrace._DiagnosticOptionSwitch = DiagnosticOptionSwitch.InactiveSwitch( false );
      hpTrace._Enabled = false;
      return hpTrace;
    }

    static private HPTrace AppInstance()
    {
      HPTrace hpTrace = null;
      DiagnosticOptionSwitch diagnosticOptionSwitch = DiagnosticOptionSwitch.Open( true );
      if (diagnosticOptionSwitch != null)
      {
        hpTrace = new HPTrace();
        hpTrace._DiagnosticOptionSwitch = diagnosticOptionSwitch;
        hpTrace._Enabled = true;
      }
      else
        hpTrace = _InactiveInstance;

      return hpTrace;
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
    static public HPTrace GetInstance( string name )
    {
      // The dictionary is not synchronized, so two threads missing at the same time can both reach
      // Add, and the second Add throws on the duplicate key.
      HPTrace hpTrace = (HPTrace)_HPDiagnosticDictionary[ name ];

      if (hpTrace == null)
      {
        DiagnosticOptionSwitch diagnosticOptionSwitch = OpenSwitch( name + ".trcf" );

        if (diagnosticOptionSwitch == null)
        {
          // With no component file, the component shares the application instance only if that
          // instance allows it: either filtering is off, or the name is listed in Assemblies.
          if ((_AppInstance != null) && (IsListed( name, _AppInstance )))
          {
            hpTrace = _AppInstance;
          }
          else
          {
            hpTrace = _InactiveInstance;
          }
        }
        else
        {
          hpTrace = new HPTrace( diagnosticOptionSwitch );
        }

        // Fallback results are cached too, so a ".trcf" file created after the first lookup is
        // never picked up.
        _HPDiagnosticDictionary.Add( name, hpTrace );
      }
      return hpTrace;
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
    static public HPTrace GetInstance()
    {
      try
      {
        // Each calling assembly gets its own instance, keyed by its simple name. NoInlining keeps
        // the caller frame intact so GetCallingAssembly reports the real caller.
        string configName = Assembly.GetCallingAssembly().GetName().Name;

        return GetInstance( configName );
      }
      catch
      {
        // Any failure in the lookup degrades to the disabled instance, so a caller never receives
        // null.
        return _InactiveInstance;
      }
    }
    internal override bool UseDebug()
    {
      return false;
    }
  }
}
