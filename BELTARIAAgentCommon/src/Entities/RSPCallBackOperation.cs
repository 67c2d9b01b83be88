/*
 * Callback operation kinds Add, Update, Delete and AddOrUpdate, numbered 0 to 3.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum RSPCallBackOperation
    {
        Add,
        Update,
        Delete,
        AddOrUpdate
    }
}
