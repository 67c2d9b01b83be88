using System.Collections.Generic;
using BELTARIA.Agent.Common.Utilities.Threshold;

namespace BELTARIA.Agent.Service.Business.Threshold
{
    /// <summary>
    /// Compares a captured value with its threshold through an algorithm; when the algorithm
    /// reports an excess (a value above zero) every attached listener acts on it and adds what it
    /// reduced to <c>reduced</c>.
    /// </summary>
    public class ThresholdTriggerAgent
    {
        private readonly IThresholdCapture capture;
        private readonly IThresholdAlgorithm algorithm;
        private readonly List<IThresholdListener> listeners = new List<IThresholdListener>();

        public ThresholdTriggerAgent(IThresholdCapture capture, IThresholdAlgorithm algorithm)
        {
            this.capture = capture;
            this.algorithm = algorithm;
        }

        public void Attach(IThresholdListener listener)
        {
            listeners.Add(listener);
        }

        public void Notify(ref long reduced)
        {
            long excess = algorithm.Calculate(capture);
            if (excess <= 0)
                return;
            foreach (IThresholdListener listener in listeners)
                listener.Action(excess, ref reduced);
        }
    }

    /// <summary>
    /// The number by which the source exceeds the threshold value; -1 when it does not, or when no
    /// threshold is set.
    /// </summary>
    public class SubtractValveAlgorithm : IThresholdAlgorithm
    {
        public long Calculate(IThresholdCapture captureValue)
        {
            long threshold = captureValue.TargetThreshold.Value;
            long source = captureValue.Source;
            if (threshold == 0 || source <= threshold)
                return -1;
            return source - threshold;
        }
    }
}
