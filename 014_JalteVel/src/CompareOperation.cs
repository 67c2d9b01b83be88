namespace JalteVel
{
    /// <summary>
    /// 比较操作枚举
    /// </summary>
    public enum CompareOperation
    {
        /// <summary>
        /// Values are 0, 1 and 2 in listed order, so Less is the default.
        /// </summary>
        Less, Equal, Large
    }
}
