namespace JalteVel
{
    /// <summary>
    /// Lines between subordinated GroupBoxes.
    /// </summary>
    public enum GroupMode
    {
        /// <summary>
        /// Lines are too long and aren't beauty with large size controls.
        /// </summary>
        Large,
        /// <summary>
        /// Lines are normal for better view.
        /// </summary>
        Normal,
        /// <summary>
        /// Show Database
        /// </summary>
        DatabaseBackup

    }
}
