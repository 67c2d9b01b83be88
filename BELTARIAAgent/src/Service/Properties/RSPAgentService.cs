namespace BELTARIA.Agent.Service.Properties
{
    /// <summary>
    /// Messages of the workflow runtime ({0}: the step or sub the message is about).
    /// </summary>
    internal static class RSPAgentService
    {
        internal static string WF_Runtime_CannotFindStep
        {
            get { return "Can not find step {0} in task definition."; }
        }

        internal static string WF_Runtime_EndlessCircleError
        {
            get { return "Endless circle of subs: {0}."; }
        }
    }
}
