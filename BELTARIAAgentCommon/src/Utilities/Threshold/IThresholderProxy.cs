/*
 * Proxy whose Trigger takes the reduced value by ref, so changes reach the caller.
 */
namespace BELTARIA.Agent.Common.Utilities.Threshold
{
	public interface IThresholderProxy
	{
		void Trigger(ref long reduced);
	}
}
