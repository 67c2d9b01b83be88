using System;

namespace BELTARIA.Agent.Common.WebDav
{
    /// <summary>
    /// Defines the properties for a generic repository resource which represents a file or folder.
    /// </summary>
    public interface IResource
    {
        #region Properties

        /// <summary>
        /// Gets the <see cref="LockInfo"/> object representing the current lock on the resource,
        /// or null if it is not locked.
        /// </summary>
        LockInfo ActiveLock { get; }

        /// <summary>
        /// Gets the date and time that the resource was created.
        /// </summary>
        DateTime CreationTime { get; }

        /// <summary>
        /// Gets the date and time that the resource was last modified.
        /// </summary>
        DateTime LastModified { get; }

        /// <summary>
        /// Gets an <see cref="ItemType"/> value indicating whether the resource is a file or folder.
        /// </summary>
        ItemType ItemType { get; }

        /// <summary>
        /// Gets the full path to the resource.
        /// </summary>
        String Href { get; }

        /// <summary>
        /// Gets the friendly name (non-full path) of the resource.
        /// </summary>
        String DisplayName { get; }
        #endregion

        #region Public Methods

        /// <summary>
        /// Copies the resource to the destination folder with the given deep and overwrite settings.
        /// </summary>
        void CopyTo(IFolder destination, String destinationName, Boolean deep, Boolean overwrite);

        /// <summary>
        /// Deletes the resource.
        /// </summary>
        void Delete();

        /// <summary>
        /// Gets any active lock on the resource. The Depth header is not supported for the GetActiveLock method.
        /// </summary>
        LockInfo GetActiveLock();

        /// <summary>
        /// Returns the folder that contains this resource.
        /// </summary>
        IFolder GetParent();

        /// <summary>
        /// Lock the resource with respect to the current HTTP context.
        /// </summary>
        /// <param name="lockScope">The lockscope.</param>
        /// <param name="deep">Deep?</param>
        /// <param name="owner">The owner.</param>
        /// <param name="timeout">The timeout.</param>
        LockInfo Lock(LockScope lockScope, Boolean deep, String owner, TimeSpan timeout);

        /// <summary>
        /// Moves the resource to the destination folder with the given deep and overwrite settings.
        /// </summary>
        void MoveTo(IFolder destination, String destinationName, Boolean deep, Boolean overwrite);

        /// <summary>
        /// Reloads the resource from the data store. Useful for getting the latest modification
        /// metadata after those properties may have been set by another Web request.
        /// </summary>
        IResource[] Refresh();

        /// <summary>
        /// Removes the lock on the resource regardless of the owner.
        /// </summary>        
        void Unlock();

        /// <summary>
        /// Returns true if a resource exists by the given name and it is of type folder or file.
        /// </summary>
        bool Exist(string name, bool isFolder);
        #endregion
    }
}
