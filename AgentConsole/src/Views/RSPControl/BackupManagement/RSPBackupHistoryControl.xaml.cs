/*
 * Code-behind for a paged backup-history view. Its paging buttons, date filter and status links
 * all act on the view model found in DataContext. The paging handlers keep CurrentPage between 1
 * and TotalPage. The OK button stores a from/to date pair and a query type, then goes back to page
 * 1. Status links pass an activity sequence number to ProcessAction.
 */
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;
using System;
using System.Collections.ObjectModel;

using System.Windows;
using System.Windows.Controls;

namespace BELTARIA.Agent.Console.Views.RSPControl.BackupManagement
{
    /// <summary>
    /// Interaction logic for RSPBackupHistoryControl.xaml
    /// </summary>
    public partial class RSPBackupHistoryControl : UserControl
    {
        /// <summary>
        /// Casts the current DataContext on every access, so it yields null while no DataContext is
        /// set; the paging handlers test for that before use.
        /// </summary>
        private RSPBackupHistoryViewModel rspBackupHistoryViewModel { get { return (RSPBackupHistoryViewModel)this.DataContext; } }

        public RSPBackupHistoryControl()
        {
            InitializeComponent();
        }

        void firstPageButton_Click(object sender, RoutedEventArgs e)
        {
            if (rspBackupHistoryViewModel != null)
            {
                rspBackupHistoryViewModel.CurrentPage = 1;
            }

        }

        void previousPageButton_Click(object sender, RoutedEventArgs e)
        {
            // The lower bound keeps CurrentPage from going below 1.
            if (rspBackupHistoryViewModel != null && rspBackupHistoryViewModel.CurrentPage > 1)
            {
                rspBackupHistoryViewModel.CurrentPage--;
            }

        }

        void nextPageButton_Click(object sender, RoutedEventArgs e)
        {
            // Stops at TotalPage, so on the last page this button does nothing.
            if (rspBackupHistoryViewModel != null && rspBackupHistoryViewModel.CurrentPage < rspBackupHistoryViewModel.TotalPage)
            {
                rspBackupHistoryViewModel.CurrentPage++;
            }
        }

        void lastPageButton_Click(object sender, RoutedEventArgs e)
        {
            if (rspBackupHistoryViewModel != null)
            {
                rspBackupHistoryViewModel.CurrentPage = rspBackupHistoryViewModel.TotalPage;
            }
        }

        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            DateTime? fromTime = null;
            DateTime? toTime = null;

            fromTime = this.GenerateCustomDate(UIDateUtility.DateType.StartDate);
            toTime = this.GenerateCustomDate(UIDateUtility.DateType.EndDate);
            rspBackupHistoryViewModel.DateQueryType = DateQueryType.CustomDate;
            rspBackupHistoryViewModel.QueryAllDate = false;
            // With both pickers empty the filter switches back to all dates; both null values are
            // still stored in SelectedDate below.
            if (fromTime == null && toTime == null)
            {
                rspBackupHistoryViewModel.DateQueryType = DateQueryType.AllDate;
                rspBackupHistoryViewModel.QueryAllDate = true;
            }
            else
            {
                // A lifted comparison on nullable dates is false when either side is null, so a
                // range open at one end, such as a start date with no end date, skips this check
                // and is accepted as it is.
                if (fromTime > toTime)
                {
                    BELTARIAMessageBox.ShowInfo(GeneralResources.BKHistoryInfo_DateIncorrect);
                    return;
                }
            }
            // Index 0 holds the start date and index 1 the end date.
            rspBackupHistoryViewModel.SelectedDate = new ObservableCollection<DateTime?>(){
                fromTime,
                toTime
            };
            // Returns to the first page after each accepted filter change.
            rspBackupHistoryViewModel.CurrentPage = 1;

        }
        private DateTime? GenerateCustomDate(UIDateUtility.DateType type)
        {
            return (type == UIDateUtility.DateType.StartDate ? this.fromDate : this.toDate).SelectedDate;
        }

        private void cmbDate_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void Status_Click(object sender, RoutedEventArgs e)
        {
            // CommandParameter is unboxed to int as the activity sequence, and only positive
            // values reach ProcessAction.
            var source = (sender as LinkButton).CommandParameter;
            if (source != null)
            {
                int activitySeq = (int)source;
                if (activitySeq > 0)
                {
                    rspBackupHistoryViewModel.ProcessAction(activitySeq);
                }
            }
        }
    }
}
