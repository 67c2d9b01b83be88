using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace BELTARIA.TaskManagement.ViewModels
{
    /// <summary>
    /// A list tab of the management window: its rows, the grid showing them, and the search box's
    /// filter. A row matches when the text of any of the given columns contains the search text,
    /// ignoring case.
    /// </summary>
    public abstract class SearchableListViewModel<T> : ViewModelBase
    {
        private readonly Func<T, string[]> searchColumns;

        protected SearchableListViewModel(Func<T, string[]> searchColumns)
        {
            this.searchColumns = searchColumns;
        }

        public ObservableCollection<T> Items { get; } = new ObservableCollection<T>();

        private DataGrid dataGrid;

        /// <summary>
        /// The grid showing the rows; it is handed the rows when it is set.
        /// </summary>
        public DataGrid DataGrid
        {
            get { return dataGrid; }
            set
            {
                dataGrid = value;
                if (dataGrid != null)
                    dataGrid.ItemsSource = Items;
            }
        }

        protected bool Matches(T item, string searchText)
        {
            return string.IsNullOrEmpty(searchText) ||
                   searchColumns(item).Any(text => text != null && text.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// Shows only the rows matching the text; an empty text shows all rows.
        /// </summary>
        public void FilterCurrentTaskListBySearchText(string searchText)
        {
            ICollectionView view = CollectionViewSource.GetDefaultView(Items);
            view.Filter = item => Matches((T)item, searchText);
        }

        /// <summary>
        /// Selects the first matching row of the grid and scrolls it into view.
        /// </summary>
        public void DoSearch(DependencyObject searchDependencyObject, string searchText)
        {
            DataGrid grid = searchDependencyObject as DataGrid;
            if (grid == null || string.IsNullOrEmpty(searchText))
                return;

            foreach (object item in grid.Items)
            {
                if (item is T && Matches((T)item, searchText))
                {
                    grid.SelectedItem = item;
                    grid.ScrollIntoView(item);
                    return;
                }
            }
        }

        /// <summary>
        /// Replaces the rows on the UI thread; background refreshes call this too.
        /// </summary>
        protected void SetItems(System.Collections.Generic.IEnumerable<T> items)
        {
            Action replace = () =>
            {
                Items.Clear();
                foreach (T item in items)
                    Items.Add(item);
            };
            if (Application.Current != null && !Application.Current.Dispatcher.CheckAccess())
                Application.Current.Dispatcher.Invoke(replace);
            else
                replace();
        }
    }
}
