/*
 * Edits a stylesheet applicant, meaning its name, description, default flag and the stylesheets
 * applied to it. The working set of applied stylesheets is the view model's TempApplicants
 * dictionary, keyed by stylesheet name. The context menu offers global stylesheets not yet in that
 * dictionary, a menu click adds one, Remove deletes the selected one, and LoadApplicateStylesheet
 * redraws the list view from the dictionary after each change. OK validates the input, then copies
 * everything into the entity and registers new entities in TaskHelper.Instance.Applicants. Cancel
 * copies nothing, so the entity keeps its earlier values.
 */
using MessageHelper = BELTARIA.Studio.WPF.Helper.MessageHelper;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.WPF.Helper;
using BELTARIA.Studio.WPF.ViewModel.StyleSheets;
using JalteVel;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace BELTARIA.Studio.WPF.Dialog.StyleSheets
{
    /// <summary>
    /// Interaction logic for DetailApplicantForm.xaml
    /// </summary>
    public partial class DetailApplicantForm : FixedWindow
    {
        public DetailApplicantForm(StylesheetApplicantEntity entity)
        {
            InitializeComponent();
            this.ViewModel = new DetailApplicantViewModel(entity);
            this.DataContext = ViewModel;

            // The list view is filled from whatever TempApplicants holds when the view model is
            // created.
            this.LoadApplicateStylesheet();

            this.NameInputBox.Focus();
        }

        private DetailApplicantViewModel ViewModel;

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            // If the view model has no entity, OK skips every check and just closes.
            if (this.ViewModel.StylesheetApplicantEntity != null)
            {
                if (string.IsNullOrEmpty(this.ViewModel.Name?.Trim()))
                {
                    MessageHelper.ShowError(GeneralResources.Studio_Enter_Name);
                    return;
                }
                // A new applicant must not match any existing name. An edited applicant is checked
                // only when its name changes, so keeping its own name does not collide with
                // itself. For example, editing "A" without renaming skips the check, but renaming
                // it to an existing "B" finds an index other than -1 and is rejected.
                if(this.ViewModel.IsNew)
                {
                    if(CheckName(this.ViewModel.Name?.Trim()) != -1)
                    {
                        MessageHelper.ShowError(GeneralResources.Studio_DetailApplicant_DupName);
                        return;
                    }
                }
                else
                {
                    var oldName = this.ViewModel.StylesheetApplicantEntity.Name;
                    var newName = this.ViewModel.Name?.Trim();
                    if (oldName != newName)
                    {
                        if (CheckName(this.ViewModel.Name?.Trim()) != -1)
                        {
                            MessageHelper.ShowError(GeneralResources.Studio_DetailApplicant_DupName);
                            return;
                        }
                    }
                }
                // Description is only tested for null or empty, so unlike Name, whitespace alone
                // passes.
                if (string.IsNullOrEmpty(this.ViewModel.Description))
                {
                    MessageHelper.ShowError(GeneralResources.Studio_DetailApp_ValueEmpty);
                    return;
                }

                this.ViewModel.StylesheetApplicantEntity.Name = this.ViewModel.Name?.Trim();
                this.ViewModel.StylesheetApplicantEntity.Description = this.ViewModel.Description;
                this.ViewModel.StylesheetApplicantEntity.IsDefault = this.ViewModel.IsDefault;

                // The applied list is replaced as a whole from the dictionary values, so removals
                // made in the dialog take effect.
                this.ViewModel.StylesheetApplicantEntity.AppliedStylesheets.Clear();
                foreach(KeyValuePair<string,StylesheetEntity> pair in this.ViewModel.TempApplicants)
                {
                    this.ViewModel.StylesheetApplicantEntity.AppliedStylesheets.Add(pair.Value);
                }

                // Existing applicants were changed in place above, so only a new one is appended
                // to the global list.
                if (this.ViewModel.IsNew)
                    TaskHelper.Instance.Applicants.Add(this.ViewModel.StylesheetApplicantEntity);
            }
            // DialogResult is not set, so a modal caller gets the same result from OK and Cancel.
            this.Close();
        }

        private int CheckName(string name)
        {
            // Uses exact, case-sensitive name matching and returns -1 when no applicant has the
            // name.
            return TaskHelper.Instance.Applicants.FindIndex(item => item.Name == name);
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The submenu is rebuilt each time the menu opens, so it reflects the current global list
        /// and current selections. If the global list is null, the previous items remain.
        /// </summary>
        private void ContextMenu_StyleSheetList_Opening(object sender, ContextMenuEventArgs e)
        {
            var styleSheetList = TaskHelper.Instance.StyleSheets;
            if (styleSheetList != null)
            {
                this.SelectMenuItem.Items.Clear();
                foreach (StylesheetEntity item in styleSheetList)
                {
                    if (!this.ViewModel.TempApplicants.ContainsKey(item.Name))
                    {
                        MenuItem menuItem = new MenuItem();
                        menuItem.Header = item.Name;
                        menuItem.Click += SelectMenuItem_Click;
                        this.SelectMenuItem.Items.Add(menuItem);
                    }
                }
            }
        }

        private void SelectMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The Header holds the stylesheet name set when the menu item was built.
            var name = ((MenuItem)sender).Header.ToString();
            var styleSheetList = TaskHelper.Instance.StyleSheets;
            foreach (StylesheetEntity item in styleSheetList)
            {
                if(item.Name == name)
                {
                    // The guard stops Dictionary.Add from throwing if the global list holds two
                    // stylesheets with the same name.
                    if(!this.ViewModel.TempApplicants.ContainsKey(name))
                    {
                        this.ViewModel.TempApplicants.Add(item.Name, StylesheetEntity.Copy(item));
                    }
                }
            }
            this.LoadApplicateStylesheet();
        }

        private void RemoveMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var name = "";
            if(this.lv_StyleSheetList.SelectedItems.Count > 0)
            {
                // The items are the ListViewItems built by LoadApplicateStylesheet with the key as
                // Content, so this recovers the dictionary key. Only the first selected item is
                // removed.
                name = ((ListViewItem)this.lv_StyleSheetList.SelectedItems[0]).Content.ToString();
            }

            if (this.ViewModel.TempApplicants.ContainsKey(name))
            {
                this.ViewModel.TempApplicants.Remove(name);
            }

            this.LoadApplicateStylesheet();
        }

        private void LoadApplicateStylesheet()
        {
            if (this.ViewModel.TempApplicants != null)
            {
                // Items are cleared and re-added rather than bound, so every change to
                // TempApplicants must be followed by this call.
                this.lv_StyleSheetList.Items.Clear();
                foreach (KeyValuePair<string, StylesheetEntity> pair in this.ViewModel.TempApplicants)
                {
                    ListViewItem item = new ListViewItem() { Content = pair.Key };
                    this.lv_StyleSheetList.Items.Add(item);
                }
            }
        }
    }
}
