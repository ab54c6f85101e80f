using System;
using System.Diagnostics;
using System.Security.Principal;
using System.Windows.Forms;


namespace IXVEVO.CUE.Utilities.Diagnostics
{
  #region Enums
  public enum BlockFlag 
  {
    Method        = 2000, 
    SystemEvent   = 2001, 
    UIEvent       = 2002, 
    Interop       = 2003
  } // public enum BlockFlag}
  
  public enum BlockOptions
  {
    Enter         = 3000, 
    Exit          = 3001 
  } // public enum BlockOptions

  public enum TraceFlag
  {
    /// <summary>
    /// Later members count up from 1000, so Info is 1001 and CallStack is 1009.
    /// </summary>
    Default        = 1000,
    Info,
    Data,
    Warning,
    Error,
    Performance,
    Exception,
    DetailedInfo,
    DetailedData,
    CallStack
  } // public enum TraceFlag

  // Option Flags for trace messages
  [Flags]
  public enum TraceOptionFlag
  { 
    /// <summary>
    /// Values 1&lt;&lt;6, 1&lt;&lt;7, 1&lt;&lt;10 and 1&lt;&lt;11 are unused, so flags can be
    /// combined without overlap.
    /// </summary>
    Exception    = 1         , 
    Enter        = 1 << 1    , 
    Exit         = 1 << 2    , 
    Warning      = 1 << 3    , 
    Error        = 1 << 4    , 
    Info         = 1 << 5    , 
    Data         = 1 << 8    , 
    
    InteropEnter = 1 << 9    , 
    InteropExit  = 1 << 12   , 
    
    Performance  = 1 << 13   , 

    // Detailed information for debugging purposes
    DetailedInfo = 1 << 14     , 
    DetailedData = 1 << 15     
  } // public enum TraceOptionFlag

  // Options for logging
  public enum FormatOptions
  {
    /// <summary>
    /// Starts at 3000, the same value as BlockOptions.Enter; the two enums are separate types but
    /// share raw numbers.
    /// </summary>
    DisplaySourceName = 3000, // Shows the source in the log
    DisplayTime,              // Shows the time in the log
    DisplayThread,            // Shows the named thread in the log
    DisplayAssembly,          // Shows the assembly name in the log
    DisplayClass,             // Shows the class name
    DisplayMethod,            // Shows the method name
    DisplaySwitchName,        // Shows the name of the switch (the tag that really needs to be matched)
    IndentBlocks,             // Indent the block
    DisplayBlockMethod,       // Shows the block method (usually Enter or Exit)
    TruncateMethodLeft,       // Truncates the class and method names from the left
    DisplaySourcePath,        // Shows the path of the application that sent the block message
  }
  
  // types of trace listeners supported by this class / helper
  public enum TraceListenerTypeEnum
  {
    TextWriterTraceListener = 0,
    DefaultTraceListener = 1
  }
  #endregion
}//namespace
