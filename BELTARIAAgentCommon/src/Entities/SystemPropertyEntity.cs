/*
 * Maps one row of the [SystemProperty] table as a name and value pair. The properties are Name and
 * Value, but the columns are PropertyName and PropertyValue, and both setters go through
 * UpdateProperty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BELTARIA.Agent.Common.ORMapping;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// A named system-wide setting.
    /// </summary>
    [Serializable]
    [EntityMapping("[SystemProperty]")]
    public class SystemPropertyEntity : DBEntity
    {
        private string name;
        private string value;

        [PropertyMapping("[PropertyName]", DbType.String)]
        public string Name
        {
            get { return name; }
            set { UpdateProperty("name", value); }
        }

        [PropertyMapping("[PropertyValue]", DbType.String)]
        public string Value
        {
            get { return value; }
            set { UpdateProperty("value", value); }
        }
    }
}
