/*
 * Declares internal edits to configuration files. Section definitions and fields are named by
 * config name, and XML elements are located by file name plus an XPath, or by a path with name and
 * value pairs. Eight edit methods return an int whose meaning the implementation defines, while
 * the three element updates return nothing and the two read methods return a string.
 */
namespace BELTARIA.Agent.Service.Upgrade
{
    interface IConfigUpdater
    {
        int AddSectionDefinition(string configName, string sectionName, string sectionType);
        int RemoveSectionDefinition(string configName, string sectionName);
        int UpdateSectionDefinition(string configName, string sectionName, string newSectionType);
        int AddField(string configName, string fieldName, string fieldValue);
        int RemoveField(string configName, string fieldName);
        int UpdateField(string configName, string fieldName, string newFieldValue);
        int AddElement(string xmlFileName, string parentNodeXPath, string elementName, string elementValue);
        int RemoveElement(string xmlFileName, string xpath);
        void UpdateElement(string filename, string path, string name, string value);
        void UpdateElementWithNewValue(string filename, string path, string name, string value, string newvalue);
        string ReadElement(string filename, string path, string name);
        void UpdateElementByField(string filename, string path, string name1, string value1, string name2, string value2);
        string ReadElementByField(string filename, string path, string name1, string value1, string name2);
    }
}
