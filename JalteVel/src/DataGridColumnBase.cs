/*
 * Base column description for DataGridBase, held as dependency properties so they can be bound.
 * Width is a string that is either a pixel number or a star weight such as "*" or "2*", Header is
 * the header text, and SortPropertyName is attached to the built GridViewColumn.
 */
using System.ComponentModel;
using System.Windows;

namespace JalteVel
{
    /// <summary>
    /// DataGridColumnBase class
    /// </summary>
    public class DataGridColumnBase : DependencyObject, INotifyPropertyChanged
    {
        #region Properties
        /// <summary>
        /// Width property
        /// </summary>
        public static readonly DependencyProperty WidthProperty = DependencyProperty.Register("Width", typeof(string), typeof(DataGridColumnBase), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Defaults to null and must be set on every column; otherwise the width pass in
        /// DataGridBase fails before binding any width.
        /// </summary>
        public string Width
        {
            get { return (string)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }

        /// <summary>
        /// Header property
        /// </summary>
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(string), typeof(DataGridColumnBase), new FrameworkPropertyMetadata(null));
        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
        /// <summary>
        /// SortPropertyName property
        /// </summary>
        public static readonly DependencyProperty SortPropertyNameProperty = DependencyProperty.Register("SortPropertyName", typeof(string), typeof(DataGridColumnBase), new UIPropertyMetadata(""));
        public string SortPropertyName
        {
            get { return (string)GetValue(SortPropertyNameProperty); }
            set { SetValue(SortPropertyNameProperty, value); }
        }
        #endregion

        #region event

        /// <summary>
        /// propertychanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the delegate to a local first, so a handler removed between the null check and
        /// the call cannot cause a call through null.
        /// </summary>
        protected void OnPropertyChanged(string info)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion
    }
}
