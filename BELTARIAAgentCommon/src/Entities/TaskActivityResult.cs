/*
 * Outcome of a task activity: Successful (0) or Failed (1).
 */
namespace BELTARIA.Agent.Common.Entities
{
    public enum TaskActivityResult
    {
        Successful,
        Failed
    }
}
