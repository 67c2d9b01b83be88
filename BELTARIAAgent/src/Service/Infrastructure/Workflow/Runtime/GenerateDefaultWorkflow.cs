/*
 * Builds a workflow XML that calls each execute item once, in list order, and returns its Workflow
 * element.
 */
using System.Collections.Generic;
using System.Xml;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Service.Infrastructure.Workflow.Runtime
{
    public class GenerateDefaultWorkflow
    {
        public static XmlNode Compose(List<IExecuteItem> executeItemList)
        {
            LogManager.Logger.Debug("generate default workflow");
            string steps = string.Empty;

            foreach (IExecuteItem item in executeItemList)
            {
                // onerror-halt="false" keeps a failing step from stopping the ones after it. An
                // empty list yields an empty Main element.
                steps = string.Format("{0}<call-step name=\"{1}\" onerror-halt=\"false\"/>", steps, item.Name);
            }

            LogManager.Logger.Debug("generate default workflow:<Workflow><Main>{0}</Main></Workflow>", steps);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(string.Format("<Workflow><Main>{0}</Main></Workflow>", steps));
            return doc.SelectSingleNode("/Workflow");
        }
    }
}
