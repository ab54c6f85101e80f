/*
 * Drives a remote SOAP job service for a job named by JobID. NotifyFiles sends a string of file
 * hashes and Status returns four progress values, while Done and Cancel each return a status
 * message. Every operation carries the SessionInfoValue header in and out. Each operation has a
 * blocking form and a Begin/End form over the base class's Invoke, BeginInvoke and EndInvoke.
 */
namespace IXVEVO.InstantShare {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ETMJobWebSoap", Namespace="http://schemas.hp.com/imaging/devSvc/client/2001/header/")]
    
    public class ETMJobWeb : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Sent as the SOAP header on every operation of this client; it is independent of the
        /// same-named fields on the other clients.
        /// </summary>
        public SessionInfo SessionInfoValue;
        
        /// <summary>
        /// Sets the default endpoint; reassign Url before calling to target another server.
        /// </summary>
        public ETMJobWeb() {
            this.Url = "http://etm-gateway.example:8086/ETMJobWeb/ETMJobWeb.asmx";
        }

        /// <summary>
        /// The reply's StatusMessage element is the return value and therefore the only entry,
        /// results[0].
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.hp.com/imaging/devSvc/client/2001/action/ND6JobService.Cancel", RequestNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/", ResponseNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SessionInfoValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [return: System.Xml.Serialization.SoapElementAttribute("StatusMessage")]
        public string Cancel(string JobID) {
            object[] results = this.Invoke("Cancel", new object[] {
                        JobID});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginCancel(string JobID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Cancel", new object[] {
                        JobID}, callback, asyncState);
        }

        public string EndCancel(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <summary>
        /// Same exchange as Cancel; only the operation name and SOAP action differ.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.hp.com/imaging/devSvc/client/2001/action/ND6JobService.Done", RequestNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/", ResponseNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SessionInfoValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [return: System.Xml.Serialization.SoapElementAttribute("StatusMessage")]
        public string Done(string JobID) {
            object[] results = this.Invoke("Done", new object[] {
                        JobID});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginDone(string JobID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Done", new object[] {
                        JobID}, callback, asyncState);
        }

        public string EndDone(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <summary>
        /// Returns nothing and discards the reply array; a SOAP fault from the service still
        /// surfaces as an exception from Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.hp.com/imaging/devSvc/client/2001/action/ND6JobService.NotifyFiles", RequestNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/", ResponseNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SessionInfoValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        public void NotifyFiles(string JobID, string FileHashes) {
            this.Invoke("NotifyFiles", new object[] {
                        JobID,
                        FileHashes});
        }

        public System.IAsyncResult BeginNotifyFiles(string JobID, string FileHashes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("NotifyFiles", new object[] {
                        JobID,
                        FileHashes}, callback, asyncState);
        }

        public void EndNotifyFiles(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Only JobID is sent, because the other four parameters are out rather than ref, and the
        /// reply fills them from results[0] to results[3]. OverallStatus and CompletionPercentage
        /// are unboxed to int, so a null in either position throws NullReferenceException.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.hp.com/imaging/devSvc/client/2001/action/ND6JobService.Status", RequestNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/", ResponseNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SessionInfoValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        public void Status(string JobID, out int OverallStatus, out string StatusMessage, out int CompletionPercentage, out string DetailURL) {
            object[] results = this.Invoke("Status", new object[] {
                        JobID});
            OverallStatus = ((int)(results[0]));
            StatusMessage = ((string)(results[1]));
            CompletionPercentage = ((int)(results[2]));
            DetailURL = ((string)(results[3]));
        }
        
        /// <summary>
        /// Sends only JobID; the four status values come back through EndStatus.
        /// </summary>
        public System.IAsyncResult BeginStatus(string JobID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Status", new object[] {
                        JobID}, callback, asyncState);
        }

        /// <summary>
        /// Reads the same four indices as Status, so any change to their order must match in both
        /// methods.
        /// </summary>
        public void EndStatus(System.IAsyncResult asyncResult, out int OverallStatus, out string StatusMessage, out int CompletionPercentage, out string DetailURL) {
            object[] results = this.EndInvoke(asyncResult);
            OverallStatus = ((int)(results[0]));
            StatusMessage = ((string)(results[1]));
            CompletionPercentage = ((int)(results[2]));
            DetailURL = ((string)(results[3]));
        }
    }
}
