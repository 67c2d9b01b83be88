/*
 * Pairs a password value with the time it was created, as a simple get/set holder; unlike
 * LogonHistory it has no Serializable attribute.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using BELTARIA.Agent.Common.Constants;
using BELTARIA.Agent.Common.Entities.MemoryEntities;
using BELTARIA.Agent.Common.Utilities;


namespace BELTARIA.Agent.Common.Entities.Xml
{
    public class RecentPassword
    {
        #region Private Members
        private String value = "";
        /// <summary>
        /// The creation time is set to local DateTime.Now at construction and holds that moment
        /// until overwritten.
        /// </summary>
        private DateTime createTime = DateTime.Now;
        #endregion

        #region Constructors

        public RecentPassword()
        {

        }

        #endregion

        #region Public Properties

        public String Value
        {
            get
            {
                return value;
            }

            set
            {
                // The this. prefix is needed because the setter's implicit value parameter hides
                // the field of the same name; in the getter, value means the field.
                this.value = value;
            }
        }

        public DateTime CreateTime
        {
            get
            {
                return createTime;
            }

            set
            {
                createTime = value;
            }
        }

        #endregion

      
    }
}
