namespace JalteVel
{
    /// <summary>
    /// time pick item define
    /// </summary>
    public enum TimePickerItem
    {
        /// <summary>
        /// Second is 0 and also the SelectedItem default. Each template field's Tag must hold one
        /// of these values.
        /// </summary>
        Second,
        Minute,
        Hour
    }
}
