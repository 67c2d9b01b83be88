/*
 * Holds a named group of name/value PropertyElement entries in a map keyed by each element's Name.
 * The string indexer is the main way in: a read returns null for a missing name, and a write
 * changes an existing entry's Value or appends a new entry. The Unmerge and SerializeElement
 * overrides keep the group's own name attribute when it is saved.
 */
using System.Configuration;

namespace BELTARIA.Agent.Common.Configuration
{
    public class PropertyCollection : ConfigurationElementCollection
    {
        public PropertyCollection()
        {

        }

        public PropertyCollection(string name)
        {
            Name = name;
        }

        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)base["name"]; }
            set { base["name"] = value; }
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            // AddRemoveClearMap lets the XML use add, remove and clear directives and gives key
            // lookup through GetElementKey.
            get { return ConfigurationElementCollectionType.AddRemoveClearMap; }
        }

        public PropertyElement this[int index]
        {
            get { return (PropertyElement)BaseGet(index); }
            set
            {
                // The old item is removed first so that BaseAdd(index, value) replaces the slot
                // instead of pushing the old item down.
                if (BaseGet(index) != null) BaseRemoveAt(index);
                BaseAdd(index, value);
            }
        }

        /// <summary>
        /// new hides the base string indexer. Example: a write to "Port" when no entry has that
        /// name appends PropertyElement("Port", value) with no description; a second write changes
        /// only its Value.
        /// </summary>
        public new string this[string index]
        {
            get{
                PropertyElement ret = BaseGet(index) as PropertyElement;
                if (ret == null)
                    return null;
                return ret.Value;
            }
            set
            {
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

        /// <summary>
        /// Mono's collection unmerge (run on save) copies only the items, not the collection's own
        /// attributes, so the saved copy of a group would lose its name.
        /// </summary>
        protected override void Unmerge(ConfigurationElement sourceElement, ConfigurationElement parentElement, ConfigurationSaveMode saveMode)
        {
            base.Unmerge(sourceElement, parentElement, saveMode);
            PropertyCollection source = sourceElement as PropertyCollection;
            // Name is filled only when it is empty, so a name already set on this copy is never
            // overwritten.
            if (source != null && string.IsNullOrEmpty(Name))
                Name = source.Name;
        }

        /// <summary>
        /// Mono's collection serializer writes only the items, not the collection's own
        /// attributes, so a saved group would lose its name; there the name is written first.
        /// </summary>
        protected override bool SerializeElement(System.Xml.XmlWriter writer, bool serializeCollectionKey)
        {
            bool wroteName = false;
            // Type.GetType("Mono.Runtime") is null outside Mono, so this branch runs only there.
            // It is skipped when serializeCollectionKey asks for just the key.
            if (writer != null && !serializeCollectionKey && !string.IsNullOrEmpty(Name) && System.Type.GetType("Mono.Runtime") != null)
            {
                writer.WriteAttributeString("name", Name);
                wroteName = true;
            }
            // The method returns true when only the name was written, so the group still counts as
            // serialized even with no items.
            return base.SerializeElement(writer, serializeCollectionKey) || wroteName;
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new PropertyElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Items are keyed by Name, and both the string indexer and Remove(string) depend on
            // this key.
            return ((PropertyElement)element).Name;
        }

        public void Remove(PropertyElement element)
        {
            // Removal goes by Name, so any stored element with that name is removed, not only this
            // instance.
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
