/*
 * Wraps a single notification and builds its recipient list at construction from two optional
 * sources. The first is the configured notification recipients, taken only when general
 * notification is enabled. The second is the consultant e-mail addresses on the upload request,
 * each checked before it is added; invalid ones are logged and skipped.
 */
using System.Collections.Generic;

using BELTARIA.Agent.Service.Business.TaskManagement;

using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Service.Business.Notification
{
    /// <summary>
    /// This class is used to decorator the single notification with terminology maintenance
    /// </summary>
    public sealed class CurNotificationDecorator : SingleNotificationDecorator
    {
        public CurNotificationDecorator(SingleNotification snotifi, CurUploadRequestEntity request, bool isContainsConfigRecipients = true, bool isContainsSapConsultant = true)
            : base(snotifi)
        {
            if (isContainsConfigRecipients)
            {
                bool isNotificationEnabled = AgentController.Current.GeneralConfig.Notification.Enabled;
                if (isNotificationEnabled)
                {
                    // Copies the configured list into a new List, so the consultant additions
                    // below don't change the configured list itself.
                    this.Recipients = new List<string>(AgentController.Current.GeneralConfig.Notification.Recipients);
                }
            }

            if (isContainsSapConsultant)
            {
                // Recipients is still null when the configured list wasn't taken and the wrapped
                // notification had none. If the wrapped notification already had recipients, they
                // are kept and the consultants are appended.
                if (this.Recipients == null) this.Recipients = new List<string>();
                foreach (SAPConsultant consultant in request.Information.SapConsultantList)
                {
                    if (ValidateRules.ValidateEmailAddress(consultant.ConsultantEmail))
                    {
                        this.Recipients.Add(consultant.ConsultantEmail);
                    }
                    else
                    {
                        LogManager.Logger.Error("The email address is incorrect, please have a check and make sure the email address is correct.");
                    }
                }
            }
        }
    }
}
