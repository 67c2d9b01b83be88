using System;
namespace BELTARIA.Agent.Common.ORMapping
{
    /// <summary>
    /// The design rules below limit which value a given parent and child may use: Ignore only fits
    /// an immutable child.
    /// </summary>
    [Serializable]
    public enum ChildEntityOperation
    {
        /// <summary>
        /// Doesn't save, load, delete child entities when this parent entity is saved, loaded and deleted.
        /// </summary>
        /// <note>This value can only be specified for immutable child entity.</note>
        /// <design>
        /// a) The immutable parent entities CAN configure any type of child entity operation.
        /// b) The immutable child entity CAN be associated with any parent entity no matter this parent entity is immutable or not.
        /// c) The mutable parent entities CAN configure any type of child entity operation except Ignore.
        /// d) The mutable child entities CANNOT be associated with immutable parent entities.
        /// </design>
        Ignore = 0,
        /// <summary>
        /// Saves child entity's key only to parent entity without saving to StoreProc when parent's Save() is invoked.
        /// And loads child entity by key from parent entity's DB fields when parent entity is loaded from DB by ORMapping fwx.
        /// </summary>
        /// <note> This value is the default value for non-collection parent/child entity architecture. </note>
        SaveKey = 1,
        /// <summary>
        /// Saves child entity's key list only to parent entity without saving to StoreProc when parent's Save() is invoked.
        /// And loads query condition from parent entity to child "_list" in order to load all of them from DB when parent entity is loaded from DB by ORMapping fwx.
        /// </summary>
        /// <note> This value is the default value for collection parent/child entity architecture. </note>
        SaveKeyList = 2
    }
}
