/*
 * Callback signatures for the backup manager: two parameterless enable and disable notifications
 * and a strategy-type change notification.
 */
using System;
using BELTARIA.Agent.Console.RSPAgentServiceClient;

namespace BELTARIA.Agent.Console.ViewModels.BackupManagerViewModel
{
    public delegate void DisableBackupDatabase();

    public delegate void EnableBackupDatabase();

    public delegate void SelectedStrategyTypeChanged(StrategyType strategyType);
}
