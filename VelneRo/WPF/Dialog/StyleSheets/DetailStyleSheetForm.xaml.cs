/*
 * Edits one stylesheet entry, meaning its name, description and file path. It keeps three stores
 * in step: the entity, TaskHelper.Instance.StyleSheets, and a dictionary that maps a bare file
 * name (the URI) to a full path, taken from MainForm or TaskForm depending on BaseForm.FormType.
 * Browse sets Path and URI and raises IsStyleSheetChanged. OK runs every check first: a name is
 * present, the name is unique, a file is chosen, and the file name is not already taken. Only then
 * does it change the dictionary and global list and write the fields back, so a rejected OK leaves
 * all three stores untouched.
 */
using MessageHelper = BELTARIA.Studio.WPF.Helper.MessageHelper;
using Microsoft.Win32;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.WPF.Helper;
using BELTARIA.Studio.WPF.TaskForms;
using BELTARIA.Studio.WPF.ViewModel.StyleSheets;
using JalteVel;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

namespace BELTARIA.Studio.WPF.Dialog.StyleSheets
{
    /// <summary>
    /// Interaction logic for DetailStyleSheetForm.xaml
    /// </summary>
    public partial class DetailStyleSheetForm : FixedWindow
    {
        private DetailStyleSheetViewModel ViewModel;

        public DetailStyleSheetForm(StylesheetEntity entity)
        {
            InitializeComponent();
            this.ViewModel = new DetailStyleSheetViewModel(entity);
            this.DataContext = ViewModel;
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel.StyleSheetEntity != null)
            {
                if (string.IsNullOrEmpty(this.ViewModel.Name?.Trim()))
                {
                    MessageHelper.ShowError(GeneralResources.Studio_Enter_Name);
                    return;
                }

                // PathDict is the path dictionary belonging to the kind of window that opened this
                // editor.
                Dictionary<string, string> PathDict = null;
                switch (BaseForm.FormType)
                {
                    case TaskFormWPF.FormType.MainForm:
                        PathDict = MainForm.StyleSheetPathDict;
                        break;
                    case TaskFormWPF.FormType.TaskForm:
                        PathDict = BELTARIA.Studio.TaskForm.StyleSheetPathDict;
                        break;
                    default:
                        break;
                }
                // The key is the file name only. For example, C:\x\report.xsl gives "report.xsl",
                // so two folders holding files with the same name share one key.
                var uri = Path.GetFileName(this.ViewModel.Path);

                if (this.ViewModel.IsNew)
                {
                    if (CheckName(this.ViewModel.Name?.Trim()) != -1)
                    {
                        MessageHelper.ShowError(GeneralResources.Studio_DetailApplicant_DupName);
                        return;
                    }
                    if (string.IsNullOrEmpty(uri))
                    {
                        MessageHelper.ShowWarning(GeneralResources.Studio_SelStyleSheet);
                        return;
                    }
                    // The dictionary is touched only when Browse picked a file during this edit.
                    if (this.ViewModel.IsStyleSheetChanged)
                    {
                        if (IsStyleSheetExist(PathDict))
                        {
                            MessageHelper.ShowWarning(String.Format(GeneralResources.Studio_StyleSheet_Exist, uri));
                            return;
                        }
                        // The key is known to be absent here, because IsStyleSheetExist returned
                        // false, so Add cannot throw for a duplicate key.
                        PathDict.Add(uri, this.ViewModel.Path.Trim());
                    }
                }
                else
                {
                    var oldName = this.ViewModel.StyleSheetEntity.Name;
                    var newName = this.ViewModel.Name?.Trim();
                    if (oldName != newName)
                    {
                        if (CheckName(this.ViewModel.Name?.Trim()) != -1)
                        {
                            MessageHelper.ShowError(GeneralResources.Studio_DetailApplicant_DupName);
                            return;
                        }
                    }
                    if (string.IsNullOrEmpty(uri))
                    {
                        MessageHelper.ShowWarning(GeneralResources.Studio_SelStyleSheet);
                        return;
                    }
                    if (this.ViewModel.IsStyleSheetChanged)
                    {
                        if (IsStyleSheetExist(PathDict))
                        {
                            MessageHelper.ShowWarning(String.Format(GeneralResources.Studio_StyleSheet_Exist, uri));
                            return;
                        }
                        //Delete old one
                        var oldURI = this.ViewModel.StyleSheetEntity.URI;
                        // The entry under the old file name is dropped from the dictionary and
                        // from the global list before the new one is added. SingleOrDefault throws
                        // if several stylesheets share the old URI, and List.Remove of null simply
                        // returns false. For example, changing "a.xsl" to "b.xsl" removes key
                        // "a.xsl" and adds "b.xsl".
                        PathDict.Remove(oldURI);
                        var removedStylesheet = TaskHelper.Instance.StyleSheets.SingleOrDefault(o => o.URI == oldURI);
                        TaskHelper.Instance.StyleSheets.Remove(removedStylesheet);

                        PathDict.Add(uri, this.ViewModel.Path.Trim());
                    }
                }

                // Fields are written only after all checks pass, so a rejected OK leaves the
                // entity as it was.
                this.ViewModel.StyleSheetEntity.Name = this.ViewModel.Name?.Trim();
                this.ViewModel.StyleSheetEntity.URI = uri;
                this.ViewModel.StyleSheetEntity.Description = this.ViewModel.Description;
                this.ViewModel.StyleSheetEntity.Path = this.ViewModel.Path;

                // A changed existing entity is appended again because the step above removed the
                // global entry that held the old URI.
                if (this.ViewModel.IsNew || this.ViewModel.IsStyleSheetChanged)
                    TaskHelper.Instance.StyleSheets.Add(this.ViewModel.StyleSheetEntity);
            }
            this.Close();
        }

        private int CheckName(string name)
        {
            return TaskHelper.Instance.StyleSheets.FindIndex(item => item.Name == name);
        }

        /// <summary>
        /// Returns true only when the new file name is already a key and either the entry is new or
        /// its file name differs from the current one. For example, re-picking "a.xsl" from another
        /// folder for an entity whose URI is "a.xsl" returns false. OK then replaces that key's
        /// path.
        /// </summary>
        private bool IsStyleSheetExist(Dictionary<string, string> ssPathDirectory)
        {
            var result = false;
            var oldURI = this.ViewModel.StyleSheetEntity.URI;
            var newURI = Path.GetFileName(this.ViewModel.Path);
            if (ssPathDirectory.ContainsKey(newURI))
            {
                if (this.ViewModel.IsNew || oldURI != newURI)
                {
                    return true;
                }
            }
            return result;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Browse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Stylesheet files|*.xsl|All files|*.*";
            if (openFileDialog.ShowDialog() == true)
            {
                this.ViewModel.Path = openFileDialog.FileName;
                this.ViewModel.URI = Path.GetFileName(openFileDialog.FileName);
                // This flag tells Ok_Click to update the path dictionary and the global list.
                this.ViewModel.IsStyleSheetChanged = true;
            }
        }
    }
}
