/*
 * Runs a named sub-workflow from the workflow's dictionary as a nested call. It checks that any
 * return parameter exists and refuses a call that would repeat a sub already on the process stack.
 * It then pushes the new SubWorkflow and performs its statements in order until one halts, a
 * return statement is reached, or an error is left in the context. Every exit after the push pops
 * the stack again. A return value is written to the parameter manager according to the parameter's
 * kind. Errors go to the handler named on the call statement or, failing that, to the sub's own
 * handler.
 */
using System;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;
using BELTARIA.Agent.Service.Properties;
using BELTARIA.Agent.Services;

namespace BELTARIA.Agent.Service.Infrastructure.Workflow.Runtime
{
    public class CallSub : OnError, IPerformable
    {
        private CallSubEntity callEntity;

        public CallSub(CallSubEntity callEntity)
        {
            this.callEntity = callEntity;
        }

        #region IPerformable" stuff

        public void Perform(SubWorkflow subWorkflow, WorkflowStack<SubWorkflow> processStack, WorkflowEntity workflowEntity,
            RuntimeContext context)
        {
            // A non-empty return parameter must be defined for the current task before anything
            // runs; ParameterKind.Null means it is not, and the call halts.
            if (callEntity.ReturnParameter.Length > 0)
            {
               
                if (context.Evaluator.ParameterManager.GetParameterKind(context.Evaluator.CurrentTask.Guid, callEntity.ReturnParameter) == ParameterKind.Null)
                {
                    LogManager.Logger.Error("Perform sub {0}: parameter[{1}] designated in return attribute is not defined.", callEntity.CallName, callEntity.ReturnParameter);
                    context.HasHalt = true;
                    context.Exception = new WFRuntimeException(string.Format("Perform sub {0}: parameter[{1}] designated in return attribute is not defined.", callEntity.CallName, callEntity.ReturnParameter));
                    return;
                }
            }
          
            SubWorkflowEntity entity = workflowEntity.SubWorkflowEntityDic[callEntity.CallName];
            // The new SubWorkflow keeps the call statement's error handler and the calling
            // sub-workflow.
            SubWorkflow wf = new SubWorkflow(entity, callEntity.ErrorHandler, subWorkflow);

            // The circle check runs before the push. The message lists the called name followed by
            // the names from GetCircle, so calling A with B and C returned gives "A<-B<-C".
            if (processStack.CheckCircle(callEntity.CallName))
            {
                string circle = string.Format("{0}", callEntity.CallName);

                foreach (string cl in processStack.GetCircle(callEntity.CallName))
                {
                    circle = string.Format("{0}<-{1}", circle, cl);
                }
                
                context.HasHalt = true;
                context.Exception = new WFRuntimeException(Properties.RSPAgentService.WF_Runtime_EndlessCircleError, circle, context.Profile);
                LogManager.Logger.Error("Perform sub {0}: endless circle exist.{1}", callEntity.CallName, circle);
                return;
            }
            processStack.Push(wf);

            LogManager.Logger.Debug("Perform sub [{0}]", callEntity.CallName);
            // Statements receive wf, so nested calls see this sub as their caller.
            foreach (WorkflowStatementEntity step in wf.SubWfEntity.WorkflowStatementList)
            {
                step.RuntimeProxy().Perform(wf, processStack, workflowEntity, context);
             

                // Halt is checked first, so a halt ends the sub even when the statement was a
                // return.
                if (context.HasHalt)
                    break;
                else if (step is ReturnEntity)
                {
                    // The return value is stored according to the parameter's kind. System runtime
                    // parameters use the enum value parsed from the name, task runtime ones use
                    // the task guid and index 0, and stateless ones use the task guid; any other
                    // kind stores nothing. Reaching a return ends the sub either way.
                    if (callEntity.ReturnParameter.Length > 0)
                    {

                        switch(context.Evaluator.ParameterManager.GetParameterKind(context.Evaluator.CurrentTask.Guid, callEntity.ReturnParameter))
                        {
                            case ParameterKind.SystemRuntime:
                                 AgentController.Current.ParameterManager[(SystemRuntimeProperty)Enum.Parse(typeof(SystemRuntimeProperty), callEntity.ReturnParameter)] = (step as ReturnEntity).ReturnValue;
                                 break;
                            case ParameterKind.TaskRuntime:
                                 AgentController.Current.ParameterManager[callEntity.ReturnParameter, context.Evaluator.CurrentTask.Guid, 0] = (step as ReturnEntity).ReturnValue;
                                 break;
                            case ParameterKind.TaskStateless:
                                 AgentController.Current.ParameterManager[context.Evaluator.CurrentTask.Guid, callEntity.ReturnParameter] = (step as ReturnEntity).ReturnValue;
                                 break;
                        }
                    }
                    break;
                }

                if (context.HasException)
                {
                    // The handler from the call statement takes precedence over the sub's own
                    // handler.
                    OnErrorEntity handler = wf.ErrorHandlerFromCallStatement;
                    if (handler == null)
                        handler = wf.SubWfEntity.ErrorHandler;

                    if (handler != null)
                    {
                        if (handler.ErrorHandlerType == OnErrorCallType.CallStep)
                        {
                            LogManager.Logger.Debug("Perform onerror-step {0}", handler.HandlerName);
                            try
                            {
                                // If the handler step throws, the error is logged, the stack is
                                // popped and the method returns without halting.
                                this.OnErrorToStep(context, handler);
                            }
                            catch (Exception ee)
                            {
                                LogManager.Logger.Error("Perform onerror-step {0}: error happend.{1}", handler.HandlerName, ee);
                                processStack.Pop();
                                return;
                            }
                        }
                        else
                        {
                            CallSubEntity subEntity = new CallSubEntity
                                                      {
                                                          CallName = handler.HandlerName
                                                      };
                            CallSub callSub = new CallSub(subEntity);
                            LogManager.Logger.Debug("Perform onerror-sub {0}", handler.HandlerName);
                            // Clearing first means any exception present afterwards comes from the
                            // handler sub, which runs with the caller's sub-workflow rather than
                            // wf.
                            context.Exception = null;
                            callSub.Perform(subWorkflow, processStack, workflowEntity, context);

                            if (context.HasException)
                            {
                                LogManager.Logger.Error("Perform onerror-sub {0}: error happend.{1}", handler.HandlerName, context.Exception);
                                context.HasHalt = true;
                            }
                        }
                    }
                    // The sub stops after its first error, whether or not a handler ran. A handler sub
                    // that succeeded has cleared the exception, which the logger cannot format as null.
                    LogManager.Logger.Warning("Perform sub {0}: error happend.{1}", callEntity.CallName, (object)context.Exception ?? string.Empty);
                    break;
                }
            }

            processStack.Pop();
        }


        #endregion
    }
}
