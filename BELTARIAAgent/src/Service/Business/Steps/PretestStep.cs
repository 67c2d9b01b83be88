/*
 * Runs a pre-upgrade database test for a package and company and keeps its XML result. At
 * construction it groups the step under "PreUpgrade Test Result" and attaches a rating to the
 * "Result" column. The rating script maps the column value to 3, 2 or 1, which are paired with the
 * excellent, acceptable and poor descriptions. Execute reads PackageId from the parameter manager
 * by task guid, takes the company from the database context, calls DoPretest and stores the second
 * element of its result. Errors become the result message and are not rethrown.
 */
using System;

using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;


namespace BELTARIA.Agent.Service.Business.Steps
{
    internal class PretestStep : InternalStep
    {
        #region Constructor
        /// <summary>
        /// Group and ColumnRating are set on the passed entity itself, so anything else holding
        /// that entity sees them too.
        /// </summary>
        public PretestStep(Task task, StepEntity stepEntity)
            : base(task, stepEntity)
        {
            //combine preupgrade and pretest result
            StepEntity.Group = "PreUpgrade Test Result";
            StepEntity.ColumnRating.Add("Result", new RatingEntity
            {
                Script = RatingScripts,
                Poor = new RatingDescriptionEntity
                {
                    Description = PoorDesc,
                    Solution = "",
                },
                Acceptable = new RatingDescriptionEntity { 
                    Description = AcceptableDesc,
                    Solution = "",
                },
                Excellent = new RatingDescriptionEntity { 
                    Description = ExcellentDesc,
                    Solution = "",
                },
                GeneralDescription = "",
                Name = "Preupgrade Rating",
                Title = "Rating"
            });
        }
        #endregion

        /// <summary>
        /// Once ${this_column} holds the column value, "Succeed" returns 3, "Warning" or "Skipped"
        /// returns 2, and anything else, such as "Failed" or an empty value, returns 1.
        /// </summary>
        private const string RatingScripts =
        "declare @testResult nvarchar(100);\r\n" +
        "set @testResult = '${this_column}';\r\n" +
        "\r\n" +
        "if('Succeed' = @testResult)\r\n" +
        "begin\r\n" +
        "return 3;\r\n" +
        "end\r\n" +
        "\r\n" +
        "if('Warning' = @testResult or 'Skipped' = @testResult)\r\n" +
        "begin\r\n" +
        "return 2;\r\n" +
        "end\r\n" +
        "\r\n" +
        "return 1;\r\n";

        private const string ExcellentDesc =
            "No database issues detected. Database is ready for upgrade.";

        private const string AcceptableDesc =
            "Pre-upgrade Database Test produced warning(s). " +
            "See the list of checks with status \"Warning\" for detailes. " +
            "Explanation of possible cause and its solution can be found in related SAP Note. " +
            "Silent upgrade of the database is not possible untill the issues are resolved. " +
            "Interactive upgrade with standard Upgrade Wizard is still possible if the warnings are manually confirmed.";
        
        private const string PoorDesc = 
            "Pre-upgrade Database Test encountered error(s). " +
            "See the list of checks with status \"Warning\" for detailes. " +
            "Explanation of possible cause and its solution can be found in related SAP Note. " +
            " Upgrade of the database is not possible untill the issues are resolved.";

        #region Execute

                     /// <summary>
        /// Performs the pretest check.
        /// </summary>
        /// <param name="context">The <see cref="RSP.Agent.Service.Business.Steps.StepExecutionContext">StepExecutionContext</see>.</param>
        /// <returns>A <see cref="RSP.Agent.Service.Business.Steps.StepExecutionResult">StepExecutionResult</see> that describes the result.</returns>
        protected override StepExecutionResult Execute(StepExecutionContext context)
        {
            try
            {
                // A missing or non-numeric PackageId makes int.Parse throw, and the catch below
                // records that; the value 0 is rejected separately.
                int packageId = int.Parse(AgentController.Current.ParameterManager[this.Task.Guid, "PackageId"]);
                // A context that is not a database context gives null here, and reading Company
                // throws, which the catch below also records.
                CompanyEntity company = (context as DatabaseTaskStepExecutionContext).Company;
                
                if (packageId == 0)
                    throw new InvalidOperationException("Parameter @PackageId is not initialized.");
                if (company == null)
                    throw new InvalidOperationException("Company has not been passed as a parameter for DBTask.");

                // Only the element at index 1 of DoPretest's result is kept as the step's XML
                // result.
                this.strXmlStepResult = AgentController.Current.DoPretest(packageId, company.ID)[1];
            }
            catch (Exception e)
            {
                // The error is not rethrown, unlike the backup and restore steps, so the step
                // still returns an execution result, with the exception as its message.
                SetResultMessage(e);
            }
            return this.GetExecutionResult();
		}
        #endregion
    }
}
