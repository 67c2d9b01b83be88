namespace BELTARIA.Agent.Service.Infrastructure.Function
{
    using System.Collections.Generic;

    using BELTARIA.Agent.Common.Utilities;

    /// <summary>
    /// 左参数大于右参数
    /// The greatthan.
    /// </summary>
    public class Greatthan : BooleanFunction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Greatthan"/> class.
        /// </summary>
        public Greatthan()
        {
            this.ParameterNumber = 2;
            this.Name = new string[] { "great-than", "$great-than" };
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
            // Pushed left then right, so right pops first. For example great-than(5, 3) yields
            // true.
            double parameterRight = Utility.ParseOrdinalDoubleString((string)parameters.Pop());
            double parameterLeft = Utility.ParseOrdinalDoubleString((string)parameters.Pop());
            if (parameterLeft > parameterRight)
                parameters.Push(true);
            else
                parameters.Push(false);
        }
    }
}
