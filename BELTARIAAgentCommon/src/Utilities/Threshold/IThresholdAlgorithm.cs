/*
 * Computes a long threshold result from an IThresholdCapture.
 */
namespace BELTARIA.Agent.Common.Utilities.Threshold
{
	public interface IThresholdAlgorithm
	{
		long Calculate(IThresholdCapture captureValue);
	}
}
