namespace BELTARIA.Agent.Service.Infrastructure.Function
{
    using System.Collections.Generic;

    using BELTARIA.Agent.Common.Utilities;

    /// <summary>
    /// The less than.
    /// </summary>
    public class Lessthan : BooleanFunction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Lessthan"/> class.
        /// </summary>
        public Lessthan()
        {
            this.ParameterNumber = 2;
            this.Name = new[] { "less-than", "$less-than" };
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
            // For example less-than(2, 7) gives left 2 and right 7, which pushes true.
            double right = Utility.ParseOrdinalDoubleString((string)parameters.Pop());
            double left = Utility.ParseOrdinalDoubleString((string)parameters.Pop());

            if (left < right)
                parameters.Push(true);
            else
                parameters.Push(false);
        }
    }
}
