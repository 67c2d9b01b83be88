/*
 * Holds four ApprovalType settings and a recipient list, kept under the config section name
 * "approvalConfig". ConfigToObject fills the fields from the section and ObjectToConfig writes
 * them back under keys equal to the property names. Setters go through UpdateProperty with the
 * private field name, so that string must match the field.
 */
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Configuration;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.NetMail;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// Which incoming tasks and outgoing data need an approval, and who is told.
    /// </summary>
    [Serializable]
    public class ApprovalConfig : ConfigEntity
    {
        private ApprovalType newTaskApproval;
        private ApprovalType updateTaskApproval;
        private ApprovalType outgoingDataApproval;
        private ApprovalType healingApproval;
        /// <summary>
        /// Starts empty and is replaced by the parsed list each time ConfigToObject runs.
        /// </summary>
        private List<string> recipients = new List<string>();

        public ApprovalType NewTaskApproval
        {
            get { return newTaskApproval; }
            set { UpdateProperty("newTaskApproval", value); }
        }

        public ApprovalType UpdateTaskApproval
        {
            get { return updateTaskApproval; }
            set { UpdateProperty("updateTaskApproval", value); }
        }

        public ApprovalType OutgoingDataApproval
        {
            get { return outgoingDataApproval; }
            set { UpdateProperty("outgoingDataApproval", value); }
        }

        public ApprovalType HealingApproval
        {
            get { return healingApproval; }
            set { UpdateProperty("healingApproval", value); }
        }

        public List<string> Recipients
        {
            get { return recipients; }
            set { UpdateProperty("recipients", (IList<string>)value); }
        }

        protected override string ConfigName
        {
            get { return "Approval"; }
        }

        protected override string ConfigSectionName
        {
            get { return "approvalConfig"; }
        }

        protected override void ConfigToObject()
        {
            RSPConfigSection section = this.Section;
            // With an empty prefix, each key is the bare property name. The case-sensitive
            // Enum.TryParse overload is used below, so a missing or unparsable value leaves the
            // field at its current value.
            string prefix = string.Empty;
            { ApprovalType v; if (Enum.TryParse(section[prefix + "NewTaskApproval"], out v)) newTaskApproval = v; }
            { ApprovalType v; if (Enum.TryParse(section[prefix + "UpdateTaskApproval"], out v)) updateTaskApproval = v; }
            { ApprovalType v; if (Enum.TryParse(section[prefix + "OutgoingDataApproval"], out v)) outgoingDataApproval = v; }
            { ApprovalType v; if (Enum.TryParse(section[prefix + "HealingApproval"], out v)) healingApproval = v; }
            // Assigned without a check, so the field takes whatever ParseStringList returns even
            // when the key is absent.
            recipients = StringUtility.ParseStringList(section[prefix + "Recipients"]);
        }

        protected override void ObjectToConfig()
        {
            RSPConfigSection section = this.Section;
            string prefix = string.Empty;
            // Enum.ToString writes member names, or numbers for values without a name; TryParse
            // accepts both on the next load.
            section[prefix + "NewTaskApproval"] = newTaskApproval.ToString();
            section[prefix + "UpdateTaskApproval"] = updateTaskApproval.ToString();
            section[prefix + "OutgoingDataApproval"] = outgoingDataApproval.ToString();
            section[prefix + "HealingApproval"] = healingApproval.ToString();
            // MergeStringList is the writing counterpart of ParseStringList above.
            section[prefix + "Recipients"] = StringUtility.MergeStringList(recipients);
        }

        public override object Clone()
        {
            ApprovalConfig copy = new ApprovalConfig();
            copy.newTaskApproval = this.newTaskApproval;
            copy.updateTaskApproval = this.updateTaskApproval;
            copy.outgoingDataApproval = this.outgoingDataApproval;
            copy.healingApproval = this.healingApproval;
            // The copy shares this Recipients list instance, so adding a recipient to either
            // object shows in both.
            copy.recipients = this.recipients;
            return copy;
        }
    }
}
