/*
 * Models one IBase_PartnerMasterData row as an Entity Framework entity keyed by the string
 * PartnerNumber, with PartnerName, MarketUnit and CountryID as further required columns. Setters
 * report to the change tracker around each write and reject null for the non-key columns through
 * SetValidValue. The key setter acts only when the new string differs from the current one.
 * CreateIBase_PartnerMasterData assigns all four columns through those setters.
 */
namespace WelriVel
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="IBase_PartnerMasterData")]
    [global::System.Serializable()]
    public class IBase_PartnerMasterData : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Primitive Properties
    
        /// <summary>
        /// PartnerNumber, a string, is the entity key here, so the compare-before-report pattern
        /// applies to a string instead of an int.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PartnerNumber
        {
            get
            {
                return _PartnerNumber;
            }
            set
            {
                // The != operator compares strings by value, ordinally and case-sensitively:
                // setting "P1" over "P1" does nothing, while "p1" over "P1" is reported. On a
                // fresh object _PartnerNumber is null, so assigning null skips the block and
                // SetValidValue never gets to reject it.
                if (_PartnerNumber != value)
                {
                    ReportPropertyChanging("PartnerNumber");
                    // A differing non-null value passes. A null value reaches this line only when
                    // the current key is not null, and then it throws a ConstraintException.
                    _PartnerNumber = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("PartnerNumber");
                }
            }
        }
        /// <summary>
        /// This holds the key value; it starts null, which is why the null case above passes
        /// silently.
        /// </summary>
        private string _PartnerNumber;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PartnerName
        {
            get
            {
                return _PartnerName;
            }
            set
            {
                ReportPropertyChanging("PartnerName");
                // PartnerName, MarketUnit and CountryID are required and report on every
                // assignment.
                _PartnerName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PartnerName");
            }
        }
        private string _PartnerName;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MarketUnit
        {
            get
            {
                return _MarketUnit;
            }
            set
            {
                ReportPropertyChanging("MarketUnit");
                _MarketUnit = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("MarketUnit");
            }
        }
        private string _MarketUnit;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CountryID
        {
            get
            {
                return _CountryID;
            }
            set
            {
                ReportPropertyChanging("CountryID");
                _CountryID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("CountryID");
            }
        }
        private string _CountryID;

        #endregion

        #region Factory Method
    
        /// <summary>
        /// Create a new IBase_PartnerMasterData object.
        /// </summary>
        /// <param name="partnerNumber">Initial value of the PartnerNumber property.</param>
        /// <param name="partnerName">Initial value of the PartnerName property.</param>
        /// <param name="marketUnit">Initial value of the MarketUnit property.</param>
        /// <param name="countryID">Initial value of the CountryID property.</param>
        public static IBase_PartnerMasterData CreateIBase_PartnerMasterData(string partnerNumber, string partnerName, string marketUnit, string countryID)
        {
            // All four properties are required, so the factory sets every column the type has.
            IBase_PartnerMasterData iBase_PartnerMasterData = new IBase_PartnerMasterData();
            // Called with a null partnerNumber, this line neither changes nor throws anything, so
            // the returned object can carry a null key.
            iBase_PartnerMasterData.PartnerNumber = partnerNumber;
            iBase_PartnerMasterData.PartnerName = partnerName;
            iBase_PartnerMasterData.MarketUnit = marketUnit;
            iBase_PartnerMasterData.CountryID = countryID;
            return iBase_PartnerMasterData;
        }

        #endregion

    }

    #endregion

}
