namespace BELTARIA.Studio.WPF.Dialog.Ratings
{
    /// <summary>
    ///  Operation mode of Rating window.
    /// </summary>
    public enum OperationMode
    {
        /// <summary>
        /// Add opens the rating window for a new rating; Edit opens it on an existing one.
        /// </summary>
        Add,
        Edit,
    }


}
