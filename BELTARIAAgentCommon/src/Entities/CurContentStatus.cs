/*
 * States of a content item, each with a readable Description; values 0 to 4 cover console checks,
 * saving, deletion, update and rejection, and 11 marks a failed upload.
 */
using System;
using System.ComponentModel;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum CurContentStatus
    {
        [Description("Checking prerequisites")]
        InConsole = 0,
        [Description("Content to be saved")]
        New = 1,
        [Description("Content is being deleted")]
        ToBeDeleted = 2,
        [Description("Content is being modified")]
        ToBeUpdated = 3,
        [Description("Content was rejected")]
        Rejected = 4,
        /// <summary>
        /// BackingUp through Uploaded form consecutive pairs of in-progress and finished states for
        /// backup, compression and upload.
        /// </summary>
        [Description("Content data is being backed up")]
        BackingUp = 5,
        [Description("Content backup finished")]
        BackedUp = 6,
        [Description("Compressing content data")]
        Compressing = 7,
        [Description("Compression of content data finished")]
        Compressed = 8,
        [Description("Starting uploading of content data")]
        Uploading = 9,
        [Description("Content was successfully uploaded")]
        Uploaded = 10,
        [Description("Content upload failed")]
        Error = 11
    }
}
