/*
 * Public contract pairing a bool-returning Cancel method with a read-only Cancelled flag.
 */
namespace BELTARIA.Agent.Common.Utilities
{
    public interface ICancellable
    {
        bool Cancel();
        bool Cancelled { get; }
    }
}
