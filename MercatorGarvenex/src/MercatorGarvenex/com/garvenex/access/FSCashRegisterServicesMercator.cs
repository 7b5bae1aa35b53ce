namespace MercatorGarvenex.com.garvenex.access {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4016")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="FSCashRegisterServicesMercatorBinding", Namespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/")]
    public class FSCashRegisterServicesMercator : System.Web.Services.Protocols.SoapHttpClientProtocol, System.IDisposable, IGarvenex {
        
        private System.Threading.SendOrPostCallback confirmAndValidTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback connect2GarvenexOperationCompleted;
        
        private System.Threading.SendOrPostCallback dropTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAmountGiftsAvailableOperationCompleted;
        
        private System.Threading.SendOrPostCallback getClientDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback getEANRangesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getFidelityStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback getMemberIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback getMicroAwardByRuleOperationCompleted;
        
        private System.Threading.SendOrPostCallback getRulesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getRulesV2OperationCompleted;
        
        private System.Threading.SendOrPostCallback getRulesV3OperationCompleted;
        
        private System.Threading.SendOrPostCallback getTotalWithFidelityOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTotalWithFidelityV2OperationCompleted;
        
        private System.Threading.SendOrPostCallback getTotalWithFidelityV3OperationCompleted;
        
        private System.Threading.SendOrPostCallback getTotalWithFidelityV4OperationCompleted;
        
        private System.Threading.SendOrPostCallback getTransactionsGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback releaseConnectionWithGarvenexOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateDefaultRuleOperationCompleted;
        
        private System.Threading.SendOrPostCallback validConnectionOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public FSCashRegisterServicesMercator() {
            this.Url = global::MercatorGarvenex.Properties.Settings.Default.MercatorGarvenex_com_garvenex_access_FSCashRegisterServicesMercator;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event confirmAndValidTransactionCompletedEventHandler confirmAndValidTransactionCompleted;
        
        public event connect2GarvenexCompletedEventHandler connect2GarvenexCompleted;
        
        public event dropTransactionCompletedEventHandler dropTransactionCompleted;
        
        public event getAmountGiftsAvailableCompletedEventHandler getAmountGiftsAvailableCompleted;
        
        public event getClientDataCompletedEventHandler getClientDataCompleted;
        
        public event getEANRangesCompletedEventHandler getEANRangesCompleted;
        
        public event getFidelityStatusCompletedEventHandler getFidelityStatusCompleted;
        
        public event getMemberIDCompletedEventHandler getMemberIDCompleted;
        
        public event getMicroAwardByRuleCompletedEventHandler getMicroAwardByRuleCompleted;
        
        public event getRulesCompletedEventHandler getRulesCompleted;
        
        public event getRulesV2CompletedEventHandler getRulesV2Completed;
        
        public event getRulesV3CompletedEventHandler getRulesV3Completed;
        
        public event getTotalWithFidelityCompletedEventHandler getTotalWithFidelityCompleted;
        
        public event getTotalWithFidelityV2CompletedEventHandler getTotalWithFidelityV2Completed;
        
        public event getTotalWithFidelityV3CompletedEventHandler getTotalWithFidelityV3Completed;
        
        public event getTotalWithFidelityV4CompletedEventHandler getTotalWithFidelityV4Completed;
        
        public event getTransactionsGroupCompletedEventHandler getTransactionsGroupCompleted;
        
        public event releaseConnectionWithGarvenexCompletedEventHandler releaseConnectionWithGarvenexCompleted;
        
        public event updateDefaultRuleCompletedEventHandler updateDefaultRuleCompleted;
        
        public event validConnectionCompletedEventHandler validConnectionCompleted;
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string confirmAndValidTransaction(string cid, string securekey, string username, string memberid, string sha1, string groupid) {
            object[] results = this.Invoke("confirmAndValidTransaction", new object[] {
                        cid,
                        securekey,
                        username,
                        memberid,
                        sha1,
                        groupid});
            return ((string)(results[0]));
        }
        
        public void confirmAndValidTransactionAsync(string cid, string securekey, string username, string memberid, string sha1, string groupid) {
            this.confirmAndValidTransactionAsync(cid, securekey, username, memberid, sha1, groupid, null);
        }
        
        public void confirmAndValidTransactionAsync(string cid, string securekey, string username, string memberid, string sha1, string groupid, object userState) {
            if ((this.confirmAndValidTransactionOperationCompleted == null)) {
                this.confirmAndValidTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconfirmAndValidTransactionOperationCompleted);
            }
            this.InvokeAsync("confirmAndValidTransaction", new object[] {
                        cid,
                        securekey,
                        username,
                        memberid,
                        sha1,
                        groupid}, this.confirmAndValidTransactionOperationCompleted, userState);
        }
        
        private void OnconfirmAndValidTransactionOperationCompleted(object arg) {
            if ((this.confirmAndValidTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.confirmAndValidTransactionCompleted(this, new confirmAndValidTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string connect2Garvenex(string cid, string username, string password, string sha1) {
            object[] results = this.Invoke("connect2Garvenex", new object[] {
                        cid,
                        username,
                        password,
                        sha1});
            return ((string)(results[0]));
        }
        
        public void connect2GarvenexAsync(string cid, string username, string password, string sha1) {
            this.connect2GarvenexAsync(cid, username, password, sha1, null);
        }
        
        public void connect2GarvenexAsync(string cid, string username, string password, string sha1, object userState) {
            if ((this.connect2GarvenexOperationCompleted == null)) {
                this.connect2GarvenexOperationCompleted = new System.Threading.SendOrPostCallback(this.Onconnect2GarvenexOperationCompleted);
            }
            this.InvokeAsync("connect2Garvenex", new object[] {
                        cid,
                        username,
                        password,
                        sha1}, this.connect2GarvenexOperationCompleted, userState);
        }
        
        private void Onconnect2GarvenexOperationCompleted(object arg) {
            if ((this.connect2GarvenexCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.connect2GarvenexCompleted(this, new connect2GarvenexCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string dropTransaction(string cid, string securekey, string username, string memberid, string sha1, string groupid) {
            object[] results = this.Invoke("dropTransaction", new object[] {
                        cid,
                        securekey,
                        username,
                        memberid,
                        sha1,
                        groupid});
            return ((string)(results[0]));
        }
        
        public void dropTransactionAsync(string cid, string securekey, string username, string memberid, string sha1, string groupid) {
            this.dropTransactionAsync(cid, securekey, username, memberid, sha1, groupid, null);
        }
        
        public void dropTransactionAsync(string cid, string securekey, string username, string memberid, string sha1, string groupid, object userState) {
            if ((this.dropTransactionOperationCompleted == null)) {
                this.dropTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OndropTransactionOperationCompleted);
            }
            this.InvokeAsync("dropTransaction", new object[] {
                        cid,
                        securekey,
                        username,
                        memberid,
                        sha1,
                        groupid}, this.dropTransactionOperationCompleted, userState);
        }
        
        private void OndropTransactionOperationCompleted(object arg) {
            if ((this.dropTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.dropTransactionCompleted(this, new dropTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string getAmountGiftsAvailable(string cid, string securekey, string username, string memberid, string ruleid, string sha1) {
            object[] results = this.Invoke("getAmountGiftsAvailable", new object[] {
                        cid,
                        securekey,
                        username,
                        memberid,
                        ruleid,
                        sha1});
            return ((string)(results[0]));
        }
        
        public void getAmountGiftsAvailableAsync(string cid, string securekey, string username, string memberid, string ruleid, string sha1) {
            this.getAmountGiftsAvailableAsync(cid, securekey, username, memberid, ruleid, sha1, null);
        }
        
        public void getAmountGiftsAvailableAsync(string cid, string securekey, string username, string memberid, string ruleid, string sha1, object userState) {
            if ((this.getAmountGiftsAvailableOperationCompleted == null)) {
                this.getAmountGiftsAvailableOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAmountGiftsAvailableOperationCompleted);
            }
            this.InvokeAsync("getAmountGiftsAvailable", new object[] {
                        cid,
                        securekey,
                        username,
                        memberid,
                        ruleid,
                        sha1}, this.getAmountGiftsAvailableOperationCompleted, userState);
        }
        
        private void OngetAmountGiftsAvailableOperationCompleted(object arg) {
            if ((this.getAmountGiftsAvailableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAmountGiftsAvailableCompleted(this, new getAmountGiftsAvailableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string getClientData(string cid, string securekey, string memberid, string sha1) {
            object[] results = this.Invoke("getClientData", new object[] {
                        cid,
                        securekey,
                        memberid,
                        sha1});
            return ((string)(results[0]));
        }
        
        public void getClientDataAsync(string cid, string securekey, string memberid, string sha1) {
            this.getClientDataAsync(cid, securekey, memberid, sha1, null);
        }
        
        public void getClientDataAsync(string cid, string securekey, string memberid, string sha1, object userState) {
            if ((this.getClientDataOperationCompleted == null)) {
                this.getClientDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetClientDataOperationCompleted);
            }
            this.InvokeAsync("getClientData", new object[] {
                        cid,
                        securekey,
                        memberid,
                        sha1}, this.getClientDataOperationCompleted, userState);
        }
        
        private void OngetClientDataOperationCompleted(object arg) {
            if ((this.getClientDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getClientDataCompleted(this, new getClientDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string getEANRanges(string cid, string securekey, string sha1) {
            object[] results = this.Invoke("getEANRanges", new object[] {
                        cid,
                        securekey,
                        sha1});
            return ((string)(results[0]));
        }
        
        public void getEANRangesAsync(string cid, string securekey, string sha1) {
            this.getEANRangesAsync(cid, securekey, sha1, null);
        }
        
        public void getEANRangesAsync(string cid, string securekey, string sha1, object userState) {
            if ((this.getEANRangesOperationCompleted == null)) {
                this.getEANRangesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetEANRangesOperationCompleted);
            }
            this.InvokeAsync("getEANRanges", new object[] {
                        cid,
                        securekey,
                        sha1}, this.getEANRangesOperationCompleted, userState);
        }
        
        private void OngetEANRangesOperationCompleted(object arg) {
            if ((this.getEANRangesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getEANRangesCompleted(this, new getEANRangesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string getFidelityStatus(string cid, string securekey, string memberid, string ruleid, string language, string sha1) {
            object[] results = this.Invoke("getFidelityStatus", new object[] {
                        cid,
                        securekey,
                        memberid,
                        ruleid,
                        language,
                        sha1});
            return ((string)(results[0]));
        }
        
        public void getFidelityStatusAsync(string cid, string securekey, string memberid, string ruleid, string language, string sha1) {
            this.getFidelityStatusAsync(cid, securekey, memberid, ruleid, language, sha1, null);
        }
        
        public void getFidelityStatusAsync(string cid, string securekey, string memberid, string ruleid, string language, string sha1, object userState) {
            if ((this.getFidelityStatusOperationCompleted == null)) {
                this.getFidelityStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetFidelityStatusOperationCompleted);
            }
            this.InvokeAsync("getFidelityStatus", new object[] {
                        cid,
                        securekey,
                        memberid,
                        ruleid,
                        language,
                        sha1}, this.getFidelityStatusOperationCompleted, userState);
        }
        
        private void OngetFidelityStatusOperationCompleted(object arg) {
            if ((this.getFidelityStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getFidelityStatusCompleted(this, new getFidelityStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string getMemberID(string cid, string securekey, string cardnumber, string email, string title, string name, string surname, string birthdate, string streetname, string numberstreet, string boxstreet, string postalcode, string city, string country, string language, string affiliatelogin, string scenario, string sha1) {
            object[] results = this.Invoke("getMemberID", new object[] {
                        cid,
                        securekey,
                        cardnumber,
                        email,
                        title,
                        name,
                        surname,
                        birthdate,
                        streetname,
                        numberstreet,
                        boxstreet,
                        postalcode,
                        city,
                        country,
                        language,
                        affiliatelogin,
                        scenario,
                        sha1});
            return ((string)(results[0]));
        }
        
        public void getMemberIDAsync(string cid, string securekey, string cardnumber, string email, string title, string name, string surname, string birthdate, string streetname, string numberstreet, string boxstreet, string postalcode, string city, string country, string language, string affiliatelogin, string scenario, string sha1) {
            this.getMemberIDAsync(cid, securekey, cardnumber, email, title, name, surname, birthdate, streetname, numberstreet, boxstreet, postalcode, city, country, language, affiliatelogin, scenario, sha1, null);
        }
        
        public void getMemberIDAsync(string cid, string securekey, string cardnumber, string email, string title, string name, string surname, string birthdate, string streetname, string numberstreet, string boxstreet, string postalcode, string city, string country, string language, string affiliatelogin, string scenario, string sha1, object userState) {
            if ((this.getMemberIDOperationCompleted == null)) {
                this.getMemberIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMemberIDOperationCompleted);
            }
            this.InvokeAsync("getMemberID", new object[] {
                        cid,
                        securekey,
                        cardnumber,
                        email,
                        title,
                        name,
                        surname,
                        birthdate,
                        streetname,
                        numberstreet,
                        boxstreet,
                        postalcode,
                        city,
                        country,
                        language,
                        affiliatelogin,
                        scenario,
                        sha1}, this.getMemberIDOperationCompleted, userState);
        }
        
        private void OngetMemberIDOperationCompleted(object arg) {
            if ((this.getMemberIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getMemberIDCompleted(this, new getMemberIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string getMicroAwardByRule(string cid, string securekey, string username, string amount, string ruleid, string sha1) {
            object[] results = this.Invoke("getMicroAwardByRule", new object[] {
                        cid,
                        securekey,
                        username,
                        amount,
                        ruleid,
                        sha1});
            return ((string)(results[0]));
        }
        
        public void getMicroAwardByRuleAsync(string cid, string securekey, string username, string amount, string ruleid, string sha1) {
            this.getMicroAwardByRuleAsync(cid, securekey, username, amount, ruleid, sha1, null);
        }
        
        public void getMicroAwardByRuleAsync(string cid, string securekey, string username, string amount, string ruleid, string sha1, object userState) {
            if ((this.getMicroAwardByRuleOperationCompleted == null)) {
                this.getMicroAwardByRuleOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMicroAwardByRuleOperationCompleted);
            }
            this.InvokeAsync("getMicroAwardByRule", new object[] {
                        cid,
                        securekey,
                        username,
                        amount,
                        ruleid,
                        sha1}, this.getMicroAwardByRuleOperationCompleted, userState);
        }
        
        private void OngetMicroAwardByRuleOperationCompleted(object arg) {
            if ((this.getMicroAwardByRuleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getMicroAwardByRuleCompleted(this, new getMicroAwardByRuleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string getRules(string cid, string securekey, string username, string memberid, string sha1) {
            object[] results = this.Invoke("getRules", new object[] {
                        cid,
                        securekey,
                        username,
                        memberid,
                        sha1});
            return ((string)(results[0]));
        }
        
        public void getRulesAsync(string cid, string securekey, string username, string memberid, string sha1) {
            this.getRulesAsync(cid, securekey, username, memberid, sha1, null);
        }
        
        public void getRulesAsync(string cid, string securekey, string username, string memberid, string sha1, object userState) {
            if ((this.getRulesOperationCompleted == null)) {
                this.getRulesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetRulesOperationCompleted);
            }
            this.InvokeAsync("getRules", new object[] {
                        cid,
                        securekey,
                        username,
                        memberid,
                        sha1}, this.getRulesOperationCompleted, userState);
        }
        
        private void OngetRulesOperationCompleted(object arg) {
            if ((this.getRulesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getRulesCompleted(this, new getRulesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string getRulesV2(string cid, string securekey, string username, string memberid, string sha1) {
            object[] results = this.Invoke("getRulesV2", new object[] {
                        cid,
                        securekey,
                        username,
                        memberid,
                        sha1});
            return ((string)(results[0]));
        }
        
        public void getRulesV2Async(string cid, string securekey, string username, string memberid, string sha1) {
            this.getRulesV2Async(cid, securekey, username, memberid, sha1, null);
        }
        
        public void getRulesV2Async(string cid, string securekey, string username, string memberid, string sha1, object userState) {
            if ((this.getRulesV2OperationCompleted == null)) {
                this.getRulesV2OperationCompleted = new System.Threading.SendOrPostCallback(this.OngetRulesV2OperationCompleted);
            }
            this.InvokeAsync("getRulesV2", new object[] {
                        cid,
                        securekey,
                        username,
                        memberid,
                        sha1}, this.getRulesV2OperationCompleted, userState);
        }
        
        private void OngetRulesV2OperationCompleted(object arg) {
            if ((this.getRulesV2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getRulesV2Completed(this, new getRulesV2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string getRulesV3(string cid, string securekey, string username, string sha1) {
            object[] results = this.Invoke("getRulesV3", new object[] {
                        cid,
                        securekey,
                        username,
                        sha1});
            return ((string)(results[0]));
        }
        
        public void getRulesV3Async(string cid, string securekey, string username, string sha1) {
            this.getRulesV3Async(cid, securekey, username, sha1, null);
        }
        
        public void getRulesV3Async(string cid, string securekey, string username, string sha1, object userState) {
            if ((this.getRulesV3OperationCompleted == null)) {
                this.getRulesV3OperationCompleted = new System.Threading.SendOrPostCallback(this.OngetRulesV3OperationCompleted);
            }
            this.InvokeAsync("getRulesV3", new object[] {
                        cid,
                        securekey,
                        username,
                        sha1}, this.getRulesV3OperationCompleted, userState);
        }
        
        private void OngetRulesV3OperationCompleted(object arg) {
            if ((this.getRulesV3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getRulesV3Completed(this, new getRulesV3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string getTotalWithFidelity(string cid, string securekey, string username, string ruleid, string amount, string quantity, string iscredit, string comment, string creditdate, string memberid, string language, string sha1, string groupid) {
            object[] results = this.Invoke("getTotalWithFidelity", new object[] {
                        cid,
                        securekey,
                        username,
                        ruleid,
                        amount,
                        quantity,
                        iscredit,
                        comment,
                        creditdate,
                        memberid,
                        language,
                        sha1,
                        groupid});
            return ((string)(results[0]));
        }
        
        public void getTotalWithFidelityAsync(string cid, string securekey, string username, string ruleid, string amount, string quantity, string iscredit, string comment, string creditdate, string memberid, string language, string sha1, string groupid) {
            this.getTotalWithFidelityAsync(cid, securekey, username, ruleid, amount, quantity, iscredit, comment, creditdate, memberid, language, sha1, groupid, null);
        }
        
        public void getTotalWithFidelityAsync(string cid, string securekey, string username, string ruleid, string amount, string quantity, string iscredit, string comment, string creditdate, string memberid, string language, string sha1, string groupid, object userState) {
            if ((this.getTotalWithFidelityOperationCompleted == null)) {
                this.getTotalWithFidelityOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTotalWithFidelityOperationCompleted);
            }
            this.InvokeAsync("getTotalWithFidelity", new object[] {
                        cid,
                        securekey,
                        username,
                        ruleid,
                        amount,
                        quantity,
                        iscredit,
                        comment,
                        creditdate,
                        memberid,
                        language,
                        sha1,
                        groupid}, this.getTotalWithFidelityOperationCompleted, userState);
        }
        
        private void OngetTotalWithFidelityOperationCompleted(object arg) {
            if ((this.getTotalWithFidelityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTotalWithFidelityCompleted(this, new getTotalWithFidelityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string getTotalWithFidelityV2(string cid, string securekey, string username, string ruleid, string amount, string quantity, string iscredit, string comment, string creditdate, string memberid, string language, string sha1, string groupid, string dropAward) {
            object[] results = this.Invoke("getTotalWithFidelityV2", new object[] {
                        cid,
                        securekey,
                        username,
                        ruleid,
                        amount,
                        quantity,
                        iscredit,
                        comment,
                        creditdate,
                        memberid,
                        language,
                        sha1,
                        groupid,
                        dropAward});
            return ((string)(results[0]));
        }
        
        public void getTotalWithFidelityV2Async(string cid, string securekey, string username, string ruleid, string amount, string quantity, string iscredit, string comment, string creditdate, string memberid, string language, string sha1, string groupid, string dropAward) {
            this.getTotalWithFidelityV2Async(cid, securekey, username, ruleid, amount, quantity, iscredit, comment, creditdate, memberid, language, sha1, groupid, dropAward, null);
        }
        
        public void getTotalWithFidelityV2Async(string cid, string securekey, string username, string ruleid, string amount, string quantity, string iscredit, string comment, string creditdate, string memberid, string language, string sha1, string groupid, string dropAward, object userState) {
            if ((this.getTotalWithFidelityV2OperationCompleted == null)) {
                this.getTotalWithFidelityV2OperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTotalWithFidelityV2OperationCompleted);
            }
            this.InvokeAsync("getTotalWithFidelityV2", new object[] {
                        cid,
                        securekey,
                        username,
                        ruleid,
                        amount,
                        quantity,
                        iscredit,
                        comment,
                        creditdate,
                        memberid,
                        language,
                        sha1,
                        groupid,
                        dropAward}, this.getTotalWithFidelityV2OperationCompleted, userState);
        }
        
        private void OngetTotalWithFidelityV2OperationCompleted(object arg) {
            if ((this.getTotalWithFidelityV2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTotalWithFidelityV2Completed(this, new getTotalWithFidelityV2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string getTotalWithFidelityV3(string cid, string securekey, string username, string ruleid, string amount, string quantity, string iscredit, string comment, string creditdate, string memberid, string language, string sha1, string groupid, string dropAward, string amountMicroAward) {
            object[] results = this.Invoke("getTotalWithFidelityV3", new object[] {
                        cid,
                        securekey,
                        username,
                        ruleid,
                        amount,
                        quantity,
                        iscredit,
                        comment,
                        creditdate,
                        memberid,
                        language,
                        sha1,
                        groupid,
                        dropAward,
                        amountMicroAward});
            return ((string)(results[0]));
        }
        
        public void getTotalWithFidelityV3Async(string cid, string securekey, string username, string ruleid, string amount, string quantity, string iscredit, string comment, string creditdate, string memberid, string language, string sha1, string groupid, string dropAward, string amountMicroAward) {
            this.getTotalWithFidelityV3Async(cid, securekey, username, ruleid, amount, quantity, iscredit, comment, creditdate, memberid, language, sha1, groupid, dropAward, amountMicroAward, null);
        }
        
        public void getTotalWithFidelityV3Async(string cid, string securekey, string username, string ruleid, string amount, string quantity, string iscredit, string comment, string creditdate, string memberid, string language, string sha1, string groupid, string dropAward, string amountMicroAward, object userState) {
            if ((this.getTotalWithFidelityV3OperationCompleted == null)) {
                this.getTotalWithFidelityV3OperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTotalWithFidelityV3OperationCompleted);
            }
            this.InvokeAsync("getTotalWithFidelityV3", new object[] {
                        cid,
                        securekey,
                        username,
                        ruleid,
                        amount,
                        quantity,
                        iscredit,
                        comment,
                        creditdate,
                        memberid,
                        language,
                        sha1,
                        groupid,
                        dropAward,
                        amountMicroAward}, this.getTotalWithFidelityV3OperationCompleted, userState);
        }
        
        private void OngetTotalWithFidelityV3OperationCompleted(object arg) {
            if ((this.getTotalWithFidelityV3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTotalWithFidelityV3Completed(this, new getTotalWithFidelityV3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string getTotalWithFidelityV4(string cid, string securekey, string username, string ruleid, string amount, string quantity, string iscredit, string comment, string creditdate, string memberid, string language, string sha1, string groupid, string dropAward, string amountMicroAward, string amountGift) {
            object[] results = this.Invoke("getTotalWithFidelityV4", new object[] {
                        cid,
                        securekey,
                        username,
                        ruleid,
                        amount,
                        quantity,
                        iscredit,
                        comment,
                        creditdate,
                        memberid,
                        language,
                        sha1,
                        groupid,
                        dropAward,
                        amountMicroAward,
                        amountGift});
            return ((string)(results[0]));
        }
        
        public void getTotalWithFidelityV4Async(string cid, string securekey, string username, string ruleid, string amount, string quantity, string iscredit, string comment, string creditdate, string memberid, string language, string sha1, string groupid, string dropAward, string amountMicroAward, string amountGift) {
            this.getTotalWithFidelityV4Async(cid, securekey, username, ruleid, amount, quantity, iscredit, comment, creditdate, memberid, language, sha1, groupid, dropAward, amountMicroAward, amountGift, null);
        }
        
        public void getTotalWithFidelityV4Async(string cid, string securekey, string username, string ruleid, string amount, string quantity, string iscredit, string comment, string creditdate, string memberid, string language, string sha1, string groupid, string dropAward, string amountMicroAward, string amountGift, object userState) {
            if ((this.getTotalWithFidelityV4OperationCompleted == null)) {
                this.getTotalWithFidelityV4OperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTotalWithFidelityV4OperationCompleted);
            }
            this.InvokeAsync("getTotalWithFidelityV4", new object[] {
                        cid,
                        securekey,
                        username,
                        ruleid,
                        amount,
                        quantity,
                        iscredit,
                        comment,
                        creditdate,
                        memberid,
                        language,
                        sha1,
                        groupid,
                        dropAward,
                        amountMicroAward,
                        amountGift}, this.getTotalWithFidelityV4OperationCompleted, userState);
        }
        
        private void OngetTotalWithFidelityV4OperationCompleted(object arg) {
            if ((this.getTotalWithFidelityV4Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTotalWithFidelityV4Completed(this, new getTotalWithFidelityV4CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string getTransactionsGroup(string cid, string securekey, string sha1) {
            object[] results = this.Invoke("getTransactionsGroup", new object[] {
                        cid,
                        securekey,
                        sha1});
            return ((string)(results[0]));
        }
        
        public void getTransactionsGroupAsync(string cid, string securekey, string sha1) {
            this.getTransactionsGroupAsync(cid, securekey, sha1, null);
        }
        
        public void getTransactionsGroupAsync(string cid, string securekey, string sha1, object userState) {
            if ((this.getTransactionsGroupOperationCompleted == null)) {
                this.getTransactionsGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTransactionsGroupOperationCompleted);
            }
            this.InvokeAsync("getTransactionsGroup", new object[] {
                        cid,
                        securekey,
                        sha1}, this.getTransactionsGroupOperationCompleted, userState);
        }
        
        private void OngetTransactionsGroupOperationCompleted(object arg) {
            if ((this.getTransactionsGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTransactionsGroupCompleted(this, new getTransactionsGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string releaseConnectionWithGarvenex(string cid, string securekey) {
            object[] results = this.Invoke("releaseConnectionWithGarvenex", new object[] {
                        cid,
                        securekey});
            return ((string)(results[0]));
        }
        
        public void releaseConnectionWithGarvenexAsync(string cid, string securekey) {
            this.releaseConnectionWithGarvenexAsync(cid, securekey, null);
        }
        
        public void releaseConnectionWithGarvenexAsync(string cid, string securekey, object userState) {
            if ((this.releaseConnectionWithGarvenexOperationCompleted == null)) {
                this.releaseConnectionWithGarvenexOperationCompleted = new System.Threading.SendOrPostCallback(this.OnreleaseConnectionWithGarvenexOperationCompleted);
            }
            this.InvokeAsync("releaseConnectionWithGarvenex", new object[] {
                        cid,
                        securekey}, this.releaseConnectionWithGarvenexOperationCompleted, userState);
        }
        
        private void OnreleaseConnectionWithGarvenexOperationCompleted(object arg) {
            if ((this.releaseConnectionWithGarvenexCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.releaseConnectionWithGarvenexCompleted(this, new releaseConnectionWithGarvenexCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string updateDefaultRule(string cid, string securekey, string memberid, string ruleid, string affiliatelogin, string sha1) {
            object[] results = this.Invoke("updateDefaultRule", new object[] {
                        cid,
                        securekey,
                        memberid,
                        ruleid,
                        affiliatelogin,
                        sha1});
            return ((string)(results[0]));
        }
        
        public void updateDefaultRuleAsync(string cid, string securekey, string memberid, string ruleid, string affiliatelogin, string sha1) {
            this.updateDefaultRuleAsync(cid, securekey, memberid, ruleid, affiliatelogin, sha1, null);
        }
        
        public void updateDefaultRuleAsync(string cid, string securekey, string memberid, string ruleid, string affiliatelogin, string sha1, object userState) {
            if ((this.updateDefaultRuleOperationCompleted == null)) {
                this.updateDefaultRuleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateDefaultRuleOperationCompleted);
            }
            this.InvokeAsync("updateDefaultRule", new object[] {
                        cid,
                        securekey,
                        memberid,
                        ruleid,
                        affiliatelogin,
                        sha1}, this.updateDefaultRuleOperationCompleted, userState);
        }
        
        private void OnupdateDefaultRuleOperationCompleted(object arg) {
            if ((this.updateDefaultRuleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateDefaultRuleCompleted(this, new updateDefaultRuleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public bool validConnection(string cid, string securekey, string sha1) {
            object[] results = this.Invoke("validConnection", new object[] {
                        cid,
                        securekey,
                        sha1});
            return ((bool)(results[0]));
        }
        
        public void validConnectionAsync(string cid, string securekey, string sha1) {
            this.validConnectionAsync(cid, securekey, sha1, null);
        }
        
        public void validConnectionAsync(string cid, string securekey, string sha1, object userState) {
            if ((this.validConnectionOperationCompleted == null)) {
                this.validConnectionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnvalidConnectionOperationCompleted);
            }
            this.InvokeAsync("validConnection", new object[] {
                        cid,
                        securekey,
                        sha1}, this.validConnectionOperationCompleted, userState);
        }
        
        private void OnvalidConnectionOperationCompleted(object arg) {
            if ((this.validConnectionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.validConnectionCompleted(this, new validConnectionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
