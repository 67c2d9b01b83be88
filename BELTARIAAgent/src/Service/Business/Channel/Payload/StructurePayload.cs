/*
 * Rewrites a task result XML so that the whole Task is carried as escaped text inside one generic
 * step. The constructor removes every RatingDescriptor element and copies the Task's outer XML. It
 * then replaces everything under Task/Steps with a single GenericHC step. Payload passes the
 * rewritten document to SimpleTempt.
 */
using System;
using System.Xml;
using System.Security;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Service.Business.Channel.Payload
{
    class StructurePayload : PayloadTempt
    {
        /// <summary>
        /// Placeholders are {0} begin time, {1} end time and {2} the escaped Task XML in field1.
        /// The other 29 columns are always empty.
        /// </summary>
        private const string GenericHCTemplate = @"<Step Name=""GenericHC"" Group="""" Type=""Other"" Url="""" BeginTime=""{0}"" EndTime=""{1}"">
<Result Status=""Successful"" Rating=""Excellent"" Type=""Data"">
				<Row Id=""1"">
                    <Column Name=""field1"" Type=""nvarchar"">{2}</Column>
					<Column Name=""field2"" Type=""nvarchar""/>
					<Column Name=""field3"" Type=""nvarchar""/>
					<Column Name=""field4"" Type=""nvarchar""/>
					<Column Name=""field5"" Type=""nvarchar""/>
					<Column Name=""field6"" Type=""nvarchar""/>
					<Column Name=""field7"" Type=""nvarchar""/>
					<Column Name=""field8"" Type=""nvarchar""/>
					<Column Name=""field9"" Type=""nvarchar""/>
					<Column Name=""field10"" Type=""nvarchar""/>
					<Column Name=""field11"" Type=""nvarchar""/>
					<Column Name=""field12"" Type=""nvarchar""/>
					<Column Name=""field13"" Type=""nvarchar""/>
					<Column Name=""field14"" Type=""nvarchar""/>
					<Column Name=""field15"" Type=""nvarchar""/>
					<Column Name=""field16"" Type=""nvarchar""/>
					<Column Name=""field17"" Type=""nvarchar""/>
					<Column Name=""field18"" Type=""nvarchar""/>
					<Column Name=""field19"" Type=""nvarchar""/>
					<Column Name=""field20"" Type=""nvarchar""/>
					<Column Name=""field21"" Type=""nvarchar""/>
					<Column Name=""field22"" Type=""nvarchar""/>
					<Column Name=""field23"" Type=""nvarchar""/>
					<Column Name=""field24"" Type=""nvarchar""/>
					<Column Name=""field25"" Type=""nvarchar""/>
					<Column Name=""field26"" Type=""nvarchar""/>
					<Column Name=""field27"" Type=""nvarchar""/>
					<Column Name=""field28"" Type=""nvarchar""/>
					<Column Name=""field29"" Type=""nvarchar""/>
					<Column Name=""field30"" Type=""nvarchar""/>
                </Row>
</Result>
</Step>
";

        string systemNumber;
        string taskResult;

        public StructurePayload(string systemNumber, string taskResult)
        {
            this.systemNumber = systemNumber;
            // The default begin time is now, and it is replaced when any steps exist.
            string eventData = DateUtility.ToLocalInternalString(DateTime.UtcNow);
            XmlDocument toDoc = new XmlDocument();
            XmlDocumentHelper.LoadXmlContent(toDoc, taskResult);
            XmlNodeList ratings = toDoc.SelectNodes("//RatingDescriptor");
            foreach (XmlNode rating in ratings)
            {
                rating.ParentNode.RemoveChild(rating);
            }

            // The input must have a root Task element with a Steps child.
            XmlNode taskRootNode = toDoc.SelectSingleNode("/Task");
            XmlNode stepsRootNode = taskRootNode.SelectSingleNode("Steps");
            // This is captured before the Steps content is replaced, so the embedded copy still
            // holds the original steps, minus the ratings.
            string results = taskRootNode.OuterXml;
            XmlNodeList stepsNodes = stepsRootNode.SelectNodes("Step");
            string endTime = DateUtility.ToLocalInternalString(DateTime.UtcNow);
            int nodesCount = stepsNodes.Count;
            // With no steps, both times stay at the current time.
            if (nodesCount > 0)
            {
                eventData = stepsNodes[0].Attributes["BeginTime"].InnerText;
                // For example, with three steps, the begin time comes from step 0 and the end time
                // from step 2.
                endTime = stepsNodes[nodesCount -1].Attributes["EndTime"].InnerText;
            }

            // Escape turns markup characters into entities, so field1 holds the Task as text
            // rather than child nodes. Assigning InnerXml drops the original Step elements.
            stepsRootNode.InnerXml = string.Format(GenericHCTemplate, eventData, endTime, SecurityElement.Escape(results));
            this.taskResult = toDoc.InnerXml;
        }

        public override string Payload()
        {
            // A new SimpleTempt is built over the rewritten XML on each call.
            SimpleTempt st = new SimpleTempt(taskResult);
            return st.Payload();
        }
    }
}
