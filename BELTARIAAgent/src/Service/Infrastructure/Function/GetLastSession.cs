/*
 * Script function that pushes a session key chosen by argument count and a true/false flag,
 * reading sessions through a TaskSessionProvider that is disposed after each run. With no flag, or
 * with false, it falls back to an empty string when no session is found. With true it falls back
 * to a task guid instead: the current task's Guid in the one-argument form, or the given guid in
 * the two-argument form. A single false argument behaves exactly like no argument.
 */
namespace BELTARIA.Agent.Service.Infrastructure.Function
{
    using System.Collections.Generic;

    using BELTARIA.Agent.Common.Persisting;
    using BELTARIA.Agent.Service.Business.TaskManagement;

    public class GetLastSession:AbstractFunction
    {
        public GetLastSession()
        {
            this.ParameterNumber = 2;
            this.Name = new[] { "$GetLastSession", "GetLastSession" };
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
                if (parameters.Count == 0)//默认参数只有当前任务和正在运行的Session
                {
                    var session = provider.GetSessionByTaskID(cxt.CurrentTask.ID);
                    if (session == null)
                    {
                        parameters.Push(string.Empty);
                    }
                    else
                    {
                        parameters.Push(session.SessionKey);
                    }
                }
                else if (parameters.Count == 1)
                {
                    // Both flag checks lowercase and trim the text, so ' TRUE ' counts as true.
                    string boolValue = parameters.Pop() as string;

                    if (boolValue.ToLower().Trim().Equals("true"))//参数是当前启动任务的Session
                    {
                        var session = provider.GetSessionByTaskID(cxt.CurrentTask.ID);

                        if (session == null)
                        {
                            // Unlike the false branch, a missing session here yields the current
                            // task's Guid rather than an empty string.
                            parameters.Push(cxt.CurrentTask.Guid);
                        }
                        else
                        {
                            parameters.Push(session.SessionKey);
                        }
                    }
                    else if (boolValue.ToLower().Trim().Equals("false"))//参数不是当前启动任务的Session
                    {
                        var session = provider.GetSessionByTaskID(cxt.CurrentTask.ID);
                        if (session == null)
                        {
                            parameters.Push(string.Empty);
                        }
                        else
                        {
                            parameters.Push(session.SessionKey);
                        }
                    }
                    else
                    {
                        // Any other single argument is taken as a task guid:
                        // GetLastSession(someGuid) pushes that task's session key, or an empty
                        // string.
                        string taskGuid = boolValue;
                        var session = provider.GetSessionByTaskGuid(taskGuid);

                        if (session == null)
                        {
                            parameters.Push(string.Empty);
                        }
                        else
                        {
                            parameters.Push(session.SessionKey);
                        }
                    }
                }
                else if (parameters.Count == 2)
                {
                    // Popping yields the last argument first, so the flag is the second argument
                    // and the task guid the first. Three or more arguments match no branch and
                    // push nothing.
                    string boolValue = parameters.Pop() as string;
                    string taskGuid = parameters.Pop() as string;

                    // A flag other than true or false pushes nothing, so a braced call then throws
                    // 'has no return value' in FunctionEvaluate.
                    if (boolValue.ToLower().Trim().Equals("true"))//参数是当前启动任务的Session
                    {
                        var session = provider.GetSessionByTaskGuid(taskGuid);

                        if (session == null)
                        {
                            // A missing session yields the given task guid itself.
                            parameters.Push(taskGuid);
                        }
                        else
                        {
                            parameters.Push(session.SessionKey);
                        }
                    }
                    else if (boolValue.ToLower().Trim().Equals("false"))//参数不是当前启动任务的Session
                    {
                        var session = provider.GetSessionByTaskGuid(taskGuid);
                        if (session == null)
                        {
                            parameters.Push(string.Empty);
                        }
                        else
                        {
                            parameters.Push(session.SessionKey);
                        }
                    }
                }
            }
        }
    }
}
