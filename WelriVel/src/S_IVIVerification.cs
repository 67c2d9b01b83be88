/*
 * Maps one S_IVIVerification row of the RSPSrvModel Entity Framework model to a change-tracked
 * object with an integer key, a DatabaseID, a required result string and a link to one
 * S_DatabaseMasterData. Instances come from the factory or from the framework. Every setter
 * reports the edit to EntityObject's tracking and calls partial hooks before and after. The linked
 * master data is not held in a field; it is looked up in the RelationshipManager by relationship
 * name.
 */
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace WelriVel
{
    [Serializable]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="RSPSrvModel", Name="S_IVIVerification")]
    public partial class S_IVIVerification : EntityObject
    {
        /// <summary>
        /// Fills only the non-nullable columns; a null result string makes its setter throw before
        /// anything is returned.
        /// </summary>
        public static S_IVIVerification CreateS_IVIVerification(int id, int databaseID, string iVI_Verification_Result)
        {
            S_IVIVerification s_IVIVerification = new S_IVIVerification();
            s_IVIVerification.ID = id;
            s_IVIVerification.DatabaseID = databaseID;
            s_IVIVerification.IVI_Verification_Result = iVI_Verification_Result;
            return s_IVIVerification;
        }

        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // Only the key compares before writing, so assigning the same ID again raises no
                // notifications and runs no hooks, while the other setters report even an
                // unchanged value.
                if (_ID != value)
                {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private int _ID;
        /// <summary>
        /// Hooks without bodies here; if no other part of the class implements them, the language
        /// drops the calls.
        /// </summary>
        partial void OnIDChanging(int value);
        partial void OnIDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int DatabaseID
        {
            get
            {
                return _DatabaseID;
            }
            set
            {
                OnDatabaseIDChanging(value);
                ReportPropertyChanging("DatabaseID");
                _DatabaseID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DatabaseID");
                OnDatabaseIDChanged();
            }
        }
        private int _DatabaseID;
        partial void OnDatabaseIDChanging(int value);
        partial void OnDatabaseIDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string IVI_Verification_Result
        {
            get
            {
                return _IVI_Verification_Result;
            }
            set
            {
                OnIVI_Verification_ResultChanging(value);
                ReportPropertyChanging("IVI_Verification_Result");
                // Passing false makes SetValidValue reject null, so the result is required; an
                // empty string is still accepted.
                _IVI_Verification_Result = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("IVI_Verification_Result");
                OnIVI_Verification_ResultChanged();
            }
        }
        private string _IVI_Verification_Result;
        partial void OnIVI_Verification_ResultChanging(string value);
        partial void OnIVI_Verification_ResultChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep the related object out of XML and SOAP output, while
        /// DataMember keeps it in DataContract output.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RSPSrvModel", "FK_S_IVIVerification_S_DatabaseMasterData", "S_DatabaseMasterData")]
        public S_DatabaseMasterData S_DatabaseMasterData
        {
            get
            {
                // Returns null when the relationship manager holds no related S_DatabaseMasterData
                // for this entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_IVIVerification_S_DatabaseMasterData", "S_DatabaseMasterData").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_IVIVerification_S_DatabaseMasterData", "S_DatabaseMasterData").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<S_DatabaseMasterData> S_DatabaseMasterDataReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_IVIVerification_S_DatabaseMasterData", "S_DatabaseMasterData");
            }
            set
            {
                // A null assignment is ignored, so this setter cannot clear the link; it only
                // hands an existing reference object to the relationship manager, which
                // DataContract deserialization can use since the property is a DataMember.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<S_DatabaseMasterData>("RSPSrvModel.FK_S_IVIVerification_S_DatabaseMasterData", "S_DatabaseMasterData", value);
                }
            }
        }

        #endregion

    }
}
