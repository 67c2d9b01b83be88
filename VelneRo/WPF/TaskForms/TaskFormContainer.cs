using BELTARIA.Studio.Class;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELTARIA.Studio.WPF.TaskForms
{
    /// <summary>
    /// The task pages of the WPF window, created together on the first request and kept until
    /// the next task is loaded (MainForm clears the dictionary). Each page is filled from the
    /// task once all of them are created.
    /// </summary>
    internal class TaskFormContainer
    {
        private static IDictionary<Type, BaseForm> taskFormContainers = new Dictionary<Type, BaseForm>();
        public static IDictionary<Type, BaseForm> TaskFormContainers { get { return taskFormContainers; } }

        private static void Add(BaseForm form)
        {
            if (!TaskFormContainers.Keys.Contains(form.GetType()))
            {
                TaskFormContainers.Add(form.GetType(), form);
            }
        }

        private static void Initialize()
        {
            Add(new GeneralForm());
            Add(new ValidityForm());
            Add(new ScheduleForm());
            Add(new ParametersForm());
            Add(new StepsForm());
            // Simple PowerShell tasks have no workflow and no stylesheets.
            if (!TaskHelper.Instance.IsSimplePowerShell)
            {
                Add(new WorkflowForm());
                Add(new StyleSheetsForm());
            }
            Add(new CustomerDataForm());
            // Filled once all are registered: a page's filling may ask for another page.
            foreach (BaseForm form in TaskFormContainers.Values.ToList()) form.UpdateData(false);
        }

        public static BaseForm GetForm(Type type)
        {
            if (!TaskFormContainers.Keys.Contains(type))
            {
                Initialize();
            }
            return TaskFormContainers[type];
        }
    }
}
