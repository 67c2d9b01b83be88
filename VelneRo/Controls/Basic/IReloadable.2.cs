namespace BELTARIA.Studio.Controls.Basic
{
    /// <summary>
    /// Interface for reload.
    /// </summary>
    interface IReloadable
    {
        /// <summary>
        /// Implementations reload their own data; the contract passes no arguments and returns
        /// nothing.
        /// </summary>
        void Reload();
    }
}
