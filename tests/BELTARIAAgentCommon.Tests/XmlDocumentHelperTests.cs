/*
 * Checks that text with characters from 0 to 31 survives ASCIIHelper.ConvertTo followed by
 * ConvertBack. It also checks that XML loaded through LoadXmlContent and reversed with
 * XmlDocumentHelper.ConvertBack equals the input.
 */
using System.Xml;
using BELTARIA.Agent.Common.Utilities;
using Xunit;

namespace BELTARIAAgentCommon.Tests
{
    public class XmlDocumentHelperTests
    {
        // Result XML holding control characters is loaded with them masked and restored unchanged.
        [Fact]
        public void ControlCharactersOfAResultRoundTripUnchanged()
        {
            // Characters 1, 31 and 16 lie at the low end, the high end and the middle of the 0 to
            // 31 range passed below.
            string text = "a\u0001b\u001Fc\u0010d";
            Assert.Equal(text, ASCIIHelper.ConvertBack(ASCIIHelper.ConvertTo(text, 0, 31), 0, 31));

            XmlDocument doc = new XmlDocument();
            doc.LoadXmlContent("<Result>" + text + "</Result>");
            Assert.Equal("<Result>" + text + "</Result>", XmlDocumentHelper.ConvertBack(doc.DocumentElement.OuterXml));
        }
    }
}
