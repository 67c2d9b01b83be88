/*
 * Contract for processing one XML result string, returning a bool.
 */
namespace SyveTia.ResultProcessor
{
    public interface IResultParser
    {
        bool Process(string xmlResult);
    }
}
