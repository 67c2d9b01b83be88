using System.Windows.Data;

namespace JalteVel
{
    /// <summary>
    /// DataGrid Text column class
    /// </summary>
    public class DataGridTextColumn : DataGridColumnBase
    {
        #region property
        /// <summary>
        /// binding field
        /// </summary>
        Binding binding;
        /// <summary>
        /// Binding property
        /// </summary>
        public Binding Binding
        {
            // A plain field, not a dependency property, so it is read only when the grid applies
            // its template.
            get { return binding; }
            set { binding = value; }
        }
        #endregion
    }
}
