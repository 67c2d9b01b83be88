/*
 * Builds the XML text of a task result profile: nine elements holding task identity, system
 * number, status, file details and the result data. The result data comes from another payload and
 * can be Base64-encoded. The private constructor sets the template and the public one fills every
 * placeholder at once, so Payload() returns finished XML.
 */
using System;

namespace BELTARIA.Agent.Service.Business.Channel.Payload
{
    /// <summary>
	/// Upload to SAP: result profile template
	/// </summary>
	class ResuleProfileTempt : PayloadTempt
    {
        /// <summary>
        /// Private, so instances only come from the public constructor, which fills the template
        /// right after this runs.
        /// </summary>
        private ResuleProfileTempt()
            : base()
        {
            // Placeholders {0} to {8} follow the order of the public constructor's arguments, and
            // {8} is kept for the embedded result data.
            payloadTemplate = "<TASK_RESULT>\r\n"
            + "\t<TASK_GUID>{0}</TASK_GUID>\r\n"
            + "\t<TASK_VERSION>{1}</TASK_VERSION>\r\n"
            + "\t<SYSTEM_NUMBER>{2}</SYSTEM_NUMBER>\r\n"
            + "\t<TASK_NAME>{3}</TASK_NAME>\r\n"
            + "\t<TASK_CATEGORY>{4}</TASK_CATEGORY>\r\n"
            + "\t<TASK_STATUS>{5}</TASK_STATUS>\r\n"
            + "\t<FILE_NAME>{6}</FILE_NAME>\r\n"
            + "\t<FILE_EXT>{7}</FILE_EXT>\r\n"
            + "\t<RESULT_DATA>{8}</RESULT_DATA>\r\n"
            + "</TASK_RESULT>";
        }

        /// <summary>
		/// Upload to SAP : Result XML
		/// </summary>
		/// <param name="taskGUID"></param>
		/// <param name="systemNumber"></param>
		/// <param name="taskName"></param>
		/// <param name="taskCategory"></param>
		/// <param name="isBase64"></param>
		/// <param name="embededPayload"></param>
		public ResuleProfileTempt(string taskGUID,
                                               string taskVersion,
                                           string systemNumber,
                                           string taskName,
                                           string taskCategory,
                                           string taskStatus,
                                           string fileName,
                                           string fileExt,
                                           bool isBase64,
                                           PayloadTempt embededPayload)
            : this()
        {
            // Only the format string is parsed, so braces inside the argument values cause no
            // error. When isBase64 is true, RESULT_DATA holds only Base64 characters whatever the
            // embedded payload contains.
            payloadTemplate = String.Format(payloadTemplate,
                                            taskGUID,
                                            taskVersion,
                                            systemNumber,
                                            taskName,
                                            taskCategory,
                                            taskStatus,
                                            fileName,
                                            fileExt,
                                            EmbedPayloadConvert(isBase64, embededPayload));
        }
    }
}
