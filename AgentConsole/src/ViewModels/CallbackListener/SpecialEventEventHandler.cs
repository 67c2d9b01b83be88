using System;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels.BackupManagerViewModel;

namespace BELTARIA.Agent.Console.ViewModels.CallbackListener
{
}
