namespace FirstDataGlobalLive {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CalculateTax : Options {
        
        private double subTotalField;
        
        private bool subTotalFieldSpecified;
        
        private string shipStateField;
        
        private string shipZipField;
        
        public double SubTotal {
            get {
                return this.subTotalField;
            }
            set {
                this.subTotalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubTotalSpecified {
            get {
                return this.subTotalFieldSpecified;
            }
            set {
                this.subTotalFieldSpecified = value;
            }
        }
        
        public string ShipState {
            get {
                return this.shipStateField;
            }
            set {
                this.shipStateField = value;
            }
        }
        
        public string ShipZip {
            get {
                return this.shipZipField;
            }
            set {
                this.shipZipField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Transaction {
        
        private object[] itemsField;
        
        private Payment paymentField;
        
        private TransactionDetails transactionDetailsField;
        
        private Billing billingField;
        
        private Shipping shippingField;
        
        private Notes notesField;
        
        private ItemListItemEntry[] itemListField;
        
        [System.Xml.Serialization.XmlElementAttribute("CalculateTax", typeof(CalculateTax))]
        [System.Xml.Serialization.XmlElementAttribute("TeleCheckTxType", typeof(TeleCheckTxType))]
        [System.Xml.Serialization.XmlElementAttribute("CalculateShipping", typeof(CalculateShipping))]
        [System.Xml.Serialization.XmlElementAttribute("CreditCardData", typeof(CreditCardData))]
        [System.Xml.Serialization.XmlElementAttribute("TeleCheckData", typeof(TeleCheckData))]
        [System.Xml.Serialization.XmlElementAttribute("CreditCard3DSecure", typeof(CreditCard3DSecure))]
        [System.Xml.Serialization.XmlElementAttribute("CreditCardTxType", typeof(CreditCardTxType))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        public Payment Payment {
            get {
                return this.paymentField;
            }
            set {
                this.paymentField = value;
            }
        }
        
        public TransactionDetails TransactionDetails {
            get {
                return this.transactionDetailsField;
            }
            set {
                this.transactionDetailsField = value;
            }
        }
        
        public Billing Billing {
            get {
                return this.billingField;
            }
            set {
                this.billingField = value;
            }
        }
        
        public Shipping Shipping {
            get {
                return this.shippingField;
            }
            set {
                this.shippingField = value;
            }
        }
        
        public Notes Notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("ItemEntry", IsNullable=false)]
        public ItemListItemEntry[] ItemList {
            get {
                return this.itemListField;
            }
            set {
                this.itemListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CreditCardData {
        
        private object[] itemsField;
        
        private ItemsChoiceType[] itemsElementNameField;
        [System.Xml.Serialization.XmlElementAttribute("CardCodeIndicator", typeof(CreditCardDataCardCodeIndicator))]
        [System.Xml.Serialization.XmlElementAttribute("TrackData", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("CardNumber", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("ExpMonth", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("ExpYear", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("CardCodeValue", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TeleCheckData {
        
        private string checkNumberField;
        
        private AccountType accountTypeField;
        
        private bool accountTypeFieldSpecified;
        
        private string accountNumberField;
        
        private string routingNumberField;
        
        private string socialSecurityNumberField;
        
        private string drivingLicenseNumberField;
        
        private string drivingLicenseStateField;
        
        private string bankNameField;
        
        private string bankStateField;
        
        public string CheckNumber {
            get {
                return this.checkNumberField;
            }
            set {
                this.checkNumberField = value;
            }
        }
        
        public AccountType AccountType {
            get {
                return this.accountTypeField;
            }
            set {
                this.accountTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AccountTypeSpecified {
            get {
                return this.accountTypeFieldSpecified;
            }
            set {
                this.accountTypeFieldSpecified = value;
            }
        }
        
        public string AccountNumber {
            get {
                return this.accountNumberField;
            }
            set {
                this.accountNumberField = value;
            }
        }
        
        public string RoutingNumber {
            get {
                return this.routingNumberField;
            }
            set {
                this.routingNumberField = value;
            }
        }
        
        public string SocialSecurityNumber {
            get {
                return this.socialSecurityNumberField;
            }
            set {
                this.socialSecurityNumberField = value;
            }
        }
        
        public string DrivingLicenseNumber {
            get {
                return this.drivingLicenseNumberField;
            }
            set {
                this.drivingLicenseNumberField = value;
            }
        }
        
        public string DrivingLicenseState {
            get {
                return this.drivingLicenseStateField;
            }
            set {
                this.drivingLicenseStateField = value;
            }
        }
        
        public string BankName {
            get {
                return this.bankNameField;
            }
            set {
                this.bankNameField = value;
            }
        }
        
        public string BankState {
            get {
                return this.bankStateField;
            }
            set {
                this.bankStateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Payment {
        
        private string hostedDataIDField;
        
        private decimal chargeTotalField;
        
        private decimal subTotalField;
        
        private bool subTotalFieldSpecified;
        
        private decimal taxField;
        
        private bool taxFieldSpecified;
        
        private decimal vATTaxField;
        
        private bool vATTaxFieldSpecified;
        
        private decimal shippingField;
        
        private bool shippingFieldSpecified;
        
        public string HostedDataID {
            get {
                return this.hostedDataIDField;
            }
            set {
                this.hostedDataIDField = value;
            }
        }
        
        public decimal ChargeTotal {
            get {
                return this.chargeTotalField;
            }
            set {
                this.chargeTotalField = value;
            }
        }
        
        public decimal SubTotal {
            get {
                return this.subTotalField;
            }
            set {
                this.subTotalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubTotalSpecified {
            get {
                return this.subTotalFieldSpecified;
            }
            set {
                this.subTotalFieldSpecified = value;
            }
        }
        
        public decimal Tax {
            get {
                return this.taxField;
            }
            set {
                this.taxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxSpecified {
            get {
                return this.taxFieldSpecified;
            }
            set {
                this.taxFieldSpecified = value;
            }
        }
        
        public decimal VATTax {
            get {
                return this.vATTaxField;
            }
            set {
                this.vATTaxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VATTaxSpecified {
            get {
                return this.vATTaxFieldSpecified;
            }
            set {
                this.vATTaxFieldSpecified = value;
            }
        }
        
        public decimal Shipping {
            get {
                return this.shippingField;
            }
            set {
                this.shippingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingSpecified {
            get {
                return this.shippingFieldSpecified;
            }
            set {
                this.shippingFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TransactionDetails {

        public TransactionDetails()
        {
            this.recurringField = Recurring.No;
            this.taxExemptField = TaxExempt.No;
            this.transactionOriginField = TransactionDetailsTransactionOrigin.ECI;
        }
        
        private string userIDField;
        
        private string invoiceNumberField;
        
        private string orderIdField;
        
        private string ipField;
        
        private string referenceNumberField;
        
        private string tDateField;
        
        private Recurring recurringField;
        
        private bool recurringFieldSpecified;
        
        private TaxExempt taxExemptField;
        
        private bool taxExemptFieldSpecified;
        
        private TerminalType terminalTypeField;
        
        private bool terminalTypeFieldSpecified;

		
        private TransactionDetailsTransactionOrigin transactionOriginField;
        
        private string pONumberField;
        
        public string UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
        
        public string InvoiceNumber {
            get {
                return this.invoiceNumberField;
            }
            set {
                this.invoiceNumberField = value;
            }
        }
        
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        public string Ip {
            get {
                return this.ipField;
            }
            set {
                this.ipField = value;
            }
        }
        
        public string ReferenceNumber {
            get {
                return this.referenceNumberField;
            }
            set {
                this.referenceNumberField = value;
            }
        }
        
        public string TDate {
            get {
                return this.tDateField;
            }
            set {
                this.tDateField = value;
            }
        }
        
        public Recurring Recurring {
            get {
                return this.recurringField;
            }
            set {
                this.recurringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecurringSpecified {
            get {
                return this.recurringFieldSpecified;
            }
            set {
                this.recurringFieldSpecified = value;
            }
        }
        
        public TaxExempt TaxExempt {
            get {
                return this.taxExemptField;
            }
            set {
                this.taxExemptField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxExemptSpecified {
            get {
                return this.taxExemptFieldSpecified;
            }
            set {
                this.taxExemptFieldSpecified = value;
            }
        }
        
        public TerminalType TerminalType {
            get {
                return this.terminalTypeField;
            }
            set {
                this.terminalTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TerminalTypeSpecified {
            get {
                return this.terminalTypeFieldSpecified;
            }
            set {
                this.terminalTypeFieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(TransactionDetailsTransactionOrigin.ECI)]
        public TransactionDetailsTransactionOrigin TransactionOrigin {
            get {
                return this.transactionOriginField;
            }
            set {
                this.transactionOriginField = value;
            }
        }
        
        public string PONumber {
            get {
                return this.pONumberField;
            }
            set {
                this.pONumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ItemListItemEntry {
        
        private string idField;
        
        private string descriptionField;
        
        private string priceField;
        
        private string quantityField;
        
        private string serialField;
        
        private string eSDtypeField;
        
        private string softfileField;
        
        private ItemListItemEntryOptionEntry[] optionListField;
        
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public string Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        public string Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        public string Serial {
            get {
                return this.serialField;
            }
            set {
                this.serialField = value;
            }
        }
        
        public string ESDtype {
            get {
                return this.eSDtypeField;
            }
            set {
                this.eSDtypeField = value;
            }
        }
        
        public string Softfile {
            get {
                return this.softfileField;
            }
            set {
                this.softfileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("OptionEntry", IsNullable=false)]
        public ItemListItemEntryOptionEntry[] OptionList {
            get {
                return this.optionListField;
            }
            set {
                this.optionListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/a1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RecurringPaymentInformation {
        
        private string recurringStartDateField;
        
        private string installmentCountField;
        
        private string maximumFailuresField;
        
        private string installmentFrequencyField;
        
        private RecurringPaymentInformationInstallmentPeriod installmentPeriodField;
        
        private bool installmentPeriodFieldSpecified;
        
        public string RecurringStartDate {
            get {
                return this.recurringStartDateField;
            }
            set {
                this.recurringStartDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string InstallmentCount {
            get {
                return this.installmentCountField;
            }
            set {
                this.installmentCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string MaximumFailures {
            get {
                return this.maximumFailuresField;
            }
            set {
                this.maximumFailuresField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string InstallmentFrequency {
            get {
                return this.installmentFrequencyField;
            }
            set {
                this.installmentFrequencyField = value;
            }
        }
        
        public RecurringPaymentInformationInstallmentPeriod InstallmentPeriod {
            get {
                return this.installmentPeriodField;
            }
            set {
                this.installmentPeriodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InstallmentPeriodSpecified {
            get {
                return this.installmentPeriodFieldSpecified;
            }
            set {
                this.installmentPeriodFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/a1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RecurringPaymentTransactionDataType {
        
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("CreditCard3DSecure", typeof(CreditCard3DSecure), Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
        [System.Xml.Serialization.XmlElementAttribute("TeleCheckData", typeof(TeleCheckData), Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
        [System.Xml.Serialization.XmlElementAttribute("CreditCardData", typeof(CreditCardData), Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/a1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SystemCheck {
        
        private string storeIdField;
        
        public string StoreId {
            get {
                return this.storeIdField;
            }
            set {
                this.storeIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/fdggwsapi")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FDGGWSApiActionResponse {
        
        private bool successField;
        
        private string approvalCodeField;
        
        private string aVSResponseField;
        
        private string commercialServiceProviderField;
        
        private string errorMessageField;
        
        private string orderIdField;
        
        private string processorApprovalCodeField;
        
        private string processorReceiptNumberField;
        
        private string processorReferenceNumberField;
        
        private string processorResponseCodeField;
        
        private string processorResponseMessageField;
        
        private string processorTraceNumberField;
        
        private string tDateField;
        
        private string terminalIDField;
        
        private string transactionResultField;
        
        private string transactionTimeField;
        
        private string transactionIDField;
        
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public string ApprovalCode {
            get {
                return this.approvalCodeField;
            }
            set {
                this.approvalCodeField = value;
            }
        }
        
        public string AVSResponse {
            get {
                return this.aVSResponseField;
            }
            set {
                this.aVSResponseField = value;
            }
        }
        
        public string CommercialServiceProvider {
            get {
                return this.commercialServiceProviderField;
            }
            set {
                this.commercialServiceProviderField = value;
            }
        }
        
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        public string ProcessorApprovalCode {
            get {
                return this.processorApprovalCodeField;
            }
            set {
                this.processorApprovalCodeField = value;
            }
        }
        
        public string ProcessorReceiptNumber {
            get {
                return this.processorReceiptNumberField;
            }
            set {
                this.processorReceiptNumberField = value;
            }
        }
        
        public string ProcessorReferenceNumber {
            get {
                return this.processorReferenceNumberField;
            }
            set {
                this.processorReferenceNumberField = value;
            }
        }
        
        public string ProcessorResponseCode {
            get {
                return this.processorResponseCodeField;
            }
            set {
                this.processorResponseCodeField = value;
            }
        }
        
        public string ProcessorResponseMessage {
            get {
                return this.processorResponseMessageField;
            }
            set {
                this.processorResponseMessageField = value;
            }
        }
        
        public string ProcessorTraceNumber {
            get {
                return this.processorTraceNumberField;
            }
            set {
                this.processorTraceNumberField = value;
            }
        }
        
        public string TDate {
            get {
                return this.tDateField;
            }
            set {
                this.tDateField = value;
            }
        }
        
        public string TerminalID {
            get {
                return this.terminalIDField;
            }
            set {
                this.terminalIDField = value;
            }
        }
        
        public string TransactionResult {
            get {
                return this.transactionResultField;
            }
            set {
                this.transactionResultField = value;
            }
        }
        
        public string TransactionTime {
            get {
                return this.transactionTimeField;
            }
            set {
                this.transactionTimeField = value;
            }
        }
        
        public string TransactionID {
            get {
                return this.transactionIDField;
            }
            set {
                this.transactionIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/fdggwsapi")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FDGGWSApiOrderRequest {
        
        private Transaction itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("Transaction", Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
        public Transaction Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/fdggwsapi")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FDGGWSApiOrderResponse {
        
        private string approvalCodeField;
        
        private string aVSResponseField;
        
        private string commercialServiceProviderField;
        
        private string errorMessageField;
        
        private string orderIdField;
        
        private string processorApprovalCodeField;
        
        private string processorReferenceNumberField;
        
        private string processorResponseCodeField;
        
        private string processorResponseMessageField;
        
        private string tDateField;
        
        private string transactionResultField;
        
        private string transactionTimeField;
        
        private string transactionIDField;
        
        private string calculatedTaxField;
        
        private string calculatedShippingField;
        
        private string transactionScoreField;
        
        private string authenticationResponseCodeField;

        public string ApprovalCode {
            get {
                return this.approvalCodeField;
            }
            set {
                this.approvalCodeField = value;
            }
        }
        
        public string AVSResponse {
            get {
                return this.aVSResponseField;
            }
            set {
                this.aVSResponseField = value;
            }
        }
        
        public string CommercialServiceProvider {
            get {
                return this.commercialServiceProviderField;
            }
            set {
                this.commercialServiceProviderField = value;
            }
        }
        
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        public string ProcessorApprovalCode {
            get {
                return this.processorApprovalCodeField;
            }
            set {
                this.processorApprovalCodeField = value;
            }
        }
        
        public string ProcessorReferenceNumber {
            get {
                return this.processorReferenceNumberField;
            }
            set {
                this.processorReferenceNumberField = value;
            }
        }
        
        public string ProcessorResponseCode {
            get {
                return this.processorResponseCodeField;
            }
            set {
                this.processorResponseCodeField = value;
            }
        }
        
        public string ProcessorResponseMessage {
            get {
                return this.processorResponseMessageField;
            }
            set {
                this.processorResponseMessageField = value;
            }
        }
        
        public string TDate {
            get {
                return this.tDateField;
            }
            set {
                this.tDateField = value;
            }
        }
        
        public string TransactionResult {
            get {
                return this.transactionResultField;
            }
            set {
                this.transactionResultField = value;
            }
        }
        
        public string TransactionTime {
            get {
                return this.transactionTimeField;
            }
            set {
                this.transactionTimeField = value;
            }
        }
        
        public string TransactionID {
            get {
                return this.transactionIDField;
            }
            set {
                this.transactionIDField = value;
            }
        }
        
        public string CalculatedTax {
            get {
                return this.calculatedTaxField;
            }
            set {
                this.calculatedTaxField = value;
            }
        }
        
        public string CalculatedShipping {
            get {
                return this.calculatedShippingField;
            }
            set {
                this.calculatedShippingField = value;
            }
        }
        
        public string TransactionScore {
            get {
                return this.transactionScoreField;
            }
            set {
                this.transactionScoreField = value;
            }
        }
        
        public string AuthenticationResponseCode {
            get {
                return this.authenticationResponseCodeField;
            }
            set {
                this.authenticationResponseCodeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FDGGWSApiActionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal FDGGWSApiActionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public FDGGWSApiActionResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((FDGGWSApiActionResponse)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FDGGWSApiOrderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal FDGGWSApiOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public FDGGWSApiOrderResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((FDGGWSApiOrderResponse)(this.results[0]));
            }
        }
    }
}
