/*
 * Queries a remote SOAP intent service for one intent's details and for intent and service lists,
 * all returned as strings. Every operation sends the SessionInfoValue header and may replace it
 * from the reply. A ticket from the login client therefore reaches this service only when a
 * SessionInfo holding it is assigned to that field. Each operation has a blocking method and a
 * Begin/End pair, and both use the base class's RPC serialization.
 */
namespace IXVEVO.InstantShare {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ETMIntentWebSoap", Namespace="http://schemas.hp.com/imaging/devSvc/client/2001/header/")]
    public class ETMIntentWeb : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// This field is separate from the same-named fields on the other clients; assigning one
        /// SessionInfo object to each of them makes them send the same ticket.
        /// </summary>
        public SessionInfo SessionInfoValue;

        /// <summary>
        /// Sets the default endpoint; change Url before calling to use another server.
        /// </summary>
        public ETMIntentWeb() {
            this.Url = "http://etm-gateway.example:8086/ETMIntentWeb/ETMIntentWeb.asmx";
        }

        /// <summary>
        /// Sends IntentID plus the current values of all six ref parameters, then overwrites them
        /// from results[0] to results[5] in declaration order. The five string casts give null for
        /// a missing value. InteractiveDefault is unboxed to bool, so a null sixth value throws
        /// NullReferenceException after the five string refs have already been overwritten.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.hp.com/imaging/devSvc/client/2001/action/CND6IntentService.GetInte" +
            "nt", RequestNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/", ResponseNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SessionInfoValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        public void GetIntent(string IntentID, ref string SOAPRequest, ref string SOAPAction, ref string ServiceURL, ref string ConfigWizardURL, ref string InteractiveWizardURL, ref bool InteractiveDefault) {
            object[] results = this.Invoke("GetIntent", new object[] {
                        IntentID,
                        SOAPRequest,
                        SOAPAction,
                        ServiceURL,
                        ConfigWizardURL,
                        InteractiveWizardURL,
                        InteractiveDefault});
            SOAPRequest = ((string)(results[0]));
            SOAPAction = ((string)(results[1]));
            ServiceURL = ((string)(results[2]));
            ConfigWizardURL = ((string)(results[3]));
            InteractiveWizardURL = ((string)(results[4]));
            InteractiveDefault = ((bool)(results[5]));
        }
        
        /// <summary>
        /// Ref values are copied into the request when the call starts, so later changes to the
        /// caller's variables have no effect; the outputs come back only through EndGetIntent.
        /// </summary>
        public System.IAsyncResult BeginGetIntent(string IntentID, string SOAPRequest, string SOAPAction, string ServiceURL, string ConfigWizardURL, string InteractiveWizardURL, bool InteractiveDefault, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetIntent", new object[] {
                        IntentID,
                        SOAPRequest,
                        SOAPAction,
                        ServiceURL,
                        ConfigWizardURL,
                        InteractiveWizardURL,
                        InteractiveDefault}, callback, asyncState);
        }
        
        /// <summary>
        /// Unpacks the same six indices as GetIntent, so any reordering of the ref parameters must
        /// be mirrored in both.
        /// </summary>
        public void EndGetIntent(System.IAsyncResult asyncResult, out string SOAPRequest, out string SOAPAction, out string ServiceURL, out string ConfigWizardURL, out string InteractiveWizardURL, out bool InteractiveDefault) {
            object[] results = this.EndInvoke(asyncResult);
            SOAPRequest = ((string)(results[0]));
            SOAPAction = ((string)(results[1]));
            ServiceURL = ((string)(results[2]));
            ConfigWizardURL = ((string)(results[3]));
            InteractiveWizardURL = ((string)(results[4]));
            InteractiveDefault = ((bool)(results[5]));
        }
        
        /// <summary>
        /// IntentList is sent with its current value and replaced by results[0]; DeviceType and
        /// IntentID are inputs only.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.hp.com/imaging/devSvc/client/2001/action/CND6IntentService.GetMembe" +
            "rIntentsList", RequestNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/", ResponseNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SessionInfoValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        public void GetMemberIntentsList(string DeviceType, string IntentID, ref string IntentList) {
            object[] results = this.Invoke("GetMemberIntentsList", new object[] {
                        DeviceType,
                        IntentID,
                        IntentList});
            IntentList = ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetMemberIntentsList(string DeviceType, string IntentID, string IntentList, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetMemberIntentsList", new object[] {
                        DeviceType,
                        IntentID,
                        IntentList}, callback, asyncState);
        }
        
        public void EndGetMemberIntentsList(System.IAsyncResult asyncResult, out string IntentList) {
            object[] results = this.EndInvoke(asyncResult);
            IntentList = ((string)(results[0]));
        }
        
        /// <summary>
        /// Has the same shape as GetMemberIntentsList: two inputs, and ServiceList sent as-is and
        /// then replaced from results[0].
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.hp.com/imaging/devSvc/client/2001/action/CND6IntentService.GetServic" +
            "eList", RequestNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/", ResponseNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SessionInfoValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        public void GetServiceList(string DeviceType, string Filter, ref string ServiceList) {
            object[] results = this.Invoke("GetServiceList", new object[] {
                        DeviceType,
                        Filter,
                        ServiceList});
            ServiceList = ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetServiceList(string DeviceType, string Filter, string ServiceList, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetServiceList", new object[] {
                        DeviceType,
                        Filter,
                        ServiceList}, callback, asyncState);
        }
        
        public void EndGetServiceList(System.IAsyncResult asyncResult, out string ServiceList) {
            object[] results = this.EndInvoke(asyncResult);
            ServiceList = ((string)(results[0]));
        }
        
        /// <summary>
        /// Takes a single DeviceID instead of a device type and an intent; IntentList is replaced
        /// from results[0].
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.hp.com/imaging/devSvc/client/2001/action/CND6IntentService.GetDevic" +
            "eIntentsList", RequestNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/", ResponseNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SessionInfoValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        public void GetDeviceIntentsList(string DeviceID, ref string IntentList) {
            object[] results = this.Invoke("GetDeviceIntentsList", new object[] {
                        DeviceID,
                        IntentList});
            IntentList = ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetDeviceIntentsList(string DeviceID, string IntentList, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDeviceIntentsList", new object[] {
                        DeviceID,
                        IntentList}, callback, asyncState);
        }
        
        public void EndGetDeviceIntentsList(System.IAsyncResult asyncResult, out string IntentList) {
            object[] results = this.EndInvoke(asyncResult);
            IntentList = ((string)(results[0]));
        }
    }
}
