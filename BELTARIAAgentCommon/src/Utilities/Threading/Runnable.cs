/*
 * Interface with a Run method and an Enabled flag that can be both read and set.
 */
namespace BELTARIA.Agent.Common.Utilities.Threading
{
    public interface Runnable
    {
        void Run();

        bool Enabled { get; set; }
    }
}
