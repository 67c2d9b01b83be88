/*
 * Runs one task step named by a call-step statement and records its outcome in the RuntimeContext.
 * The step is looked up by name and run, then its result or exception XML is appended to the
 * context. Interactive steps are notified before and after the run, with a report built from the
 * statement's auxiliary properties. On failure, the statement's onerror-halt setting decides what
 * happens next: halt with the exception, carry on, or, when the setting is neither, run an error
 * handler step or sub or leave the exception for the caller. A cancelled task always ends in a
 * halt.
 */
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.TaskReports;
using BELTARIA.Agent.Service.Infrastructure.Function;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;
using BELTARIA.Agent.Service.Properties;
using BELTARIA.Agent.Services;

namespace BELTARIA.Agent.Service.Infrastructure.Workflow.Runtime
{
    public class CallStep : OnError, IPerformable
    {
        private CallStepEntity callEntity;

        public CallStep(CallStepEntity callEntity)
        {
            this.callEntity = callEntity;
        }

        #region IPerformable" stuff

        public void Perform(SubWorkflow subWorkflow, WorkflowStack<SubWorkflow> processStack,
            WorkflowEntity workflowEntity, RuntimeContext context)
        {
            IExecuteItem executeItem = context.GetExecuteItem(callEntity.CallName);

            // An unknown step name halts the workflow without appending any result.
            if (executeItem == null)
            {
                context.HasHalt = true;
                context.Exception = new WFRuntimeException(Properties.RSPAgentService.WF_Runtime_CannotFindStep, callEntity.CallName, context.Profile);
                LogManager.Logger.Error("Perform call-step {0}: Can not find step in task definition.", callEntity.CallName);
                return;
            }

            LogManager.Logger.Debug("Perform call-step {0}", executeItem.Name);
            // Set before Run so that both the success and the failure path append results with
            // this statement's persistence flag.
            context.CurrentExecuteItemIsPersistent = callEntity.Persistent;

            try
            {
                // The cast sits inside the try, so an item that is not a Step is handled like a
                // failed run.
                context.SetCurrentStep = (Business.Steps.Step)executeItem;

                if (executeItem.IsInteractive)
                {
                    executeItem.NotifyInteractionStart();
                }

                executeItem.Run(context);

                context.AppendResult(executeItem.Name, DateTime.Now, context.CurrentExecuteItemIsPersistent, executeItem.GetResultXml());

                if (executeItem.IsInteractive)
                {
                    executeItem.NotifyInteractionFinish(this.ParseAuxiliaryProperty(context, true));
                }
                else
                {
                    // The report is discarded here, but the call still evaluates the auxiliary
                    // properties, updates the shared ones and copies them to the current step.
                    this.ParseAuxiliaryProperty(context, true);
                }

                // A cancel noticed after a successful run halts the workflow and marks it
                // cancelled.
                if (context.IsTaskCancelled)
                {
                    context.HasHalt = true;
                    context.WorkflowCancelled = true;
                }
            }
            catch (Exception e)
            {
                LogManager.Logger.Warning("Perform call-step {0}: error happened.{1}", executeItem.Name, e);
                // Marks the run as not fully successful, even if the error is later handled.
                context.IsKeepSuccess = false;

                if (executeItem.IsInteractive)
                {
                    // If the failure notification itself throws, that exception becomes the
                    // context exception and the workflow halts before the error result is
                    // appended.
                    try
                    {
                        executeItem.NotifyInteractionFinish(this.ParseAuxiliaryProperty(context, false));
                    }
                    catch (Exception fe)
                    {
                        LogManager.Logger.Warning("Perform call-step {0}: error happened.{1}", executeItem.Name, fe);
                        context.Exception = fe;
                        context.HasHalt = true;
                        return;
                    }
                }

                context.AppendResult(executeItem.Name, DateTime.Now, context.CurrentExecuteItemIsPersistent, executeItem.GetExceptionXml(e));

                // Cancellation takes precedence over the onerror settings.
                if (context.IsTaskCancelled)
                {
                    context.Exception = e;
                    context.HasHalt = true;
                    context.WorkflowCancelled = true;
                    return;
                }

                // OnErrorHalt.True halts with the exception. False clears the halt flag and keeps
                // no exception, so the next statement runs. Any other value falls through to the
                // handler logic.
                if (callEntity.OnErrorHalt == OnErrorHalt.True)
                {
                    context.HasHalt = true;
                    context.Exception = e;
                }
                else if (callEntity.OnErrorHalt == OnErrorHalt.False)
                    context.HasHalt = false;
                else
                {
                    // Without a handler, the exception is stored but HasHalt is not set; an
                    // enclosing sub, choose or loop sees HasException and stops.
                    if (callEntity.HasErrorHandler)
                    {
                        if (callEntity.ErrorHandler.ErrorHandlerType == OnErrorCallType.CallStep)
                        {
                            LogManager.Logger.Debug("Perform onerror-step {0}", callEntity.ErrorHandler.HandlerName);
                            try
                            {
                                // An exception thrown by the handler step is logged and swallowed,
                                // and the method returns without setting an exception or halt.
                                OnErrorToStep(context, callEntity.ErrorHandler);
                            }
                            catch (Exception ex)
                            {
                                LogManager.Logger.Error("Perform onerror-step {0}: error happend.{1}", callEntity.ErrorHandler.HandlerName, ex);
                                return;
                            }
                        }
                        else
                        {
                            // The sub handler runs through a fresh CallSub that carries only a
                            // name and uses the current sub-workflow and stack, so it goes through
                            // CallSub's circle check and error routing.
                            CallSubEntity callSubEntity = new CallSubEntity();
                            callSubEntity.CallName = callEntity.ErrorHandler.HandlerName;
                            CallSub callSub = new CallSub(callSubEntity);
                            LogManager.Logger.Debug("Perform onerror-sub {0}", callEntity.ErrorHandler.HandlerName);
                            callSub.Perform(subWorkflow, processStack, workflowEntity, context);

                            // An exception left behind by the handler sub halts the workflow.
                            if (context.HasException)
                            {
                                LogManager.Logger.Error("Perform onerror-sub {0}: error happend.{1}", callEntity.ErrorHandler.HandlerName, context.Exception);
                                context.HasHalt = true;
                                return;
                            }
                        }
                    }
                    else
                        context.Exception = e;
                }
            }
        }

        #endregion

        /// <summary>
        /// Builds the report for interaction notifications: Complete or Failed, plus the value of
        /// each auxiliary property. this_name receives the call name and this_return the context's
        /// StepReturnValue. Other properties are reported only when they have an expression, which
        /// is evaluated against the task. Values are written into the statement's own StepProperty
        /// objects, so each call overwrites the previous ones.
        /// </summary>
        private Business.TaskReports.StepExecutionReport ParseAuxiliaryProperty(RuntimeContext context, bool success)
        {
            Business.TaskReports.StepExecutionReport stepExecutionReport = new StepExecutionReport();

            if (success)
                stepExecutionReport.StepEventType = StepNotificationEventType.Complete;
            else
                stepExecutionReport.StepEventType = StepNotificationEventType.Failed;
            
            foreach (KeyValuePair<string, StepProperty> kvPair in this.callEntity.AuxiliaryProperties)
            {
                if (kvPair.Key == SystemAuxiliaryProperty.this_name.ToString())
                {
                    kvPair.Value.Value = this.callEntity.CallName;
                    stepExecutionReport.Properties.Add(kvPair.Key, kvPair.Value.Value);
                    continue;
                }
                else if (kvPair.Key == SystemAuxiliaryProperty.this_return.ToString())
                {
                    kvPair.Value.Value = context.StepReturnValue;
                    stepExecutionReport.Properties.Add(kvPair.Key, kvPair.Value.Value);
                    continue;
                }

                if (!string.IsNullOrEmpty(kvPair.Value.Expression))
                {
                    EvaluateContext ec = new EvaluateContext(context.Task, null);
                    kvPair.Value.Value = ec.ConsolidateParameter(kvPair.Value.Expression);
                    stepExecutionReport.Properties.Add(kvPair.Key, kvPair.Value.Value);

                    // Shared properties are inserted or replaced by key in
                    // context.SharedAuxiliaryProperties, which stores the same StepProperty
                    // object.
                    if (kvPair.Value.Share)
                    {
                        if (context.SharedAuxiliaryProperties.ContainsKey(kvPair.Key))
                        {
                            context.SharedAuxiliaryProperties[kvPair.Key] = kvPair.Value;
                        }
                        else
                        {
                            context.SharedAuxiliaryProperties.Add(kvPair.Key, kvPair.Value);
                        }
                    }
                }
            }

            // The current step receives the statement's whole property dictionary, including
            // entries without an expression.
            context.Task.CurrentStep.AuxiliaryProperties = this.callEntity.AuxiliaryProperties;

            return stepExecutionReport;
        }
    }
}
