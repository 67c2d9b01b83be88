/*
 * Represents one configuration entry: a required key name plus optional value and description
 * attributes, all held in the ConfigurationElement property bag. The two-argument constructor
 * leaves description unset. Both collections call the parameterless constructor from
 * CreateNewElement when they read XML.
 */
using System.Configuration;

namespace BELTARIA.Agent.Common.Configuration
{   
    public sealed class PropertyElement : ConfigurationElement
    {
        public PropertyElement()
        {            
        }

        public PropertyElement(string name, string value, string description)
        {
            Name = name;
            Value = value;
            Description = description;
        }

        public PropertyElement(string name, string value)
        {
            Name = name;
            Value = value;
            
        }

        /// <summary>
        /// Both collections' GetElementKey read this same Name, so it decides lookup and removal.
        /// </summary>
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }

        [ConfigurationProperty("value", IsRequired = false)]
        public string Value
        {
            get { return (string)this["value"]; }
            set { this["value"] = value; }
        }

        [ConfigurationProperty("description", IsRequired = false)]
        public string Description
        {
            get { return (string)this["description"]; }
            set { this["description"] = value; }
        }
    }
}
