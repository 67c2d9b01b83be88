using System;
using BELTARIA.Agent.Console.RSPAgentServiceClient;

namespace BELTARIA.Agent.Console.Models
{
    /// <summary>
    /// Company online changed handler.
    /// </summary>
    public delegate void CompanyOnlineChangedHandler();

    /// <summary>
    /// Company offline changed handler.
    /// </summary>
    public delegate void CompanyOfflineChangedHandler();

    /// <summary>
    /// Company monitored changed handler.
    /// </summary>
    public delegate void ComanyMonitioredChangedHandler(int id, int commonDBId, string b1CommonVersion, bool isMonitiored);

    /// <summary>
    /// Refresh data handler.
    /// </summary>
    public delegate void RefreshDataHandler();

    /// <summary>
    /// Add B1Connection handler
    /// </summary>
    public delegate void AddB1ConnectionHandler(B1ConnectionEntity b1ConnectionEntity);

    /// <summary>
    /// Delete B1Connection handler
    /// </summary>
    public delegate void DeleteB1ConnectionHandler(int connectionId);
}
