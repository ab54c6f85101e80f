/*
 * Talks to a photo-sharing server for a desktop client through one lazily created shared instance.
 * On first use it reads settings from the registry and a defaults XML file, then runs a discovery
 * request whose answer fills in the listener, ticket and interactive URLs and may trigger a
 * download of a newer local service list with its icons. Jobs queued by callers go into a shared
 * JobList. One thread-pool worker creates each job on the server through an XML ticket POST and
 * uploads its files, optionally downsampled. A second worker polls the job listener until each job
 * completes or fails. Initialization is guarded by flags under Monitor locks on the instance, and
 * many failures are reported through the private OnError event rather than thrown.
 */
using System;
using System.Collections;
using System.Net;
using System.IO;
using System.Web;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Threading;
using System.Security.Cryptography;
using IXVEVO.DeviceEServices.ServiceTicket;

namespace IXVEVO.InstantShare
{
    // This class is the HPIS mini-API.  It provides an interface to all the
    // details of communicating directly with an HPIS server.  No client-side
    // categorization or metadata association is provided by this class.
    public class InstantShareServerAPI
    {
        //
        // Constants
        //
        private const string _SERVICE_LIST_FILENAME = "hpis_services.xml";
        /// <summary>
        /// Both file names are joined to the DataDir registry value in InitializeCommonVariables.
        /// The service list file is read by InitializeServiceListArray and rewritten by
        /// CheckForUpdatedServiceList. The defaults file is read only for its discoveryURL element,
        /// and only when no discovery URL was set beforehand.
        /// </summary>
        private const string _DEFAULTS_FILENAME = "hpis_defaults.xml";
        /// <summary>
        /// All three keys are opened under HKEY_LOCAL_MACHINE. The first supplies DataDir. The
        /// second supplies the account, region, password, timeout, device, path, discovery and
        /// country settings. The third is read only for its value names, which SetFilter turns into
        /// SKU entries.
        /// </summary>
        private const string _REG_PATH_ISHARE = @"Software\MellaDor\DigitalImaging\InstantShare";
        private const string _REG_PATH_REMOTE = @"Software\MellaDor\DigitalImaging\Services\Remote";
        private const string _REG_PATH_SKU = @"Software\MellaDor\DigitalImaging\Services\SKU";
        /// <summary>
        /// Starting values for _DeviceType and _Path; the DeviceType and InteractivePath registry
        /// values or the matching properties replace them.
        /// </summary>
        private const string _DEFAULT_DEVICETYPE = "MellaDor#CUE60InstantShare"; 
        private const string _DEFAULT_PATH = "CUE30Client";
        /// <summary>
        /// Milliseconds. Also used as the sleep between checks while CheckJobStatus waits for
        /// discovery to finish.
        /// </summary>
        private const int _DEFAULT_WEBREQUEST_TIMEOUT = 30000;
        /// <summary>
        /// CheckJobStatus sleeps 10 s per round. An uploading job is queried only on rounds that
        /// are multiples of 6, about once a minute. A job still Finishing after more than 30
        /// finishing rounds (roughly 310 s) is marked Complete without a server answer.
        /// </summary>
        private const int _JOB_STATUS_SLEEP = 10000;
        private const int _JOB_STATUS_POLL_FREQ_UPLOAD = 6;
        private const int _JOB_STATUS_POLL_TIMEOUT = 30;
        public const int ServiceTypeOrderPrintsSnapfish = 3;
        public const int ServiceClassOrderPrints = 2;
        public const int ServiceClassOnlineProjects = 3;
        public const int ServiceClassOrderPosters = 4;
        public const int ServiceClassPrintTabOrderPrints = 10;
        public const int ServiceClassCreateTabOrderGifts = 20;
        public const int ServiceClassCreateTabOrderPosters = 21;
        public const int ServiceClassUnloaderOrderPrints = 30;
        /// <summary>
        /// These strings are candidates for the UIContext argument of GetServiceClassList, which
        /// keeps only classes whose UIContext attribute equals the argument exactly, case included.
        /// </summary>
        public const string ServiceClassUIContextShareTab = "ShareTab";
        public const string ServiceClassUIContextPrintTab = "PrintTab";
        public const string ServiceClassUIContextCreateTab = "CreateTab";

        //
        // Singleton access
        //
        static private InstantShareServerAPI _Instance;
        /// <summary>
        /// Shared tracing object. Members bracket their work with Begin/End calls under a method
        /// label and log intermediate values through it.
        /// </summary>
        private HPISTrace trace = HPISTrace.Instance;
		
        /// <summary>
        /// Lazily creates the single instance on first call. The constructor is private, so every
        /// caller shares the same fields, workers and job list through this method.
        /// </summary>
        static public InstantShareServerAPI Instance()
        {
			if(_Instance == null)
			{
                _Instance = new InstantShareServerAPI();			
            }
			return _Instance;

        }
		
        //
        // Member attributes
        //
        private string _DiscoveryURL =              "";
        private string _DataDir =                   "";
        private string _ServiceListFilename =       "";
        private string _DefaultsFilename =          "";
        /// <summary>
        /// CheckForUpdatedServiceList downloads a new list only when the server string compares
        /// greater. An empty client string, meaning no list loaded yet, loses to any non-empty
        /// server version.
        /// </summary>
        private string _ServiceListClientVersion =  "";
        private string _ServiceListServerVersion =  "";
        /// <summary>
        /// All of these come from the discovery document except _TransferURL, which CreateJob
        /// copies from the server's ticket response before each job's upload.
        /// </summary>
        private string _ListenerAuthURL =           "";
        private string _ListenerIntentURL =         "";
        private string _ListenerJobURL =            "";
        private string _TransferURL =               "";
        /// <summary>
        /// GetWebRequest reads these. _UseProxy false forces an empty proxy, and a non-empty
        /// _ProxyServer is used as-is. Otherwise auto-configuration is tried, and
        /// _AutoProxyNoServer records that it yielded no server so that a discovery failure is
        /// reported as NetAutoproxy.
        /// </summary>
        private string _ProxyServer =               "";
        private bool _UseProxy =                    true; 
        private bool _AutoProxyNoServer =           false;
        /// <summary>
        /// The two Running flags keep QueueJob and RestartJobThread from starting duplicate
        /// workers. The update flags back ServiceListUpdateComplete and NewServiceListAvailable.
        /// The two Initialized flags make the matching initializers do their work once, until
        /// StartServiceListUpdate(true) clears them.
        /// </summary>
        private bool _ProcessJobsThreadRunning =    false;
        private bool _JobStatusThreadRunning =      false;
        private bool _UpdateServiceListStarted =    false;
        private bool _UpdateServiceListComplete =   false;
        /// <summary>
        /// Starts true so the first list access loads the file from disk. It is set again after a
        /// new list is saved, and cleared whenever InitializeServiceListArray reloads.
        /// </summary>
        private bool _NewServiceListAvailable =     true;
        private bool _ServerVariablesInitialized =  false;
        private bool _CommonVariablesInitialized =  false;
        /// <summary>
        /// Stays "Unknown" until a discovery document is parsed. _ServerStatusURL receives the
        /// status element's url attribute only for non-OK statuses.
        /// </summary>
        private string _ServerStatus =              "Unknown";
        private string _ServerStatusURL =           ""; 
        private string _InteractiveURL =            "";
        private string _RegistrationURL =           "";
        private string _TicketURL =                 "";
        /// <summary>
        /// When true, AugmentFileList attaches a random GUID-based value instead of the file's MD5.
        /// </summary>
        private bool _UseBogusHashcodes =           false;
        /// <summary>
        /// Rebuilt by SetCommonPostData on every GetPostData call from the current account, filter
        /// and locale values.
        /// </summary>
        private string _CommonPostData =            "";
        private string _ClientType =                "";
        private string _Username =                  "";
        /// <summary>
        /// Holds the registry Password value after it has passed through the Rot13 object. It is
        /// sent in post data, request tickets and listener logins.
        /// </summary>
        private string _Password =                  "";
        private string _Realm =                     "";
        private string _Region =                    "";
        private string _Filter =                    "";
        private string _Country =                   "";
        private string _Language =                  "";
        /// <summary>
        /// Credential returned in the CreateJob ticket; it is sent as the ND6_AUTHTICKET cookie on
        /// that job's uploads.
        /// </summary>
        private string _AuthCred =                  "";
        private string _DeviceType =                _DEFAULT_DEVICETYPE;
        private string _Path =                      _DEFAULT_PATH;
        /// <summary>
        /// Milliseconds. GetWebRequest treats 0 as no timeout and leaves the WebRequest default for
        /// negative values.
        /// </summary>
        private int _WebRequestTimeout =            _DEFAULT_WEBREQUEST_TIMEOUT;        
        private Thread _ServiceListUpdateThread;
        /// <summary>
        /// A random GUID used as a sentinel. _CurrentJobGuid equals it whenever no job is
        /// uploading, so JobStatus does not push uploader byte counts into any job.
        /// </summary>
        private System.Guid _NoCurrentJobGuid =     System.Guid.NewGuid();
        private System.Guid _CurrentJobGuid;

        // Data objects
        private ServiceInfo[] _ServiceListArray;
        /// <summary>
        /// Parallel caches built from the list file by InitializeServiceListArray. Each class entry
        /// holds ServiceInfo references resolved from the service array.
        /// </summary>
        private ServiceClassInfo[] _ServiceClassListArray;

        // Job processing functionality objects
        private JobList Jobs = new JobList();
        /// <summary>
        /// The one uploader is reused across jobs and files, so its URL, cookie and form variables
        /// are set again before each job and each file. The property setters push proxy and timeout
        /// settings into it.
        /// </summary>
        private ISUploader _Uploader     = new ISUploader();
        private ISDownsampler _Downsampler = new ISDownsampler();

        //
        // Constructor
        //
        private InstantShareServerAPI()
        {
            trace.Begin("HPISAPI.InstantShareServerAPI");

            // Only the sentinel is set here; every other setting is loaded lazily on first use.
            _CurrentJobGuid = _NoCurrentJobGuid;

            trace.End("HPISAPI.InstantShareServerAPI");
        }

        //
        // Public methods
        //
        public string GetPostData(string xmlFileList, string ServiceType)
        {
            // Builds a form-style string. It starts with the account, filter, locale, path and
            // device fields from SetCommonPostData, then adds the file list with FileHash
            // elements, then the service type, each URL-encoded. Because every listed file is
            // hashed, the cost grows with total file size.
            trace.Begin("HPISAPI.GetPostData");

            SetCommonPostData();

            string strPostData = _CommonPostData;
            strPostData += "&FileList=" + HttpUtility.UrlEncode(AugmentFileList( xmlFileList));
            strPostData += "&ServiceType=" + HttpUtility.UrlEncode(ServiceType);

            trace.End("HPISAPI.GetPostData");
            return strPostData;
        }

        public bool QueueJob(ServicePhotoShare ps, string FileList, bool bDownsample)
        {
            // Copies the caller's share fields, including Message, into a new ticket
            // Service/PhotoShare object, with ServiceType converted to text, and then defers to
            // the Service overload.
            trace.Begin("HPISAPI.QueueJob (ServicePhotoShare)");

            trace.Log("HPISAPI.QueueJob (ServicePhotoShare)", "From = " + ps.From);
            trace.Log("HPISAPI.QueueJob (ServicePhotoShare)", "To = " + ps.To);
            trace.Log("HPISAPI.QueueJob (ServicePhotoShare)", "Subject = " + ps.Subject);
            trace.Log("HPISAPI.QueueJob (ServicePhotoShare)", "EmailStyle = " + ps.EmailStyle);
            trace.Log("HPISAPI.QueueJob (ServicePhotoShare)", "ServiceType = " + ps.ServiceType.ToString());
            trace.Log("HPISAPI.QueueJob (ServicePhotoShare)", "DeviceType = " + ps.DeviceType);
            trace.Log("HPISAPI.QueueJob (ServicePhotoShare)", "Downsample = " + bDownsample.ToString());
            trace.Log("HPISAPI.QueueJob (ServicePhotoShare)", "FileList = " + FileList);

            IXVEVO.DeviceEServices.ServiceTicket.Service ServiceObj = new IXVEVO.DeviceEServices.ServiceTicket.Service();
            ServiceObj.PhotoShare = new IXVEVO.DeviceEServices.ServiceTicket.PhotoShare();
            ServiceObj.PhotoShare.From = ps.From;
            ServiceObj.PhotoShare.To = ps.To;
            ServiceObj.PhotoShare.Subject = ps.Subject;
            ServiceObj.PhotoShare.Message = ps.Message;
            ServiceObj.PhotoShare.EmailStyle = ps.EmailStyle;
            ServiceObj.PhotoShare.ServiceType = ps.ServiceType.ToString();
            ServiceObj.PhotoShare.DeviceType = ps.DeviceType;

            bool retVal = QueueJob( ServiceObj, FileList, bDownsample );

            trace.End("HPISAPI.QueueJob (ServicePhotoShare)");
            return retVal;

        } // QueueJob

        public bool QueueJob( IXVEVO.DeviceEServices.ServiceTicket.Service ServiceObj, string FileList, bool bDownsample )
        {
            // Makes sure both workers exist before the job is stored. Under the instance lock, a
            // ProcessJobsThread work item is queued unless the upload worker runs, and a
            // JobStatusThread item unless the status loop runs. If a QueueUserWorkItem call
            // reports failure, the job is not added and false is returned.
            trace.Begin("HPISAPI.QueueJob (Service)");
            bool OK = true;

            // Monitor.Enter/Exit on the instance is the lock every guarded method here uses.
            // Monitor is reentrant, so ProcessJob can call InitializeServerVariables, which locks
            // again, while already holding it.
            Monitor.Enter( this ); //lock(this)
            try
            {
                // The Running flag is set only once ProcessJob holds the lock and discovery has
                // succeeded, so two quick calls can queue two work items. ProcessJob's own check
                // under the lock makes the later one exit.
                if( !_ProcessJobsThreadRunning &&
                    !ThreadPool.QueueUserWorkItem(new WaitCallback(ProcessJobsThread), this) )
                {
                    OK = false;
                }

                if( !_JobStatusThreadRunning )
                {
                    if( OK && !ThreadPool.QueueUserWorkItem(new WaitCallback(JobStatusThread), this) )
                    {
                        OK = false;
                    }
                }
            }
            finally
            {
        Monitor.Exit( this );
            }

            if( OK )
            {
                // FileList must be XML with FileProperties children under a FileList root, and
                // their count becomes the job's total image count. Invalid XML throws to the
                // caller after the workers may already have been queued.
                XmlDocument xdFileList = new XmlDocument();
                xdFileList.LoadXml(FileList);
                XmlNodeList xnlFiles = xdFileList.SelectNodes("/FileList/FileProperties");
                int TotalImages =  xnlFiles.Count;

                // The job's identifier is the PhotoShare subject, or empty text for services
                // without one.
                Jobs.AddNewJob(GetIdentifier(ServiceObj), ServiceObj, FileList, TotalImages, bDownsample);
            }

            trace.End("HPISAPI.QueueJob (Service)");
            return OK;
        }

        public void RetryJob(Guid ServerJobID)
        {
            // Restarts the upload worker if it is not running, for example after ProcessJob's
            // catch ended its loop, and then puts the server job ID on the job list's retry queue.
            trace.Begin("HPISAPI.RetryJob");

            RestartJobThread();
            Jobs.AddJobToRetryQueue(ServerJobID);

            trace.End("HPISAPI.RetryJob");
        }

        public void RestartJobThread()
        {
            // Same guard as in QueueJob, but the result of QueueUserWorkItem is ignored and the
            // status worker is not touched.
            Monitor.Enter( this ); //lock(this)
            try
            {
                if( !_ProcessJobsThreadRunning )
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(ProcessJobsThread), this);
                }
            }
            finally
            {
        Monitor.Exit( this );
            }
        }

        public bool InitializeServerVariables()
        {
            // Runs discovery once. It loads common settings, fetches the discovery document and,
            // on status OK, copies its URLs into fields and checks the service list version. The
            // whole body holds the instance lock, including any list download, so other locked
            // calls wait. Each failure raises one OnError event typed by cause and returns false
            // with the flag still clear, so the next call retries.
            trace.Begin("HPISAPI.InitializeServerVariables");
            Monitor.Enter( this ); //lock(this)

            try
            {
                // Returning inside the try still runs the finally block, which releases the lock.
                if (_ServerVariablesInitialized)
                {
                    trace.End("HPISAPI.InitializeServerVariables");
                    return true;
                }
            
                try
                {
                    // InitializeCommonVariables catches and reports its own failures. Discovery
                    // then goes on with whatever fields were set, and an empty discovery URL makes
                    // the request below fail as a connection error.
                    InitializeCommonVariables();
                }
                catch (Exception ex)
                {
                    trace.Exception("HPISAPI.InitializeServerVariables", ex);
                    ErrorEvent(ex, HPISErrorEventArgs.ErrorType.Other);
                    return false;
                }

                Stream sDiscovery;
                try
                {
                    // Language is appended as an extra query parameter, so the discovery URL is
                    // expected to contain a query string already; for "en" the request goes to
                    // DiscoveryURL + "&lang=en".
                    string urlDiscovery = _DiscoveryURL + "&lang=" + _Language;
                    WebRequest reqDiscovery = GetWebRequest(urlDiscovery);
                    trace.Log("HPISAPI.InitializeServerVariables", "Discovery URL = " + _DiscoveryURL);

                    sDiscovery = reqDiscovery.GetResponse().GetResponseStream();
                }
                catch (Exception ex)
                {
                    trace.Exception("HPISAPI.InitializeServerVariables", ex);
                    // GetWebRequest sets _AutoProxyNoServer when auto-configuration gave no proxy.
                    // A failure in that state is reported as an autoproxy problem with a
                    // replacement exception instead of the network error.
                    if (_AutoProxyNoServer)
                    {
                        trace.Log("HPISAPI.InitializeServerVariables", "Likely AutoProxy problem; creating new exception");
                        ex = new Exception("Autoproxy problem");
                        ErrorEvent(ex, HPISErrorEventArgs.ErrorType.NetAutoproxy);
                    }
                    else
                    {
                        ErrorEvent(ex, HPISErrorEventArgs.ErrorType.NetConnect);
                    }
                    return false;
                }

                try
                {
                    XmlDocument xdServerMetadata = new XmlDocument();
                    xdServerMetadata.Load(sDiscovery);

                    // A missing status element makes the next line throw, which the outer catch
                    // reports as ErrorType.Other.
                    XmlNode xnStatus = xdServerMetadata.SelectSingleNode("/serviceInstance/status");
                    _ServerStatus = xnStatus.InnerText;

                    // Case-insensitive, so "ok" also counts as available. Every element read below
                    // must exist, or the NullReferenceException is reported as ErrorType.Other and
                    // the instance stays uninitialized.
                    if (string.Compare(_ServerStatus, "OK", true) == 0)
                    {
                        xnStatus = xdServerMetadata.SelectSingleNode("/serviceInstance/interactiveURL");
                        _InteractiveURL = xnStatus.InnerText;

                        xnStatus = xdServerMetadata.SelectSingleNode("/serviceInstance/registrationURL");
                        _RegistrationURL = xnStatus.InnerText;

                        xnStatus = xdServerMetadata.SelectSingleNode("/serviceInstance/clientType");
                        _ClientType = xnStatus.InnerText;

                        xnStatus = xdServerMetadata.SelectSingleNode("/serviceInstance/auth/listener");
                        _ListenerAuthURL = xnStatus.InnerText;

                        xnStatus = xdServerMetadata.SelectSingleNode("/serviceInstance/intent/listener");
                        _ListenerIntentURL = xnStatus.InnerText;

                        xnStatus = xdServerMetadata.SelectSingleNode("/serviceInstance/job/listener");
                        _ListenerJobURL = xnStatus.InnerText;

                        xnStatus = xdServerMetadata.SelectSingleNode("/serviceInstance/ticketURL");
                        _TicketURL = xnStatus.InnerText;

                        // ServiceListVersion is optional. When present, the version check and any
                        // download run here, still inside the lock.
                        xnStatus = xdServerMetadata.SelectSingleNode("/serviceInstance/ServiceListVersion");
                        if (xnStatus != null)
                        {
                            _ServiceListServerVersion = xnStatus.InnerText;
                            CheckForUpdatedServiceList();
                        }

                    }
                    else // Status is anything other than "OK"
                    {
                        // If status is anything other than "OK", the xml doc holds only the
                        // service list version, the status, messages and an empty update element.
                        // In this case we must return an error event so that we don't try to get info from a non-existent xml node
                        
                        // The wrinkle is that the URL for client error is contained in an attribute of the
                        // 'status' element.  We capture that here
                        foreach (XmlAttribute xa in xnStatus.Attributes)
                        {
                            if (string.Compare(xa.Name, "url", true) == 0)
                            {
                                _ServerStatusURL = xa.Value;
                            }
                        }
                        // Case-sensitive: only the exact text Discontinued yields ISDiscontinued.
                        // Any other non-OK status, including a differently cased one, yields
                        // ISUnavailable.
                        if (_ServerStatus == "Discontinued")
                        {
                            Exception e = new Exception("IXVEVO Instant Share has been discontinued.  Status = " + _ServerStatus);
                            ErrorEvent(e, HPISErrorEventArgs.ErrorType.ISDiscontinued);
                        }
                        else
                        {
                            Exception e = new Exception("IXVEVO Instant Share is unavailable.  Status = " + _ServerStatus);
                            ErrorEvent(e, HPISErrorEventArgs.ErrorType.ISUnavailable);
                        }
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    trace.Exception("InitializeServerVariables", ex);
                    ErrorEvent(ex, HPISErrorEventArgs.ErrorType.Other);
                    return false;
                }

                // Reached only when the status was OK and every required element was read.
                _ServerVariablesInitialized = true;
            }
            finally
            {
        Monitor.Exit( this );
            }

            trace.End("HPISAPI.InitializeServerVariables");
            return true;
        }

        public void StartServiceListUpdate(bool ForceUpdate)
        {
            // Runs discovery on a new dedicated thread and returns at once; callers poll
            // ServiceListUpdateComplete. ForceUpdate clears both initialized flags so registry
            // settings and discovery are read again. It also sets the client version to "00000000"
            // so any larger server version triggers a download.
            trace.Begin("HPISAPI.StartServiceListUpdate");
            trace.Log("HPISAPI.StartServiceListUpdate", "ForceUpdate = " + ForceUpdate.ToString());

            if (ForceUpdate)
            {
                _ServerVariablesInitialized = false;
                _CommonVariablesInitialized = false;
                _ServiceListClientVersion = "00000000";
            }

            // Cleared before the thread starts so a poll never sees the previous run's completion.
            _UpdateServiceListComplete = false;
            // Each call creates a new thread and replaces the stored reference, so
            // CancelServiceListUpdate can reach only the latest one.
            _ServiceListUpdateThread = new Thread(new ThreadStart(ServiceListUpdateThreadProc));
            _ServiceListUpdateThread.Start();

            trace.End("HPISAPI.StartServiceListUpdate");
        }

        public void StartServiceListUpdate()
        {
            trace.Begin("HPISAPI.StartServiceListUpdate");

            StartServiceListUpdate(false);

            trace.End("HPISAPI.StartServiceListUpdate");
        }

        public void CancelServiceListUpdate()
        {
            trace.Begin("HPISAPI.CancelServiceListUpdate");

            // Abort is requested only for the most recently started update thread; nothing happens
            // if none was ever started.
            if (_ServiceListUpdateThread != null)
            {
                _ServiceListUpdateThread.Abort();
            }

            trace.End("HPISAPI.CancelServiceListUpdate");
        }

        public ServiceInfo GetServiceInfo(int ServiceType)
        {
            // Linear search by ServiceType that returns the first match, or null when none
            // matches. The list file is loaded first if it was never loaded or a newer one was
            // saved, and a missing or malformed file throws to the caller.
            trace.Begin("HPISAPI.GetServiceInfo");

            ServiceInfo returnServiceInfo = null;
            if (_ServiceListArray == null || _NewServiceListAvailable)
            {
                InitializeServiceListArray();
            }

            foreach (ServiceInfo myService in _ServiceListArray)
            {
                if (myService.ServiceType == ServiceType)
                {
                    returnServiceInfo = myService;
                    break;
                }
            }

            trace.End("HPISAPI.GetServiceInfo");
            return returnServiceInfo;
        }

        public ServiceClassInfo GetServiceClassInfo(int ServiceClass)
        {
            // Same lookup as GetServiceInfo, over the class cache by ServiceClass number,
            // returning null when no class matches.
            trace.Begin("HPISAPI.GetServiceClassInfo");

            ServiceClassInfo returnServiceClassInfo = null;
            if (_ServiceClassListArray == null || _NewServiceListAvailable)
            {
                InitializeServiceListArray();
            }

            foreach (ServiceClassInfo myServiceClassInfo in _ServiceClassListArray)
            {
                if (myServiceClassInfo.ServiceClass == ServiceClass)
                {
                    returnServiceClassInfo = myServiceClassInfo;
                    break;
                }
            }

            trace.End("HPISAPI.GetServiceClassInfo");
            return returnServiceClassInfo;
        }

        public System.Collections.IEnumerable GetServiceClassList(string UIContext)
        {
            // A null or empty UIContext returns the cached array itself, so callers share it with
            // later lookups. Otherwise a new ArrayList holds the classes whose UIContext matches
            // exactly; "PrintTab" keeps only PrintTab classes and gives an empty list if there are
            // none.
            trace.Begin("HPISAPI.GetServiceClassList");

            InitializeCommonVariables();
            if (_ServiceClassListArray == null || _NewServiceListAvailable)
            {
                InitializeServiceListArray();
            }

            if (UIContext == null || UIContext.Length == 0)
            {
                trace.End("HPISAPI.GetServiceClassList");
                return _ServiceClassListArray;
            }

            else
            {
                System.Collections.ArrayList returnArray = new  System.Collections.ArrayList();
                foreach (ServiceClassInfo myServiceClassInfo in _ServiceClassListArray)
                {
                    if (myServiceClassInfo.UIContext == UIContext)
                    {
                        returnArray.Add(myServiceClassInfo);
                    }
                }

                trace.End("HPISAPI.GetServiceClassList");
                return returnArray;
            }

        }

        //
        // Event emit wrapper so mgr won't need to know about private delegate
        //
        public void AddOnError(EventHandler handler)
        {
          // OnError is private, so these wrappers are the only way to subscribe. Handlers run
          // synchronously on whichever thread raised the error, including both workers and the
          // update thread.
          trace.Begin("HPISAPI.AddOnError");
          OnError += handler;
          trace.End("HPISAPI.AddOnError");
        }

        public void RemoveOnError(EventHandler handler)
        {
          trace.Begin("HPISAPI.RemoveOnError");
          OnError -= handler;
          trace.End("HPISAPI.RemoveOnError");
        }

        //
        // Properties
        //
        public ServiceInfo[] ServiceList
        {
            get
            {
                // Returns the cached array while it is current; otherwise it reloads from the list
                // file. InitializeServiceListArray rebuilds both caches, so reading either
                // property refreshes both.
                trace.Begin("HPISAPI.ServiceList(get)");
                InitializeCommonVariables();
                if (_ServiceListArray != null && !_NewServiceListAvailable)
                {
                    return _ServiceListArray;
                }
                InitializeServiceListArray();
                _NewServiceListAvailable = false;
                trace.End("HPISAPI.ServiceList(get)");
                return _ServiceListArray;
            }
        }

        public ServiceClassInfo[] ServiceClassList
        {
            get
            {
                trace.Begin("HPISAPI.ServiceClassList(get)");
                InitializeCommonVariables();
                if (_ServiceClassListArray != null && !_NewServiceListAvailable)
                {
                    return _ServiceClassListArray;
                }
                InitializeServiceListArray();
                _NewServiceListAvailable = false;
                trace.End("HPISAPI.ServiceClassList(get)");
                return _ServiceClassListArray;
            }
        }

        public bool ServiceListUpdateComplete
        {
            get
            {
                // Becomes true once the update thread's discovery call has returned, whether it
                // succeeded or not.
                trace.Begin("HPISAPI.ServiceListUpdateComplete(get)");
                trace.End("HPISAPI.ServiceListUpdateComplete(get)");
                return _UpdateServiceListComplete;
            }
        }

        public bool NewServiceListAvailable
        {
            get
            {
                // If no background update was started, this getter runs discovery synchronously,
                // blocking on the network and the lock, and reports false on failure. Otherwise it
                // returns the flag, which is also true before any list has been loaded.
                trace.Begin("HPISAPI.NewServiceListAvailable(get)");

                if ((_UpdateServiceListStarted == false) &&
                    (InitializeServerVariables() == false))
                {
                    trace.End("HPISAPI.NewServiceListAvailable(get)");
                    return false;
                }

                trace.End("HPISAPI.NewServiceListAvailable(get)");
                return _NewServiceListAvailable;
            }
        }

        public string DiscoveryURL
        {
            get
            {
                // Reading forces common initialization, so it returns the registry or
                // defaults-file value. A registry DiscoveryURL value replaces even one set through
                // this property before first use. Setting it later affects discovery only while
                // the server variables are uninitialized.
                trace.Begin("HPISAPI.DiscoveryURL(get)");
                InitializeCommonVariables();
                trace.End("HPISAPI.DiscoveryURL(get)");
                return _DiscoveryURL;
            }
            set
            {
                trace.Begin("HPISAPI.DiscoveryURL(set)");
                _DiscoveryURL = value;
                trace.End("HPISAPI.DiscoveryURL(set)");
            }
        }

        public string ServerStatus
        {
            get
            {
                // These getters return values cached by the last discovery attempt and never
                // trigger initialization themselves.
                trace.Begin("HPISAPI.ServerStatus(get)");
                trace.End("HPISAPI.ServerStatus(get)");
                return _ServerStatus;
            }
        }

        public string ServerStatusURL
        {
            get
            {
                trace.Begin("HPISAPI.ServerStatusURL(get)");
                trace.End("HPISAPI.ServerStatusURL(get)");
                return _ServerStatusURL;
            }
        }

        public string RegistrationURL
        {
            get
            {
                trace.Begin("HPISAPI.RegistrationURL(get)");
                trace.End("HPISAPI.RegistrationURL(get)");
                return _RegistrationURL;
            }
        }

        public string InteractiveURL
        {
            get
            {
                trace.Begin("HPISAPI.InteractiveURL(get)");
                trace.End("HPISAPI.InteractiveURL(get)");
                return _InteractiveURL;
            }
        }

        public bool UseProxy
        {
            set
            {
                // Write-only. The value is copied to the uploader and read by GetWebRequest for
                // every later request; requests already created keep their proxy.
                trace.Begin("HPISAPI.UseProxy(set)");

                trace.Log("HPISAPI.UseProxy(set)", "Setting UseProxy to: " + value.ToString());
                _UseProxy = value;
                _Uploader.UseProxy = value;

                trace.End("HPISAPI.UseProxy(set)");
            }
        }

        public string ProxyServer
        {
            get
            {
                trace.Begin("HPISAPI.ProxyServer(get)");
                trace.End("HPISAPI.ProxyServer(get)");
                return _ProxyServer;
             }
            set
            {
                // GetWebRequest also assigns this when auto-configuration finds a proxy, so later
                // requests use the configured-server branch. The listener clients in
                // CheckJobStatus and CheckForUpdatedServiceList get a WebProxy whenever this is
                // non-empty.
                trace.Begin("HPISAPI.ProxyServer(set)");

                trace.Log("HPISAPI.ProxyServer(set)", "Setting proxy server to: " + value);
                _ProxyServer = value;
                _Uploader.ProxyServer = value;

                trace.End("HPISAPI.ProxyServer(set)");
            }
         
        }

        public int WebTimeout
        {
            get
            {
                // Exposed in seconds, stored in milliseconds. Setting 45 stores 45000 here and in
                // the uploader, and reading returns 45000/1000 = 45. A WebTimeout registry value
                // read at first common initialization replaces the stored value.
                trace.Begin("HPISAPI.WebTimeout(get)");
                trace.End("HPISAPI.WebTimeout(get)");
                return _WebRequestTimeout/ 1000;
            }
            set
            {
                trace.Begin("HPISAPI.WebTimeout(set)");
                _WebRequestTimeout = value * 1000;
                _Uploader.WebTimeout = value * 1000;
                trace.End("HPISAPI.WebTimeout(set)");
            }
        }

        public string DeviceType
        {
            get
            {
                // Sent in post data and in GetServiceList requests; a DeviceType registry value
                // replaces it at first common initialization.
                trace.Begin("HPISAPI.DeviceType(get)");
                trace.End("HPISAPI.DeviceType(get)");
                return _DeviceType;
            }
            set
            {
                trace.Begin("HPISAPI.DeviceType(set)");
                _DeviceType = value;
                trace.End("HPISAPI.DeviceType(set)");
            }
        }

        public string InteractivePath
        {
            get
            {
                // Sent as the Path field of the post data; an InteractivePath registry value
                // replaces it at first common initialization.
                trace.Begin("HPISAPI.InteractivePath(get)");
                trace.End("HPISAPI.InteractivePath(get)");
                return _Path;
            }
            set
            {
                trace.Begin("HPISAPI.InteractivePath(set)");
                _Path = value;
                trace.End("HPISAPI.InteractivePath(set)");
            }
        }

        public string JobStatus()
        {
            // Copies the uploader's sent-byte count into the current job before returning the job
            // list's status text, so the status reflects progress within the file being sent.
            trace.Begin("HPISAPI.JobStatus");
            if (_CurrentJobGuid != _NoCurrentJobGuid)
            {
                Jobs.SetJobCurrentImageBytesSent(_CurrentJobGuid, _Uploader.m_UploadSentBytes);
            }
            trace.End("HPISAPI.JobStatus");
            return Jobs.GetJobListStatus();
        }

        public bool ServerVariablesInitialized
        {
            get
            {
                trace.Begin("HPISAPI.ServerVariablesInitialized(get)");
                trace.End("HPISAPI.ServerVariablesInitialized(get)");
                return _ServerVariablesInitialized;
            }
        }

        public bool UseBogusHashcodes
        {
            get
            {
                // AugmentFileList reads this for each file, so a change affects only file lists
                // augmented afterwards.
                trace.Begin("HPISAPI.UseBogusHashcodes(get)");
                trace.End("HPISAPI.UseBogusHashcodes(get)");
                return _UseBogusHashcodes;
            }
            set
            {
                trace.Begin("HPISAPI.UseBogusHashcodes(set)");
                _UseBogusHashcodes = value;
                trace.End("HPISAPI.UseBogusHashcodes(set)");
            }
        }

        //
        // Thread procs
        //
        static private void ProcessJobsThread(object o)
        {
            // Thread-pool entry points receive the instance as their state object and hand over to
            // the instance method.
            InstantShareServerAPI mgr = (InstantShareServerAPI)o;
            mgr.ProcessJob();
        }

        private void ProcessJob()
        {
            // Upload worker. After claiming the running flag, it loops taking jobs from the job
            // list, creates each on the server, uploads its files one by one, and moves its state
            // through Starting and Uploading to Finishing or Failed. A response not starting with
            // "200" fails only that job and the loop continues. An exception fails the job, raises
            // OnError, clears the flag and ends the worker.
            trace.Begin("HPISAPI.ProcessJob");

            Monitor.Enter( this ); //lock(this)
            try
            {
                // A second work item, or a restart while a worker already runs, exits without
                // touching any job.
                if( _ProcessJobsThreadRunning )
                {
                    trace.Log("HPISAPI.ProcessJob", "ProcessJob running on another thread; exiting");
                    trace.End("HPISAPI.ProcessJob");
                    return;
                }

                // Discovery must succeed before any job runs. On failure the worker exits without
                // setting the flag, and queued jobs wait until QueueJob, RetryJob or
                // RestartJobThread starts another worker.
                if( !InitializeServerVariables() )
                {
                    trace.Log("HPISAPI.ProcessJob", "Problem with InitializeServerVariables");
                    trace.End("HPISAPI.ProcessJob");
                    return;
                }

                _ProcessJobsThreadRunning = true;
            }
            finally
            {
        Monitor.Exit( this );
            }

            // Declared outside the loop so the catch block can see the last file pair. The two
            // differ only when the file in hand was a downsampled copy.
            string OrigFile = "";
            string fileUploaded = "";
            Guid currentJobGuid;

            while (true)
            {
                // Reset to the sentinel while waiting for a job, so JobStatus does not charge
                // uploader bytes to a finished job.
                _CurrentJobGuid = _NoCurrentJobGuid;
                trace.Log("HPISAPI.ProcessJob", "Calling GetNextJob");
                currentJobGuid = Jobs.GetNextJob();
                trace.Log("HPISAPI.ProcessJob", "Got a job: " + currentJobGuid.ToString());
                _CurrentJobGuid = currentJobGuid;

                bool ErrorProcessingThisJob = false;

                try
                {
                    Jobs.SetJobState(currentJobGuid, JobStates.Starting);

                    // create the job on the server
                    Guid ServerJobID = CreateJob(currentJobGuid);

                    // Before this state change, CreateJob has stored the server job ID, the upload
                    // file list, the credential and the transfer URL. Network or parse failures
                    // there jump to the catch.
                    Jobs.SetJobState(currentJobGuid, JobStates.Uploading);

                    // set up the upload process
                    XmlDocument xdFileList = new XmlDocument();
                    // This is the list returned by the server, which can hold fewer entries than
                    // the list the job was queued with.
                    string strFileList = Jobs.GetJobUploadFileList(currentJobGuid);
                    xdFileList.LoadXml(strFileList);

                    long lTotalBytes = 0;

                    XmlNodeList xnlBytes = xdFileList.SelectNodes("/FileList/FileProperties/SizeInBytes");
                    foreach( XmlNode xnBytes in xnlBytes )
                    {
                        // Each SizeInBytes must parse as an Int32; larger or non-numeric text
                        // throws and fails the job. For example, 2,000,000 + 3,500,000 gives a
                        // total of 5,500,000 bytes.
                        lTotalBytes += Convert.ToInt32(xnBytes.InnerText);
                    }
                    Jobs.SetJobUploadBytesTotal(currentJobGuid, lTotalBytes);

                    XmlNodeList xnlFileProperties = xdFileList.SelectNodes("/FileList/FileProperties");
                    // The cookie is scoped to the transfer URL's host and carries the credential
                    // from CreateJob. The server job ID goes with every upload as collection_id.
                    string strDomain = new Uri(_TransferURL).Host;
                    _Uploader.AddCookie("ND6_AUTHTICKET", _AuthCred, "/", strDomain );
                    _Uploader.URL = _TransferURL;
                    _Uploader.AddFormVariable("collection_id", ServerJobID.ToString());

                    // Images the server already holds count as done. With 10 queued images and 4
                    // in the upload list, numbering starts at 6 and the loop reports 7 through 10.
                    int UploadCompleteImages = Jobs.GetJobImagesTotal(currentJobGuid) - xnlFileProperties.Count;
                    Jobs.SetJobCurrentImageNum(currentJobGuid, UploadCompleteImages);

                    trace.Log("HPISAPI.ProcessJob", "Number of files to upload: " + xnlFileProperties.Count.ToString());
                    // With nothing left to upload, the job's percent-complete factor is set to 50
                    // before the job moves to Finishing.
                    if (xnlFileProperties.Count == 0)
                    {
                        Jobs.SetJobUploadPercentCompleteFactor(currentJobGuid, 50);
                    }

                    bool downsample = Jobs.GetJobDownsample(currentJobGuid);
                    // Stays "original" for every file of a job that is not downsampled. For a
                    // downsampled job it takes each file's ViewName, which DownsampleFile may
                    // change through the ref argument.
                    string uploadViewName = "original";
                    // iterate over all photos and upload them
                    foreach (XmlNode xnFileProperties in xnlFileProperties)
                    {
                        UploadCompleteImages++;

                        // FileName, Title, FileHash, ViewName and SizeInBytes are all required; a
                        // missing element throws and fails the job.
                        XmlNode xn = xnFileProperties.SelectSingleNode("FileName");
                        OrigFile = xn.InnerText;

                        xn = xnFileProperties.SelectSingleNode("Title");
                        string strImageTitle = xn.InnerText;

                        xn = xnFileProperties.SelectSingleNode("FileHash");
                        string hash = xn.InnerText;

                        xn = xnFileProperties.SelectSingleNode("ViewName");
                        string viewName = xn.InnerText;

                        xn = xnFileProperties.SelectSingleNode("SizeInBytes");
                        // LastBytes is the listed size of the original. OriginalBytes ends up as
                        // the size of the file actually sent, which is the downsampled copy when
                        // downsampling.
                        long LastBytes = Convert.ToInt32(xn.InnerText);
                        long OriginalBytes = LastBytes;

                        if (downsample)
                        {
                            trace.Log("HPISAPI.ProcessJob", "Downsampling: " + OrigFile);
                            uploadViewName = viewName;
                            // DownsampleFile returns the path to send. When it differs from the
                            // original, it is treated as a temporary file and deleted after the
                            // upload.
                            fileUploaded = _Downsampler.DownsampleFile(OrigFile, ref uploadViewName);
                            FileInfo fi = new FileInfo (fileUploaded);
                            OriginalBytes = fi.Length;
                        }
                        else
                        {
                            fileUploaded = OrigFile;
                        }

                        // Update job status to display the filename being processed for upload 
                        // and the un/downsized file sizes
                        Jobs.SetJobCurrentImageBytesOriginal(currentJobGuid, LastBytes);
                        // Listed size and sent size are recorded separately, for example 4,000,000
                        // listed and 900,000 after downsampling.
                        Jobs.SetJobCurrentImageBytesActual(currentJobGuid, OriginalBytes);
                        Jobs.SetJobCurrentImageNum(currentJobGuid, UploadCompleteImages);
                        Jobs.SetJobCurrentImageName(currentJobGuid, OrigFile);

                        // Form variables are set on the shared uploader before each UploadFile
                        // call.
                        _Uploader.AddFormVariable("file_hash", hash);
                        _Uploader.AddFormVariable("view_name", uploadViewName);
                        _Uploader.AddFormVariable("file_title", strImageTitle);

                        trace.Log("HPISAPI.ProcessJob", "Uploading: " + fileUploaded);
                        _Uploader.UploadFile(fileUploaded);

                        // delete the temporary file that was created by downsampling (but not if they equal)
                        if (fileUploaded != OrigFile)
                        {
                            // Deleted before the response is checked, so the temporary copy is
                            // gone whether the upload succeeded or not.
                            File.Delete(fileUploaded);
                        }

                        string strUploadResponse = _Uploader.Response;

                        trace.Log("HPISAPI.ProcessJob", "Response: " + strUploadResponse);
                        // Success means the response text begins with 200, so "200 OK" passes. A
                        // response starting otherwise, even one containing 200 later, fails the
                        // job, stores the response as its message and skips the job's remaining
                        // files.
                        if (strUploadResponse.IndexOf("200") != 0)
                        {
                            ErrorProcessingThisJob = true;
                            Jobs.SetJobState(currentJobGuid, JobStates.Failed);
                            Jobs.SetJobExceptionMessage(currentJobGuid, strUploadResponse);
                            break;
                        }


                    }

                }
                catch (Exception ex)
                {
                    trace.Exception("HPISAPI.ProcessJob", ex);

                    // delete the temporary file that was created by downsampling (but not if they equal)
                    if (fileUploaded != OrigFile)
                    {
                        // Same cleanup as the normal path, for a failure after downsampling but
                        // before the delete above.
                        File.Delete(fileUploaded);
                    }

                    ErrorProcessingThisJob = true;
                    Jobs.SetJobState(currentJobGuid, JobStates.Failed);
                    Jobs.SetJobExceptionMessage(currentJobGuid, ex.Message);
                    if (ex.InnerException != null)
                    {
                        Jobs.SetJobExceptionInnerMessage(currentJobGuid, ex.InnerException.Message);
                    }
                    ErrorEvent(ex, HPISErrorEventArgs.ErrorType.JobProcessing);
                    // Clearing the flag and leaving the loop ends this worker; a later QueueJob,
                    // RetryJob or RestartJobThread call starts a new one.
                    _ProcessJobsThreadRunning = false;
                    break;
                }

                if (!ErrorProcessingThisJob)
                {
                    // Finishing means every file was sent. CheckJobStatus then polls the server
                    // until it reports a final status or the finishing limit passes.
                    Jobs.SetJobState(currentJobGuid, JobStates.Finishing);
                }
            }
        }

        private System.Guid CreateJob(System.Guid currentJobGuid)
        {
            // Sends a TaskCreateJob ticket with the member's credentials, an upload interface, the
            // queued file list with fresh hashes and the job's Service object. The response's
            // JobID is parsed as a GUID, which throws if malformed. Its file list, credential and
            // transfer URL are stored for the upload that follows; the last two are instance
            // fields shared with ProcessJob.
            trace.Begin("HPISAPI.CreateJob");

            IXVEVO.DeviceEServices.ServiceTicket.Service ServiceObj = Jobs.GetJobServiceInfo(currentJobGuid);

            string FileList = Jobs.GetJobOriginalFileList(currentJobGuid);
            // Hashes are computed from the files on disk at this point, so every file of the job
            // is read once before any upload starts.
            FileList = AugmentFileList(FileList);

            string TaskType = "IXVEVO.DeviceEServices.ServiceTicket.TaskCreateJob";

            Ticket T = GetResponseTicket(TaskType, false, true, FileList, ServiceObj);

            Guid ServerJobID = new Guid(T.Task.JobID);
            Jobs.SetJobServerJobID(currentJobGuid, ServerJobID);
            Jobs.SetJobUploadFileList(currentJobGuid, T.strFileList);

            _AuthCred = T.Authentication.Credentials;
            _TransferURL = T.Upload.TransferURL;

            trace.Log("HPISAPI.CreateJob","returning jobid: " + ServerJobID.ToString());
            trace.End("HPISAPI.CreateJob");

            return ServerJobID;
        }

        static private void JobStatusThread(object o)
        {
            InstantShareServerAPI mgr = (InstantShareServerAPI)o;
            mgr.CheckJobStatus();
        }

        private void CheckJobStatus()
        {
            // Status worker. It waits until discovery has succeeded, then each round walks the
            // active jobs, logs in to the auth listener and asks the job listener for each
            // selected job's status. Codes 0, 4 and 5 complete a job with its message and detail
            // URL, code 3 fails it, and other codes are only recorded. The loop has no exit path
            // of its own.
            trace.Begin("HPISAPI.CheckJobStatus");
            _JobStatusThreadRunning = true;

            while (!_ServerVariablesInitialized)
            {
                // If this thread is launched before the main thread finishes initializing server variables then
                // fall into a sleep loop til the Variables are set up
                Thread.Sleep(_DEFAULT_WEBREQUEST_TIMEOUT);
            }
            // Per-job round counters keyed by the local job GUID. Nothing removes entries, so they
            // grow with the number of jobs seen.
            Hashtable PollCount = new Hashtable();
            Hashtable FinishingPollCount = new Hashtable();

            while (true)
            {
                ArrayList ActiveJobs = Jobs.GetActiveJobs();
                trace.Log("HPISAPI.CheckJobStatus", "got " + ActiveJobs.Count.ToString() + " job(s)");

                foreach (Guid g in ActiveJobs)
                {
                    if (!PollCount.Contains(g))
                    {
                        PollCount[g] = 0;
                    }
                    // Counts every round a job is active, whatever its state; with a frequency of
                    // 6, an uploading job is queried on rounds 6, 12, 18 and so on.
                    int iPollCount = (int)PollCount[g] + 1;
                    PollCount[g] = iPollCount;

                    JobStates state = Jobs.GetJobState(g);
                    if (state == JobStates.Uploading &&
                        iPollCount % _JOB_STATUS_POLL_FREQ_UPLOAD != 0)
                    {
                        // While uploading, don't poll every (10 secs); poll every
                        // _JOB_STATUS_SLEEP * _JOB_STATUS_POLL_FREQ_UPLOAD secs
                        continue;
                    }

                    if (state == JobStates.Finishing)
                    {
                        // Counts only rounds spent in Finishing; on the 31st such round the job is
                        // marked Complete without asking the server.
                        FinishingPollCount[g] = (FinishingPollCount.Contains(g) ? (int)FinishingPollCount[g] : 0) + 1;
                    }

                    if (state == JobStates.Finishing &&
                        (int)FinishingPollCount[g] > _JOB_STATUS_POLL_TIMEOUT)
                    {
                        Jobs.SetJobState(g, JobStates.Complete);
                        continue;
                    }

                    Guid guidJobID = Jobs.GetJobServerJobID(g);

                    try
                    {
                        // A fresh login with the stored member credentials is done for every
                        // query, and the returned ticket authorizes the status call.
                        string authTicket = "";
                        ETMAuthWeb authListener = new ETMAuthWeb();
                        authListener.Url = _ListenerAuthURL;
                        if (ProxyServer.Length > 0)
                        {
                            authListener.Proxy = new WebProxy(ProxyServer);
                        }
                        authListener.MemberLogin(_Username, _Password, _Realm, _Language, _ClientType, ref authTicket);

                        int statusCode = -1;
                        ETMJobWeb jobWeb = new ETMJobWeb();
                        if (ProxyServer.Length > 0)
                        {
                            jobWeb.Proxy = new WebProxy(ProxyServer);
                        }
                        jobWeb.Url = _ListenerJobURL;
                        jobWeb.SessionInfoValue = new SessionInfo();
                        jobWeb.SessionInfoValue.AuthTicket = authTicket;
                        string statusMessage;
                        int numPrints;
                        string url;

                        jobWeb.Status(guidJobID.ToString(), out statusCode, out statusMessage, out numPrints, out url);
                        // The raw code is recorded for every answer. Codes outside the cases below
                        // leave the state unchanged, so the job is polled again.
                        Jobs.SetJobStatusCode(g, statusCode);
                        switch (statusCode)
                        {
                            case 0: // completed successfully
                            case 4: // completed with exception (may include cancelled order)
                            case 5: // orderable, but completed with exception (such as no or bad SKU)
                                Jobs.SetJobStatusMessage(g, statusMessage);
                                Jobs.SetJobDetailURL(g, url);
                                Jobs.SetJobState(g, JobStates.Complete);
                                break;

                            case 3: // failed
                                Jobs.SetJobState(g, JobStates.Failed);
                                Jobs.SetJobStatusMessage(g, statusMessage);
                                break;
                        }  // switch
                    }
                    catch (Exception)
                    {
                        // Keep polling if there is an error getting the status.
                        // Do not set the job state to failed.  There is no 
                        // reason to think that the job failed: we just failed
                        // to get the jobs current status.
                    }
                }

                // One sleep per round, after all active jobs are handled, so queries of any one
                // job are at least 10 seconds apart.
                Thread.Sleep(_JOB_STATUS_SLEEP);
            }
        }

        //
        // Private methods
        //
        private void SetCommonPostData()
        {
            // Rebuilds the shared prefix from scratch: Username, Password, Realm, optional Filter,
            // Country, Path and DeviceType, each URL-encoded. Filter is left out only while
            // _Filter is empty, which cannot happen once SetFilter has run, since it produces at
            // least <Filter></Filter>.
            InitializeCommonVariables();
            _CommonPostData = "Username=" + HttpUtility.UrlEncode(_Username);
            _CommonPostData += "&Password=" + HttpUtility.UrlEncode(_Password);
            _CommonPostData += "&Realm=" + HttpUtility.UrlEncode(_Realm);
            if (_Filter != "")
            {
                _CommonPostData += "&Filter=" + HttpUtility.UrlEncode(_Filter);
            }
            _CommonPostData += "&Country=" + HttpUtility.UrlEncode(_Country);
            _CommonPostData += "&Path=" + HttpUtility.UrlEncode(_Path);
            _CommonPostData += "&DeviceType=" + HttpUtility.UrlEncode(_DeviceType);
        }

        private void InitializeServiceListArray()
        {
            // Parses the local list file into both caches. The Version attribute becomes the
            // client version, each Service element a ServiceInfo and each ServiceClass element a
            // ServiceClassInfo. A missing file, a missing required element or a non-numeric number
            // throws to the caller, possibly after the arrays were already replaced.
            trace.Begin("HPISAPI.InitializeServiceListArray");

            InitializeCommonVariables();
            // Cleared before loading so the GetServiceInfo calls made below for each class use the
            // array just built instead of reloading again.
            _NewServiceListAvailable = false;  

            XmlDocument xdServiceList = new XmlDocument();
            xdServiceList.Load(_ServiceListFilename);

            XmlNode xnVersion = xdServiceList.SelectSingleNode("/ServiceList/@Version");
            _ServiceListClientVersion = xnVersion.Value;

            XmlNodeList xnListServices = xdServiceList.SelectNodes("/ServiceList/Service");
            _ServiceListArray = new ServiceInfo[xnListServices.Count];
            int ArrayCount = 0;

            foreach (XmlNode xnService in xnListServices)
            {
                XmlNode xnItem = xnService.SelectSingleNode("ServiceType");
                int ServiceType = Convert.ToInt32(xnItem.InnerText);

                xnItem = xnService.SelectSingleNode("IntentType");
                // IntentType is the only optional Service element and defaults to 0; every other
                // element read here must exist.
                int IntentType = 0;
                if (xnItem != null)
                {
                    IntentType = Convert.ToInt32(xnItem.InnerText);
                }

                xnItem = xnService.SelectSingleNode("FileTypes");
                string FileTypes = xnItem.InnerText;

                xnItem = xnService.SelectSingleNode("ServiceName");
                string ServiceName = xnItem.InnerText;

                xnItem = xnService.SelectSingleNode("ServiceShortName");
                string ServiceShortName = xnItem.InnerText;

                xnItem = xnService.SelectSingleNode("ServiceTooltip");
                string ServiceTooltip = xnItem.InnerText;

                xnItem = xnService.SelectSingleNode("Description");
                string Description = xnItem.InnerText;

                xnItem = xnService.SelectSingleNode("MaxUploadFileSize");
                // Parsed as unsigned, so a negative number throws.
                uint MaxUploadFileSize = Convert.ToUInt32(xnItem.InnerText);

                xnItem = xnService.SelectSingleNode("IconURL");
                string IconURL = xnItem.InnerText;
                // A value with no backslash is taken as a bare file name under the data directory,
                // so "share.gif" becomes DataDir\share.gif. Downloaded icons are stored as full
                // local paths, which contain backslashes and are kept unchanged.
                if (IconURL.IndexOf(@"\") < 0) // s/b iff file:///
                {
                    IconURL = Path.Combine(_DataDir, IconURL);
                }

                xnItem = xnService.SelectSingleNode("LargeIconURL");
                string LargeIconURL = xnItem.InnerText;
                if (LargeIconURL.IndexOf(@"\") < 0) // s/b iff file:///
                {
                    LargeIconURL = Path.Combine(_DataDir, LargeIconURL);
                }

                _ServiceListArray[ArrayCount] = new ServiceInfo(ServiceType,
                                                                IntentType, 
                                                                FileTypes, 
                                                                ServiceName, 
                                                                ServiceShortName, 
                                                                ServiceTooltip,
                                                                Description, 
                                                                MaxUploadFileSize, 
                                                                IconURL, 
                                                                LargeIconURL );

                ArrayCount++;
            }

            xnListServices = xdServiceList.SelectNodes("/ServiceList/ServiceClass");
            _ServiceClassListArray = new ServiceClassInfo[xnListServices.Count];
            ArrayCount = 0;

            foreach (XmlNode xnService in xnListServices)
            {
                // UIContext comes from a required attribute; GetServiceClassList filters on it.
                XmlNode xnItem = xnService.SelectSingleNode("@UIContext");
                string UIContext = xnItem.InnerText;

                xnItem = xnService.SelectSingleNode("ServiceClassType");
                int ServiceClass = Convert.ToInt32(xnItem.InnerText);

                xnItem = xnService.SelectSingleNode("ServiceClassName");
                string ServiceClassName = xnItem.InnerText;

                xnItem = xnService.SelectSingleNode("ServiceClassShortName");
                string ServiceClassShortName = xnItem.InnerText;

                xnItem = xnService.SelectSingleNode("ServiceClassTooltip");
                string ServiceClassTooltip = xnItem.InnerText;

                xnItem = xnService.SelectSingleNode("Description");
                string Description = xnItem.InnerText;

                xnItem = xnService.SelectSingleNode("IconURL");
                string IconURL = xnItem.InnerText;
                if (IconURL.IndexOf(@"\") < 0) // s/b iff file:///
                {
                    IconURL = Path.Combine(_DataDir, IconURL);
                }

                xnItem = xnService.SelectSingleNode("LargeIconURL");
                string LargeIconURL = xnItem.InnerText;
                if (LargeIconURL.IndexOf(@"\") < 0) // s/b iff file:///
                {
                    LargeIconURL = Path.Combine(_DataDir, LargeIconURL);
                }

                XmlNodeList xnlServiceTypes = xnService.SelectNodes("ServiceTypeList/ServiceType");
                ServiceInfo [] serviceArray = null;
                // A class with no ServiceTypeList entries gets a null array rather than an empty
                // one. Listed types with no matching service become null entries.
                if (xnlServiceTypes != null && xnlServiceTypes.Count > 0)
                {
                    serviceArray = new ServiceInfo[xnlServiceTypes.Count];
                    int i = 0;
                    foreach (XmlNode xnItemServiceType in xnlServiceTypes)
                    {
                        serviceArray[i] = GetServiceInfo(Convert.ToInt32(xnItemServiceType.InnerText));
                        i++;
                    }
                }

                _ServiceClassListArray[ArrayCount] = new ServiceClassInfo(ServiceClass, 
                                                                          serviceArray, 
                                                                          ServiceClassName, 
                                                                          ServiceClassShortName, 
                                                                          ServiceClassTooltip,
                                                                          Description, 
                                                                          IconURL, 
                                                                          LargeIconURL,
                                                                          UIContext );

                ArrayCount++;
            }
            trace.End("HPISAPI.InitializeServiceListArray");
        }

        //
        // Thread methods
        //
        private void ServiceListUpdateThreadProc()
        {
            // Marks the update as started so NewServiceListAvailable stops running discovery
            // itself. It then runs discovery unless that was already done, which downloads a newer
            // list if one exists, and marks completion whatever the outcome.
            _UpdateServiceListStarted = true;
            if (!_ServerVariablesInitialized)
            {
                InitializeServerVariables();
            }

            _UpdateServiceListComplete = true;
        }

        private void CheckForUpdatedServiceList()
        {
            // Called from discovery with the lock held. Nothing happens when the server gave no
            // version or its version is not greater: server 00000012 against client 00000011
            // downloads, equal versions do not. Otherwise it logs in anonymously, fetches the list
            // for this device and filter, downloads each icon, points the icon elements at the
            // local files, and saves the list over the local file. Exceptions are only traced,
            // keeping the old list, though icons already written stay.
            trace.Begin("HPISAPI.CheckForUpdatedServiceList");

            if (_ServiceListServerVersion == "")
            {
                trace.End("HPISAPI.CheckForUpdatedServiceList");
                return;
            }

            // Ordinary string comparison, so equal-length all-digit versions order numerically,
            // and the forced client version 00000000 sits below any of them.
            if (string.Compare(_ServiceListServerVersion, _ServiceListClientVersion) <= 0)
            {
                trace.End("HPISAPI.CheckForUpdatedServiceList");
                return;
            }

            try
            {
                // If there is an updated service list, start getting the updated
                // list and the updated icons
                string strServiceList = "";

                // Log in to the ListenManager as anonymous
                string TaskType = "IXVEVO.DeviceEServices.ServiceTicket.TaskLogin"; 
                // The anonymous TaskLogin ticket supplies the credential for the intent listener;
                // failures throw into the catch below.
                Ticket T = GetResponseTicket(TaskType, true, false, null, null);

                string authTicket;
                authTicket = T.Authentication.Credentials;

                // get the service list
                ETMIntentWeb intentListener = new ETMIntentWeb();
                if (ProxyServer.Length > 0)
                {
                    intentListener.Proxy = new WebProxy(ProxyServer);
                }
                intentListener.Url = _ListenerIntentURL;
                intentListener.SessionInfoValue = new SessionInfo();
                intentListener.SessionInfoValue.AuthTicket = authTicket;
                // The device type and the SKU/region filter decide which services the server puts
                // in the returned list.
                intentListener.GetServiceList( _DeviceType, _Filter, ref strServiceList);


                XmlDocument xdNewServiceList = new XmlDocument();
                xdNewServiceList.LoadXml(strServiceList);                  
                XmlNode xnVersion = xdNewServiceList.SelectSingleNode("/ServiceList/@Version");
                // Without a Version attribute the downloaded list is dropped and the local file is
                // kept.
                if (xnVersion == null)
                {
                    return; // can't do anything; bad xml file
                }

                // point the icon url's to our local directory
                XmlNodeList xnl = xdNewServiceList.SelectNodes("//IconURL | //LargeIconURL");
                foreach (XmlNode xn in xnl)
                {
                    string strIconURL = xn.InnerText;
                    trace.Log("HPISAPI.CheckForUpdatedServiceList", "Getting icon: " + strIconURL);

                    WebRequest iconRequest = GetWebRequest(strIconURL);
                    Stream iconStream = iconRequest.GetResponse().GetResponseStream();

                    // The name is the text after the last slash, passed through Path.GetFileName
                    // so no directory part survives; a URL ending in /img/share.gif saves as
                    // share.gif in the data directory. Names that are empty, "." or ".." abort the
                    // whole update.
                    string iconName = Path.GetFileName(strIconURL.Substring(strIconURL.LastIndexOf("/") + 1));
                    if (iconName.Length == 0 || iconName == "." || iconName == "..")
                    {
                        iconStream.Close();
                        throw new Exception("Invalid icon file name in URL: " + strIconURL);
                    }
                    string iconPath = Path.Combine(_DataDir, iconName);

                    // Files are kept read-only between updates, so the attribute is cleared before
                    // overwriting and set again after writing; FileMode.Create truncates an
                    // existing icon of the same name.
                    MakeFileWritable( iconPath );

                    FileStream fs = new FileStream(iconPath, FileMode.Create, FileAccess.Write);
                    // Copies in 10 KB chunks until Read returns 0.
                    int numBytes = 10*1024;
                    byte[] data = new byte[numBytes];
                    int bytesRead;
                    while ((bytesRead = iconStream.Read(data, 0, numBytes)) > 0)
                    {
                        fs.Write(data, 0, bytesRead);
                    }
                    fs.Close();

                    MakeFileReadonly( iconPath );

                    xn.InnerText = iconPath;
                }

                trace.Log("HPISAPI.CheckForUpdatedServiceList", "Saving xml file: " + _ServiceListFilename);

                MakeFileWritable( _ServiceListFilename );

                // Saved with the same read-only handling as the icons. The flag set next makes the
                // list getters reload this file on their next call.
                xdNewServiceList.Save(_ServiceListFilename);

                MakeFileReadonly( _ServiceListFilename );
                
                _NewServiceListAvailable = true;
            }
            catch (Exception ex)
            {
                trace.Exception("CheckForUpdatedServiceList", ex);
            }

            trace.End("HPISAPI.CheckForUpdatedServiceList");
        }

        private WebRequest GetWebRequest(string URL)
        {
            trace.Begin("HPISAPI.GetWebRequest");
            // Creates the request and applies proxy and timeout settings. It tries the system
            // default, then no proxy when proxying is off, then the configured server, then the
            // first non-empty auto-configuration entry for this URL. Auto-configuration that finds
            // no server, or fails with a message starting with ERROR_WINHTTP, sets
            // _AutoProxyNoServer; other such failures are only traced and the default proxy stays.
            WebRequest retVal = WebRequest.Create(URL);
            // .NET lets any number of connections reach a loopback host; Mono keeps two a host, and the
            // responses left open here (discovery, ticket, icons) then stall the next request until it times out.
            if (retVal is HttpWebRequest && retVal.RequestUri.IsLoopback)
                ((HttpWebRequest)retVal).ServicePoint.ConnectionLimit = int.MaxValue;

            // The following lines ensure proper handling of proxies
            trace.Log("HPISAPI.GetWebRequest", "Setting proxy server to default");
            // The default is set first so every branch below that assigns no proxy leaves the
            // system setting in place.
            retVal.Proxy = WebProxy.GetDefaultProxy();
            if( !_UseProxy )
            {
                trace.Log("HPISAPI.GetWebRequest", "Setting proxy server to empty");
                retVal.Proxy = GlobalProxySelection.GetEmptyWebProxy();
            }
            else if (_ProxyServer != null && _ProxyServer.Length > 0)
            {
                trace.Log("HPISAPI.GetWebRequest", "Setting proxy server to: \"" + _ProxyServer + "\"");
                retVal.Proxy = new WebProxy(_ProxyServer);
            }
            else
            {                                                   
                // Get the proxy server from the auto config proxy and see if it
                // returns a proxy server.
                trace.Log("HPISAPI.GetWebRequest", "Checking for auto config proxy");
				try
				{
                    string proxyList = "";
                    if (IXVEVO.CUE.Utilities.AutoProxy.AutoProxyWart.GetAutoConfigProxyForUrl(URL, ref proxyList))
                    {
                        string proxyServer = "";
                        foreach (string proxy in IXVEVO.CUE.Utilities.AutoProxy.AutoProxyWart.ParseProxyServerList(URL, proxyList))
                        {
                            // take the first non-empty proxy
                            if (proxy.Length > 0)
                            {
                                proxyServer = proxy;
                                break;
                            }
                        }

                        if (proxyServer.Length > 0)
                        {
                            trace.Log("HPISAPI.GetWebRequest", "Setting proxy server to: \"" + proxyServer + "\"");
                            retVal.Proxy = new WebProxy(proxyServer);
                            // Stored through the property, which also updates the uploader, so
                            // later requests take the configured-server branch and skip
                            // auto-configuration.
                            ProxyServer = proxyServer;
                        }
                        else
                        {
                            trace.Log("HPISAPI.GetWebRequest", "No proxy server returned from AutoProxyWart");
                            _AutoProxyNoServer = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    trace.Exception("HPISAPI.GetWebRequest", ex);
                    if (ex.Message != null && ex.Message.IndexOf("ERROR_WINHTTP") == 0)
                    {
                        _AutoProxyNoServer = true;
                    }
                }
            }

            //set the timeout of the web request
            if (_WebRequestTimeout == 0)
            {
                trace.Log("HPISAPI.GetWebRequest", "Setting timeout to Infinite");
                // -1 is the infinite timeout for WebRequest. Negative stored values skip both
                // branches and leave the request's default timeout.
                retVal.Timeout = -1;
            }
            else if (_WebRequestTimeout > 0)
            {
                trace.Log("HPISAPI.GetWebRequest", "Setting timeout to: " + _WebRequestTimeout);
                retVal.Timeout = _WebRequestTimeout;
            }

            trace.End("HPISAPI.GetWebRequest");
            return retVal;
        }

        private void MakeFileWritable( string path )
        {
            // Both helpers do nothing for a missing file and change only the ReadOnly bit, keeping
            // every other attribute.
            if (!File.Exists(path))
            {
                return;
            }
            File.SetAttributes(path, File.GetAttributes(path) & ~FileAttributes.ReadOnly);
        }

        private void MakeFileReadonly( string path )
        {
            if (!File.Exists(path))
            {
                return;
            }
            File.SetAttributes(path, File.GetAttributes(path) | FileAttributes.ReadOnly);
        }

        private void InitializeCommonVariables()
        {
            // Loads settings once under the instance lock. It reads the data directory, file
            // names, account name, realm, region and password from the registry, the discovery URL
            // from the defaults file when none is set, then registry overrides, the filter, and
            // country and language. Any exception raises an ErrorType.Other event and leaves the
            // flag clear, so the next caller retries; fields set before the failure keep their
            // values.
            trace.Begin("HPISAPI.InitializeCommonVariables");
            Monitor.Enter( this ); //lock(this)
            try
            {
                if (_CommonVariablesInitialized)
                {
                    // Returning inside the try still runs the finally block, so the lock is
                    // released.
                    return;
                }

                try
                {
                    // OpenSubKey returns null for a missing key, so a missing key surfaces as a
                    // NullReferenceException here and ends initialization through the catch.
                    Microsoft.Win32.RegistryKey RegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(_REG_PATH_ISHARE);
                    _DataDir = (string)RegKey.GetValue("DataDir");

                    _ServiceListFilename = Path.Combine(_DataDir, _SERVICE_LIST_FILENAME);
                    _DefaultsFilename = Path.Combine(_DataDir, _DEFAULTS_FILENAME);

                    RegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(_REG_PATH_REMOTE);
                    _Username = (string)RegKey.GetValue("Name");
                    _Realm = (string)RegKey.GetValue("Realm");
                    _Region = (string)RegKey.GetValue("Region");
                    if (_Region == null)
                    {
                        _Region = ""; // no EnterpriseAlbum
                    }
                    // The stored Password value passes through the Rot13 object before use; a
                    // missing value is handed to setstr as null.
                    string s = (string)RegKey.GetValue("Password");
                    Rot13 r13 = new Rot13();
                    r13.setstr(s);
                    r13.doit();
                    _Password = r13.getenc();

                    XmlDocument xdDefaults = new XmlDocument();
                    // Read only when no discovery URL is set yet, so a value assigned through
                    // DiscoveryURL before first use keeps the defaults file from being loaded. The
                    // file must then contain a discoveryURL element.
                    if (_DiscoveryURL == "")  // might have already been set by application
                    {
                        xdDefaults.Load(_DefaultsFilename);
                        XmlNode xnItem = xdDefaults.SelectSingleNode("//discoveryURL");
                        _DiscoveryURL = xnItem.InnerText;
                    }

                    // overwrite these defaults with the custom values if they've been set
                    // in the registry--useful for us if we need to set internal CESService
                    // for some reason
                    s = (string)RegKey.GetValue("WebTimeout");
                    if (s != null)
                    {
                        // Registry seconds become milliseconds, so "60" gives 60000; non-numeric
                        // text throws and aborts initialization.
                        _WebRequestTimeout = Convert.ToInt32(s) * 1000;  // registry setting is in sec
                    }

                    s = (string)RegKey.GetValue("DeviceType");
                    if (s != null)
                    {
                        _DeviceType = s;
                    }

                    s = (string)RegKey.GetValue("InteractivePath");
                    if (s != null)
                    {
                        _Path = s;
                    }

                    // A registry DiscoveryURL wins over both the defaults file and any value set
                    // by the application.
                    s = (string)RegKey.GetValue("DiscoveryURL");
                    if (s != null)
                    {
                        _DiscoveryURL = s;
                    }

                    // SetFilter needs _Region, read above. Country is read before
                    // SetLanguageAndCountry so a registry value is kept.
                    SetFilter();

                    s = (string)RegKey.GetValue("Country");
                    if (s != null)
                    {
                        _Country = s;
                    }

                    SetLanguageAndCountry();

                    _CommonVariablesInitialized = true;  
                }
                catch (Exception ex)
                {
                    trace.Exception("HPISAPI.InitializeCommonVariables", ex);
                    ErrorEvent(ex, HPISErrorEventArgs.ErrorType.Other);
                }

            }
            finally
            {
        Monitor.Exit( this );
            }

            trace.End("HPISAPI.InitializeCommonVariables");
            return;
        }

        private void SetFilter()
        {
            Microsoft.Win32.RegistryKey RegKey;
            // Builds the XML filter from SKU value names and the region. Values A1 and B2 with
            // region EU give
            // <Filter><SKU-List><SKU>A1</SKU><SKU>B2</SKU></SKU-List><Region>EU</Region></Filter>;
            // with neither it is just <Filter></Filter>.
            StringBuilder sbFilter = new StringBuilder("<Filter>");

            // Get SKUs from the registry; if no sku's are specified 
            // then no sku filtering takes place server-side
            try
            {
                // The SKU entries are this key's value names, not their data. A missing key gives
                // null here, and the empty catch leaves the SKU list out.
                RegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(_REG_PATH_SKU, false);
                string[] listSKUvalues = RegKey.GetValueNames();
                string strSKUfilters = "";

                int n = listSKUvalues.Length;
                if (n > 0)
                {
                    for (int i = 0; i < n; i++)
                    {
                        string skuValue = listSKUvalues[i] as string;
                        if (skuValue != "")
                        {
                            strSKUfilters += "<SKU>" + skuValue + "</SKU>";
                        }
                    }
                }
                if (strSKUfilters.Length > 0)
                {
                    sbFilter.Append("<SKU-List>" + strSKUfilters + "</SKU-List>");
                }
            }
            catch
            {
            }

            if (_Region != null && _Region.Length > 0)
            {
                sbFilter.Append("<Region>" + _Region + "</Region>");
            }

            sbFilter.Append("</Filter>");
            _Filter = sbFilter.ToString();
        }

        private void SetLanguageAndCountry()
        {
            // Keeps the current values when both are set; otherwise it fills any that are empty
            // from the current culture. Country is the text after the first hyphen of the culture
            // name, so "en-US" gives "US" and "zh-CHS" gives "CHS", mapped to "CN". Language is
            // the two-letter ISO name, with "zh" replaced by the parent culture's name and "nb" by
            // "no".
            if (_Country != "" && _Language != "")
            {
                // Both Country and Language have been read from the registry.  Use them.
                return;
            }

            // Either country or Language has not been set.  Use the current system settings if possible.
            try
            {
                if (_Country == "")
                {
                    string tag = System.Globalization.CultureInfo.CurrentCulture.Name;
                    int iLength = tag.Length;
                    int i = tag.IndexOf('-');
                    // With no hyphen, IndexOf returns -1 and Substring(0, length) keeps the whole
                    // name. In "de-DE" the hyphen is at 2, giving Substring(3, 2) = "DE".
                    _Country = tag.Substring(i + 1, iLength - i - 1);
                    if (_Country == "CHS") // 2052 --> "zh-CHS"
                    {
                        _Country = "CN";
                    }
                    else if (_Country == "CHT")  // 1028 --> "zh-CHT"
                    {
                        _Country = "TW";
                    }
                }
                _Language = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                if (_Language == "zh") // 2052 or 1028 -->  "zh-CHS" or "zh-CHT", respectively
                {
                    _Language = System.Globalization.CultureInfo.CurrentCulture.Parent.Name;
                }
                else if (_Language == "nb")
                {
                    _Language = "no";
                }

            }
            catch
            {
                // Not sure how we'd get here, but try to recover by defaulting
                _Language = "en";
                // Both values are overwritten together, including a country that came from the
                // registry.
                _Country = "US";
            }

            return;
        }

        /// <summary>
        /// Each FileProperties element gets a new FileHash child. The value is the MD5 of the
        /// file's bytes as 32 uppercase hex digits, or a hyphen-free new GUID when
        /// UseBogusHashcodes is set. The re-serialized document is returned, and a missing FileName
        /// element or an unreadable file throws to the caller.
        /// </summary>
        private string AugmentFileList(string xmlFileList)
        {
            // Generate file hash codes for each photo and append to xml file list

            trace.Begin("HPISAPI.AugmentFileList");

            XmlDocument xd = new XmlDocument();
            xd.LoadXml(xmlFileList);
            foreach (XmlNode xn in xd.SelectNodes("/FileList/FileProperties"))
            {
                string strFile = xn.SelectSingleNode("FileName").InnerText;
                string strHashCode;

                if (UseBogusHashcodes)
                {
                    // Generate bogus hash code for testing under 3.7 build
                    strHashCode = GenerateBogusHashCodeString();
                }
                else
                { 
                    strHashCode = GenerateHashCodeString(strFile);
                }
                XmlNode nodeFileHashCode = xn.AppendChild(xd.CreateElement("FileHash"));
                nodeFileHashCode.AppendChild(xd.CreateTextNode(strHashCode));
            }

            trace.End("HPISAPI.AugmentFileList");
            return xd.OuterXml;
        }

        private string GetIdentifier(IXVEVO.DeviceEServices.ServiceTicket.Service s)
        {
          string identifier = "";
          if( s.PhotoShare != null && s.PhotoShare.Subject != null )
          {
            identifier = s.PhotoShare.Subject;
          }
          return identifier;
        }

        private string GenerateHashCodeString(string strFilename)
        {
            trace.Begin("HPISAPI.GenerateHashCodeString");
            trace.Log("HPISAPI.GenerateHashCodeString", "Filename = " + strFilename);

            // Reads the whole file through MD5 and formats each of the 16 hash bytes as two
            // uppercase hex digits, so the result is always 32 characters; a byte of 10 becomes
            // "0A".
            FileStream fs = new FileStream(strFilename, FileMode.Open, FileAccess.Read);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] arrHashCode = md5.ComputeHash(fs);
            fs.Close();

            string strHexString = "";
            for (int i = 0; i < arrHashCode.Length; i++)
            {
                strHexString += arrHashCode[i].ToString("X2");
            }

            trace.End("HPISAPI.GenerateHashCodeString");
            return strHexString;
        }

        private string GenerateBogusHashCodeString()
        {
            trace.Begin("HPISAPI.GenerateBogusHashCodeString");

            // Generate a new GUID and then strip out all of the hyphens
            // to make this appear as though it were an MD5 checksum
            Guid g = Guid.NewGuid();
            // Guid.ToString gives 36 characters with four hyphens; removing them leaves 32
            // lowercase hex digits, the same length as the MD5 form.
            string strHexString = g.ToString();
            strHexString = strHexString.Replace("-", "");
            
            trace.End("HPISAPI.GenerateBogusHashCodeString");
            return strHexString;
        }

        //
        // Event emit
        //
        private event EventHandler OnError;
        private void ErrorEvent(Exception ex, HPISErrorEventArgs.ErrorType error)
        {
          // Wraps the exception and its category in an event-args object and raises OnError on the
          // calling thread; with no subscribers the error is dropped.
          HPISErrorEventArgs evt = new HPISErrorEventArgs( ex, error );
          if (OnError != null)
          {
            OnError(this, evt);
          }
        }

        private IXVEVO.DeviceEServices.ServiceTicket.Ticket GetResponseTicket(string TaskType, bool AnonLogin, bool Uploading, string FileList, IXVEVO.DeviceEServices.ServiceTicket.Service ServiceObj)
        {
            // Sends one ticket to the ticket URL and returns the server's ticket. The request
            // carries the task type, anonymous or member credentials, locale, client type, an
            // optional single POST upload interface, and an optional file list and Service object,
            // XML-serialized as the POST body. The response is read to the end and deserialized
            // with the same serializer, so it must have the Ticket root. Network, HTTP and XML
            // errors throw to the caller.
            trace.Begin("HPISAPI.GetResponseTicket");
            XmlSerializer serializer = new XmlSerializer(typeof(IXVEVO.DeviceEServices.ServiceTicket.Ticket));

            IXVEVO.DeviceEServices.ServiceTicket.Ticket t = new IXVEVO.DeviceEServices.ServiceTicket.Ticket();
            t.Task = new IXVEVO.DeviceEServices.ServiceTicket.Task();
            t.Task.TaskType = TaskType;
            trace.Log("HPISAPI.GetResponseTicket", "Creating Ticket with TaskType: " + TaskType );
            t.Authentication = new IXVEVO.DeviceEServices.ServiceTicket.Authentication();
            t.Authentication.MemberAuth = new IXVEVO.DeviceEServices.ServiceTicket.MemberAuth();

            if (AnonLogin)
            {
                t.Authentication.MemberAuth.username = "anonymous";
                t.Authentication.MemberAuth.password = "none";
                t.Authentication.Realm = "anonymous";
            }
            else
            {
                t.Authentication.MemberAuth.username = _Username;
                t.Authentication.MemberAuth.password = _Password;
                t.Authentication.Realm = _Realm;
            }
            t.Authentication.Locale = new IXVEVO.DeviceEServices.ServiceTicket.Locale();
            t.Authentication.Locale.Lang = _Language;
            t.Authentication.Locale.ISOCountryCode = _Country;
            t.Authentication.ClientType = _ClientType;

            if (Uploading)
            {
                IXVEVO.DeviceEServices.ServiceTicket.UploadInterface obj = new IXVEVO.DeviceEServices.ServiceTicket.UploadInterface();
                obj.Method = "POST";
                obj.Version = "1";
                t.Upload = new IXVEVO.DeviceEServices.ServiceTicket.Upload();
                t.Upload.AcceptTransferMethods = new IXVEVO.DeviceEServices.ServiceTicket.AcceptTransferMethods();
                t.Upload.AcceptTransferMethods.UploadInterfaceList = new IXVEVO.DeviceEServices.ServiceTicket.UploadInterface[1];
                t.Upload.AcceptTransferMethods.UploadInterfaceList[0] = obj;
            }

            if (FileList != null && FileList.Length > 0)
            {
                t.strFileList = FileList;
            }

            if (ServiceObj != null)
            {
                t.Service = ServiceObj;
            }

            trace.Log("HPISAPI.GetResponseTicket", "Creating WebRequest object with URL = " + _TicketURL);
            // The ticket URL comes from discovery, so InitializeServerVariables must have
            // succeeded first, as ProcessJob and the discovery path both ensure.
            WebRequest req = GetWebRequest(_TicketURL);
            req.Method = "POST";
            req.ContentType = "application/xml; charset=utf-8";

            Stream reqStream = req.GetRequestStream();
            serializer.Serialize(reqStream, t);
            reqStream.Close();

            trace.Log("HPISAPI.GetResponseTicket", "Getting WebResponse");
            WebResponse res = req.GetResponse();

            StreamReader sr = new StreamReader(res.GetResponseStream());
            string sResponse = sr.ReadToEnd();
            trace.Log("HPISAPI.GetResponseTicket", "Server response length = " + sResponse.Length);

            XmlDocument xd = new XmlDocument();
            xd.LoadXml(sResponse);

            XmlReader r = new XmlNodeReader(xd);
            t = (IXVEVO.DeviceEServices.ServiceTicket.Ticket)serializer.Deserialize(r);

            trace.End("HPISAPI.GetResponseTicket");
            return t;
        }
    }
}
