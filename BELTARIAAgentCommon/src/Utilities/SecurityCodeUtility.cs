/*
 * Derives a code from six task and system fields, and checks a supplied code by regenerating it
 * from the same fields.
 */
using System.Text;

namespace BELTARIA.Agent.Common.Utilities
{
    public static class SecurityCodeUtility
    {
        public static string GenerateSecurityCode(
            string taskGuid,
            string taskVersion,
            string systemNumber,
            string installationNumber,
            string databaseName,
            string executionKey
        )
        {
            // The header, each label text and the field order are all part of the text handed to
            // HashCryptographer.Encrypt; changing any of them may stop earlier codes from
            // verifying.
            StringBuilder stringBuilder = new StringBuilder("Security Code Generator");
            stringBuilder.AppendLine();
            // AppendLine with a null value adds only the line break, so null and empty fields give
            // the same code.
            stringBuilder.Append("Task GUID =").AppendLine(taskGuid);
            stringBuilder.Append("Task Version =").AppendLine(taskVersion);
            stringBuilder.Append("System Number =").AppendLine(systemNumber);
            stringBuilder.Append("Installation Number=").AppendLine(installationNumber);
            stringBuilder.Append("Database Name =").AppendLine(databaseName);
            stringBuilder.Append("Issue Found Time =").AppendLine(executionKey);
            return BELTARIA.Agent.Common.Utilities.Security.Cryptographer.HashCryptographer.Encrypt(stringBuilder.ToString());
        }

        public static bool VerifySecurityCode(
            string securityCode,
            string taskGuid,
            string taskVersion,
            string systemNumber,
            string installationNumber,
            string databaseName,
            string executionKey
        )
        {
            string code = GenerateSecurityCode(
                taskGuid,
                taskVersion,
                systemNumber,
                installationNumber,
                databaseName,
                executionKey
                );
            // Exact, case-sensitive string comparison of the two codes.
            return securityCode == code;

        }
    }
}
