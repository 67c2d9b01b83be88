/*
 * Maps one row of the [SessionParameter] table, pairing a session ID and a parameter ID with a
 * string value. Each attribute names the column and its database type. Every setter goes through
 * UpdateProperty except Value, which uses UpdateSensitiveProperty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BELTARIA.Agent.Common.ORMapping;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// A parameter value kept for one task session.
    /// </summary>
    [Serializable]
    [EntityMapping("[SessionParameter]")]
    public class SessionParameterEntity : DBEntity
    {
        private int sessionID;
        private int parameterID;
        private string value;

        [PropertyMapping("[SessionID]", DbType.Int32)]
        public int SessionID
        {
            get { return sessionID; }
            set { UpdateProperty("sessionID", value); }
        }

        [PropertyMapping("[ParameterID]", DbType.Int32)]
        public int ParameterID
        {
            get { return parameterID; }
            set { UpdateProperty("parameterID", value); }
        }

        [PropertyMapping("[Value]", DbType.String)]
        public string Value
        {
            get { return value; }
            set { UpdateSensitiveProperty("value", value); }
        }
    }
}
