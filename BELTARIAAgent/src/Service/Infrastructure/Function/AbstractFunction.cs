namespace BELTARIA.Agent.Service.Infrastructure.Function
{
    using System.Collections.Generic;

    /// <summary>
    /// Base of the workflow functions: the names the function is called by, a description, the
    /// number of parameters it pops and the run that pushes its result.
    /// </summary>
    public abstract class AbstractFunction : IFunction
    {
        public string[] Name { get; set; }

        public string Description { get; set; }

        public int ParameterNumber { get; set; }

        public abstract void Run(Stack<object> parameters, EvaluateContext cxt);
    }

    /// <summary>
    /// A function that pushes a bool; only conditions (choose/loop) may call it.
    /// </summary>
    public abstract class BooleanFunction : AbstractFunction
    {
    }

    /// <summary>
    /// The equals function; the counterpart of <see cref="Unequals"/>.
    /// </summary>
    public class Equals : BooleanFunction
    {
        public Equals()
        {
            this.ParameterNumber = 2;
            this.Name = new[] { "equals", "$equals" };
        }

        public override void Run(Stack<object> parameters, EvaluateContext cxt)
        {
            object right = parameters.Pop();
            object left = parameters.Pop();
            parameters.Push((string)left == (string)right);
        }
    }
}
