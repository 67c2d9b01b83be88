/*
 * Read-only pair of a long source value and a target ThresholdValue.
 */
namespace BELTARIA.Agent.Common.Utilities.Threshold
{
	public interface IThresholdCapture
	{
		ThresholdValue TargetThreshold { get;}
		long Source { get;}
	}
}
