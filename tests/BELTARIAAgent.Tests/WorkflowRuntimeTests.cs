/*
 * Runs small workflows end to end through WorkflowEngine and checks the task parameters they leave
 * in AgentController.Current.ParameterManager. Execute switches the controller to
 * ManagerMode.Special through reflection and builds a SystemTask with a session. It then loads the
 * parameters under that session, executes a RuntimeContext and restores the mode. Each test uses
 * its own task Guid, the key the parameter manager is read with.
 */
using System.Collections.Generic;
using System.Reflection;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.Steps;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Service.Infrastructure.Function;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Runtime;
using Xunit;

namespace BELTARIA.Agent.Tests
{
    public class WorkflowRuntimeTests
    {
        [Fact]
        public void AssignThenChooseTakesTheMatchingBranch()
        {
            // An empty step list is enough, since these workflows only assign and branch.
            TaskEntity entity = new TaskEntity { Guid = "WFTEST0001", Name = "wf", Steps = new List<StepEntity>() };
            entity.Parameters = new List<ParameterEntity>
            {
                new ParameterEntity { Name = "x", Type = ParameterType.Int, Value = "0" },
                new ParameterEntity { Name = "branch", Type = ParameterType.String, Value = "" }
            };
            // The assign target is written as a reference, as the Studio's assign editor lists it.
            entity.Workflow = "<Workflow><Main><assign parameter=\"${x}\" expression=\"1\"/><choose>"
                + "<when condition=\"equals(${x}, 1)\"><assign parameter=\"${branch}\" expression=\"when\"/></when>"
                + "<otherwise><assign parameter=\"${branch}\" expression=\"otherwise\"/></otherwise></choose></Main></Workflow>";
            // x becomes 1 before the choose is evaluated, so equals(${x}, 1) holds and the when
            // branch writes "when" into branch.
            RuntimeContext context = Execute(entity);

            Assert.Null(context.Exception);
            // The run records no exception, and the parameter holds the value set in the when
            // branch, not the otherwise branch.
            Assert.Equal("when", AgentController.Current.ParameterManager[entity.Guid, "branch"]);
        }

        [Fact]
        public void AssignByIndexKeepsTheNameOfTheListEntry()
        {
            // A list holds "base64(name)&base64(value);" entries: here one entry named "a" with the value "x".
            TaskEntity entity = new TaskEntity { Guid = "WFTEST0002", Name = "wf", Steps = new List<StepEntity>() };
            entity.Parameters = new List<ParameterEntity> { new ParameterEntity { Name = "items", Type = ParameterType.String, Value = "YQ==&eA==;" } };
            // The list has a single entry and items[1] reaches it, so indexes start at 1.
            entity.Workflow = "<Workflow><Main><assign parameter=\"${items[1]}\" expression=\"y\"/></Main></Workflow>";
            RuntimeContext context = Execute(entity);

            Assert.Null(context.Exception);
            // Only the value half of the entry changes and the name half stays, so the entry is
            // still reachable by its name as items[a].
            Assert.Equal("YQ==&eQ==;", AgentController.Current.ParameterManager[entity.Guid, "items"]);
            Assert.Equal("y", AgentController.Current.ParameterManager[entity.Guid, "items[a]"]);
        }

        /// <summary>
        /// Runs the entity's workflow as a system task in special mode, which keeps the task's
        /// parameters in memory, so no agent database is needed.
        /// </summary>
        private static RuntimeContext Execute(TaskEntity entity)
        {
            // mode is a private instance field of AgentController, so it is switched through
            // reflection. The old value is kept and put back in finally, so a failing run cannot
            // leave the controller in special mode.
            FieldInfo mode = typeof(AgentController).GetField("mode", BindingFlags.NonPublic | BindingFlags.Instance);
            object before = mode.GetValue(AgentController.Current);
            mode.SetValue(AgentController.Current, ManagerMode.Special);
            try
            {
                SystemTask task = new SystemTask(entity);
                // session is set on Task through reflection, with an ID built from the Guid and
                // the current time. Task.Session.SessionKey must exist before
                // ParameterManager.Load can file the parameters under it.
                typeof(Task).GetField("session", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(task, Task.CreateSessionID(entity.Guid, System.DateTime.Now));
                AgentController.Current.ParameterManager.Load(entity, task.Session.SessionKey);

                RuntimeContext context = new RuntimeContext(task, new SystemTaskStepExecutionContext(new EvaluateContext(task, null)));
                // Nothing is returned by Execute itself; callers check the outcome through
                // context.Exception and the parameter manager.
                WorkflowEngine.Execute(context);
                return context;
            }
            finally { mode.SetValue(AgentController.Current, before); }
        }
    }
}
