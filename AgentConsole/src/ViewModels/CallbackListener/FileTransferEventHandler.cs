using System;

namespace BELTARIA.Agent.Console.ViewModels.CallbackListener
{
}
