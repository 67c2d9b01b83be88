/*
 * Holds the attributes of one task result and renders them on demand as a result profile XML, with
 * the task result text in RESULT_DATA as Base64. Each Payload() call builds a new
 * ResuleProfileTempt. The fields are assigned only in the constructor, so repeated calls give the
 * same text.
 */
namespace BELTARIA.Agent.Service.Business.Channel.Payload
{
    class UnstructurePayload : PayloadTempt
    {
        /// <summary>
        /// These fields are kept unchanged until Payload() runs; fileExtstring ends up in FILE_EXT
        /// and taskResult in RESULT_DATA.
        /// </summary>
        private string taskGUID;
        private string taskVersion;
        private string systemNumber;
        private string taskName;
        private string taskCategory;
        private string taskStatus;
        private string fileName;
        private string fileExtstring;
        private string taskResult;

        public UnstructurePayload(
                                  string taskGUID,
                                  string taskVersion,
                                  string systemNumber,
                                  string taskName,
                                  string taskCategory,
                                  string taskStatus,
                                  string fileName,
                                  string fileExtstring,
                                  string taskResult)
            : base()
        {
            this.taskGUID = taskGUID;
            this.taskVersion = taskVersion;
            this.systemNumber = systemNumber;
            this.taskName = taskName;
            this.taskCategory = taskCategory;
            this.taskStatus = taskStatus;
            this.fileName = fileName;
            this.fileExtstring = fileExtstring;
            this.taskResult = taskResult;
        }

        /// <summary>
        /// 带有 Task Attributes信息的数据体
        /// </summary>
        public override string Payload()
        {
            // isBase64 is true, so RESULT_DATA holds the Base64 of taskResult's UTF-8 bytes.
            // Because this override replaces the base Payload(), PayloadBase64 compresses and
            // encodes this whole profile rather than the unused base template.
            ResuleProfileTempt profile = new ResuleProfileTempt(taskGUID,
                                                                taskVersion,
                                                                systemNumber,
                                                                taskName,
                                                                taskCategory,
                                                                taskStatus,
                                                                fileName,
                                                                fileExtstring,
                                                                true,
                                                                new SimpleTempt(taskResult));
            return profile.Payload();
        }
    }
}
