/*
 * Backs an edit form for a stylesheet applicant, working on either a passed entity or, when given
 * null, a new empty one flagged IsNew. The constructor copies the entity's name, default flag and
 * description into bindable properties that raise change notifications. For an existing entity it
 * also indexes the applied stylesheets by name in TempApplicants.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.Class;
using System;
using System.Collections.Generic;


namespace BELTARIA.Studio.WPF.ViewModel.StyleSheets
{
    public class DetailApplicantViewModel : BELTARIA.Agent.Console.Views.BELTARIAForm.BELTARIABasicViewModel
    {
        public bool IsNew { get; set; }
        public StylesheetApplicantEntity StylesheetApplicantEntity { get; set; }   
        /// <summary>
        /// Keyed by stylesheet Name. It is filled only in the constructor and stays empty for a new
        /// applicant.
        /// </summary>
        public Dictionary<string, StylesheetEntity> TempApplicants { get; set; } = new Dictionary<string, StylesheetEntity>();

        private string name = string.Empty;
        private bool isDefault;
        private string description = string.Empty;

        #region -- constructor --
        public DetailApplicantViewModel(StylesheetApplicantEntity entity)
        {
            if (entity == null) 
            {
                this.IsNew = true;
                this.StylesheetApplicantEntity = new StylesheetApplicantEntity
                {
                };
            }
            else { 
                this.IsNew = false;
                this.StylesheetApplicantEntity = entity;
                // The applied stylesheets are snapshotted into an array and then added one by one.
                // Dictionary.Add throws if two stylesheets share a Name or a Name is null, so
                // names must be set and unique.
                StylesheetEntity[] stylesheetEntities = new StylesheetEntity[entity.AppliedStylesheets.Count];
                entity.AppliedStylesheets.CopyTo(stylesheetEntities);
                foreach (StylesheetEntity styleEntity in stylesheetEntities) 
                {
                    this.TempApplicants.Add(styleEntity.Name, styleEntity);
                }
            }

            // Runs after StylesheetApplicantEntity is assigned in both branches, so the null check
            // inside DatatoControl always passes here.
            this.DatatoControl();

        }
        #endregion -- constructor -- 

        public string Name
        {
            get {  return this.name; }
            set
            {
                // Null or empty becomes string.Empty. TrimStart with an empty char array strips
                // leading whitespace, so "  Main " is stored as "Main " with the trailing space
                // kept.
                this.name = string.IsNullOrEmpty(value)? string.Empty: value.TrimStart(new char[] { });
                OnPropertyChanged("Name");
            }

        }

        public bool IsDefault
        {
            get { return this.isDefault; }
            set
            {
                this.isDefault = value;
                OnPropertyChanged("IsDefault");
            }
        }

        public string Description
        {
            get { return this.description; }
            set
            {
                this.description = value;
                OnPropertyChanged("Description");
            }
        }


        /// <summary>
        /// Assigns through the properties so each one raises OnPropertyChanged. A null Name or
        /// Description is turned into an empty string.
        /// </summary>
        private void DatatoControl()
        {
            if (this.StylesheetApplicantEntity != null) {
                this.Name = string.IsNullOrEmpty(this.StylesheetApplicantEntity.Name) ? "" : this.StylesheetApplicantEntity.Name;
                this.IsDefault = this.StylesheetApplicantEntity.IsDefault;
                this.Description = string.IsNullOrEmpty(this.StylesheetApplicantEntity.Description) ? "" : this.StylesheetApplicantEntity.Description;            
            }
        }
    }
}
