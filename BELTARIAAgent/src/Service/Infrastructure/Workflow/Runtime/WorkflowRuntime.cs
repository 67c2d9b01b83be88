using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.Steps;
using BELTARIA.Agent.Service.Infrastructure.Function;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;

namespace BELTARIA.Agent.Service.Infrastructure.Workflow.Runtime
{
    /// <summary>
    /// An error raised by the workflow itself (missing step, endless sub recursion, halt with
    /// error, bad statement).
    /// </summary>
    [Serializable]
    public class WFRuntimeException : Exception
    {
        public WFRuntimeException(string message) : base(message)
        {
        }

        /// <param name="messageFormat">Message with {0} for the argument.</param>
        /// <param name="argument">The step or sub the error is about.</param>
        /// <param name="profile">The task the workflow belongs to.</param>
        public WFRuntimeException(string messageFormat, string argument, string profile)
            : base(string.Format(messageFormat, argument) + (string.IsNullOrEmpty(profile) ? string.Empty : " [" + profile + "]"))
        {
            Profile = profile;
        }

        public string Profile { get; private set; }
    }

    /// <summary>
    /// A sub (or Main) while it runs: its entity, the error handler its call-sub named and the sub
    /// that called it.
    /// </summary>
    public class SubWorkflow
    {
        public SubWorkflow(SubWorkflowEntity subWfEntity, OnErrorEntity errorHandlerFromCallStatement, SubWorkflow caller)
        {
            SubWfEntity = subWfEntity;
            ErrorHandlerFromCallStatement = errorHandlerFromCallStatement;
            Caller = caller;
        }

        public SubWorkflowEntity SubWfEntity { get; private set; }

        public OnErrorEntity ErrorHandlerFromCallStatement { get; private set; }

        public SubWorkflow Caller { get; private set; }

        public string Name
        {
            get { return SubWfEntity.Name; }
        }
    }

    /// <summary>
    /// The stack of subs being performed; used to refuse a call-sub that would recurse.
    /// </summary>
    public class WorkflowStack<T> : Stack<T> where T : SubWorkflow
    {
        public bool CheckCircle(string subName)
        {
            return this.Any(sub => sub.Name == subName);
        }

        /// <summary>
        /// The sub names from the top of the stack down to the given sub.
        /// </summary>
        public IList<string> GetCircle(string subName)
        {
            List<string> circle = new List<string>();
            foreach (T sub in this)
            {
                circle.Add(sub.Name);
                if (sub.Name == subName)
                    break;
            }
            return circle;
        }
    }

    /// <summary>
    /// Base of the statements that may hand an error to an onerror-step handler.
    /// </summary>
    public abstract class OnError
    {
        /// <summary>
        /// Runs the handler step and appends its result; an error of the handler is thrown to the
        /// caller.
        /// </summary>
        protected void OnErrorToStep(RuntimeContext context, OnErrorEntity handler)
        {
            IExecuteItem executeItem = context.GetExecuteItem(handler.HandlerName);
            if (executeItem == null)
                throw new WFRuntimeException(Properties.RSPAgentService.WF_Runtime_CannotFindStep, handler.HandlerName, context.Profile);

            context.SetCurrentStep = (Step)executeItem;
            try
            {
                executeItem.Run(context);
                context.AppendResult(executeItem.Name, DateTime.Now, context.CurrentExecuteItemIsPersistent, executeItem.GetResultXml());
            }
            catch (Exception e)
            {
                context.AppendResult(executeItem.Name, DateTime.Now, context.CurrentExecuteItemIsPersistent, executeItem.GetExceptionXml(e));
                throw;
            }
        }
    }

    public class Continue : IPerformable
    {
        private ContinueEntity continueEntity;

        public Continue(ContinueEntity continueEntity)
        {
            this.continueEntity = continueEntity;
        }

        public void Perform(SubWorkflow subWorkflow, WorkflowStack<SubWorkflow> processStack, WorkflowEntity workflowEntity,
            RuntimeContext context)
        {
            context.LoopContinue = true;
        }
    }

    /// <summary>
    /// Evaluates the return value; the calling call-sub stores it and leaves the sub.
    /// </summary>
    public class Return : IPerformable
    {
        private ReturnEntity returnEntity;

        public Return(ReturnEntity returnEntity)
        {
            this.returnEntity = returnEntity;
        }

        public void Perform(SubWorkflow subWorkflow, WorkflowStack<SubWorkflow> processStack, WorkflowEntity workflowEntity,
            RuntimeContext context)
        {
            returnEntity.ReturnValue = context.Evaluator.ConsolidateParameter(returnEntity.Value);
            LogManager.Logger.Debug("Perform return {0}", returnEntity.ReturnValue);
        }
    }

    /// <summary>
    /// State of one task run shared by the workflow statements and the steps.
    /// </summary>
    public class RuntimeContext
    {
        private readonly Business.Tasks.Task task;
        private readonly StepExecutionContext stepExecutionContext;
        private readonly Dictionary<string, StepProperty> sharedAuxiliaryProperties = new Dictionary<string, StepProperty>();
        private readonly Dictionary<string, string> lastResults = new Dictionary<string, string>();
        private readonly System.Text.StringBuilder executeResult = new System.Text.StringBuilder();

        public RuntimeContext(Business.Tasks.Task task, StepExecutionContext stepExecutionContext)
        {
            this.task = task;
            this.stepExecutionContext = stepExecutionContext;
            stepExecutionContext.RuntimeContext = this;
            IsKeepSuccess = true;
            CurrentExecuteItemIsPersistent = true;
        }

        public Business.Tasks.Task Task
        {
            get { return task; }
        }

        public StepExecutionContext StepExecutionContext
        {
            get { return stepExecutionContext; }
        }

        public EvaluateContext EvaluateContext
        {
            get { return stepExecutionContext.EvaluateContext; }
        }

        public EvaluateContext Evaluator
        {
            get { return stepExecutionContext.EvaluateContext; }
        }

        public string Profile
        {
            get { return string.Format("Task {0}({1})", task.Name, task.Guid); }
        }

        public bool HasHalt { get; set; }

        public Exception Exception { get; set; }

        public bool HasException
        {
            get { return Exception != null; }
        }

        public bool LoopBreak { get; set; }

        public bool LoopContinue { get; set; }

        /// <summary>
        /// Stays true until a step fails.
        /// </summary>
        public bool IsKeepSuccess { get; set; }

        public bool CurrentExecuteItemIsPersistent { get; set; }

        public string StepReturnValue { get; set; }

        public Dictionary<string, StepProperty> SharedAuxiliaryProperties
        {
            get { return sharedAuxiliaryProperties; }
        }

        public bool IsTaskCancelled
        {
            get { return task.Cancelled; }
        }

        public bool WorkflowCancelled
        {
            get { return task.Workflowcancelled; }
            set { task.Workflowcancelled = value; }
        }

        public Step SetCurrentStep
        {
            set { task.CurrentStep = value; }
        }

        /// <summary>
        /// The results of the persistent steps, in run order.
        /// </summary>
        public string ExecuteResult
        {
            get { return executeResult.ToString(); }
        }

        public IExecuteItem GetExecuteItem(string name)
        {
            return task.StepList.FirstOrDefault(step => step.Name == name);
        }

        public void AppendResult(string name, DateTime time, bool persistent, string resultXml)
        {
            lastResults[name] = resultXml;
            if (persistent)
                executeResult.Append(resultXml);
        }

        public string GetLastResultByStepName(string name)
        {
            string result;
            return lastResults.TryGetValue(name, out result) ? result : string.Empty;
        }
    }

    /// <summary>
    /// Runs a task's workflow: the task's own Workflow XML, or one that calls every step in order
    /// when the task has none.
    /// </summary>
    public static class WorkflowEngine
    {
        public static void Execute(RuntimeContext context)
        {
            XmlNode workflowNode;
            string workflowXml = context.Task.Entity.Workflow;
            if (string.IsNullOrEmpty(workflowXml))
            {
                workflowNode = GenerateDefaultWorkflow.Compose(context.Task.StepList.Cast<IExecuteItem>().ToList());
            }
            else
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(workflowXml);
                workflowNode = doc.DocumentElement;
            }

            WorkflowEntity workflowEntity = new WorkflowEntity();
            workflowEntity.Load(workflowNode);
            if (workflowEntity.Main == null)
            {
                context.Exception = new WFRuntimeException("The workflow has no Main.");
                return;
            }

            // Main runs as a sub called with no handler, so its own handler and the recursion
            // check apply to it as to any sub.
            WorkflowStack<SubWorkflow> processStack = new WorkflowStack<SubWorkflow>();
            new CallSub(new CallSubEntity { CallName = WorkflowEntity.MainName }).Perform(null, processStack, workflowEntity, context);
        }
    }
}
