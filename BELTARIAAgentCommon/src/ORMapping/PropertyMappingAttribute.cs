/*
 * Names the database column for an entity property, along with a DbType and a size. Only
 * properties can carry it. Mapper uses the column name, taken from the first such attribute on the
 * property.
 */
using System;
using System.Data;

namespace BELTARIA.Agent.Common.ORMapping
{
    /// <summary>
    /// 属性映射属性
    /// </summary>
    /// <remarks>
    /// <para>
    /// 使用此标签为实体属性指定与其对应的数据库列的信息。
    /// 该标签为跟Property绑在一起，但是注意，仅对基本类型的Property起效。
    /// </para>
    /// <para>
    /// 对于值为实体对象或对象列表的属性而言，目前不支持。
    /// </para>
    /// </remarks>
    [AttributeUsage(AttributeTargets.Property)]
    class PropertyMappingAttribute: Attribute
    {
        private string columnName = null;
        /// <summary>
        /// Stays DbType.String when the one- or two-argument forms do not set another type.
        /// </summary>
        private DbType databaseType = DbType.String;
        private Int32 size = 0; // Varchar类型数据的大小

        public string ColumnName
        {
            get { return columnName; }
        }

        public DbType DatabaseType
        {
            get { return databaseType; }
        }

        public Int32 Size
        {
            get { return size; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PropertyMappingAttribute(string columnName) : this(columnName, DbType.String)
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PropertyMappingAttribute(string columnName, DbType databaseType) : this(columnName, databaseType, 0)
        {

        }

        /// <summary>
        /// 构造函数，构造VarChar类型的数据条目
        /// </summary>
        public PropertyMappingAttribute(string columnName, DbType databaseType, Int32 size)
        {
            // The shorter constructors chain down to this one: (name) means (name, DbType.String,
            // 0), and (name, type) means (name, type, 0).
            this.columnName = columnName;
            this.databaseType = databaseType;
            this.size = size;
        }
    }
}
