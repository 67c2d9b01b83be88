using System;

namespace BELTARIA.Agent.Common.WebDav
{
    /// <summary>
    /// Defines the type of lock on a resource.
    /// </summary>
    [Serializable]
    public enum LockScope
    {
        /// <summary>
        /// Specifies that a lock is only held by one user.
        /// </summary>
        Exclusive = 0,

        /// <summary>
        /// Specifies that a lock is held by more than one user.
        /// </summary>
        Shared,
    }
}
