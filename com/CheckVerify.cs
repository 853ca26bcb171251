namespace com {
    #pragma warning disable 1591
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CheckVerifySoap", Namespace="http://www.paymentresource.com/webservices/")]
    public class CheckVerify : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ACHCreditOperationCompleted;
        
        private System.Threading.SendOrPostCallback ACHDebitOperationCompleted;
        
        private System.Threading.SendOrPostCallback ACHRecurringOperationCompleted;
        
        private System.Threading.SendOrPostCallback ACHVerifyOperationCompleted;
        
        private System.Threading.SendOrPostCallback ACHVerifyCreditOperationCompleted;
        
        private System.Threading.SendOrPostCallback ACHVerifyDebitOperationCompleted;
        
        private System.Threading.SendOrPostCallback ACHTransactionStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback ACHVoidTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTransactionDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ACHVerifyDebitRecurringOperationCompleted;
        
        private System.Threading.SendOrPostCallback ACHVerifyRecurringOperationCompleted;
        
        public CheckVerify() {
            string urlSetting = System.Configuration.ConfigurationManager.AppSettings["com.CheckVerifyWS"];
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
            else {
                this.Url = "https://webservices.primerchants.com/CheckVerifyWS/CheckVerifyWS.asmx";
            }
        }
        
        public event ACHCreditCompletedEventHandler ACHCreditCompleted;
        
        public event ACHDebitCompletedEventHandler ACHDebitCompleted;
        
        public event ACHRecurringCompletedEventHandler ACHRecurringCompleted;
        
        public event ACHVerifyCompletedEventHandler ACHVerifyCompleted;
        
        public event ACHVerifyCreditCompletedEventHandler ACHVerifyCreditCompleted;
        
        public event ACHVerifyDebitCompletedEventHandler ACHVerifyDebitCompleted;
        
        public event ACHTransactionStatusCompletedEventHandler ACHTransactionStatusCompleted;
        
        public event ACHVoidTransactionCompletedEventHandler ACHVoidTransactionCompleted;
        
        public event GetTransactionDetailsCompletedEventHandler GetTransactionDetailsCompleted;
        
        public event ACHVerifyDebitRecurringCompletedEventHandler ACHVerifyDebitRecurringCompleted;
        
        public event ACHVerifyRecurringCompletedEventHandler ACHVerifyRecurringCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresource.com/webservices/ACHCredit", RequestNamespace="http://www.paymentresource.com/webservices/", ResponseNamespace="http://www.paymentresource.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CheckStatus ACHCredit(string MerchantID, string RegKey, string RefID, decimal Amount, string TransRoute, string BankAccountNo, AccountType BankAccountType, string Name, string Address, string ZipCode, string ProcessDate, CheckType checkType, string Description) {
            object[] results = this.Invoke("ACHCredit", new object[] {
                        MerchantID,
                        RegKey,
                        RefID,
                        Amount,
                        TransRoute,
                        BankAccountNo,
                        BankAccountType,
                        Name,
                        Address,
                        ZipCode,
                        ProcessDate,
                        checkType,
                        Description});
            return ((CheckStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginACHCredit(string MerchantID, string RegKey, string RefID, decimal Amount, string TransRoute, string BankAccountNo, AccountType BankAccountType, string Name, string Address, string ZipCode, string ProcessDate, CheckType checkType, string Description, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ACHCredit", new object[] {
                        MerchantID,
                        RegKey,
                        RefID,
                        Amount,
                        TransRoute,
                        BankAccountNo,
                        BankAccountType,
                        Name,
                        Address,
                        ZipCode,
                        ProcessDate,
                        checkType,
                        Description}, callback, asyncState);
        }
        
        public CheckStatus EndACHCredit(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CheckStatus)(results[0]));
        }
        
        public void ACHCreditAsync(string MerchantID, string RegKey, string RefID, decimal Amount, string TransRoute, string BankAccountNo, AccountType BankAccountType, string Name, string Address, string ZipCode, string ProcessDate, CheckType checkType, string Description) {
            this.ACHCreditAsync(MerchantID, RegKey, RefID, Amount, TransRoute, BankAccountNo, BankAccountType, Name, Address, ZipCode, ProcessDate, checkType, Description, null);
        }
        
        public void ACHCreditAsync(string MerchantID, string RegKey, string RefID, decimal Amount, string TransRoute, string BankAccountNo, AccountType BankAccountType, string Name, string Address, string ZipCode, string ProcessDate, CheckType checkType, string Description, object userState) {
            if ((this.ACHCreditOperationCompleted == null)) {
                this.ACHCreditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnACHCreditOperationCompleted);
            }
            this.InvokeAsync("ACHCredit", new object[] {
                        MerchantID,
                        RegKey,
                        RefID,
                        Amount,
                        TransRoute,
                        BankAccountNo,
                        BankAccountType,
                        Name,
                        Address,
                        ZipCode,
                        ProcessDate,
                        checkType,
                        Description}, this.ACHCreditOperationCompleted, userState);
        }
        
        private void OnACHCreditOperationCompleted(object arg) {
            if ((this.ACHCreditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ACHCreditCompleted(this, new ACHCreditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresource.com/webservices/ACHDebit", RequestNamespace="http://www.paymentresource.com/webservices/", ResponseNamespace="http://www.paymentresource.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CheckStatus ACHDebit(string MerchantID, string RegKey, string RefID, decimal Amount, string TransRoute, string BankAccountNo, AccountType BankAccountType, string Name, string Address, string ZipCode, string ProcessDate, CheckType checkType, string Description) {
            object[] results = this.Invoke("ACHDebit", new object[] {
                        MerchantID,
                        RegKey,
                        RefID,
                        Amount,
                        TransRoute,
                        BankAccountNo,
                        BankAccountType,
                        Name,
                        Address,
                        ZipCode,
                        ProcessDate,
                        checkType,
                        Description});
            return ((CheckStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginACHDebit(string MerchantID, string RegKey, string RefID, decimal Amount, string TransRoute, string BankAccountNo, AccountType BankAccountType, string Name, string Address, string ZipCode, string ProcessDate, CheckType checkType, string Description, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ACHDebit", new object[] {
                        MerchantID,
                        RegKey,
                        RefID,
                        Amount,
                        TransRoute,
                        BankAccountNo,
                        BankAccountType,
                        Name,
                        Address,
                        ZipCode,
                        ProcessDate,
                        checkType,
                        Description}, callback, asyncState);
        }
        
        public CheckStatus EndACHDebit(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CheckStatus)(results[0]));
        }
        
        public void ACHDebitAsync(string MerchantID, string RegKey, string RefID, decimal Amount, string TransRoute, string BankAccountNo, AccountType BankAccountType, string Name, string Address, string ZipCode, string ProcessDate, CheckType checkType, string Description) {
            this.ACHDebitAsync(MerchantID, RegKey, RefID, Amount, TransRoute, BankAccountNo, BankAccountType, Name, Address, ZipCode, ProcessDate, checkType, Description, null);
        }
        
        public void ACHDebitAsync(string MerchantID, string RegKey, string RefID, decimal Amount, string TransRoute, string BankAccountNo, AccountType BankAccountType, string Name, string Address, string ZipCode, string ProcessDate, CheckType checkType, string Description, object userState) {
            if ((this.ACHDebitOperationCompleted == null)) {
                this.ACHDebitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnACHDebitOperationCompleted);
            }
            this.InvokeAsync("ACHDebit", new object[] {
                        MerchantID,
                        RegKey,
                        RefID,
                        Amount,
                        TransRoute,
                        BankAccountNo,
                        BankAccountType,
                        Name,
                        Address,
                        ZipCode,
                        ProcessDate,
                        checkType,
                        Description}, this.ACHDebitOperationCompleted, userState);
        }
        
        private void OnACHDebitOperationCompleted(object arg) {
            if ((this.ACHDebitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ACHDebitCompleted(this, new ACHDebitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresource.com/webservices/ACHRecurring", RequestNamespace="http://www.paymentresource.com/webservices/", ResponseNamespace="http://www.paymentresource.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RecurringStatus ACHRecurring(string MerchantID, string RegKey, string RefID, decimal Amount, string TransRoute, string BankAccountNo, AccountType BankAccountType, string NextProcessDate, int NumOfDebits, BillingCycles BillingCycle, string Name, string Address, string City, string State, string ZipCode, string Phone, CheckType checkType) {
            object[] results = this.Invoke("ACHRecurring", new object[] {
                        MerchantID,
                        RegKey,
                        RefID,
                        Amount,
                        TransRoute,
                        BankAccountNo,
                        BankAccountType,
                        NextProcessDate,
                        NumOfDebits,
                        BillingCycle,
                        Name,
                        Address,
                        City,
                        State,
                        ZipCode,
                        Phone,
                        checkType});
            return ((RecurringStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginACHRecurring(string MerchantID, string RegKey, string RefID, decimal Amount, string TransRoute, string BankAccountNo, AccountType BankAccountType, string NextProcessDate, int NumOfDebits, BillingCycles BillingCycle, string Name, string Address, string City, string State, string ZipCode, string Phone, CheckType checkType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ACHRecurring", new object[] {
                        MerchantID,
                        RegKey,
                        RefID,
                        Amount,
                        TransRoute,
                        BankAccountNo,
                        BankAccountType,
                        NextProcessDate,
                        NumOfDebits,
                        BillingCycle,
                        Name,
                        Address,
                        City,
                        State,
                        ZipCode,
                        Phone,
                        checkType}, callback, asyncState);
        }
        
        public RecurringStatus EndACHRecurring(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RecurringStatus)(results[0]));
        }
        
        public void ACHRecurringAsync(string MerchantID, string RegKey, string RefID, decimal Amount, string TransRoute, string BankAccountNo, AccountType BankAccountType, string NextProcessDate, int NumOfDebits, BillingCycles BillingCycle, string Name, string Address, string City, string State, string ZipCode, string Phone, CheckType checkType) {
            this.ACHRecurringAsync(MerchantID, RegKey, RefID, Amount, TransRoute, BankAccountNo, BankAccountType, NextProcessDate, NumOfDebits, BillingCycle, Name, Address, City, State, ZipCode, Phone, checkType, null);
        }
        
        public void ACHRecurringAsync(string MerchantID, string RegKey, string RefID, decimal Amount, string TransRoute, string BankAccountNo, AccountType BankAccountType, string NextProcessDate, int NumOfDebits, BillingCycles BillingCycle, string Name, string Address, string City, string State, string ZipCode, string Phone, CheckType checkType, object userState) {
            if ((this.ACHRecurringOperationCompleted == null)) {
                this.ACHRecurringOperationCompleted = new System.Threading.SendOrPostCallback(this.OnACHRecurringOperationCompleted);
            }
            this.InvokeAsync("ACHRecurring", new object[] {
                        MerchantID,
                        RegKey,
                        RefID,
                        Amount,
                        TransRoute,
                        BankAccountNo,
                        BankAccountType,
                        NextProcessDate,
                        NumOfDebits,
                        BillingCycle,
                        Name,
                        Address,
                        City,
                        State,
                        ZipCode,
                        Phone,
                        checkType}, this.ACHRecurringOperationCompleted, userState);
        }
        
        private void OnACHRecurringOperationCompleted(object arg) {
            if ((this.ACHRecurringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ACHRecurringCompleted(this, new ACHRecurringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresource.com/webservices/ACHVerify", RequestNamespace="http://www.paymentresource.com/webservices/", ResponseNamespace="http://www.paymentresource.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CheckStatus ACHVerify(string MerchantID, string RegKey, string NctID, string RefID, decimal Amount, string CheckNo, string TransRoute, string BankAccountNo, string SettlementDate, string DriveLicenseNo, string DriveLicenseState, string Name, AccountType accountType, CheckType checkType) {
            object[] results = this.Invoke("ACHVerify", new object[] {
                        MerchantID,
                        RegKey,
                        NctID,
                        RefID,
                        Amount,
                        CheckNo,
                        TransRoute,
                        BankAccountNo,
                        SettlementDate,
                        DriveLicenseNo,
                        DriveLicenseState,
                        Name,
                        accountType,
                        checkType});
            return ((CheckStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginACHVerify(string MerchantID, string RegKey, string NctID, string RefID, decimal Amount, string CheckNo, string TransRoute, string BankAccountNo, string SettlementDate, string DriveLicenseNo, string DriveLicenseState, string Name, AccountType accountType, CheckType checkType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ACHVerify", new object[] {
                        MerchantID,
                        RegKey,
                        NctID,
                        RefID,
                        Amount,
                        CheckNo,
                        TransRoute,
                        BankAccountNo,
                        SettlementDate,
                        DriveLicenseNo,
                        DriveLicenseState,
                        Name,
                        accountType,
                        checkType}, callback, asyncState);
        }
        
        public CheckStatus EndACHVerify(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CheckStatus)(results[0]));
        }
        
        public void ACHVerifyAsync(string MerchantID, string RegKey, string NctID, string RefID, decimal Amount, string CheckNo, string TransRoute, string BankAccountNo, string SettlementDate, string DriveLicenseNo, string DriveLicenseState, string Name, AccountType accountType, CheckType checkType) {
            this.ACHVerifyAsync(MerchantID, RegKey, NctID, RefID, Amount, CheckNo, TransRoute, BankAccountNo, SettlementDate, DriveLicenseNo, DriveLicenseState, Name, accountType, checkType, null);
        }
        
        public void ACHVerifyAsync(string MerchantID, string RegKey, string NctID, string RefID, decimal Amount, string CheckNo, string TransRoute, string BankAccountNo, string SettlementDate, string DriveLicenseNo, string DriveLicenseState, string Name, AccountType accountType, CheckType checkType, object userState) {
            if ((this.ACHVerifyOperationCompleted == null)) {
                this.ACHVerifyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnACHVerifyOperationCompleted);
            }
            this.InvokeAsync("ACHVerify", new object[] {
                        MerchantID,
                        RegKey,
                        NctID,
                        RefID,
                        Amount,
                        CheckNo,
                        TransRoute,
                        BankAccountNo,
                        SettlementDate,
                        DriveLicenseNo,
                        DriveLicenseState,
                        Name,
                        accountType,
                        checkType}, this.ACHVerifyOperationCompleted, userState);
        }
        
        private void OnACHVerifyOperationCompleted(object arg) {
            if ((this.ACHVerifyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ACHVerifyCompleted(this, new ACHVerifyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresource.com/webservices/ACHVerifyCredit", RequestNamespace="http://www.paymentresource.com/webservices/", ResponseNamespace="http://www.paymentresource.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CheckStatus ACHVerifyCredit(string MerchantID, string RegKey, string NctID, string RefID, decimal Amount, string CheckNo, string TransRoute, string BankAccountNo, AccountType BankAccountType, string SettlementDate, string ProcessDate, string DriveLicenseNo, string DriveLicenseState, string Name, string Address1, string Address2, string City, string State, string ZipCode, string PhoneNumber, CheckType checkType) {
            object[] results = this.Invoke("ACHVerifyCredit", new object[] {
                        MerchantID,
                        RegKey,
                        NctID,
                        RefID,
                        Amount,
                        CheckNo,
                        TransRoute,
                        BankAccountNo,
                        BankAccountType,
                        SettlementDate,
                        ProcessDate,
                        DriveLicenseNo,
                        DriveLicenseState,
                        Name,
                        Address1,
                        Address2,
                        City,
                        State,
                        ZipCode,
                        PhoneNumber,
                        checkType});
            return ((CheckStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginACHVerifyCredit(string MerchantID, string RegKey, string NctID, string RefID, decimal Amount, string CheckNo, string TransRoute, string BankAccountNo, AccountType BankAccountType, string SettlementDate, string ProcessDate, string DriveLicenseNo, string DriveLicenseState, string Name, string Address1, string Address2, string City, string State, string ZipCode, string PhoneNumber, CheckType checkType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ACHVerifyCredit", new object[] {
                        MerchantID,
                        RegKey,
                        NctID,
                        RefID,
                        Amount,
                        CheckNo,
                        TransRoute,
                        BankAccountNo,
                        BankAccountType,
                        SettlementDate,
                        ProcessDate,
                        DriveLicenseNo,
                        DriveLicenseState,
                        Name,
                        Address1,
                        Address2,
                        City,
                        State,
                        ZipCode,
                        PhoneNumber,
                        checkType}, callback, asyncState);
        }
        
        public CheckStatus EndACHVerifyCredit(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CheckStatus)(results[0]));
        }
        
        public void ACHVerifyCreditAsync(string MerchantID, string RegKey, string NctID, string RefID, decimal Amount, string CheckNo, string TransRoute, string BankAccountNo, AccountType BankAccountType, string SettlementDate, string ProcessDate, string DriveLicenseNo, string DriveLicenseState, string Name, string Address1, string Address2, string City, string State, string ZipCode, string PhoneNumber, CheckType checkType) {
            this.ACHVerifyCreditAsync(MerchantID, RegKey, NctID, RefID, Amount, CheckNo, TransRoute, BankAccountNo, BankAccountType, SettlementDate, ProcessDate, DriveLicenseNo, DriveLicenseState, Name, Address1, Address2, City, State, ZipCode, PhoneNumber, checkType, null);
        }
        
        public void ACHVerifyCreditAsync(string MerchantID, string RegKey, string NctID, string RefID, decimal Amount, string CheckNo, string TransRoute, string BankAccountNo, AccountType BankAccountType, string SettlementDate, string ProcessDate, string DriveLicenseNo, string DriveLicenseState, string Name, string Address1, string Address2, string City, string State, string ZipCode, string PhoneNumber, CheckType checkType, object userState) {
            if ((this.ACHVerifyCreditOperationCompleted == null)) {
                this.ACHVerifyCreditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnACHVerifyCreditOperationCompleted);
            }
            this.InvokeAsync("ACHVerifyCredit", new object[] {
                        MerchantID,
                        RegKey,
                        NctID,
                        RefID,
                        Amount,
                        CheckNo,
                        TransRoute,
                        BankAccountNo,
                        BankAccountType,
                        SettlementDate,
                        ProcessDate,
                        DriveLicenseNo,
                        DriveLicenseState,
                        Name,
                        Address1,
                        Address2,
                        City,
                        State,
                        ZipCode,
                        PhoneNumber,
                        checkType}, this.ACHVerifyCreditOperationCompleted, userState);
        }
        
        private void OnACHVerifyCreditOperationCompleted(object arg) {
            if ((this.ACHVerifyCreditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ACHVerifyCreditCompleted(this, new ACHVerifyCreditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresource.com/webservices/ACHVerifyDebit", RequestNamespace="http://www.paymentresource.com/webservices/", ResponseNamespace="http://www.paymentresource.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CheckStatus ACHVerifyDebit(string MerchantID, string RegKey, string NctID, string RefID, decimal Amount, string CheckNo, string TransRoute, string BankAccountNo, AccountType BankAccountType, string SettlementDate, string ProcessDate, string DriveLicenseNo, string DriveLicenseState, string Name, string Address1, string Address2, string City, string State, string ZipCode, string PhoneNumber, CheckType checkType) {
            object[] results = this.Invoke("ACHVerifyDebit", new object[] {
                        MerchantID,
                        RegKey,
                        NctID,
                        RefID,
                        Amount,
                        CheckNo,
                        TransRoute,
                        BankAccountNo,
                        BankAccountType,
                        SettlementDate,
                        ProcessDate,
                        DriveLicenseNo,
                        DriveLicenseState,
                        Name,
                        Address1,
                        Address2,
                        City,
                        State,
                        ZipCode,
                        PhoneNumber,
                        checkType});
            return ((CheckStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginACHVerifyDebit(string MerchantID, string RegKey, string NctID, string RefID, decimal Amount, string CheckNo, string TransRoute, string BankAccountNo, AccountType BankAccountType, string SettlementDate, string ProcessDate, string DriveLicenseNo, string DriveLicenseState, string Name, string Address1, string Address2, string City, string State, string ZipCode, string PhoneNumber, CheckType checkType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ACHVerifyDebit", new object[] {
                        MerchantID,
                        RegKey,
                        NctID,
                        RefID,
                        Amount,
                        CheckNo,
                        TransRoute,
                        BankAccountNo,
                        BankAccountType,
                        SettlementDate,
                        ProcessDate,
                        DriveLicenseNo,
                        DriveLicenseState,
                        Name,
                        Address1,
                        Address2,
                        City,
                        State,
                        ZipCode,
                        PhoneNumber,
                        checkType}, callback, asyncState);
        }
        
        public CheckStatus EndACHVerifyDebit(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CheckStatus)(results[0]));
        }
        
        public void ACHVerifyDebitAsync(string MerchantID, string RegKey, string NctID, string RefID, decimal Amount, string CheckNo, string TransRoute, string BankAccountNo, AccountType BankAccountType, string SettlementDate, string ProcessDate, string DriveLicenseNo, string DriveLicenseState, string Name, string Address1, string Address2, string City, string State, string ZipCode, string PhoneNumber, CheckType checkType) {
            this.ACHVerifyDebitAsync(MerchantID, RegKey, NctID, RefID, Amount, CheckNo, TransRoute, BankAccountNo, BankAccountType, SettlementDate, ProcessDate, DriveLicenseNo, DriveLicenseState, Name, Address1, Address2, City, State, ZipCode, PhoneNumber, checkType, null);
        }
        
        public void ACHVerifyDebitAsync(string MerchantID, string RegKey, string NctID, string RefID, decimal Amount, string CheckNo, string TransRoute, string BankAccountNo, AccountType BankAccountType, string SettlementDate, string ProcessDate, string DriveLicenseNo, string DriveLicenseState, string Name, string Address1, string Address2, string City, string State, string ZipCode, string PhoneNumber, CheckType checkType, object userState) {
            if ((this.ACHVerifyDebitOperationCompleted == null)) {
                this.ACHVerifyDebitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnACHVerifyDebitOperationCompleted);
            }
            this.InvokeAsync("ACHVerifyDebit", new object[] {
                        MerchantID,
                        RegKey,
                        NctID,
                        RefID,
                        Amount,
                        CheckNo,
                        TransRoute,
                        BankAccountNo,
                        BankAccountType,
                        SettlementDate,
                        ProcessDate,
                        DriveLicenseNo,
                        DriveLicenseState,
                        Name,
                        Address1,
                        Address2,
                        City,
                        State,
                        ZipCode,
                        PhoneNumber,
                        checkType}, this.ACHVerifyDebitOperationCompleted, userState);
        }
        
        private void OnACHVerifyDebitOperationCompleted(object arg) {
            if ((this.ACHVerifyDebitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ACHVerifyDebitCompleted(this, new ACHVerifyDebitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresource.com/webservices/ACHTransactionStatus", RequestNamespace="http://www.paymentresource.com/webservices/", ResponseNamespace="http://www.paymentresource.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CheckStatus ACHTransactionStatus(string MerchantID, string RegKey, string TransID) {
            object[] results = this.Invoke("ACHTransactionStatus", new object[] {
                        MerchantID,
                        RegKey,
                        TransID});
            return ((CheckStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginACHTransactionStatus(string MerchantID, string RegKey, string TransID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ACHTransactionStatus", new object[] {
                        MerchantID,
                        RegKey,
                        TransID}, callback, asyncState);
        }
        
        public CheckStatus EndACHTransactionStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CheckStatus)(results[0]));
        }
        
        public void ACHTransactionStatusAsync(string MerchantID, string RegKey, string TransID) {
            this.ACHTransactionStatusAsync(MerchantID, RegKey, TransID, null);
        }
        
        public void ACHTransactionStatusAsync(string MerchantID, string RegKey, string TransID, object userState) {
            if ((this.ACHTransactionStatusOperationCompleted == null)) {
                this.ACHTransactionStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnACHTransactionStatusOperationCompleted);
            }
            this.InvokeAsync("ACHTransactionStatus", new object[] {
                        MerchantID,
                        RegKey,
                        TransID}, this.ACHTransactionStatusOperationCompleted, userState);
        }
        
        private void OnACHTransactionStatusOperationCompleted(object arg) {
            if ((this.ACHTransactionStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ACHTransactionStatusCompleted(this, new ACHTransactionStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresource.com/webservices/ACHVoidTransaction", RequestNamespace="http://www.paymentresource.com/webservices/", ResponseNamespace="http://www.paymentresource.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CheckStatus ACHVoidTransaction(string MerchantID, string RegKey, string TransID) {
            object[] results = this.Invoke("ACHVoidTransaction", new object[] {
                        MerchantID,
                        RegKey,
                        TransID});
            return ((CheckStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginACHVoidTransaction(string MerchantID, string RegKey, string TransID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ACHVoidTransaction", new object[] {
                        MerchantID,
                        RegKey,
                        TransID}, callback, asyncState);
        }
        
        public CheckStatus EndACHVoidTransaction(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CheckStatus)(results[0]));
        }
        
        public void ACHVoidTransactionAsync(string MerchantID, string RegKey, string TransID) {
            this.ACHVoidTransactionAsync(MerchantID, RegKey, TransID, null);
        }
        
        public void ACHVoidTransactionAsync(string MerchantID, string RegKey, string TransID, object userState) {
            if ((this.ACHVoidTransactionOperationCompleted == null)) {
                this.ACHVoidTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnACHVoidTransactionOperationCompleted);
            }
            this.InvokeAsync("ACHVoidTransaction", new object[] {
                        MerchantID,
                        RegKey,
                        TransID}, this.ACHVoidTransactionOperationCompleted, userState);
        }
        
        private void OnACHVoidTransactionOperationCompleted(object arg) {
            if ((this.ACHVoidTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ACHVoidTransactionCompleted(this, new ACHVoidTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresource.com/webservices/GetTransactionDetails", RequestNamespace="http://www.paymentresource.com/webservices/", ResponseNamespace="http://www.paymentresource.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CheckStatus GetTransactionDetails(string MerchantID, string RegKey, string RefID, string PostedDate, decimal Amount) {
            object[] results = this.Invoke("GetTransactionDetails", new object[] {
                        MerchantID,
                        RegKey,
                        RefID,
                        PostedDate,
                        Amount});
            return ((CheckStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginGetTransactionDetails(string MerchantID, string RegKey, string RefID, string PostedDate, decimal Amount, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTransactionDetails", new object[] {
                        MerchantID,
                        RegKey,
                        RefID,
                        PostedDate,
                        Amount}, callback, asyncState);
        }
        
        public CheckStatus EndGetTransactionDetails(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CheckStatus)(results[0]));
        }
        
        public void GetTransactionDetailsAsync(string MerchantID, string RegKey, string RefID, string PostedDate, decimal Amount) {
            this.GetTransactionDetailsAsync(MerchantID, RegKey, RefID, PostedDate, Amount, null);
        }
        
        public void GetTransactionDetailsAsync(string MerchantID, string RegKey, string RefID, string PostedDate, decimal Amount, object userState) {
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
                this.GetTransactionDetailsCompleted(this, new GetTransactionDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresource.com/webservices/ACHVerifyDebitRecurring", RequestNamespace="http://www.paymentresource.com/webservices/", ResponseNamespace="http://www.paymentresource.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CheckStatus ACHVerifyDebitRecurring(string MerchantID, string RegKey, string NctID, string RefID, decimal Amount, string CheckNo, string TransRoute, string BankAccountNo, AccountType BankAccountType, string SettlementDate, string DriveLicenseNo, string DriveLicenseState, string Name, string Address1, string Address2, string City, string State, string ZipCode, string PhoneNumber, CheckType checkType, int RecurringID) {
            object[] results = this.Invoke("ACHVerifyDebitRecurring", new object[] {
                        MerchantID,
                        RegKey,
                        NctID,
                        RefID,
                        Amount,
                        CheckNo,
                        TransRoute,
                        BankAccountNo,
                        BankAccountType,
                        SettlementDate,
                        DriveLicenseNo,
                        DriveLicenseState,
                        Name,
                        Address1,
                        Address2,
                        City,
                        State,
                        ZipCode,
                        PhoneNumber,
                        checkType,
                        RecurringID});
            return ((CheckStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginACHVerifyDebitRecurring(string MerchantID, string RegKey, string NctID, string RefID, decimal Amount, string CheckNo, string TransRoute, string BankAccountNo, AccountType BankAccountType, string SettlementDate, string DriveLicenseNo, string DriveLicenseState, string Name, string Address1, string Address2, string City, string State, string ZipCode, string PhoneNumber, CheckType checkType, int RecurringID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ACHVerifyDebitRecurring", new object[] {
                        MerchantID,
                        RegKey,
                        NctID,
                        RefID,
                        Amount,
                        CheckNo,
                        TransRoute,
                        BankAccountNo,
                        BankAccountType,
                        SettlementDate,
                        DriveLicenseNo,
                        DriveLicenseState,
                        Name,
                        Address1,
                        Address2,
                        City,
                        State,
                        ZipCode,
                        PhoneNumber,
                        checkType,
                        RecurringID}, callback, asyncState);
        }
        
        public CheckStatus EndACHVerifyDebitRecurring(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CheckStatus)(results[0]));
        }
        
        public void ACHVerifyDebitRecurringAsync(string MerchantID, string RegKey, string NctID, string RefID, decimal Amount, string CheckNo, string TransRoute, string BankAccountNo, AccountType BankAccountType, string SettlementDate, string DriveLicenseNo, string DriveLicenseState, string Name, string Address1, string Address2, string City, string State, string ZipCode, string PhoneNumber, CheckType checkType, int RecurringID) {
            this.ACHVerifyDebitRecurringAsync(MerchantID, RegKey, NctID, RefID, Amount, CheckNo, TransRoute, BankAccountNo, BankAccountType, SettlementDate, DriveLicenseNo, DriveLicenseState, Name, Address1, Address2, City, State, ZipCode, PhoneNumber, checkType, RecurringID, null);
        }
        
        public void ACHVerifyDebitRecurringAsync(string MerchantID, string RegKey, string NctID, string RefID, decimal Amount, string CheckNo, string TransRoute, string BankAccountNo, AccountType BankAccountType, string SettlementDate, string DriveLicenseNo, string DriveLicenseState, string Name, string Address1, string Address2, string City, string State, string ZipCode, string PhoneNumber, CheckType checkType, int RecurringID, object userState) {
            if ((this.ACHVerifyDebitRecurringOperationCompleted == null)) {
                this.ACHVerifyDebitRecurringOperationCompleted = new System.Threading.SendOrPostCallback(this.OnACHVerifyDebitRecurringOperationCompleted);
            }
            this.InvokeAsync("ACHVerifyDebitRecurring", new object[] {
                        MerchantID,
                        RegKey,
                        NctID,
                        RefID,
                        Amount,
                        CheckNo,
                        TransRoute,
                        BankAccountNo,
                        BankAccountType,
                        SettlementDate,
                        DriveLicenseNo,
                        DriveLicenseState,
                        Name,
                        Address1,
                        Address2,
                        City,
                        State,
                        ZipCode,
                        PhoneNumber,
                        checkType,
                        RecurringID}, this.ACHVerifyDebitRecurringOperationCompleted, userState);
        }
        
        private void OnACHVerifyDebitRecurringOperationCompleted(object arg) {
            if ((this.ACHVerifyDebitRecurringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ACHVerifyDebitRecurringCompleted(this, new ACHVerifyDebitRecurringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.paymentresource.com/webservices/ACHVerifyRecurring", RequestNamespace="http://www.paymentresource.com/webservices/", ResponseNamespace="http://www.paymentresource.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RecurringStatus ACHVerifyRecurring(string MerchantID, string RegKey, string NctID, string RefID, decimal Amount, string CheckNo, string TransRoute, string BankAccountNo, AccountType BankAccountType, string NextProcessDate, int NumOfDebits, BillingCycles BillingCycle, string DriveLicenseNo, string DriveLicenseState, string Name, string Address, string City, string State, string ZipCode, string Phone, CheckType checkType, bool fullAmountVerify) {
            object[] results = this.Invoke("ACHVerifyRecurring", new object[] {
                        MerchantID,
                        RegKey,
                        NctID,
                        RefID,
                        Amount,
                        CheckNo,
                        TransRoute,
                        BankAccountNo,
                        BankAccountType,
                        NextProcessDate,
                        NumOfDebits,
                        BillingCycle,
                        DriveLicenseNo,
                        DriveLicenseState,
                        Name,
                        Address,
                        City,
                        State,
                        ZipCode,
                        Phone,
                        checkType,
                        fullAmountVerify});
            return ((RecurringStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginACHVerifyRecurring(string MerchantID, string RegKey, string NctID, string RefID, decimal Amount, string CheckNo, string TransRoute, string BankAccountNo, AccountType BankAccountType, string NextProcessDate, int NumOfDebits, BillingCycles BillingCycle, string DriveLicenseNo, string DriveLicenseState, string Name, string Address, string City, string State, string ZipCode, string Phone, CheckType checkType, bool fullAmountVerify, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ACHVerifyRecurring", new object[] {
                        MerchantID,
                        RegKey,
                        NctID,
                        RefID,
                        Amount,
                        CheckNo,
                        TransRoute,
                        BankAccountNo,
                        BankAccountType,
                        NextProcessDate,
                        NumOfDebits,
                        BillingCycle,
                        DriveLicenseNo,
                        DriveLicenseState,
                        Name,
                        Address,
                        City,
                        State,
                        ZipCode,
                        Phone,
                        checkType,
                        fullAmountVerify}, callback, asyncState);
        }
        
        public RecurringStatus EndACHVerifyRecurring(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RecurringStatus)(results[0]));
        }
        
        public void ACHVerifyRecurringAsync(string MerchantID, string RegKey, string NctID, string RefID, decimal Amount, string CheckNo, string TransRoute, string BankAccountNo, AccountType BankAccountType, string NextProcessDate, int NumOfDebits, BillingCycles BillingCycle, string DriveLicenseNo, string DriveLicenseState, string Name, string Address, string City, string State, string ZipCode, string Phone, CheckType checkType, bool fullAmountVerify) {
            this.ACHVerifyRecurringAsync(MerchantID, RegKey, NctID, RefID, Amount, CheckNo, TransRoute, BankAccountNo, BankAccountType, NextProcessDate, NumOfDebits, BillingCycle, DriveLicenseNo, DriveLicenseState, Name, Address, City, State, ZipCode, Phone, checkType, fullAmountVerify, null);
        }
        
        public void ACHVerifyRecurringAsync(string MerchantID, string RegKey, string NctID, string RefID, decimal Amount, string CheckNo, string TransRoute, string BankAccountNo, AccountType BankAccountType, string NextProcessDate, int NumOfDebits, BillingCycles BillingCycle, string DriveLicenseNo, string DriveLicenseState, string Name, string Address, string City, string State, string ZipCode, string Phone, CheckType checkType, bool fullAmountVerify, object userState) {
            if ((this.ACHVerifyRecurringOperationCompleted == null)) {
                this.ACHVerifyRecurringOperationCompleted = new System.Threading.SendOrPostCallback(this.OnACHVerifyRecurringOperationCompleted);
            }
            this.InvokeAsync("ACHVerifyRecurring", new object[] {
                        MerchantID,
                        RegKey,
                        NctID,
                        RefID,
                        Amount,
                        CheckNo,
                        TransRoute,
                        BankAccountNo,
                        BankAccountType,
                        NextProcessDate,
                        NumOfDebits,
                        BillingCycle,
                        DriveLicenseNo,
                        DriveLicenseState,
                        Name,
                        Address,
                        City,
                        State,
                        ZipCode,
                        Phone,
                        checkType,
                        fullAmountVerify}, this.ACHVerifyRecurringOperationCompleted, userState);
        }
        
        private void OnACHVerifyRecurringOperationCompleted(object arg) {
            if ((this.ACHVerifyRecurringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ACHVerifyRecurringCompleted(this, new ACHVerifyRecurringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    #pragma warning restore 1591
}
