/*
 * Column whose CellTemplate DataTemplate DataGridBase copies unchanged into the built
 * GridViewColumn, for cells needing arbitrary content. Width, Header and sorting come from
 * DataGridColumnBase.
 */
using System.Windows;

namespace JalteVel
{
    /// <summary>
    /// DataGrid Template column class
    /// </summary>
    public class DataGridTemplateColumn : DataGridColumnBase
    {
        #region property
        /// <summary>
        /// CellTemplate property
        /// </summary>
        public static readonly DependencyProperty CellTemplateProperty = DependencyProperty.Register("CellTemplate", typeof(DataTemplate), typeof(DataGridTextColumn), new FrameworkPropertyMetadata(null));
        public DataTemplate CellTemplate
        {
            get { return (DataTemplate)GetValue(CellTemplateProperty); }
            set { SetValue(CellTemplateProperty, value); }
        }
        #endregion
    }
}
