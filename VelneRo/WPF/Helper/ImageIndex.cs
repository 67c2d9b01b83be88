namespace BELTARIA.Studio.WPF.Helper
{
    /// <summary>
    /// Position of each task-tree icon in TreeviewIcons' taskformImageList.
    /// </summary>
    public enum MenuImageIndex
    {
        Task = 0,
        Validity,
        Channels,
        Schedule,
        Parameters,
        Steps,
        Workflow,
        Sub,
        Stylesheets,
        CustomerData
    }

    /// <summary>
    /// Position of each workflow-tree icon in the workflow image list.
    /// </summary>
    public enum WorkflowImageIndex
    {
        Main = 0,
        Sub,
        CallStep,
        CallSub,
        Choose,
        WhenCondition,
        Loop,
        Halt,
        Return,
        Continue,
        Otherwise,
        Break,
        Assign
    }
}
