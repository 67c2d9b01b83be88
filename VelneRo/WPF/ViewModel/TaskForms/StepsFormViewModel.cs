using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Agent.Service.Business.Steps;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.WPF.Helper;
using BELTARIA.Studio.WPF.TaskForms;

namespace BELTARIA.Studio.WPF.ViewModel.TaskForms
{
    /// <summary>
    /// The task's step list in the Steps page (port of the WinForms StepsForm logic).
    /// </summary>
    public class StepsFormViewModel : BELTARIABasicViewModel
    {
        private readonly StepsForm form;

        public StepsFormViewModel(StepsForm form)
        {
            this.form = form;
        }

        /// <summary>
        /// The live list owned by TaskHelper; adding, removing or reordering changes the task.
        /// </summary>
        public List<StepEntity> Steps
        {
            get { return TaskHelper.Instance.Task == null ? null : TaskHelper.Instance.Steps; }
        }

        public bool UpdateData(bool bUpdate)
        {
            // Edits already went into Steps, so only loading has work to do.
            if (!bUpdate)
            {
                BindSteps();
            }
            return true;
        }

        /// <summary>
        /// List&lt;T&gt; raises no change notifications, so the grid is unbound and rebound.
        /// </summary>
        public void BindSteps()
        {
            form.dgSteps.ItemsSource = null;
            form.dgSteps.ItemsSource = Steps;
        }

        /// <summary>
        /// -1 when no row is selected.
        /// </summary>
        public int GetSelectedDatagridIndex()
        {
            return form.dgSteps.SelectedIndex;
        }

        public void EnableUpDown()
        {
            int index = GetSelectedDatagridIndex();
            form.dgSteps.SelectedIndex = index;
        }

        public bool FindStepName(string name)
        {
            return Steps.Exists(step => step.Name == name);
        }

        /// <summary>
        /// Moves the step at i to position j.
        /// </summary>
        public void Swap(int i, int j)
        {
            if (i < 0 || j < 0 || i >= Steps.Count || j >= Steps.Count)
            {
                return;
            }
            Steps.Insert(j, Steps[i]);
            Steps.RemoveAt(i + 1);
        }

        public bool IsBuildInStep(string stepType)
        {
            return StepDetailFormFactory.IsBuildInStep(stepType);
        }

        private static bool FindStep(List<WorkflowStatementEntity> entityList, string name)
        {
            foreach (var entity in entityList)
            {
                if (entity is CallStepEntity && ((CallStepEntity)entity).CallName == name)
                {
                    return true;
                }
                if (entity is LoopEntity && FindStep(((LoopEntity)entity).WorkflowStatementList, name))
                {
                    return true;
                }
                if (entity is ChooseEntity)
                {
                    foreach (var when in ((ChooseEntity)entity).Whens)
                    {
                        if (FindStep(when.Value, name))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Whether a workflow calls the step, which then cannot be removed.
        /// </summary>
        public bool FindUsingStep(string name)
        {
            foreach (var entity in TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic)
            {
                if (FindStep(entity.Value.WorkflowStatementList, name))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The built-in step classes of the agent service a task of the category may use: the
        /// internal steps, SQL steps and the PowerShell step, filtered by their StepBelongTo and
        /// StepNotBelongTo attributes (a step with neither belongs to no category).
        /// </summary>
        public List<string> GetEnableSteps(TaskCategory taskCategory)
        {
            List<string> reList = new List<string>();
            foreach (Type item in typeof(SQLStep).Assembly.GetTypes())
            {
                if ((item.BaseType == typeof(InternalStep) && !item.IsAbstract)
                    || (item.BaseType == typeof(SQLStep) && !item.IsAbstract)
                    || item == typeof(SQLStep)
                    || item == typeof(PowerShellStep))
                {
                    object[] belongAttrs = item.GetCustomAttributes(typeof(StepBelongTo), false);
                    object[] notBelongAttrs = item.GetCustomAttributes(typeof(StepNotBelongTo), false);
                    if (belongAttrs.Length == 0 && notBelongAttrs.Length == 0)
                    {
                        continue;
                    }
                    List<TaskCategory> categories = belongAttrs.Length == 0
                        ? new List<TaskCategory>((TaskCategory[])Enum.GetValues(typeof(TaskCategory)))
                        : new List<TaskCategory>(((StepBelongTo)belongAttrs[0]).BelongTo);
                    if (notBelongAttrs.Length > 0)
                    {
                        foreach (TaskCategory notBelong in ((StepNotBelongTo)notBelongAttrs[0]).NotBelongTo)
                            categories.Remove(notBelong);
                    }
                    if (categories.Contains(taskCategory))
                    {
                        reList.Add(item.Name);
                    }
                }
            }
            return reList;
        }
    }
}
