/*
 * Keeps a single, lazily created instance that carries the new task's name and category between
 * NewTaskForm and its caller. The name starts as an empty string and the category as
 * GenericHealthCheck.
 */
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Views.BELTARIAForm;

namespace BELTARIA.Studio.WPF.ViewModel
{
    /// <summary>
    /// Name and category of the task the New dialog creates; MainForm reads them from the shared
    /// instance after the dialog closes.
    /// </summary>
    public class NewTaskViewModel : BELTARIABasicViewModel
    {
        private static NewTaskViewModel instance;
        private string taskName = string.Empty;
        private TaskCategory taskCategory = TaskCategory.GenericHealthCheck;

        public static NewTaskViewModel Instance
        {
            get
            {
                if (instance == null)
                    instance = new NewTaskViewModel();
                return instance;
            }
        }

        public IEnumerable<TaskCategory> Categories
        {
            // Lists every TaskCategory value in declaration order, for the category choice to bind
            // to.
            get { return (TaskCategory[])Enum.GetValues(typeof(TaskCategory)); }
        }

        public string TaskName
        {
            get { return taskName; }
            // Null is stored as an empty string, so readers that call Trim on the name never get
            // null.
            set { taskName = value ?? string.Empty; OnPropertyChanged(nameof(TaskName)); }
        }

        public TaskCategory TaskCategory
        {
            get { return taskCategory; }
            set { taskCategory = value; OnPropertyChanged(nameof(TaskCategory)); }
        }
    }
}
