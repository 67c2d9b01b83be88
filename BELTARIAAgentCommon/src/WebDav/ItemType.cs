using System;

namespace BELTARIA.Agent.Common.WebDav
{
    /// <summary>
    /// Defines the type for a resource.
    /// </summary>
    [Serializable]
    public enum ItemType
    {
        /// <summary>
        /// Indicates the resource is a file.
        /// </summary>
        Resource = 0,

        /// <summary>
        /// Indicates the resource is a folder.
        /// </summary>
        Folder,

        /// <summary>
        /// Indicates the resource is version.
        /// </summary>
        Version,
    }
}
