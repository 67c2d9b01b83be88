using BELTARIA.Agent.Service.Business.Steps;

namespace BELTARIA.Studio.WPF.Helper
{
    /// <summary>
    /// Tells built-in steps (a step class of the agent service's Business.Steps namespace, edited
    /// through StepDetailFormBase) from custom steps.
    /// </summary>
    public static class StepDetailFormFactory
    {
        public static bool IsBuildInStep(string stepType)
        {
            if (string.IsNullOrEmpty(stepType)) return false;
            return typeof(SQLStep).Assembly.GetType(typeof(SQLStep).Namespace + "." + stepType) != null;
        }
    }
}
