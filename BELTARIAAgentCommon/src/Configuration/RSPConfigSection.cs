/*
 * Defines a configuration section that holds a name, an optional description, a flat property list
 * and a list of named property groups. The one-key indexer and the Add, Clear and Remove methods
 * act only on the flat list, and the two-key indexer reaches into a group. IsReadOnly is
 * overridden to false, so values can be assigned even on a section taken from a loaded
 * configuration. RSPConfiguration.getRSPConfigSection creates new sections with the parameterless
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace BELTARIA.Agent.Common.Configuration
{
    public class RSPConfigSection : ConfigurationSection
    {
        public RSPConfigSection()
            : base()
        {
        }

        public override bool IsReadOnly()
        {
            return false;
        }

        public RSPConfigSection(string name)
            : base()
        {
            Name = name;            
        }        

        public RSPConfigSection(string name, string description)
            : base()
        {
            Name = name;
            Description = description;
        }

        /// <summary>
        /// This attribute is required, so a section stored without a name attribute fails to load.
        /// The parameterless constructor leaves it unset.
        /// </summary>
        [ConfigurationProperty("name", IsRequired = true)]
        public string Name
        {
            get { return (string)base["name"]; }
            set { base["name"] = value; }
        }

        [ConfigurationProperty("description", IsRequired = false)]
        public string Description
        {
            get { return (string)base["description"]; }
            set { base["description"] = value; }
        }

        /// <summary>
        /// AddItemName makes each flat entry appear as a property element in the XML instead of
        /// add.
        /// </summary>
        [ConfigurationProperty("propertyList", IsDefaultCollection = true)]
        [ConfigurationCollection(typeof(SimplePropertyCollection), AddItemName = "property")]
        public SimplePropertyCollection PropertyList
        {
            get { return (SimplePropertyCollection)base["propertyList"]; }
        }

        /// <summary>
        /// Each group appears as a propertyGroup element in the XML.
        /// </summary>
        [ConfigurationProperty("propertyGroupList", IsDefaultCollection = true)]
        [ConfigurationCollection(typeof(PropertyGroupCollection), AddItemName = "propertyGroup")]
        public PropertyGroupCollection PropertyGroupList
        {
            get { return (PropertyGroupCollection)base["propertyGroupList"]; }
        }

        public string this[string index]
        {
            // Delegates to the flat list: reading a missing name gives null, and writing one adds
            // it.
            get { return PropertyList[index]; }
            set { PropertyList[index] = value; }
        }

        /// <summary>
        /// The getter returns null when the group is missing, as the indexer on the group list
        /// does; the setter instead creates the group on first write.
        /// </summary>
        public string this[string group, string index]
        {
            get { PropertyCollection propertyGroup = PropertyGroupList[group]; return propertyGroup == null ? null : propertyGroup[index]; }
            set
            {
                PropertyCollection propertyGroup = PropertyGroupList[group];
                if (propertyGroup == null)
                {
                    // A new group is given its name and first value before it is added, so it
                    // enters the list complete. Example: this["g", "k"] = "v" on a section without
                    // group g creates g holding k = v.
                    propertyGroup = new PropertyCollection();
                    propertyGroup.Name = group;
                    propertyGroup[index] = value;
                    PropertyGroupList.Add(propertyGroup);
                }
                else
                {
                    propertyGroup[index] = value;
                }
            }
        }

        public bool ContainsProperty(string propertyName)
        {
            // This is a linear scan using string ==, so the match is ordinal and case-sensitive,
            // and it looks only in the flat list, not in the groups.
            foreach (PropertyElement prop in PropertyList)
            {
                if (prop.Name == propertyName)
                    return true;
            }
            return false;
        }

        public List<String> GetPropertyGroupNames()
        {
            // Names come back in collection order, and the list is empty when there are no groups.
            List<String> propNames = new List<string>();
            foreach ( PropertyCollection collection in PropertyGroupList)
            {
                propNames.Add(collection.Name);
            }
            return propNames;
        }

        public void Add(string name, string value, string description)
        {
            // Unlike the indexer, this always builds a new element and also sets its description.
            PropertyElement element = new PropertyElement(name, value, description);
            PropertyList.Add(element);            
        }

        public void Add(PropertyElement element)
        {
            PropertyList.Add(element);            
        }

        public void Clear()
        {
            PropertyList.Clear();
        }

        public void Remove(PropertyElement element)
        {
            PropertyList.Remove(element);
        }

        public void Remove(string name)
        {
            PropertyList.Remove(name);
        }
    }
}
