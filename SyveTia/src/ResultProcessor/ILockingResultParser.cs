/*
 * A result parser variant whose Process also takes customer info from ResultProcessInfo.
 */
namespace SyveTia.ResultProcessor
{
    public interface ILockingResultParser : IResultParser
    {
        bool Process(string xmlResult, ResultProcessInfo.CustomerInfo ci);
    }
}
