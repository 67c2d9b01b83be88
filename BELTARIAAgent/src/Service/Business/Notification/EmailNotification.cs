/*
 * Sends a notification as e-mail. Notify looks up the e-mail channel's settings; when the channel
 * is enabled, it hands recipients, subject, body, attachments and priority to the SMTP service.
 * Otherwise it logs a warning and sends nothing. Attachments start as null.
 */
using System.Collections.Generic;

using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Service.Business.Channel;

namespace BELTARIA.Agent.Service.Business.Notification
{
    public class EmailNotification : SingleNotification
    {
        public override void Notify()
        {
            AgentChannelConfig emailChannel = ChannelService.GetAgentChannelByType(ChannelType.Email);
            if (!emailChannel.Enabled)
            {
                LogManager.Logger.Warning("Email channel is disabled, no email notification will be sent");
                return;
            }

            SMTPService.SendMail(this.Recipients, this.Subject, this.Body, Attachments, Priority);
        }

        public EmailNotification()
        {
            Attachments = null;
        }

        public IList<string> Attachments { get; set; }
    }
}
