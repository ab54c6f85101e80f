using System;
using IXVEVO.CUE.Printing;
using IXVEVO.CUE.Printing.PageLayoutModel;

namespace IXVEVO.CUE.Printing.ActivePreview
{
    /// <summary>
    /// This class provides methods used to convert a PrintLayout object into a
    /// PageLayout document or a PassThru input XML document, and back.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ActivePreviewDataConversionUtils
    {
        /// <summary>
        /// This is the default PassThru plug-in name.
        /// </summary>
        private const string _PassThroughPlugInName = "PassThru.1";

        /// <summary>
        /// This name fills the class slot of each trace line written by this class.
        /// </summary>
        private const string _ClassName = "ActivePreviewDataConversionUtils";

        /// <summary>
        /// The private constructor blocks creating this class. Only its static helpers are meant to
        /// be used.
        /// </summary>
        private ActivePreviewDataConversionUtils()
        {

        }

        /// <summary>
        /// PrintLayout Object needs to be converted to a PageLayout Document.
        /// </summary>
        /// <param name="printLayoutObj">Print Layout Object containing layout information</param>
        /// <returns>
        /// Takes a Print layout object
        /// and Converts to a Page Layout Document (string).
        /// </returns>
        [System.Runtime.InteropServices.ComVisible(false)]
        public static string ConvertToPageLayoutDoc(PrintLayout printLayoutObj)
        {
            // Starting empty means any failure gives back an empty string rather than null.
            string pageLayout = string.Empty;
            string strToLog = string.Empty;
            string methodName = "ConvertTopageLayoutDoc";

            try
            {
                if (null == printLayoutObj)
                {
                    // A null argument is turned into an exception so it follows the same
                    // log-and-return-empty path as a failed serialization.
                    throw (new Exception("Invalid (null) PrintLayout Object!"));
                }

                pageLayout = PrintLayout.Serialize(printLayoutObj);
                return pageLayout;
            }
            catch (Exception e)
            {
                // Trace Critical Exception message.
                strToLog = string.Format(" *** Exception : {0}", e.Message);
                // Exceptions are never passed on to the caller. They are only traced when the
                // tracing Exception switch is on, so with the switch off a failure shows only as
                // an empty result.
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, methodName, strToLog);
                // Callers must treat an empty string as failure, because no exception reaches
                // them.
                return pageLayout;
            }
        }


        /// <summary>
        /// PrintLayout Object needs to be converted to a PrintLayout Document,
        /// </summary>
        /// <param name="printLayoutObj">Print Layout Object containing layout information</param>
        /// <returns>
        /// Takes aPrintLayout object as input
        /// and Converts to Print Layout Document/String.
        /// Uses the default PassThru plug-in.
        /// </returns>
        [System.Runtime.InteropServices.ComVisible(false)]
        public static string ConvertToPassThruInputXmlDoc(PrintLayout printLayoutObj)
        {
            string strPassThruInputXml = string.Empty;
            string strToLog = string.Empty;
            string methodName = "ConvertToPageLayoutDoc";

            try
            {
                // Checking here gives a null argument its own log line before the overload that
                // takes a plug-in name is reached.
                if (null == printLayoutObj)
                {
                    throw (new Exception("Invalid (null) PrintLayout Object!"));
                }

                string strPlugInName = _PassThroughPlugInName;
                // The overload also catches its own errors and returns empty. Because of that,
                // this catch only sees failures raised before the call.
                strPassThruInputXml = ConvertToPassThruInputXmlDoc(printLayoutObj, strPlugInName);

                return strPassThruInputXml;
            }
            catch (Exception e)
            {
                // Trace Critical Exception message.
                strToLog = string.Format(" *** Exception : {0}", e.Message);
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, methodName, strToLog);
                return strPassThruInputXml;
            }
        }


        /// <summary>
        /// PrintLayout Object needs to be converted to a PassThru Input Xml Document.
        /// </summary>
        /// <param name="printLayoutObj">Print Layout Object containing layout information</param>
        /// <param name="strPassThruPlugInName">PassThru Plug-In: To override the default PassThru plug-in.</param>
        /// <returns>
        /// Takes a PrintLayout object as input
        /// and Converts to Print Layout Document/String along with
        /// the desired PassThru plug-In.
        /// </returns>
        [System.Runtime.InteropServices.ComVisible(false)]
        public static string ConvertToPassThruInputXmlDoc(PrintLayout printLayoutObj, string strPassThruPlugInName)
        {
            string strPassThruInputXml = string.Empty;
            string strToLog = string.Empty;
            string methodName = "ConvertToPageLayoutDoc";

            try
            {
                if (null == printLayoutObj)
                {
                    throw (new Exception("Invalid (null) PrintLayout Object!"));
                }

                // Decorate the PrintLayout class with the specified pass through plug-in
                printLayoutObj.HpLayoutPlugInName = strPassThruPlugInName;

                // The plug-in name is set first so that it is part of the serialized text.
                strPassThruInputXml = PrintLayout.Serialize(printLayoutObj);
                return strPassThruInputXml;
            }
            catch (Exception e)
            {
                // Trace Critical Exception message.
                strToLog = string.Format(" *** Exception : {0}", e.Message);
                // On failure the result is empty. The caller's object may already carry the new
                // plug-in name at this point.
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, methodName, strToLog);
                return strPassThruInputXml;
            }
        }


        /// <summary>
        /// Page Layout Document needs to be converted to a Print layout object.
        /// </summary>
        /// <param name="pageLayoutDoc">pageLayoutDoc (as string)</param>
        /// <returns>
        /// Takes a page layout document (string) as input
        /// and Converts to Print Layout object.
        /// </returns>
        [System.Runtime.InteropServices.ComVisible(false)]
        public static PrintLayout ConvertToPrintLayout(string pageLayoutDoc)
        {
            PrintLayout printLayout = null;
            string strToLog = string.Empty;
            string methodName = "Static ConvertToPrintLayout";

            try
            {
                // Any input that PrintLayout.DeSerialize rejects, such as a null or empty string,
                // ends in the catch below.
                printLayout = PrintLayout.DeSerialize(pageLayoutDoc);
            }
            catch (Exception e)
            {
                // Trace Critical Exception message.
                strToLog = string.Format(" *** Exception : {0}", e.Message);
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, methodName, strToLog);
                // A failed conversion gives back null, not an exception, so callers must check the
                // result before using it.
                return printLayout;
            }

            return printLayout;
        }
    }
}
