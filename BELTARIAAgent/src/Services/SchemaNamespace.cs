namespace BELTARIA.Agent.Services
{
    /// <summary>
    /// The one XML namespace of the agent's service and data contracts (the consoles' proxies use
    /// the same).
    /// </summary>
    public static class SchemaNamespace
    {
        public const string Uri = ServiceConstants.ServiceNamespace;
    }
}
