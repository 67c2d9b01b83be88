/*
 * Listener that receives a source value and a reduced value by ref, which it may change.
 */
namespace BELTARIA.Agent.Common.Utilities.Threshold
{
	public interface IThresholdListener
	{
		void Action(long source, ref long reduced);
	}
}
