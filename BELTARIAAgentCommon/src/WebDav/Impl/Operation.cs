/*
 * COPY or MOVE selector, where COPY is the zero default.
 */
namespace BELTARIA.Agent.Common.WebDav.Impl
{
    public enum Operation
    {
        COPY,
        MOVE
    }
}
