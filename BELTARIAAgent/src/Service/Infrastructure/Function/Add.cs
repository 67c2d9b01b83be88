namespace BELTARIA.Agent.Service.Infrastructure.Function
{
   using System.Collections.Generic;
   using BELTARIA.Agent.Common.Utilities;

    /// <summary>
   /// The add.
   /// </summary>
   public class Add : AbstractFunction
   {
       /// <summary>
       /// Initializes a new instance of the <see cref="Add"/> class.
       /// </summary>
       public Add()
       {
           this.ParameterNumber = 2;
           this.Name = new[] { "add", "$add" };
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
           // The right argument pops first because parameters were pushed left to right.
           double right = Utility.ParseOrdinalDoubleString((string)parameters.Pop());
           double left = Utility.ParseOrdinalDoubleString((string)parameters.Pop());

           double result = left + right;
           parameters.Push(Utility.ToOrdinalDoubleString(result));
       }
   }
}
