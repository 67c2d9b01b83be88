/*
 * Holds the flow direction that ResizedWindow applies at initialization and on Reload.
 */
using System.Windows;


namespace JalteVel
{
    public class FlowDirectionSetting
    {
        /// <summary>
        /// A static mutable setting; changing it affects only windows that are initialized or
        /// reloaded afterwards.
        /// </summary>
        public static FlowDirection WindowFlowDirection = FlowDirection.LeftToRight;
    }
}
