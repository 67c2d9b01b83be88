/*
 * Runs the directory-channel threshold check for one task. It wires a capture, the
 * DirChannelAlogrithm calculation and a DirChannelThreshold observer for the task into a new
 * ThresholdTriggerAgent, then notifies it, passing reduced by reference.
 */
namespace BELTARIA.Agent.Service.Business.Threshold
{
    using BELTARIA.Agent.Service.Business.TaskManagement;
    using BELTARIA.Agent.Common.Utilities.Threshold;
    using BELTARIA.Agent.Common.Entities;

    public class DirChannelThresholdProxy : IThresholderProxy
    {
        private string taskID;

        public DirChannelThresholdProxy(string taskID)
        {
            this.taskID = taskID; 
        }

        public void Trigger(ref long reduced)
        {
            ThresholdTriggerAgent trigger = new ThresholdTriggerAgent(new DirChannelThreshodCapture(), new DirChannelAlogrithm());
            trigger.Attach(new DirChannelThreshold(taskID));
            trigger.Notify(ref reduced);
        }
    }
}
