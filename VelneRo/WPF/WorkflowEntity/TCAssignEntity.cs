/*
 * Wraps an AssignEntity workflow statement for the property grid and the tree, exposing its
 * Parameter and Expression as editable properties. Both setters write straight through to the
 * wrapped statement and also raise a change notification for Name, because Name is computed from
 * them. This lets a bound tree label refresh. ToTree swaps in the given statement before building
 * the node.
 */
using BELTARIA.Studio.WPF.Helper;
using PropertyTools.DataAnnotations;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;
using BELTARIA.Studio.Class;
using System.Collections.Generic;
using System.Windows.Controls;

namespace BELTARIA.Studio.WPF.WorkflowEntity
{
    internal class TCAssignEntity : TCEntity
    {
        /// <summary>
        /// Starts as a new empty statement until ToTree or the AssignEntity setter replaces it.
        /// </summary>
        private AssignEntity assignEntity;

        public TCAssignEntity() : base()
        {
            assignEntity = new AssignEntity();
        }

        [Browsable(false)]
        public AssignEntity AssignEntity
        {
            get { return assignEntity; }
            set { assignEntity = value; }
        }

        public override TreeViewItem ToTree(WorkflowStatementEntity entity)
        {
            // The cast throws InvalidCastException unless the statement is an AssignEntity. After
            // the swap, the tree node edits this same statement object.
            assignEntity = (AssignEntity)entity;
            return CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.Assign, this);
        }

        [Browsable(false)]
        public override string Name
        {
            get
            {
                // For example, Parameter "${x}" and Expression "1" give "assign (${x} = 1)".
                return $"assign ({Parameter} = {Expression})";
            }
            // The setter discards the value because Name is always derived from Parameter and
            // Expression.
            set
            {
                //No need to implement anything.
            }
        }

        [Browsable(true)]
        public string Expression
        {
            get
            {
                return assignEntity.Expression;
            }
            set
            {
                assignEntity.Expression = value;
                OnPropertyChanged("Expression");
                OnPropertyChanged("Name");
            }
        }

        [Browsable(false)]
        public List<string> AvailableParameters => CommonPropertyOptions.GetEnterParametersDropdownList();

        [Browsable(true)]
        [Editable(true)]
        [ItemsSourceProperty("AvailableParameters")]
        public string Parameter
        {
            get
            {
                return assignEntity.Parameter;
            }
            set
            {
                assignEntity.Parameter = value;
                OnPropertyChanged("Parameter");
                OnPropertyChanged("Name");
            }
        }
    }
}
