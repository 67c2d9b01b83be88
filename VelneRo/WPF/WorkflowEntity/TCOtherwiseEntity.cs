/*
 * Represents the otherwise branch of a choose statement as a tree item. Name and Condition are
 * both the fixed text otherwise, the same key TCChooseEntity checks for, and writes to Name are
 * ignored.
 */
using BELTARIA.Studio.WPF.Helper;
using System;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;

using PropertyTools.DataAnnotations;

namespace BELTARIA.Studio.WPF.WorkflowEntity
{
    class TCOtherwiseEntity : TCEntity
        {
        [BrowsableAttribute(false)]
        public override string Name
        {
            get
            {
                return Condition;
            }

            set { }
        }       
       
        [BrowsableAttribute(false)]
        public string Condition
        {
            get
            {  
                return "otherwise";
            }           
        }

        #region ITCEntity Members

        public override System.Windows.Controls.TreeViewItem ToTree(WorkflowStatementEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
