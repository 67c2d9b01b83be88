using System;

namespace BELTARIA.Agent.Common.WebDav
{
    /// <summary>
    /// Defines the properties for retrieving a collection of resouces under a folder.
    /// </summary>
    public interface IFolder : IResource
    {
        /// <summary>
        /// Creates a new folder inside this folder.
        /// </summary>
        /// <param name="name">The name for the new folder.</param>
        /// <returns>IFolder representing the newly created folder</returns>
        IFolder CreateFolder(String name);

        /// <summary>
        /// Creates a new empty file inside this folder.
        /// </summary>
        /// <param name="name">The name for the new file.</param>
        /// <returns>IFile representing the newly created file</returns>
        IFile CreateFile(String name);

        /// <summary>Returns an array of resources that represent the immediate child resources for the folder.</summary>
        /// <param name="recursive">
        /// If true, returns all child resources under this folder recursively.
        /// If false, returns only immediate children under the folder.
        /// </param>
        IResource[] GetChildren(Boolean recursive);

        /// <summary>
        /// Gets a folder specified by name.
        /// </summary>
        /// <param name="name"></param>
        IFolder GetFolder(String name);

        /// <summary>
        /// Gets a file specified by name.        /// </summary>
        /// <param name="name"></param>
        IFile GetFile(String name);

    }
}
