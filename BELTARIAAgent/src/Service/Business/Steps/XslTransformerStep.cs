/*
 * Step that turns an earlier step's result XML into an HTML report with a stylesheet. It expects
 * exactly three parameters: the name of the step whose last result is used, the stylesheet name,
 * and an output parameter that receives the HTML file's path. A report header built from the
 * database context is combined with the data, the untransformed combination is saved beside the
 * report, and the transformed HTML is written to the path. In special mode the stylesheet comes
 * from the agent; otherwise it comes from the stylesheet entity stored for this task.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.SLDProxy;

namespace BELTARIA.Agent.Service.Business.Steps
{
    [StepNotBelongTo(TaskCategory.ContentUploadRequest, TaskCategory.ContentUploadRequest, TaskCategory.System, TaskCategory.RSPUpdate)]
    class XslTransformerStep : InternalStep
    {
        public XslTransformerStep(Task task, StepEntity stepEntity)
            : base(task, stepEntity)
        {
        }

        protected override StepExecutionResult Execute(StepExecutionContext context)
        {
            LogManager.Logger.Info("XslTransformer executing, name = " + this.Name);

            List<StepParameterEntity> parameters = this.Parameters;
            // Any other count, including zero, fails the step before any file is written.
            if (parameters.Count != 3)
            {
                LogManager.Logger.Warning("Invalid step parameters");
                throw new StepParameterException();
            }

            // The first two references are read as input values; the third is written to and
            // receives the report path.
            string intermediateReport = this.GetRefParameter(parameters[0]).Value;
            string xsltName = this.GetRefParameter(parameters[1]).Value;
            
            ParameterEntity outputReport = this.GetRefParameter(parameters[2]);
            // The path is ReportsFolder, then the step name, then a compact timestamp, then
            // _report.html; the output parameter gets it before the files exist.
            string filePath = string.Format(Utility.ReportsFolder + "{0}{1}_report.html", this.Name, DateUtility.ToCompactString(DateTime.Now));
            outputReport.Value = filePath;
            
            // Get report header data.
            string reportHeaderData = RSPBizUtilities.GenerateDbStepReportHeader((DatabaseTaskStepExecutionContext)context);

            // Uses the latest result recorded for the named step.
            string reportData = context.GetLastResultByStepName(intermediateReport);

            // The untransformed input is kept as the report path plus .report.origin.xml, with the
            // header followed by the step data under one ReportData root.
            File.WriteAllText(filePath + ".report.origin.xml",
                string.Format("<ReportData>{0}{1}</ReportData>", reportHeaderData, reportData));
            
            string xsltFileContent = GetStylesheetContent(xsltName);
            // The header is passed separately from the data, and ReportData and //Step are handed
            // to the transformer as the root name and the node path.
            string resultHtmlContent = RSPBizUtilities.TransformMediateReport(xsltFileContent, reportData, "ReportData", "//Step", reportHeaderData);

            File.WriteAllText(filePath, resultHtmlContent);

            return this.GetExecutionResult();
        }

        private string GetStylesheetContent(string xsltName)
        {
            if (AgentController.Current.InSpecialMode)
                return AgentController.Current.GetStylesheetContentInSpecialMode(xsltName);
            else
            {
                using (EntityProvider<StylesheetEntity> stylesheetProvider = new EntityProvider<StylesheetEntity>())
                {
                    // Single quotes are doubled for the SQL string literal, and a null name
                    // becomes empty.
                    string safeXsltName = (xsltName ?? string.Empty).Replace("'", "''");
                    // Looks the stylesheet up by this step's TaskID and URI.
                    StylesheetEntity stylesheet = stylesheetProvider.GetEntity(string.Format(@"WHERE ""TaskID""={0} AND ""URI""='{1}'", this.TaskID, safeXsltName));
                    return stylesheet.Content;
                }
            }
        }
    }
}
