/*
 * Holds a flat map of PropertyElement entries keyed by Name and serves as a section's ungrouped
 * property list. Its items behave like those of PropertyCollection: string reads return null when
 * the name is absent, and string writes update or append. It has no name attribute of its own, so
 * it needs no save overrides.
 */
using System.Configuration;

namespace BELTARIA.Agent.Common.Configuration
{
    public class SimplePropertyCollection : ConfigurationElementCollection
    {
        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.AddRemoveClearMap; }
        }
        
        public PropertyElement this[int index]
        {
            get { return (PropertyElement)BaseGet(index); }
            set
            {
                // The old item is removed before BaseAdd(index, value) so the new item replaces it
                // in place instead of shifting it.
                if (BaseGet(index) != null) BaseRemoveAt(index);
                BaseAdd(index, value);
            }
        }
        public new string this[string index]
        {
            get{
                PropertyElement ret = BaseGet(index) as PropertyElement;
                if (ret == null)
                    return null;
                else
                    return ret.Value;
            }
            set
            {
                // Example: writing "Port" = "25" with no Port entry appends
                // PropertyElement("Port", "25") with no description; writing again changes only
                // Value.
                PropertyElement prop = BaseGet(index) as PropertyElement;
                if (prop != null)
                {
                    prop.Value = value;
                }
                else
                {
                    prop = new PropertyElement(index, value);
                    BaseAdd(prop);                    
                }
            }

        }
        
        public void Add(PropertyElement element)
        {
            BaseAdd(element);
        }

        public void Clear()
        {
            BaseClear();
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new PropertyElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((PropertyElement)element).Name;
        }

        public void Remove(PropertyElement element)
        {
            // Removal goes by Name, so the instance passed need not be the stored one.
            BaseRemove(element.Name);
        }

        public void Remove(string name)
        {
            BaseRemove(name);
        }

        public void RemoveAt(int index)
        {
            BaseRemoveAt(index);
        }
    }
}
