/*
 * Scans SQL script text with regular expressions. One method returns the first listed
 * data-changing, schema-changing or system-procedure keyword that stands as a whole word. The
 * other reports whether SELECT appears.
 */
using System;
using System.Text.RegularExpressions;
using System.Data.SqlClient;

namespace BELTARIA.Studio.Class.Help
{
    public class ScriptValidator
    {
        /// <summary>
        /// IgnorePatternWhitespace drops the line breaks inside this literal, so the words on each
        /// line join one alternation. A keyword counts only when whitespace or the text's start or
        /// end bounds it.
        /// </summary>
        private static string keyWords = @"(\s|\t|^)(UPDATE|
DELETE|INSERT|CREATE|DROP|ALTER|TRUNCATE|EXECUTE|EXEC|
GRANT|DENY|SHUTDOWN|BACKUP|RESTORE|SP_ADD\w*|SP_CHANGE\w*|
XP_CMDSHELL|SP_RENAME|SP_REMOTEOPTION|SP_PASSWORD|
SP_ATTACH_DB|SP_ATTACH_SINGLE_FILE_DB|SP_DETACH_DB|
SP_DBREMOVE|SP_BINDRULE|SP_DBOPTION|SP_PROCOPTION|
SP_SERVEROPTION|SP_SETNETNAME)(\s|\t|$|\r|\n)";

        public static string CheckValidation(string script)
        {
            Regex regExp = new Regex(keyWords, RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase);
            Match match = regExp.Match(script);
            while(match.Success)
            {
                // The value keeps its bounding whitespace and original case: "select 1 drop table"
                // yields " drop ". An empty string means no keyword was found.
                return match.Value;
            }
            return string.Empty;
        }

        public static bool CheckSelectPresented(string script)
        {
            Regex regExp = new Regex(@"SELECT");
            // Uppercasing the script first makes this case-sensitive pattern match any casing.
            Match match = regExp.Match(script.ToUpper());
            while (match.Success)
            {
                return true;
            }
            return false;
        }
    }
}
