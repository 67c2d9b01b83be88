using System.Configuration;

namespace BELTARIA.Agent.Common.Configuration
{
    /// <summary>
    /// 服务器列表属性括符
    /// </summary>
    public sealed class PropertyGroupCollection:ConfigurationElementCollection
    {
        /// <summary>
        /// 集成方法
        /// </summary>
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return ConfigurationElementCollectionType.AddRemoveClearMap;
            }
        }

        /// <summary>
        /// 索引器
        /// </summary>
        /// <param name="index">索引号</param>
        /// <returns>区域括符</returns>
        public PropertyCollection this[int index]
        {
            get
            {
                return (PropertyCollection)BaseGet(index);
            }
            // Replaces the element at the index by removing it first and then inserting the new
            // value at the same position.
            set
            {
                if (BaseGet(index) != null)
                    BaseRemoveAt(index);
                BaseAdd(index, value);
            }
        }

        /// <summary>
        /// 索引器
        /// </summary>
        /// <param name="index">索引号</param>
        /// <returns>区域括符</returns>
        public new PropertyCollection this[string index]
        {
            get
            {
                return BaseGet(index) as PropertyCollection;
            }
            // The assigned value, named after the key, replaces any existing one.
            set
            {
                if (BaseGet(index) != null)
                    Remove(this[index]);
                value.Name = index;
                BaseAdd(value);
            }
        }

        /// <summary>
        /// 增加一个元素
        /// </summary>
        /// <param name="element">待增加的元素</param>
        public void Add(PropertyCollection element)
        {
            BaseAdd(element);
        }

        /// <summary>
        /// 清空集合
        /// </summary>
        public void Clear()
        {
            BaseClear();
        }

        /// <summary>
        /// 创建一个新的元素(重写方法)
        /// </summary>
        /// <returns>ConfigurationElement</returns>
        protected override ConfigurationElement CreateNewElement()
        {
            return new PropertyCollection();
        }

        /// <summary>
        /// 获取元素的名称(重写方法)
        /// </summary>
        /// <param name="element">元素</param>
        /// <returns>元素名称</returns>
        protected override object GetElementKey(ConfigurationElement element)
        {
            // Elements are keyed by Name, so adding a second element with the same name collides
            // with the existing entry.
            return ((PropertyCollection)element).Name;
        }

        /// <summary>
        /// 移除一个元素
        /// </summary>
        /// <param name="element">待移除的元素</param>
        public void Remove(PropertyCollection element)
        {
            BaseRemove(element.Name);
        }

        /// <summary>
        /// 移除一个元素
        /// </summary>
        /// <param name="name">要删除项的键</param>
        public void Remove(string name)
        {
            BaseRemove(name);
        }

        /// <summary>
        /// 移除一个元素
        /// </summary>
        /// <param name="index">要删除的序号</param>
        public void RemoveAt(int index)
        {
            BaseRemoveAt(index);
        }
    }
}
