/*
 * Supplies the directory channel's limit and its current usage to the threshold machinery.
 * TargetThreshold turns the configured maximum into bytes and adds a fraction to free. Source sums
 * the sizes of the files now in the output directory.
 */
using System;
using System.IO;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities.Threshold;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Utilities;

namespace BELTARIA.Agent.Service.Business.Threshold
{
    public class DirChannelThreshodCapture: IThresholdCapture
    {
        /// <summary>
        /// One instance is reused and overwritten on every TargetThreshold read, so a caller
        /// holding an earlier result sees it change.
        /// </summary>
        private ThresholdValue thresholdValue = new ThresholdValue();

        /// <summary>
        /// Configure the valve
        /// We need to reserve some space
        /// Configured MaxSize - 30% of the confured MaxSize = actual max size for files in direcotry channel
        /// </summary>
        public ThresholdValue TargetThreshold
        {
            get
            {
                ChannelConfig channelConfig = AgentController.Current.ChannelConfig;
                DirectoryChannelConfig dirChannelConfig = channelConfig.DirectoryChannel;
                long maxDirSize = dirChannelConfig.MaximumSize * RSPConstants.MEGABYTE;
                int percent = channelConfig.DirectoryChannel.PercentToFree;
                // Only 1 to 99 is kept; 0, negatives and 100 or more fall back to the default,
                // while a configured 30 becomes 0.30 below.
                if (percent >= 100 || percent <= 0)
                {
                    percent = RSPConstants.DefaultPercentageOfMaxSizeToFree;
                }
                thresholdValue.Value = maxDirSize;
                thresholdValue.Percent = (decimal)percent / (decimal)100;
                return thresholdValue;
            }
        }

        /// <summary>
        /// Get the source
        /// </summary>
        public long Source
        {
            get
            {
                String dirPath = RSPBizUtilities.GetDirOutput();
                DirectoryInfo dirInfo = new DirectoryInfo(dirPath);
                // GetFiles lists only the directory's top level, so files in subfolders are not
                // counted.
                FileInfo[] files = dirInfo.GetFiles();
                long incomingSize = 0;
                foreach (FileInfo file in files)
                {
                    incomingSize += file.Length;
                }

                return incomingSize;
            }
        }
    }
}
