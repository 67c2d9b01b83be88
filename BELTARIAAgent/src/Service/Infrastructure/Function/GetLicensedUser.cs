/*
 * Script function, taking no arguments, that pushes as text a user limit read from the B1 license
 * file set in B1ServerConfig. It pushes 0 when the file is missing or holds no matching entry.
 */
namespace BELTARIA.Agent.Service.Infrastructure.Function
{
    using System.IO;
    using System.Text.RegularExpressions;
    using BELTARIA.Agent.Common.Logging;
    using BELTARIA.Agent.Service.Business.TaskManagement;
    using System.Collections.Generic;
    public class GetLicensedUser : AbstractFunction
    {
        public GetLicensedUser()
        {
            ParameterNumber = 0;
            Name = new string[] { "get_license_user_number", "$get_license_user_number" };
        }

        public override void Run(Stack<object> parameters, EvaluateContext cxt)
        {
            LogManager.Logger.Debug(string.Format("Get licensed user of product[{0}] in B1 system.", string.Empty));
            var licensedUser = 0;
            string licenseFilePath = AgentController.Current.B1ServerConfig.LicenseFilePath;
            string licenseFileContent = string.Empty;
            // An empty path skips File.Exists and goes straight to the warning.
            if (!string.IsNullOrEmpty(licenseFilePath) && File.Exists(licenseFilePath))
            {
                using (FileStream fs = new FileStream(licenseFilePath, FileMode.Open, FileAccess.Read))
                {
                    using (StreamReader sr = new StreamReader(fs))
                    {
                        licenseFileContent = sr.ReadToEnd();
                    }
                }
                // Matches SWPRODUCTNAME=PROFESSIONAL_MSS and the rest of its line, then a line
                // with SWPRODUCTTEXT=, then SWPRODUCTLIMIT= followed by digits, which are captured
                // as NUMBER.
                string pattern = @"
                                      (?=SWPRODUCTNAME=PROFESSIONAL_MSS)
                                      (.+)([\r,\n]*)
                                      (?=SWPRODUCTTEXT=(.+))
                                      (.+)([\r,\n]*)
                                      SWPRODUCTLIMIT=
                                      (?<NUMBER>\d+)";
                MatchCollection mc = Regex.Matches(licenseFileContent, pattern, RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);
                if (mc.Count > 0)
                {
                    // When several blocks match, each one overwrites the last, so the last block
                    // in the file wins. A limit too large for int makes int.Parse throw.
                    foreach (Match m in mc)
                    {
                        licensedUser = int.Parse(m.Groups["NUMBER"].Value);
                    }
                }
            }
            else
            {
                LogManager.Logger.Warning("Can not find the licensed file of B1 system.");
            }
            parameters.Push(licensedUser.ToString());
        }
    }
}
