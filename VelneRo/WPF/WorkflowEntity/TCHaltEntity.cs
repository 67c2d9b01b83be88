/*
 * Wraps a HaltEntity for the property grid, with WithError as a True or False choice and
 * ErrorMessage as text. ErrorMessage is meant to be editable only when WithError is true.
 * SetReadOnly uses reflection to flip the private isReadOnly field of the ReadOnlyAttribute on the
 * ErrorMessage property descriptor, and both the getter and the setter of WithError call it.
 * Turning WithError off clears the stored message. ToTree adopts the displayed statement and
 * returns its node.
 */
using BELTARIA.Studio.WPF.Helper;
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;
using BELTARIA.Studio.Class;

using System.ComponentModel;
using System.Reflection;

using PropertyTools.DataAnnotations;
using BrowsableAttribute = PropertyTools.DataAnnotations.BrowsableAttribute;
using ReadOnlyAttribute = PropertyTools.DataAnnotations.ReadOnlyAttribute;

namespace BELTARIA.Studio.WPF.WorkflowEntity
{
    class TCHaltEntity : TCEntity
    {

        public TCHaltEntity()
        {
            haltEntity = new HaltEntity();
        }

        [BrowsableAttribute(false)]
        public override string Name
        {
            get
            {
                return "halt";
            }

            set
            { }
        }

        private HaltEntity haltEntity;
        [BrowsableAttribute(false)]
        public HaltEntity HaltEntity
        {
            get
            {
                return haltEntity;
            }
            set
            {
                haltEntity = value;
            }
        }


        private void SetReadOnly(bool ReadOnly)
        {
            Type reaOnlyAttrType = typeof(PropertyTools.DataAnnotations.ReadOnlyAttribute);            

            // The descriptor is taken from the type rather than from this object, so the flag is
            // changed on the type's attribute.
            PropertyDescriptor pd = TypeDescriptor.GetProperties(typeof(TCHaltEntity))["ErrorMessage"];
            AttributeCollection actCollection = pd.Attributes;                     
            // If the private field is not found, the lookup returns null and the flag is left
            // unchanged.
            FieldInfo fiIsReadOnly = reaOnlyAttrType.GetField("isReadOnly", BindingFlags.NonPublic | BindingFlags.CreateInstance | BindingFlags.Instance);                       
            
            if (fiIsReadOnly != null)            
                fiIsReadOnly.SetValue(actCollection[reaOnlyAttrType], ReadOnly);
           
        }

        [BrowsableAttribute(false)]
        public List<string> BoolStringOptions
        {
            get
            {
                List<string> data = new List<string>();
                data.Add("True");
                data.Add("False");
                return data;
            }
        }

        [BrowsableAttribute(true)]
        [ItemsSourceProperty("BoolStringOptions")]    
        public string WithError
        {
            get
            {                
                // Each read also resets the read-only flag, keeping it in step with the stored
                // WithError value.
                if (haltEntity.WithError == true)
                {                  
                    SetReadOnly(false);
                }
                else
                {
                    SetReadOnly(true);
                }

                return haltEntity.WithError.ToString();
            }

            set
            {
                // Only the exact text True counts; anything else stores false.
                haltEntity.WithError = value == "True" ? true : false;
                if (haltEntity.WithError == false)
                {
                    // Turning the error off discards the message and locks the field. The
                    // ErrorMessage change is raised in both branches so the grid reloads it.
                    haltEntity.ErrorMessage = null;
                    SetReadOnly(true);
                }
                else
                {
                    SetReadOnly(false);                                      
                }
                OnPropertyChanged("ErrorMessage");
            }
        }       

        [BrowsableAttribute(true)]
        [ReadOnlyAttribute(false)]
        public string ErrorMessage
        {
            get
            {
                return haltEntity.ErrorMessage;
            }
            set
            {
                // Null or empty values are ignored, so the message can't be cleared through this
                // setter. When WithError is false, a non-empty value clears the message and calls
                // the setter again with empty text, which this check then ignores.
                if (value != null && value.Length > 0 )
                {                                        
                    if (haltEntity.WithError == false)
                    {
                        haltEntity.ErrorMessage = null;
                        ErrorMessage = "";
                    }
                    else
                        haltEntity.ErrorMessage = value;
                }                                  
            }
        }

        #region ITCEntity Members

        public override System.Windows.Controls.TreeViewItem ToTree(WorkflowStatementEntity entity)
        {
            // The cast throws InvalidCastException if entity is not a HaltEntity.
            haltEntity = (HaltEntity)entity;
            return CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.Halt, this);
        }

        #endregion

       
    }
}
