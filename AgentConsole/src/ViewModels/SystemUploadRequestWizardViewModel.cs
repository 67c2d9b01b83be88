/*
 * Supports the upload request view. UIUploadItem wraps a CurUploadRequestEntity and exposes a
 * bindable progress and formatted category, priority and status text, and
 * StartPauseContentUploadRequest pairs such an item with a PromptMsg flag. Setting Entity is the
 * single entry point: it recomputes progress from the entity's contents, then announces the
 * derived strings.
 */
using System;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels.Commands;
using JalteVel;
using System.Security.AccessControl;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// Start or pause this command at any time
    /// </summary>
    public class StartPauseContentUploadRequest
    {
        public UIUploadItem UIUploadItem { get; set; }
        private bool msg;
        public bool PromptMsg 
        { 
            get 
            { 
                return msg; 
            } 
            set 
            { 
                msg = value; 
            } 
        }
    }

    public class UIUploadItem : RSPData
    {
        private double progressValue;
        public double ProgressValue
        {
            get { return this.progressValue; }
            set
            {
                this.progressValue = value;

                this.OnPropertyChanged("ProgressValue");
            }
        }

        private string progress;
        public string Progress
        {
            get { return this.progress; }
            set
            {
                this.progress = value;

                this.OnPropertyChanged("Progress");
            }
        }

        /// <summary>
        /// CategoryString, PriorityString and StatusString have no backing fields; they are
        /// computed on each read from Entity and refreshed only by the notifications raised in the
        /// Entity setter.
        /// </summary>
        public string CategoryString
        {
            get
            {
                return TaskFormatter.FormatCategory(Entity.task.category);
            }
        }

        public string PriorityString
        {
            get
            {
                return TaskFormatter.FormatPriority(Entity.task.priority);
            }
        }

        public string StatusString
        {
            get
            {
                return RequestFormatter.FormatStatus(Entity.status);
            }
        }

        private CurUploadRequestEntity entity;
        public CurUploadRequestEntity Entity
        {
            get { return this.entity; }
            set
            {
                this.entity = value;

                // Progress is computed before the notifications, so anything reacting to Entity
                // already sees the new Progress and ProgressValue.
                this.SetProgress(value);

                this.OnPropertyChanged("Entity");
                this.OnPropertyChanged("CategoryString");
                this.OnPropertyChanged("PriorityString");
                this.OnPropertyChanged("StatusString");
            }
        }
        public RelayCommand ErrorDetailsCommand { get; set; }

        /// <summary>
        /// Reads this.entity, which the Entity setter has just assigned from the same value as the
        /// parameter.
        /// </summary>
        private void SetProgress(CurUploadRequestEntity entity)
        {
            if (entity != null)
            {
                // New, waiting and rejected requests show the not-available text, and
                // ProgressValue keeps whatever it held before.
                if (this.entity.status == CurUploadRequestStatus.New || this.entity.status == CurUploadRequestStatus.WaitingForApproval || this.entity.status == CurUploadRequestStatus.Rejected)
                {
                    Progress = GeneralResources.General_Text_NotAvailable;
                    return;
                }

                long allSize = 0;
                long uploaded = 0;

                // Contents with size zero or less are skipped. Uploaded contents count their full
                // size, others count uploadedSize. For example, sizes 100 (Uploaded) and 300 with
                // uploadedSize 150 give 250 of 400, which is 0.625 and is formatted as "62.5%".
                foreach (CurContentEntity content in this.entity.contents)
                {
                    if (content.size > 0)
                    {
                        allSize += content.size;
                        uploaded += content.status == CurContentStatus.Uploaded ? content.size : content.uploadedSize;
                    }
                }

                // Reached when there are no contents or none of them has a positive size; this
                // also avoids dividing by zero.
                if (allSize == 0)
                {
                    Progress = GeneralResources.General_Text_NotAvailable;
                    return;
                }

                double progress = (double)uploaded / allSize;

                // A ratio above 1, possible when uploadedSize exceeds size, leaves both
                // ProgressValue and Progress unchanged.
                if (progress <= 1)
                {
                    ProgressValue = progress;
                    Progress = string.Format("{0:#0.##%}", progress);
                    return;
                }
            }
            else
            {
                Progress = GeneralResources.General_Text_NotAvailable;
            }
        }
    }
}
