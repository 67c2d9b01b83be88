/*
 * Enums for package category, per-part status, overall status and package type; PackageStatus
 * repeats the PackagePartStatus values 0 to 7 and 11, then adds upgrade and pretest states.
 */
using System;
using System.ComponentModel;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum PackageCategory
    {
        [Description("TaskCategory_B1Update")]
        B1,
        [Description("TaskCategory_RSPUpdate")]
        RSP,
        /// <summary>
        /// B1Pretest shares the TaskCategory_B1Update Description with B1.
        /// </summary>
        [Description("TaskCategory_B1Update")]
        B1Pretest
    }

    [Serializable]
    public enum PackagePartStatus
    {
        WaitforApprove = 0,
        Approved,
        Rejected,
        Downloading,
        Paused,
        Suspended,
        Failed,
        Downloaded,

        /// <summary>
        /// Invalid is pinned to 11, leaving 8 to 10 without a member in this enum.
        /// </summary>
        Invalid = 11
    }

    [Serializable]
    public enum PackageStatus
    {
        WaitforApprove = 0,
        Approved,
        Rejected,
        Downloading,
        Paused,
        Suspended,
        Failed,
        Downloaded,
        WaitforUpgrade,
        Upgrading,
        Upgraded,

        Invalid = 11,

        /// <summary>
        /// Pretest and download-phase states continue with explicit values from 12 to 19.
        /// </summary>
        WaitForPretest = 12,
        Pretested = 13,
        WaitForDownloadingPretestPackage = 14,
        WaitForDownloadingUpgradePackage = 15,
        DownloadingPretestPackage = 16,
        DownloadingUpgradePackage = 17,
        PerformingPretest = 18,
        WaitforApproveNotified = 19
    }

    [Serializable]
    public enum PackageType
    {
        MajorRelease = 0,
        SupportPackage = 1,
        PatchLevel = 2,
        Hotfix = 3
    }
}
