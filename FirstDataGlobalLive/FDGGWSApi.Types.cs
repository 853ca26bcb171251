// Generated types that FDGGWSApi.cs uses and that were missing: only the members the example, the stand-in's answers and the tests use.
namespace FirstDataGlobalLive {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CalculateShipping))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CalculateTax))]
    public abstract class Options {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CalculateShipping : Options {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TeleCheckTxType {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CreditCardTxType {
        
        private string typeField;
        
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CreditCard3DSecure {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Billing {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Shipping {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Notes {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ItemListItemEntryOptionEntry {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1", IncludeInSchema=false)]
    public enum ItemsChoiceType {
        
        CardCodeIndicator,
        
        TrackData,
        
        CardNumber,
        
        ExpMonth,
        
        ExpYear,
        
        CardCodeValue,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
    public enum CreditCardDataCardCodeIndicator {
        
        NOT_PROVIDED,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
    public enum AccountType {
        
        pc,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
    public enum Recurring {
        
        No,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
    public enum TaxExempt {
        
        No,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
    public enum TerminalType {
        
        Unspecified,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/v1")]
    public enum TransactionDetailsTransactionOrigin {
        
        ECI,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://secure.linkpt.net/fdggwsapi/schemas_us/a1")]
    public enum RecurringPaymentInformationInstallmentPeriod {
        
        month,
    }
}
