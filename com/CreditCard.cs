namespace com {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CreditCardSoap", Namespace="http://www.paymentresources.com/webservices/")]
    public class CreditCard : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback CloseBatchOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReleaseBatchOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreditCardAutoSettleOperationCompleted;
        
        private System.Threading.SendOrPostCallback VerifyAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreditCardSaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback DebitCardSaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreditCardSaleUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreditCardVoiceAuthorizationOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreditCardVoiceAuthorizationUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback BlindCreditOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreditCardCreditOperationCompleted;
        
        private System.Threading.SendOrPostCallback DebitCardCreditOperationCompleted;
        
        private System.Threading.SendOrPostCallback VoidCreditCardSaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback VoidDebitCardSaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBankCardDebitStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBankCardCreditStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreditCardSaleAllOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreditCardSaleAllRSPOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTransactionDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CCSaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback CCSaleRSPOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreditCardAutoRefundorVoidOperationCompleted;
        
        public CreditCard() {
            
            string urlSetting = System.Configuration.ConfigurationManager.AppSettings["com.creditcard"];
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
            else {
                this.Url = "https://webservices.primerchants.com/creditcard.asmx";
            }
        }
        
        public event CloseBatchCompletedEventHandler CloseBatchCompleted;
        
        public event ReleaseBatchCompletedEventHandler ReleaseBatchCompleted;
        
        public event CreditCardAutoSettleCompletedEventHandler CreditCardAutoSettleCompleted;
        
        public event VerifyAccountCompletedEventHandler VerifyAccountCompleted;
        
        public event CreditCardSaleCompletedEventHandler CreditCardSaleCompleted;
        
        public event DebitCardSaleCompletedEventHandler DebitCardSaleCompleted;
        
        public event CreditCardSaleUserCompletedEventHandler CreditCardSaleUserCompleted;
        
        public event CreditCardVoiceAuthorizationCompletedEventHandler CreditCardVoiceAuthorizationCompleted;
        
        public event CreditCardVoiceAuthorizationUserCompletedEventHandler CreditCardVoiceAuthorizationUserCompleted;
        
        public event BlindCreditCompletedEventHandler BlindCreditCompleted;
        
        public event CreditCardCreditCompletedEventHandler CreditCardCreditCompleted;
        
        public event DebitCardCreditCompletedEventHandler DebitCardCreditCompleted;
        
        public event VoidCreditCardSaleCompletedEventHandler VoidCreditCardSaleCompleted;
        
        public event VoidDebitCardSaleCompletedEventHandler VoidDebitCardSaleCompleted;
        
        public event GetBankCardDebitStatusCompletedEventHandler GetBankCardDebitStatusCompleted;
        
        public event GetBankCardCreditStatusCompletedEventHandler GetBankCardCreditStatusCompleted;
        
        public event CreditCardSaleAllCompletedEventHandler CreditCardSaleAllCompleted;
        
        public event CreditCardSaleAllRSPCompletedEventHandler CreditCardSaleAllRSPCompleted;
        
        public event GetTransactionDetailsCompletedEventHandler1 GetTransactionDetailsCompleted;
        
        public event CCSaleCompletedEventHandler CCSaleCompleted;
        
        public event CCSaleRSPCompletedEventHandler CCSaleRSPCompleted;
        
        public event CreditCardAutoRefundorVoidCompletedEventHandler CreditCardAutoRefundorVoidCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/CloseBatch", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BankCardSettleStatus CloseBatch(string MerchantID, string RegKey, string TransID, decimal Amount, string ForceSettlement, string CreditID) {
            object[] results = this.Invoke("CloseBatch", new object[] {
                        MerchantID,
                        RegKey,
                        TransID,
                        Amount,
                        ForceSettlement,
                        CreditID});
            return ((BankCardSettleStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginCloseBatch(string MerchantID, string RegKey, string TransID, decimal Amount, string ForceSettlement, string CreditID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CloseBatch", new object[] {
                        MerchantID,
                        RegKey,
                        TransID,
                        Amount,
                        ForceSettlement,
                        CreditID}, callback, asyncState);
        }
        
        public BankCardSettleStatus EndCloseBatch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BankCardSettleStatus)(results[0]));
        }
        
        public void CloseBatchAsync(string MerchantID, string RegKey, string TransID, decimal Amount, string ForceSettlement, string CreditID) {
            this.CloseBatchAsync(MerchantID, RegKey, TransID, Amount, ForceSettlement, CreditID, null);
        }
        
        public void CloseBatchAsync(string MerchantID, string RegKey, string TransID, decimal Amount, string ForceSettlement, string CreditID, object userState) {
            if ((this.CloseBatchOperationCompleted == null)) {
                this.CloseBatchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCloseBatchOperationCompleted);
            }
            this.InvokeAsync("CloseBatch", new object[] {
                        MerchantID,
                        RegKey,
                        TransID,
                        Amount,
                        ForceSettlement,
                        CreditID}, this.CloseBatchOperationCompleted, userState);
        }
        
        private void OnCloseBatchOperationCompleted(object arg) {
            if ((this.CloseBatchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CloseBatchCompleted(this, new CloseBatchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/ReleaseBatch", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReleaseBatchSettleStatus ReleaseBatch(string MerchantID, string RegKey) {
            object[] results = this.Invoke("ReleaseBatch", new object[] {
                        MerchantID,
                        RegKey});
            return ((ReleaseBatchSettleStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginReleaseBatch(string MerchantID, string RegKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReleaseBatch", new object[] {
                        MerchantID,
                        RegKey}, callback, asyncState);
        }
        
        public ReleaseBatchSettleStatus EndReleaseBatch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ReleaseBatchSettleStatus)(results[0]));
        }
        
        public void ReleaseBatchAsync(string MerchantID, string RegKey) {
            this.ReleaseBatchAsync(MerchantID, RegKey, null);
        }

        public void ReleaseBatchAsync(string MerchantID, string RegKey, object userState) {
            if ((this.ReleaseBatchOperationCompleted == null)) {
                this.ReleaseBatchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReleaseBatchOperationCompleted);
            }
            this.InvokeAsync("ReleaseBatch", new object[] {
                        MerchantID,
                        RegKey}, this.ReleaseBatchOperationCompleted, userState);
        }
        
        private void OnReleaseBatchOperationCompleted(object arg) {
            if ((this.ReleaseBatchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReleaseBatchCompleted(this, new ReleaseBatchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/CreditCardAutoSettle", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BankCardSettleStatus CreditCardAutoSettle(string MerchantID, string RegKey, decimal Amount, string TransID) {
            object[] results = this.Invoke("CreditCardAutoSettle", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        TransID});
            return ((BankCardSettleStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginCreditCardAutoSettle(string MerchantID, string RegKey, decimal Amount, string TransID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreditCardAutoSettle", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        TransID}, callback, asyncState);
        }
        
        public BankCardSettleStatus EndCreditCardAutoSettle(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BankCardSettleStatus)(results[0]));
        }
        
        public void CreditCardAutoSettleAsync(string MerchantID, string RegKey, decimal Amount, string TransID) {
            this.CreditCardAutoSettleAsync(MerchantID, RegKey, Amount, TransID, null);
        }
        
        public void CreditCardAutoSettleAsync(string MerchantID, string RegKey, decimal Amount, string TransID, object userState) {
            if ((this.CreditCardAutoSettleOperationCompleted == null)) {
                this.CreditCardAutoSettleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreditCardAutoSettleOperationCompleted);
            }
            this.InvokeAsync("CreditCardAutoSettle", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        TransID}, this.CreditCardAutoSettleOperationCompleted, userState);
        }
        
        private void OnCreditCardAutoSettleOperationCompleted(object arg) {
            if ((this.CreditCardAutoSettleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreditCardAutoSettleCompleted(this, new CreditCardAutoSettleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/VerifyAccount", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AccountVerificationResponse VerifyAccount(string MerchantID, string RegKey, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string PaymentDesc, string MerchZIP, string MerchCustPNum, string MCC, string POSInd, string POSConditionCode, string EComInd, string AuthCharInd, string CardCertData, string CAVVData, string UserId, string TrackData) {
            object[] results = this.Invoke("VerifyAccount", new object[] {
                        MerchantID,
                        RegKey,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        CVV2,
                        RefID,
                        Address,
                        ZipCode,
                        PaymentDesc,
                        MerchZIP,
                        MerchCustPNum,
                        MCC,
                        POSInd,
                        POSConditionCode,
                        EComInd,
                        AuthCharInd,
                        CardCertData,
                        CAVVData,
                        UserId,
                        TrackData});
            return ((AccountVerificationResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginVerifyAccount(string MerchantID, string RegKey, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string PaymentDesc, string MerchZIP, string MerchCustPNum, string MCC, string POSInd, string POSConditionCode, string EComInd, string AuthCharInd, string CardCertData, string CAVVData, string UserId, string TrackData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("VerifyAccount", new object[] {
                        MerchantID,
                        RegKey,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        CVV2,
                        RefID,
                        Address,
                        ZipCode,
                        PaymentDesc,
                        MerchZIP,
                        MerchCustPNum,
                        MCC,
                        POSInd,
                        POSConditionCode,
                        EComInd,
                        AuthCharInd,
                        CardCertData,
                        CAVVData,
                        UserId,
                        TrackData}, callback, asyncState);
        }
        
        public AccountVerificationResponse EndVerifyAccount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AccountVerificationResponse)(results[0]));
        }
        
        public void VerifyAccountAsync(string MerchantID, string RegKey, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string PaymentDesc, string MerchZIP, string MerchCustPNum, string MCC, string POSInd, string POSConditionCode, string EComInd, string AuthCharInd, string CardCertData, string CAVVData, string UserId, string TrackData) {
            this.VerifyAccountAsync(MerchantID, RegKey, CardNumber, CardHolderName, Expiration, CVV2, RefID, Address, ZipCode, PaymentDesc, MerchZIP, MerchCustPNum, MCC, POSInd, POSConditionCode, EComInd, AuthCharInd, CardCertData, CAVVData, UserId, TrackData, null);
        }
        
        public void VerifyAccountAsync(string MerchantID, string RegKey, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string PaymentDesc, string MerchZIP, string MerchCustPNum, string MCC, string POSInd, string POSConditionCode, string EComInd, string AuthCharInd, string CardCertData, string CAVVData, string UserId, string TrackData, object userState) {
            if ((this.VerifyAccountOperationCompleted == null)) {
                this.VerifyAccountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVerifyAccountOperationCompleted);
            }
            this.InvokeAsync("VerifyAccount", new object[] {
                        MerchantID,
                        RegKey,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        CVV2,
                        RefID,
                        Address,
                        ZipCode,
                        PaymentDesc,
                        MerchZIP,
                        MerchCustPNum,
                        MCC,
                        POSInd,
                        POSConditionCode,
                        EComInd,
                        AuthCharInd,
                        CardCertData,
                        CAVVData,
                        UserId,
                        TrackData}, this.VerifyAccountOperationCompleted, userState);
        }
        
        private void OnVerifyAccountOperationCompleted(object arg) {
            if ((this.VerifyAccountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.VerifyAccountCompleted(this, new VerifyAccountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/CreditCardSale", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BankCardDebitStatus CreditCardSale(string MerchantID, string RegKey, decimal Amount, string CardNumber, string CardHolderName, string Expiration, string RefID, string Address, string ZipCode, string TrackData) {
            object[] results = this.Invoke("CreditCardSale", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        RefID,
                        Address,
                        ZipCode,
                        TrackData});
            return ((BankCardDebitStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginCreditCardSale(string MerchantID, string RegKey, decimal Amount, string CardNumber, string CardHolderName, string Expiration, string RefID, string Address, string ZipCode, string TrackData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreditCardSale", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        RefID,
                        Address,
                        ZipCode,
                        TrackData}, callback, asyncState);
        }
        
        public BankCardDebitStatus EndCreditCardSale(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BankCardDebitStatus)(results[0]));
        }
        
        public void CreditCardSaleAsync(string MerchantID, string RegKey, decimal Amount, string CardNumber, string CardHolderName, string Expiration, string RefID, string Address, string ZipCode, string TrackData) {
            this.CreditCardSaleAsync(MerchantID, RegKey, Amount, CardNumber, CardHolderName, Expiration, RefID, Address, ZipCode, TrackData, null);
        }
        
        public void CreditCardSaleAsync(string MerchantID, string RegKey, decimal Amount, string CardNumber, string CardHolderName, string Expiration, string RefID, string Address, string ZipCode, string TrackData, object userState) {
            if ((this.CreditCardSaleOperationCompleted == null)) {
                this.CreditCardSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreditCardSaleOperationCompleted);
            }
            this.InvokeAsync("CreditCardSale", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        RefID,
                        Address,
                        ZipCode,
                        TrackData}, this.CreditCardSaleOperationCompleted, userState);
        }
        
        private void OnCreditCardSaleOperationCompleted(object arg) {
            if ((this.CreditCardSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreditCardSaleCompleted(this, new CreditCardSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/DebitCardSale", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BankCardDebitStatus DebitCardSale(string MerchantID, string RegKey, string RefID, string Amount, string CardNumber, string Expiration, string CardHolderName, string Address, string ZipCode, string EncryptedPIN, string SMID, string PINFormat, string CashbackAmount, string VoucherNumber, string UserID, string TrackData, string UsrDef) {
            object[] results = this.Invoke("DebitCardSale", new object[] {
                        MerchantID,
                        RegKey,
                        RefID,
                        Amount,
                        CardNumber,
                        Expiration,
                        CardHolderName,
                        Address,
                        ZipCode,
                        EncryptedPIN,
                        SMID,
                        PINFormat,
                        CashbackAmount,
                        VoucherNumber,
                        UserID,
                        TrackData,
                        UsrDef});
            return ((BankCardDebitStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginDebitCardSale(string MerchantID, string RegKey, string RefID, string Amount, string CardNumber, string Expiration, string CardHolderName, string Address, string ZipCode, string EncryptedPIN, string SMID, string PINFormat, string CashbackAmount, string VoucherNumber, string UserID, string TrackData, string UsrDef, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DebitCardSale", new object[] {
                        MerchantID,
                        RegKey,
                        RefID,
                        Amount,
                        CardNumber,
                        Expiration,
                        CardHolderName,
                        Address,
                        ZipCode,
                        EncryptedPIN,
                        SMID,
                        PINFormat,
                        CashbackAmount,
                        VoucherNumber,
                        UserID,
                        TrackData,
                        UsrDef}, callback, asyncState);
        }
        
        public BankCardDebitStatus EndDebitCardSale(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BankCardDebitStatus)(results[0]));
        }
        
        public void DebitCardSaleAsync(string MerchantID, string RegKey, string RefID, string Amount, string CardNumber, string Expiration, string CardHolderName, string Address, string ZipCode, string EncryptedPIN, string SMID, string PINFormat, string CashbackAmount, string VoucherNumber, string UserID, string TrackData, string UsrDef) {
            this.DebitCardSaleAsync(MerchantID, RegKey, RefID, Amount, CardNumber, Expiration, CardHolderName, Address, ZipCode, EncryptedPIN, SMID, PINFormat, CashbackAmount, VoucherNumber, UserID, TrackData, UsrDef, null);
        }
        
        public void DebitCardSaleAsync(string MerchantID, string RegKey, string RefID, string Amount, string CardNumber, string Expiration, string CardHolderName, string Address, string ZipCode, string EncryptedPIN, string SMID, string PINFormat, string CashbackAmount, string VoucherNumber, string UserID, string TrackData, string UsrDef, object userState) {
            if ((this.DebitCardSaleOperationCompleted == null)) {
                this.DebitCardSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDebitCardSaleOperationCompleted);
            }
            this.InvokeAsync("DebitCardSale", new object[] {
                        MerchantID,
                        RegKey,
                        RefID,
                        Amount,
                        CardNumber,
                        Expiration,
                        CardHolderName,
                        Address,
                        ZipCode,
                        EncryptedPIN,
                        SMID,
                        PINFormat,
                        CashbackAmount,
                        VoucherNumber,
                        UserID,
                        TrackData,
                        UsrDef}, this.DebitCardSaleOperationCompleted, userState);
        }
        
        private void OnDebitCardSaleOperationCompleted(object arg) {
            if ((this.DebitCardSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DebitCardSaleCompleted(this, new DebitCardSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/CreditCardSaleUser", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BankCardDebitStatus CreditCardSaleUser(string MerchantID, string RegKey, decimal Amount, string CardNumber, string CardHolderName, string Expiration, string RefID, string Address, string ZipCode, string TrackData, string sUserID) {
            object[] results = this.Invoke("CreditCardSaleUser", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        RefID,
                        Address,
                        ZipCode,
                        TrackData,
                        sUserID});
            return ((BankCardDebitStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginCreditCardSaleUser(string MerchantID, string RegKey, decimal Amount, string CardNumber, string CardHolderName, string Expiration, string RefID, string Address, string ZipCode, string TrackData, string sUserID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreditCardSaleUser", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        RefID,
                        Address,
                        ZipCode,
                        TrackData,
                        sUserID}, callback, asyncState);
        }
        
        public BankCardDebitStatus EndCreditCardSaleUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BankCardDebitStatus)(results[0]));
        }
        
        public void CreditCardSaleUserAsync(string MerchantID, string RegKey, decimal Amount, string CardNumber, string CardHolderName, string Expiration, string RefID, string Address, string ZipCode, string TrackData, string sUserID) {
            this.CreditCardSaleUserAsync(MerchantID, RegKey, Amount, CardNumber, CardHolderName, Expiration, RefID, Address, ZipCode, TrackData, sUserID, null);
        }
        
        public void CreditCardSaleUserAsync(string MerchantID, string RegKey, decimal Amount, string CardNumber, string CardHolderName, string Expiration, string RefID, string Address, string ZipCode, string TrackData, string sUserID, object userState) {
            if ((this.CreditCardSaleUserOperationCompleted == null)) {
                this.CreditCardSaleUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreditCardSaleUserOperationCompleted);
            }
            this.InvokeAsync("CreditCardSaleUser", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        RefID,
                        Address,
                        ZipCode,
                        TrackData,
                        sUserID}, this.CreditCardSaleUserOperationCompleted, userState);
        }
        
        private void OnCreditCardSaleUserOperationCompleted(object arg) {
            if ((this.CreditCardSaleUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreditCardSaleUserCompleted(this, new CreditCardSaleUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/CreditCardVoiceAuthorization", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BankCardDebitStatus CreditCardVoiceAuthorization(string MerchantID, string RegKey, decimal Amount, string CardNumber, string CardHolderName, string Expiration, string RefID, string Address, string ZipCode, string TrackData, string VoiceAuthCode) {
            object[] results = this.Invoke("CreditCardVoiceAuthorization", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        RefID,
                        Address,
                        ZipCode,
                        TrackData,
                        VoiceAuthCode});
            return ((BankCardDebitStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginCreditCardVoiceAuthorization(string MerchantID, string RegKey, decimal Amount, string CardNumber, string CardHolderName, string Expiration, string RefID, string Address, string ZipCode, string TrackData, string VoiceAuthCode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreditCardVoiceAuthorization", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        RefID,
                        Address,
                        ZipCode,
                        TrackData,
                        VoiceAuthCode}, callback, asyncState);
        }
        
        public BankCardDebitStatus EndCreditCardVoiceAuthorization(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BankCardDebitStatus)(results[0]));
        }
        
        public void CreditCardVoiceAuthorizationAsync(string MerchantID, string RegKey, decimal Amount, string CardNumber, string CardHolderName, string Expiration, string RefID, string Address, string ZipCode, string TrackData, string VoiceAuthCode) {
            this.CreditCardVoiceAuthorizationAsync(MerchantID, RegKey, Amount, CardNumber, CardHolderName, Expiration, RefID, Address, ZipCode, TrackData, VoiceAuthCode, null);
        }
        
        public void CreditCardVoiceAuthorizationAsync(string MerchantID, string RegKey, decimal Amount, string CardNumber, string CardHolderName, string Expiration, string RefID, string Address, string ZipCode, string TrackData, string VoiceAuthCode, object userState) {
            if ((this.CreditCardVoiceAuthorizationOperationCompleted == null)) {
                this.CreditCardVoiceAuthorizationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreditCardVoiceAuthorizationOperationCompleted);
            }
            this.InvokeAsync("CreditCardVoiceAuthorization", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        RefID,
                        Address,
                        ZipCode,
                        TrackData,
                        VoiceAuthCode}, this.CreditCardVoiceAuthorizationOperationCompleted, userState);
        }
        
        private void OnCreditCardVoiceAuthorizationOperationCompleted(object arg) {
            if ((this.CreditCardVoiceAuthorizationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreditCardVoiceAuthorizationCompleted(this, new CreditCardVoiceAuthorizationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/CreditCardVoiceAuthorizationUser", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BankCardDebitStatus CreditCardVoiceAuthorizationUser(string MerchantID, string RegKey, decimal Amount, string CardNumber, string CardHolderName, string Expiration, string RefID, string Address, string ZipCode, string TrackData, string VoiceAuthCode, string sUserID) {
            object[] results = this.Invoke("CreditCardVoiceAuthorizationUser", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        RefID,
                        Address,
                        ZipCode,
                        TrackData,
                        VoiceAuthCode,
                        sUserID});
            return ((BankCardDebitStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginCreditCardVoiceAuthorizationUser(string MerchantID, string RegKey, decimal Amount, string CardNumber, string CardHolderName, string Expiration, string RefID, string Address, string ZipCode, string TrackData, string VoiceAuthCode, string sUserID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreditCardVoiceAuthorizationUser", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        RefID,
                        Address,
                        ZipCode,
                        TrackData,
                        VoiceAuthCode,
                        sUserID}, callback, asyncState);
        }
        
        public BankCardDebitStatus EndCreditCardVoiceAuthorizationUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BankCardDebitStatus)(results[0]));
        }
        
        public void CreditCardVoiceAuthorizationUserAsync(string MerchantID, string RegKey, decimal Amount, string CardNumber, string CardHolderName, string Expiration, string RefID, string Address, string ZipCode, string TrackData, string VoiceAuthCode, string sUserID) {
            this.CreditCardVoiceAuthorizationUserAsync(MerchantID, RegKey, Amount, CardNumber, CardHolderName, Expiration, RefID, Address, ZipCode, TrackData, VoiceAuthCode, sUserID, null);
        }
        
        public void CreditCardVoiceAuthorizationUserAsync(string MerchantID, string RegKey, decimal Amount, string CardNumber, string CardHolderName, string Expiration, string RefID, string Address, string ZipCode, string TrackData, string VoiceAuthCode, string sUserID, object userState) {
            if ((this.CreditCardVoiceAuthorizationUserOperationCompleted == null)) {
                this.CreditCardVoiceAuthorizationUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreditCardVoiceAuthorizationUserOperationCompleted);
            }
            this.InvokeAsync("CreditCardVoiceAuthorizationUser", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        RefID,
                        Address,
                        ZipCode,
                        TrackData,
                        VoiceAuthCode,
                        sUserID}, this.CreditCardVoiceAuthorizationUserOperationCompleted, userState);
        }
        
        private void OnCreditCardVoiceAuthorizationUserOperationCompleted(object arg) {
            if ((this.CreditCardVoiceAuthorizationUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreditCardVoiceAuthorizationUserCompleted(this, new CreditCardVoiceAuthorizationUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/BlindCredit", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BankCardCreditStatus BlindCredit(string MerchantID, string RegKey, string TransID, decimal Amount, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string UserID) {
            object[] results = this.Invoke("BlindCredit", new object[] {
                        MerchantID,
                        RegKey,
                        TransID,
                        Amount,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        CVV2,
                        RefID,
                        Address,
                        ZipCode,
                        UserID});
            return ((BankCardCreditStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginBlindCredit(string MerchantID, string RegKey, string TransID, decimal Amount, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string UserID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BlindCredit", new object[] {
                        MerchantID,
                        RegKey,
                        TransID,
                        Amount,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        CVV2,
                        RefID,
                        Address,
                        ZipCode,
                        UserID}, callback, asyncState);
        }
        
        public BankCardCreditStatus EndBlindCredit(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BankCardCreditStatus)(results[0]));
        }
        
        public void BlindCreditAsync(string MerchantID, string RegKey, string TransID, decimal Amount, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string UserID) {
            this.BlindCreditAsync(MerchantID, RegKey, TransID, Amount, CardNumber, CardHolderName, Expiration, CVV2, RefID, Address, ZipCode, UserID, null);
        }
        
        public void BlindCreditAsync(string MerchantID, string RegKey, string TransID, decimal Amount, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string UserID, object userState) {
            if ((this.BlindCreditOperationCompleted == null)) {
                this.BlindCreditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBlindCreditOperationCompleted);
            }
            this.InvokeAsync("BlindCredit", new object[] {
                        MerchantID,
                        RegKey,
                        TransID,
                        Amount,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        CVV2,
                        RefID,
                        Address,
                        ZipCode,
                        UserID}, this.BlindCreditOperationCompleted, userState);
        }
        
        private void OnBlindCreditOperationCompleted(object arg) {
            if ((this.BlindCreditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BlindCreditCompleted(this, new BlindCreditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/CreditCardCredit", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BankCardCreditStatus CreditCardCredit(string MerchantID, string RegKey, decimal Amount, string TransID, string RefID) {
            object[] results = this.Invoke("CreditCardCredit", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        TransID,
                        RefID});
            return ((BankCardCreditStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginCreditCardCredit(string MerchantID, string RegKey, decimal Amount, string TransID, string RefID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreditCardCredit", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        TransID,
                        RefID}, callback, asyncState);
        }
        
        public BankCardCreditStatus EndCreditCardCredit(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BankCardCreditStatus)(results[0]));
        }
        
        public void CreditCardCreditAsync(string MerchantID, string RegKey, decimal Amount, string TransID, string RefID) {
            this.CreditCardCreditAsync(MerchantID, RegKey, Amount, TransID, RefID, null);
        }
        
        public void CreditCardCreditAsync(string MerchantID, string RegKey, decimal Amount, string TransID, string RefID, object userState) {
            if ((this.CreditCardCreditOperationCompleted == null)) {
                this.CreditCardCreditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreditCardCreditOperationCompleted);
            }
            this.InvokeAsync("CreditCardCredit", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        TransID,
                        RefID}, this.CreditCardCreditOperationCompleted, userState);
        }
        
        private void OnCreditCardCreditOperationCompleted(object arg) {
            if ((this.CreditCardCreditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreditCardCreditCompleted(this, new CreditCardCreditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/DebitCardCredit", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BankCardCreditStatus DebitCardCredit(string MerchantID, string RegKey, decimal Amount, string TransID, string RefID) {
            object[] results = this.Invoke("DebitCardCredit", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        TransID,
                        RefID});
            return ((BankCardCreditStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginDebitCardCredit(string MerchantID, string RegKey, decimal Amount, string TransID, string RefID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DebitCardCredit", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        TransID,
                        RefID}, callback, asyncState);
        }
        
        public BankCardCreditStatus EndDebitCardCredit(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BankCardCreditStatus)(results[0]));
        }
        
        public void DebitCardCreditAsync(string MerchantID, string RegKey, decimal Amount, string TransID, string RefID) {
            this.DebitCardCreditAsync(MerchantID, RegKey, Amount, TransID, RefID, null);
        }
        
        public void DebitCardCreditAsync(string MerchantID, string RegKey, decimal Amount, string TransID, string RefID, object userState) {
            if ((this.DebitCardCreditOperationCompleted == null)) {
                this.DebitCardCreditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDebitCardCreditOperationCompleted);
            }
            this.InvokeAsync("DebitCardCredit", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        TransID,
                        RefID}, this.DebitCardCreditOperationCompleted, userState);
        }
        
        private void OnDebitCardCreditOperationCompleted(object arg) {
            if ((this.DebitCardCreditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DebitCardCreditCompleted(this, new DebitCardCreditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/VoidCreditCardSale", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BankCardDebitStatus VoidCreditCardSale(string MerchantID, string RegKey, string TransID) {
            object[] results = this.Invoke("VoidCreditCardSale", new object[] {
                        MerchantID,
                        RegKey,
                        TransID});
            return ((BankCardDebitStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginVoidCreditCardSale(string MerchantID, string RegKey, string TransID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("VoidCreditCardSale", new object[] {
                        MerchantID,
                        RegKey,
                        TransID}, callback, asyncState);
        }
        
        public BankCardDebitStatus EndVoidCreditCardSale(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BankCardDebitStatus)(results[0]));
        }
        
        public void VoidCreditCardSaleAsync(string MerchantID, string RegKey, string TransID) {
            this.VoidCreditCardSaleAsync(MerchantID, RegKey, TransID, null);
        }
        
        public void VoidCreditCardSaleAsync(string MerchantID, string RegKey, string TransID, object userState) {
            if ((this.VoidCreditCardSaleOperationCompleted == null)) {
                this.VoidCreditCardSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVoidCreditCardSaleOperationCompleted);
            }
            this.InvokeAsync("VoidCreditCardSale", new object[] {
                        MerchantID,
                        RegKey,
                        TransID}, this.VoidCreditCardSaleOperationCompleted, userState);
        }
        
        private void OnVoidCreditCardSaleOperationCompleted(object arg) {
            if ((this.VoidCreditCardSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.VoidCreditCardSaleCompleted(this, new VoidCreditCardSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/VoidDebitCardSale", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BankCardDebitStatus VoidDebitCardSale(string MerchantID, string RegKey, string TransID) {
            object[] results = this.Invoke("VoidDebitCardSale", new object[] {
                        MerchantID,
                        RegKey,
                        TransID});
            return ((BankCardDebitStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginVoidDebitCardSale(string MerchantID, string RegKey, string TransID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("VoidDebitCardSale", new object[] {
                        MerchantID,
                        RegKey,
                        TransID}, callback, asyncState);
        }
        
        public BankCardDebitStatus EndVoidDebitCardSale(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BankCardDebitStatus)(results[0]));
        }
        
        public void VoidDebitCardSaleAsync(string MerchantID, string RegKey, string TransID) {
            this.VoidDebitCardSaleAsync(MerchantID, RegKey, TransID, null);
        }
        
        public void VoidDebitCardSaleAsync(string MerchantID, string RegKey, string TransID, object userState) {
            if ((this.VoidDebitCardSaleOperationCompleted == null)) {
                this.VoidDebitCardSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVoidDebitCardSaleOperationCompleted);
            }
            this.InvokeAsync("VoidDebitCardSale", new object[] {
                        MerchantID,
                        RegKey,
                        TransID}, this.VoidDebitCardSaleOperationCompleted, userState);
        }
        
        private void OnVoidDebitCardSaleOperationCompleted(object arg) {
            if ((this.VoidDebitCardSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.VoidDebitCardSaleCompleted(this, new VoidDebitCardSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/GetBankCardDebitStatus", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BankCardDebitStatus GetBankCardDebitStatus(string TransID, string MerchantID, string RegKey) {
            object[] results = this.Invoke("GetBankCardDebitStatus", new object[] {
                        TransID,
                        MerchantID,
                        RegKey});
            return ((BankCardDebitStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginGetBankCardDebitStatus(string TransID, string MerchantID, string RegKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetBankCardDebitStatus", new object[] {
                        TransID,
                        MerchantID,
                        RegKey}, callback, asyncState);
        }
        
        public BankCardDebitStatus EndGetBankCardDebitStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BankCardDebitStatus)(results[0]));
        }
        
        public void GetBankCardDebitStatusAsync(string TransID, string MerchantID, string RegKey) {
            this.GetBankCardDebitStatusAsync(TransID, MerchantID, RegKey, null);
        }
        
        public void GetBankCardDebitStatusAsync(string TransID, string MerchantID, string RegKey, object userState) {
            if ((this.GetBankCardDebitStatusOperationCompleted == null)) {
                this.GetBankCardDebitStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBankCardDebitStatusOperationCompleted);
            }
            this.InvokeAsync("GetBankCardDebitStatus", new object[] {
                        TransID,
                        MerchantID,
                        RegKey}, this.GetBankCardDebitStatusOperationCompleted, userState);
        }
        
        private void OnGetBankCardDebitStatusOperationCompleted(object arg) {
            if ((this.GetBankCardDebitStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetBankCardDebitStatusCompleted(this, new GetBankCardDebitStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/GetBankCardCreditStatus", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BankCardCreditStatus GetBankCardCreditStatus(string CreditID, string MerchantID, string RegKey) {
            object[] results = this.Invoke("GetBankCardCreditStatus", new object[] {
                        CreditID,
                        MerchantID,
                        RegKey});
            return ((BankCardCreditStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginGetBankCardCreditStatus(string CreditID, string MerchantID, string RegKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetBankCardCreditStatus", new object[] {
                        CreditID,
                        MerchantID,
                        RegKey}, callback, asyncState);
        }
        
        public BankCardCreditStatus EndGetBankCardCreditStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BankCardCreditStatus)(results[0]));
        }
        
        public void GetBankCardCreditStatusAsync(string CreditID, string MerchantID, string RegKey) {
            this.GetBankCardCreditStatusAsync(CreditID, MerchantID, RegKey, null);
        }
        
        public void GetBankCardCreditStatusAsync(string CreditID, string MerchantID, string RegKey, object userState) {
            if ((this.GetBankCardCreditStatusOperationCompleted == null)) {
                this.GetBankCardCreditStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBankCardCreditStatusOperationCompleted);
            }
            this.InvokeAsync("GetBankCardCreditStatus", new object[] {
                        CreditID,
                        MerchantID,
                        RegKey}, this.GetBankCardCreditStatusOperationCompleted, userState);
        }
        
        private void OnGetBankCardCreditStatusOperationCompleted(object arg) {
            if ((this.GetBankCardCreditStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetBankCardCreditStatusCompleted(this, new GetBankCardCreditStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/CreditCardSaleAll", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BankCardDebitStatus CreditCardSaleAll(string MerchantID, string RegKey, string Amount, string SaleTaxAmount, string PONumber, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string UserID, string TrackData, string UsrDef1, string UsrDef2, string UsrDef3, string UsrDef4) {
            object[] results = this.Invoke("CreditCardSaleAll", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        SaleTaxAmount,
                        PONumber,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        CVV2,
                        RefID,
                        Address,
                        ZipCode,
                        UserID,
                        TrackData,
                        UsrDef1,
                        UsrDef2,
                        UsrDef3,
                        UsrDef4});
            return ((BankCardDebitStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginCreditCardSaleAll(string MerchantID, string RegKey, string Amount, string SaleTaxAmount, string PONumber, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string UserID, string TrackData, string UsrDef1, string UsrDef2, string UsrDef3, string UsrDef4, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreditCardSaleAll", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        SaleTaxAmount,
                        PONumber,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        CVV2,
                        RefID,
                        Address,
                        ZipCode,
                        UserID,
                        TrackData,
                        UsrDef1,
                        UsrDef2,
                        UsrDef3,
                        UsrDef4}, callback, asyncState);
        }
        
        public BankCardDebitStatus EndCreditCardSaleAll(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BankCardDebitStatus)(results[0]));
        }
        
        public void CreditCardSaleAllAsync(string MerchantID, string RegKey, string Amount, string SaleTaxAmount, string PONumber, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string UserID, string TrackData, string UsrDef1, string UsrDef2, string UsrDef3, string UsrDef4) {
            this.CreditCardSaleAllAsync(MerchantID, RegKey, Amount, SaleTaxAmount, PONumber, CardNumber, CardHolderName, Expiration, CVV2, RefID, Address, ZipCode, UserID, TrackData, UsrDef1, UsrDef2, UsrDef3, UsrDef4, null);
        }
        
        public void CreditCardSaleAllAsync(string MerchantID, string RegKey, string Amount, string SaleTaxAmount, string PONumber, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string UserID, string TrackData, string UsrDef1, string UsrDef2, string UsrDef3, string UsrDef4, object userState) {
            if ((this.CreditCardSaleAllOperationCompleted == null)) {
                this.CreditCardSaleAllOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreditCardSaleAllOperationCompleted);
            }
            this.InvokeAsync("CreditCardSaleAll", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        SaleTaxAmount,
                        PONumber,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        CVV2,
                        RefID,
                        Address,
                        ZipCode,
                        UserID,
                        TrackData,
                        UsrDef1,
                        UsrDef2,
                        UsrDef3,
                        UsrDef4}, this.CreditCardSaleAllOperationCompleted, userState);
        }
        
        private void OnCreditCardSaleAllOperationCompleted(object arg) {
            if ((this.CreditCardSaleAllCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreditCardSaleAllCompleted(this, new CreditCardSaleAllCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/CreditCardSaleAllRSP", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BankCardDebitStatusRsp CreditCardSaleAllRSP(string MerchantID, string RegKey, string Amount, string SaleTaxAmount, string PONumber, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string UserID, string TrackData, string UsrDef1, string UsrDef2, string UsrDef3, string UsrDef4) {
            object[] results = this.Invoke("CreditCardSaleAllRSP", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        SaleTaxAmount,
                        PONumber,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        CVV2,
                        RefID,
                        Address,
                        ZipCode,
                        UserID,
                        TrackData,
                        UsrDef1,
                        UsrDef2,
                        UsrDef3,
                        UsrDef4});
            return ((BankCardDebitStatusRsp)(results[0]));
        }
        
        public System.IAsyncResult BeginCreditCardSaleAllRSP(string MerchantID, string RegKey, string Amount, string SaleTaxAmount, string PONumber, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string UserID, string TrackData, string UsrDef1, string UsrDef2, string UsrDef3, string UsrDef4, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreditCardSaleAllRSP", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        SaleTaxAmount,
                        PONumber,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        CVV2,
                        RefID,
                        Address,
                        ZipCode,
                        UserID,
                        TrackData,
                        UsrDef1,
                        UsrDef2,
                        UsrDef3,
                        UsrDef4}, callback, asyncState);
        }
        
        public BankCardDebitStatusRsp EndCreditCardSaleAllRSP(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BankCardDebitStatusRsp)(results[0]));
        }
        
        public void CreditCardSaleAllRSPAsync(string MerchantID, string RegKey, string Amount, string SaleTaxAmount, string PONumber, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string UserID, string TrackData, string UsrDef1, string UsrDef2, string UsrDef3, string UsrDef4) {
            this.CreditCardSaleAllRSPAsync(MerchantID, RegKey, Amount, SaleTaxAmount, PONumber, CardNumber, CardHolderName, Expiration, CVV2, RefID, Address, ZipCode, UserID, TrackData, UsrDef1, UsrDef2, UsrDef3, UsrDef4, null);
        }
        
        public void CreditCardSaleAllRSPAsync(string MerchantID, string RegKey, string Amount, string SaleTaxAmount, string PONumber, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string UserID, string TrackData, string UsrDef1, string UsrDef2, string UsrDef3, string UsrDef4, object userState) {
            if ((this.CreditCardSaleAllRSPOperationCompleted == null)) {
                this.CreditCardSaleAllRSPOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreditCardSaleAllRSPOperationCompleted);
            }
            this.InvokeAsync("CreditCardSaleAllRSP", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        SaleTaxAmount,
                        PONumber,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        CVV2,
                        RefID,
                        Address,
                        ZipCode,
                        UserID,
                        TrackData,
                        UsrDef1,
                        UsrDef2,
                        UsrDef3,
                        UsrDef4}, this.CreditCardSaleAllRSPOperationCompleted, userState);
        }
        
        private void OnCreditCardSaleAllRSPOperationCompleted(object arg) {
            if ((this.CreditCardSaleAllRSPCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreditCardSaleAllRSPCompleted(this, new CreditCardSaleAllRSPCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/GetTransactionDetails", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TransDetailResponse GetTransactionDetails(string MerchantID, string RegKey, string RefID, string PostedDate, string Amount) {
            object[] results = this.Invoke("GetTransactionDetails", new object[] {
                        MerchantID,
                        RegKey,
                        RefID,
                        PostedDate,
                        Amount});
            return ((TransDetailResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetTransactionDetails(string MerchantID, string RegKey, string RefID, string PostedDate, string Amount, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTransactionDetails", new object[] {
                        MerchantID,
                        RegKey,
                        RefID,
                        PostedDate,
                        Amount}, callback, asyncState);
        }
        
        public TransDetailResponse EndGetTransactionDetails(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TransDetailResponse)(results[0]));
        }
        
        public void GetTransactionDetailsAsync(string MerchantID, string RegKey, string RefID, string PostedDate, string Amount) {
            this.GetTransactionDetailsAsync(MerchantID, RegKey, RefID, PostedDate, Amount, null);
        }
        
        public void GetTransactionDetailsAsync(string MerchantID, string RegKey, string RefID, string PostedDate, string Amount, object userState) {
            if ((this.GetTransactionDetailsOperationCompleted == null)) {
                this.GetTransactionDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTransactionDetailsOperationCompleted);
            }
            this.InvokeAsync("GetTransactionDetails", new object[] {
                        MerchantID,
                        RegKey,
                        RefID,
                        PostedDate,
                        Amount}, this.GetTransactionDetailsOperationCompleted, userState);
        }
        
        private void OnGetTransactionDetailsOperationCompleted(object arg) {
            if ((this.GetTransactionDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTransactionDetailsCompleted(this, new GetTransactionDetailsCompletedEventArgs1(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/CCSale", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CCSaleDebitResponse CCSale(string MerchantID, string RegKey, string Amount, string TaxIndicator, string SaleTaxAmount, string PONumber, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string PaymentDesc, string MerchZIP, string MerchCustPNum, string MCC, string InstallmentNum, string InstallmentOf, string POSInd, string POSConditionCode, string EComInd, string AuthCharInd, string CardCertData, string CAVVData, string UserId, string TrackData) {
            object[] results = this.Invoke("CCSale", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        TaxIndicator,
                        SaleTaxAmount,
                        PONumber,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        CVV2,
                        RefID,
                        Address,
                        ZipCode,
                        PaymentDesc,
                        MerchZIP,
                        MerchCustPNum,
                        MCC,
                        InstallmentNum,
                        InstallmentOf,
                        POSInd,
                        POSConditionCode,
                        EComInd,
                        AuthCharInd,
                        CardCertData,
                        CAVVData,
                        UserId,
                        TrackData});
            return ((CCSaleDebitResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginCCSale(string MerchantID, string RegKey, string Amount, string TaxIndicator, string SaleTaxAmount, string PONumber, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string PaymentDesc, string MerchZIP, string MerchCustPNum, string MCC, string InstallmentNum, string InstallmentOf, string POSInd, string POSConditionCode, string EComInd, string AuthCharInd, string CardCertData, string CAVVData, string UserId, string TrackData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CCSale", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        TaxIndicator,
                        SaleTaxAmount,
                        PONumber,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        CVV2,
                        RefID,
                        Address,
                        ZipCode,
                        PaymentDesc,
                        MerchZIP,
                        MerchCustPNum,
                        MCC,
                        InstallmentNum,
                        InstallmentOf,
                        POSInd,
                        POSConditionCode,
                        EComInd,
                        AuthCharInd,
                        CardCertData,
                        CAVVData,
                        UserId,
                        TrackData}, callback, asyncState);
        }
        
        public CCSaleDebitResponse EndCCSale(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CCSaleDebitResponse)(results[0]));
        }
        
        public void CCSaleAsync(string MerchantID, string RegKey, string Amount, string TaxIndicator, string SaleTaxAmount, string PONumber, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string PaymentDesc, string MerchZIP, string MerchCustPNum, string MCC, string InstallmentNum, string InstallmentOf, string POSInd, string POSConditionCode, string EComInd, string AuthCharInd, string CardCertData, string CAVVData, string UserId, string TrackData) {
            this.CCSaleAsync(MerchantID, RegKey, Amount, TaxIndicator, SaleTaxAmount, PONumber, CardNumber, CardHolderName, Expiration, CVV2, RefID, Address, ZipCode, PaymentDesc, MerchZIP, MerchCustPNum, MCC, InstallmentNum, InstallmentOf, POSInd, POSConditionCode, EComInd, AuthCharInd, CardCertData, CAVVData, UserId, TrackData, null);
        }
        
        public void CCSaleAsync(string MerchantID, string RegKey, string Amount, string TaxIndicator, string SaleTaxAmount, string PONumber, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string PaymentDesc, string MerchZIP, string MerchCustPNum, string MCC, string InstallmentNum, string InstallmentOf, string POSInd, string POSConditionCode, string EComInd, string AuthCharInd, string CardCertData, string CAVVData, string UserId, string TrackData, object userState) {
            if ((this.CCSaleOperationCompleted == null)) {
                this.CCSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCCSaleOperationCompleted);
            }
            this.InvokeAsync("CCSale", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        TaxIndicator,
                        SaleTaxAmount,
                        PONumber,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        CVV2,
                        RefID,
                        Address,
                        ZipCode,
                        PaymentDesc,
                        MerchZIP,
                        MerchCustPNum,
                        MCC,
                        InstallmentNum,
                        InstallmentOf,
                        POSInd,
                        POSConditionCode,
                        EComInd,
                        AuthCharInd,
                        CardCertData,
                        CAVVData,
                        UserId,
                        TrackData}, this.CCSaleOperationCompleted, userState);
        }
        
        private void OnCCSaleOperationCompleted(object arg) {
            if ((this.CCSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CCSaleCompleted(this, new CCSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/CCSaleRSP", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CCSaleDebitResponseRSP CCSaleRSP(string MerchantID, string RegKey, string Amount, string TaxIndicator, string SaleTaxAmount, string PONumber, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string PaymentDesc, string MerchZIP, string MerchCustPNum, string MCC, string InstallmentNum, string InstallmentOf, string POSInd, string POSConditionCode, string EComInd, string AuthCharInd, string CardCertData, string CAVVData, string UserId, string TrackData) {
            object[] results = this.Invoke("CCSaleRSP", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        TaxIndicator,
                        SaleTaxAmount,
                        PONumber,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        CVV2,
                        RefID,
                        Address,
                        ZipCode,
                        PaymentDesc,
                        MerchZIP,
                        MerchCustPNum,
                        MCC,
                        InstallmentNum,
                        InstallmentOf,
                        POSInd,
                        POSConditionCode,
                        EComInd,
                        AuthCharInd,
                        CardCertData,
                        CAVVData,
                        UserId,
                        TrackData});
            return ((CCSaleDebitResponseRSP)(results[0]));
        }
        
        public System.IAsyncResult BeginCCSaleRSP(string MerchantID, string RegKey, string Amount, string TaxIndicator, string SaleTaxAmount, string PONumber, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string PaymentDesc, string MerchZIP, string MerchCustPNum, string MCC, string InstallmentNum, string InstallmentOf, string POSInd, string POSConditionCode, string EComInd, string AuthCharInd, string CardCertData, string CAVVData, string UserId, string TrackData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CCSaleRSP", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        TaxIndicator,
                        SaleTaxAmount,
                        PONumber,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        CVV2,
                        RefID,
                        Address,
                        ZipCode,
                        PaymentDesc,
                        MerchZIP,
                        MerchCustPNum,
                        MCC,
                        InstallmentNum,
                        InstallmentOf,
                        POSInd,
                        POSConditionCode,
                        EComInd,
                        AuthCharInd,
                        CardCertData,
                        CAVVData,
                        UserId,
                        TrackData}, callback, asyncState);
        }
        
        public CCSaleDebitResponseRSP EndCCSaleRSP(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CCSaleDebitResponseRSP)(results[0]));
        }
        
        public void CCSaleRSPAsync(string MerchantID, string RegKey, string Amount, string TaxIndicator, string SaleTaxAmount, string PONumber, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string PaymentDesc, string MerchZIP, string MerchCustPNum, string MCC, string InstallmentNum, string InstallmentOf, string POSInd, string POSConditionCode, string EComInd, string AuthCharInd, string CardCertData, string CAVVData, string UserId, string TrackData) {
            this.CCSaleRSPAsync(MerchantID, RegKey, Amount, TaxIndicator, SaleTaxAmount, PONumber, CardNumber, CardHolderName, Expiration, CVV2, RefID, Address, ZipCode, PaymentDesc, MerchZIP, MerchCustPNum, MCC, InstallmentNum, InstallmentOf, POSInd, POSConditionCode, EComInd, AuthCharInd, CardCertData, CAVVData, UserId, TrackData, null);
        }
        
        public void CCSaleRSPAsync(string MerchantID, string RegKey, string Amount, string TaxIndicator, string SaleTaxAmount, string PONumber, string CardNumber, string CardHolderName, string Expiration, string CVV2, string RefID, string Address, string ZipCode, string PaymentDesc, string MerchZIP, string MerchCustPNum, string MCC, string InstallmentNum, string InstallmentOf, string POSInd, string POSConditionCode, string EComInd, string AuthCharInd, string CardCertData, string CAVVData, string UserId, string TrackData, object userState) {
            if ((this.CCSaleRSPOperationCompleted == null)) {
                this.CCSaleRSPOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCCSaleRSPOperationCompleted);
            }
            this.InvokeAsync("CCSaleRSP", new object[] {
                        MerchantID,
                        RegKey,
                        Amount,
                        TaxIndicator,
                        SaleTaxAmount,
                        PONumber,
                        CardNumber,
                        CardHolderName,
                        Expiration,
                        CVV2,
                        RefID,
                        Address,
                        ZipCode,
                        PaymentDesc,
                        MerchZIP,
                        MerchCustPNum,
                        MCC,
                        InstallmentNum,
                        InstallmentOf,
                        POSInd,
                        POSConditionCode,
                        EComInd,
                        AuthCharInd,
                        CardCertData,
                        CAVVData,
                        UserId,
                        TrackData}, this.CCSaleRSPOperationCompleted, userState);
        }
        
        private void OnCCSaleRSPOperationCompleted(object arg) {
            if ((this.CCSaleRSPCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CCSaleRSPCompleted(this, new CCSaleRSPCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresources.com/webservices/CreditCardAutoRefundorVoid", RequestNamespace="http://www.paymentresources.com/webservices/", ResponseNamespace="http://www.paymentresources.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BankCardRefundStatus CreditCardAutoRefundorVoid(string MerchantID, string RegKey, string TransID) {
            object[] results = this.Invoke("CreditCardAutoRefundorVoid", new object[] {
                        MerchantID,
                        RegKey,
                        TransID});
            return ((BankCardRefundStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginCreditCardAutoRefundorVoid(string MerchantID, string RegKey, string TransID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreditCardAutoRefundorVoid", new object[] {
                        MerchantID,
                        RegKey,
                        TransID}, callback, asyncState);
        }
        
        public BankCardRefundStatus EndCreditCardAutoRefundorVoid(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BankCardRefundStatus)(results[0]));
        }
        
        public void CreditCardAutoRefundorVoidAsync(string MerchantID, string RegKey, string TransID) {
            this.CreditCardAutoRefundorVoidAsync(MerchantID, RegKey, TransID, null);
        }
        
        public void CreditCardAutoRefundorVoidAsync(string MerchantID, string RegKey, string TransID, object userState) {
            if ((this.CreditCardAutoRefundorVoidOperationCompleted == null)) {
                this.CreditCardAutoRefundorVoidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreditCardAutoRefundorVoidOperationCompleted);
            }
            this.InvokeAsync("CreditCardAutoRefundorVoid", new object[] {
                        MerchantID,
                        RegKey,
                        TransID}, this.CreditCardAutoRefundorVoidOperationCompleted, userState);
        }
        
        private void OnCreditCardAutoRefundorVoidOperationCompleted(object arg) {
            if ((this.CreditCardAutoRefundorVoidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreditCardAutoRefundorVoidCompleted(this, new CreditCardAutoRefundorVoidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
