namespace BELTARIA.Studio.WPF.Helper
{
    /// <summary>
    /// Owner of the tree icon resources (TreeviewIcons.resx: taskformImageList.ImageStream,
    /// workflowImageList.ImageStream). The resx ships without images, so the trees show no icons.
    /// </summary>
    internal class TreeviewIcons
    {
    }
}
