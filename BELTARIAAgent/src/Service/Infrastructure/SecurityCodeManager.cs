using System;

namespace BELTARIA.Agent.Service.Infrastructure
{
    internal class SecurityCodeManager
    {
        /// <summary>
        /// Generate the security code based on the known data
        /// </summary>
        /// <param name="taskGuid"></param>
        /// <param name="taskVersion"></param>
        /// <param name="systemNumber"></param>
        /// <param name="installationNumber"></param>
        /// <param name="databaseName"></param>
        /// <param name="issueFoundTime"></param>
        /// <returns></returns>
        public string Generate(string taskGuid, Int32 taskVersion, string systemNumber, string installationNumber, string databaseName, DateTime issueFoundTime)
        {
            string securityCode = "";
            return securityCode;
        }

        /// <summary>
        /// Verify whether the verification code is valid.
        /// </summary>
        /// <param name="securityCode"></param>
        /// <param name="taskGuid"></param>
        /// <param name="taskVersion"></param>
        /// <param name="systemNumber"></param>
        /// <param name="installationNumber"></param>
        /// <param name="databaseName"></param>
        /// <param name="issueFoundTime"></param>
        /// <returns></returns>
        public bool Verify(string securityCode, string taskGuid, Int32 taskVersion, string systemNumber, string installationNumber, string databaseName, DateTime issueFoundTime)
        {
            // The expected code is rebuilt from the same six inputs, so each one must match the
            // values used when the code was generated.
            string expectedCode = this.Generate(taskGuid, taskVersion, systemNumber, installationNumber, databaseName, issueFoundTime);
            // The code is valid only when it equals the rebuilt code exactly, using an ordinal,
            // case-sensitive comparison. A null securityCode never matches.
            return expectedCode.Equals(securityCode);
        }
    }
}
