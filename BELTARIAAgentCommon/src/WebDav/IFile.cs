using System;

namespace BELTARIA.Agent.Common.WebDav
{
    /// <summary>
    /// Defines the properties for working with a resource designated as a file.
    /// </summary>
    public interface IFile : IFileContent, IResource, IDisposable
    {
        /// <summary>
        /// Gets the file name for the resource.
        /// </summary>
        String Name { get; }               
        /// <summary>
        /// Category and Priority are free text.
        /// </summary>
        String Category { get; }
        String Priority { get; }
        /// <summary>
        /// Declared again here as well as in IResource; both refer to the same single property.
        /// </summary>
        DateTime CreationTime { get; }
    }   
}
