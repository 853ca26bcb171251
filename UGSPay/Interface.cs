#pragma warning disable 1591

namespace UGSPay {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="InterfaceBinding", Namespace="urn:Interface")]
    public partial class Interface : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback SaleTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AuthorizeTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback S3DCheckTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback CaptureTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreditTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback RebillTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback RefundTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback OrderStatusOperationCompleted;
        
        /// <remarks/>
        public Interface() {
            string urlSetting = System.Configuration.ConfigurationManager.AppSettings["UGSPay.item"];
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
            else {
                this.Url = "https://secure.ugspay.com:443/interface/SOAP/1.31/index.php";
            }
        }
        
        /// <remarks/>
        public event SaleTransactionCompletedEventHandler SaleTransactionCompleted;
        
        /// <remarks/>
        public event AuthorizeTransactionCompletedEventHandler AuthorizeTransactionCompleted;
        
        /// <remarks/>
        public event CancelTransactionCompletedEventHandler CancelTransactionCompleted;
        
        /// <remarks/>
        public event S3DCheckTransactionCompletedEventHandler S3DCheckTransactionCompleted;
        
        /// <remarks/>
        public event CaptureTransactionCompletedEventHandler CaptureTransactionCompleted;
        
        /// <remarks/>
        public event CreditTransactionCompletedEventHandler CreditTransactionCompleted;
        
        /// <remarks/>
        public event RebillTransactionCompletedEventHandler RebillTransactionCompleted;
        
        /// <remarks/>
        public event RefundTransactionCompletedEventHandler RefundTransactionCompleted;
        
        /// <remarks/>
        public event OrderStatusCompletedEventHandler OrderStatusCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:Interface#SaleTransaction", RequestNamespace="urn:Interface", ResponseNamespace="urn:Interface")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public AuthorizationResponse SaleTransaction(DirectAuthorizationRequest request) {
            object[] results = this.Invoke("SaleTransaction", new object[] {
                        request});
            return ((AuthorizationResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSaleTransaction(DirectAuthorizationRequest request, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaleTransaction", new object[] {
                        request}, callback, asyncState);
        }
        
        /// <remarks/>
        public AuthorizationResponse EndSaleTransaction(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AuthorizationResponse)(results[0]));
        }
        
        /// <remarks/>
        public void SaleTransactionAsync(DirectAuthorizationRequest request) {
            this.SaleTransactionAsync(request, null);
        }
        
        /// <remarks/>
        public void SaleTransactionAsync(DirectAuthorizationRequest request, object userState) {
            if ((this.SaleTransactionOperationCompleted == null)) {
                this.SaleTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaleTransactionOperationCompleted);
            }
            this.InvokeAsync("SaleTransaction", new object[] {
                        request}, this.SaleTransactionOperationCompleted, userState);
        }
        
        private void OnSaleTransactionOperationCompleted(object arg) {
            if ((this.SaleTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaleTransactionCompleted(this, new SaleTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:Interface#AuthorizeTransaction", RequestNamespace="urn:Interface", ResponseNamespace="urn:Interface")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public AuthorizationResponse AuthorizeTransaction(DirectAuthorizationRequest request) {
            object[] results = this.Invoke("AuthorizeTransaction", new object[] {
                        request});
            return ((AuthorizationResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAuthorizeTransaction(DirectAuthorizationRequest request, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AuthorizeTransaction", new object[] {
                        request}, callback, asyncState);
        }
        
        /// <remarks/>
        public AuthorizationResponse EndAuthorizeTransaction(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AuthorizationResponse)(results[0]));
        }
        
        /// <remarks/>
        public void AuthorizeTransactionAsync(DirectAuthorizationRequest request) {
            this.AuthorizeTransactionAsync(request, null);
        }
        
        /// <remarks/>
        public void AuthorizeTransactionAsync(DirectAuthorizationRequest request, object userState) {
            if ((this.AuthorizeTransactionOperationCompleted == null)) {
                this.AuthorizeTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAuthorizeTransactionOperationCompleted);
            }
            this.InvokeAsync("AuthorizeTransaction", new object[] {
                        request}, this.AuthorizeTransactionOperationCompleted, userState);
        }
        
        private void OnAuthorizeTransactionOperationCompleted(object arg) {
            if ((this.AuthorizeTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AuthorizeTransactionCompleted(this, new AuthorizeTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:Interface#CancelTransaction", RequestNamespace="urn:Interface", ResponseNamespace="urn:Interface")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public Response CancelTransaction(ReferralRequest request) {
            object[] results = this.Invoke("CancelTransaction", new object[] {
                        request});
            return ((Response)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCancelTransaction(ReferralRequest request, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelTransaction", new object[] {
                        request}, callback, asyncState);
        }
        
        /// <remarks/>
        public Response EndCancelTransaction(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        /// <remarks/>
        public void CancelTransactionAsync(ReferralRequest request) {
            this.CancelTransactionAsync(request, null);
        }
        
        /// <remarks/>
        public void CancelTransactionAsync(ReferralRequest request, object userState) {
            if ((this.CancelTransactionOperationCompleted == null)) {
                this.CancelTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelTransactionOperationCompleted);
            }
            this.InvokeAsync("CancelTransaction", new object[] {
                        request}, this.CancelTransactionOperationCompleted, userState);
        }
        
        private void OnCancelTransactionOperationCompleted(object arg) {
            if ((this.CancelTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelTransactionCompleted(this, new CancelTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:Interface#S3DCheckTransaction", RequestNamespace="urn:Interface", ResponseNamespace="urn:Interface")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public S3dcheckResponse S3DCheckTransaction(DirectRequest request) {
            object[] results = this.Invoke("S3DCheckTransaction", new object[] {
                        request});
            return ((S3dcheckResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginS3DCheckTransaction(DirectRequest request, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("S3DCheckTransaction", new object[] {
                        request}, callback, asyncState);
        }
        
        /// <remarks/>
        public S3dcheckResponse EndS3DCheckTransaction(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((S3dcheckResponse)(results[0]));
        }
        
        /// <remarks/>
        public void S3DCheckTransactionAsync(DirectRequest request) {
            this.S3DCheckTransactionAsync(request, null);
        }
        
        /// <remarks/>
        public void S3DCheckTransactionAsync(DirectRequest request, object userState) {
            if ((this.S3DCheckTransactionOperationCompleted == null)) {
                this.S3DCheckTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnS3DCheckTransactionOperationCompleted);
            }
            this.InvokeAsync("S3DCheckTransaction", new object[] {
                        request}, this.S3DCheckTransactionOperationCompleted, userState);
        }
        
        private void OnS3DCheckTransactionOperationCompleted(object arg) {
            if ((this.S3DCheckTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.S3DCheckTransactionCompleted(this, new S3DCheckTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:Interface#CaptureTransaction", RequestNamespace="urn:Interface", ResponseNamespace="urn:Interface")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public Response CaptureTransaction(ReferralDetailedRequest request) {
            object[] results = this.Invoke("CaptureTransaction", new object[] {
                        request});
            return ((Response)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCaptureTransaction(ReferralDetailedRequest request, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CaptureTransaction", new object[] {
                        request}, callback, asyncState);
        }
        
        /// <remarks/>
        public Response EndCaptureTransaction(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        /// <remarks/>
        public void CaptureTransactionAsync(ReferralDetailedRequest request) {
            this.CaptureTransactionAsync(request, null);
        }
        
        /// <remarks/>
        public void CaptureTransactionAsync(ReferralDetailedRequest request, object userState) {
            if ((this.CaptureTransactionOperationCompleted == null)) {
                this.CaptureTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCaptureTransactionOperationCompleted);
            }
            this.InvokeAsync("CaptureTransaction", new object[] {
                        request}, this.CaptureTransactionOperationCompleted, userState);
        }
        
        private void OnCaptureTransactionOperationCompleted(object arg) {
            if ((this.CaptureTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CaptureTransactionCompleted(this, new CaptureTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:Interface#CreditTransaction", RequestNamespace="urn:Interface", ResponseNamespace="urn:Interface")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public Response CreditTransaction(ReferralDetailedRequest request) {
            object[] results = this.Invoke("CreditTransaction", new object[] {
                        request});
            return ((Response)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreditTransaction(ReferralDetailedRequest request, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreditTransaction", new object[] {
                        request}, callback, asyncState);
        }
        
        /// <remarks/>
        public Response EndCreditTransaction(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        /// <remarks/>
        public void CreditTransactionAsync(ReferralDetailedRequest request) {
            this.CreditTransactionAsync(request, null);
        }
        
        /// <remarks/>
        public void CreditTransactionAsync(ReferralDetailedRequest request, object userState) {
            if ((this.CreditTransactionOperationCompleted == null)) {
                this.CreditTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreditTransactionOperationCompleted);
            }
            this.InvokeAsync("CreditTransaction", new object[] {
                        request}, this.CreditTransactionOperationCompleted, userState);
        }
        
        private void OnCreditTransactionOperationCompleted(object arg) {
            if ((this.CreditTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreditTransactionCompleted(this, new CreditTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:Interface#RebillTransaction", RequestNamespace="urn:Interface", ResponseNamespace="urn:Interface")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public RebillResponse RebillTransaction(ReferralDetailedRequest request) {
            object[] results = this.Invoke("RebillTransaction", new object[] {
                        request});
            return ((RebillResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRebillTransaction(ReferralDetailedRequest request, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RebillTransaction", new object[] {
                        request}, callback, asyncState);
        }
        
        /// <remarks/>
        public RebillResponse EndRebillTransaction(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RebillResponse)(results[0]));
        }
        
        /// <remarks/>
        public void RebillTransactionAsync(ReferralDetailedRequest request) {
            this.RebillTransactionAsync(request, null);
        }
        
        /// <remarks/>
        public void RebillTransactionAsync(ReferralDetailedRequest request, object userState) {
            if ((this.RebillTransactionOperationCompleted == null)) {
                this.RebillTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRebillTransactionOperationCompleted);
            }
            this.InvokeAsync("RebillTransaction", new object[] {
                        request}, this.RebillTransactionOperationCompleted, userState);
        }
        
        private void OnRebillTransactionOperationCompleted(object arg) {
            if ((this.RebillTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RebillTransactionCompleted(this, new RebillTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:Interface#RefundTransaction", RequestNamespace="urn:Interface", ResponseNamespace="urn:Interface")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public Response RefundTransaction(ReferralDetailedRequest request) {
            object[] results = this.Invoke("RefundTransaction", new object[] {
                        request});
            return ((Response)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRefundTransaction(ReferralDetailedRequest request, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefundTransaction", new object[] {
                        request}, callback, asyncState);
        }
        
        /// <remarks/>
        public Response EndRefundTransaction(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        /// <remarks/>
        public void RefundTransactionAsync(ReferralDetailedRequest request) {
            this.RefundTransactionAsync(request, null);
        }
        
        /// <remarks/>
        public void RefundTransactionAsync(ReferralDetailedRequest request, object userState) {
            if ((this.RefundTransactionOperationCompleted == null)) {
                this.RefundTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefundTransactionOperationCompleted);
            }
            this.InvokeAsync("RefundTransaction", new object[] {
                        request}, this.RefundTransactionOperationCompleted, userState);
        }
        
        private void OnRefundTransactionOperationCompleted(object arg) {
            if ((this.RefundTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefundTransactionCompleted(this, new RefundTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:Interface#OrderStatus", RequestNamespace="urn:Interface", ResponseNamespace="urn:Interface")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public OrderStatusResponse OrderStatus(OrderStatusRequest request) {
            object[] results = this.Invoke("OrderStatus", new object[] {
                        request});
            return ((OrderStatusResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginOrderStatus(OrderStatusRequest request, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("OrderStatus", new object[] {
                        request}, callback, asyncState);
        }
        
        /// <remarks/>
        public OrderStatusResponse EndOrderStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((OrderStatusResponse)(results[0]));
        }
        
        /// <remarks/>
        public void OrderStatusAsync(OrderStatusRequest request) {
            this.OrderStatusAsync(request, null);
        }
        
        /// <remarks/>
        public void OrderStatusAsync(OrderStatusRequest request, object userState) {
            if ((this.OrderStatusOperationCompleted == null)) {
                this.OrderStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOrderStatusOperationCompleted);
            }
            this.InvokeAsync("OrderStatus", new object[] {
                        request}, this.OrderStatusOperationCompleted, userState);
        }
        
        private void OnOrderStatusOperationCompleted(object arg) {
            if ((this.OrderStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.OrderStatusCompleted(this, new OrderStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:Interface")]
    public partial class DirectAuthorizationRequest {
        
        private int websiteIDField;
        
        private string passwordField;
        
        private string orderIDField;
        
        private string customerIPField;
        
        private int amountField;
        
        private string currencyField;
        
        private string cardHolderNameField;
        
        private string cardHolderAddressField;
        
        private string cardHolderZipcodeField;
        
        private string cardHolderCityField;
        
        private string cardHolderStateField;
        
        private string cardHolderCountryCodeField;
        
        private string cardHolderPhoneField;
        
        private string cardHolderEmailField;
        
        private string cardNumberField;
        
        private string cardSecurityCodeField;
        
        private string cardExpireMonthField;
        
        private string cardExpireYearField;
        
        private string aVSPolicyField;
        
        private string fSPolicyField;
        
        private string secure3DAcsMessageField;
        
        private int secure3DCheckTransactionIDField;
        
        private string userVar1Field;
        
        private string userVar2Field;
        
        private string userVar3Field;
        
        private string userVar4Field;
        
        /// <remarks/>
        public int websiteID {
            get {
                return this.websiteIDField;
            }
            set {
                this.websiteIDField = value;
            }
        }
        
        /// <remarks/>
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        public string orderID {
            get {
                return this.orderIDField;
            }
            set {
                this.orderIDField = value;
            }
        }
        
        /// <remarks/>
        public string customerIP {
            get {
                return this.customerIPField;
            }
            set {
                this.customerIPField = value;
            }
        }
        
        /// <remarks/>
        public int amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public string currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
            }
        }
        
        /// <remarks/>
        public string cardHolderName {
            get {
                return this.cardHolderNameField;
            }
            set {
                this.cardHolderNameField = value;
            }
        }
        
        /// <remarks/>
        public string cardHolderAddress {
            get {
                return this.cardHolderAddressField;
            }
            set {
                this.cardHolderAddressField = value;
            }
        }
        
        /// <remarks/>
        public string cardHolderZipcode {
            get {
                return this.cardHolderZipcodeField;
            }
            set {
                this.cardHolderZipcodeField = value;
            }
        }
        
        /// <remarks/>
        public string cardHolderCity {
            get {
                return this.cardHolderCityField;
            }
            set {
                this.cardHolderCityField = value;
            }
        }
        
        /// <remarks/>
        public string cardHolderState {
            get {
                return this.cardHolderStateField;
            }
            set {
                this.cardHolderStateField = value;
            }
        }
        
        /// <remarks/>
        public string cardHolderCountryCode {
            get {
                return this.cardHolderCountryCodeField;
            }
            set {
                this.cardHolderCountryCodeField = value;
            }
        }
        
        /// <remarks/>
        public string cardHolderPhone {
            get {
                return this.cardHolderPhoneField;
            }
            set {
                this.cardHolderPhoneField = value;
            }
        }
        
        /// <remarks/>
        public string cardHolderEmail {
            get {
                return this.cardHolderEmailField;
            }
            set {
                this.cardHolderEmailField = value;
            }
        }
        
        /// <remarks/>
        public string cardNumber {
            get {
                return this.cardNumberField;
            }
            set {
                this.cardNumberField = value;
            }
        }
        
        /// <remarks/>
        public string cardSecurityCode {
            get {
                return this.cardSecurityCodeField;
            }
            set {
                this.cardSecurityCodeField = value;
            }
        }
        
        /// <remarks/>
        public string cardExpireMonth {
            get {
                return this.cardExpireMonthField;
            }
            set {
                this.cardExpireMonthField = value;
            }
        }
        
        /// <remarks/>
        public string cardExpireYear {
            get {
                return this.cardExpireYearField;
            }
            set {
                this.cardExpireYearField = value;
            }
        }
        
        /// <remarks/>
        public string AVSPolicy {
            get {
                return this.aVSPolicyField;
            }
            set {
                this.aVSPolicyField = value;
            }
        }
        
        /// <remarks/>
        public string FSPolicy {
            get {
                return this.fSPolicyField;
            }
            set {
                this.fSPolicyField = value;
            }
        }
        
        /// <remarks/>
        public string Secure3DAcsMessage {
            get {
                return this.secure3DAcsMessageField;
            }
            set {
                this.secure3DAcsMessageField = value;
            }
        }
        
        /// <remarks/>
        public int Secure3DCheckTransactionID {
            get {
                return this.secure3DCheckTransactionIDField;
            }
            set {
                this.secure3DCheckTransactionIDField = value;
            }
        }
        
        /// <remarks/>
        public string userVar1 {
            get {
                return this.userVar1Field;
            }
            set {
                this.userVar1Field = value;
            }
        }
        
        /// <remarks/>
        public string userVar2 {
            get {
                return this.userVar2Field;
            }
            set {
                this.userVar2Field = value;
            }
        }
        
        /// <remarks/>
        public string userVar3 {
            get {
                return this.userVar3Field;
            }
            set {
                this.userVar3Field = value;
            }
        }
        
        /// <remarks/>
        public string userVar4 {
            get {
                return this.userVar4Field;
            }
            set {
                this.userVar4Field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:Interface")]
    public partial class OrderStatusResponse {
        
        private string errorcodeField;
        
        private string errormessageField;
        
        private string resultField;
        
        private string transactionIDField;
        
        private string transactionErrorcodeField;
        
        private string transactionErrormessageField;
        
        private string transactionDateField;
        
        /// <remarks/>
        public string errorcode {
            get {
                return this.errorcodeField;
            }
            set {
                this.errorcodeField = value;
            }
        }
        
        /// <remarks/>
        public string errormessage {
            get {
                return this.errormessageField;
            }
            set {
                this.errormessageField = value;
            }
        }
        
        /// <remarks/>
        public string result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        public string transactionID {
            get {
                return this.transactionIDField;
            }
            set {
                this.transactionIDField = value;
            }
        }
        
        /// <remarks/>
        public string transactionErrorcode {
            get {
                return this.transactionErrorcodeField;
            }
            set {
                this.transactionErrorcodeField = value;
            }
        }
        
        /// <remarks/>
        public string transactionErrormessage {
            get {
                return this.transactionErrormessageField;
            }
            set {
                this.transactionErrormessageField = value;
            }
        }
        
        /// <remarks/>
        public string transactionDate {
            get {
                return this.transactionDateField;
            }
            set {
                this.transactionDateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:Interface")]
    public partial class OrderStatusRequest {
        
        private string websiteIDField;
        
        private string passwordField;
        
        private string orderIDField;
        
        /// <remarks/>
        public string websiteID {
            get {
                return this.websiteIDField;
            }
            set {
                this.websiteIDField = value;
            }
        }
        
        /// <remarks/>
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        public string orderID {
            get {
                return this.orderIDField;
            }
            set {
                this.orderIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:Interface")]
    public partial class RebillResponse {
        
        private int transactionIDField;
        
        private string statusField;
        
        private string errorcodeField;
        
        private string errormessageField;
        
        private string statementDescriptorField;
        
        /// <remarks/>
        public int transactionID {
            get {
                return this.transactionIDField;
            }
            set {
                this.transactionIDField = value;
            }
        }
        
        /// <remarks/>
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public string errorcode {
            get {
                return this.errorcodeField;
            }
            set {
                this.errorcodeField = value;
            }
        }
        
        /// <remarks/>
        public string errormessage {
            get {
                return this.errormessageField;
            }
            set {
                this.errormessageField = value;
            }
        }
        
        /// <remarks/>
        public string statementDescriptor {
            get {
                return this.statementDescriptorField;
            }
            set {
                this.statementDescriptorField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:Interface")]
    public partial class ReferralDetailedRequest {
        
        private int websiteIDField;
        
        private string passwordField;
        
        private int transactionIDField;
        
        private int amountField;
        
        /// <remarks/>
        public int websiteID {
            get {
                return this.websiteIDField;
            }
            set {
                this.websiteIDField = value;
            }
        }
        
        /// <remarks/>
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        public int transactionID {
            get {
                return this.transactionIDField;
            }
            set {
                this.transactionIDField = value;
            }
        }
        
        /// <remarks/>
        public int amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
    }
}

#pragma warning restore 1591
