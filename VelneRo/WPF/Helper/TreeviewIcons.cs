namespace BELTARIA.Studio.WPF.Helper
{
    /// <summary>
    /// Owner of the tree icon resources (TreeviewIcons.resx: taskformImageList.ImageStream,
    /// workflowImageList.ImageStream). Its images are blank placeholders, 10 and 13 in the order
    /// of MenuImageIndex and WorkflowImageIndex.
    /// </summary>
    internal class TreeviewIcons
    {
    }
}
