/*
 * Reads the lower and upper bound of a range constraint from the XML text held by the
 * ValueConstraints base. Each getter parses that XML again on every read. It returns an empty
 * string when the constraint kind is not Range or the element is absent.
 */
using System;
using System.Xml;

namespace BELTARIA.Agent.Console.Views.RSPControl
{
    public class RangeConstraints : ValueConstraints
    {

        public RangeConstraints(string constraints)
            : base(constraints)
        {
        }

        public string From
        {
            get
            {
                if (this.Type == ConstraintsType.Range)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(this.constraints);
                    // The text is expected to have a root Range element with From and To children.
                    // For example, <Range><From>1</From><To>10</To></Range> gives From "1" and To
                    // "10". LoadXml throws XmlException on malformed text.
                    XmlNode node = doc.SelectSingleNode("Range/From");
                    if (node != null)
                    {
                        return node.InnerText;
                    }
                }
                return string.Empty;
            }
        }

        public string To
        {
            get
            {
                if (this.Type == ConstraintsType.Range)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(this.constraints);
                    XmlNode node = doc.SelectSingleNode("Range/To");
                    if (node != null)
                    {
                        return node.InnerText;
                    }
                }
                return string.Empty;
            }
        }

    }
}
