/*
 * Adapts an ApprovalConfig for binding. Three approval settings appear as display strings looked
 * up in ComboBoxUtility.ApprovalActions, and the recipient list appears as one semicolon-separated
 * string. Reads and writes go straight through to the wrapped ApprovalConfig, so it must be
 * assigned before any of those properties is touched. The constructor fills the two option lists
 * the views offer, and Compare matches two instances by their displayed values.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using BELTARIA.Agent.Common.Configuration;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class UIApprocalConfig : RSPData
    {
        ObservableCollection<string> actionsList = new ObservableCollection<string>();
        ObservableCollection<string> backendAuthenticationList = new ObservableCollection<string>();
        ApprovalConfig approvalConfig;

        public ObservableCollection<string> ActionsList
        {
            get { return actionsList; }
            set
            {
                actionsList = value;
                OnPropertyChanged("ActionsList");
            }
        }
        public ObservableCollection<string> SAPBackendAuthenticationList
        {
            get { return backendAuthenticationList; }
            set
            {
                backendAuthenticationList = value;
                OnPropertyChanged("SAPBackendAuthenticationList");
            }
        }

        public string UpdateTaskApproval
        {
            get { return ComboBoxUtility.ApprovalActions[ApprovalConfig.updateTaskApproval]; }
            set
            {
                // This maps display text back to a key. Every entry is checked with no early exit,
                // so if two keys share the same text the last one enumerated wins. Text that
                // matches no entry leaves the stored key unchanged, but the change notice is still
                // raised.
                foreach (var approval in ComboBoxUtility.ApprovalActions)
                {
                    if (approval.Value == value)
                    {
                        ApprovalConfig.updateTaskApproval = approval.Key;
                    }
                }
                
                OnPropertyChanged("UpdateTaskApproval");
            }
        }

        public string NewTaskApproval
        {
            get { return ComboBoxUtility.ApprovalActions[ApprovalConfig.newTaskApproval]; }
            set
            {
                foreach (var approval in ComboBoxUtility.ApprovalActions)
                {
                    if (approval.Value == value)
                    {
                        ApprovalConfig.newTaskApproval = approval.Key;
                    }
                }
 
                OnPropertyChanged("NewTaskApproval");
            }
        }

        public string OutgoingDataApproval
        {
            get { return ComboBoxUtility.ApprovalActions[ApprovalConfig.outgoingDataApproval]; }
            set
            {
                foreach (var approval in ComboBoxUtility.ApprovalActions)
                {
                    if (approval.Value == value)
                    {
                        ApprovalConfig.outgoingDataApproval = approval.Key;
                    }
                }
  
                OnPropertyChanged("OutgoingDataApproval");
            }
        }

        public string Recipients
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Each non-empty address is followed by a semicolon, so ["a@x", "", "b@y"] becomes
                // "a@x;b@y;" with a trailing separator.
                foreach(string mail in ApprovalConfig.recipients)
                {
                    if(!string.IsNullOrEmpty(mail))
                    {
                        sb.Append(mail + ";");
                    }
                }
                return sb.ToString();
            }
            set
            {
                ObservableCollection<string> recipientsList = new ObservableCollection<string>();
                // The value must not be null, since it is split directly. Empty pieces from
                // doubled or trailing semicolons are dropped, so "a@x;;b@y;" yields two
                // recipients, and reading it back gives "a@x;b@y;".
                foreach(string recipient in value.Split(';'))
                {
                    if(!string.IsNullOrEmpty(recipient))
                    {
                        recipientsList.Add(recipient);
                    }
                }
                // A new collection replaces the old one instead of editing it in place.
                ApprovalConfig.recipients = recipientsList;
                OnPropertyChanged("Recipients");
            }
        }

        public ApprovalConfig ApprovalConfig
        {
            get { return approvalConfig; }
            set
            {
                approvalConfig = value;
                // Every page value reads through it, so all of them are announced.
                OnPropertyChanged(string.Empty);
            }
        }

        public UIApprocalConfig()
        {
            // Options appear in the enumeration order of each lookup table's values. The setters
            // above map a chosen entry back to its key by matching this text.
            foreach (string approval in ComboBoxUtility.ApprovalActions.Values)
            {
                ActionsList.Add(approval);
            }

            foreach (string approval in ComboBoxUtility.SAPAuthenticationActions.Values)
            {
                SAPBackendAuthenticationList.Add(approval);
            }
        }

        public bool Compare(object obj)
        {
            bool boolResult = true;
            if (obj is UIApprocalConfig)
            {
                UIApprocalConfig approvalConfig = (UIApprocalConfig)obj;                

                // Values are compared as displayed text, and recipients as the joined string, so
                // the same addresses in another order count as different. The SAP backend list is
                // not part of the comparison.
                boolResult &= this.UpdateTaskApproval == approvalConfig.UpdateTaskApproval;
                boolResult &= this.NewTaskApproval == approvalConfig.NewTaskApproval;
                boolResult &= this.OutgoingDataApproval == approvalConfig.OutgoingDataApproval;
                boolResult &= this.Recipients == approvalConfig.Recipients;
                return boolResult;
            }
            // Any other type, including null, never matches.
            return false;
        }
    }
}
