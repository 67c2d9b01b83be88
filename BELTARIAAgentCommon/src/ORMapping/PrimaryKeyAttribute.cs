/*
 * Marks the key property. Mapper handles it separately on insert and leaves it out of update SET
 * lists.
 */
using System;

namespace BELTARIA.Agent.Common.ORMapping
{
    /// <summary>
    /// 主键属性。
    /// 值是主键属性的实体属性对应的数据库列将被指定为主键。
    /// </summary>
    [Serializable]
    public class PrimaryKeyAttribute : Attribute
    {
        public PrimaryKeyAttribute()
            : base()
        {
        }
    }
}
