/*
 * Holds the editable fields of one stylesheet for a detail form, working on either a passed entity
 * or, when given null, a new one flagged IsNew. The constructor copies the entity into bindable
 * properties that raise change notifications. It resolves the stylesheet's file path from its URI,
 * using the current file name and path dictionary of whichever form type is active.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Studio.Class;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;


namespace BELTARIA.Studio.WPF.ViewModel.StyleSheets
{
    public class DetailStyleSheetViewModel : BELTARIA.Agent.Console.Views.BELTARIAForm.BELTARIABasicViewModel
    {
        #region -- Public Properries -- 
        public bool IsNew { get; set; } //for indicate is a new style sheet        

        public bool IsStyleSheetChanged { get; set; } //for indicate style sheet edited

        public StylesheetEntity StyleSheetEntity { get; set; }

        #endregion
        /// <summary>
        /// Private variables
        /// </summary>
        #region -- Private Variables
        private string name = string.Empty;

        private string path = string.Empty;

        private string uri = string.Empty;

        private string description = string.Empty;
         #endregion


        #region -- Constructor --
        public DetailStyleSheetViewModel(StylesheetEntity entity)
        {
            if(entity == null)
            {
                this.IsNew = true;
                // A new stylesheet gets a default name built from a resource format and
                // TaskHelper's current stylesheet count. For example, with 2 existing stylesheets
                // the value 2 is passed into the format.
                this.StyleSheetEntity = new StylesheetEntity
                {
                    Name = string.Format(GeneralResources.Studio_DetailStyleSheet_Title1, TaskHelper.Instance.StyleSheets.Count)
                };                
            }
            else { 
            this.IsNew = false;
            this.StyleSheetEntity = entity;
            }
            // Cleared before DatatoControl runs. No property setter here touches this flag, so
            // loading the entity leaves it false.
            this.IsStyleSheetChanged = false;
            this.DatatoControl();

        }
        #endregion

        public string Name
        {
            get => name;
            set
            {
                // replace the space at begining of a line to empty string
                name = string.IsNullOrEmpty(value)
                    ? string.Empty
                    : value.TrimStart(new char[] { });

                OnPropertyChanged(nameof(Name));
            }
        }

        public string Path
        {
            get => path;
            set
            {
                path = value;

                OnPropertyChanged(nameof(Path));
            }
        }

        public string URI
        {
            get => uri;
            set
            {
                uri = value;

                OnPropertyChanged(nameof(URI));
            }
        }

        public string Description
        {
            get => description;
            set
            {
                description = value;

                OnPropertyChanged(nameof(Description));
            }
        }

        #region -- private methods --
        /// <summary>
        /// transfer data to the control
        /// </summary>
        private void DatatoControl() 
        {
            if (this.StyleSheetEntity != null)
            {
                Name = StyleSheetEntity.Name;
                // When URI is null the lookup is skipped, and Path keeps its current value, which
                // is empty on first load.
                if(StyleSheetEntity.URI != null)
                {
                    string currentFilePath = string.Empty;
                    string storedFilePath = string.Empty; 
                    switch (BELTARIA.Studio.WPF.TaskForms.BaseForm.FormType)
                    {
                        case TaskFormWPF.FormType.MainForm:
                            currentFilePath= MainForm.CurrentTaskFileName;
                            // The dictionary indexer requires the URI to be a key; an absent URI
                            // throws KeyNotFoundException.
                            storedFilePath = MainForm.StyleSheetPathDict[StyleSheetEntity.URI];
                            break;
                        case TaskFormWPF.FormType.TaskForm:
                            currentFilePath= BELTARIA.Studio.TaskForm.CurrentTaskFileName;
                            storedFilePath = BELTARIA.Studio.TaskForm.StyleSheetPathDict[StyleSheetEntity.URI];
                            break;
                    }
                    // With no current task file name, the stored path is used and also written
                    // back to the entity. If FormType matches neither case, both strings stay
                    // empty and Path becomes empty.
                    if (string.IsNullOrEmpty(currentFilePath))
                    {
                        StyleSheetEntity.Path = storedFilePath;
                        Path = StyleSheetEntity.Path;
                    }
                    else
                    {
                        // Resolves the URI against the task file's folder. For example,
                        // C:\tasks\a.task with URI styles\x.xsl gives C:\tasks\styles\x.xsl, while
                        // Path.Combine returns a rooted URI unchanged. Only the view-model Path
                        // changes here, not StyleSheetEntity.Path.
                        Path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(currentFilePath), this.StyleSheetEntity.URI);

                    }
                }
                // URI and Description are copied as they are, without the empty-string and trim
                // handling that Name gets.
                URI = StyleSheetEntity.URI;
                Description = StyleSheetEntity.Description;
            }
        }
        #endregion
    }


}
