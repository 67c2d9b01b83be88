namespace JalteVel
{
    /// <summary>
    /// 比较操作枚举
    /// </summary>
    public enum CompareOperation
    {
        /// <summary>
        /// Values are 0 to 3 in listed order, so Less is the default.
        /// </summary>
        Less, WidthSmaller, Equal, Large
    }
}
