namespace JalteVel
{
    /// <summary>
    /// The icon of the owner GroupBox. 
    /// </summary>
    public enum GroupIcon
    {
        /// <summary>
        /// The owner GroupBox isn't owned by any other GroupBox, 
        /// so it doesn't contain an icon source.
        /// </summary>
        None,

        /// <summary>
        /// The owner GroupBox is the default GroupBox that other 
        /// GroupBoxes depend on, so it shows a special icon.
        /// </summary>
        First
    }
}
