/*
 * Fixed English messages for failures around the SCLC language table. They cover connecting to the
 * server, checking that the table exists with a compatible structure, and deleting, uploading and
 * scanning language data.
 */
namespace SAP.JalbeVio.ResourceTools.TranslationTool
{
    /// <summary>
    /// Messages of the exceptions the server connection throws.
    /// </summary>
    static class Errors
    {
        public const string errSQLServerConnection = "Cannot connect to the server.";
        /// <summary>
        /// A server without the table has its own message, separate from one whose table exists
        /// with an unexpected structure.
        /// </summary>
        public const string errCustomTranslationNotSupported = "The server does not support custom translations (table SCLC is missing).";
        public const string errSCLCStructureNotCompatible = "The structure of table SCLC is not compatible.";
        public const string errSQLDelete = "Cannot delete the language from SCLC.";
        public const string errSQLUpload = "Cannot upload the language file to SCLC.";
        public const string errSQLScan = "Cannot read the language table SCLC.";
        public const string errSQLNoConnection = "There is no connection to the server.";
    }
}
