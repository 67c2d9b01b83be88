using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Infrastructure.Function;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Runtime;

namespace BELTARIA.Agent.Service.Business.Steps
{
    /// <summary>
    /// What a step sees of the task run: the evaluate context for its parameters, the runtime
    /// context of the workflow and the rating groups of the report.
    /// </summary>
    public class StepExecutionContext
    {
        private readonly EvaluateContext evaluateContext;
        private readonly List<GroupInfo> groupList = new List<GroupInfo>();

        public StepExecutionContext(EvaluateContext evaluateContext)
        {
            this.evaluateContext = evaluateContext;
        }

        public EvaluateContext EvaluateContext
        {
            get { return evaluateContext; }
        }

        /// <summary>
        /// Set when the workflow of the run starts.
        /// </summary>
        public RuntimeContext RuntimeContext { get; set; }

        public List<GroupInfo> GroupList
        {
            get { return groupList; }
        }

        /// <summary>
        /// The system number the result is reported under: the agent's.
        /// </summary>
        public virtual string SystemNumber
        {
            get { return AgentController.Current.GetAgentLevelSystemNumber(false); }
        }

        public string GetLastResultByStepName(string stepName)
        {
            return RuntimeContext == null ? string.Empty : RuntimeContext.GetLastResultByStepName(stepName);
        }
    }

    /// <summary>
    /// Context of a step run on a company database; with no company the agent's own database is
    /// the target.
    /// </summary>
    public class DatabaseTaskStepExecutionContext : StepExecutionContext
    {
        private readonly CompanyEntity company;

        public DatabaseTaskStepExecutionContext(EvaluateContext evaluateContext, CompanyEntity company)
            : base(evaluateContext)
        {
            this.company = company;
        }

        public CompanyEntity Company
        {
            get { return company; }
        }

        public string DbName
        {
            get { return company == null ? DatabaseHelper.RSPDatabaseName : company.DbName; }
        }

        public override string SystemNumber
        {
            get
            {
                if (company != null && company.UseSpecificSystemID)
                    return company.SystemNumber;
                return base.SystemNumber;
            }
        }

        /// <summary>
        /// The open data accesser of the context, if any.
        /// </summary>
        public DataAccesser DataAccesser { get; private set; }

        public DataAccesser CreateDataAccesser()
        {
            if (DataAccesser == null)
            {
                if (company == null)
                    DataAccesser = DataAccesserFactory.CreateRSPDataAccesser();
                else if (AgentController.Current.InSpecialMode)
                    DataAccesser = DataAccesserFactory.CreateCompanyDataAccesser(AgentController.Current.SpecialModeConnection, company.DbName);
                else
                    DataAccesser = DataAccesserFactory.CreateCompanyDataAccesser(AgentController.Current.GetB1ConnectionEntityByCompany(company), company.DbName);
            }
            return DataAccesser;
        }

        public void ReleaseDataAccesser()
        {
            if (DataAccesser != null)
            {
                DataAccesser.Dispose();
                DataAccesser = null;
            }
        }
    }

    /// <summary>
    /// Context of a step of a system task (no company).
    /// </summary>
    public class SystemTaskStepExecutionContext : StepExecutionContext
    {
        public SystemTaskStepExecutionContext(EvaluateContext evaluateContext) : base(evaluateContext)
        {
        }
    }

    /// <summary>
    /// Gives a step the context's data accesser for a using block: one the context already holds
    /// is used and left open, otherwise one is created and released at the end.
    /// </summary>
    public class StepExecutionContextWrapper : IDisposable
    {
        private readonly DatabaseTaskStepExecutionContext context;
        private readonly bool created;

        public StepExecutionContextWrapper(DatabaseTaskStepExecutionContext context)
        {
            this.context = context;
            created = context.DataAccesser == null;
            context.CreateDataAccesser();
        }

        public DataAccesser DataAccesser
        {
            get { return context.DataAccesser; }
        }

        public void Dispose()
        {
            if (created)
                context.ReleaseDataAccesser();
        }
    }

    /// <summary>
    /// The XML result of one step run (a Step element).
    /// </summary>
    public class StepExecutionResult
    {
        public StepExecutionResult(string resultXml)
        {
            ResultXml = resultXml;
        }

        public string ResultXml { get; set; }
    }
}
