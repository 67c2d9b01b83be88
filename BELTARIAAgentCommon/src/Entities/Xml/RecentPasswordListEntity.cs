/*
 * Holds recent password entries, each a Value and its CreateTime, and converts them to and from
 * the entity's XML document with the same element-per-entry scheme as the logon history; Items is
 * the list both directions use, and Sort orders it by time.
 */
using System.Collections.Generic;
using System.Xml;

namespace BELTARIA.Agent.Common.Entities.Xml
{
    /// <summary>
    /// The recently used password hashes kept in Config/RecentPasswordList.xml: a
    /// &lt;recentPasswordList&gt; root with one &lt;recentPassword Value CreateTime&gt; per entry.
    /// </summary>
    public class RecentPasswordListEntity : XmlFileEntity
    {
        private const string ItemElement = "recentPassword";

        private readonly List<RecentPassword> items = new List<RecentPassword>();

        public List<RecentPassword> Items
        {
            get { return items; }
        }

        protected override string FileName
        {
            get { return "RecentPasswordList.xml"; }
        }

        /// <summary>
        /// Orders by creation time, oldest first when ascending, newest first otherwise.
        /// </summary>
        public void Sort(bool ascending)
        {
            // Equal times may swap places because List.Sort is not stable.
            items.Sort((a, b) => ascending ? a.CreateTime.CompareTo(b.CreateTime) : b.CreateTime.CompareTo(a.CreateTime));
        }

        protected override void XmlToObject()
        {
            items.Clear();
            // A missing or empty CreateTime attribute makes XmlConvert.ToDateTime throw, and
            // matching covers recentPassword elements at any depth.
            foreach (XmlElement element in Document.DocumentElement.GetElementsByTagName(ItemElement))
            {
                items.Add(new RecentPassword
                {
                    Value = element.GetAttribute("Value"),
                    CreateTime = XmlConvert.ToDateTime(element.GetAttribute("CreateTime"), XmlDateTimeSerializationMode.RoundtripKind)
                });
            }
        }

        protected override void ObjectToXml()
        {
            XmlElement root = Document.DocumentElement;
            // The root is emptied of attributes and children, so entries removed from Items also
            // disappear from the document.
            root.RemoveAll();
            foreach (RecentPassword item in items)
            {
                XmlElement element = Document.CreateElement(ItemElement);
                element.SetAttribute("Value", item.Value);
                element.SetAttribute("CreateTime", XmlConvert.ToString(item.CreateTime, XmlDateTimeSerializationMode.RoundtripKind));
                root.AppendChild(element);
            }
        }
    }
}
