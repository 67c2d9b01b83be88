/*
 * Boolean script function that pushes true when its two arguments differ as text. FunctionEvaluate
 * rejects it, so it is used through ConditionEvaluate or Assign.
 */
namespace BELTARIA.Agent.Service.Infrastructure.Function
{
    using System.Collections.Generic;

    public class Unequals : BooleanFunction
    {
        public Unequals()
        {
            this.ParameterNumber = 2;
            this.Name = new[] { "unequals", "$unequals" };
        }

        /// <summary>
        /// The run.
        /// </summary>
        /// <param name="parameters">
        /// The parameters.
        /// </param>
        /// <param name="cxt">
        /// The cxt.
        /// </param>
        public override void Run(Stack<object> parameters, EvaluateContext cxt)
        {
            object right = parameters.Pop();
            object left = parameters.Pop();

            // Casting to string makes != an ordinal, case-sensitive text comparison, so 5 and 5.0
            // count as unequal, unlike the numeric parse in Lessthan.
            if ((string)left != (string)right)
                parameters.Push(true);
            else
                parameters.Push(false);
        }
    }
}
