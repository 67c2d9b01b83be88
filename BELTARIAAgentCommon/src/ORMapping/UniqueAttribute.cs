/*
 * Marks an entity property as unique. The attribute carries no data, and only properties can carry
 * it.
 */
using System;

namespace BELTARIA.Agent.Common.ORMapping
{
    /// <summary>
    /// 唯一属性
    /// </summary>
    /// <remarks>
    /// 值是唯一属性的实体属性在数据库中有唯一属性标志，要求值不能与任何数据库中相同实体的同样属性的值相同。
    /// </remarks>
    [AttributeUsage(AttributeTargets.Property), Serializable]
    public class UniqueAttribute : Attribute
    {
        public UniqueAttribute() : base()
        {
        }
    }
}
