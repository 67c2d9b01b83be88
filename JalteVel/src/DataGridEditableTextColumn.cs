using System.Windows.Data;

namespace JalteVel
{
    /// <summary>
    /// DataGrid Editable text column class
    /// </summary>
    public class DataGridEditableTextColumn : DataGridColumnBase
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
            // Read only when the grid applies its template. It binds both the Text and the ToolTip
            // of the cell editor.
            get { return binding; }
            set
            {
                binding = value;
            }
        }
        #endregion
    }
}
