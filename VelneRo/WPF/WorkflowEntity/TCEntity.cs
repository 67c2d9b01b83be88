/*
 * Base class for the property-grid wrappers around workflow statements. Each subclass supplies
 * Name and overrides ToTree to bind a statement to itself and return its tree node. Property
 * changes are raised through OnPropertyChanged for INotifyPropertyChanged.
 */
using BELTARIA.Studio.WPF.Helper;
using System.ComponentModel;
using BELTARIA.Studio.Class;
using System.Windows.Controls;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;

namespace BELTARIA.Studio.WPF.WorkflowEntity
{     
    /// <summary>
    /// This is base entity with interface WPF property
    /// </summary>
    public abstract class TCEntity : INotifyPropertyChanged
    {
        public abstract string Name { get; set; }

        /// <summary>
        /// The base versions return null, so only an override produces a node.
        /// </summary>
        public virtual TreeViewItem ToTree(WorkflowStatementEntity entity) { return null; }
        public virtual TreeViewItem ToTree(SubWorkflowEntity entity) { return null; }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string prop)
        {
            // With no subscribers, raising a change does nothing.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }
    }
}
