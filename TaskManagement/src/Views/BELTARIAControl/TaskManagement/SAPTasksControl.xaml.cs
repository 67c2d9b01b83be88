/*
 * Code-behind for the SAP task list view. The constructor joins the control to the shared
 * SAPTasksViewModel by giving it this control, the grid and the grid's SelectedItems. It also
 * binds the config, assign and refresh commands and sets the view model as DataContext. The
 * handlers then pass UI events to the view model: visibility toggles the refresh progress
 * indicator, the status list sets the task status filter, link buttons open a note by id, and a
 * software-update task switches the detail control to its second item.
 */
using BELTARIA.Studio.Backend.Class;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.TaskManagement.ViewModels;
using JalteVel;


namespace BELTARIA.TaskManagement.Views.BELTARIAControl.TaskManagement
{
    /// <summary>
    /// Interaction logic for SAPTasksControl.xaml
    /// </summary>
    public partial class SAPTasksControl : UserControl
    {
        private SAPTasksViewModel sapTasksViewModel = null;

        /// <summary>
        /// Starts at 0, so a first status selection that lands on index 0 is treated as unchanged
        /// and ignored.
        /// </summary>
        private int previousIndex = 0;

        public SAPTasksControl()
        {
            this.InitializeComponent();
            this.sapTasksViewModel = SAPTasksViewModel.Instance;
            this.sapTasksViewModel.ParentUIControl = this;
            this.sapTasksViewModel.SelectedTaskItems = sapTasks.SelectedItems;

            // Add command for top tool bar
            this.CommandBindings.Add(new CommandBinding(this.sapTasksViewModel.ConfigCommand, this.sapTasksViewModel.ConfigCommand.ExecutedEventHandler, this.sapTasksViewModel.ConfigCommand.CanExecuteEventHandler));
            this.CommandBindings.Add(new CommandBinding(this.sapTasksViewModel.AssignCommand, this.sapTasksViewModel.AssignCommand.ExecutedEventHandler, this.sapTasksViewModel.AssignCommand.CanExecuteEventHandler));
            this.CommandBindings.Add(new CommandBinding(this.sapTasksViewModel.RefreshCommand, this.sapTasksViewModel.RefreshCommand.ExecutedEventHandler, this.sapTasksViewModel.RefreshCommand.CanExecuteEventHandler));

            this.DataContext = this.sapTasksViewModel;

            this.IsVisibleChanged += SAPTasksControl_IsVisibleChanged;

            this.sapTasksViewModel.DataGrid = this.sapTasks;
        }

        // This event is raised when the Visibility property of an
        // element changes.
        private void SAPTasksControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // RefreshProgress may be unset. e.NewValue carries the new IsVisible value as a boxed
            // bool.
            if (this.sapTasksViewModel.RefreshProgress != null)
                this.sapTasksViewModel.RefreshProgress.IsVisible = (bool)e.NewValue;
        }

        private void BELTARIAListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LinkListBox linklistbox = e.OriginalSource as LinkListBox;

            // Skips selection events that leave the index the same, so the filter is set only on a
            // real change.
            if (this.previousIndex == linklistbox.SelectedIndex)
                return;

            this.previousIndex = linklistbox.SelectedIndex;

            // The selected ListBoxItem's Tag must hold an ApprovalStatus, or this cast throws.
            sapTasksViewModel.SelectTaskStatus = (ApprovalStatus)((ListBoxItem)(((LinkListBox)sender).SelectedItem)).Tag;
        }

        private void LinkButton_Click(object sender, RoutedEventArgs e)
        {
            object value = ((LinkButton)sender).CommandParameter;
            // Convert.ToInt32 gives 0 for a null parameter and throws on text that is not a
            // number.
            int noteId = Convert.ToInt32(value);

            LinkUtility.OpenNote(noteId);
        }

        private void sapTasks_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // Only a selected task flagged as a software update changes the detail view; other
            // selections leave it as it is.
            if(sapTasksViewModel.SelectedTaskItem != null && sapTasksViewModel.SelectedTaskItem.IsSoftwareUpdate)
            {
                // SelectedIndex is zero-based, so 1 selects the detail control's second item.
                this.taskDetailControl.SelectedIndex = 1;
            }
        }
    }
}
