/*
 * Choices for handling a download, numbered 0 to 5, with SendNotification first.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum DownloadAction
    {
        SendNotification = 0,
        DownloadandSendNotification,
        DownloadandUpdate,
        DoNothing,
        PretestAndNotification,
        PretestAndDownload
    }
}
