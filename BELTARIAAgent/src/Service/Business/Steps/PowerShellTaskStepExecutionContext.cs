/*
 * Passes the evaluate context to StepExecutionContext and adds no members, so it differs from the
 * base context only by its type.
 */
using BELTARIA.Agent.Service.Infrastructure.Function;

namespace BELTARIA.Agent.Service.Business.Steps
{
    public class PowerShellTaskStepExecutionContext : StepExecutionContext
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="evalutator">Evaluate context</param>
        public PowerShellTaskStepExecutionContext(EvaluateContext evalutator) : base(evalutator)
        {
        }
    }
}
