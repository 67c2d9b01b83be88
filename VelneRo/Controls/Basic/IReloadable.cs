/*
 * Internal contract whose implementers expose one parameterless Reload method returning nothing.
 */
namespace BELTARIA.Studio.Controls.Basic
{
    internal interface IReloadable
    {
        void Reload();
    }
}
