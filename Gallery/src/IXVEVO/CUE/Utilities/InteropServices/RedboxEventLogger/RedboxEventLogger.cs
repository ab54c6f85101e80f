using System;
using System.Runtime.Remoting.Messaging;
using Interop.hprblog;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;
using IXVEVO.CUE.Utilities.InteropServices.DestinationComponent;
using System.Runtime.InteropServices;
using IXVEVO.CUE.Utilities.InteropServices.FliteRecorder;

namespace IXVEVO.CUE.Utilities.InteropServices.RedboxEventLogger
{
    /// <summary>
    ///     This class wraps the interaction with the RedBox code.
    ///     This class makes RedBox calls via Interop.
    /// </summary>
    public sealed class RedboxEventLogger : IDisposable
    {
        /// <summary>
        ///     Defines the type of Red Box event.
        /// </summary>
        public enum RedBoxEventType
        {
            /// <summary>
            /// Values are passed to the COM logger as the eventType argument of SendEvent, so they
            /// must stay as given.
            /// </summary>
            Normal = 1,
            LogOnly = 2
        }

        /// <summary>
        ///     Gallery tab "My Images" event constants
        /// </summary>
        public const int GALLERY_MYIMAGES_EVENTCODE = 1;
        /// <summary>
        /// Source identifier sent with My Images tab events; it is passed through unchanged as the
        /// eventSource argument.
        /// </summary>
        public static readonly string GALLERY_MYIMAGES_EVENTSOURCE = "{12B47A59-4FEC-4C06-A354-607B1EB184FB}";
        public static readonly string GALLERY_MYIMAGES_EVENTDESCRIPTION = "Gallery MyImages Tab Event";
        public const int GALLERY_MYIMAGES_EVENTCATEGORY = 10;
        /// <summary>
        /// Passed as eventThreshold to SendEvent alongside the code, source, description and
        /// category above.
        /// </summary>
        public const int GALLERY_MYIMAGES_EVENTTHRESHOLD = 100;

        /// <summary>
        ///     Gallery tab "Edit" event constants
        /// </summary>
        public const int GALLERY_EDIT_EVENTCODE = 2;
        /// <summary>
        /// Source identifier sent with Edit tab events; it is passed through unchanged as the
        /// eventSource argument.
        /// </summary>
        public static readonly string GALLERY_EDIT_EVENTSOURCE = "{D11B56A3-5352-4e3d-9ECD-E61927B4546E}";
        public static readonly string GALLERY_EDIT_EVENTDESCRIPTION = "Gallery Edit Tab Event";
        public const int GALLERY_EDIT_EVENTCATEGORY = 20;
        /// <summary>
        /// Passed as eventThreshold to SendEvent, with the same value as the My Images threshold.
        /// </summary>
        public const int GALLERY_EDIT_EVENTTHRESHOLD = 100;

        /// <summary>
        ///     Private RedBox support variables.
        /// </summary>
        private Interop.hprblog.RedBoxEventClass _RedboxLogger = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public RedboxEventLogger()
        {
            // Creating the COM object can fail, for example when the logger is not registered.
            // Every failure is swallowed so the caller can still construct this class; the field
            // stays null and SendEvent then returns false.
            try
            {
                _RedboxLogger = new RedBoxEventClass();
            }
            catch (Exception ex)
            {
                // The message is formatted here but not logged or rethrown.
                _RedboxLogger = null;
                string szException = String.Format(
                    "RedboxEventLogger constructor: exception creating RedboxEventLogger - {0}",
                    ex.Message);
            }
            catch 
            {
                // This second handler catches thrown objects that do not derive from
                // System.Exception, which can come out of COM or native code.
                _RedboxLogger = null;
                string szException = String.Format(
                    "RedboxEventLogger constructor: Win32 exception creating RedboxEventLogger");
            }
        }

        /// <summary>
        ///     Sends a red box event specified by the passed parameters.
        /// </summary>
        /// <param name="eventCode">
        ///     Code uniquely identifying the source of the event.
        /// </param>
        /// <param name="eventSource">
        ///     The name (source) of the application.
        /// </param>
        /// <param name="eventType">
        ///     The type of event (see RedBoxEventType).
        /// </param>
        /// <param name="eventDesc">
        ///     The description of the event.
        /// </param>
        /// <param name="eventCategory">
        ///     Additional event categorazation information.
        /// </param>
        /// <param name="eventData">
        ///     Data to be sent along with the event.
        /// </param>
        /// <returns>
        ///     True if the red box event is sent otherwise false.
        /// </returns>
        public bool SendEvent(int eventCode, string eventSource, int eventType, string eventDesc, int eventCategory, int eventThreshold, string eventData)
        {
            // Starts as false so that a missing logger or any exception reports the event as not
            // sent.
            bool eventSent = false;

            try
            {
                // The logger is null when construction failed or after Dispose; in that case no
                // call is made and false is returned.
                if (_RedboxLogger != null)                      // ensure redbox is created
                {
                    // The logger's own return value is passed through, so true means the COM side
                    // reported success.
                    eventSent = _RedboxLogger.SendEvent(eventCode, eventSource, eventType, eventDesc,
                                                                                 eventCategory, eventThreshold, eventData);
                }
            }
            catch (Exception ex)
            {
                string szException = String.Format("RedboxEventLogger.SendEvent: exception - {0}",
                                                    ex.Message);
                eventSent = false;
            }
            catch
            {
                string szException = String.Format("RedboxEventLogger.SendEvent: Win32 exception");
                eventSent = false;
            }

            return eventSent;
        }

        /// <summary>
        /// IDisposable Interface
        /// </summary>
        public void Dispose()
        {
            // A null check makes a second Dispose call, or Dispose after a failed construction, do
            // nothing.
            if (_RedboxLogger != null)
            {
                try
                {
                    // Releases this wrapper's reference to the COM object now instead of waiting
                    // for finalization.
                    Marshal.ReleaseComObject(_RedboxLogger);
                }

                catch (Exception ex)
                {
                    string szException = String.Format("RedboxEventLogger.Dispose: exception releasing RedboxEventLogger - {0}",
                                                ex.Message);
                }
                catch 
                {
                    string szException = String.Format("RedboxEventLogger.Dispose: Win32 exception releasing RedboxEventLogger");
                }
                finally
                {
                    // Cleared in finally so that later SendEvent calls return false, even when the
                    // release threw.
                    _RedboxLogger = null;
                }
            }
        }
    }
}
