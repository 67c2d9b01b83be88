/*
 * Script function that pushes the length, computed by ParameterManager.Utility.LengthOfArray, of
 * an array parameter stored under a task.
 */
namespace BELTARIA.Agent.Service.Infrastructure.Function
{
   using System.Collections.Generic;

   using BELTARIA.Agent.Common.Persisting;
   using BELTARIA.Agent.Service.Business.TaskManagement;

   public class Size : AbstractFunction
   {
       public Size()
       {
           this.ParameterNumber = 2;
           this.Name = new[] { "$Size", "Size" };
       }

       public override void Run(Stack<object> parameters, EvaluateContext cxt)
       {
               // Two arguments, as in Size(someGuid, list), give the task guid first and the name
               // second. Otherwise only the name is read and the current task's Guid is used.
               if (parameters.Count == 2)
               {
                   string parameterName = (string)parameters.Pop();
                   string taskGuid = (string)parameters.Pop();

                   parameters.Push(ParameterManager.Utility.LengthOfArray(cxt.ParameterManager[taskGuid, parameterName]));
               }
               else
               {                    
                   string parameterName = (string)parameters.Pop();

                   parameters.Push(ParameterManager.Utility.LengthOfArray(cxt.ParameterManager[cxt.CurrentTask.Guid, parameterName]));
               }
       }
   }
}
