/*
 * Provides view models for three content upload steps (database, file and B1 log) over a generic
 * base that keeps a TInformation object in step with the step's Script XML. The base constructor
 * loads the Script into information, and the subclass constructors then copy its lists into
 * observable collections for binding. ControlToEntity runs the base checks, has the subclass copy
 * the collections back, and stores information.ToXml() as the new Script. BindDbNames and
 * BindPCNames gather suggestions from the task's other steps of the same TechType through
 * OtherSteps.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.Steps;

namespace BELTARIA.Studio.WPF.ViewModel.Steps
{
    /// <summary>
    /// Content upload steps: the common name/description handling of StepDetailFormBaseViewModel,
    /// and the step's Script holding its ICurStepInformation XML.
    /// </summary>
    public abstract class CurUploadStepDetailViewModel<TInformation> : StepDetailFormBaseViewModel
        where TInformation : ICurStepInformation, new()
    {
        /// <summary>
        /// There is one object per view model, filled from the Script at construction and
        /// overwritten from the controls on save. The new() constraint lets both this field and
        /// OtherSteps create empty instances.
        /// </summary>
        protected readonly TInformation information = new TInformation();

        /// <summary>
        /// WithTechType runs as an argument before the base constructor, so the base already sees
        /// the step with TechType and Type set.
        /// </summary>
        protected CurUploadStepDetailViewModel(StepEntity stepEntity, List<StepEntity> stepList, string techType)
            : base(WithTechType(stepEntity, techType), stepList)
        {
            // An empty Script leaves information at its defaults, so a new step starts with empty
            // lists.
            if (!string.IsNullOrEmpty(stepEntity.Script))
            {
                information.Load(stepEntity.Script);
            }
        }

        private static StepEntity WithTechType(StepEntity stepEntity, string techType)
        {
            // A TechType already on the step is kept. Only a missing one is set, to the step class
            // name passed by the subclass, such as the name of CurDbUploadStep.
            if (string.IsNullOrEmpty(stepEntity.TechType))
                stepEntity.TechType = techType;
            // The agent reads a content upload request's steps of type Other.
            stepEntity.Type = StepType.Other;
            return stepEntity;
        }

        /// <summary>
        /// The step's own values from the other steps of the task of the same kind, offered for
        /// reuse.
        /// </summary>
        protected IEnumerable<TInformation> OtherSteps()
        {
            // With no open task there are no suggestions.
            if (Class.TaskHelper.Instance.Task == null) yield break;
            foreach (StepEntity step in Class.TaskHelper.Instance.Steps)
            {
                // Skips the step being edited (compared by reference), steps of another kind and
                // steps with no Script. Each match is parsed into a fresh object.
                if (step != StepEntity && step.TechType == StepEntity.TechType && !string.IsNullOrEmpty(step.Script))
                {
                    TInformation other = new TInformation();
                    other.Load(step.Script);
                    // Enumeration is lazy: the Scripts are parsed while the caller iterates, again
                    // on each iteration.
                    yield return other;
                }
            }
        }

        protected abstract void ControlToInformation();

        /// <summary>
        /// Checks and writes the name and description, then the step's information as Script.
        /// </summary>
        public new bool ControlToEntity()
        {
            if (!base.ControlToEntity())
            {
                // When the base checks fail, neither information nor Script changes.
                return false;
            }
            ControlToInformation();
            StepEntity.Script = information.ToXml();
            return true;
        }
    }

    public class CurDbUploadStepDetailViewModel : CurUploadStepDetailViewModel<CurDbUploadInformation>
    {
        private string databaseName = string.Empty;

        public CurDbUploadStepDetailViewModel(StepEntity stepEntity, List<StepEntity> stepList)
            : base(stepEntity, stepList, typeof(CurDbUploadStep).Name)
        {
            // Fills the selection with the names already saved in the Script.
            foreach (string name in information.DatabaseNameList)
                SelectedDatabases.Add(name);
        }

        public ObservableCollection<string> SelectedDatabases { get; } = new ObservableCollection<string>();

        public ObservableCollection<string> DatabaseNames { get; } = new ObservableCollection<string>();

        public string DatabaseName
        {
            get { return databaseName; }
            set { databaseName = value; OnPropertyChanged(nameof(DatabaseName)); }
        }

        public void BindDbNames()
        {
            // Clearing first keeps repeated calls from piling up. A name used by several steps
            // appears once, in first-seen order.
            DatabaseNames.Clear();
            foreach (CurDbUploadInformation other in OtherSteps())
            {
                foreach (string name in other.DatabaseNameList)
                {
                    if (!DatabaseNames.Contains(name)) DatabaseNames.Add(name);
                }
            }
        }

        protected override void ControlToInformation()
        {
            // Assigns a copy, so later changes to SelectedDatabases reach information only on the
            // next save.
            information.DatabaseNameList = new List<string>(SelectedDatabases);
        }
    }

    public class CurFileUploadStepDetailViewModel : CurUploadStepDetailViewModel<CurFileUploadInformation>
    {
        private string inputFileExtension = string.Empty;
        private string fileDescription;

        public CurFileUploadStepDetailViewModel(StepEntity stepEntity, List<StepEntity> stepList)
            : base(stepEntity, stepList, typeof(CurFileUploadStep).Name)
        {
            foreach (string extension in information.FileExtensionList)
                FileExtensions.Add(extension);
            // Kept in the field directly, so construction raises no PropertyChanged.
            fileDescription = information.Description;
        }

        public ObservableCollection<string> FileExtensions { get; } = new ObservableCollection<string>();

        public string InputFileExtension
        {
            get { return inputFileExtension; }
            set { inputFileExtension = value; OnPropertyChanged(nameof(InputFileExtension)); }
        }

        /// <summary>
        /// What the files are, shown to the customer.
        /// </summary>
        public string FileDescription
        {
            get { return fileDescription; }
            set { fileDescription = value; OnPropertyChanged(nameof(FileDescription)); }
        }

        protected override void ControlToInformation()
        {
            // A null description is saved as an empty string.
            information.Description = fileDescription ?? string.Empty;
            information.FileExtensionList = new List<string>(FileExtensions);
        }
    }

    public class CurB1LogUploadStepDetailViewModel : CurUploadStepDetailViewModel<CurB1LogUploadInformation>
    {
        private string pcName = string.Empty;
        private DateTime? fromDate;
        private DateTime? toDate;

        public CurB1LogUploadStepDetailViewModel(StepEntity stepEntity, List<StepEntity> stepList)
            : base(stepEntity, stepList, typeof(CurB1LogUploadStep).Name)
        {
            // Each saved filter becomes one row holding its PC name and date range.
            foreach (B1LogFilter filter in information.FilterList)
                Logs.Add(new MachineLogEntry { MachineName = filter.PcName, DateFrom = filter.From, DateTo = filter.To });
        }

        public ObservableCollection<MachineLogEntry> Logs { get; } = new ObservableCollection<MachineLogEntry>();

        public ObservableCollection<string> PCNames { get; } = new ObservableCollection<string>();

        public string PCName
        {
            get { return pcName; }
            set { pcName = value; OnPropertyChanged(nameof(PCName)); }
        }

        public DateTime? FromDate
        {
            get { return fromDate; }
            set { fromDate = value; OnPropertyChanged(nameof(FromDate)); }
        }

        public DateTime? ToDate
        {
            get { return toDate; }
            set { toDate = value; OnPropertyChanged(nameof(ToDate)); }
        }

        public void BindPCNames()
        {
            PCNames.Clear();
            foreach (CurB1LogUploadInformation other in OtherSteps())
            {
                foreach (B1LogFilter filter in other.FilterList)
                {
                    // A PC name used in several steps or filters is offered once.
                    if (!PCNames.Contains(filter.PcName)) PCNames.Add(filter.PcName);
                }
            }
        }

        protected override void ControlToInformation()
        {
            // Rebuilt from the rows, so a removed row disappears from the saved XML. B1LogFilter
            // takes from, to, then name.
            information.FilterList.Clear();
            foreach (MachineLogEntry log in Logs)
                information.FilterList.Add(new B1LogFilter(log.DateFrom, log.DateTo, log.MachineName));
        }
    }
}
