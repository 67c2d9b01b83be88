/*
 * Loads XML text after turning control characters that XML 1.0 rejects, codes 0-8, 11-12 and
 * 14-31, into "##X" markers. ConvertBack restores them in extracted text. Tab, line feed and
 * carriage return are left as they are.
 */
using System.Xml;
using System.IO;

namespace BELTARIA.Agent.Common.Utilities
{
    public static class XmlDocumentHelper
    {
        public static void LoadXmlContent(this XmlDocument xmlDoc, string xmlContent)
        {
            xmlContent = ASCIIHelper.ConvertTo(xmlContent, 0, 8);
            xmlContent = ASCIIHelper.ConvertTo(xmlContent, 11, 12);
            xmlContent = ASCIIHelper.ConvertTo(xmlContent, 14, 31);
            xmlDoc.LoadXml(xmlContent);
        }

        public static void LoadXmlFile(this XmlDocument xmlDoc, string filePath)
        {
            using (StreamReader sr = new StreamReader(filePath))
            {
                string content = sr.ReadToEnd();
                xmlDoc.LoadXmlContent(content);
            }
        }

        public static System.Xml.XPath.XPathDocument Read(string filePath)
        {
            using (StreamReader sr = new StreamReader(filePath))
            {
                string content = sr.ReadToEnd();
                content = ASCIIHelper.ConvertTo(content, 0, 8);
                content = ASCIIHelper.ConvertTo(content, 11, 12);
                content = ASCIIHelper.ConvertTo(content, 14, 31);
                using (StringReader stringReader = new StringReader(content))
                {
                    return new System.Xml.XPath.XPathDocument(stringReader);
                }
            }
        }

        /// <summary>
        /// Undoes the ranges in the reverse order of loading, with high codes first within each
        /// range. That way no shorter marker is restored out of a longer one such as "##X1F".
        /// </summary>
        public static string ConvertBack(string content)
        {
            content = ASCIIHelper.ConvertBack(content, 14, 31);
            content = ASCIIHelper.ConvertBack(content, 11, 12);
            content = ASCIIHelper.ConvertBack(content, 0, 8);
            return content;
        }
    }
}
