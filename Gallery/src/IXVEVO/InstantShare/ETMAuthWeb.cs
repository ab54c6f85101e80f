/*
 * Calls a remote SOAP login service. Each operation has a blocking method and a Begin/End pair,
 * and all of them hand the operation name and an argument array to the base class's Invoke,
 * BeginInvoke or EndInvoke. Those methods serialize the request in RPC style and return the reply
 * values as an object array. The SessionInfo header declared at the end carries an auth ticket.
 * MemberLogin, Logout and WhoAmI send SessionInfoValue as that header and take it back from the
 * reply, while DeviceLogin does neither.
 */
namespace IXVEVO.InstantShare {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ETMAuthWebSoap", Namespace="http://schemas.hp.com/imaging/devSvc/client/2001/header/")]
    public class ETMAuthWeb : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// MemberLogin writes its new ticket only to its ref argument, so any ticket held here
        /// comes from the caller or from a reply header.
        /// </summary>
        public SessionInfo SessionInfoValue;        
        /// <summary>
        /// Sets a fixed default endpoint; reassign Url before the first call to target another
        /// server.
        /// </summary>
        public ETMAuthWeb() {
            this.Url = "http://etm-gateway.example:8086/ETMAuthWeb/ETMAuthWeb.asmx";
        }

        /// <summary>
        /// Sends all six arguments, including the current AuthTicket, then overwrites AuthTicket
        /// with results[0]. Because the method returns void, that slot holds the ref value rather
        /// than a return value. A missing ticket becomes null, since a string cast of null does not
        /// throw.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.hp.com/imaging/devSvc/client/2001/action/Login.MemberLogin", RequestNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/", ResponseNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SessionInfoValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        public void MemberLogin(string username, string password, string Realm, string Lang, string ClientType, ref string AuthTicket) {
            object[] results = this.Invoke("MemberLogin", new object[] {
                        username,
                        password,
                        Realm,
                        Lang,
                        ClientType,
                        AuthTicket});
            AuthTicket = ((string)(results[0]));
        }
        
        /// <summary>
        /// AuthTicket is copied into the request by value, so the new ticket arrives only through
        /// EndMemberLogin.
        /// </summary>
        public System.IAsyncResult BeginMemberLogin(string username, string password, string Realm, string Lang, string ClientType, string AuthTicket, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MemberLogin", new object[] {
                        username,
                        password,
                        Realm,
                        Lang,
                        ClientType,
                        AuthTicket}, callback, asyncState);
        }
        
        /// <summary>
        /// Needs the IAsyncResult from BeginMemberLogin; it blocks until the reply arrives and
        /// rethrows any failure of the call.
        /// </summary>
        public void EndMemberLogin(System.IAsyncResult asyncResult, out string AuthTicket) {
            object[] results = this.EndInvoke(asyncResult);
            AuthTicket = ((string)(results[0]));
        }
        
        /// <summary>
        /// No SoapHeader attribute names SessionInfoValue here, so the header is neither sent nor
        /// refreshed. The reply fills Nonce from results[0] and AuthTicket from results[1],
        /// following the order of the ref parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.hp.com/imaging/devSvc/client/2001/action/Login.DeviceLogin", RequestNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/", ResponseNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/")]
        public void DeviceLogin(string DeviceID, string Realm, string Lang, string ClientType, string Hash, string Algorithm, ref string Nonce, ref string AuthTicket) {
            object[] results = this.Invoke("DeviceLogin", new object[] {
                        DeviceID,
                        Realm,
                        Lang,
                        ClientType,
                        Hash,
                        Algorithm,
                        Nonce,
                        AuthTicket});
            Nonce = ((string)(results[0]));
            AuthTicket = ((string)(results[1]));
        }
        
        public System.IAsyncResult BeginDeviceLogin(string DeviceID, string Realm, string Lang, string ClientType, string Hash, string Algorithm, string Nonce, string AuthTicket, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeviceLogin", new object[] {
                        DeviceID,
                        Realm,
                        Lang,
                        ClientType,
                        Hash,
                        Algorithm,
                        Nonce,
                        AuthTicket}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the same two positions as DeviceLogin, so both methods must change together if the
        /// ref parameter order changes.
        /// </summary>
        public void EndDeviceLogin(System.IAsyncResult asyncResult, out string Nonce, out string AuthTicket) {
            object[] results = this.EndInvoke(asyncResult);
            Nonce = ((string)(results[0]));
            AuthTicket = ((string)(results[1]));
        }
        
        /// <summary>
        /// Sends an empty argument list; the session is identified only through the
        /// SessionInfoValue header.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.hp.com/imaging/devSvc/client/2001/action/Login.Logout", RequestNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/", ResponseNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SessionInfoValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        public void Logout() {
            this.Invoke("Logout", new object[0]);
        }
        
        public System.IAsyncResult BeginLogout(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Logout", new object[0], callback, asyncState);
        }
        
        public void EndLogout(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// The reply's Result element is the return value, so it sits alone at results[0].
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.hp.com/imaging/devSvc/client/2001/action/Login.WhoAmI", RequestNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/", ResponseNamespace="http://schemas.hp.com/imaging/devSvc/client/2001/message/")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SessionInfoValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [return: System.Xml.Serialization.SoapElementAttribute("Result")]
        public string WhoAmI() {
            object[] results = this.Invoke("WhoAmI", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginWhoAmI(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WhoAmI", new object[0], callback, asyncState);
        }
        
        public string EndWhoAmI(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
    
    /// <summary>
    /// SOAP header type used by the auth, intent and job clients; its one AuthTicket field is the
    /// whole header content.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("SessionInfo", "http://schemas.hp.com/imaging/devSvc/client/2001/header/")]
    public class SessionInfo : SoapHeader {
        
        public string AuthTicket;
    }
}
