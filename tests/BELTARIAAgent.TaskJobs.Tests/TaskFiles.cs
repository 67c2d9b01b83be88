/*
 * Builds task definition XML as strings and files for the tests. Task wraps general data, a
 * validity block, parameters, a fixed non-recurring schedule, steps and workflow in one Definition
 * element, and Parameter and Step produce the pieces passed to it. Signed adds the checksum
 * processing instruction and the XML declaration, and Write stores the text where the import reads
 * it. Values are concatenated without escaping, so names, values and workflow must already be
 * valid XML text.
 */
using System.IO;
using System.Xml;
using BELTARIA.Agent.Service.Business.Utilities;

namespace BELTARIA.Agent.TaskJobs.Tests
{
    /// <summary>
    /// Task files in the shape the service reads (/Definition/Tasks/Task: General, Validity,
    /// Parameters, Steps, Workflow), signed with the checksum processing instruction the studio
    /// writes (hash of the Definition element).
    /// </summary>
    internal static class TaskFiles
    {
        /// <summary>
        /// Wildcards for the database type and for both ends of the version range, with both
        /// installation flags set to 1.
        /// </summary>
        public const string AnyValidity = "<Validity><DbTypes><DbType>*</DbType></DbTypes><RSPVersion><Version From=\"*\" To=\"*\"/></RSPVersion><InstallationTypes B1OnDemand=\"1\" B1OnPremise=\"1\"/></Validity>";

        public const string NoSchedule = "<Schedule RecurrenceType=\"None\" RecurrenceUnit=\"1\" StartTime=\"2026-01-01T00:00:00\" RangeStart=\"2026-01-01T00:00:00\" RangeEnd=\"2099-01-01T00:00:00\"/>";

        public static string Task(string guid, string name, string category, string parameters, string steps, string workflow, string validity = AnyValidity)
        {
            return "<Definition schema-version=\"2.0\"><Tasks><Task><General><Name>" + name + "</Name><GUID>" + guid + "</GUID><Category>" + category
                + "</Category><Version>1</Version><Status>New</Status><Priority>Medium</Priority><Description>" + name + "</Description></General>" + validity
                + "<Parameters>" + parameters + "</Parameters>" + NoSchedule + "<Steps>" + steps + "</Steps>" + workflow + "</Task></Tasks></Definition>";
        }

        public static string Parameter(string name, string type, string value)
        {
            return "<Parameter><Name>" + name + "</Name><Type>" + type + "</Type><Value>" + value + "</Value><Visibility>ReadWrite</Visibility></Parameter>";
        }

        public static string Step(string name, string type, string techType, string script, string inner = "")
        {
            // The script sits in a CDATA section, so SQL with quotes or angle brackets needs no
            // escaping, but it must not contain the CDATA end marker.
            return "<Step Name=\"" + name + "\" Type=\"" + type + "\" TechType=\"" + techType + "\"><Content><Script><![CDATA[" + script + "]]></Script></Content>" + inner + "</Step>";
        }

        /// <summary>
        /// The document with its checksum instruction before the Definition element.
        /// </summary>
        public static string Signed(string definition)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(definition);
            // The checksum is computed over the Definition element's OuterXml before anything is
            // inserted, and the result is placed as a processing instruction ahead of that
            // element.
            doc.InsertBefore(doc.CreateProcessingInstruction("checksum", TaskValidator.Current.GenerateChecksum(doc.DocumentElement.OuterXml)), doc.DocumentElement);
            // The declaration is inserted before FirstChild, which at this point is the checksum
            // instruction, so the declaration ends up first in the document.
            doc.InsertBefore(doc.CreateXmlDeclaration("1.0", "utf-8", null), doc.FirstChild);
            return doc.OuterXml;
        }

        public static string Write(string folder, string fileName, string content)
        {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, fileName);
            // Overwrites any file of the same name; the folder is created first so Write also
            // works on a clean run.
            File.WriteAllText(path, content);
            return path;
        }
    }
}
