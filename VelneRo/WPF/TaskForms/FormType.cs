namespace TaskFormWPF
{
    /// <summary>
    /// Which window hosts the task pages: the studio's MainForm or the TaskForm that task
    /// management opens.
    /// </summary>
    public enum FormType
    {
        MainForm,
        TaskForm
    }
}
