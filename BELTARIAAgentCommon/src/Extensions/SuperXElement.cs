/*
 * Produces stripped copies of XML elements and measures serialized size; only copies are changed,
 * never the element passed in.
 */
using System.Linq;
using System.Xml.Linq;


namespace BELTARIA.Agent.Common.Extensions
{
    public static class SuperXElement
    {
        public static long GetLength(this XElement xElement)
        {
            if (xElement == null)
            {
                return 0;
            }
            return xElement.ToString().Length;
        }

        /// <summary>
        /// Copies the parent, finds the first child whose serialized text equals this element and
        /// removes that child's nodes, keeping its attributes and all siblings; without a parent it
        /// returns null.
        /// </summary>
        public static XElement GetParentAndSelf(this XElement xElement)
        {
            if (xElement.Parent != null)
            {
                XElement Parent = new XElement(xElement.Parent);
                XElement Current = Parent.Elements().FirstOrDefault(it => it.ToString() == xElement.ToString());
                if (Current != null)
                {
                    Current.RemoveNodes();
                }
                return Parent;
            }
            return null;
        }

        public static XElement GetSelf(this XElement xElement)
        {
            XElement self = new XElement(xElement);
            self.RemoveNodes();
            return self;
        }

    }
}
