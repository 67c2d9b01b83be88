/*
 * Builds the tree view of a choose statement. The choose node gets one child per entry in Whens: a
 * condition node parsed from the key, or an otherwise node when the key is otherwise. Each of
 * those children then gets the tree of every statement in its branch. The statement nodes come
 * from TCHelper.GetTCEntity, so nested statements recurse through their own ToTree. Name is fixed
 * to choose and ignores writes.
 */
using BELTARIA.Studio.WPF.Helper;
using System;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;
using BELTARIA.Studio.Class;
using PropertyTools.DataAnnotations;
using System.Windows.Controls;



namespace BELTARIA.Studio.WPF.WorkflowEntity
{
    class TCChooseEntity : TCEntity
    {
        private ChooseEntity chooseEntity;              
        public override string Name
        {
            get
            {
                return "choose";
                
            }
            set { }
        }

        public TCChooseEntity()
        {
            chooseEntity = new ChooseEntity();
        }

        [BrowsableAttribute(false)]
        public ChooseEntity ChooseEntity
        {
            get
            {
                return chooseEntity;
            }

            set
            {
                chooseEntity = value;
            }
        }


        #region ITCEntity Members

        public override TreeViewItem ToTree(WorkflowStatementEntity entity)
        {
            chooseEntity = (ChooseEntity)entity;
            TreeViewItem tChoose = CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.Choose, this);
            // Whens maps each condition key to the statements of its branch.
            foreach (var when in ((ChooseEntity)entity).Whens)
            {
                TreeViewItem w;
                if (when.Key != "otherwise")
                {
                    // get condition
                    
                    TCConditionEntity conditionEntity = new TCConditionEntity();
                    // The key has the form function(left,right); the parts are cut at the first
                    // parenthesis, first comma and first closing parenthesis. For example,
                    // less-than(x,10) gives function less-than, left x and right 10. A key without
                    // those characters makes IndexOf return -1, and Substring then throws.
                    string s = when.Key;
                    int i1 = s.IndexOf('(');
                    int i2 = s.IndexOf(',');
                    int i3 = s.IndexOf(')');
                    conditionEntity.Function = s.Substring(0, i1);
                    conditionEntity.LeftPara = s.Substring(i1 + 1, i2 - i1 - 1);
                    conditionEntity.RightPara = s.Substring(i2 + 1, i3 - i2 - 1);
                    w = CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.WhenCondition, conditionEntity);
                    tChoose.Items.Add(w);
     
                }
                else
                {
                    TCOtherwiseEntity otherwiseEntity = new TCOtherwiseEntity();
                 
                    w = CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.Otherwise, otherwiseEntity);
                    tChoose.Items.Add(w);
                }

                // Adds the statements under w, the branch node, so each statement sits beneath its
                // own condition or otherwise node.
                foreach (var s in when.Value)
                {                   
                    w.Items.Add(TCHelper.GetTCEntity(s).ToTree(s));
                }
            }

            return tChoose;
        }

        #endregion
    }
}
