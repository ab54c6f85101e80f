/*
 * LayoutPlugInMgr finds layout plug-ins and returns them as LayoutServices objects. Initialize
 * passes the plug-ins directory, the XML file pattern and the PlugInData type to the base class's
 * PopulatePlugInDataMap. GetPlugInObject asks the base class's GetPlugInInstance for an object by
 * name and returns it only when its type derives from LayoutServices. The directory path is
 * resolved once through ContextManager and cached in a static field that every instance shares.
 * Each public method writes START and END lines through LayoutPlugInMgrTrace, which timestamps
 * them and writes them only when PrintServiceTracing's Info level is on.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using IXVEVO.CUE.Utilities.Data;
using System.Globalization;

namespace IXVEVO.CUE.Printing.Subsystem
{

    [ComVisible(false)]
    [ClassInterface(ClassInterfaceType.None)]
    public class LayoutPlugInMgr : PlugInMgr
    {
        #region Member Data

        //==========================================
        // If Attribute, acts as constant.
        //==========================================
        private const string _SearchPattern = "*.LayoutPlugIn.xml";
        private Type _PlugInDataType = typeof(PlugInData);
        /// <summary>
        /// An empty string marks the path as not yet resolved, and this static cache is shared by
        /// all manager instances.
        /// </summary>
        private static string _PrintSubsystemPluginsDir = string.Empty;

        #endregion Member Data

        #region Constructors

        /// <summary>
        /// PIM Default Constructor.
        /// </summary>
        public LayoutPlugInMgr()
            : base()
        {
            string strMsg = null;
            const string strClass = nameof(LayoutPlugInMgr);
            string strFnName = nameof(LayoutPlugInMgr) + "()";

            // The finally block writes the END line even if the START trace throws, so each START
            // line is paired with an END line.
            try
            {
                strMsg = "S T A R T  Default Constructor.";
                LayoutPlugInMgrTrace.TraceMsg(strClass, strFnName, strMsg);
            }
            finally
            {
                strMsg = "E N D  Default Constructor.";
                LayoutPlugInMgrTrace.TraceMsg(strClass, strFnName, strMsg);
            }
        }

        /// <summary>
        /// Provide RO access to property of same name.
        /// </summary>
        private static string PrintSubsystemPluginsDir
        {
            get 
            {
                // A case-insensitive compare against the empty string is just an emptiness test.
                // If GetPath returns an empty string, the lookup runs again on the next access. A
                // null result is not equal to the empty string, so it stays cached and is
                // returned.
                if (String.Compare(_PrintSubsystemPluginsDir, string.Empty, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    _PrintSubsystemPluginsDir = new IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager().GetPath("$PrintSubsystemPluginsDir$");

                return _PrintSubsystemPluginsDir;
            }
        }

        #endregion Constructors

        #region Public Methods

        //=============================================
        //  CLASS       : LayoutPlugInMgr
        //  METHOD      : Initialize()
        //  DESCRIPTION : Intializes the Layout PlugIn Manager
        //  and gathers Layout PlugIn metadata into a collection.
        //=============================================
        /// <summary>
        /// Intializes the Layout PlugIn Manager and gathers Layout PlugIn metadata into a collection.
        /// </summary>
        public void Initialize()
        {
            string strXMLDirectoryPath;
            string strMsg = null;
            const string strClass = nameof(LayoutPlugInMgr);
            string strFnName = nameof(Initialize) + "()";

            // Initialize has no catch block, so an exception from PopulatePlugInDataMap reaches
            // the caller, but only after the END line is traced.
            try
            {
                strMsg = "S T A R T  Initialize() Method.";
                LayoutPlugInMgrTrace.TraceMsg(strClass, strFnName, strMsg);

                strXMLDirectoryPath = PrintSubsystemPluginsDir;
                PopulatePlugInDataMap(strXMLDirectoryPath, _SearchPattern, _PlugInDataType);
            }
            finally
            {
                strMsg = "E N D  Initialize() Method.";
                LayoutPlugInMgrTrace.TraceMsg(strClass, strFnName, strMsg);
            }
        }

        /// <summary>
        /// Lookup and return plug-in interface.
        /// </summary>
        /// <param name="plugInName"></param>
        /// <returns>LayoutServices</returns>
        public LayoutServices GetPlugInObject(string plugInName)
        {
            object oPlugInObject = null;
            LayoutServices oPlugInObjectRef = null;
            Type pluginObjectType = null;
            string strMsg = null;
            const string strClass = nameof(LayoutPlugInMgr);
            string strFnName = nameof(GetPlugInObject) + "()";

            try
            {
                strMsg = "S T A R T  GetPlugInObject() Method.";
                LayoutPlugInMgrTrace.TraceMsg(strClass, strFnName, strMsg);

                // Only null is rejected here, and an empty name goes on to the lookup. The
                // exception is caught below, so the caller gets null rather than an exception.
                if (plugInName == null)
                {
                    throw new ArgumentException("Invalid PlugIn Name (ID)");
                }

                oPlugInObject = GetPlugInInstance(plugInName);
                // A name with no instance yields null, which the caller must check before using
                // the result.
                if (oPlugInObject == null)
                {
                    strMsg = string.Format("***** Unable to Obtain PlugIn Instance for PlugInName = {0}", plugInName);
                    LayoutPlugInMgrTrace.TraceMsg(strClass, strFnName, strMsg);
                    return null;
                }

                pluginObjectType = oPlugInObject.GetType();
                strMsg = "Test If Derived from Correct Base Class.";
                LayoutPlugInMgrTrace.TraceMsg(strClass, strFnName, strMsg);
                // IsSubclassOf needs strict derivation, so an object whose type is exactly
                // LayoutServices fails this test and is rejected.
                if (!(pluginObjectType.IsSubclassOf(typeof(LayoutServices))))
                {
                    // The message names the object's own base type, not LayoutServices. For
                    // example, a plug-in deriving directly from Object is reported as
                    // System.Object.
                    strMsg = string.Format("Invalid Plug. Not Sub-Class of {0}", pluginObjectType.BaseType.ToString());
                    LayoutPlugInMgrTrace.TraceMsg(strClass, strFnName, strMsg);
                    return null;
                }

                oPlugInObjectRef = (LayoutServices)oPlugInObject;
                strMsg = "Return Reference to PlugIn Object.";
                LayoutPlugInMgrTrace.TraceMsg(strClass, strFnName, strMsg);

                return oPlugInObjectRef;
            } 
            catch (Exception ex)
            {
                // Every failure, including the null-name ArgumentException, ends up here and
                // becomes a null return with the message traced.
                strMsg = string.Format("*** Exception: {0}", ex.Message);
                LayoutPlugInMgrTrace.TraceMsg(strClass, strFnName, strMsg);
                return null;
            }
            finally
            {
                // This runs on every path, including the early null returns, so the END line
                // always follows.
                strMsg = "E N D  GetPlugInObject() Method.";
                LayoutPlugInMgrTrace.TraceMsg(strClass, strFnName, strMsg);
            }
        }

        #endregion Public Methods
    }

    [ComVisible(false)]
    [ClassInterface(ClassInterfaceType.None)]
    public class LayoutPlugInMgrTrace 
    {
 	    #region Constructors

        /// <summary>
        /// The public constructor exists only so callers can use WriteTraceMsg, which is an
        /// instance wrapper over the static TraceMsg.
        /// </summary>
        public LayoutPlugInMgrTrace()
	    { }

	    #endregion

	    #region Public Methods
        //=============================================
        //  CLASS       : LayoutPlugInMgrTrace
        //  METHOD      : WriteTraceMsg
        //  DESCRIPTION : Wrapper version of TraceMsg.
        //=============================================
        public void WriteTraceMsg(string strClass, string strMethod, string msg)
        {
            LayoutPlugInMgrTrace.TraceMsg(strClass, strMethod, msg);
        }

        //=============================================
        //  CLASS       : LayoutPlugInMgrTrace
        //  METHOD      : TraceMsg
        //  DESCRIPTION : Write out a formatted trace message
        //  for the given class and method name.
        //=============================================
        public static void TraceMsg(string strClass, string strMethod, string msg)
        {
            string strMsg;
            const string strFormat = "{0} --- [{1}.{2}] {3}";
            // A produced line looks like "<invariant-culture time> ---
            // [LayoutPlugInMgr.Initialize()] S T A R T  Initialize() Method.". The string is built
            // even when the switch is off, so each call pays the formatting cost.
            strMsg = string.Format(strFormat, 
                DateTime.Now.ToString(CultureInfo.InvariantCulture), 
                strClass, 
                strMethod,
                msg);

            // Calls PrintServiceTracing.GetTrace rather than CancelPrintJobMgrTracing. Messages are written
            // only when that switch's Info level is on.
            Trace.WriteLineIf(PrintServiceTracing.GetTrace().Info, strMsg);
        }
        #endregion
    }
}
