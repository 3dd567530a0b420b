namespace MileLio.CreditValidation.GEOITD.GEOITDReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PurchaseVoidRequest", Namespace="http://schemas.datacontract.org/2004/07/POSInterface.AppWCF.WSRequest")]
    [System.SerializableAttribute()]
    public class PurchaseVoidRequest : Request {
        
        [System.Runtime.Serialization.OptionalField()]
        private string AcquirerField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string BinField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CallbackField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CiNoCheckDigitField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string IssuerField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string MerchantField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string PinpadInitQuestionField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string SpecialDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TerminalGroupField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TicketNumberField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int TransactionTimeoutField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Acquirer {
            get {
                return this.AcquirerField;
            }
            set {
                if ((object.ReferenceEquals(this.AcquirerField, value) != true)) {
                    this.AcquirerField = value;
                    this.RaisePropertyChanged("Acquirer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Bin {
            get {
                return this.BinField;
            }
            set {
                if ((object.ReferenceEquals(this.BinField, value) != true)) {
                    this.BinField = value;
                    this.RaisePropertyChanged("Bin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Callback {
            get {
                return this.CallbackField;
            }
            set {
                if ((object.ReferenceEquals(this.CallbackField, value) != true)) {
                    this.CallbackField = value;
                    this.RaisePropertyChanged("Callback");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CiNoCheckDigit {
            get {
                return this.CiNoCheckDigitField;
            }
            set {
                if ((object.ReferenceEquals(this.CiNoCheckDigitField, value) != true)) {
                    this.CiNoCheckDigitField = value;
                    this.RaisePropertyChanged("CiNoCheckDigit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Issuer {
            get {
                return this.IssuerField;
            }
            set {
                if ((object.ReferenceEquals(this.IssuerField, value) != true)) {
                    this.IssuerField = value;
                    this.RaisePropertyChanged("Issuer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Merchant {
            get {
                return this.MerchantField;
            }
            set {
                if ((object.ReferenceEquals(this.MerchantField, value) != true)) {
                    this.MerchantField = value;
                    this.RaisePropertyChanged("Merchant");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PinpadInitQuestion {
            get {
                return this.PinpadInitQuestionField;
            }
            set {
                if ((object.ReferenceEquals(this.PinpadInitQuestionField, value) != true)) {
                    this.PinpadInitQuestionField = value;
                    this.RaisePropertyChanged("PinpadInitQuestion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SpecialData {
            get {
                return this.SpecialDataField;
            }
            set {
                if ((object.ReferenceEquals(this.SpecialDataField, value) != true)) {
                    this.SpecialDataField = value;
                    this.RaisePropertyChanged("SpecialData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TerminalGroup {
            get {
                return this.TerminalGroupField;
            }
            set {
                if ((object.ReferenceEquals(this.TerminalGroupField, value) != true)) {
                    this.TerminalGroupField = value;
                    this.RaisePropertyChanged("TerminalGroup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TicketNumber {
            get {
                return this.TicketNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.TicketNumberField, value) != true)) {
                    this.TicketNumberField = value;
                    this.RaisePropertyChanged("TicketNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TransactionTimeout {
            get {
                return this.TransactionTimeoutField;
            }
            set {
                if ((this.TransactionTimeoutField.Equals(value) != true)) {
                    this.TransactionTimeoutField = value;
                    this.RaisePropertyChanged("TransactionTimeout");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OfflinePurchaseVoidRequest", Namespace="http://schemas.datacontract.org/2004/07/POSInterface.AppWCF.WSRequest")]
    [System.SerializableAttribute()]
    public class OfflinePurchaseVoidRequest : Request {
        
        [System.Runtime.Serialization.OptionalField()]
        private string AcquirerField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string AutorizationCodeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string BinField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CallbackField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CiNoCheckDigitField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string IssuerField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string LastNCardDigitsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string MerchantField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string PinpadInitQuestionField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string SpecialDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TerminalGroupField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TicketNumberField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int TransactionTimeoutField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Acquirer {
            get {
                return this.AcquirerField;
            }
            set {
                if ((object.ReferenceEquals(this.AcquirerField, value) != true)) {
                    this.AcquirerField = value;
                    this.RaisePropertyChanged("Acquirer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AutorizationCode {
            get {
                return this.AutorizationCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.AutorizationCodeField, value) != true)) {
                    this.AutorizationCodeField = value;
                    this.RaisePropertyChanged("AutorizationCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Bin {
            get {
                return this.BinField;
            }
            set {
                if ((object.ReferenceEquals(this.BinField, value) != true)) {
                    this.BinField = value;
                    this.RaisePropertyChanged("Bin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Callback {
            get {
                return this.CallbackField;
            }
            set {
                if ((object.ReferenceEquals(this.CallbackField, value) != true)) {
                    this.CallbackField = value;
                    this.RaisePropertyChanged("Callback");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CiNoCheckDigit {
            get {
                return this.CiNoCheckDigitField;
            }
            set {
                if ((object.ReferenceEquals(this.CiNoCheckDigitField, value) != true)) {
                    this.CiNoCheckDigitField = value;
                    this.RaisePropertyChanged("CiNoCheckDigit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Issuer {
            get {
                return this.IssuerField;
            }
            set {
                if ((object.ReferenceEquals(this.IssuerField, value) != true)) {
                    this.IssuerField = value;
                    this.RaisePropertyChanged("Issuer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastNCardDigits {
            get {
                return this.LastNCardDigitsField;
            }
            set {
                if ((object.ReferenceEquals(this.LastNCardDigitsField, value) != true)) {
                    this.LastNCardDigitsField = value;
                    this.RaisePropertyChanged("LastNCardDigits");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Merchant {
            get {
                return this.MerchantField;
            }
            set {
                if ((object.ReferenceEquals(this.MerchantField, value) != true)) {
                    this.MerchantField = value;
                    this.RaisePropertyChanged("Merchant");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PinpadInitQuestion {
            get {
                return this.PinpadInitQuestionField;
            }
            set {
                if ((object.ReferenceEquals(this.PinpadInitQuestionField, value) != true)) {
                    this.PinpadInitQuestionField = value;
                    this.RaisePropertyChanged("PinpadInitQuestion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SpecialData {
            get {
                return this.SpecialDataField;
            }
            set {
                if ((object.ReferenceEquals(this.SpecialDataField, value) != true)) {
                    this.SpecialDataField = value;
                    this.RaisePropertyChanged("SpecialData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TerminalGroup {
            get {
                return this.TerminalGroupField;
            }
            set {
                if ((object.ReferenceEquals(this.TerminalGroupField, value) != true)) {
                    this.TerminalGroupField = value;
                    this.RaisePropertyChanged("TerminalGroup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TicketNumber {
            get {
                return this.TicketNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.TicketNumberField, value) != true)) {
                    this.TicketNumberField = value;
                    this.RaisePropertyChanged("TicketNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TransactionTimeout {
            get {
                return this.TransactionTimeoutField;
            }
            set {
                if ((this.TransactionTimeoutField.Equals(value) != true)) {
                    this.TransactionTimeoutField = value;
                    this.RaisePropertyChanged("TransactionTimeout");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PurchaseRefundRequest", Namespace="http://schemas.datacontract.org/2004/07/POSInterface.AppWCF.WSRequest")]
    [System.SerializableAttribute()]
    public class PurchaseRefundRequest : Request {
        
        [System.Runtime.Serialization.OptionalField()]
        private string AmountField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string AmountToApplyTaxField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string BinField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CallbackField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CardAccountTypeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CiNoCheckDigitField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CurrencyField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string DeferredMonthsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string IVAAmountField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string InvoiceAmountField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string InvoiceNumberField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string IssuerField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string MerchantField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool NeedToReadCardField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string OriginalTransactionDateyyMMddField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string PinpadInitQuestionField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int PlanField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int QuotasField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string SpecialDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TaxAmountField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int TaxRefundField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TerminalGroupField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TicketNumberField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int TransactionTimeoutField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Amount {
            get {
                return this.AmountField;
            }
            set {
                if ((object.ReferenceEquals(this.AmountField, value) != true)) {
                    this.AmountField = value;
                    this.RaisePropertyChanged("Amount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AmountToApplyTax {
            get {
                return this.AmountToApplyTaxField;
            }
            set {
                if ((object.ReferenceEquals(this.AmountToApplyTaxField, value) != true)) {
                    this.AmountToApplyTaxField = value;
                    this.RaisePropertyChanged("AmountToApplyTax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Bin {
            get {
                return this.BinField;
            }
            set {
                if ((object.ReferenceEquals(this.BinField, value) != true)) {
                    this.BinField = value;
                    this.RaisePropertyChanged("Bin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Callback {
            get {
                return this.CallbackField;
            }
            set {
                if ((object.ReferenceEquals(this.CallbackField, value) != true)) {
                    this.CallbackField = value;
                    this.RaisePropertyChanged("Callback");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardAccountType {
            get {
                return this.CardAccountTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.CardAccountTypeField, value) != true)) {
                    this.CardAccountTypeField = value;
                    this.RaisePropertyChanged("CardAccountType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CiNoCheckDigit {
            get {
                return this.CiNoCheckDigitField;
            }
            set {
                if ((object.ReferenceEquals(this.CiNoCheckDigitField, value) != true)) {
                    this.CiNoCheckDigitField = value;
                    this.RaisePropertyChanged("CiNoCheckDigit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Currency {
            get {
                return this.CurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrencyField, value) != true)) {
                    this.CurrencyField = value;
                    this.RaisePropertyChanged("Currency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeferredMonths {
            get {
                return this.DeferredMonthsField;
            }
            set {
                if ((object.ReferenceEquals(this.DeferredMonthsField, value) != true)) {
                    this.DeferredMonthsField = value;
                    this.RaisePropertyChanged("DeferredMonths");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IVAAmount {
            get {
                return this.IVAAmountField;
            }
            set {
                if ((object.ReferenceEquals(this.IVAAmountField, value) != true)) {
                    this.IVAAmountField = value;
                    this.RaisePropertyChanged("IVAAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InvoiceAmount {
            get {
                return this.InvoiceAmountField;
            }
            set {
                if ((object.ReferenceEquals(this.InvoiceAmountField, value) != true)) {
                    this.InvoiceAmountField = value;
                    this.RaisePropertyChanged("InvoiceAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InvoiceNumber {
            get {
                return this.InvoiceNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.InvoiceNumberField, value) != true)) {
                    this.InvoiceNumberField = value;
                    this.RaisePropertyChanged("InvoiceNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Issuer {
            get {
                return this.IssuerField;
            }
            set {
                if ((object.ReferenceEquals(this.IssuerField, value) != true)) {
                    this.IssuerField = value;
                    this.RaisePropertyChanged("Issuer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Merchant {
            get {
                return this.MerchantField;
            }
            set {
                if ((object.ReferenceEquals(this.MerchantField, value) != true)) {
                    this.MerchantField = value;
                    this.RaisePropertyChanged("Merchant");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NeedToReadCard {
            get {
                return this.NeedToReadCardField;
            }
            set {
                if ((this.NeedToReadCardField.Equals(value) != true)) {
                    this.NeedToReadCardField = value;
                    this.RaisePropertyChanged("NeedToReadCard");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OriginalTransactionDateyyMMdd {
            get {
                return this.OriginalTransactionDateyyMMddField;
            }
            set {
                if ((object.ReferenceEquals(this.OriginalTransactionDateyyMMddField, value) != true)) {
                    this.OriginalTransactionDateyyMMddField = value;
                    this.RaisePropertyChanged("OriginalTransactionDateyyMMdd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PinpadInitQuestion {
            get {
                return this.PinpadInitQuestionField;
            }
            set {
                if ((object.ReferenceEquals(this.PinpadInitQuestionField, value) != true)) {
                    this.PinpadInitQuestionField = value;
                    this.RaisePropertyChanged("PinpadInitQuestion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Plan {
            get {
                return this.PlanField;
            }
            set {
                if ((this.PlanField.Equals(value) != true)) {
                    this.PlanField = value;
                    this.RaisePropertyChanged("Plan");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Quotas {
            get {
                return this.QuotasField;
            }
            set {
                if ((this.QuotasField.Equals(value) != true)) {
                    this.QuotasField = value;
                    this.RaisePropertyChanged("Quotas");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SpecialData {
            get {
                return this.SpecialDataField;
            }
            set {
                if ((object.ReferenceEquals(this.SpecialDataField, value) != true)) {
                    this.SpecialDataField = value;
                    this.RaisePropertyChanged("SpecialData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TaxAmount {
            get {
                return this.TaxAmountField;
            }
            set {
                if ((object.ReferenceEquals(this.TaxAmountField, value) != true)) {
                    this.TaxAmountField = value;
                    this.RaisePropertyChanged("TaxAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TaxRefund {
            get {
                return this.TaxRefundField;
            }
            set {
                if ((this.TaxRefundField.Equals(value) != true)) {
                    this.TaxRefundField = value;
                    this.RaisePropertyChanged("TaxRefund");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TerminalGroup {
            get {
                return this.TerminalGroupField;
            }
            set {
                if ((object.ReferenceEquals(this.TerminalGroupField, value) != true)) {
                    this.TerminalGroupField = value;
                    this.RaisePropertyChanged("TerminalGroup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TicketNumber {
            get {
                return this.TicketNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.TicketNumberField, value) != true)) {
                    this.TicketNumberField = value;
                    this.RaisePropertyChanged("TicketNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TransactionTimeout {
            get {
                return this.TransactionTimeoutField;
            }
            set {
                if ((this.TransactionTimeoutField.Equals(value) != true)) {
                    this.TransactionTimeoutField = value;
                    this.RaisePropertyChanged("TransactionTimeout");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OfflinePurchaseRefundRequest", Namespace="http://schemas.datacontract.org/2004/07/POSInterface.AppWCF.WSRequest")]
    [System.SerializableAttribute()]
    public class OfflinePurchaseRefundRequest : Request {
        
        [System.Runtime.Serialization.OptionalField()]
        private string AmountField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string AmountToApplyTaxField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string AutorizationCodeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string BinField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CallbackField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CardAccountTypeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CiNoCheckDigitField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CurrencyField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string DeferredMonthsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string IVAAmountField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string InvoiceAmountField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string InvoiceNumberField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string IssuerField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string LastNCardDigitsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string MerchantField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool NeedToReadCardField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string OriginalTransactionDateyyMMddField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string PinpadInitQuestionField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int PlanField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int QuotasField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string SpecialDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TaxAmountField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int TaxRefundField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TerminalGroupField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TicketNumberField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int TransactionTimeoutField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Amount {
            get {
                return this.AmountField;
            }
            set {
                if ((object.ReferenceEquals(this.AmountField, value) != true)) {
                    this.AmountField = value;
                    this.RaisePropertyChanged("Amount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AmountToApplyTax {
            get {
                return this.AmountToApplyTaxField;
            }
            set {
                if ((object.ReferenceEquals(this.AmountToApplyTaxField, value) != true)) {
                    this.AmountToApplyTaxField = value;
                    this.RaisePropertyChanged("AmountToApplyTax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AutorizationCode {
            get {
                return this.AutorizationCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.AutorizationCodeField, value) != true)) {
                    this.AutorizationCodeField = value;
                    this.RaisePropertyChanged("AutorizationCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Bin {
            get {
                return this.BinField;
            }
            set {
                if ((object.ReferenceEquals(this.BinField, value) != true)) {
                    this.BinField = value;
                    this.RaisePropertyChanged("Bin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Callback {
            get {
                return this.CallbackField;
            }
            set {
                if ((object.ReferenceEquals(this.CallbackField, value) != true)) {
                    this.CallbackField = value;
                    this.RaisePropertyChanged("Callback");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardAccountType {
            get {
                return this.CardAccountTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.CardAccountTypeField, value) != true)) {
                    this.CardAccountTypeField = value;
                    this.RaisePropertyChanged("CardAccountType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CiNoCheckDigit {
            get {
                return this.CiNoCheckDigitField;
            }
            set {
                if ((object.ReferenceEquals(this.CiNoCheckDigitField, value) != true)) {
                    this.CiNoCheckDigitField = value;
                    this.RaisePropertyChanged("CiNoCheckDigit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Currency {
            get {
                return this.CurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrencyField, value) != true)) {
                    this.CurrencyField = value;
                    this.RaisePropertyChanged("Currency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeferredMonths {
            get {
                return this.DeferredMonthsField;
            }
            set {
                if ((object.ReferenceEquals(this.DeferredMonthsField, value) != true)) {
                    this.DeferredMonthsField = value;
                    this.RaisePropertyChanged("DeferredMonths");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IVAAmount {
            get {
                return this.IVAAmountField;
            }
            set {
                if ((object.ReferenceEquals(this.IVAAmountField, value) != true)) {
                    this.IVAAmountField = value;
                    this.RaisePropertyChanged("IVAAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InvoiceAmount {
            get {
                return this.InvoiceAmountField;
            }
            set {
                if ((object.ReferenceEquals(this.InvoiceAmountField, value) != true)) {
                    this.InvoiceAmountField = value;
                    this.RaisePropertyChanged("InvoiceAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InvoiceNumber {
            get {
                return this.InvoiceNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.InvoiceNumberField, value) != true)) {
                    this.InvoiceNumberField = value;
                    this.RaisePropertyChanged("InvoiceNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Issuer {
            get {
                return this.IssuerField;
            }
            set {
                if ((object.ReferenceEquals(this.IssuerField, value) != true)) {
                    this.IssuerField = value;
                    this.RaisePropertyChanged("Issuer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastNCardDigits {
            get {
                return this.LastNCardDigitsField;
            }
            set {
                if ((object.ReferenceEquals(this.LastNCardDigitsField, value) != true)) {
                    this.LastNCardDigitsField = value;
                    this.RaisePropertyChanged("LastNCardDigits");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Merchant {
            get {
                return this.MerchantField;
            }
            set {
                if ((object.ReferenceEquals(this.MerchantField, value) != true)) {
                    this.MerchantField = value;
                    this.RaisePropertyChanged("Merchant");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NeedToReadCard {
            get {
                return this.NeedToReadCardField;
            }
            set {
                if ((this.NeedToReadCardField.Equals(value) != true)) {
                    this.NeedToReadCardField = value;
                    this.RaisePropertyChanged("NeedToReadCard");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OriginalTransactionDateyyMMdd {
            get {
                return this.OriginalTransactionDateyyMMddField;
            }
            set {
                if ((object.ReferenceEquals(this.OriginalTransactionDateyyMMddField, value) != true)) {
                    this.OriginalTransactionDateyyMMddField = value;
                    this.RaisePropertyChanged("OriginalTransactionDateyyMMdd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PinpadInitQuestion {
            get {
                return this.PinpadInitQuestionField;
            }
            set {
                if ((object.ReferenceEquals(this.PinpadInitQuestionField, value) != true)) {
                    this.PinpadInitQuestionField = value;
                    this.RaisePropertyChanged("PinpadInitQuestion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Plan {
            get {
                return this.PlanField;
            }
            set {
                if ((this.PlanField.Equals(value) != true)) {
                    this.PlanField = value;
                    this.RaisePropertyChanged("Plan");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Quotas {
            get {
                return this.QuotasField;
            }
            set {
                if ((this.QuotasField.Equals(value) != true)) {
                    this.QuotasField = value;
                    this.RaisePropertyChanged("Quotas");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SpecialData {
            get {
                return this.SpecialDataField;
            }
            set {
                if ((object.ReferenceEquals(this.SpecialDataField, value) != true)) {
                    this.SpecialDataField = value;
                    this.RaisePropertyChanged("SpecialData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TaxAmount {
            get {
                return this.TaxAmountField;
            }
            set {
                if ((object.ReferenceEquals(this.TaxAmountField, value) != true)) {
                    this.TaxAmountField = value;
                    this.RaisePropertyChanged("TaxAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TaxRefund {
            get {
                return this.TaxRefundField;
            }
            set {
                if ((this.TaxRefundField.Equals(value) != true)) {
                    this.TaxRefundField = value;
                    this.RaisePropertyChanged("TaxRefund");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TerminalGroup {
            get {
                return this.TerminalGroupField;
            }
            set {
                if ((object.ReferenceEquals(this.TerminalGroupField, value) != true)) {
                    this.TerminalGroupField = value;
                    this.RaisePropertyChanged("TerminalGroup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TicketNumber {
            get {
                return this.TicketNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.TicketNumberField, value) != true)) {
                    this.TicketNumberField = value;
                    this.RaisePropertyChanged("TicketNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TransactionTimeout {
            get {
                return this.TransactionTimeoutField;
            }
            set {
                if ((this.TransactionTimeoutField.Equals(value) != true)) {
                    this.TransactionTimeoutField = value;
                    this.RaisePropertyChanged("TransactionTimeout");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PurchaseQueryRequest", Namespace="http://schemas.datacontract.org/2004/07/POSInterface.AppWCF.WSRequest")]
    [System.SerializableAttribute()]
    public class PurchaseQueryRequest : Request {
        
        [System.Runtime.Serialization.OptionalField()]
        private long TransacctionIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TransacctionId {
            get {
                return this.TransacctionIdField;
            }
            set {
                if ((this.TransacctionIdField.Equals(value) != true)) {
                    this.TransacctionIdField = value;
                    this.RaisePropertyChanged("TransacctionId");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CardQueryRequest", Namespace="http://schemas.datacontract.org/2004/07/POSInterface.AppWCF.WSRequest")]
    [System.SerializableAttribute()]
    public class CardQueryRequest : Request {
    }
}
