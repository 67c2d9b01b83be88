namespace BELTARIA.Agent.Service.Business.Threshold
{
    using BELTARIA.Agent.Common.Utilities.Threshold;

    /// <summary>
    /// The file dir channel.
    /// </summary>
    public class DirChannelAlogrithm : IThresholdAlgorithm
    {
        #region IThresholderAlgorithm 成员

        public long Calculate(IThresholdCapture captureValue)
        {
            ThresholdValue threshold = captureValue.TargetThreshold;
            long capturedValue = threshold.Value;
            long limitValue = captureValue.Source;

            //no threshold settings or the source value does not exceed the threshold value
            if (capturedValue == 0 || limitValue <= capturedValue)
            {
                return -1;
            }

            // new value = limit value - captured value * (1-percentage)
            return (long)((decimal)limitValue - ((decimal)capturedValue * (decimal.One - threshold.Percent)));
        }

        #endregion
    }
}
