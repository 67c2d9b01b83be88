/*
 * Turns DBEntity subclasses into SQL text and fills entities from data readers, using reflection
 * over the entity's public properties and their mapping attributes. CreateInstance caches one
 * Mapper per entity type name in a static dictionary. The script methods collect column names from
 * PropertyMappingAttribute and values as FieldMappingData entries, then hand them to
 * MapScriptHelperFactory.Current for the database-specific SQL. Table and column names pass
 * through that helper's AdjustQuotesAndBrackets. Load reverses the path: it reads each mapped
 * column by its unquoted name and converts the value through MapHelper.
 */
using System;
using System.Data;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Common.ORMapping
{
    /// <summary>
    /// Mapper，负责将Entity映射到数据库上，执行各种CRUD操作，
    /// 以及对从存储过程返回的记录集中读取的数据对Entity赋值。
    /// Mapper为singleton，根据Entity类型生成。
    /// </summary>
    internal class Mapper
    {
        /// <summary>
        /// 日志对象
        /// </summary>
        private readonly ILogger logger = LogManager.Logger;

        /// <summary>
        /// 映射辅助工具
        /// </summary>
        MapHelper helper = new MapHelper();

        /// <summary>
        /// 实体的类型
        /// </summary>
        private Type entityType = null;

        /// <summary>
        /// 构造器
        /// </summary>
        public Mapper(Type entityType)
        {
            // Only subclasses of DBEntity are accepted. DBEntity itself fails IsSubclassOf, so it
            // is rejected too.
            if (entityType == null)
                throw new EntityException("Create mapper failed:Null entity type");

            if (!entityType.IsSubclassOf(typeof(DBEntity)))
                throw new EntityException("Create mapper failed:Not subclass of DBEntity type");

            this.entityType = entityType;
        }

        /// <summary>
        /// 静态成员
        /// </summary>
        private static Dictionary<string, Mapper> mappers = null;

        /// <summary>
        /// 静态成员的锁
        /// </summary>
        private readonly static object syncRoot = new object();

        /// <summary>
        /// 静态构造器
        /// </summary>
        static Mapper()
        {
            // Holds the mappers keyed by entity type Name. The dictionary is shared by all threads
            // and guarded by syncRoot.
            mappers = new Dictionary<string, Mapper>();
        }

        /// <summary>
        /// 创建mapper实例
        /// </summary>
        public static Mapper CreateInstance(Type entityType)
        {
            // 由于创建对象使用了静态集合，存在线程安全问题，以此锁定
            lock (syncRoot)
            {
                // The lookup and the add happen under the same lock, so concurrent callers for one
                // type name share a single Mapper.
                Mapper result = null;
                string key = entityType.Name;

                if (!mappers.ContainsKey(key))
                {
                    result = new Mapper(entityType);
                    mappers.Add(key, result);
                }
                else
                {
                    result = mappers[key];
                }

                return result;
            }
        }

        /// <summary>
        /// 构造出insert的脚本
        /// </summary>
        public string GetInsertScript(DBEntity entity)
        {
            return GetInsertScriptOld(entity);
        }


        public string GetInsertScriptOld(DBEntity entity)
        {
            // A key property is required before anything is built. The loop then takes the column
            // name and value of the property marked PrimaryKeyAttribute and keeps them out of the
            // field dictionary.
            PropertyInfo pkProperty = helper.GetKeyProperty(entityType);
            if (pkProperty == null)
                throw new EntityException("No Primary key property found in " + entityType.Name);

            Dictionary<string, FieldMappingData> data = new Dictionary<string, FieldMappingData>();

            PropertyInfo[] properties = entityType.GetProperties();

            string pkColumnName = "";
            object pkValue = null;
            foreach (PropertyInfo prop in properties)
            {
                // 是主键
                if (prop.GetCustomAttributes(typeof(PrimaryKeyAttribute), false).Length > 0)
                {
                    pkColumnName = GetColumnName(prop);
                    pkValue = prop.GetValue(entity, null);
                    continue;
                }

                // 是非持久属性
                if (prop.GetCustomAttributes(typeof(NonPersistAttribute), false).Length > 0)
                    continue;

                string columnName = GetColumnName(prop);
                object columnData = prop.GetValue(entity, null);

                object nullValue = GetNullValue(prop);

                PropertyInfo realProp = prop;

                // For a ChildEntity property, Ignore drops the property. SaveKey stores the
                // referenced entity's own key value and null value under this property's column;
                // when the child is null, the property's own value is stored. Other operations
                // keep the property value as it is.
                ChildEntityAttribute[] childEntityAttrs = prop.GetCustomAttributes(typeof(ChildEntityAttribute), false) as ChildEntityAttribute[];

                if (childEntityAttrs != null && childEntityAttrs.Length > 0)
                {
                    ChildEntityOperation op = childEntityAttrs[0].Operation;
                    if (op == ChildEntityOperation.Ignore)
                        continue;
                    else if (op == ChildEntityOperation.SaveKey)
                    {
                        DBEntity childEntity = prop.GetValue(entity, null) as DBEntity;
                        if (childEntity != null)
                        {
                            // The child's type must have a key property, because its value is read
                            // straight away.
                            realProp = helper.GetKeyProperty(childEntity.GetType());

                            columnData = realProp.GetValue(childEntity, null);
                            nullValue = GetNullValue(realProp);
                        }
                    }
                }

                // Dictionary.Add throws ArgumentException if two properties map to the same column
                // name.
                data.Add(columnName, new FieldMappingData(columnData, nullValue));
            }

            string scriptString = MapScriptHelperFactory.Current.GetInsertScript(GetTableName(), pkColumnName, pkValue, data);

            return scriptString;
        }

        /// <summary>
        /// Returns the NullValue of the first NullValueAttribute on the property, or null if it has
        /// none. The script helper receives this value with each field.
        /// </summary>
        private static object GetNullValue(PropertyInfo prop)
        {
            NullValueAttribute[] nullables = prop.GetCustomAttributes(typeof(NullValueAttribute), false) as NullValueAttribute[];
            object nullValue = null;
            if (nullables != null && nullables.Length > 0) nullValue = nullables[0].NullValue;
            return nullValue;
        }


        /// <summary>
        /// Build update string
        /// </summary>
        public string GetUpdateScript(DBEntity entity)
        {
            PropertyInfo pkProperty = helper.GetKeyProperty(entityType);
            if (pkProperty == null)
                throw new EntityException("No Primary key property found in " + entityType.Name);

            // The key is unboxed as int, so the primary key property must hold an int; otherwise
            // this throws.
            int key = (int)pkProperty.GetValue(entity, null);

            Dictionary<string, FieldMappingData> data = new Dictionary<string, FieldMappingData>();

            PropertyInfo[] properties = entityType.GetProperties();

            // 得到修改了的属性
            List<string> modifiedList = entity.DirtyFields;

            foreach (PropertyInfo prop in properties)
            {
                // ignore primary key
                if (prop.GetCustomAttributes(typeof(PrimaryKeyAttribute), false).Length > 0)
                    continue;

                // 说明该属性不是持久化属性，忽略
                if (prop.GetCustomAttributes(typeof(NonPersistAttribute), false).Length > 0)
                    continue;

                // When the entity reports IsDirty, only properties named in DirtyFields are
                // written. When it is not dirty, every persisted property is written.
                if (entity.IsDirty && !modifiedList.Contains(prop.Name))
                {
                    LogManager.Logger.Debug(string.Format("Property {0} is not modified, ignore it", prop.Name));
                    continue;
                }

                object nullValue = GetNullValue(prop);

                ChildEntityAttribute[] childEntityAttrs = prop.GetCustomAttributes(typeof(ChildEntityAttribute), false) as ChildEntityAttribute[];

                // Ignore children are skipped, and a SaveKeyList property must hold an IList.
                // Other child properties keep their own value here; there is no key substitution
                // as on insert.
                if (childEntityAttrs != null && childEntityAttrs.Length > 0)
                {
                    if (childEntityAttrs[0].Operation == ChildEntityOperation.Ignore)
                        continue;
                    if (childEntityAttrs[0].Operation == ChildEntityOperation.SaveKeyList && !(prop.GetValue(entity, null) is IList))
                        throw new EntityException("Not an entity list object, cannot save key list");
                }

                // 加入
                data.Add(GetColumnName(prop), new FieldMappingData(prop.GetValue(entity, null), nullValue));
            }

            // If no property qualifies, both helpers return an empty string instead of an UPDATE
            // statement.
            string scriptString = MapScriptHelperFactory.Current.GetUpdateScript(GetTableName(), data, GetColumnName(pkProperty), key);

            return scriptString;
        }

        /// <summary>
        /// 生成Delete脚本
        /// </summary>
        public string GetDeleteScript(DBEntity entity)
        {
            PropertyInfo pkProperty = helper.GetKeyProperty(entityType);
            if (pkProperty == null)
                throw new EntityException("No Primary key property found in " + entityType.Name);

            // The same int key rule applies as in GetUpdateScript.
            int key = (int)pkProperty.GetValue(entity, null);

            string scriptString = MapScriptHelperFactory.Current.GetDeleteScript(GetTableName(), GetColumnName(pkProperty), key);

            return scriptString;
        }

        /// <summary>
        /// 生成select脚本
        /// </summary>
        public string GetSelectScript(string whereClause, string havingClause, string groupByClause, string orderByClause)
        {
            string scriptString = MapScriptHelperFactory.Current.GetSelectScript(GetTableName(), whereClause, havingClause, groupByClause, orderByClause);

            return scriptString;
        }


        /// <summary>
        /// sortColumn is a property name that gets translated to its column. It must name a mapped
        /// public property: otherwise GetProperty returns null and GetColumnName then fails.
        /// </summary>
        public string GetSelectScript(int pageSize, int pageIndex, string whereClause, string sortColumn, bool ascending)
        {
            return MapScriptHelperFactory.Current.GetSelectScriptWithPaging(GetTableName(), pageSize, pageIndex, whereClause, GetColumnName(GetProperty(sortColumn)), ascending);
        }

        public string GetSelectScriptForParam(int pageSize, int pageIndex, string whereClause, string sortColumn, bool ascending)
        {
            return MapScriptHelperFactory.Current.GetSelectScriptWithPagingForParam(GetTableName(), pageSize, pageIndex, whereClause, GetColumnName(GetProperty(sortColumn)), ascending);
        }

        /// <summary>
        /// 得到实体类型指定名字的属性
        /// </summary>
        private PropertyInfo GetProperty(string propertyName)
        {
            // Matches public property names exactly, case-sensitively, and returns null when none
            // matches.
            PropertyInfo[] properties = entityType.GetProperties();

            foreach (PropertyInfo property in properties)
            {
                if (property.Name == propertyName)
                    return property;
            }

            return null;
        }

        public string GetFetchIDScript()
        {
            PropertyInfo pkProperty = helper.GetKeyProperty(entityType);
            if (pkProperty == null)
                throw new EntityException("No Primary key property found in " + entityType.Name);

            return MapScriptHelperFactory.Current.GetFetchIDScript(GetTableName(), GetColumnName(pkProperty));
        }

        public string GetCountScript()
        {
            return MapScriptHelperFactory.Current.GetCountScript(GetTableName());
        }

        public string GetUniqueCondition(DBEntity entity)
        {
            // Builds one entry per unique property, and the helper joins the entries with OR into
            // a WHERE clause.
            List<PropertyInfo> properties = helper.GetUniqueProperties(entityType);

            Dictionary<string, FieldMappingData> data = new Dictionary<string, FieldMappingData>();

            foreach (PropertyInfo prop in properties)
            {
                data.Add(GetColumnName(prop), new FieldMappingData(prop.GetValue(entity, null), GetNullValue(prop)));
            }

            return MapScriptHelperFactory.Current.GetUniqueCondition(data);
        }

        /// <summary>
        /// 从记录读取数据，用来给实体赋值
        /// </summary>
        public void Load(IDataReader reader, DBEntity entity)
        {
            // The reader must already be positioned on the row to load. Every persisted property
            // that is read needs a column in that row.
            PropertyInfo[] properties = entityType.GetProperties();

            foreach (PropertyInfo prop in properties)
            {
                if (prop.GetCustomAttributes(typeof(NonPersistAttribute), false).Length > 0)
                    // is not a persistable property
                    continue;

                ChildEntityAttribute[] childEntityAttrs = prop.GetCustomAttributes(typeof(ChildEntityAttribute), false) as ChildEntityAttribute[];

                object data;

                // Child-entity properties are loaded only for SaveKeyList on a generic type; other
                // child properties are left untouched.
                if (childEntityAttrs.Length > 0)
                {
                    // if this prperty is child entity
                    if (childEntityAttrs[0].Operation != ChildEntityOperation.SaveKeyList)
                        continue;

                    // 是primarykey list类型 

                    Type realType = prop.PropertyType;
                    if (!realType.IsGenericType)
                        continue;

                    Type[] paramTypes = realType.GetGenericArguments();

                    if (paramTypes == null || paramTypes.Length < 1)
                        throw new EntityException("Unsupported Property: " + prop.Name);

                    Type argumentType = paramTypes[0];

                    // 不是DBEntity类型
                    if (!helper.IsGenericTypeCompatible(argumentType, typeof(DBEntity)))
                    {
                        throw new EntityException("Unsupported Property to save key list, not a DBEntity list: " + prop.Name);
                    }

                    // The list instance must already exist on the entity. It is cleared and
                    // refilled rather than replaced.
                    IList list = prop.GetValue(entity, null) as IList;
                    if (list == null)
                    {
                        throw new EntityException("Not a DBEntity list object, cannot save key list");
                    }

                    // 先清空
                    list.Clear();

                    data = ReadData(reader, GetColumnName(prop));
                    // The column value is parsed into key strings. Each key becomes a new instance
                    // of the list's element type with only ID set, so that type needs a public
                    // parameterless constructor for Activator.
                    IList<string> keyList = helper.ParseFromDbValue(data, prop) as IList<string>;

                    foreach (string key in keyList)
                    {
                        // Each key must be an integer string; int.Parse throws FormatException
                        // otherwise.
                        int keyInt = int.Parse(key);
                        DBEntity dbEntity = Activator.CreateInstance(argumentType) as DBEntity;
                        if (dbEntity != null)
                        {
                            dbEntity.ID = keyInt;
                            list.Add(dbEntity);
                        }
                    }
                }
                else
                {
                    data = ReadData(reader, GetColumnName(prop));
                    // Plain properties receive the converted column value directly.
                    prop.SetValue(entity, helper.ParseFromDbValue(data, prop), null);
                }
            }

            // Marks the entity as coming from the database.
            entity.IsNew = false;
        }

        /// <summary>
        /// 脚本的引号或者方括号
        /// </summary>
        public string ScriptMark
        {
            get
            {
                // The characters that are trimmed from column names: the double quote and both
                // square brackets.
                return "\"[]";
            }
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        private object ReadData(IDataReader reader, string columnName)
        {
            // columnName可能会带引号或者方括号，不能直接用
            columnName = columnName.Trim(ScriptMark.ToCharArray());
            // Trimming strips these characters from both ends, so "NAME" and [NAME] are both read
            // as NAME.
            return reader[columnName];
        }

        /// <summary>
        /// 得到Entity的表名
        /// </summary>
        private string GetTableName()
        {
            // The table name comes from the first EntityMappingAttribute and is adjusted for the
            // current database; for example, [Orders] becomes "Orders" on HANA.
            EntityMappingAttribute[] mappings = entityType.GetCustomAttributes(typeof(EntityMappingAttribute), false) as EntityMappingAttribute[];
            if (mappings == null || mappings.Length < 1)
                throw new EntityException(string.Format("Entity type {0} is not marked O/R mapping", entityType.FullName));

            return MapScriptHelperFactory.Current.AdjustQuotesAndBrackets(mappings[0].TableName);
        }

        /// <summary>
        /// 得到属性的字段名，属性已经指定了打过OMapping标签
        /// </summary>
        private string GetColumnName(PropertyInfo property)
        {
            // Only the ColumnName of the first PropertyMappingAttribute is used, and it is
            // adjusted for the current database in the same way as the table name.
            PropertyMappingAttribute[] properties = property.GetCustomAttributes(typeof(PropertyMappingAttribute), false) as PropertyMappingAttribute[];

            if (properties == null || properties.Length < 1)
                throw new EntityException(
                    string.Format("Property {0} in entity type {1} is not marked O/R mapping",
                    property.Name,
                    entityType.FullName));

            return MapScriptHelperFactory.Current.AdjustQuotesAndBrackets(properties[0].ColumnName);
        }
    }
}
