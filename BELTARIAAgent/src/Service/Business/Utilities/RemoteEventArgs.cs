using System;

namespace BELTARIA.Agent.Service.Business.Utilities
{
    /// <summary>
    /// Arguments of an event raised for a remote (console) client.
    /// </summary>
    internal class RemoteEventArgs : EventArgs
    {
    }
}
