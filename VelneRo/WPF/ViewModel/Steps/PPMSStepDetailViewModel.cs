/*
 * Edits a PPMS step. The constructor reads the step's Script as package XML into a PackageEntity.
 * The view binds the package's fields through pass-through properties and edits its base versions
 * as a collection of rows. Before the XML is loaded, the entity handed to the base constructor is
 * set to run as an Other step named by its TechType. ControlToEntity works the other way: once the
 * base class accepts the name and description, it rebuilds the package's base versions from the
 * rows and writes the whole package back to Script as XML.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.Steps;

namespace BELTARIA.Studio.WPF.ViewModel.Steps
{
    /// <summary>
    /// A base version row of the PPMS step's grid.
    /// </summary>
    public class BaseVersions
    {
        /// <summary>
        /// Version and PatchNumber are joined into one number on save. Mode holds an UpgradeMode
        /// name as text and is parsed back by ControlToEntity.
        /// </summary>
        public string Version { get; set; }
        public string PatchNumber { get; set; }
        public string Mode { get; set; }
        public string Note { get; set; }
    }

    /// <summary>
    /// The PPMS step: the package it records (its Script holds the package XML) and the base
    /// versions the package applies to.
    /// </summary>
    public class PPMSStepDetailViewModel : StepDetailFormBaseViewModel
    {
        /// <summary>
        /// Every pass-through property below reads and writes this object, and ControlToEntity
        /// serializes it whole. A step with no Script keeps it as a new, empty package with no
        /// base-version rows.
        /// </summary>
        public readonly PackageEntity ppms = new PackageEntity();
        /// <summary>
        /// These values hold a base version being typed in. BaseVersion and PatchLevel turn null
        /// into an empty string; BaseMode and BaseDescription keep null. Nothing here copies them
        /// into the rows or the package.
        /// </summary>
        private string baseVersion = string.Empty;
        private string patchLevel = string.Empty;
        private string baseMode = string.Empty;
        private string baseDescription = string.Empty;

        public PPMSStepDetailViewModel(StepEntity stepEntity, List<StepEntity> stepList)
            : base(WithTechType(stepEntity), stepList)
        {
            // A null or empty Script leaves the package at its defaults instead of being parsed.
            if (!string.IsNullOrEmpty(stepEntity.Script))
            {
                ppms.LoadFromXml(stepEntity.Script);
            }
            foreach (BaseVersion version in ppms.BaseVersions)
            {
                BaseVersionItems.Add(new BaseVersions { Version = version.Version, PatchNumber = version.PatchNumber, Mode = version.Mode.ToString(), Note = version.Note });
            }
        }

        /// <summary>
        /// This runs before the base constructor receives the entity and changes the caller's
        /// entity in place. A missing TechType becomes the PPMSStep class name, and Type is set to
        /// Other every time.
        /// </summary>
        private static StepEntity WithTechType(StepEntity stepEntity)
        {
            if (string.IsNullOrEmpty(stepEntity.TechType))
                stepEntity.TechType = typeof(PPMSStep).Name;
            // The agent runs steps of type Other by their TechType class.
            stepEntity.Type = StepType.Other;
            return stepEntity;
        }

        public ObservableCollection<BaseVersions> BaseVersionItems { get; } = new ObservableCollection<BaseVersions>();

        /// <summary>
        /// These are UpgradeMode names as strings, the same text the rows keep in Mode.
        /// </summary>
        public IEnumerable<string> BaseModes { get { return Enum.GetNames(typeof(UpgradeMode)); } }

        public IEnumerable<PackageType> PackageTypes { get { return (PackageType[])Enum.GetValues(typeof(PackageType)); } }

        public string BaseVersion { get { return baseVersion; } set { baseVersion = value ?? string.Empty; OnPropertyChanged(nameof(BaseVersion)); } }
        public string PatchLevel { get { return patchLevel; } set { patchLevel = value ?? string.Empty; OnPropertyChanged(nameof(PatchLevel)); } }
        public string BaseMode { get { return baseMode; } set { baseMode = value; OnPropertyChanged(nameof(BaseMode)); } }
        public string BaseDescription { get { return baseDescription; } set { baseDescription = value; OnPropertyChanged(nameof(BaseDescription)); } }

        /// <summary>
        /// Edits land in ppms at once but reach the step's Script only when ControlToEntity
        /// serializes the package.
        /// </summary>
        public string Component { get { return ppms.Component; } set { ppms.Component = value; OnPropertyChanged(nameof(Component)); } }
        public string SAPNote { get { return ppms.SAPNote; } set { ppms.SAPNote = value; OnPropertyChanged(nameof(SAPNote)); } }
        public string Version { get { return ppms.Version; } set { ppms.Version = value; OnPropertyChanged(nameof(Version)); } }
        public string SAPNoteURL { get { return ppms.SAPNoteURL; } set { ppms.SAPNoteURL = value; OnPropertyChanged(nameof(SAPNoteURL)); } }
        public string VersionNumber { get { return ppms.VersionNumber; } set { ppms.VersionNumber = value; OnPropertyChanged(nameof(VersionNumber)); } }
        public string FastKey { get { return ppms.FastKey; } set { ppms.FastKey = value; OnPropertyChanged(nameof(FastKey)); } }
        public long TotalSize { get { return ppms.TotalSize; } set { ppms.TotalSize = value; OnPropertyChanged(nameof(TotalSize)); } }
        public string FileName { get { return ppms.FileName; } set { ppms.FileName = value; OnPropertyChanged(nameof(FileName)); } }
        public string PackageDescription { get { return ppms.Description; } set { ppms.Description = value; OnPropertyChanged(nameof(PackageDescription)); } }
        public PackageType PackageType { get { return ppms.PackageType; } set { ppms.PackageType = value; OnPropertyChanged(nameof(PackageType)); } }

        /// <summary>
        /// Checks and writes the name and description, then the package XML with its base
        /// versions ("version.patch") as the step's Script.
        /// </summary>
        public new bool ControlToEntity()
        {
            // If the base checks fail, both the package and Script stay as they were.
            if (!base.ControlToEntity())
            {
                return false;
            }
            // Clearing first makes the rows the complete list: deleted rows disappear and
            // duplicate rows are kept as entered.
            ppms.BaseVersions.Clear();
            foreach (BaseVersions item in BaseVersionItems)
            {
                UpgradeMode mode;
                // If Mode is not an UpgradeMode name, TryParse fails and mode keeps the enum's
                // default value.
                Enum.TryParse(item.Mode, out mode);
                // For example, Version "7.50" with patch "3" gives Number "7.50.3", and an empty
                // patch gives "7.50".
                ppms.BaseVersions.Add(new BaseVersion { Number = string.IsNullOrEmpty(item.PatchNumber) ? item.Version : item.Version + "." + item.PatchNumber, Mode = mode, Note = item.Note });
            }
            // Script is replaced by the full package XML, not merged with its old text.
            StepEntity.Script = ppms.ToXml().ToString();
            return true;
        }
    }
}
