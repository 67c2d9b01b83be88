namespace BELTARIA.Agent.Service
{
    /// <summary>
    /// Constants of the agent service.
    /// </summary>
    public static class AgentConstants
    {
        /// <summary>
        /// Namespace of the agent's data contracts (the same as its service contracts).
        /// </summary>
        public const string DataContractNamespace = BELTARIA.Agent.Services.ServiceConstants.ServiceNamespace;
    }
}
