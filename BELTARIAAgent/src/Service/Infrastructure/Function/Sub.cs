namespace BELTARIA.Agent.Service.Infrastructure.Function
{
   using System.Collections.Generic;

    using BELTARIA.Agent.Common.Utilities;

    /// <summary>
   /// The sub.
   /// </summary>
   public class Sub : AbstractFunction
   {
       /// <summary>
       /// Initializes a new instance of the <see cref="Sub"/> class.
       /// </summary>
       public Sub()
       {
           this.ParameterNumber = 2;
           this.Name = new[] { "sub", "$sub" };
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
           double right = Utility.ParseOrdinalDoubleString((string)parameters.Pop());
           double left = Utility.ParseOrdinalDoubleString((string)parameters.Pop());

           // For example sub(10, 4) gives left 10 and right 4, so the result string is 6.
           parameters.Push(Utility.ToOrdinalDoubleString(left - right));
       }
   }
}
