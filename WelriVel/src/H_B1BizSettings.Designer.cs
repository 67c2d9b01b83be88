namespace WelriVel
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="H_B1BizSettings")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class H_B1BizSettings : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {        
        /// <summary>
        /// Create a new H_B1BizSettings object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="databaseID">Initial value of the DatabaseID property.</param>
        /// <param name="timestamp">Initial value of the Timestamp property.</param>
        /// <param name="companyName">Initial value of the CompanyName property.</param>
        /// <param name="companyVersion">Initial value of the CompanyVersion property.</param>
        /// <param name="companyAddress">Initial value of the CompanyAddress property.</param>
        public static H_B1BizSettings CreateH_B1BizSettings(global::System.Int32 id, global::System.Int32 s_ID, global::System.Int32 databaseID, global::System.DateTime timestamp, global::System.String companyName, global::System.String companyVersion, global::System.String companyAddress)
        {
            H_B1BizSettings h_B1BizSettings = new H_B1BizSettings();
            h_B1BizSettings.ID = id;
            h_B1BizSettings.S_ID = s_ID;
            h_B1BizSettings.DatabaseID = databaseID;
            h_B1BizSettings.Timestamp = timestamp;
            h_B1BizSettings.CompanyName = companyName;
            h_B1BizSettings.CompanyVersion = companyVersion;
            h_B1BizSettings.CompanyAddress = companyAddress;
            return h_B1BizSettings;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int32 _ID;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 S_ID
        {
            get
            {
                return _S_ID;
            }
            set
            {
                ReportPropertyChanging("S_ID");
                _S_ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("S_ID");
            }
        }
        private global::System.Int32 _S_ID;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 DatabaseID
        {
            get
            {
                return _DatabaseID;
            }
            set
            {
                ReportPropertyChanging("DatabaseID");
                _DatabaseID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DatabaseID");
            }
        }
        private global::System.Int32 _DatabaseID;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime Timestamp
        {
            get
            {
                return _Timestamp;
            }
            set
            {
                ReportPropertyChanging("Timestamp");
                _Timestamp = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Timestamp");
            }
        }
        private global::System.DateTime _Timestamp;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String CompanyName
        {
            get
            {
                return _CompanyName;
            }
            set
            {
                ReportPropertyChanging("CompanyName");
                _CompanyName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("CompanyName");
            }
        }
        private global::System.String _CompanyName;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String CompanyVersion
        {
            get
            {
                return _CompanyVersion;
            }
            set
            {
                ReportPropertyChanging("CompanyVersion");
                _CompanyVersion = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("CompanyVersion");
            }
        }
        private global::System.String _CompanyVersion;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String CompanyAddress
        {
            get
            {
                return _CompanyAddress;
            }
            set
            {
                ReportPropertyChanging("CompanyAddress");
                _CompanyAddress = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("CompanyAddress");
            }
        }
        private global::System.String _CompanyAddress;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String UseSegmentationAccounts
        {
            get
            {
                return _UseSegmentationAccounts;
            }
            set
            {
                ReportPropertyChanging("UseSegmentationAccounts");
                _UseSegmentationAccounts = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("UseSegmentationAccounts");
            }
        }
        private global::System.String _UseSegmentationAccounts;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String AllowStockReleaseWithoutCostPrice
        {
            get
            {
                return _AllowStockReleaseWithoutCostPrice;
            }
            set
            {
                ReportPropertyChanging("AllowStockReleaseWithoutCostPrice");
                _AllowStockReleaseWithoutCostPrice = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AllowStockReleaseWithoutCostPrice");
            }
        }
        private global::System.String _AllowStockReleaseWithoutCostPrice;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String BlockBelowNegativeQuantity
        {
            get
            {
                return _BlockBelowNegativeQuantity;
            }
            set
            {
                ReportPropertyChanging("BlockBelowNegativeQuantity");
                _BlockBelowNegativeQuantity = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BlockBelowNegativeQuantity");
            }
        }
        private global::System.String _BlockBelowNegativeQuantity;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ManageExpensesinDocuments
        {
            get
            {
                return _ManageExpensesinDocuments;
            }
            set
            {
                ReportPropertyChanging("ManageExpensesinDocuments");
                _ManageExpensesinDocuments = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ManageExpensesinDocuments");
            }
        }
        private global::System.String _ManageExpensesinDocuments;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ExchangeRatePosting
        {
            get
            {
                return _ExchangeRatePosting;
            }
            set
            {
                ReportPropertyChanging("ExchangeRatePosting");
                _ExchangeRatePosting = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ExchangeRatePosting");
            }
        }
        private global::System.String _ExchangeRatePosting;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SalesDownPaymentClearingAccount
        {
            get
            {
                return _SalesDownPaymentClearingAccount;
            }
            set
            {
                ReportPropertyChanging("SalesDownPaymentClearingAccount");
                _SalesDownPaymentClearingAccount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SalesDownPaymentClearingAccount");
            }
        }
        private global::System.String _SalesDownPaymentClearingAccount;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SalesRevenuesAccount
        {
            get
            {
                return _SalesRevenuesAccount;
            }
            set
            {
                ReportPropertyChanging("SalesRevenuesAccount");
                _SalesRevenuesAccount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SalesRevenuesAccount");
            }
        }
        private global::System.String _SalesRevenuesAccount;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SalesRevenuesForeign
        {
            get
            {
                return _SalesRevenuesForeign;
            }
            set
            {
                ReportPropertyChanging("SalesRevenuesForeign");
                _SalesRevenuesForeign = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SalesRevenuesForeign");
            }
        }
        private global::System.String _SalesRevenuesForeign;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SalesRevenueEU
        {
            get
            {
                return _SalesRevenueEU;
            }
            set
            {
                ReportPropertyChanging("SalesRevenueEU");
                _SalesRevenueEU = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SalesRevenueEU");
            }
        }
        private global::System.String _SalesRevenueEU;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SalesDownPaymentTaxOffsettingAccount
        {
            get
            {
                return _SalesDownPaymentTaxOffsettingAccount;
            }
            set
            {
                ReportPropertyChanging("SalesDownPaymentTaxOffsettingAccount");
                _SalesDownPaymentTaxOffsettingAccount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SalesDownPaymentTaxOffsettingAccount");
            }
        }
        private global::System.String _SalesDownPaymentTaxOffsettingAccount;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PurchaseExpenseAccount
        {
            get
            {
                return _PurchaseExpenseAccount;
            }
            set
            {
                ReportPropertyChanging("PurchaseExpenseAccount");
                _PurchaseExpenseAccount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PurchaseExpenseAccount");
            }
        }
        private global::System.String _PurchaseExpenseAccount;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PurchaseForeignExpenseAccount
        {
            get
            {
                return _PurchaseForeignExpenseAccount;
            }
            set
            {
                ReportPropertyChanging("PurchaseForeignExpenseAccount");
                _PurchaseForeignExpenseAccount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PurchaseForeignExpenseAccount");
            }
        }
        private global::System.String _PurchaseForeignExpenseAccount;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PurchaseEUExpenseAccount
        {
            get
            {
                return _PurchaseEUExpenseAccount;
            }
            set
            {
                ReportPropertyChanging("PurchaseEUExpenseAccount");
                _PurchaseEUExpenseAccount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PurchaseEUExpenseAccount");
            }
        }
        private global::System.String _PurchaseEUExpenseAccount;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PurchaseDownPaymentClearingAccount
        {
            get
            {
                return _PurchaseDownPaymentClearingAccount;
            }
            set
            {
                ReportPropertyChanging("PurchaseDownPaymentClearingAccount");
                _PurchaseDownPaymentClearingAccount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PurchaseDownPaymentClearingAccount");
            }
        }
        private global::System.String _PurchaseDownPaymentClearingAccount;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PurchaseVarianceAccount
        {
            get
            {
                return _PurchaseVarianceAccount;
            }
            set
            {
                ReportPropertyChanging("PurchaseVarianceAccount");
                _PurchaseVarianceAccount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PurchaseVarianceAccount");
            }
        }
        private global::System.String _PurchaseVarianceAccount;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PurchaseDownPaymentTaxOffsettingAccount
        {
            get
            {
                return _PurchaseDownPaymentTaxOffsettingAccount;
            }
            set
            {
                ReportPropertyChanging("PurchaseDownPaymentTaxOffsettingAccount");
                _PurchaseDownPaymentTaxOffsettingAccount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PurchaseDownPaymentTaxOffsettingAccount");
            }
        }
        private global::System.String _PurchaseDownPaymentTaxOffsettingAccount;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String GeneralCreditCardDepositFee
        {
            get
            {
                return _GeneralCreditCardDepositFee;
            }
            set
            {
                ReportPropertyChanging("GeneralCreditCardDepositFee");
                _GeneralCreditCardDepositFee = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("GeneralCreditCardDepositFee");
            }
        }
        private global::System.String _GeneralCreditCardDepositFee;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ChartOfAccountsTemplate
        {
            get
            {
                return _ChartOfAccountsTemplate;
            }
            set
            {
                ReportPropertyChanging("ChartOfAccountsTemplate");
                _ChartOfAccountsTemplate = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ChartOfAccountsTemplate");
            }
        }
        private global::System.String _ChartOfAccountsTemplate;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String LocalCurrency
        {
            get
            {
                return _LocalCurrency;
            }
            set
            {
                ReportPropertyChanging("LocalCurrency");
                _LocalCurrency = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LocalCurrency");
            }
        }
        private global::System.String _LocalCurrency;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SystemCurrency
        {
            get
            {
                return _SystemCurrency;
            }
            set
            {
                ReportPropertyChanging("SystemCurrency");
                _SystemCurrency = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SystemCurrency");
            }
        }
        private global::System.String _SystemCurrency;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Localization
        {
            get
            {
                return _Localization;
            }
            set
            {
                ReportPropertyChanging("Localization");
                _Localization = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Localization");
            }
        }
        private global::System.String _Localization;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String StockValuationBy
        {
            get
            {
                return _StockValuationBy;
            }
            set
            {
                ReportPropertyChanging("StockValuationBy");
                _StockValuationBy = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("StockValuationBy");
            }
        }
        private global::System.String _StockValuationBy;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String HandlePriceSystemPerWH
        {
            get
            {
                return _HandlePriceSystemPerWH;
            }
            set
            {
                ReportPropertyChanging("HandlePriceSystemPerWH");
                _HandlePriceSystemPerWH = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("HandlePriceSystemPerWH");
            }
        }
        private global::System.String _HandlePriceSystemPerWH;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String GrossProfitBasePriceOrigin
        {
            get
            {
                return _GrossProfitBasePriceOrigin;
            }
            set
            {
                ReportPropertyChanging("GrossProfitBasePriceOrigin");
                _GrossProfitBasePriceOrigin = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("GrossProfitBasePriceOrigin");
            }
        }
        private global::System.String _GrossProfitBasePriceOrigin;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String CalculateGP
        {
            get
            {
                return _CalculateGP;
            }
            set
            {
                ReportPropertyChanging("CalculateGP");
                _CalculateGP = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CalculateGP");
            }
        }
        private global::System.String _CalculateGP;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String RoundingMethod
        {
            get
            {
                return _RoundingMethod;
            }
            set
            {
                ReportPropertyChanging("RoundingMethod");
                _RoundingMethod = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("RoundingMethod");
            }
        }
        private global::System.String _RoundingMethod;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DecimalAmounts
        {
            get
            {
                return _DecimalAmounts;
            }
            set
            {
                ReportPropertyChanging("DecimalAmounts");
                _DecimalAmounts = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DecimalAmounts");
            }
        }
        private global::System.String _DecimalAmounts;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DecimalPrices
        {
            get
            {
                return _DecimalPrices;
            }
            set
            {
                ReportPropertyChanging("DecimalPrices");
                _DecimalPrices = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DecimalPrices");
            }
        }
        private global::System.String _DecimalPrices;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DecimalRates
        {
            get
            {
                return _DecimalRates;
            }
            set
            {
                ReportPropertyChanging("DecimalRates");
                _DecimalRates = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DecimalRates");
            }
        }
        private global::System.String _DecimalRates;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DecimalQuantities
        {
            get
            {
                return _DecimalQuantities;
            }
            set
            {
                ReportPropertyChanging("DecimalQuantities");
                _DecimalQuantities = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DecimalQuantities");
            }
        }
        private global::System.String _DecimalQuantities;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DecimalPercent
        {
            get
            {
                return _DecimalPercent;
            }
            set
            {
                ReportPropertyChanging("DecimalPercent");
                _DecimalPercent = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DecimalPercent");
            }
        }
        private global::System.String _DecimalPercent;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DecimalUnits
        {
            get
            {
                return _DecimalUnits;
            }
            set
            {
                ReportPropertyChanging("DecimalUnits");
                _DecimalUnits = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DecimalUnits");
            }
        }
        private global::System.String _DecimalUnits;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DecimalSeperator
        {
            get
            {
                return _DecimalSeperator;
            }
            set
            {
                ReportPropertyChanging("DecimalSeperator");
                _DecimalSeperator = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DecimalSeperator");
            }
        }
        private global::System.String _DecimalSeperator;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SalesEnableWT
        {
            get
            {
                return _SalesEnableWT;
            }
            set
            {
                ReportPropertyChanging("SalesEnableWT");
                _SalesEnableWT = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SalesEnableWT");
            }
        }
        private global::System.String _SalesEnableWT;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SalesDefaultWTCode
        {
            get
            {
                return _SalesDefaultWTCode;
            }
            set
            {
                ReportPropertyChanging("SalesDefaultWTCode");
                _SalesDefaultWTCode = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SalesDefaultWTCode");
            }
        }
        private global::System.String _SalesDefaultWTCode;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SalesNiNumber
        {
            get
            {
                return _SalesNiNumber;
            }
            set
            {
                ReportPropertyChanging("SalesNiNumber");
                _SalesNiNumber = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SalesNiNumber");
            }
        }
        private global::System.String _SalesNiNumber;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SalesExpirationDate
        {
            get
            {
                return _SalesExpirationDate;
            }
            set
            {
                ReportPropertyChanging("SalesExpirationDate");
                _SalesExpirationDate = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SalesExpirationDate");
            }
        }
        private global::System.String _SalesExpirationDate;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SalesCertificateNumber
        {
            get
            {
                return _SalesCertificateNumber;
            }
            set
            {
                ReportPropertyChanging("SalesCertificateNumber");
                _SalesCertificateNumber = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SalesCertificateNumber");
            }
        }
        private global::System.String _SalesCertificateNumber;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PurchaseWTEnabled
        {
            get
            {
                return _PurchaseWTEnabled;
            }
            set
            {
                ReportPropertyChanging("PurchaseWTEnabled");
                _PurchaseWTEnabled = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PurchaseWTEnabled");
            }
        }
        private global::System.String _PurchaseWTEnabled;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PurchaseDefaultWTCode
        {
            get
            {
                return _PurchaseDefaultWTCode;
            }
            set
            {
                ReportPropertyChanging("PurchaseDefaultWTCode");
                _PurchaseDefaultWTCode = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PurchaseDefaultWTCode");
            }
        }
        private global::System.String _PurchaseDefaultWTCode;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String BSPInstalled
        {
            get
            {
                return _BSPInstalled;
            }
            set
            {
                ReportPropertyChanging("BSPInstalled");
                _BSPInstalled = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BSPInstalled");
            }
        }
        private global::System.String _BSPInstalled;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DashboardIsONorOFF
        {
            get
            {
                return _DashboardIsONorOFF;
            }
            set
            {
                ReportPropertyChanging("DashboardIsONorOFF");
                _DashboardIsONorOFF = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DashboardIsONorOFF");
            }
        }
        private global::System.String _DashboardIsONorOFF;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String CockpitIsONorOFF
        {
            get
            {
                return _CockpitIsONorOFF;
            }
            set
            {
                ReportPropertyChanging("CockpitIsONorOFF");
                _CockpitIsONorOFF = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CockpitIsONorOFF");
            }
        }
        private global::System.String _CockpitIsONorOFF;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String BusinessPartnersCustomers
        {
            get
            {
                return _BusinessPartnersCustomers;
            }
            set
            {
                ReportPropertyChanging("BusinessPartnersCustomers");
                _BusinessPartnersCustomers = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BusinessPartnersCustomers");
            }
        }
        private global::System.String _BusinessPartnersCustomers;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String BusinessPartnersSuppliers
        {
            get
            {
                return _BusinessPartnersSuppliers;
            }
            set
            {
                ReportPropertyChanging("BusinessPartnersSuppliers");
                _BusinessPartnersSuppliers = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BusinessPartnersSuppliers");
            }
        }
        private global::System.String _BusinessPartnersSuppliers;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NumberOfTaxGroups
        {
            get
            {
                return _NumberOfTaxGroups;
            }
            set
            {
                ReportPropertyChanging("NumberOfTaxGroups");
                _NumberOfTaxGroups = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfTaxGroups");
            }
        }
        private global::System.String _NumberOfTaxGroups;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NumberOfAlerts
        {
            get
            {
                return _NumberOfAlerts;
            }
            set
            {
                ReportPropertyChanging("NumberOfAlerts");
                _NumberOfAlerts = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfAlerts");
            }
        }
        private global::System.String _NumberOfAlerts;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NumberOfActiveAlerts
        {
            get
            {
                return _NumberOfActiveAlerts;
            }
            set
            {
                ReportPropertyChanging("NumberOfActiveAlerts");
                _NumberOfActiveAlerts = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfActiveAlerts");
            }
        }
        private global::System.String _NumberOfActiveAlerts;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FiscalPeriods
        {
            get
            {
                return _FiscalPeriods;
            }
            set
            {
                ReportPropertyChanging("FiscalPeriods");
                _FiscalPeriods = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FiscalPeriods");
            }
        }
        private global::System.String _FiscalPeriods;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NumberOfUsers
        {
            get
            {
                return _NumberOfUsers;
            }
            set
            {
                ReportPropertyChanging("NumberOfUsers");
                _NumberOfUsers = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfUsers");
            }
        }
        private global::System.String _NumberOfUsers;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NumberOfSuperUsers
        {
            get
            {
                return _NumberOfSuperUsers;
            }
            set
            {
                ReportPropertyChanging("NumberOfSuperUsers");
                _NumberOfSuperUsers = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfSuperUsers");
            }
        }
        private global::System.String _NumberOfSuperUsers;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NumberOfLicensedUsers
        {
            get
            {
                return _NumberOfLicensedUsers;
            }
            set
            {
                ReportPropertyChanging("NumberOfLicensedUsers");
                _NumberOfLicensedUsers = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfLicensedUsers");
            }
        }
        private global::System.String _NumberOfLicensedUsers;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NumberOfUDFs
        {
            get
            {
                return _NumberOfUDFs;
            }
            set
            {
                ReportPropertyChanging("NumberOfUDFs");
                _NumberOfUDFs = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfUDFs");
            }
        }
        private global::System.String _NumberOfUDFs;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NumberOfUDTs
        {
            get
            {
                return _NumberOfUDTs;
            }
            set
            {
                ReportPropertyChanging("NumberOfUDTs");
                _NumberOfUDTs = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfUDTs");
            }
        }
        private global::System.String _NumberOfUDTs;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NumberOfFormattedSearchesFMS
        {
            get
            {
                return _NumberOfFormattedSearchesFMS;
            }
            set
            {
                ReportPropertyChanging("NumberOfFormattedSearchesFMS");
                _NumberOfFormattedSearchesFMS = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfFormattedSearchesFMS");
            }
        }
        private global::System.String _NumberOfFormattedSearchesFMS;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NumberOfFMSWithAutoRefresh
        {
            get
            {
                return _NumberOfFMSWithAutoRefresh;
            }
            set
            {
                ReportPropertyChanging("NumberOfFMSWithAutoRefresh");
                _NumberOfFMSWithAutoRefresh = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfFMSWithAutoRefresh");
            }
        }
        private global::System.String _NumberOfFMSWithAutoRefresh;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NumberOfFMSWithRegularAutoRefresh
        {
            get
            {
                return _NumberOfFMSWithRegularAutoRefresh;
            }
            set
            {
                ReportPropertyChanging("NumberOfFMSWithRegularAutoRefresh");
                _NumberOfFMSWithRegularAutoRefresh = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfFMSWithRegularAutoRefresh");
            }
        }
        private global::System.String _NumberOfFMSWithRegularAutoRefresh;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NumberOfCustomizedDocumentTemplates
        {
            get
            {
                return _NumberOfCustomizedDocumentTemplates;
            }
            set
            {
                ReportPropertyChanging("NumberOfCustomizedDocumentTemplates");
                _NumberOfCustomizedDocumentTemplates = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfCustomizedDocumentTemplates");
            }
        }
        private global::System.String _NumberOfCustomizedDocumentTemplates;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SolutionName
        {
            get
            {
                return _SolutionName;
            }
            set
            {
                ReportPropertyChanging("SolutionName");
                _SolutionName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SolutionName");
            }
        }
        private global::System.String _SolutionName;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SolutionIndustryName
        {
            get
            {
                return _SolutionIndustryName;
            }
            set
            {
                ReportPropertyChanging("SolutionIndustryName");
                _SolutionIndustryName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SolutionIndustryName");
            }
        }
        private global::System.String _SolutionIndustryName;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SolutionSpecificIndustryName
        {
            get
            {
                return _SolutionSpecificIndustryName;
            }
            set
            {
                ReportPropertyChanging("SolutionSpecificIndustryName");
                _SolutionSpecificIndustryName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SolutionSpecificIndustryName");
            }
        }
        private global::System.String _SolutionSpecificIndustryName;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SolutionVersion
        {
            get
            {
                return _SolutionVersion;
            }
            set
            {
                ReportPropertyChanging("SolutionVersion");
                _SolutionVersion = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SolutionVersion");
            }
        }
        private global::System.String _SolutionVersion;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String LastUpdate
        {
            get
            {
                return _LastUpdate;
            }
            set
            {
                ReportPropertyChanging("LastUpdate");
                _LastUpdate = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LastUpdate");
            }
        }
        private global::System.String _LastUpdate;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SoftwareVendor
        {
            get
            {
                return _SoftwareVendor;
            }
            set
            {
                ReportPropertyChanging("SoftwareVendor");
                _SoftwareVendor = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SoftwareVendor");
            }
        }
        private global::System.String _SoftwareVendor;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NameOfContactPerson
        {
            get
            {
                return _NameOfContactPerson;
            }
            set
            {
                ReportPropertyChanging("NameOfContactPerson");
                _NameOfContactPerson = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NameOfContactPerson");
            }
        }
        private global::System.String _NameOfContactPerson;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String EmailOfContactPerson
        {
            get
            {
                return _EmailOfContactPerson;
            }
            set
            {
                ReportPropertyChanging("EmailOfContactPerson");
                _EmailOfContactPerson = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("EmailOfContactPerson");
            }
        }
        private global::System.String _EmailOfContactPerson;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PhoneOfContactPerson
        {
            get
            {
                return _PhoneOfContactPerson;
            }
            set
            {
                ReportPropertyChanging("PhoneOfContactPerson");
                _PhoneOfContactPerson = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PhoneOfContactPerson");
            }
        }
        private global::System.String _PhoneOfContactPerson;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String MobileIsOnNorOFF
        {
            get
            {
                return _MobileIsOnNorOFF;
            }
            set
            {
                ReportPropertyChanging("MobileIsOnNorOFF");
                _MobileIsOnNorOFF = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MobileIsOnNorOFF");
            }
        }
        private global::System.String _MobileIsOnNorOFF;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NumberOfMobileUsers
        {
            get
            {
                return _NumberOfMobileUsers;
            }
            set
            {
                ReportPropertyChanging("NumberOfMobileUsers");
                _NumberOfMobileUsers = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfMobileUsers");
            }
        }
        private global::System.String _NumberOfMobileUsers;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> PurchaseAccountsPostingSystem
        {
            get
            {
                return _PurchaseAccountsPostingSystem;
            }
            set
            {
                ReportPropertyChanging("PurchaseAccountsPostingSystem");
                _PurchaseAccountsPostingSystem = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PurchaseAccountsPostingSystem");
            }
        }
        private global::System.Nullable<global::System.Boolean> _PurchaseAccountsPostingSystem;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> UDOCount
        {
            get
            {
                return _UDOCount;
            }
            set
            {
                ReportPropertyChanging("UDOCount");
                _UDOCount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UDOCount");
            }
        }
        private global::System.Nullable<global::System.Int32> _UDOCount;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> UDOCountWithNewDefaultForm
        {
            get
            {
                return _UDOCountWithNewDefaultForm;
            }
            set
            {
                ReportPropertyChanging("UDOCountWithNewDefaultForm");
                _UDOCountWithNewDefaultForm = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UDOCountWithNewDefaultForm");
            }
        }
        private global::System.Nullable<global::System.Int32> _UDOCountWithNewDefaultForm;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> UDOCountWithDefaultForm
        {
            get
            {
                return _UDOCountWithDefaultForm;
            }
            set
            {
                ReportPropertyChanging("UDOCountWithDefaultForm");
                _UDOCountWithDefaultForm = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UDOCountWithDefaultForm");
            }
        }
        private global::System.Nullable<global::System.Int32> _UDOCountWithDefaultForm;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> IsXLRUsed
        {
            get
            {
                return _IsXLRUsed;
            }
            set
            {
                ReportPropertyChanging("IsXLRUsed");
                _IsXLRUsed = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsXLRUsed");
            }
        }
        private global::System.Nullable<global::System.Boolean> _IsXLRUsed;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> NumberOfXLRDefinition
        {
            get
            {
                return _NumberOfXLRDefinition;
            }
            set
            {
                ReportPropertyChanging("NumberOfXLRDefinition");
                _NumberOfXLRDefinition = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NumberOfXLRDefinition");
            }
        }
        private global::System.Nullable<global::System.Int32> _NumberOfXLRDefinition;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ContinuousStock
        {
            get
            {
                return _ContinuousStock;
            }
            set
            {
                ReportPropertyChanging("ContinuousStock");
                _ContinuousStock = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ContinuousStock");
            }
        }
        private global::System.String _ContinuousStock;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ActualCosting
        {
            get
            {
                return _ActualCosting;
            }
            set
            {
                ReportPropertyChanging("ActualCosting");
                _ActualCosting = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ActualCosting");
            }
        }
        private global::System.String _ActualCosting;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DataOwnershipEnabled
        {
            get
            {
                return _DataOwnershipEnabled;
            }
            set
            {
                ReportPropertyChanging("DataOwnershipEnabled");
                _DataOwnershipEnabled = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DataOwnershipEnabled");
            }
        }
        private global::System.String _DataOwnershipEnabled;
    }

    #endregion
    
}
