/*
 * Declares an internal class that has no fields, properties or methods.
 */
namespace BELTARIA.Agent.Service.Business.Tasks
{
    class TaskExecutionContext
    {
    }
}
