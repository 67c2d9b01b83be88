/*
 * Checks user input strings with static methods: one or several e-mail addresses against fixed
 * regular expressions, integer text with int.TryParse, and whether a database name is the common
 * database for a server type. The methods share no state.
 */
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using System;
using System.Text.RegularExpressions;

namespace BELTARIA.Agent.Console.Utility
{
    /// <summary>
    /// 校验工具
    /// </summary>
    public class ValidateUtility
    {
        /// <summary>
        /// 邮箱校验
        /// </summary>
        private const string REGEX_EMAIL = @"^\b[\w\.%$+-]+@[\w\.-]+\.[\w]{2,}\b\s*$";


        /// <summary>
        /// 邮箱集合校验：以分号分隔，允许以分号结尾
        /// </summary>
        private const string REGEX_EMAIL_RECIPIENTS = @"^(\b[\w\.%$+-]+@[\w\.-]+\.[\w]{2,}\b\s*;\s*)*(\b[\w\.%$+-]+@[\w\.-]+\.[\w]{2,}\b\s*;?\s*)$";


        /// <summary>
        /// 验证E-mail格式
        /// </summary>
        /// <param name="email">email</param>
        /// <returns>email格式</returns>
        public static bool ValidateEmail(string email)
        {
            // The anchored pattern needs a word character first, an @, a dotted domain ending in
            // at least two word characters, and allows trailing but not leading whitespace; a null
            // argument makes Match throw.
            Regex emailExPress = new Regex(REGEX_EMAIL);
            Match match = emailExPress.Match(email);
            return match.Success;
        }


        /// <summary>
        /// 验证RecipientEmail格式
        /// </summary>
        /// <param name="text">email</param>
        /// <returns>email格式</returns>
        public static bool ValidateEmailRecipients(string text)
        {
            Regex ex = new Regex(REGEX_EMAIL_RECIPIENTS);
            Match match = ex.Match(text);
            return match.Success;
        }


        /// <summary>
        /// 判断字符串是否是整数
        /// </summary>
        public static bool ValidateInteger(string text)
        {
            if (string.IsNullOrEmpty(text))
                return false;
            int val = 0;
            // Overflow such as "2147483648" returns false; surrounding whitespace and a sign are
            // accepted.
            return int.TryParse(text, out val);
        }



        /// <summary>
        /// 是否Common库
        /// </summary>
        /// <param name="checkExact">精确匹配，用于字段有效性检查、上传中的DBName检查</param>
        public static bool IsCommonDBName(string dbName, DbServerType dbType, bool checkExact)
        {
            // Exact mode compares case-sensitively; prefix mode uppercases first, so
            // "sbo-common_x" matches for every server type except the one tested first.
            if(checkExact)
            {
                return (dbType == DbServerType.HANA && dbName == "SBOCOMMON")
                   || (dbType != DbServerType.HANA && dbName == "SBO-COMMON");
            }
            else
            {
                if (dbType == DbServerType.HANA)
                    return dbName.ToUpper().StartsWith("SBOCOMMON");
                else
                    return dbName.ToUpper().StartsWith("SBO-COMMON");
            }
        }
    }
}
