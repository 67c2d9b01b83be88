using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;

using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Infrastructure;

namespace BELTARIA.Agent.Service.Business.Notification
{
    /// <summary>
    /// This class is used to decorator the single notification with exception terminology maintenance
    /// </summary>
    public class SysExceptionNotificationDecorator : SingleNotificationDecorator
    {
        public SysExceptionNotificationDecorator(GeneralNotificationDecorator gnd):base(gnd) 
        { 

        }
    }
}
