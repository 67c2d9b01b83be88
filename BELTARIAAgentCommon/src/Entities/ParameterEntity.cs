/*
 * Maps one parameter to the [Parameter] table and converts it to and from a Parameter XML element.
 * Persisted setters pass the backing field's name to base.UpdateProperty, except Value, which goes
 * through UpdateSensitiveProperty. Value and Constraints read back as empty strings rather than
 * null. Equals and Copy cover the same nine members and leave out TaskID, and LoadFromXml reads
 * the element shape ToXml writes, parsing enum names without regard to case.
 */
using System;
using System.Text;
using BELTARIA.Agent.Common.ORMapping;
using System.Data;
using System.Xml.Serialization;
using System.Xml;
using System.IO;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    [EntityMapping("[Parameter]")]
    public class ParameterEntity : DBEntity
    {
        private StateType state = StateType.None;
        [PropertyMapping("[State]", DbType.Int32)]
        public StateType State
        {
            get { return state; }
            set { base.UpdateProperty<StateType>("state", value); }
        }

        private ParameterType type = ParameterType.String;
        [PropertyMapping("[Type]", DbType.Int32)]
        public ParameterType Type
        {
            get { return type; }
            set { base.UpdateProperty<ParameterType>("type", value); }
        }

        private ExtensiveParameterType xType = ExtensiveParameterType.String;
        [PropertyMapping("[XType]", DbType.Int32)]
        public ExtensiveParameterType XType
        {
            get { return xType; }
            set { base.UpdateProperty<ExtensiveParameterType>("xType", value); }
        }

        private string name = null;
        [PropertyMapping("[Name]", DbType.String)]
        public string Name
        {
            get { return name; }
            set { base.UpdateProperty<string>("name", value); }
        }

        private string value = null;
        [PropertyMapping("[Value]", DbType.String)]
        public string Value
        {
            get
            {
                // A stored null reads as empty, so Equals treats a null value and "" as equal;
                // Constraints behaves the same way.
                if (value == null)
                    return string.Empty;

                return this.value;
            }
            set
            {
                // Routed through UpdateSensitiveProperty rather than UpdateProperty; no other
                // member of this class uses it.
                base.UpdateSensitiveProperty<string>("value", value);
            }
        }

        private string constraints = null;
        [PropertyMapping("[Constraints]", DbType.String)]
        public string Constraints
        {
            get
            {
                if (constraints == null)
                    return string.Empty;

                return this.constraints;
            }
            set { base.UpdateProperty<string>("constraints", value); }
        }

        private VisibilityType visibility = VisibilityType.ReadWrite;
        [PropertyMapping("[Visibility]", DbType.Int32)]
        public VisibilityType Visibility
        {
            get { return visibility; }
            set { base.UpdateProperty<VisibilityType>("visibility", value); }
        }

        private UserInterposalType userInterposal = UserInterposalType.Never;
        [PropertyMapping("[UserInterposal]", DbType.Int32)]
        public UserInterposalType UserInterposal
        {
            get { return userInterposal; }
            set { base.UpdateProperty<UserInterposalType>("userInterposal", value); }
        }

        private string description = null;
        [PropertyMapping("[Description]", DbType.String)]
        public string Description
        {
            get { return description; }
            set { base.UpdateProperty<string>("description", value); }
        }

        /// <summary>
        /// Not written by ToXml, not read by LoadFromXml, not compared by Equals and not carried
        /// over by Copy.
        /// </summary>
        private int taskID = 0;
        [PropertyMapping("[TaskID]", DbType.Int32)]
        public int TaskID
        {
            get { return taskID; }
            set { base.UpdateProperty<int>("taskID", value); }
        }

        /// <summary>
        /// Overload taking ParameterEntity, chosen only when the argument's static type is
        /// ParameterEntity; it does not override Equals(object). Strings compare ordinally, with
        /// Value and Constraints read through their null-to-empty getters.
        /// </summary>
        public bool Equals(ParameterEntity other)
        {
            if (other == null) return false;

            return (this.Name == other.Name
                && this.State == other.State
                && this.Type == other.Type
                && this.XType == other.XType
                && this.Value == other.Value
                && this.Constraints == other.Constraints
                && this.Visibility == other.Visibility
                && this.UserInterposal == other.UserInterposal
                && this.Description == other.Description);
        }

        /// <summary>
        /// Builds the new entity through the setters; its TaskID stays 0, and a null argument
        /// throws when its Name is read.
        /// </summary>
        public static ParameterEntity Copy(ParameterEntity other)
        {
            ParameterEntity newParameter = new ParameterEntity();
            newParameter.Name = other.Name;
            newParameter.State = other.State;
            newParameter.Type = other.Type;
            newParameter.XType = other.XType;
            newParameter.Value = other.Value;
            newParameter.Constraints = other.Constraints;
            newParameter.Visibility = other.Visibility;
            newParameter.UserInterposal = other.UserInterposal;
            newParameter.Description = other.Description;

            return newParameter;
        }

        /// <summary>
        /// Constraints goes in through WriteRaw, so it must already be a well-formed XML fragment
        /// or empty, and LoadFromXml reads it back with InnerXml. Value is escaped by
        /// WriteElementString, Description is wrapped in CDATA, and no XML declaration is written.
        /// </summary>
        public override StringBuilder ToXml()
        {
            using (StringWriter sw = new StringWriter())
            {
                using (XmlTextWriter writer = new XmlTextWriter(sw))
                {
                    writer.WriteStartElement("Parameter");
                    writer.WriteElementString("Name", Name);
                    writer.WriteElementString("State", State.ToString());
                    writer.WriteElementString("Type", Type.ToString());
                    writer.WriteElementString("XType", XType.ToString());
                    writer.WriteElementString("Value", Value);
                    writer.WriteStartElement("ValueConstraints");
                    writer.WriteRaw(Constraints);
                    writer.WriteEndElement();
                    writer.WriteElementString("Visibility", Visibility.ToString());
                    writer.WriteElementString("UserInterposal", UserInterposal.ToString());
                    writer.WriteStartElement("Description");
                    writer.WriteCData(Description);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.Flush();

                    return sw.GetStringBuilder();
                }
            }
        }

        /// <summary>
        /// Paths are relative to xmlNode, so it must be the Parameter element itself, unlike
        /// PackageEntity.LoadFromXml, which takes the parent. A null node does nothing and a
        /// missing child leaves that member unchanged. Enum.Parse throws on an unknown name and
        /// nothing here catches it, so members read earlier stay set.
        /// </summary>
        public override void LoadFromXml(XmlNode xmlNode)
        {
            if (xmlNode == null) return;

            XmlNode temp = null;
            temp = xmlNode.SelectSingleNode("Name");
            if (temp != null)
                this.Name = temp.InnerText.Trim();
            temp = xmlNode.SelectSingleNode("State");
            if (temp != null)
                this.State = (StateType)System.Enum.Parse(typeof(StateType), temp.InnerText.Trim(), true);
            temp = xmlNode.SelectSingleNode("Type");
            if (temp != null)
                this.Type = (ParameterType)System.Enum.Parse(typeof(ParameterType), temp.InnerText.Trim(), true);
            temp = xmlNode.SelectSingleNode("XType");
            if (temp != null)
                this.XType = (ExtensiveParameterType)System.Enum.Parse(typeof(ExtensiveParameterType), temp.InnerText.Trim(), true);
            temp = xmlNode.SelectSingleNode("Value");
            if (temp != null)
                this.Value = temp.InnerText.Trim();
            temp = xmlNode.SelectSingleNode("ValueConstraints");
            if (temp != null)
                this.Constraints = temp.InnerXml.Trim();
            temp = xmlNode.SelectSingleNode("Visibility");
            if (temp != null)
                this.Visibility = (VisibilityType)System.Enum.Parse(typeof(VisibilityType), temp.InnerText.Trim(), true);
            temp = xmlNode.SelectSingleNode("UserInterposal");
            if (temp != null)
                this.UserInterposal = (UserInterposalType)System.Enum.Parse(typeof(UserInterposalType), temp.InnerText.Trim(), true);
            temp = xmlNode.SelectSingleNode("Description");
            // InnerText yields the contents of the CDATA section that ToXml writes.
            if (temp != null)
                this.Description = temp.InnerText.Trim();
        }
    }
}
