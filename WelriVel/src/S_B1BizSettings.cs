/*
 * Models one settings row as an Entity Framework EntityObject for an ObjectContext model. It holds
 * an integer key, a database number, a timestamp, three required company strings, a long run of
 * optional strings, a few nullable Boolean and integer values, and a link to a master record. Each
 * scalar setter runs the same chain: changing hook, ReportPropertyChanging, SetValidValue into a
 * private backing field, ReportPropertyChanged, changed hook. Scalar getters only return their
 * backing field. The master record has no field of its own; both link properties reach it through
 * the relationship manager that EntityObject supplies, using the same relationship name and role
 * strings.
 */
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace WelriVel
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_B1BizSettings")]
    public partial class S_B1BizSettings : EntityObject
    {
        /// <summary>
        /// Takes exactly the members mapped as non-nullable, so one call yields an entity the model
        /// accepts. Every other column starts as null, and the master record reference starts
        /// empty. Null for any of the three strings throws inside the initializer.
        /// </summary>
        public static S_B1BizSettings CreateS_B1BizSettings(global::System.Int32 id, global::System.Int32 databaseID, global::System.DateTime timestamp, global::System.String companyName, global::System.String companyVersion, global::System.String companyAddress)
        {
            // The initializer runs the setters in the order written. A null companyName therefore
            // throws after ID, DatabaseID and Timestamp are already set, and the partly built
            // instance is discarded with the exception.
            return new S_B1BizSettings
            {
                ID = id,
                DatabaseID = databaseID,
                Timestamp = timestamp,
                CompanyName = companyName,
                CompanyVersion = companyVersion,
                CompanyAddress = companyAddress
            };
        }
        /// <summary>
        /// ID is the only entity key member of this type. Two instances with the same ID cannot
        /// both be attached to one context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ID
        {
            // Returns _ID with no tracker call. Reading the key leaves the entity's change state
            // alone, whether or not the entity is attached to a context.
            get
            {
                return _ID;
            }
            // The factory's object initializer also goes through this setter. On a fresh instance
            // _ID is 0, so CreateS_B1BizSettings(0, ...) skips the hooks and both reports for the
            // key, while CreateS_B1BizSettings(5, ...) runs the full chain. An implementation of
            // the ID hooks therefore cannot count on seeing every key assignment, only those that
            // change the value.
            set
            {
                // Only the key setter skips equal values. Once the entity is tracked, reporting a
                // change to a key member makes the change tracker throw. This guard lets code
                // reassign the current ID, for example from a copy, without raising that error.
                // Any assignment of a different ID to a tracked entity still reaches
                // ReportPropertyChanging and fails there.
                if (_ID != value)
                {
                    // The changing hook runs before the tracker hears of the change. An
                    // implementation in another part of this partial class can throw to reject the
                    // value while nothing has been recorded yet.
                    OnIDChanging(value);
                    // The tracker finds the member by this string, so it must match the mapped
                    // property name exactly. If the property is renamed but the literal is not,
                    // change reporting fails at run time, not at compile time.
                    ReportPropertyChanging("ID");
                    // For an Int32, SetValidValue returns the value unchanged. The call exists
                    // only to keep every setter in the same shape, so no range check happens here
                    // and 0 or a negative number is stored as given.
                    _ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    // Must follow the field write. The tracker reads the new value at this point,
                    // and PropertyChanged listeners expect to see it when they run.
                    ReportPropertyChanged("ID");
                    // Runs last, so a hook here sees the stored value and a notified tracker. If
                    // this partial method has no implementation, the compiler removes the call.
                    OnIDChanged();
                }
            }
        }
        /// <summary>
        /// Holds 0 until assigned, so an instance created with new and never given an ID has key 0.
        /// </summary>
        private global::System.Int32 _ID;
        /// <summary>
        /// These partial hooks have no body in this file. A declaration without an implementation
        /// is compiled away together with its call sites and argument evaluation.
        /// </summary>
        partial void OnIDChanging(global::System.Int32 value);
        /// <summary>
        /// Takes no argument; an implementation reads the new key from ID. Because of the equality
        /// guard in the setter, it runs only when the key actually changed. Assigning 12 to an
        /// entity whose ID is already 12 never reaches it.
        /// </summary>
        partial void OnIDChanged();

        /// <summary>
        /// Non-nullable Int32, so a value always exists and defaults to 0 when unset. Nothing in
        /// this class ties it to the related master record.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 DatabaseID
        {
            // Returns the stored number without touching the relationship manager. Reading it
            // never loads the master record and does not depend on whether that record is present.
            get
            {
                return _DatabaseID;
            }
            // DataMember sits on the property, so DataContract deserialization writes this value
            // through this setter. Each received value therefore passes through both hooks and
            // both change reports, the same as an assignment in code.
            set
            {
                // Unlike ID there is no equality check. Assigning the current value still raises
                // both notifications and still reports a change to the tracker.
                OnDatabaseIDChanging(value);
                // For example, with DatabaseID already 7, assigning 7 again still sends
                // PropertyChanging and then PropertyChanged for "DatabaseID". A data-bound control
                // will refresh even though nothing differs.
                ReportPropertyChanging("DatabaseID");
                // Returns the Int32 as given; there is no range or sign check.
                _DatabaseID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                // Listeners that read DatabaseID while handling this event see the new number,
                // because the field write has already happened.
                ReportPropertyChanged("DatabaseID");
                // A throw in OnDatabaseIDChanging stops the setter before the field write, both
                // reports and this hook. The entity then stays exactly as it was.
                OnDatabaseIDChanged();
            }
        }
        /// <summary>
        /// Starts at 0. The factory always overwrites it with its databaseID argument, so only an
        /// instance made with new and never assigned reads 0 here.
        /// </summary>
        private global::System.Int32 _DatabaseID;
        /// <summary>
        /// Receives the proposed number while _DatabaseID still holds the old one, so an
        /// implementation can compare the two. The argument is a copy, so the hook cannot replace
        /// what gets stored; it can only throw to stop the assignment.
        /// </summary>
        partial void OnDatabaseIDChanging(global::System.Int32 value);
        partial void OnDatabaseIDChanged();

        /// <summary>
        /// Non-nullable DateTime, so an instance not built through the factory holds
        /// DateTime.MinValue until set. The value is stored with whatever Kind the caller supplies;
        /// no conversion to UTC or local time happens here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime Timestamp
        {
            // Returns the DateTime exactly as last stored, Kind included. Two values with equal
            // ticks but different Kind compare as equal with ==, because DateTime equality looks
            // only at ticks.
            get
            {
                return _Timestamp;
            }
            // There is no equality guard, no check against DateTime.MinValue and none against
            // future times. Any DateTime, default(DateTime) included, is stored and reported.
            set
            {
                // The hook sees the value with its Kind as supplied. This is the only point before
                // storage where a Local or Unspecified value could be refused by throwing.
                OnTimestampChanging(value);
                ReportPropertyChanging("Timestamp");
                // For a DateTime, SetValidValue returns the value unchanged.
                _Timestamp = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Timestamp");
                OnTimestampChanged();
            }
        }
        private global::System.DateTime _Timestamp;
        /// <summary>
        /// Gets the proposed timestamp while _Timestamp still holds the previous one, so an
        /// implementation can compare old and new before anything is recorded.
        /// </summary>
        partial void OnTimestampChanging(global::System.DateTime value);
        partial void OnTimestampChanged();

        /// <summary>
        /// One of the three required strings. Null throws, but an empty or whitespace name passes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String CompanyName
        {
            // Can return null on an instance made with new and never assigned, even though the
            // setter refuses null. The null rule applies to assignment, not to the field's initial
            // state.
            get
            {
                return _CompanyName;
            }
            set
            {
                // The changing hook runs before SetValidValue checks for null. An implementation
                // can therefore be called with null even though the assignment then fails.
                OnCompanyNameChanging(value);
                // If SetValidValue then throws on null, this report has already gone out, but
                // ReportPropertyChanged and OnCompanyNameChanged do not run, and _CompanyName
                // keeps its old value. A PropertyChanging listener can thus see an announced
                // change that never completes.
                ReportPropertyChanging("CompanyName");
                // Passing false makes SetValidValue throw a ConstraintException on null, matching
                // IsNullable=false. An empty string is still accepted, so a required column can
                // hold a blank value.
                _CompanyName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("CompanyName");
                OnCompanyNameChanged();
            }
        }
        private global::System.String _CompanyName;
        partial void OnCompanyNameChanging(global::System.String value);
        /// <summary>
        /// Runs only after a non-null value was stored. An implementation can call methods on
        /// CompanyName here without a null test.
        /// </summary>
        partial void OnCompanyNameChanged();

        /// <summary>
        /// Required text. It is stored as given, and nothing here parses or compares it as a
        /// version number.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String CompanyVersion
        {
            // Returns the text unchanged. Nothing trims or normalizes it, so "1.0" and "1.00" are
            // two different stored values, and == compares them ordinally.
            get
            {
                return _CompanyVersion;
            }
            set
            {
                // For example, assigning "" passes the hook, the report and SetValidValue and is
                // stored, because the false argument rejects only null, not empty text.
                OnCompanyVersionChanging(value);
                ReportPropertyChanging("CompanyVersion");
                // Because the null failure surfaces as a ConstraintException from this call, a
                // caller copying many values can catch that type to tell a null required value
                // from other failures.
                _CompanyVersion = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("CompanyVersion");
                OnCompanyVersionChanged();
            }
        }
        private global::System.String _CompanyVersion;
        partial void OnCompanyVersionChanging(global::System.String value);
        partial void OnCompanyVersionChanged();

        /// <summary>
        /// Required text, with the same null rule as CompanyName. There is no length check in this
        /// class, so length is enforced, if at all, by the store.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String CompanyAddress
        {
            // Returns the stored text, which may span several lines. SetValidValue hands back the
            // same string it was given, so line breaks and inner spacing are kept.
            get
            {
                return _CompanyAddress;
            }
            set
            {
                // The hook gets the value as a parameter and cannot swap it for a cleaned-up
                // version. Whatever was passed in is what SetValidValue stores, unless the hook
                // throws.
                OnCompanyAddressChanging(value);
                ReportPropertyChanging("CompanyAddress");
                _CompanyAddress = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("CompanyAddress");
                OnCompanyAddressChanged();
            }
        }
        /// <summary>
        /// Null only before the first assignment. After any successful set it holds a non-null
        /// string, since null assignments throw before reaching the field.
        /// </summary>
        private global::System.String _CompanyAddress;
        partial void OnCompanyAddressChanging(global::System.String value);
        partial void OnCompanyAddressChanged();

        /// <summary>
        /// Optional text; null and empty are both accepted. This flag is held as a string, so its
        /// allowed values are set by whatever writes it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UseSegmentationAccounts
        {
            // Returns null when never assigned, so call string methods on the result only after a
            // null test. For example, value.Trim() on a null result throws NullReferenceException.
            get
            {
                return _UseSegmentationAccounts;
            }
            set
            {
                OnUseSegmentationAccountsChanging(value);
                // With the true argument, nothing after this report rejects the value. For this
                // member the full chain completes for null as well as for any text, unless a hook
                // throws.
                ReportPropertyChanging("UseSegmentationAccounts");
                // Passing true lets null through, matching IsNullable=true on the attribute. Null
                // and an empty string are distinct values here and are stored as given.
                _UseSegmentationAccounts = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("UseSegmentationAccounts");
                OnUseSegmentationAccountsChanged();
            }
        }
        private global::System.String _UseSegmentationAccounts;
        partial void OnUseSegmentationAccountsChanging(global::System.String value);
        partial void OnUseSegmentationAccountsChanged();

        /// <summary>
        /// Optional text flag. The class does not restrict it to any set of values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String AllowStockReleaseWithoutCostPrice
        {
            get
            {
                // Returns the text with its casing as stored. Nothing normalizes case, so callers
                // comparing with == must match case exactly or use string.Equals with an
                // ignore-case comparison.
                return _AllowStockReleaseWithoutCostPrice;
            }
            set
            {
                OnAllowStockReleaseWithoutCostPriceChanging(value);
                ReportPropertyChanging("AllowStockReleaseWithoutCostPrice");
                _AllowStockReleaseWithoutCostPrice = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AllowStockReleaseWithoutCostPrice");
                OnAllowStockReleaseWithoutCostPriceChanged();
            }
        }
        private global::System.String _AllowStockReleaseWithoutCostPrice;
        partial void OnAllowStockReleaseWithoutCostPriceChanging(global::System.String value);
        partial void OnAllowStockReleaseWithoutCostPriceChanged();

        /// <summary>
        /// Optional text flag with the same rules as the one above. Compare it as a string, since
        /// there is no boolean conversion.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BlockBelowNegativeQuantity
        {
            get
            {
                return _BlockBelowNegativeQuantity;
            }
            // As with every optional string in this class, there is no equality guard. Writing
            // back the value just read still raises PropertyChanging and PropertyChanged for this
            // member.
            set
            {
                OnBlockBelowNegativeQuantityChanging(value);
                ReportPropertyChanging("BlockBelowNegativeQuantity");
                _BlockBelowNegativeQuantity = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BlockBelowNegativeQuantity");
                OnBlockBelowNegativeQuantityChanged();
            }
        }
        private global::System.String _BlockBelowNegativeQuantity;
        partial void OnBlockBelowNegativeQuantityChanging(global::System.String value);
        partial void OnBlockBelowNegativeQuantityChanged();

        /// <summary>
        /// Optional string; the member name is used as it stands in the change-reporting literal.
        /// Renaming it means changing that literal too.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ManageExpensesinDocuments
        {
            get
            {
                return _ManageExpensesinDocuments;
            }
            set
            {
                OnManageExpensesinDocumentsChanging(value);
                ReportPropertyChanging("ManageExpensesinDocuments");
                _ManageExpensesinDocuments = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                // The same literal reaches PropertyChanged listeners as the property name. A
                // binding must use exactly "ManageExpensesinDocuments", casing included, to
                // receive updates.
                ReportPropertyChanged("ManageExpensesinDocuments");
                OnManageExpensesinDocumentsChanged();
            }
        }
        private global::System.String _ManageExpensesinDocuments;
        partial void OnManageExpensesinDocumentsChanging(global::System.String value);
        partial void OnManageExpensesinDocumentsChanged();

        /// <summary>
        /// Optional string, stored without validation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ExchangeRatePosting
        {
            get
            {
                return _ExchangeRatePosting;
            }
            // Whitespace is kept as given, so " ", "" and null are three distinct stored values. A
            // reader that treats all three as no value must test for each, for example with
            // string.IsNullOrWhiteSpace.
            set
            {
                OnExchangeRatePostingChanging(value);
                ReportPropertyChanging("ExchangeRatePosting");
                _ExchangeRatePosting = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ExchangeRatePosting");
                OnExchangeRatePostingChanged();
            }
        }
        private global::System.String _ExchangeRatePosting;
        partial void OnExchangeRatePostingChanging(global::System.String value);
        partial void OnExchangeRatePostingChanged();

        /// <summary>
        /// Optional account string. Nothing here checks that it names an existing account.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SalesDownPaymentClearingAccount
        {
            get
            {
                // Returns the account text as stored. Nothing here requires it to be unique or
                // non-empty, so several account members of this class can hold the same string.
                return _SalesDownPaymentClearingAccount;
            }
            set
            {
                OnSalesDownPaymentClearingAccountChanging(value);
                ReportPropertyChanging("SalesDownPaymentClearingAccount");
                _SalesDownPaymentClearingAccount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SalesDownPaymentClearingAccount");
                OnSalesDownPaymentClearingAccountChanged();
            }
        }
        /// <summary>
        /// Holds a reference to the assigned string. Strings are immutable, so the caller cannot
        /// alter the stored text afterwards except by assigning again through the setter.
        /// </summary>
        private global::System.String _SalesDownPaymentClearingAccount;
        partial void OnSalesDownPaymentClearingAccountChanging(global::System.String value);
        partial void OnSalesDownPaymentClearingAccountChanged();

        /// <summary>
        /// Optional account string, stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SalesRevenuesAccount
        {
            get
            {
                return _SalesRevenuesAccount;
            }
            set
            {
                OnSalesRevenuesAccountChanging(value);
                // Renaming this property changes its DataMember name for DataContract clients and
                // its property name in the model. This literal has to be changed to match both.
                ReportPropertyChanging("SalesRevenuesAccount");
                _SalesRevenuesAccount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SalesRevenuesAccount");
                OnSalesRevenuesAccountChanged();
            }
        }
        private global::System.String _SalesRevenuesAccount;
        partial void OnSalesRevenuesAccountChanging(global::System.String value);
        partial void OnSalesRevenuesAccountChanged();

        /// <summary>
        /// Optional string, independent of SalesRevenuesAccount. No cross-check between the two
        /// exists here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SalesRevenuesForeign
        {
            get
            {
                return _SalesRevenuesForeign;
            }
            set
            {
                OnSalesRevenuesForeignChanging(value);
                ReportPropertyChanging("SalesRevenuesForeign");
                _SalesRevenuesForeign = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SalesRevenuesForeign");
                OnSalesRevenuesForeignChanged();
            }
        }
        private global::System.String _SalesRevenuesForeign;
        partial void OnSalesRevenuesForeignChanging(global::System.String value);
        partial void OnSalesRevenuesForeignChanged();

        /// <summary>
        /// Optional account string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SalesRevenueEU
        {
            get
            {
                return _SalesRevenueEU;
            }
            set
            {
                OnSalesRevenueEUChanging(value);
                ReportPropertyChanging("SalesRevenueEU");
                _SalesRevenueEU = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SalesRevenueEU");
                OnSalesRevenueEUChanged();
            }
        }
        private global::System.String _SalesRevenueEU;
        partial void OnSalesRevenueEUChanging(global::System.String value);
        partial void OnSalesRevenueEUChanged();

        /// <summary>
        /// Optional account string, null allowed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SalesDownPaymentTaxOffsettingAccount
        {
            get
            {
                return _SalesDownPaymentTaxOffsettingAccount;
            }
            set
            {
                // With the true argument SetValidValue rejects nothing here. A changing hook that
                // throws is the way to refuse a value before the tracker hears of it.
                OnSalesDownPaymentTaxOffsettingAccountChanging(value);
                ReportPropertyChanging("SalesDownPaymentTaxOffsettingAccount");
                _SalesDownPaymentTaxOffsettingAccount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SalesDownPaymentTaxOffsettingAccount");
                OnSalesDownPaymentTaxOffsettingAccountChanged();
            }
        }
        private global::System.String _SalesDownPaymentTaxOffsettingAccount;
        partial void OnSalesDownPaymentTaxOffsettingAccountChanging(global::System.String value);
        partial void OnSalesDownPaymentTaxOffsettingAccountChanged();

        /// <summary>
        /// Optional account string. It has no link to the sales accounts above.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PurchaseExpenseAccount
        {
            get
            {
                // A plain field read with no effect on the tracker or the relationship manager.
                // Reading any account member is free of side effects.
                return _PurchaseExpenseAccount;
            }
            set
            {
                OnPurchaseExpenseAccountChanging(value);
                ReportPropertyChanging("PurchaseExpenseAccount");
                _PurchaseExpenseAccount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PurchaseExpenseAccount");
                OnPurchaseExpenseAccountChanged();
            }
        }
        private global::System.String _PurchaseExpenseAccount;
        partial void OnPurchaseExpenseAccountChanging(global::System.String value);
        partial void OnPurchaseExpenseAccountChanged();

        /// <summary>
        /// Optional account string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PurchaseForeignExpenseAccount
        {
            get
            {
                return _PurchaseForeignExpenseAccount;
            }
            set
            {
                OnPurchaseForeignExpenseAccountChanging(value);
                ReportPropertyChanging("PurchaseForeignExpenseAccount");
                _PurchaseForeignExpenseAccount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PurchaseForeignExpenseAccount");
                OnPurchaseForeignExpenseAccountChanged();
            }
        }
        private global::System.String _PurchaseForeignExpenseAccount;
        partial void OnPurchaseForeignExpenseAccountChanging(global::System.String value);
        partial void OnPurchaseForeignExpenseAccountChanged();

        /// <summary>
        /// Optional account string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PurchaseEUExpenseAccount
        {
            get
            {
                return _PurchaseEUExpenseAccount;
            }
            set
            {
                OnPurchaseEUExpenseAccountChanging(value);
                ReportPropertyChanging("PurchaseEUExpenseAccount");
                _PurchaseEUExpenseAccount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PurchaseEUExpenseAccount");
                OnPurchaseEUExpenseAccountChanged();
            }
        }
        private global::System.String _PurchaseEUExpenseAccount;
        partial void OnPurchaseEUExpenseAccountChanging(global::System.String value);
        partial void OnPurchaseEUExpenseAccountChanged();

        /// <summary>
        /// Optional account string, null allowed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PurchaseDownPaymentClearingAccount
        {
            get
            {
                // Returns null until set. An empty string is a set value, distinct from null, and
                // reads back as "".
                return _PurchaseDownPaymentClearingAccount;
            }
            set
            {
                OnPurchaseDownPaymentClearingAccountChanging(value);
                ReportPropertyChanging("PurchaseDownPaymentClearingAccount");
                _PurchaseDownPaymentClearingAccount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PurchaseDownPaymentClearingAccount");
                OnPurchaseDownPaymentClearingAccountChanged();
            }
        }
        private global::System.String _PurchaseDownPaymentClearingAccount;
        partial void OnPurchaseDownPaymentClearingAccountChanging(global::System.String value);
        partial void OnPurchaseDownPaymentClearingAccountChanged();

        /// <summary>
        /// Optional account string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PurchaseVarianceAccount
        {
            get
            {
                return _PurchaseVarianceAccount;
            }
            set
            {
                OnPurchaseVarianceAccountChanging(value);
                ReportPropertyChanging("PurchaseVarianceAccount");
                _PurchaseVarianceAccount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PurchaseVarianceAccount");
                OnPurchaseVarianceAccountChanged();
            }
        }
        private global::System.String _PurchaseVarianceAccount;
        partial void OnPurchaseVarianceAccountChanging(global::System.String value);
        partial void OnPurchaseVarianceAccountChanged();

        /// <summary>
        /// Optional account string, stored without validation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PurchaseDownPaymentTaxOffsettingAccount
        {
            get
            {
                return _PurchaseDownPaymentTaxOffsettingAccount;
            }
            set
            {
                OnPurchaseDownPaymentTaxOffsettingAccountChanging(value);
                ReportPropertyChanging("PurchaseDownPaymentTaxOffsettingAccount");
                _PurchaseDownPaymentTaxOffsettingAccount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PurchaseDownPaymentTaxOffsettingAccount");
                OnPurchaseDownPaymentTaxOffsettingAccountChanged();
            }
        }
        private global::System.String _PurchaseDownPaymentTaxOffsettingAccount;
        partial void OnPurchaseDownPaymentTaxOffsettingAccountChanging(global::System.String value);
        partial void OnPurchaseDownPaymentTaxOffsettingAccountChanged();

        /// <summary>
        /// Optional string, even though the name reads like an amount. Any numeric use must parse
        /// it first and handle null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GeneralCreditCardDepositFee
        {
            get
            {
                // Parsing this text depends on culture. decimal.Parse("1,5") gives 1.5 under a
                // culture whose decimal separator is a comma, but 15 under the invariant culture,
                // where the comma is read as a group separator. Parse with an explicit culture to
                // get the same number everywhere.
                return _GeneralCreditCardDepositFee;
            }
            set
            {
                OnGeneralCreditCardDepositFeeChanging(value);
                ReportPropertyChanging("GeneralCreditCardDepositFee");
                _GeneralCreditCardDepositFee = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("GeneralCreditCardDepositFee");
                OnGeneralCreditCardDepositFeeChanged();
            }
        }
        private global::System.String _GeneralCreditCardDepositFee;
        partial void OnGeneralCreditCardDepositFeeChanging(global::System.String value);
        partial void OnGeneralCreditCardDepositFeeChanged();

        /// <summary>
        /// Optional text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ChartOfAccountsTemplate
        {
            get
            {
                return _ChartOfAccountsTemplate;
            }
            set
            {
                OnChartOfAccountsTemplateChanging(value);
                ReportPropertyChanging("ChartOfAccountsTemplate");
                _ChartOfAccountsTemplate = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ChartOfAccountsTemplate");
                OnChartOfAccountsTemplateChanged();
            }
        }
        private global::System.String _ChartOfAccountsTemplate;
        partial void OnChartOfAccountsTemplateChanging(global::System.String value);
        partial void OnChartOfAccountsTemplateChanged();

        /// <summary>
        /// Optional currency text. There is no format or length check, so any string is kept.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LocalCurrency
        {
            // Returns the text as stored. Comparing it with SystemCurrency by == is ordinal and
            // case-sensitive, so "eur" and "EUR" count as different values.
            get
            {
                return _LocalCurrency;
            }
            set
            {
                OnLocalCurrencyChanging(value);
                ReportPropertyChanging("LocalCurrency");
                _LocalCurrency = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LocalCurrency");
                OnLocalCurrencyChanged();
            }
        }
        private global::System.String _LocalCurrency;
        partial void OnLocalCurrencyChanging(global::System.String value);
        partial void OnLocalCurrencyChanged();

        /// <summary>
        /// Optional currency text, independent of LocalCurrency. Equal values are not merged or
        /// checked.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SystemCurrency
        {
            get
            {
                return _SystemCurrency;
            }
            set
            {
                OnSystemCurrencyChanging(value);
                ReportPropertyChanging("SystemCurrency");
                _SystemCurrency = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SystemCurrency");
                OnSystemCurrencyChanged();
            }
        }
        private global::System.String _SystemCurrency;
        partial void OnSystemCurrencyChanging(global::System.String value);
        partial void OnSystemCurrencyChanged();

        /// <summary>
        /// Optional text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Localization
        {
            get
            {
                return _Localization;
            }
            set
            {
                OnLocalizationChanging(value);
                ReportPropertyChanging("Localization");
                _Localization = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Localization");
                OnLocalizationChanged();
            }
        }
        private global::System.String _Localization;
        partial void OnLocalizationChanging(global::System.String value);
        partial void OnLocalizationChanged();

        /// <summary>
        /// Optional text. There is no fixed list of values in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String StockValuationBy
        {
            get
            {
                return _StockValuationBy;
            }
            set
            {
                // An implementation of this hook can refuse a value by throwing before
                // ReportPropertyChanging runs. It is the only point in this class where the value
                // can be checked before storage.
                OnStockValuationByChanging(value);
                ReportPropertyChanging("StockValuationBy");
                _StockValuationBy = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("StockValuationBy");
                OnStockValuationByChanged();
            }
        }
        private global::System.String _StockValuationBy;
        partial void OnStockValuationByChanging(global::System.String value);
        partial void OnStockValuationByChanged();

        /// <summary>
        /// Optional string flag.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String HandlePriceSystemPerWH
        {
            get
            {
                return _HandlePriceSystemPerWH;
            }
            set
            {
                OnHandlePriceSystemPerWHChanging(value);
                ReportPropertyChanging("HandlePriceSystemPerWH");
                _HandlePriceSystemPerWH = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("HandlePriceSystemPerWH");
                OnHandlePriceSystemPerWHChanged();
            }
        }
        private global::System.String _HandlePriceSystemPerWH;
        partial void OnHandlePriceSystemPerWHChanging(global::System.String value);
        partial void OnHandlePriceSystemPerWHChanged();

        /// <summary>
        /// Optional text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GrossProfitBasePriceOrigin
        {
            get
            {
                return _GrossProfitBasePriceOrigin;
            }
            set
            {
                OnGrossProfitBasePriceOriginChanging(value);
                ReportPropertyChanging("GrossProfitBasePriceOrigin");
                _GrossProfitBasePriceOrigin = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("GrossProfitBasePriceOrigin");
                OnGrossProfitBasePriceOriginChanged();
            }
        }
        private global::System.String _GrossProfitBasePriceOrigin;
        partial void OnGrossProfitBasePriceOriginChanging(global::System.String value);
        partial void OnGrossProfitBasePriceOriginChanged();

        /// <summary>
        /// Optional string, stored without validation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CalculateGP
        {
            get
            {
                return _CalculateGP;
            }
            set
            {
                OnCalculateGPChanging(value);
                ReportPropertyChanging("CalculateGP");
                _CalculateGP = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CalculateGP");
                OnCalculateGPChanged();
            }
        }
        private global::System.String _CalculateGP;
        partial void OnCalculateGPChanging(global::System.String value);
        partial void OnCalculateGPChanged();

        /// <summary>
        /// Optional text. It is not interpreted by this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RoundingMethod
        {
            get
            {
                // Returns the stored text. No MidpointRounding or other rounding setting is
                // derived from it here; callers interpret it themselves.
                return _RoundingMethod;
            }
            set
            {
                OnRoundingMethodChanging(value);
                ReportPropertyChanging("RoundingMethod");
                _RoundingMethod = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("RoundingMethod");
                OnRoundingMethodChanged();
            }
        }
        private global::System.String _RoundingMethod;
        partial void OnRoundingMethodChanging(global::System.String value);
        partial void OnRoundingMethodChanged();

        /// <summary>
        /// Held as text, not a number. Comparing two such values orders them as strings, so "10"
        /// sorts before "9".
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DecimalAmounts
        {
            get
            {
                // Use int.TryParse to cover both empty cases: null and "" make it return false.
                // int.Parse instead throws ArgumentNullException for null and FormatException for
                // "".
                return _DecimalAmounts;
            }
            set
            {
                OnDecimalAmountsChanging(value);
                ReportPropertyChanging("DecimalAmounts");
                _DecimalAmounts = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DecimalAmounts");
                OnDecimalAmountsChanged();
            }
        }
        private global::System.String _DecimalAmounts;
        partial void OnDecimalAmountsChanging(global::System.String value);
        partial void OnDecimalAmountsChanged();

        /// <summary>
        /// Text, with the same string-ordering rule as DecimalAmounts. Parse it before any
        /// arithmetic.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DecimalPrices
        {
            get
            {
                // Text is stored as given, so "2" and " 2" are different strings. int.Parse
                // accepts both and yields 2, because its default style allows leading and trailing
                // white space.
                return _DecimalPrices;
            }
            set
            {
                OnDecimalPricesChanging(value);
                ReportPropertyChanging("DecimalPrices");
                _DecimalPrices = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DecimalPrices");
                OnDecimalPricesChanged();
            }
        }
        private global::System.String _DecimalPrices;
        partial void OnDecimalPricesChanging(global::System.String value);
        partial void OnDecimalPricesChanged();

        /// <summary>
        /// Optional text holding a count-like value. Null means no value recorded.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DecimalRates
        {
            get
            {
                return _DecimalRates;
            }
            set
            {
                OnDecimalRatesChanging(value);
                ReportPropertyChanging("DecimalRates");
                // Null and empty text pass through unchanged, so after a read a caller cannot tell
                // whether "" was assigned on purpose or copied from a blank source.
                _DecimalRates = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DecimalRates");
                OnDecimalRatesChanged();
            }
        }
        private global::System.String _DecimalRates;
        partial void OnDecimalRatesChanging(global::System.String value);
        partial void OnDecimalRatesChanged();

        /// <summary>
        /// Optional text. Parse it before use as a number.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DecimalQuantities
        {
            get
            {
                return _DecimalQuantities;
            }
            set
            {
                OnDecimalQuantitiesChanging(value);
                ReportPropertyChanging("DecimalQuantities");
                _DecimalQuantities = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DecimalQuantities");
                OnDecimalQuantitiesChanged();
            }
        }
        private global::System.String _DecimalQuantities;
        partial void OnDecimalQuantitiesChanging(global::System.String value);
        partial void OnDecimalQuantitiesChanged();

        /// <summary>
        /// Optional text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DecimalPercent
        {
            get
            {
                return _DecimalPercent;
            }
            set
            {
                OnDecimalPercentChanging(value);
                ReportPropertyChanging("DecimalPercent");
                _DecimalPercent = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DecimalPercent");
                OnDecimalPercentChanged();
            }
        }
        private global::System.String _DecimalPercent;
        partial void OnDecimalPercentChanging(global::System.String value);
        partial void OnDecimalPercentChanged();

        /// <summary>
        /// Optional text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DecimalUnits
        {
            get
            {
                return _DecimalUnits;
            }
            set
            {
                OnDecimalUnitsChanging(value);
                ReportPropertyChanging("DecimalUnits");
                _DecimalUnits = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DecimalUnits");
                OnDecimalUnitsChanged();
            }
        }
        private global::System.String _DecimalUnits;
        partial void OnDecimalUnitsChanging(global::System.String value);
        partial void OnDecimalUnitsChanged();

        /// <summary>
        /// Optional text. The member name is spelled as it stands, and the change literal must use
        /// the same spelling.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DecimalSeperator
        {
            get
            {
                // Holds text of any length, so "" or ",," is stored as given. A caller that
                // assigns it to NumberFormatInfo.NumberDecimalSeparator has to check it first,
                // because that property rejects an empty string and null.
                return _DecimalSeperator;
            }
            set
            {
                OnDecimalSeperatorChanging(value);
                // The literal matches the member name exactly. A PropertyChanged listener has to
                // use this same spelling to receive updates for this value.
                ReportPropertyChanging("DecimalSeperator");
                _DecimalSeperator = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DecimalSeperator");
                OnDecimalSeperatorChanged();
            }
        }
        private global::System.String _DecimalSeperator;
        partial void OnDecimalSeperatorChanging(global::System.String value);
        partial void OnDecimalSeperatorChanged();

        /// <summary>
        /// Optional string flag, unrelated in code to PurchaseWTEnabled.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SalesEnableWT
        {
            get
            {
                return _SalesEnableWT;
            }
            set
            {
                OnSalesEnableWTChanging(value);
                ReportPropertyChanging("SalesEnableWT");
                _SalesEnableWT = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SalesEnableWT");
                OnSalesEnableWTChanged();
            }
        }
        private global::System.String _SalesEnableWT;
        partial void OnSalesEnableWTChanging(global::System.String value);
        partial void OnSalesEnableWTChanged();

        /// <summary>
        /// Optional code text. Nothing here checks it against SalesEnableWT.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SalesDefaultWTCode
        {
            get
            {
                return _SalesDefaultWTCode;
            }
            set
            {
                OnSalesDefaultWTCodeChanging(value);
                ReportPropertyChanging("SalesDefaultWTCode");
                _SalesDefaultWTCode = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SalesDefaultWTCode");
                OnSalesDefaultWTCodeChanged();
            }
        }
        private global::System.String _SalesDefaultWTCode;
        partial void OnSalesDefaultWTCodeChanging(global::System.String value);
        partial void OnSalesDefaultWTCodeChanged();

        /// <summary>
        /// Optional text, stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SalesNiNumber
        {
            get
            {
                // Returned exactly as stored, including any spaces or dashes the writer put in, so
                // two entries with the same digits can still differ as strings.
                return _SalesNiNumber;
            }
            set
            {
                OnSalesNiNumberChanging(value);
                ReportPropertyChanging("SalesNiNumber");
                _SalesNiNumber = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SalesNiNumber");
                OnSalesNiNumberChanged();
            }
        }
        private global::System.String _SalesNiNumber;
        partial void OnSalesNiNumberChanging(global::System.String value);
        partial void OnSalesNiNumberChanged();

        /// <summary>
        /// Held as a string, not a DateTime. No date parsing or culture is applied, so ordering is
        /// by text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SalesExpirationDate
        {
            get
            {
                // Converting this text with DateTime.Parse uses the current culture. The same
                // string can give different dates, or fail, on machines with different culture
                // settings, so pass an explicit culture or format when parsing.
                return _SalesExpirationDate;
            }
            set
            {
                OnSalesExpirationDateChanging(value);
                ReportPropertyChanging("SalesExpirationDate");
                _SalesExpirationDate = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SalesExpirationDate");
                OnSalesExpirationDateChanged();
            }
        }
        private global::System.String _SalesExpirationDate;
        partial void OnSalesExpirationDateChanging(global::System.String value);
        partial void OnSalesExpirationDateChanged();

        /// <summary>
        /// Optional text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SalesCertificateNumber
        {
            get
            {
                return _SalesCertificateNumber;
            }
            set
            {
                OnSalesCertificateNumberChanging(value);
                ReportPropertyChanging("SalesCertificateNumber");
                _SalesCertificateNumber = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SalesCertificateNumber");
                OnSalesCertificateNumberChanged();
            }
        }
        private global::System.String _SalesCertificateNumber;
        partial void OnSalesCertificateNumberChanging(global::System.String value);
        partial void OnSalesCertificateNumberChanged();

        /// <summary>
        /// Optional string flag, independent of SalesEnableWT.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PurchaseWTEnabled
        {
            get
            {
                return _PurchaseWTEnabled;
            }
            set
            {
                OnPurchaseWTEnabledChanging(value);
                ReportPropertyChanging("PurchaseWTEnabled");
                _PurchaseWTEnabled = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PurchaseWTEnabled");
                OnPurchaseWTEnabledChanged();
            }
        }
        private global::System.String _PurchaseWTEnabled;
        partial void OnPurchaseWTEnabledChanging(global::System.String value);
        partial void OnPurchaseWTEnabledChanged();

        /// <summary>
        /// Optional code text, unchecked against PurchaseWTEnabled.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PurchaseDefaultWTCode
        {
            get
            {
                return _PurchaseDefaultWTCode;
            }
            set
            {
                OnPurchaseDefaultWTCodeChanging(value);
                ReportPropertyChanging("PurchaseDefaultWTCode");
                _PurchaseDefaultWTCode = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PurchaseDefaultWTCode");
                OnPurchaseDefaultWTCodeChanged();
            }
        }
        private global::System.String _PurchaseDefaultWTCode;
        partial void OnPurchaseDefaultWTCodeChanging(global::System.String value);
        partial void OnPurchaseDefaultWTCodeChanged();

        /// <summary>
        /// Optional string flag, not a Boolean. Callers compare text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BSPInstalled
        {
            get
            {
                // A bool cannot be compared with this directly. bool.Parse accepts only "True" or
                // "False", in any case and with surrounding white space, and throws
                // FormatException on any other text and ArgumentNullException on null.
                return _BSPInstalled;
            }
            set
            {
                OnBSPInstalledChanging(value);
                ReportPropertyChanging("BSPInstalled");
                _BSPInstalled = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BSPInstalled");
                OnBSPInstalledChanged();
            }
        }
        private global::System.String _BSPInstalled;
        partial void OnBSPInstalledChanging(global::System.String value);
        partial void OnBSPInstalledChanged();

        /// <summary>
        /// Optional string. The member name is used as it stands.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DashboardIsONorOFF
        {
            get
            {
                return _DashboardIsONorOFF;
            }
            set
            {
                // The hook receives the raw text with no value list applied. Any string, or null,
                // reaches the field unless an implementation here throws.
                OnDashboardIsONorOFFChanging(value);
                ReportPropertyChanging("DashboardIsONorOFF");
                _DashboardIsONorOFF = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DashboardIsONorOFF");
                OnDashboardIsONorOFFChanged();
            }
        }
        private global::System.String _DashboardIsONorOFF;
        partial void OnDashboardIsONorOFFChanging(global::System.String value);
        partial void OnDashboardIsONorOFFChanged();

        /// <summary>
        /// Optional string with the same treatment as DashboardIsONorOFF.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CockpitIsONorOFF
        {
            get
            {
                return _CockpitIsONorOFF;
            }
            set
            {
                OnCockpitIsONorOFFChanging(value);
                ReportPropertyChanging("CockpitIsONorOFF");
                _CockpitIsONorOFF = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CockpitIsONorOFF");
                OnCockpitIsONorOFFChanged();
            }
        }
        private global::System.String _CockpitIsONorOFF;
        partial void OnCockpitIsONorOFFChanging(global::System.String value);
        partial void OnCockpitIsONorOFFChanged();

        /// <summary>
        /// Optional text holding a count-like value. Parse it before arithmetic.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BusinessPartnersCustomers
        {
            get
            {
                // Equal counts can be unequal strings. "007" and "7" differ under ==, yet both
                // parse to 7, so compare parsed numbers, not text.
                return _BusinessPartnersCustomers;
            }
            set
            {
                OnBusinessPartnersCustomersChanging(value);
                ReportPropertyChanging("BusinessPartnersCustomers");
                _BusinessPartnersCustomers = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BusinessPartnersCustomers");
                OnBusinessPartnersCustomersChanged();
            }
        }
        private global::System.String _BusinessPartnersCustomers;
        partial void OnBusinessPartnersCustomersChanging(global::System.String value);
        partial void OnBusinessPartnersCustomersChanged();

        /// <summary>
        /// Optional text, with the same rule as BusinessPartnersCustomers.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BusinessPartnersSuppliers
        {
            get
            {
                return _BusinessPartnersSuppliers;
            }
            set
            {
                OnBusinessPartnersSuppliersChanging(value);
                ReportPropertyChanging("BusinessPartnersSuppliers");
                _BusinessPartnersSuppliers = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BusinessPartnersSuppliers");
                OnBusinessPartnersSuppliersChanged();
            }
        }
        private global::System.String _BusinessPartnersSuppliers;
        partial void OnBusinessPartnersSuppliersChanging(global::System.String value);
        partial void OnBusinessPartnersSuppliersChanged();

        /// <summary>
        /// A count stored as text. Summing these without parsing concatenates them, so "3" + "4"
        /// gives "34".
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NumberOfTaxGroups
        {
            get
            {
                return _NumberOfTaxGroups;
            }
            set
            {
                OnNumberOfTaxGroupsChanging(value);
                ReportPropertyChanging("NumberOfTaxGroups");
                _NumberOfTaxGroups = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfTaxGroups");
                OnNumberOfTaxGroupsChanged();
            }
        }
        private global::System.String _NumberOfTaxGroups;
        partial void OnNumberOfTaxGroupsChanging(global::System.String value);
        partial void OnNumberOfTaxGroupsChanged();

        /// <summary>
        /// Count stored as text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NumberOfAlerts
        {
            get
            {
                // Parsing can overflow. int.Parse on text above Int32.MaxValue, such as
                // "3000000000", throws OverflowException, while long.Parse reads it, because
                // nothing here limits the digits stored.
                return _NumberOfAlerts;
            }
            set
            {
                OnNumberOfAlertsChanging(value);
                ReportPropertyChanging("NumberOfAlerts");
                _NumberOfAlerts = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfAlerts");
                OnNumberOfAlertsChanged();
            }
        }
        private global::System.String _NumberOfAlerts;
        partial void OnNumberOfAlertsChanging(global::System.String value);
        partial void OnNumberOfAlertsChanged();

        /// <summary>
        /// Stored as text. No check keeps it at or below NumberOfAlerts.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NumberOfActiveAlerts
        {
            get
            {
                // To compare with NumberOfAlerts, parse both first. As text, "9".CompareTo("12")
                // is positive, so a plain string comparison ranks 9 active alerts above 12 in
                // total.
                return _NumberOfActiveAlerts;
            }
            set
            {
                OnNumberOfActiveAlertsChanging(value);
                ReportPropertyChanging("NumberOfActiveAlerts");
                _NumberOfActiveAlerts = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfActiveAlerts");
                OnNumberOfActiveAlertsChanged();
            }
        }
        private global::System.String _NumberOfActiveAlerts;
        partial void OnNumberOfActiveAlertsChanging(global::System.String value);
        partial void OnNumberOfActiveAlertsChanged();

        /// <summary>
        /// Optional text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String FiscalPeriods
        {
            get
            {
                return _FiscalPeriods;
            }
            set
            {
                OnFiscalPeriodsChanging(value);
                ReportPropertyChanging("FiscalPeriods");
                _FiscalPeriods = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FiscalPeriods");
                OnFiscalPeriodsChanged();
            }
        }
        private global::System.String _FiscalPeriods;
        partial void OnFiscalPeriodsChanging(global::System.String value);
        partial void OnFiscalPeriodsChanged();

        /// <summary>
        /// Count stored as text. Null means no value recorded, not zero.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NumberOfUsers
        {
            get
            {
                // Summing this count across entities needs each value parsed and nulls handled. A
                // Sum over int.Parse results throws at the first null.
                return _NumberOfUsers;
            }
            set
            {
                OnNumberOfUsersChanging(value);
                ReportPropertyChanging("NumberOfUsers");
                _NumberOfUsers = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfUsers");
                OnNumberOfUsersChanged();
            }
        }
        private global::System.String _NumberOfUsers;
        partial void OnNumberOfUsersChanging(global::System.String value);
        partial void OnNumberOfUsersChanged();

        /// <summary>
        /// Stored as text. Nothing here relates it to NumberOfUsers.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NumberOfSuperUsers
        {
            get
            {
                return _NumberOfSuperUsers;
            }
            set
            {
                OnNumberOfSuperUsersChanging(value);
                ReportPropertyChanging("NumberOfSuperUsers");
                _NumberOfSuperUsers = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfSuperUsers");
                OnNumberOfSuperUsersChanged();
            }
        }
        private global::System.String _NumberOfSuperUsers;
        partial void OnNumberOfSuperUsersChanging(global::System.String value);
        partial void OnNumberOfSuperUsersChanged();

        /// <summary>
        /// Count stored as text, independent of the other user counts.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NumberOfLicensedUsers
        {
            get
            {
                return _NumberOfLicensedUsers;
            }
            set
            {
                OnNumberOfLicensedUsersChanging(value);
                ReportPropertyChanging("NumberOfLicensedUsers");
                _NumberOfLicensedUsers = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfLicensedUsers");
                OnNumberOfLicensedUsersChanged();
            }
        }
        private global::System.String _NumberOfLicensedUsers;
        partial void OnNumberOfLicensedUsersChanging(global::System.String value);
        partial void OnNumberOfLicensedUsersChanged();

        /// <summary>
        /// Count stored as text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NumberOfUDFs
        {
            get
            {
                return _NumberOfUDFs;
            }
            set
            {
                OnNumberOfUDFsChanging(value);
                ReportPropertyChanging("NumberOfUDFs");
                _NumberOfUDFs = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfUDFs");
                OnNumberOfUDFsChanged();
            }
        }
        private global::System.String _NumberOfUDFs;
        partial void OnNumberOfUDFsChanging(global::System.String value);
        partial void OnNumberOfUDFsChanged();

        /// <summary>
        /// Count stored as text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NumberOfUDTs
        {
            get
            {
                return _NumberOfUDTs;
            }
            set
            {
                OnNumberOfUDTsChanging(value);
                ReportPropertyChanging("NumberOfUDTs");
                _NumberOfUDTs = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfUDTs");
                OnNumberOfUDTsChanged();
            }
        }
        private global::System.String _NumberOfUDTs;
        partial void OnNumberOfUDTsChanging(global::System.String value);
        partial void OnNumberOfUDTsChanged();

        /// <summary>
        /// Count stored as text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NumberOfFormattedSearchesFMS
        {
            get
            {
                // Returned as stored. An empty string and "0" are different values here, even
                // though a caller may read both as zero.
                return _NumberOfFormattedSearchesFMS;
            }
            set
            {
                OnNumberOfFormattedSearchesFMSChanging(value);
                ReportPropertyChanging("NumberOfFormattedSearchesFMS");
                _NumberOfFormattedSearchesFMS = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfFormattedSearchesFMS");
                OnNumberOfFormattedSearchesFMSChanged();
            }
        }
        private global::System.String _NumberOfFormattedSearchesFMS;
        partial void OnNumberOfFormattedSearchesFMSChanging(global::System.String value);
        partial void OnNumberOfFormattedSearchesFMSChanged();

        /// <summary>
        /// Stored as text. No check keeps it at or below NumberOfFormattedSearchesFMS.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NumberOfFMSWithAutoRefresh
        {
            get
            {
                return _NumberOfFMSWithAutoRefresh;
            }
            set
            {
                OnNumberOfFMSWithAutoRefreshChanging(value);
                ReportPropertyChanging("NumberOfFMSWithAutoRefresh");
                _NumberOfFMSWithAutoRefresh = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfFMSWithAutoRefresh");
                OnNumberOfFMSWithAutoRefreshChanged();
            }
        }
        private global::System.String _NumberOfFMSWithAutoRefresh;
        partial void OnNumberOfFMSWithAutoRefreshChanging(global::System.String value);
        partial void OnNumberOfFMSWithAutoRefreshChanged();

        /// <summary>
        /// Stored as text, independent of NumberOfFMSWithAutoRefresh.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NumberOfFMSWithRegularAutoRefresh
        {
            get
            {
                return _NumberOfFMSWithRegularAutoRefresh;
            }
            set
            {
                OnNumberOfFMSWithRegularAutoRefreshChanging(value);
                ReportPropertyChanging("NumberOfFMSWithRegularAutoRefresh");
                _NumberOfFMSWithRegularAutoRefresh = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfFMSWithRegularAutoRefresh");
                OnNumberOfFMSWithRegularAutoRefreshChanged();
            }
        }
        private global::System.String _NumberOfFMSWithRegularAutoRefresh;
        partial void OnNumberOfFMSWithRegularAutoRefreshChanging(global::System.String value);
        partial void OnNumberOfFMSWithRegularAutoRefreshChanged();

        /// <summary>
        /// Count stored as text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NumberOfCustomizedDocumentTemplates
        {
            get
            {
                // The text is returned unparsed, so code that totals or compares these counts must
                // parse this value like the other count members.
                return _NumberOfCustomizedDocumentTemplates;
            }
            set
            {
                OnNumberOfCustomizedDocumentTemplatesChanging(value);
                ReportPropertyChanging("NumberOfCustomizedDocumentTemplates");
                _NumberOfCustomizedDocumentTemplates = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfCustomizedDocumentTemplates");
                OnNumberOfCustomizedDocumentTemplatesChanged();
            }
        }
        private global::System.String _NumberOfCustomizedDocumentTemplates;
        partial void OnNumberOfCustomizedDocumentTemplatesChanging(global::System.String value);
        partial void OnNumberOfCustomizedDocumentTemplatesChanged();

        /// <summary>
        /// Optional text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SolutionName
        {
            get
            {
                return _SolutionName;
            }
            set
            {
                OnSolutionNameChanging(value);
                ReportPropertyChanging("SolutionName");
                _SolutionName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SolutionName");
                OnSolutionNameChanged();
            }
        }
        private global::System.String _SolutionName;
        partial void OnSolutionNameChanging(global::System.String value);
        partial void OnSolutionNameChanged();

        /// <summary>
        /// Optional text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SolutionIndustryName
        {
            get
            {
                return _SolutionIndustryName;
            }
            set
            {
                OnSolutionIndustryNameChanging(value);
                ReportPropertyChanging("SolutionIndustryName");
                _SolutionIndustryName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SolutionIndustryName");
                OnSolutionIndustryNameChanged();
            }
        }
        private global::System.String _SolutionIndustryName;
        partial void OnSolutionIndustryNameChanging(global::System.String value);
        partial void OnSolutionIndustryNameChanged();

        /// <summary>
        /// Optional text, unrelated in code to SolutionIndustryName.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SolutionSpecificIndustryName
        {
            get
            {
                return _SolutionSpecificIndustryName;
            }
            set
            {
                OnSolutionSpecificIndustryNameChanging(value);
                ReportPropertyChanging("SolutionSpecificIndustryName");
                _SolutionSpecificIndustryName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SolutionSpecificIndustryName");
                OnSolutionSpecificIndustryNameChanged();
            }
        }
        private global::System.String _SolutionSpecificIndustryName;
        partial void OnSolutionSpecificIndustryNameChanging(global::System.String value);
        partial void OnSolutionSpecificIndustryNameChanged();

        /// <summary>
        /// Optional text. It is not parsed or compared as a version.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SolutionVersion
        {
            get
            {
                // Ordered as text, "1.10" sorts before "1.9". Version.TryParse reads both as
                // versions, where 1.10 is the greater.
                return _SolutionVersion;
            }
            set
            {
                OnSolutionVersionChanging(value);
                ReportPropertyChanging("SolutionVersion");
                _SolutionVersion = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SolutionVersion");
                OnSolutionVersionChanged();
            }
        }
        private global::System.String _SolutionVersion;
        partial void OnSolutionVersionChanging(global::System.String value);
        partial void OnSolutionVersionChanged();

        /// <summary>
        /// A string, not a DateTime. No parsing or time zone handling happens here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LastUpdate
        {
            get
            {
                // Text written with DateTime.ToString() under one culture may fail or misread when
                // parsed under another. Writing with the round-trip format "o" and parsing with
                // the invariant culture keeps the value the same across machines.
                return _LastUpdate;
            }
            set
            {
                OnLastUpdateChanging(value);
                ReportPropertyChanging("LastUpdate");
                _LastUpdate = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LastUpdate");
                OnLastUpdateChanged();
            }
        }
        private global::System.String _LastUpdate;
        partial void OnLastUpdateChanging(global::System.String value);
        partial void OnLastUpdateChanged();

        /// <summary>
        /// Optional text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SoftwareVendor
        {
            get
            {
                return _SoftwareVendor;
            }
            set
            {
                OnSoftwareVendorChanging(value);
                ReportPropertyChanging("SoftwareVendor");
                _SoftwareVendor = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SoftwareVendor");
                OnSoftwareVendorChanged();
            }
        }
        private global::System.String _SoftwareVendor;
        partial void OnSoftwareVendorChanging(global::System.String value);
        partial void OnSoftwareVendorChanged();

        /// <summary>
        /// Optional contact text, stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NameOfContactPerson
        {
            get
            {
                return _NameOfContactPerson;
            }
            set
            {
                OnNameOfContactPersonChanging(value);
                ReportPropertyChanging("NameOfContactPerson");
                _NameOfContactPerson = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NameOfContactPerson");
                OnNameOfContactPersonChanged();
            }
        }
        private global::System.String _NameOfContactPerson;
        partial void OnNameOfContactPersonChanging(global::System.String value);
        partial void OnNameOfContactPersonChanged();

        /// <summary>
        /// Optional text. There is no format check on the address.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EmailOfContactPerson
        {
            get
            {
                // Stored as typed, including case and surrounding spaces. Two entries differing
                // only in case are different strings to ==.
                return _EmailOfContactPerson;
            }
            set
            {
                OnEmailOfContactPersonChanging(value);
                ReportPropertyChanging("EmailOfContactPerson");
                _EmailOfContactPerson = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("EmailOfContactPerson");
                OnEmailOfContactPersonChanged();
            }
        }
        private global::System.String _EmailOfContactPerson;
        partial void OnEmailOfContactPersonChanging(global::System.String value);
        partial void OnEmailOfContactPersonChanged();

        /// <summary>
        /// Optional text with no format check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PhoneOfContactPerson
        {
            get
            {
                return _PhoneOfContactPerson;
            }
            set
            {
                OnPhoneOfContactPersonChanging(value);
                ReportPropertyChanging("PhoneOfContactPerson");
                _PhoneOfContactPerson = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PhoneOfContactPerson");
                OnPhoneOfContactPersonChanged();
            }
        }
        private global::System.String _PhoneOfContactPerson;
        partial void OnPhoneOfContactPersonChanging(global::System.String value);
        partial void OnPhoneOfContactPersonChanged();

        /// <summary>
        /// Optional string flag. The member name is used as it stands.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MobileIsOnNorOFF
        {
            get
            {
                return _MobileIsOnNorOFF;
            }
            set
            {
                OnMobileIsOnNorOFFChanging(value);
                ReportPropertyChanging("MobileIsOnNorOFF");
                _MobileIsOnNorOFF = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MobileIsOnNorOFF");
                OnMobileIsOnNorOFFChanged();
            }
        }
        private global::System.String _MobileIsOnNorOFF;
        partial void OnMobileIsOnNorOFFChanging(global::System.String value);
        partial void OnMobileIsOnNorOFFChanged();

        /// <summary>
        /// Count stored as text, unrelated in code to NumberOfUsers.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NumberOfMobileUsers
        {
            get
            {
                return _NumberOfMobileUsers;
            }
            set
            {
                OnNumberOfMobileUsersChanging(value);
                ReportPropertyChanging("NumberOfMobileUsers");
                _NumberOfMobileUsers = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfMobileUsers");
                OnNumberOfMobileUsersChanged();
            }
        }
        private global::System.String _NumberOfMobileUsers;
        partial void OnNumberOfMobileUsersChanging(global::System.String value);
        partial void OnNumberOfMobileUsersChanged();

        /// <summary>
        /// Nullable Boolean, unlike the string flags above. Null means not recorded, which is
        /// distinct from false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> PurchaseAccountsPostingSystem
        {
            get
            {
                // Returns the nullable as stored. Reading .Value while it is null throws
                // InvalidOperationException, whereas GetValueOrDefault() gives false.
                return _PurchaseAccountsPostingSystem;
            }
            set
            {
                // The hook receives a Nullable<bool>, so an implementation must handle null as
                // well as true and false. Testing value == false does not catch null.
                OnPurchaseAccountsPostingSystemChanging(value);
                ReportPropertyChanging("PurchaseAccountsPostingSystem");
                // The Nullable overload passes null through, so null means no value recorded.
                // Readers must test HasValue before using Value.
                _PurchaseAccountsPostingSystem = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PurchaseAccountsPostingSystem");
                OnPurchaseAccountsPostingSystemChanged();
            }
        }
        /// <summary>
        /// Starts as null, so an unset instance reports neither true nor false.
        /// </summary>
        private Nullable<global::System.Boolean> _PurchaseAccountsPostingSystem;
        /// <summary>
        /// An implementing declaration must match this signature, Nullable&lt;bool&gt; parameter
        /// included. Partial methods are implicitly private and return void, so no other type can
        /// call them.
        /// </summary>
        partial void OnPurchaseAccountsPostingSystemChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnPurchaseAccountsPostingSystemChanged();

        /// <summary>
        /// Nullable integer, so null and 0 mean different things here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> UDOCount
        {
            get
            {
                // Arithmetic with null yields null, so UDOCount + 1 stays null when nothing was
                // recorded, instead of becoming 1.
                return _UDOCount;
            }
            set
            {
                OnUDOCountChanging(value);
                ReportPropertyChanging("UDOCount");
                // The Nullable<int> overload of SetValidValue passes any value, negatives such as
                // -1 included, and stores it unchanged.
                _UDOCount = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UDOCount");
                OnUDOCountChanged();
            }
        }
        /// <summary>
        /// Starts as null, not 0. An entity created by the factory reads null here until a value is
        /// assigned.
        /// </summary>
        private Nullable<global::System.Int32> _UDOCount;
        partial void OnUDOCountChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnUDOCountChanged();

        /// <summary>
        /// Nullable integer. No check keeps it at or below UDOCount.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> UDOCountWithNewDefaultForm
        {
            get
            {
                // Comparisons with null are false in both directions. With UDOCount null and this
                // at 3, UDOCountWithNewDefaultForm > UDOCount is false, and so is
                // UDOCountWithNewDefaultForm <= UDOCount.
                return _UDOCountWithNewDefaultForm;
            }
            set
            {
                OnUDOCountWithNewDefaultFormChanging(value);
                ReportPropertyChanging("UDOCountWithNewDefaultForm");
                _UDOCountWithNewDefaultForm = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UDOCountWithNewDefaultForm");
                OnUDOCountWithNewDefaultFormChanged();
            }
        }
        private Nullable<global::System.Int32> _UDOCountWithNewDefaultForm;
        partial void OnUDOCountWithNewDefaultFormChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnUDOCountWithNewDefaultFormChanged();

        /// <summary>
        /// Nullable integer, independent of the other two UDO counts.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> UDOCountWithDefaultForm
        {
            get
            {
                // Returned as stored. Adding the two form counts together yields null when either
                // is null, because the addition is lifted over Nullable<int>.
                return _UDOCountWithDefaultForm;
            }
            set
            {
                OnUDOCountWithDefaultFormChanging(value);
                ReportPropertyChanging("UDOCountWithDefaultForm");
                _UDOCountWithDefaultForm = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UDOCountWithDefaultForm");
                OnUDOCountWithDefaultFormChanged();
            }
        }
        private Nullable<global::System.Int32> _UDOCountWithDefaultForm;
        partial void OnUDOCountWithDefaultFormChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnUDOCountWithDefaultFormChanged();

        /// <summary>
        /// Nullable Boolean. Null is distinct from false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> IsXLRUsed
        {
            get
            {
                // In a condition, IsXLRUsed == true is false for both null and false, while
                // IsXLRUsed != false is true for null. Choose the form that gives the intended
                // result for an unrecorded value.
                return _IsXLRUsed;
            }
            set
            {
                OnIsXLRUsedChanging(value);
                ReportPropertyChanging("IsXLRUsed");
                _IsXLRUsed = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsXLRUsed");
                OnIsXLRUsedChanged();
            }
        }
        private Nullable<global::System.Boolean> _IsXLRUsed;
        partial void OnIsXLRUsedChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnIsXLRUsedChanged();

        /// <summary>
        /// Nullable integer. Nothing here ties a non-null value to IsXLRUsed being true.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> NumberOfXLRDefinition
        {
            get
            {
                // Enumerable.Sum over a sequence of int? values skips nulls, so across several
                // entities a null counts as 0 there, but not in a plain + expression.
                return _NumberOfXLRDefinition;
            }
            set
            {
                OnNumberOfXLRDefinitionChanging(value);
                ReportPropertyChanging("NumberOfXLRDefinition");
                _NumberOfXLRDefinition = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NumberOfXLRDefinition");
                OnNumberOfXLRDefinitionChanged();
            }
        }
        private Nullable<global::System.Int32> _NumberOfXLRDefinition;
        partial void OnNumberOfXLRDefinitionChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnNumberOfXLRDefinitionChanged();

        /// <summary>
        /// Optional string flag.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ContinuousStock
        {
            get
            {
                // Returns the flag text as stored. There is no conversion to bool, so callers
                // compare strings and must handle null.
                return _ContinuousStock;
            }
            set
            {
                OnContinuousStockChanging(value);
                ReportPropertyChanging("ContinuousStock");
                _ContinuousStock = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ContinuousStock");
                OnContinuousStockChanged();
            }
        }
        private global::System.String _ContinuousStock;
        partial void OnContinuousStockChanging(global::System.String value);
        partial void OnContinuousStockChanged();

        /// <summary>
        /// Optional string flag.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ActualCosting
        {
            get
            {
                // A plain read. Nothing in this class links this value to ContinuousStock or to
                // the stock-related flags above.
                return _ActualCosting;
            }
            set
            {
                OnActualCostingChanging(value);
                ReportPropertyChanging("ActualCosting");
                _ActualCosting = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ActualCosting");
                OnActualCostingChanged();
            }
        }
        private global::System.String _ActualCosting;
        partial void OnActualCostingChanging(global::System.String value);
        partial void OnActualCostingChanged();

        /// <summary>
        /// Optional string flag, compared as text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DataOwnershipEnabled
        {
            get
            {
                // Returned as text. An unset entity reads null, which is distinct from any value a
                // writer uses for disabled.
                return _DataOwnershipEnabled;
            }
            set
            {
                OnDataOwnershipEnabledChanging(value);
                ReportPropertyChanging("DataOwnershipEnabled");
                // Null passes here because of the true argument, so clearing this flag is done by
                // assigning null.
                _DataOwnershipEnabled = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DataOwnershipEnabled");
                OnDataOwnershipEnabledChanged();
            }
        }
        private global::System.String _DataOwnershipEnabled;
        partial void OnDataOwnershipEnabledChanging(global::System.String value);
        partial void OnDataOwnershipEnabledChanged();

        /// <summary>
        /// XmlIgnore and SoapIgnore keep XmlSerializer and SOAP output from following the link into
        /// the master record. DataMember still sends it over DataContract serialization, and
        /// IsReference on the class keeps a back-reference from the master record from recursing
        /// without end.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_B1BizSettings_S_DatabaseMasterData", "S_DatabaseMasterData")]
        public WelriVel.S_DatabaseMasterData S_DatabaseMasterData
        {
            get
            {
                // Reads through the relationship manager on every call. The result reflects only
                // what the reference currently holds and may be null when the master record has
                // not been loaded into it. Assigning through the setter changes the relationship,
                // not the stored DatabaseID field of this class.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WelriVel.S_DatabaseMasterData>("RSPSrvModel.FK_S_B1BizSettings_S_DatabaseMasterData", "S_DatabaseMasterData").Value;
            }
            // Assigning an entity sets the reference's Value and replaces any current related
            // entity. Assigning null clears the relationship, unlike the
            // S_DatabaseMasterDataReference setter, which ignores null.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WelriVel.S_DatabaseMasterData>("RSPSrvModel.FK_S_B1BizSettings_S_DatabaseMasterData", "S_DatabaseMasterData").Value = value;
            }
        }
        /// <summary>
        /// Hidden from property grids by Browsable(false). It carries a DataMember so the whole
        /// EntityReference, not only the loaded entity, travels with a DataContract round trip.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<WelriVel.S_DatabaseMasterData> S_DatabaseMasterDataReference
        {
            // Returns the reference that the navigation property reads and writes through. Load
            // and IsLoaded on it fetch the master record and show whether it has been fetched.
            get
            {
                // The relationship name here is namespace-qualified, while the navigation
                // attribute gives namespace and name separately. Both must name the same
                // association, and the role string must match the end named in the model, or the
                // lookup fails at run time.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WelriVel.S_DatabaseMasterData>("RSPSrvModel.FK_S_B1BizSettings_S_DatabaseMasterData", "S_DatabaseMasterData");
            }
            set
            {
                // A null assignment does nothing and leaves the current reference in place, so it
                // cannot be used to detach the master record. InitializeRelatedReference is the
                // path DataContract deserialization takes to restore the reference that was
                // serialized with the entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<WelriVel.S_DatabaseMasterData>("RSPSrvModel.FK_S_B1BizSettings_S_DatabaseMasterData", "S_DatabaseMasterData", value);
                }
            }
        }
    }
}
