/*
 * Checks SQL script text with regular expressions: one method returns the first listed
 * data-changing or administrative keyword found, the other reports whether SELECT appears.
 */
using System;
using System.Text.RegularExpressions;

namespace BELTARIA.Studio.Class.Help
{
    public class ScriptValidator
    {
         /// <summary>
         /// IgnorePatternWhitespace drops the line breaks inside this literal; a keyword counts
         /// only between whitespace or the text's start and end.
         /// </summary>
         static string keyWords = @"(\s|\t|^)(UPDATE|
DELETE|INSERT|CREATE|DROP|ALTER|TRUNCATE|EXECUTE|EXEC|
GRANT|DENY|SHUTDOWN|BACKUP|RESTORE|SP_ADD\w*|SP_CHANGE\w*|
XP_CMDSHELL|SP_RENAME|SP_REMOTEOPTION|SP_PASSWORD|
SP_ATTACH_DB|SP_ATTACH_SINGLE_FILE_DB|SP_DETACH_DB|
SP_DBREMOVE|SP_BINDRULE|SP_DBOPTION|SP_PROCOPTION|
SP_SERVEROPTION|SP_SETNETNAME)(\s|\t|$|\r|\n)";

         public static string CheckValidation(string script)
         {
             Regex regex = new Regex(keyWords,
               RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
             Match match = regex.Match(script);
             while (match.Success)
             {
                 // Returns on the first match, with its surrounding whitespace: "x drop y" gives "
                 // drop ".
                 return match.Value;
             }
             return string.Empty;
         }

         public static bool CheckSelectPresented(string script)
         {
             Regex regex = new Regex("SELECT");
             // Uppercasing lets the case-sensitive pattern match any casing, even inside longer
             // words such as SELECTED.
             Match match = regex.Match(script.ToUpper());
             while (match.Success)
             {
                 return true;
             }
             return false;
         }
    }
}
