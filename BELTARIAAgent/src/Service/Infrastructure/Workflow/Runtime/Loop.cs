/*
 * Repeats a block of statements until its condition becomes true, a break is performed, or a
 * statement halts or leaves an exception.
 */
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;

namespace BELTARIA.Agent.Service.Infrastructure.Workflow.Runtime
{
    public class Loop : IPerformable
    {
        private LoopEntity loopEntity;

        public Loop(LoopEntity loopEntity)
        {
            this.loopEntity = loopEntity;
        }

        #region IPerformable" stuff

        public void Perform(SubWorkflow subWorkflow, WorkflowStack<SubWorkflow> processStack, WorkflowEntity workflowEntity,
            RuntimeContext context)
        {
            LogManager.Logger.Info("Perform loop {0}", loopEntity.Condition);

            bool breakloop = false;

            while (true)
            {
                LogManager.Logger.Debug("perform loop");
                
                // The condition is tested before each pass and ends the loop when true; an empty
                // condition loops until a break, halt or exception.
                if (loopEntity.Condition.Length > 0)
                {
                    if (context.Evaluator.ConditionEvaluate(loopEntity.Condition))
                        return;
                }

                foreach (WorkflowStatementEntity step in loopEntity.WorkflowStatementList)
                {
                    step.RuntimeProxy().Perform(subWorkflow, processStack, workflowEntity, context);
                    // Halt and exception return at once and stay set for the caller. Break and
                    // continue are cleared here so they do not carry over to an outer loop; break
                    // also ends the loop, while continue only restarts the pass.
                    if (context.HasHalt || context.HasException)
                        return;
                    else if (context.LoopBreak)
                    {
                        breakloop = true;
                        context.LoopBreak = false;
                        break;
                    }
                    else if (context.LoopContinue)
                    {
                        context.LoopContinue = false;
                        break;
                    }
                }
                
                if (breakloop)
                    return;
            }


        }

        #endregion
    }


}
