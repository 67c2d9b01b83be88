/*
 * Parses "[Key] = Value" entries out of the step content, fills a package entity from the
 * recognised keys and saves it through a package provider. When nothing matches, nothing is saved
 * and the step still succeeds. The static PrefillDataFrom copies a package script from one step
 * entity to another, blanking FastKey, FileName and Description.
 */
using BELTARIA.Agent.Service.Business.Tasks;
using System;
using System.Text.RegularExpressions;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Persisting;

namespace BELTARIA.Agent.Service.Business.Steps
{
    [StepBelongTo(TaskCategory.B1Update, TaskCategory.RSPUpdate)]
    public class PPMSStep : InternalStep
    {
        public PPMSStep(BELTARIA.Agent.Service.Business.Tasks.Task task, StepEntity stepEntity)
            : base(task, stepEntity)
        {
        }

        protected override StepExecutionResult Execute(StepExecutionContext context)
        {
            LogManager.Logger.Info(string.Format("Executing PPMS step[{0}]", Name));

            // A null entity or null content throws a plain Exception instead of a step exception.
            if (StepEntity == null || StepEntity.Content == null)
            {
                throw new Exception("Empty step");
            }

            //创建查找工具
            string patternValue = "\r\n([\\s]+)?" +
                                   "\r\n\\[" +
                                    "\r\n(?<KEY>[\\w,\\s]+)" +
                                   "\r\n\\]" +
                                   "\r\n([\\s]+)?" +
                                   "\r\n=" +
                                   "\r\n([\\s]+)?" +
                                   "\r\n(?<VALUE>[^\\r\\n]+)" +
                                   "\r\n([\\s]+)?" +
                                    "\r\n";

            //把文本给查找工具
            RegexOptions optionValue = ((RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace));
            // With IgnorePatternWhitespace, the CR LF pairs joined into the pattern are ignored,
            // so "[TotalSize] = 1024" matches with KEY "TotalSize" and VALUE "1024". Multiline has
            // no effect because the pattern has no anchors.
            var col = Regex.Matches(StepEntity.Content, patternValue, optionValue);

            if (col.Count > 0)
            {
                using (PackageProvider provider = new PackageProvider())
                {
                    PackageEntity packageEntity = new PackageEntity();

                    foreach (Match mathValue in col)
                    {
                        // Keys must match exactly and are case-sensitive, so "[Version ]" captures
                        // "Version " and is skipped. VALUE keeps trailing spaces before the line
                        // end. Unknown keys are ignored, and a repeated key lets the last value
                        // win.
                        if (mathValue.Groups["KEY"].Value == "Version") packageEntity.Version = mathValue.Groups["VALUE"].Value;
                        if (mathValue.Groups["KEY"].Value == "VersionNumber") packageEntity.VersionNumber = mathValue.Groups["VALUE"].Value;
                        if (mathValue.Groups["KEY"].Value == "Component") packageEntity.Component = mathValue.Groups["VALUE"].Value;
                        if (mathValue.Groups["KEY"].Value == "FastKey") packageEntity.FastKey = mathValue.Groups["VALUE"].Value;
                        if (mathValue.Groups["KEY"].Value == "Description") packageEntity.Description = mathValue.Groups["VALUE"].Value;
                        if (mathValue.Groups["KEY"].Value == "InfoURL") packageEntity.SAPNote = mathValue.Groups["VALUE"].Value;
                        // int.Parse, DateTime.Parse and Enum.Parse throw on malformed values,
                        // which aborts the step before Save is called.
                        if (mathValue.Groups["KEY"].Value == "TotalSize") packageEntity.TotalSize = int.Parse(mathValue.Groups["VALUE"].Value);
                        if (mathValue.Groups["KEY"].Value == "DownloadDate") packageEntity.DownloadDate = DateTime.Parse(mathValue.Groups["VALUE"].Value);
                        if (mathValue.Groups["KEY"].Value == "DownloadSize") packageEntity.DownloadSize = int.Parse(mathValue.Groups["VALUE"].Value);
                        if (mathValue.Groups["KEY"].Value == "PackageType") packageEntity.PackageType = (PackageType)Enum.Parse(typeof(PackageType), mathValue.Groups["VALUE"].Value);
                        if (mathValue.Groups["KEY"].Value == "UpgradeMode") packageEntity.UpgradeMode = (UpgradeMode)Enum.Parse(typeof(UpgradeMode), mathValue.Groups["VALUE"].Value);
                        // The value is ignored; any PackageStatus entry sets WaitforApprove.
                        if (mathValue.Groups["KEY"].Value == "PackageStatus") packageEntity.PackageStatus = PackageStatus.WaitforApprove;
                    }

                    provider.Save(packageEntity, false);
                }
            }

            LogManager.Logger.Info("Run PPMS step successfully");

            return this.GetExecutionResult();
        }

        public static void PrefillDataFrom(StepEntity from, StepEntity to)
        {
            PackageEntity entity = new PackageEntity();
            // Only the target's Script is replaced; the source entity is read and left unchanged.
            entity.LoadFromXml(from.Script);

            entity.FastKey = "";
            entity.FileName = "";
            entity.Description = "";

            to.Script = entity.ToXml().ToString();
        }
    }
}
