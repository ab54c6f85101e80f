/*
 * Loads print execution plug-ins and hands them out by name as PrintExecutionBase objects.
 * Initialize resolves the plug-in directory through ContextManager and caches it in a static field
 * that every instance shares. It then passes that directory, the file pattern and the PlugInData
 * type to the base manager. GetPlugInObject asks the base manager for an instance and returns it
 * only if its type derives from PrintExecutionBase. Every failure there is traced and returned as
 * null rather than thrown, and each method traces its start and, through finally, its end.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using IXVEVO.CUE.Utilities.Data;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;

namespace IXVEVO.CUE.Printing.Subsystem
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class PrintExePlugInMgr : PlugInMgr
	{

		#region Private Member Data
		/// <summary>
		/// Type handed to PopulatePlugInDataMap on every Initialize call.
		/// </summary>
		private Type _PlugInDataType = typeof(PlugInData);
		/// <summary>
		/// Wildcard on file names, so a file such as Sample.PrintExePlugIn.xml matches.
		/// </summary>
		private const string _SearchPattern = "*.PrintExePlugIn.xml";
		private static string _PrintSubsystemPluginsDir = string.Empty;

		#endregion

		#region Constructors

		public PrintExePlugInMgr()
		{
			string msg = null;

			string strClass = "PrintExePlugInMgr";
			string strMethod = "PrintExePlugInMgr()";

			try
			{
				msg = "S T A R T  Default Constructor.";
				PrintExePlugInMgrTrace.TraceMsg(strClass, strMethod, msg);


			}
			finally
			{
				msg = "E N D  Default Constructor.";
				PrintExePlugInMgrTrace.TraceMsg(strClass, strMethod, msg);

			}

		}
		#endregion

		#region Private Get Properties
		private static string PrintSubsystemPluginsDir
		{
			get 
			{
				// The path is re-resolved while the cache is empty, so an empty GetPath result is
				// looked up again on the next read. A non-empty value is never reset.
				if (string.Compare(_PrintSubsystemPluginsDir, string.Empty, true, CultureInfo.InvariantCulture) == 0)
				{
					ContextManager contextManager = new ContextManager();
					_PrintSubsystemPluginsDir = contextManager.GetPath("$PrintSubsystemPluginsDir$");
				}
				
				return _PrintSubsystemPluginsDir;
			}
		}
		#endregion

		#region Public Methods

		public void Initialize()
		{
			string msg;

			string strClass = "PrintExePlugInMgr";
			string strMethod = "Initialize()";
			string rootPath;

			try
			{
				msg = "S T A R T  Initialize() Method.";
				PrintExePlugInMgrTrace.TraceMsg(strClass, strMethod, msg);

				rootPath = PrintSubsystemPluginsDir;

				base.PopulatePlugInDataMap(rootPath, _SearchPattern, _PlugInDataType);

			}
			finally
			{
				msg = "E N D  Initialize() Method.";
				PrintExePlugInMgrTrace.TraceMsg(strClass, strMethod, msg);
			}
		}
        
		public PrintExecutionBase GetPlugInObject(string plugInName)
		{
			object plugInInstance = null;
			PrintExecutionBase printExe = null;
			Type plugInType = null;
			string msg = null;

			string strClass = "PrintExePlugInMgr";
			string strMethod = "GetPlugInObject()";

			try
			{
				msg = "S T A R T  GetPlugInObject() Method.";
				PrintExePlugInMgrTrace.TraceMsg(strClass, strMethod, msg);

				// An empty name is not rejected here and goes on to the base lookup.
				if (plugInName == null)
				{
                    throw new ArgumentException("Invalid PlugIn Name (ID)");			
				}

				plugInInstance = base.GetPlugInInstance(plugInName);

				if (plugInInstance == null)
				{
					msg = string.Format("***** Unable to Obtain PlugIn Instance for PlugInName = {0}",plugInName);
					PrintExePlugInMgrTrace.TraceMsg(strClass, strMethod, msg);
					return null;
				}
				
				plugInType = plugInInstance.GetType();
                
				// Test if derived from Correct Base Class
				msg = "Test If Derived from Correct Base Class.";
				PrintExePlugInMgrTrace.TraceMsg(strClass, strMethod, msg);

				// IsSubclassOf is false for PrintExecutionBase itself and for unrelated types, so
				// only a strictly derived type passes; the trace names the plug-in's own base
				// type.
				if (!plugInType.IsSubclassOf(typeof(PrintExecutionBase)))
				{
					msg = string.Format("Invalid Plug. Not Sub-Class of {0}", plugInType.BaseType.ToString());
					PrintExePlugInMgrTrace.TraceMsg(strClass, strMethod, msg);
					return null;
				}

				printExe = (PrintExecutionBase)(plugInInstance);

				msg = "Return Reference to PlugIn Object.";
				PrintExePlugInMgrTrace.TraceMsg(strClass, strMethod, msg);
				
				return printExe;
			}
			catch(Exception ex)
			{
				// Any exception, including the null-name ArgumentException thrown above and
				// failures in the base lookup, ends here as a traced null return.
				msg = string.Format("*** Exception: {0}",ex.Message);
				PrintExePlugInMgrTrace.TraceMsg(strClass, strMethod, msg);
				return null;
			}
			finally
			{
				// Runs after every return above, so an END line follows the START line on all
				// paths.
				msg = "E N D  GetPlugInObject() Method.";
				PrintExePlugInMgrTrace.TraceMsg(strClass, strMethod, msg);
			}
		}

		#endregion
	
	}
}
