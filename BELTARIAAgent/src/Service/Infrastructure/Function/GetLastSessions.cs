/*
 * Two script functions that store session lists instead of returning a value. Each writes, under
 * the current task, a list parameter that ParameterManager.Utility.ArrayToList builds from a
 * TaskSessionProvider result. GetLastSessions stores the result of GetLatestSessions for a session
 * count. GetSessionsBeforeDays, registered as GetLastDaysSession, stores the result of
 * GetSessionsBeforeDays for a day count.
 */
namespace BELTARIA.Agent.Service.Infrastructure.Function
{
   using System.Collections.Generic;

   using BELTARIA.Agent.Common.Persisting;
   using BELTARIA.Agent.Service.Business.TaskManagement;

   public class GetLastSessions:AbstractFunction
   {
       public GetLastSessions()
       {
           this.ParameterNumber = 3;
           this.Name = new[] { "$GetLastSessions", "GetLastSessions" };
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
           using (TaskSessionProvider provider = new TaskSessionProvider())
           {
               // With three arguments, as in GetLastSessions(5, someGuid, list), popping yields
               // the list name, the task guid and then the count. Any other count reads only the
               // list name and the count and uses the current task's Guid; fewer than two
               // arguments empty the stack and throw.
               if (parameters.Count == 3)
               {
                   string taskSessionList = (string)parameters.Pop();
                   string taskGuid = (string)parameters.Pop();
                   // The count must be integer text, or int.Parse throws.
                   int previousSessionNumber = int.Parse((string)parameters.Pop());

                   // The list is always stored under the current task's Guid, even when the
                   // sessions come from another task. Nothing is pushed, so Assign skips its
                   // assignment while a braced call throws.
                   cxt.ParameterManager[cxt.CurrentTask.Guid, taskSessionList]
                       = ParameterManager.Utility.ArrayToList(provider.GetLatestSessions(taskGuid,previousSessionNumber));  
               }
               else
               {                    
                   string taskSessionList = (string)parameters.Pop();
                   int previousSessionNumber = int.Parse((string)parameters.Pop());

                   cxt.ParameterManager[cxt.CurrentTask.Guid, taskSessionList]
                        = ParameterManager.Utility.ArrayToList(provider.GetLatestSessions(cxt.CurrentTask.Guid, previousSessionNumber)); 
               }
           }
       }
   }

   public class GetSessionsBeforeDays : AbstractFunction
   {
       public GetSessionsBeforeDays()
       {
           this.ParameterNumber = 3;
           this.Name = new[] { "$GetLastDaysSession", "GetLastDaysSession" };
       }

       public override void Run(Stack<object> parameters, EvaluateContext cxt)
       {
           using (TaskSessionProvider provider = new TaskSessionProvider())
           {
               // Same argument layout as GetLastSessions, with a day count in place of the session
               // count.
               if (parameters.Count == 3)
               {
                   string taskSessionList = (string)parameters.Pop();
                   string taskGuid = (string)parameters.Pop();
                   int backupDays = int.Parse((string)parameters.Pop());

                   cxt.ParameterManager[cxt.CurrentTask.Guid, taskSessionList]
                       = ParameterManager.Utility.ArrayToList(provider.GetSessionsBeforeDays(taskGuid, backupDays));  
               }
               else
               {                    
                   string taskSessionList = (string)parameters.Pop();
                   int backupDays = int.Parse((string)parameters.Pop());

                   cxt.ParameterManager[cxt.CurrentTask.Guid, taskSessionList]
                        = ParameterManager.Utility.ArrayToList(provider.GetSessionsBeforeDays(cxt.CurrentTask.Guid, backupDays)); 
               }
           }
       }
   }
}
