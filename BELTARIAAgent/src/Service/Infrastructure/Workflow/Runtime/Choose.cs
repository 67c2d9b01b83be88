/*
 * Performs a choose statement. Conditions are tested in order, and the first true one selects its
 * branch. The branch's statements then run until one halts or leaves an exception.
 */
using System;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;
using BELTARIA.Agent.Service.Properties;
using BELTARIA.Agent.Services;

namespace BELTARIA.Agent.Service.Infrastructure.Workflow.Runtime
{
    public class Choose : IPerformable
    {
        private ChooseEntity chooseEntity;

        public Choose(ChooseEntity chooseEntity)
        {
            this.chooseEntity = chooseEntity;

        }

        #region IPerformable" stuff

        public void Perform(SubWorkflow subWorkflow, WorkflowStack<SubWorkflow> processStack, WorkflowEntity workflowEntity,
            RuntimeContext context)
        {
            string branch = string.Empty;

            foreach (string ordconds in chooseEntity.OrderedConditions)
            {
                LogManager.Logger.Debug("perform choose branch: {0}", ordconds);
                
                // "otherwise" is chosen only if no later condition is true, because the scan
                // continues past it: with ["otherwise", "x"] and x true, branch "x" runs. When
                // nothing matches and there is no otherwise, branch stays empty and nothing runs.
                if (!ordconds.Equals("otherwise"))
                {
                    if (context.Evaluator.ConditionEvaluate(ordconds))
                    {
                        branch = ordconds;
                        break;
                    }
                }
                else
                    branch = ordconds;
            }
            
            if (branch.Length > 0)
            {
                foreach (WorkflowStatementEntity step in chooseEntity[branch])
                {
                    step.RuntimeProxy().Perform(subWorkflow, processStack, workflowEntity, context);
                    if (context.HasHalt || context.HasException)
                        break;
                }
            }
        }

        #endregion
    }
}
