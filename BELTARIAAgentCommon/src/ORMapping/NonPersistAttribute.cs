/*
 * Marks an entity property that Mapper skips when it builds insert and update scripts and when it
 * loads from a reader.
 */
using System;

namespace BELTARIA.Agent.Common.ORMapping
{
    /// <summary>
    /// 非持久化属性。
    /// 值是非持久化属性的实体属性不被ORMapping工具映射到数据库，但可以进行正常的赋值与读取操作。
    /// </summary>
    [Serializable]
    public class NonPersistAttribute : Attribute
    {
        public NonPersistAttribute()
            : base()
        { }
    }
}
