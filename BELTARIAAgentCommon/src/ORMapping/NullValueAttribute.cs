/*
 * Attaches a value to an entity property. Mapper passes it to the script helper as that field's
 * null value whenever the property is written.
 */
using System;

namespace BELTARIA.Agent.Common.ORMapping
{
    /// <summary>
    /// 空值属性。
    /// </summary>
    /// <remarks>
    /// 值是空值属性的实体属性，当其值为与空值属性的值为空时，在将实体属性设置值为空值属性的值。
    /// </remarks>
    class NullValueAttribute : Attribute
    {
        private object nullValue = null;

        public object NullValue
        {
            set { nullValue = value; }
            get { return nullValue; }
        }

        public NullValueAttribute(object nullValue)
            :base()
        {
            this.nullValue = nullValue;
        }
    }
}
