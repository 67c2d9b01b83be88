using BELTARIA.Studio.WPF.TaskForms;

namespace BELTARIA.Studio
{
    /// <summary>
    /// The task editor window as task management opens it: the studio's main window with the
    /// task pages reporting to it (BaseForm.FormType TaskForm).
    /// </summary>
    public class TaskForm : WPF.MainForm
    {
        private static TaskForm instance;

        public TaskForm()
        {
            BaseForm.FormType = TaskFormWPF.FormType.TaskForm;
        }

        public static new TaskForm Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TaskForm();
                }
                return instance;
            }
            set
            {
                instance = value;
            }
        }
    }
}
