/*
 * Reads a constraints XML fragment rooted at Range or Set, to tell which kind it is and to pull
 * out its values. Every property reparses the string on each access, so a malformed fragment
 * throws XmlException from any of them. The derived classes check Type first and return false, an
 * empty list or an empty string when the fragment is not their kind.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace BELTARIA.Agent.Common.Entities
{
    public class ValueConstraints
    {
        protected string constraints = string.Empty;
        /// <summary>
        /// The string is kept as given and parsed only when a property is read.
        /// </summary>
        public ValueConstraints(string constraints)
        {
            this.constraints = constraints;
        }

        /// <summary>
        /// Range is tested before Set and both are judged from the root element, e.g.
        /// "&lt;Range&gt;&lt;From&gt;1&lt;/From&gt;&lt;/Range&gt;" gives None and "&lt;Set/&gt;"
        /// gives Set.
        /// </summary>
        public ConstraintsType Type
        {
            get
            {
                if (constraints == null || constraints == string.Empty)
                    return ConstraintsType.None;

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(constraints);

                // Range needs both From and To; Set needs a root Set element. Anything else is None.
                if (doc.SelectSingleNode("Range/From") != null && doc.SelectSingleNode("Range/To") != null)
                    return ConstraintsType.Range;
                else if (doc.SelectSingleNode("Set") != null)
                    return ConstraintsType.Set;

                return ConstraintsType.None;
            }
        }
    }

    public class SetConstraints : ValueConstraints
    {
        public SetConstraints(string constraints) : base(constraints)
        { 
        }
        /// <summary>
        /// True only when the Set element's first attribute, whatever its name, has exactly the
        /// value "true"; a value of "True" gives false. The XML is parsed twice, once inside Type.
        /// </summary>
        public bool Custimzable
        {
            get
            {
                if (Type == ConstraintsType.Set)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(constraints);

                    XmlNode node = doc.SelectSingleNode("Set");
                    // Type is Set only when the root is a Set element, so node is found here.
                    if (node != null && node.Attributes.Count > 0 && node.Attributes[0].Value == bool.TrueString.ToLower())
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Item texts in document order, untrimmed; a Set with no Item children yields an empty
        /// list.
        /// </summary>
        public IList<string> Items
        {
            get
            {
                IList<string> list = new List<string>();

                if (Type == ConstraintsType.Set)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(constraints);

                    XmlNodeList nodeList = doc.SelectNodes("Set/Item");
                    foreach (XmlNode node in nodeList)
                    {
                        list.Add(node.InnerText);
                    }
                }

                return list;
            }
        }
    }

    public class RangeConstraints : ValueConstraints
    {
        public RangeConstraints(string constraints) : base(constraints)
        {
        }

        /// <summary>
        /// Inner text of Range/From, untrimmed, or empty when the fragment is not a Range.
        /// </summary>
        public string From
        {
            get
            {
                if (Type == ConstraintsType.Range)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(constraints);

                    XmlNode node = doc.SelectSingleNode("Range/From");
                    if (node != null)
                        return node.InnerText;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Same as From, for Range/To.
        /// </summary>
        public string To
        {
            get
            {
                if (Type == ConstraintsType.Range)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(constraints);

                    XmlNode node = doc.SelectSingleNode("Range/To");
                    if (node != null)
                        return node.InnerText;
                }

                return string.Empty;
            }
        }
    }
}
