/*
 * Code-behind for the task result view, which pages through results held by the shared
 * BELTARIAResultsListViewModel singleton. Its constructor binds six result commands to the
 * singleton's handlers. The paging buttons move the singleton's 1-based CurrentPage within 1 to
 * TotalPage and scroll the grid back to the top. Loading the control refreshes the result list,
 * except in the designer.
 */
using BELTARIA.Agent.Console.ViewModels;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELTARIA.Agent.Console.Views.BELTARIAControl.TaskResult
{
    /// <summary>
    /// Interaction logic for UITaskResult.xaml
    /// </summary>
    public partial class UITaskResult : UserControl
    {
        public UITaskResult()
        {
            this.InitializeComponent();
            // Commands raised inside this control route to these bindings, and the singleton's
            // can-execute handlers decide when each button is enabled.
            this.CommandBindings.Add(new CommandBinding(BELTARIAResultsListViewModel.Instance.ApproveCommand, BELTARIAResultsListViewModel.Instance.ApproveCommand.ExecutedEventHandler, BELTARIAResultsListViewModel.Instance.ApproveCommand.CanExecuteEventHandler));
            this.CommandBindings.Add(new CommandBinding(BELTARIAResultsListViewModel.Instance.ApproveAllCommand, BELTARIAResultsListViewModel.Instance.ApproveAllCommand.ExecutedEventHandler, BELTARIAResultsListViewModel.Instance.ApproveAllCommand.CanExecuteEventHandler));
            this.CommandBindings.Add(new CommandBinding(BELTARIAResultsListViewModel.Instance.RejectCommand, BELTARIAResultsListViewModel.Instance.RejectCommand.ExecutedEventHandler, BELTARIAResultsListViewModel.Instance.RejectCommand.CanExecuteEventHandler));
            this.CommandBindings.Add(new CommandBinding(BELTARIAResultsListViewModel.Instance.ViewCommand, BELTARIAResultsListViewModel.Instance.ViewCommand.ExecutedEventHandler, BELTARIAResultsListViewModel.Instance.ViewCommand.CanExecuteEventHandler));
            this.CommandBindings.Add(new CommandBinding(BELTARIAResultsListViewModel.Instance.UploadAllCommand, BELTARIAResultsListViewModel.Instance.UploadAllCommand.ExecutedEventHandler, BELTARIAResultsListViewModel.Instance.UploadAllCommand.CanExecuteEventHandler));
            this.CommandBindings.Add(new CommandBinding(BELTARIAResultsListViewModel.Instance.UploadCommand, BELTARIAResultsListViewModel.Instance.UploadCommand.ExecutedEventHandler, BELTARIAResultsListViewModel.Instance.UploadCommand.CanExecuteEventHandler));
        }

        /// <summary>
        /// Unlike next and previous, this handler has no range check and assigns whatever TotalPage
        /// holds.
        /// </summary>
        private void lastPageButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            BELTARIAResultsListViewModel.Instance.CurrentPage = BELTARIAResultsListViewModel.Instance.TotalPage;
            // This scrolls the grid so the newly shown page starts at its first row instead of
            // keeping the previous page's scroll offset.
            this.datagridResults.ScrollToTop();
        }
        private void nextPageButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // This guard keeps CurrentPage at or below TotalPage. For example, with TotalPage 3
            // and CurrentPage 3, a click changes nothing and does not scroll.
            if (BELTARIAResultsListViewModel.Instance.CurrentPage < BELTARIAResultsListViewModel.Instance.TotalPage)
            {
                BELTARIAResultsListViewModel.Instance.CurrentPage++;
                this.datagridResults.ScrollToTop();
            }
        }
        private void previousPageButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Pages are 1-based, so this guard stops the page from going below 1. On page 1 a
            // click does nothing.
            if (BELTARIAResultsListViewModel.Instance.CurrentPage > 1)
            {
                BELTARIAResultsListViewModel.Instance.CurrentPage--;
                this.datagridResults.ScrollToTop();
            }
        }
        private void firstPageButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            BELTARIAResultsListViewModel.Instance.CurrentPage = 1;
            this.datagridResults.ScrollToTop();
        }

        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // When the designer instantiates the control, this check skips the list refresh.
            if(!DesignerProperties.GetIsInDesignMode(this))
            {
                // Loaded can fire again each time the control re-enters the visual tree, so the
                // list is refreshed on every load and not only the first.
                BELTARIAResultsListViewModel.Instance.RefreshResultList();
            }
        }
    }
}
