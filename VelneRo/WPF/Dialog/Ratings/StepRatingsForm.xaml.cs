/*
 * Shows and edits the rating rules of one step. A step has one general rule in
 * StepEntity.GeneralRating and any number of column rules in StepEntity.ColumnRating, which is
 * keyed by name. The constructor wraps the step in a StepRatingsViewModel that becomes the data
 * context, and the grid dgvRatings lists Rating rows. The add and edit buttons open
 * StepRatingDetailForm modally, passing it this window, a rule and an OperationMode.
 * AddOrUpdateRating routes to AddRating or UpdateSelectedRating, which check names and the
 * one-general-rule limit before changing the step and calling DatatoControl. Rules are matched to
 * grid rows only by the row's name and type text.
 */
using System;
using System.Windows;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.WPF.Helper;
using BELTARIA.Studio.WPF.ViewModel.Ratings;
using JalteVel;

namespace BELTARIA.Studio.WPF.Dialog.Ratings
{

    /// <summary>
    /// Interaction logic for StepRatingsForm.xaml
    /// </summary>
    public partial class StepRatingsForm : FixedWindow
    {
        /// <summary>
        /// View model
        /// </summary>
        private StepRatingsViewModel ViewModel;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="stepEntity"></param>
        public StepRatingsForm(StepEntity stepEntity)
        {
            InitializeComponent();

            // Every handler below reaches the step through ViewModel.StepEntity, so the view model
            // must be in place before any button is used.
            ViewModel = new StepRatingsViewModel(stepEntity);
            DataContext = ViewModel;
        }

        /// <summary>
        /// Wpf 窗体 取消按钮click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult ends a window opened with ShowDialog and returns false to its
            // caller; WPF throws if the window was not opened as a dialog.
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// dialog add
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddRatingRule_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null && ViewModel.StepEntity != null)
            {
                RatingEntity entity = new RatingEntity();
                // The default name takes the current column-rule count as its format argument, for
                // example 2 when two column rules exist; the general rule is not counted, and the
                // name is not checked here because AddRating rejects duplicates.
                entity.Name = String.Format(GeneralResources.Studio_DetailStyleSheet_Title1, ViewModel.StepEntity.ColumnRating.Count.ToString());

                // The new entity starts with isGeneralRating false, and the detail form receives
                // this window together with OperationMode.Add.
                var win = new StepRatingDetailForm(this, entity, false, OperationMode.Add);
                // Setting the owner keeps the detail form above this window, and ShowDialog blocks
                // until that form closes.
                win.Owner = this;
                win.ShowDialog();
            }
        }

        /// <summary>
        /// dialog edit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEditRatingRule_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null && ViewModel.StepEntity != null)
            {
                string selectedRating = "";
                bool isGeneralRating = false;
                // Editing needs a selected row, which also keeps the cast and the Type read below
                // from running against a null SelectedItem.
                if (dgvRatings.SelectedItems.Count < 1)
                {
                    return;
                }
                selectedRating = GetSelectedRatingName();
                // A row counts as general only when its Type text exactly equals the general-type
                // resource string.
                if (((Rating)dgvRatings.SelectedItem).Type == GeneralResources.Studio_RatingType_General)
                {
                    isGeneralRating = true;
                }

                if (!String.IsNullOrEmpty(selectedRating))
                {
                    // The general rule is looked up first, so if a column rule shared its name the
                    // general rule would be the one that opens.
                    if (ViewModel.StepEntity.GeneralRating != null && ViewModel.StepEntity.GeneralRating.Name == selectedRating)
                    {
                        var gwin = new StepRatingDetailForm(this, ViewModel.StepEntity.GeneralRating, isGeneralRating, OperationMode.Edit);
                        gwin.Owner = this;
                        gwin.ShowDialog();
                        return;
                    }

                    // Otherwise the selected name is looked up as a key among the column rules; a
                    // name found in neither store opens nothing.
                    if (ViewModel.StepEntity.ColumnRating.Count > 0 && ViewModel.StepEntity.ColumnRating.ContainsKey(selectedRating))
                    {
                        var win = new StepRatingDetailForm(this, ViewModel.StepEntity.ColumnRating[selectedRating], isGeneralRating, OperationMode.Edit);
                        win.Owner = this;
                        win.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// dialog remove
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemoveRatingRule_Click(object sender, RoutedEventArgs e)
        {
            RemoveSelectedRating();
        }

        /// <summary>
        /// Remove selected rating
        /// </summary>
        public void RemoveSelectedRating()
        {
            if (ViewModel != null && ViewModel.StepEntity != null)
            {
                string selectedRating = GetSelectedRatingName();

                // Both checks run, so a column rule and a general rule that share the selected
                // name are both removed.
                if (ViewModel.StepEntity.ColumnRating.ContainsKey(selectedRating))
                {
                    ViewModel.StepEntity.ColumnRating.Remove(selectedRating);
                }
                if (ViewModel.StepEntity.GeneralRating != null && ViewModel.StepEntity.GeneralRating.Name == selectedRating)
                {
                    ViewModel.StepEntity.GeneralRating = null;
                }
                // Every change to the step's ratings in this form ends with this call on the view
                // model.
                ViewModel.DatatoControl();
            }
        }

        /// <summary>
        /// Get selected rating name
        /// </summary>
        /// <returns></returns>
        public string GetSelectedRatingName()
        {
            string selectedRating = "";
            Rating ratingGridItem = (Rating)dgvRatings.SelectedItem;
            if (ratingGridItem != null)
            {
                // A null or empty name becomes an empty string, so callers never receive null and
                // ContainsKey is never given a null key.
                selectedRating = string.IsNullOrEmpty(ratingGridItem.Name) ? "" : ratingGridItem.Name;
            }
            return selectedRating;
        }

        /// <summary>
        /// Get selected rating type
        /// </summary>
        /// <returns></returns>
        public string GetSelectedRatingType()
        {
            string selectedRating = "";
            Rating ratingGridItem = (Rating)dgvRatings.SelectedItem;
            if (ratingGridItem != null)
            {
                // This mirrors GetSelectedRatingName; UpdateSelectedRating compares this text with
                // the general and column type resource strings.
                selectedRating = string.IsNullOrEmpty(ratingGridItem.Type) ? "" : ratingGridItem.Type;
            }
            return selectedRating;
        }

        /// <summary>
        /// Add or update rating
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="isGeneralRating"></param>
        /// <param name="operationMode"></param>
        /// <returns></returns>
        public bool AddOrUpdateRating(RatingEntity entity, bool isGeneralRating, OperationMode operationMode)
        {
            bool isOK = false;
            if (entity != null)
            {
                // Any mode other than Add or Edit leaves isOK false and changes nothing.
                switch (operationMode)
                {
                    case OperationMode.Add:
                        isOK = AddRating(entity, isGeneralRating);
                        break;
                    case OperationMode.Edit:
                        isOK = UpdateSelectedRating(entity, isGeneralRating);
                        break;
                }
            }

            return isOK;
        }

        /// <summary>
        /// Add rating
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="isGeneralRating"></param>
        /// <returns></returns>
        public bool AddRating(RatingEntity entity, bool isGeneralRating)
        {
            if (!IsValidViewModelAndEntity(entity))
            {
                return false;
            }

            //只有1个常规规则
            if (ViewModel.StepEntity.GeneralRating != null && isGeneralRating)
            {
                MessageHelper.ShowError(GeneralResources.Studio_StepRule_OneGeneral);
                return false;
            }
            //同名规则，禁止添加
            if (ViewModel.StepEntity.ColumnRating.ContainsKey(entity.Name) || (ViewModel.StepEntity.GeneralRating != null && ViewModel.StepEntity.GeneralRating.Name == entity.Name))
            {
                MessageHelper.ShowError(String.Format(GeneralResources.Studio_StepRule_DupName, entity.Name));
                return false;
            }

            // By this point the name is unused in both stores; for example, adding a column rule
            // named after the existing general rule was already refused above.
            if (isGeneralRating)
            {
                ViewModel.StepEntity.GeneralRating = entity;
            }
            else
            {
                ViewModel.StepEntity.ColumnRating.Add(entity.Name, entity);
            }

            ViewModel.DatatoControl();
            return true;
        }

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="isGeneralRating">如果修改后的类型,true:常规,false:列(需要判断ViewModel.StepEntity.GeneralRating是否为空)</param>
        /// <returns></returns>
        public bool UpdateSelectedRating(RatingEntity entity, bool isGeneralRating)
        {
            if (!IsValidViewModelAndEntity(entity))
            {
                return false;
            }

            //修改过名字
            bool isNewName = false;
            // The edited rule is assumed to still be the selected row, and that same selection is
            // what RemoveSelectedRating deletes later.
            if (GetSelectedRatingName() != entity.Name)
            {
                isNewName = true;
            }

            //修改过类型
            bool isNewType = false;
            string selType = GetSelectedRatingType();
            // Example: a column row edited into a general rule gives isNewType true, while a Type
            // that matches neither resource string leaves it false.
            if ((selType == GeneralResources.Studio_RatingType_General && !isGeneralRating) || (selType == GeneralResources.Studio_RatingType_Column && isGeneralRating))
            {
                isNewType = true;
            }

            if (isGeneralRating)
            {
                // The result is only checked against column names, unless a column rule keeps its
                // own name, whose old entry is removed below.
                if ((!isNewType || isNewName) && ViewModel.StepEntity.ColumnRating.ContainsKey(entity.Name))
                {
                    MessageHelper.ShowError(String.Format(GeneralResources.Studio_StepRule_DupName, entity.Name));
                    return false;
                }
                // A column rule turning general is refused while a general rule exists; when the
                // edited rule was already general, it is the one being replaced, so no check
                // applies.
                if (isNewType && ViewModel.StepEntity.GeneralRating != null)
                {
                    MessageHelper.ShowError(GeneralResources.Studio_StepRule_OneGeneral);
                    return false;
                }

                //修改后，成为常规规则时，只有1个常规规则，删除列规则，添加常规规则
                RemoveSelectedRating();

                // All checks pass before RemoveSelectedRating deletes the old rule by its selected
                // name, so a refused edit leaves the step unchanged; the edited entity then takes
                // the general slot.
                ViewModel.StepEntity.GeneralRating = entity;
            }
            else
            {
                if (isNewType)
                {
                    // The old general rule is removed below, so only column names can collide; for
                    // example, general rule 'Total' moved to the columns is refused only if a
                    // column named 'Total' exists.
                    if (ViewModel.StepEntity.ColumnRating.ContainsKey(entity.Name))
                    {
                        MessageHelper.ShowError(String.Format(GeneralResources.Studio_StepRule_DupName, entity.Name));
                        return false;
                    }
                }
                else if (isNewName)//判断是否修改过名字且和其它名称不同
                {
                    //只要修改过名称，判断是都和当前其它名称相同
                    if (ViewModel.StepEntity.ColumnRating.ContainsKey(entity.Name) || (ViewModel.StepEntity.GeneralRating != null && ViewModel.StepEntity.GeneralRating.Name == entity.Name))
                    {
                        MessageHelper.ShowError(String.Format(GeneralResources.Studio_StepRule_DupName, entity.Name));
                        return false;
                    }
                }

                // Removing the old entry first frees its key. Renaming column 'A' to 'B' removes
                // 'A' and then adds 'B', and a general rule moved here leaves GeneralRating null.
                RemoveSelectedRating();
                if (isNewType || isNewName)
                {
                    ViewModel.StepEntity.ColumnRating.Add(entity.Name, entity);
                }
                else
                {
                    // With the same name and type, the key was just removed, so the indexer puts
                    // the edited entity back under its old name.
                    ViewModel.StepEntity.ColumnRating[entity.Name] = entity;
                }
            }

            ViewModel.DatatoControl();
            return true;
        }

        /// <summary>
        /// Be valid viewModel and entity
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        private bool IsValidViewModelAndEntity(RatingEntity entity)
        {
            // Both failures show the same message and stop the caller before any store is changed;
            // an empty name is refused because names are the keys used for every lookup.
            if (ViewModel == null || ViewModel.StepEntity == null)
            {
                MessageHelper.ShowError(GeneralResources.Studio_StepRule_InvalidRating);
                return false;
            }
            if (entity == null || string.IsNullOrEmpty(entity.Name))
            {
                MessageHelper.ShowError(GeneralResources.Studio_StepRule_InvalidRating);
                return false;
            }

            return true;
        }
    }

}
