/*
 * Edits a workflow as a tree whose nodes mirror the statement entities held in
 * TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic. Each design node's Tag is a TC wrapper,
 * and the wrapper's inner entity is the model object. Context-menu handlers first insert into the
 * model through AddWorkflowEntity, and only if that succeeds add the matching TreeNode; deletion
 * also updates the model before the view. The property grid edits the selected node's Tag in
 * place, and its change handler copies names and conditions back into node text and into the
 * parent Choose's keyed branches. Sub-workflows are listed under a navigation node owned by the
 * host form, and creating, renaming or deleting one keeps the dictionary keys, CallSub references
 * and that node in step, while a source mode shows the current workflow's XML as a second tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.Controls.Basic;

namespace BELTARIA.Studio.Dialogs
{
    /// <summary>
    /// UpdateData and Dispose override members of BaseForm, and FormType selects the host window
    /// that owns the navigation tree.
    /// </summary>
    public class WorkflowForm : BaseForm
    {
        /// <summary>
        /// The two modes of the left pane. eDesign shows the editable tree and enables the property
        /// grid; eSource shows the XML tree and disables the grid.
        /// </summary>
        public enum DesignSource
        {
            eDesign,
            eSource
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelWorkflow;
        /// <summary>
        /// Attached to TreeViewDesign, so every insert and delete acts on
        /// TreeViewDesign.SelectedNode.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTree;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCallStep;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCallSub;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemChoose;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemLoop;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemWhenCondition;
        /// <summary>
        /// The images are keyed in InitializeComponent, and the numbers passed to AddTreeNode index
        /// into this list (2 is callstep.gif, 12 is assign.gif).
        /// </summary>
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemOtherwise;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem deleteNodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemHalt;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemReturn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.PropertyGrid propertyGrid;
        private System.Windows.Forms.Button btnDesign;
        private System.Windows.Forms.Button btnSource;
        /// <summary>
        /// Holds only the XML rendering, and is cleared and rebuilt on each btnSource click.
        /// </summary>
        private System.Windows.Forms.TreeView TreeViewSource;
        /// <summary>
        /// The root node is the currently opened Main or sub-workflow, and every descendant carries
        /// a TC wrapper in its Tag.
        /// </summary>
        private System.Windows.Forms.TreeView TreeViewDesign;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemAssign;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemBreak;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemContinue;

        public WorkflowForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns null for any FormType other than MainForm or TaskForm. AddSubNode, SearchSub,
        /// DeleteSub and RenameSub dereference the result directly, so those paths need one of
        /// these two hosts.
        /// </summary>
        public TreeNode WorkflowNode
        {
            get
            {
                TreeNode node = null;

                switch (FormType)
                {
                    case FormType.MainForm:
                        node = MainForm.Instance.GetWorkflowNode();
                        break;
                    case FormType.TaskForm:
                        node = TaskForm.Instance.GetWorkflowNode();
                        break;
                }

                return node;
            }
        }

        /// <summary>
        /// UpdateData(false) builds the Main tree in design mode before the menu texts are
        /// localised, so the first paint already shows a tree.
        /// </summary>
        private void WorkflowForm_Load(object sender, EventArgs e)
        {
            UpdateData(false);

            InitialContextText();
        }

        /// <summary>
        /// Replaces the English texts set by the designer with resource strings. Assign and
        /// Continue take their texts from Button_ resources, not Studio_Workflow_ ones.
        /// </summary>
        private void InitialContextText()
        {
            ToolStripMenuItemCallStep.Text = GeneralResources.Studio_Workflow_CallStep;
            ToolStripMenuItemCallSub.Text = GeneralResources.Studio_Workflow_CallSub;
            ToolStripMenuItemAssign.Text = GeneralResources.Button_Assign;
            ToolStripMenuItemChoose.Text = GeneralResources.Studio_Workflow_Choose;
            ToolStripMenuItemLoop.Text = GeneralResources.Studio_Workflow_Loop;
            ToolStripMenuItemWhenCondition.Text = GeneralResources.Studio_Workflow_When;
            ToolStripMenuItemBreak.Text = GeneralResources.Studio_Workflow_Break;
            ToolStripMenuItemContinue.Text = GeneralResources.Button_Continue;
            ToolStripMenuItemOtherwise.Text = GeneralResources.Studio_Workflow_Otherwise;
            ToolStripMenuItemHalt.Text = GeneralResources.Studio_Workflow_Halt;
            ToolStripMenuItemReturn.Text = GeneralResources.Studio_Workflow_Return;
            deleteNodeToolStripMenuItem.Text = GeneralResources.Studio_Workflow_DelNote;
        }

        /// <summary>
        /// Only the false direction does work: it returns to design mode and reopens "Main". A call
        /// with true changes nothing and still reports true.
        /// </summary>
        public override bool UpdateData(bool bUpdate)
        {
            if (!bUpdate)
            {
                SwitchDesignSource(DesignSource.eDesign);
                BuildTree("Main");
            }
            return true;
        }

        public void SwitchDesignSource(DesignSource eDS)
        {
            switch (eDS)
            {
                case DesignSource.eDesign:
                    TreeViewSource.Visible = false;
                    TreeViewDesign.Visible = true;
                    propertyGrid.Enabled = true;
                    break;
                case DesignSource.eSource:
                    TreeViewSource.Visible = true;
                    TreeViewDesign.Visible = false;
                    propertyGrid.Enabled = false;
                    break;
            }

            // Clearing the grid on every switch keeps it from showing an object picked in the
            // other mode.
            propertyGrid.SelectedObject = null;
        }

        /// <summary>
        /// Each add handler follows one pattern. It creates a wrapper, registers the wrapper's
        /// inner entity under the selected node's model object, and only then adds the tree node. A
        /// false result (no selection, an untagged selection, or a refused duplicate) leaves both
        /// model and tree untouched.
        /// </summary>
        private void ToolStripMenuItemCallStep_Click(object sender, EventArgs e)
        {
            TCCallStepEntity entity = new TCCallStepEntity();

            if (!(AddWorkflowEntity(entity.CallStepEntity)))
                return;

            AddTreeNode(entity, 2);

        }

        private void ToolStripMenuItemCallSub_Click(object sender, EventArgs e)
        {
            TCCallSubEntity entity = new TCCallSubEntity();

            if (!(AddWorkflowEntity(entity.CallSubEntity)))
                return;

            AddTreeNode(entity, 3);
        }

        /// <summary>
        /// A Choose is added with one When branch already in place, so the new node never appears
        /// without a branch.
        /// </summary>
        private void ToolStripMenuItemChoose_Click(object sender, EventArgs e)
        {
            TCChooseEntity entity = new TCChooseEntity();

            if (!(AddWorkflowEntity(entity.ChooseEntity)))
                return;

            TreeNode ChooseNode = AddTreeNode(entity, 4);

            // add when entity
            TCConditionEntity condition = new TCConditionEntity();
            // The key is the default Condition string of a fresh TCConditionEntity. It is checked
            // against the Choose's existing branches before it is registered.
            if (entity.ChooseEntity.ExistWhen(condition.Condition))
            {
                MessageHelper.ShowWarning(GeneralResources.MESSAGE_CONDITIONEXIST);
                return;
            }

            // The branch starts with an empty statement list, and later statements are appended to
            // it by AddWorkflowEntity when its When node is selected.
            entity.ChooseEntity.AddWhen(condition.Condition, new List<WorkflowStatementEntity>());

            // The explicit-parent overload places the When under the new Choose node, not under
            // the selected node that received the Choose.
            AddTreeNode(ChooseNode, condition, 5);
        }

        private void ToolStripMenuItemAssign_Click(object sender, EventArgs e)
        {
            TCAssignEntity entity = new TCAssignEntity();

            if (!(AddWorkflowEntity(entity.AssignEntity)))
                return;
            AddTreeNode(entity, 12);
        }

        private void ToolStripMenuItemLoop_Click(object sender, EventArgs e)
        {
            TCLoopEntity entity = new TCLoopEntity();

            if (!(AddWorkflowEntity(entity.LoopEntity)))
                return;

            AddTreeNode(entity, 6);
        }

        /// <summary>
        /// Under a Choose, AddWorkflowEntity turns the passed Condition string into a new Whens key
        /// through ToString. Other parents would cast it to WorkflowStatementEntity, which is why
        /// the menu enables When only on a Choose.
        /// </summary>
        private void ToolStripMenuItemWhenCondition_Click(object sender, EventArgs e)
        {
            TCConditionEntity entity = new TCConditionEntity();

            if (!(AddWorkflowEntity(entity.Condition)))
                return;

            AddTreeNode(entity, 5);
        }

        /// <summary>
        /// Otherwise is stored in the model exactly like a When, as a Whens key made from its
        /// Condition. Only its wrapper type differs, and SortNode relies on that type to keep it as
        /// the last child.
        /// </summary>
        private void ToolStripMenuItemOtherwise_Click(object sender, EventArgs e)
        {
            TCOtherwiseEntity entity = new TCOtherwiseEntity();

            if (!(AddWorkflowEntity(entity.Condition)))
                return;

            AddTreeNode(entity, 10);
        }

        private void ToolStripMenuItemBreak_Click(object sender, EventArgs e)
        {
            TCBreakEntity entity = new TCBreakEntity();

            if (!(AddWorkflowEntity(entity.BreakEntity)))
                return;

            AddTreeNode(entity, 11);
        }

        private void ToolStripMenuItemContinue_Click(object sender, EventArgs e)
        {
            TCContinueEntity entity = new TCContinueEntity();

            if (!(AddWorkflowEntity(entity.ContinueEntity)))
                return;

            AddTreeNode(entity, 9);
        }

        private void ToolStripMenuItemHalt_Click(object sender, EventArgs e)
        {
            TCHaltEntity entity = new TCHaltEntity();

            if (!(AddWorkflowEntity(entity.HaltEntity)))
                return;

            AddTreeNode(entity, 7);
        }

        private void ToolStripMenuItemReturn_Click(object sender, EventArgs e)
        {
            TCReturnEntity entity = new TCReturnEntity();

            if (!(AddWorkflowEntity(entity.ReturnEntity)))
                return;

            AddTreeNode(entity, 8);
        }

        /// <summary>
        /// Adds to the host's navigation node, not to TreeViewDesign. SortNode is not called here
        /// because that method works only on the design tree's selection.
        /// </summary>
        private TreeNode AddSubNode(TCEntity entity, int imageindex)
        {
            TreeNode node = new TreeNode();

            node.SelectedImageIndex = node.ImageIndex = imageindex;
            node.Tag = entity;
            node.Text = entity.Name;

            WorkflowNode.Nodes.Add(node);
            WorkflowNode.ExpandAll();
            return node;
        }

        /// <summary>
        /// The node goes under the selected node, or becomes a root when nothing is selected. The
        /// menu handlers reach here only after AddWorkflowEntity has required a selection, so only
        /// BuildMainEntity can create a root this way.
        /// </summary>
        private TreeNode AddTreeNode(TCEntity entity, int imageindex)
        {
            TreeNode node = new TreeNode();

            node.SelectedImageIndex = node.ImageIndex = imageindex;
            node.Tag = entity;
            node.Text = entity.Name;

            if (TreeViewDesign.SelectedNode != null)
            {
                TreeViewDesign.SelectedNode.Nodes.Add(node);
                TreeViewDesign.SelectedNode.ExpandAll();
            }
            else
            {
                TreeViewDesign.Nodes.Add(node);
                TreeViewDesign.ExpandAll();
            }

            // Runs after every insert so that an Otherwise, Halt or Return child is moved behind
            // the node just added.
            SortNode();

            return node;
        }

        /// <summary>
        /// SortNode still reorders the children of TreeViewDesign.SelectedNode, not the children of
        /// parent.
        /// </summary>
        private TreeNode AddTreeNode(TreeNode parent, TCEntity entity, int imageindex)
        {
            TreeNode node = new TreeNode();

            node.SelectedImageIndex = node.ImageIndex = imageindex;
            node.Tag = entity;
            node.Text = entity.Name;

            parent.Nodes.Add(node);
            parent.ExpandAll();

            SortNode();

            return node;
        }

        /// <summary>
        /// Moves the first Otherwise, Halt or Return child of the selected node to the end. The
        /// immediate return is needed because the Nodes collection was changed during the foreach.
        /// For example, children [Halt, Loop] plus a new CallStep give [Halt, Loop, CallStep], and
        /// this call turns them into [Loop, CallStep, Halt].
        /// </summary>
        private void SortNode()
        {
            if (TreeViewDesign.SelectedNode != null)
            {
                foreach (TreeNode node in TreeViewDesign.SelectedNode.Nodes)
                {
                    if (node.Tag != null)
                    {
                        if ((node.Tag.GetType() == typeof(TCOtherwiseEntity))
                            || (node.Tag.GetType() == typeof(TCHaltEntity))
                            || (node.Tag.GetType() == typeof(TCReturnEntity)))
                        {
                            TreeViewDesign.SelectedNode.Nodes.Remove(node);
                            TreeViewDesign.SelectedNode.Nodes.Add(node);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs only while the dictionary is empty. It puts the Main node into the design tree and
        /// registers the model object under the wrapper's Name.
        /// </summary>
        private void BuildMainEntity()
        {
            if (TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic.Count > 0)
                return;

            // add workflow
            TCMainEntity entity = new TCMainEntity();
            AddTreeNode(entity, 0);
            TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic.Add(entity.Name, entity.MainEntity);
        }

        /// <summary>
        /// Adds the new sub-workflow both under the navigation root (WorkflowNode) and to the
        /// dictionary. A name already in the dictionary is refused before anything is added.
        /// </summary>
        private void BuildSubEntity(string Name)
        {
            // add workflow
            TCSubEntity entity = new TCSubEntity();
            entity.Name = Name;
            if (TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic.ContainsKey(entity.Name))
            {
                MessageHelper.ShowWarning("Invalid input!");
                return;
            }
            AddSubNode(entity, 7);
            TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic.Add(entity.Name, entity.SubEntity);
        }

        /// <summary>
        /// Creates Main first if no workflow exists. It then rebuilds the design tree from the
        /// entry whose key equals Name, using a fresh wrapper's ToTree: the key "Main" selects
        /// TCMainEntity and any other key selects TCSubEntity. A name with no entry leaves the
        /// current tree as it was.
        /// </summary>
        public void BuildTree(string Name)
        {
            if (TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic.Count <= 0)
            {
                BuildMainEntity();
            }

            foreach (KeyValuePair<string, SubWorkflowEntity> pair in TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic)
            {
                if (pair.Key == Name)
                {
                    // The clear happens only when a match exists, so the tree holds exactly one
                    // workflow root afterwards.
                    TreeViewDesign.Nodes.Clear();
                    if  (pair.Key == "Main")
                    {
                        TCMainEntity entity = new TCMainEntity();
                        TreeNode node = entity.ToTree(pair.Value);
                        TreeViewDesign.Nodes.Add(node);
                    }
                    else
                    {
                        TCSubEntity entity = new TCSubEntity();
                        TreeNode node = entity.ToTree(pair.Value);
                        TreeViewDesign.Nodes.Add(node);
                    }
                    TreeViewDesign.ExpandAll();
                }
            }
        }

        /// <summary>
        /// The eight flags follow menu order without Assign, Break and Continue. Callers set those
        /// three items themselves.
        /// </summary>
        private void EnableToolStripMenu(bool bStep, bool bSub, bool bChoose, bool bLoop, 
            bool bWhen, bool bOtherwise, bool bHalt, bool bReturn)
        {
            ToolStripMenuItemCallStep.Enabled = bStep;
            ToolStripMenuItemCallSub.Enabled = bSub;
            ToolStripMenuItemChoose.Enabled = bChoose;
            ToolStripMenuItemLoop.Enabled = bLoop;
            ToolStripMenuItemWhenCondition.Enabled = bWhen;
            ToolStripMenuItemOtherwise.Enabled = bOtherwise;
            ToolStripMenuItemHalt.Enabled = bHalt;
            ToolStripMenuItemReturn.Enabled = bReturn;
        }

        /// <summary>
        /// The grid's SelectedObject is the node's Tag itself, so by the time this runs the entity
        /// already holds the new value. This handler only mirrors that value into the node text
        /// and, for conditions, into the parent Choose's keys. Types not listed below (Choose,
        /// Otherwise, Break, Continue) keep their node text.
        /// </summary>
        private void PropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            object obj = propertyGrid.SelectedObject;

            if (TreeViewDesign.SelectedNode == null)
            {
                return;
            }
            else
            {
                // Comparisons use the exact runtime type, so a subclass of one of these wrappers
                // would match no branch.
                if (obj.GetType() == typeof(TCCallStepEntity))
                {
                    TCCallStepEntity callStepEntity = (TCCallStepEntity)obj;
                    TreeViewDesign.SelectedNode.Text = callStepEntity.Name;
                }
                else if (obj.GetType() == typeof(TCCallSubEntity))
                {
                    TCCallSubEntity callSubEntity = (TCCallSubEntity)obj;
                    TreeViewDesign.SelectedNode.Text = callSubEntity.Name;
                }
                else if (obj.GetType() == typeof(TCLoopEntity))
                {
                    TCLoopEntity loopEntity = (TCLoopEntity)obj;
                    TreeViewDesign.SelectedNode.Text = loopEntity.Name;
                }
                else if (obj.GetType() == typeof(TCConditionEntity))
                {
                    // A When's condition string is a Whens key of its Choose. Changing Function,
                    // LeftPara or RightPara therefore has to move the branch to the new key, and
                    // this code assumes the parent node's Tag is that TCChooseEntity.
                    if (TreeViewDesign.SelectedNode.Parent != null)
                    {
                        if (TreeViewDesign.SelectedNode.Parent.Tag != null)
                        {
                            TCChooseEntity parentEntity = (TCChooseEntity)TreeViewDesign.SelectedNode.Parent.Tag;

                            // Because the entity already carries the edit, this checks the new
                            // key. If the key is taken, the old property value is written back and
                            // the node text stays. Otherwise ReplaceWhen moves the branch from the
                            // key rebuilt by GetOriginalCondition to the new one.
                            if (parentEntity.ChooseEntity.ExistWhen(((TCConditionEntity)obj).Condition))
                            {
                                MessageHelper.ShowWarning("Invalid input!");
                                RestoreConditionEntity(e);
                                return;
                            }
                            else
                                parentEntity.ChooseEntity.ReplaceWhen(GetOriginalCondition(e),
                                    ((TCConditionEntity)obj).Condition);                           
                        }
                    }

                    TCConditionEntity conditionEntity = (TCConditionEntity)obj;
                    // Conditions are shown by their Condition string, not by a Name.
                    TreeViewDesign.SelectedNode.Text = conditionEntity.Condition;
                }
                else if (obj.GetType() == typeof(TCHaltEntity))
                {
                    TCHaltEntity entity = (TCHaltEntity)obj;
                    TreeViewDesign.SelectedNode.Text = entity.Name;
                    // Assigning the same object again makes the grid reload its displayed values.
                    propertyGrid.SelectedObject = entity;

                }
                else if (obj.GetType() == typeof(TCReturnEntity))
                {
                    TCReturnEntity entity = (TCReturnEntity)obj;
                    TreeViewDesign.SelectedNode.Text = entity.Name;
                }
                else if (obj.GetType() == typeof(TCAssignEntity))
                {
                    TCAssignEntity entity = (TCAssignEntity)obj;
                    TreeViewDesign.SelectedNode.Text = entity.Name;
                }
            }
        }

        /// <summary>
        /// Rebuilds the pre-edit key as "Function(LeftPara,RightPara)", putting the old value in
        /// place of the changed property. For example, with Function F and LeftPara a, changing
        /// RightPara from 1 to 2 yields "F(a,1)". ReplaceWhen finds the branch only if this string
        /// equals the key the branch is stored under, and any other property label gives "".
        /// </summary>
        private string GetOriginalCondition(PropertyValueChangedEventArgs e)
        {
            TCConditionEntity entity = (TCConditionEntity)propertyGrid.SelectedObject;

            string oldValue = e.OldValue == null ? null : e.OldValue.ToString();

            if (e.ChangedItem.Label == "Function")
            {
                return string.Format("{0}({1},{2})", oldValue, entity.LeftPara, entity.RightPara);
            }
            else if (e.ChangedItem.Label == "LeftPara")
            {
                return string.Format("{0}({1},{2})", entity.Function, oldValue, entity.RightPara);
            }
            else if (e.ChangedItem.Label == "RightPara")
            {
                return string.Format("{0}({1},{2})", entity.Function, entity.LeftPara, oldValue);
            }
            else
                return "";
        }

        /// <summary>
        /// Writes the old value back into the property named by the grid label, keeping null as
        /// null. Edits to any other label are not undone.
        /// </summary>
        private void RestoreConditionEntity(PropertyValueChangedEventArgs e)
        {
            TCConditionEntity entity = (TCConditionEntity)propertyGrid.SelectedObject;

            if (e.ChangedItem.Label == "Function")
            {
                entity.Function = e.OldValue == null ? null : e.OldValue.ToString();
            }
            else if (e.ChangedItem.Label == "LeftPara")
            {
                entity.LeftPara = e.OldValue == null ? null : e.OldValue.ToString();
            }
            else if (e.ChangedItem.Label == "RightPara")
            {
                entity.RightPara = e.OldValue == null ? null : e.OldValue.ToString();
            }
        }

        /// <summary>
        /// The model side of every insert, chosen by the exact type of the selected node's Tag. A
        /// Main, Sub or Loop appends the statement. A Choose adds entity.ToString() as a new empty
        /// branch key. A When or Otherwise appends to its own branch in the parent Choose. Any
        /// other Tag type, or a When whose parent is missing or untagged, leaves the model
        /// unchanged and still returns true.
        /// </summary>
        private bool AddWorkflowEntity(object entity)
        {
            if (TreeViewDesign.SelectedNode == null)
                return false;

            object parentEntity = TreeViewDesign.SelectedNode.Tag;

            if (parentEntity == null)
                return false;

            if (parentEntity.GetType() == typeof(TCMainEntity))
            {
                TCMainEntity parent = (TCMainEntity)parentEntity;

                // The argument is the inner model object, so an exact HaltEntity or ReturnEntity
                // check limits each workflow to the single Halt or Return that FindHalt and
                // FindReturn report.
                if (entity.GetType() == typeof(HaltEntity))
                {
                    if ((parent.MainEntity as SubWorkflowEntity).FindHalt())
                    {
                        MessageHelper.ShowWarning(GeneralResources.Studio_Workflow_HaltExist);
                        return false;
                    }
                }
                else if (entity.GetType() == typeof(ReturnEntity))
                {
                    if ((parent.MainEntity as SubWorkflowEntity).FindReturn())
                    {
                        MessageHelper.ShowWarning(GeneralResources.Studio_Workflow_ReturnExist);
                        return false;
                    }
                }
                // Every non-Choose container needs a WorkflowStatementEntity here, so the
                // condition string passed for a When or Otherwise would fail this cast.
                parent.MainEntity.Add((WorkflowStatementEntity)entity);
            }
            else if (parentEntity.GetType() == typeof(TCSubEntity))
            {
                TCSubEntity parent = (TCSubEntity)parentEntity;

                if (entity.GetType() == typeof(HaltEntity))
                {
                    if ((parent.SubEntity as SubWorkflowEntity).FindHalt())
                    {
                        MessageHelper.ShowWarning(GeneralResources.Studio_Workflow_HaltExist);
                        return false;
                    }
                }
                else if (entity.GetType() == typeof(ReturnEntity))
                {
                    if ((parent.SubEntity as SubWorkflowEntity).FindReturn())
                    {
                        MessageHelper.ShowWarning(GeneralResources.Studio_Workflow_ReturnExist);
                        return false;
                    }
                }
                parent.SubEntity.Add((WorkflowStatementEntity)entity);
            }
            else if (parentEntity.GetType() == typeof(TCLoopEntity))
            {
                TCLoopEntity parent = (TCLoopEntity)parentEntity;
                parent.LoopEntity.Add((WorkflowStatementEntity)entity);
            }
            else if (parentEntity.GetType() == typeof(TCChooseEntity))
            {
                TCChooseEntity parent = (TCChooseEntity)parentEntity;

                // entity.ToString() yields the condition string passed by the When and Otherwise
                // handlers, and that string is also the key used by ExistWhen and AddWhen.
                if (parent.ChooseEntity.ExistWhen(entity.ToString()))
                {
                    MessageHelper.ShowWarning(GeneralResources.MESSAGE_CONDITIONEXIST);
                    return false;
                }

                parent.ChooseEntity.AddWhen(entity.ToString(), new List<WorkflowStatementEntity>());
            }
            else if (parentEntity.GetType() == typeof(TCConditionEntity))
            {
                TCConditionEntity parent = (TCConditionEntity)parentEntity;

                if (TreeViewDesign.SelectedNode.Parent != null)
                {
                    if (TreeViewDesign.SelectedNode.Parent.Tag != null)
                    {
                        TCChooseEntity choose = (TCChooseEntity)TreeViewDesign.SelectedNode.Parent.Tag;

                        // Halt and Return are limited per branch: FindHalt and FindReturn are
                        // asked about the branch keyed by parent.Condition only.
                        if (entity.GetType() == typeof(HaltEntity))
                        {
                            if (choose.ChooseEntity.FindHalt(parent.Condition))
                            {
                                MessageHelper.ShowWarning(GeneralResources.Studio_Workflow_HaltExist);
                                return false;
                            }
                        }
                        else if (entity.GetType() == typeof(ReturnEntity))
                        {
                            if (choose.ChooseEntity.FindReturn(parent.Condition))
                            {
                                MessageHelper.ShowWarning(GeneralResources.Studio_Workflow_ReturnExist);
                                return false;
                            }
                        }
                        choose.ChooseEntity.AddEntity(parent.Condition, (WorkflowStatementEntity)entity);
                    }
                }
            }
            else if (parentEntity.GetType() == typeof(TCOtherwiseEntity))
            {
                TCOtherwiseEntity parent = (TCOtherwiseEntity)parentEntity;

                if (TreeViewDesign.SelectedNode.Parent != null)
                {
                    if (TreeViewDesign.SelectedNode.Parent.Tag != null)
                    {
                        TCChooseEntity choose = (TCChooseEntity)TreeViewDesign.SelectedNode.Parent.Tag;

                        if (entity.GetType() == typeof(HaltEntity))
                        {
                            if (choose.ChooseEntity.FindHalt(parent.Condition))
                            {
                                MessageHelper.ShowWarning(GeneralResources.Studio_Workflow_HaltExist);
                                return false;
                            }
                        }
                        else if (entity.GetType() == typeof(ReturnEntity))
                        {
                            if (choose.ChooseEntity.FindReturn(parent.Condition))
                            {
                                MessageHelper.ShowWarning(GeneralResources.Studio_Workflow_ReturnExist);
                                return false;
                            }
                        }
                        choose.ChooseEntity.AddEntity(parent.Condition, (WorkflowStatementEntity)entity);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Removes child's model object, as returned by TCHelper.GetWorkflowEntity, from the
        /// collection that parent owns. Under a Choose that object is used as a string key, so
        /// deleting a When or Otherwise node removes its whole branch with every statement in it.
        /// </summary>
        private void DeleteWorkflowEntity(TCEntity parent, TCEntity child)
        {
            object entity = TCHelper.GetWorkflowEntity(child);

            if (parent.GetType() == typeof(TCMainEntity))
            {
                ((TCMainEntity)parent).MainEntity.WorkflowStatementList.Remove((WorkflowStatementEntity)entity);
            }
            else if (parent.GetType() == typeof(TCSubEntity))
            {
                ((TCSubEntity)parent).SubEntity.WorkflowStatementList.Remove((WorkflowStatementEntity)entity);
            }
            else if (parent.GetType() == typeof(TCLoopEntity))
            {
                ((TCLoopEntity)parent).LoopEntity.WorkflowStatementList.Remove((WorkflowStatementEntity)entity);
            }
            else if (parent.GetType() == typeof(TCChooseEntity))
            {
                ((TCChooseEntity)parent).ChooseEntity.Whens.Remove((string)entity);
            }
            else if (parent.GetType() == typeof(TCConditionEntity))
            {
                // The selected node is the child being deleted, so its grandparent is the Choose
                // that owns the branch keyed by parent's Condition.
                TCChooseEntity choose = (TCChooseEntity)TreeViewDesign.SelectedNode.Parent.Parent.Tag;
                choose.ChooseEntity.Whens[((TCConditionEntity)parent).Condition].Remove((WorkflowStatementEntity)entity);
            }
            else if (parent.GetType() == typeof(TCOtherwiseEntity))
            {
                TCChooseEntity choose = (TCChooseEntity)TreeViewDesign.SelectedNode.Parent.Parent.Tag;
                choose.ChooseEntity.Whens[((TCOtherwiseEntity)parent).Condition].Remove((WorkflowStatementEntity)entity);
            }
        }

        /// <summary>
        /// Enables menu items for what may be added under the selected node. Leaf statements accept
        /// no children. A Choose accepts only When and Otherwise. Containers accept statements but
        /// not branches. Assign, Break and Continue are not touched by EnableToolStripMenu and are
        /// set here directly.
        /// </summary>
        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // With no selection or no Tag, the items keep whatever enabled state the previous
            // opening left them in.
            if (TreeViewDesign.SelectedNode == null)
            {
                return;
            }
            object obj = TreeViewDesign.SelectedNode.Tag;

            if (obj == null)
            {
                return;
            }

            if ((obj.GetType() == typeof(TCCallStepEntity))
                || (obj.GetType() == typeof(TCCallSubEntity))
                || (obj.GetType() == typeof(TCAssignEntity))
                || (obj.GetType() == typeof(TCContinueEntity))
                || (obj.GetType() == typeof(TCHaltEntity))
                || (obj.GetType() == typeof(TCBreakEntity))
                || (obj.GetType() == typeof(TCReturnEntity)))
            {
                EnableToolStripMenu(false, false, false, false, false, false, false, false);
                ToolStripMenuItemAssign.Enabled = ToolStripMenuItemBreak.Enabled = ToolStripMenuItemContinue.Enabled = false;
            }
            else if (obj.GetType() == typeof(TCChooseEntity))
            {
                EnableToolStripMenu(false, false, false, false, true, true, false, false);
                ToolStripMenuItemAssign.Enabled = ToolStripMenuItemBreak.Enabled = ToolStripMenuItemContinue.Enabled = false;
            }
            else
            {
                EnableToolStripMenu(true, true, true, 
                    true, false, false, true, true);
                ToolStripMenuItemAssign.Enabled = ToolStripMenuItemBreak.Enabled = ToolStripMenuItemContinue.Enabled = true;

                // Call Step makes sense only when the task has at least one step to call.
                if (TaskHelper.Instance.Steps.Count <= 0)
                {
                    ToolStripMenuItemCallStep.Enabled = false;
                }
                else
                {
                    ToolStripMenuItemCallStep.Enabled = true;
                }

                // A count of 1 means only Main exists, so no sub-workflow is available to call.
                if (TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic.Count <= 1)
                {
                    ToolStripMenuItemCallSub.Enabled = false;
                }
                else
                {
                    ToolStripMenuItemCallSub.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The root is refused because it represents the whole workflow and has no parent to remove
        /// it from. For other nodes the model entry is removed before the tree node, while both are
        /// still reachable through SelectedNode.
        /// </summary>
        private void deleteNodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (TreeViewDesign.SelectedNode == null)
                return;

            TreeNode parent = TreeViewDesign.SelectedNode.Parent;

            if (parent == null)
            {
                MessageHelper.ShowWarning(GeneralResources.MESSAGE_ROOTCANNOTBEDELETE);
                return;
            }

            DeleteWorkflowEntity((TCEntity)parent.Tag, (TCEntity)TreeViewDesign.SelectedNode.Tag);
            parent.Nodes.Remove(TreeViewDesign.SelectedNode);
        }

        /// <summary>
        /// Searches recursively for a CallSubEntity whose CallName equals the text of the node
        /// selected in the host's navigation tree. It descends into Loop statement lists and into
        /// every Choose branch, and stops at the first match. Types are compared exactly, so
        /// subclasses are not searched.
        /// </summary>
        private bool SearchSub(List<WorkflowStatementEntity> entityList)
        {
            bool bUsing = false;
            foreach (WorkflowStatementEntity entity in entityList)
            {
                if (entity.GetType() == typeof(CallSubEntity))
                {
                    if (((CallSubEntity)(entity)).CallName == WorkflowNode.TreeView.SelectedNode.Text)
                    {
                        bUsing = true;
                        break;
                    }
                }
                else if (entity.GetType() == typeof(LoopEntity))
                {
                    bUsing = SearchSub(((LoopEntity)(entity)).WorkflowStatementList);

                    if (bUsing)
                        break;
                }
                else if (entity.GetType() == typeof(ChooseEntity))
                {
                    foreach (KeyValuePair<string, List<WorkflowStatementEntity>> pair in ((ChooseEntity)(entity)).Whens)
                    {
                        bUsing = SearchSub(pair.Value);

                        if (bUsing)
                            break;
                    }

                    if (bUsing)
                        break;
                }
            }
            return bUsing;
        }

        /// <summary>
        /// Covers every workflow including Main, so a sub-workflow counts as in use if any workflow
        /// calls it.
        /// </summary>
        private bool FindUsingSub()
        {
            bool bUsing = false;
            foreach (KeyValuePair<string, SubWorkflowEntity> pair in TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic)
            {
                bUsing = SearchSub(pair.Value.WorkflowStatementList);
                if (bUsing)
                    break;
            }
            return bUsing;
        }

        /// <summary>
        /// Shows the XML of the workflow whose dictionary key equals the design root's text. It
        /// requires a non-empty design tree, and finds nothing when no key matches. BeginUpdate and
        /// EndUpdate suspend repainting while XmlNode2TreeNode adds the nodes in bulk.
        /// </summary>
        private void btnSource_Click(object sender, EventArgs e)
        {
            SwitchDesignSource(DesignSource.eSource);

            TreeViewSource.Nodes.Clear();

            foreach (KeyValuePair<string, SubWorkflowEntity> pair in TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic)
            {               
                if (pair.Key == TreeViewDesign.Nodes[0].Text)
                {
                    StringBuilder source = pair.Value.ToXML();

                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.LoadXml(source.ToString());

                    TreeViewSource.BeginUpdate();
                    TaskHelper.Instance.XmlNode2TreeNode(
                        xmldoc.ChildNodes, TreeViewSource.Nodes);
                    TreeViewSource.EndUpdate();
                    TreeViewSource.ExpandAll();
                    break;
                }
            }
        }

        private void btnDesign_Click(object sender, EventArgs e)
        {
            SwitchDesignSource(DesignSource.eDesign);
        }

        private void ToolStripMenuItemNewSub_Click(object sender, EventArgs e)
        {
            NewSub();
        }

        /// <summary>
        /// A cancelled dialog or an empty name creates nothing. Duplicate names are refused later
        /// in BuildSubEntity.
        /// </summary>
        public void NewSub()
        {
            InputSubNameForm inputForm = new InputSubNameForm();
            if (inputForm.ShowDialog() == DialogResult.Cancel || inputForm.SubName.Length <= 0)
            {
                return;
            }
            else
            {
                BuildSubEntity(inputForm.SubName);
            }
        }

        private void ToolStripMenuItemDeleteSub_Click(object sender, EventArgs e)
        {
            DeleteSub();
        }

        /// <summary>
        /// Acts on the node selected in the host's navigation tree. It refuses while any CallSub
        /// still names that workflow, and otherwise removes the dictionary entry and the node and
        /// moves the selection back to the navigation root. It returns false only in the in-use
        /// case.
        /// </summary>
        public bool DeleteSub()
        {
            if (FindUsingSub())
            {
                MessageHelper.ShowWarning(GeneralResources.MESSAGE_SUBUSING);
                return false;
            }
            TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic.Remove(WorkflowNode.TreeView.SelectedNode.Text);
            WorkflowNode.Nodes.Remove(WorkflowNode.TreeView.SelectedNode);
            WorkflowNode.TreeView.SelectedNode = WorkflowNode;

            return true;
        }

        /// <summary>
        /// If the sub-workflow is referenced, the user must confirm before the rename continues,
        /// because every CallSub that names it is rewritten below.
        /// </summary>
        public void RenameSub()
        {
            if (FindUsingSub() && MessageBox.Show(GeneralResources.Studio_Workflow_RenameSub,
                    GeneralResources.MessageBox_Title_Warning,
                    MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                return;

            InputSubNameForm inputForm = new InputSubNameForm();
            if (inputForm.ShowDialog() == DialogResult.Cancel || inputForm.SubName.Length <= 0)
            {
                return;
            }
            string name = WorkflowNode.TreeView.SelectedNode.Text;
            string newname = inputForm.SubName;
            WorkflowEntity workflowEntity = TaskHelper.Instance.WorkFlowEntity;
            // Keeping the same name is allowed. Remove and Add then put the entry back under the
            // unchanged key.
            if (newname != name && workflowEntity.SubWorkflowEntityDic.ContainsKey(newname))
            {
                MessageHelper.ShowWarning("Invalid input!");
                return;
            }
            workflowEntity.SubWorkflowEntityDic[name].Name = newname;
            // Each workflow's top-level statements go through the recursive overload, which
            // reaches CallSubs nested in Loops and Choose branches.
            foreach (SubWorkflowEntity entity in workflowEntity.SubWorkflowEntityDic.Values)
            {
                foreach (WorkflowStatementEntity sentity in entity.WorkflowStatementList)
                {
                    RenameSub(sentity, name, newname);
                }
            }
            // newname does not clash with another key here, so the Add after Remove succeeds.
            SubWorkflowEntity entity1 = workflowEntity.SubWorkflowEntityDic[name];
            if (workflowEntity.SubWorkflowEntityDic.Remove(name))
            {
                workflowEntity.SubWorkflowEntityDic.Add(newname, entity1);
            }
            // The navigation text, the dictionary key and the entity Name now agree. BuildTree
            // then reopens the renamed workflow in the design tree.
            WorkflowNode.TreeView.SelectedNode.Text = newname;
            BuildTree(newname);
            WorkflowNode.TreeView.Refresh();
        }

        /// <summary>
        /// Rewrites CallName from oldName to newName in this statement and, for a Choose or Loop,
        /// in every nested statement. It uses is checks, so subclasses are also visited. The early
        /// return only ends the handling of a CallSub that has no children.
        /// </summary>
        private void RenameSub(WorkflowStatementEntity entity, string oldName, string newName)
        {
            if (entity is CallSubEntity)
            {
                CallSubEntity callSub = entity as CallSubEntity;
                if (callSub.CallName == oldName)
                {
                    callSub.CallName = newName;
                    return;
                }
            }
            else if (entity is ChooseEntity)
            {
                foreach (List<WorkflowStatementEntity> sum in (entity as ChooseEntity).Whens.Values)
                {
                    foreach (WorkflowStatementEntity sentity in sum)
                    {
                        RenameSub(sentity, oldName, newName);
                    }
                }
            }
            else if (entity is LoopEntity)
            {
                foreach (WorkflowStatementEntity sentity in (entity as LoopEntity).WorkflowStatementList)
                {
                    RenameSub(sentity, oldName, newName);
                }
            }
        }

        /// <summary>
        /// Selecting on any mouse button makes a right-click context menu act on the clicked node.
        /// The grid receives the Tag object itself, so grid edits change the entity in place, and
        /// an untagged node leaves the previous object in the grid.
        /// </summary>
        private void TreeViewDesign_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeViewDesign.SelectedNode = e.Node;

            if (e.Node != null)
            {
                if (e.Node.Tag != null)
                {
                    object obj = e.Node.Tag;//获取节点标记

                    propertyGrid.SelectedObject = obj; //设置属性对象
                }
            }
        }

        /// <summary>
        /// Double-clicking a CallSub opens the workflow named by the node text, which must equal a
        /// dictionary key, and asks the host to select the same workflow. Double-clicking a
        /// CallStep opens that step's detail dialog, then copies the possibly renamed step name
        /// back to the wrapper, the node text and the grid.
        /// </summary>
        private void TreeViewDesign_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            object obj = TreeViewDesign.SelectedNode.Tag;//TreeNode 标记节点信息
            if (obj.GetType() == typeof(TCCallSubEntity))
            {
                // build the tree
                string Name = TreeViewDesign.SelectedNode.Text;
                BuildTree(Name);

                switch (FormType)
                {
                    case FormType.MainForm:
                        MainForm.Instance.SelectWorkflow(Name);
                        break;
                    case FormType.TaskForm:
                        TaskForm.Instance.SelectWorkflow(Name);
                        break;
                }

                propertyGrid.SelectedObject = null;
            }
            else if (obj is TCCallStepEntity)
            {

                TCCallStepEntity entity = obj as TCCallStepEntity;
                StepEntity stepEntity = TaskHelper.Instance.GetStepEntity(entity.Name);
                if (stepEntity == null)
                {
                    System.Windows.Forms.MessageBox.Show(GeneralResources.Studio_Workflow_StepNotExist);
                    return;
                }
                else
                {
                    // ignore the return value temporarily
                    StepDetailFormFactory.Create(stepEntity, new List<StepEntity>()).ShowDialog();
                    entity.Name = stepEntity.Name;
                    TreeViewDesign.SelectedNode.Text = stepEntity.Name;
                    propertyGrid.Refresh();
                }
            }

        }

        /// <summary>
        /// The fonts created in InitializeComponent are disposed here as well, but only for a
        /// disposing call with a non-null components container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                TreeViewSource.Font.Dispose();
                TreeViewDesign.Font.Dispose();
                contextMenuStripTree.Font.Dispose();
                propertyGrid.Font.Dispose();
                this.Font.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The image keys 0 to 12 set here define the icon indices passed to AddTreeNode. Both tree
        /// views fill Panel1 and overlap, and SwitchDesignSource picks the visible one. The menu
        /// texts set here are replaced at load by InitialContextText, and btnDesign and btnSource
        /// start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkflowForm));
            this.panelWorkflow = new System.Windows.Forms.Panel();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.btnDesign = new System.Windows.Forms.Button();
            this.btnSource = new System.Windows.Forms.Button();
            this.TreeViewSource = new System.Windows.Forms.TreeView();
            this.TreeViewDesign = new System.Windows.Forms.TreeView();
            this.contextMenuStripTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemCallStep = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCallSub = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemAssign = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemChoose = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemLoop = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemWhenCondition = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemBreak = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemContinue = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemOtherwise = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemHalt = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemReturn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteNodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.panelWorkflow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.contextMenuStripTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelWorkflow
            // 
            this.panelWorkflow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelWorkflow.Controls.Add(this.splitContainer);
            this.panelWorkflow.Location = new System.Drawing.Point(0, 0);
            this.panelWorkflow.Margin = new System.Windows.Forms.Padding(4);
            this.panelWorkflow.Name = "panelWorkflow";
            this.panelWorkflow.Size = new System.Drawing.Size(800, 628);
            this.panelWorkflow.TabIndex = 0;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.btnDesign);
            this.splitContainer.Panel1.Controls.Add(this.btnSource);
            this.splitContainer.Panel1.Controls.Add(this.TreeViewSource);
            this.splitContainer.Panel1.Controls.Add(this.TreeViewDesign);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.propertyGrid);
            this.splitContainer.Size = new System.Drawing.Size(800, 628);
            this.splitContainer.SplitterDistance = 552;
            this.splitContainer.SplitterWidth = 1;
            this.splitContainer.TabIndex = 0;
            // 
            // btnDesign
            // 
            this.btnDesign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDesign.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(166, 202, 240);
            this.btnDesign.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDesign.Image = ((System.Drawing.Image)(resources.GetObject("btnDesign.Image")));
            this.btnDesign.Location = new System.Drawing.Point(8, 596);
            this.btnDesign.Margin = new System.Windows.Forms.Padding(4);
            this.btnDesign.Name = "btnDesign";
            this.btnDesign.Size = new System.Drawing.Size(85, 24);
            this.btnDesign.TabIndex = 8;
            this.btnDesign.UseVisualStyleBackColor = true;
            this.btnDesign.Visible = false;
            this.btnDesign.Click += new System.EventHandler(this.btnDesign_Click);
            // 
            // btnSource
            // 
            this.btnSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSource.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(166, 202, 240);
            this.btnSource.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSource.Image = ((System.Drawing.Image)(resources.GetObject("btnSource.Image")));
            this.btnSource.Location = new System.Drawing.Point(103, 596);
            this.btnSource.Margin = new System.Windows.Forms.Padding(4);
            this.btnSource.Name = "btnSource";
            this.btnSource.Size = new System.Drawing.Size(85, 24);
            this.btnSource.TabIndex = 7;
            this.btnSource.UseVisualStyleBackColor = true;
            this.btnSource.Visible = false;
            this.btnSource.Click += new System.EventHandler(this.btnSource_Click);
            // 
            // TreeViewSource
            // 
            this.TreeViewSource.BackColor = System.Drawing.Color.LightSteelBlue;
            this.TreeViewSource.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TreeViewSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeViewSource.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TreeViewSource.Location = new System.Drawing.Point(0, 0);
            this.TreeViewSource.Margin = new System.Windows.Forms.Padding(4);
            this.TreeViewSource.Name = "TreeViewSource";
            this.TreeViewSource.Size = new System.Drawing.Size(552, 628);
            this.TreeViewSource.TabIndex = 1;
            // 
            // TreeViewDesign
            // 
            this.TreeViewDesign.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TreeViewDesign.ContextMenuStrip = this.contextMenuStripTree;
            this.TreeViewDesign.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeViewDesign.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TreeViewDesign.ImageIndex = 0;
            this.TreeViewDesign.ImageList = this.imageList;
            this.TreeViewDesign.LineColor = System.Drawing.Color.FromArgb(166, 202, 240);
            this.TreeViewDesign.Location = new System.Drawing.Point(0, 0);
            this.TreeViewDesign.Margin = new System.Windows.Forms.Padding(4);
            this.TreeViewDesign.Name = "TreeViewDesign";
            this.TreeViewDesign.SelectedImageIndex = 0;
            this.TreeViewDesign.ShowRootLines = false;
            this.TreeViewDesign.Size = new System.Drawing.Size(552, 628);
            this.TreeViewDesign.TabIndex = 0;
            this.TreeViewDesign.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreeViewDesign_NodeMouseClick);
            this.TreeViewDesign.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreeViewDesign_NodeMouseDoubleClick);
            // 
            // contextMenuStripTree
            // 
            this.contextMenuStripTree.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuStripTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemCallStep,
            this.ToolStripMenuItemCallSub,
            this.ToolStripMenuItemAssign,
            this.ToolStripMenuItemChoose,
            this.ToolStripMenuItemLoop,
            this.ToolStripMenuItemWhenCondition,
            this.ToolStripMenuItemBreak,
            this.ToolStripMenuItemContinue,
            this.ToolStripMenuItemOtherwise,
            this.ToolStripMenuItemHalt,
            this.ToolStripMenuItemReturn,
            this.toolStripSeparator2,
            this.deleteNodeToolStripMenuItem,
            this.toolStripSeparator1});
            this.contextMenuStripTree.Name = "contextMenuStrip";
            this.contextMenuStripTree.Size = new System.Drawing.Size(144, 280);
            this.contextMenuStripTree.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // ToolStripMenuItemCallStep
            // 
            this.ToolStripMenuItemCallStep.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemCallStep.Image")));
            this.ToolStripMenuItemCallStep.Name = "ToolStripMenuItemCallStep";
            this.ToolStripMenuItemCallStep.Size = new System.Drawing.Size(143, 22);
            this.ToolStripMenuItemCallStep.Text = "Call Step";
            this.ToolStripMenuItemCallStep.Click += new System.EventHandler(this.ToolStripMenuItemCallStep_Click);
            // 
            // ToolStripMenuItemCallSub
            // 
            this.ToolStripMenuItemCallSub.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemCallSub.Image")));
            this.ToolStripMenuItemCallSub.Name = "ToolStripMenuItemCallSub";
            this.ToolStripMenuItemCallSub.Size = new System.Drawing.Size(143, 22);
            this.ToolStripMenuItemCallSub.Text = "Call Sub";
            this.ToolStripMenuItemCallSub.Click += new System.EventHandler(this.ToolStripMenuItemCallSub_Click);
            // 
            // ToolStripMenuItemAssign
            // 
            this.ToolStripMenuItemAssign.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemAssign.Image")));
            this.ToolStripMenuItemAssign.Name = "ToolStripMenuItemAssign";
            this.ToolStripMenuItemAssign.Size = new System.Drawing.Size(143, 22);
            this.ToolStripMenuItemAssign.Text = "Assign";
            this.ToolStripMenuItemAssign.Click += new System.EventHandler(this.ToolStripMenuItemAssign_Click);
            // 
            // ToolStripMenuItemChoose
            // 
            this.ToolStripMenuItemChoose.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemChoose.Image")));
            this.ToolStripMenuItemChoose.Name = "ToolStripMenuItemChoose";
            this.ToolStripMenuItemChoose.Size = new System.Drawing.Size(143, 22);
            this.ToolStripMenuItemChoose.Text = "Choose";
            this.ToolStripMenuItemChoose.Click += new System.EventHandler(this.ToolStripMenuItemChoose_Click);
            // 
            // ToolStripMenuItemLoop
            // 
            this.ToolStripMenuItemLoop.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemLoop.Image")));
            this.ToolStripMenuItemLoop.Name = "ToolStripMenuItemLoop";
            this.ToolStripMenuItemLoop.Size = new System.Drawing.Size(143, 22);
            this.ToolStripMenuItemLoop.Text = "Loop";
            this.ToolStripMenuItemLoop.Click += new System.EventHandler(this.ToolStripMenuItemLoop_Click);
            // 
            // ToolStripMenuItemWhenCondition
            // 
            this.ToolStripMenuItemWhenCondition.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemWhenCondition.Image")));
            this.ToolStripMenuItemWhenCondition.Name = "ToolStripMenuItemWhenCondition";
            this.ToolStripMenuItemWhenCondition.Size = new System.Drawing.Size(143, 22);
            this.ToolStripMenuItemWhenCondition.Text = "When";
            this.ToolStripMenuItemWhenCondition.Click += new System.EventHandler(this.ToolStripMenuItemWhenCondition_Click);
            // 
            // ToolStripMenuItemBreak
            // 
            this.ToolStripMenuItemBreak.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemBreak.Image")));
            this.ToolStripMenuItemBreak.Name = "ToolStripMenuItemBreak";
            this.ToolStripMenuItemBreak.Size = new System.Drawing.Size(143, 22);
            this.ToolStripMenuItemBreak.Text = "Break";
            this.ToolStripMenuItemBreak.Click += new System.EventHandler(this.ToolStripMenuItemBreak_Click);
            // 
            // ToolStripMenuItemContinue
            // 
            this.ToolStripMenuItemContinue.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemContinue.Image")));
            this.ToolStripMenuItemContinue.Name = "ToolStripMenuItemContinue";
            this.ToolStripMenuItemContinue.Size = new System.Drawing.Size(143, 22);
            this.ToolStripMenuItemContinue.Text = "Continue";
            this.ToolStripMenuItemContinue.Click += new System.EventHandler(this.ToolStripMenuItemContinue_Click);
            // 
            // ToolStripMenuItemOtherwise
            // 
            this.ToolStripMenuItemOtherwise.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemOtherwise.Image")));
            this.ToolStripMenuItemOtherwise.Name = "ToolStripMenuItemOtherwise";
            this.ToolStripMenuItemOtherwise.Size = new System.Drawing.Size(143, 22);
            this.ToolStripMenuItemOtherwise.Text = "Otherwise";
            this.ToolStripMenuItemOtherwise.Click += new System.EventHandler(this.ToolStripMenuItemOtherwise_Click);
            // 
            // ToolStripMenuItemHalt
            // 
            this.ToolStripMenuItemHalt.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemHalt.Image")));
            this.ToolStripMenuItemHalt.Name = "ToolStripMenuItemHalt";
            this.ToolStripMenuItemHalt.Size = new System.Drawing.Size(143, 22);
            this.ToolStripMenuItemHalt.Text = "Halt";
            this.ToolStripMenuItemHalt.Click += new System.EventHandler(this.ToolStripMenuItemHalt_Click);
            // 
            // ToolStripMenuItemReturn
            // 
            this.ToolStripMenuItemReturn.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemReturn.Image")));
            this.ToolStripMenuItemReturn.Name = "ToolStripMenuItemReturn";
            this.ToolStripMenuItemReturn.Size = new System.Drawing.Size(143, 22);
            this.ToolStripMenuItemReturn.Text = "Return";
            this.ToolStripMenuItemReturn.Click += new System.EventHandler(this.ToolStripMenuItemReturn_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(140, 6);
            // 
            // deleteNodeToolStripMenuItem
            // 
            this.deleteNodeToolStripMenuItem.Name = "deleteNodeToolStripMenuItem";
            this.deleteNodeToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.deleteNodeToolStripMenuItem.Text = "Delete Node";
            this.deleteNodeToolStripMenuItem.Click += new System.EventHandler(this.deleteNodeToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(140, 6);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "main.gif");
            this.imageList.Images.SetKeyName(1, "sub.gif");
            this.imageList.Images.SetKeyName(2, "callstep.gif");
            this.imageList.Images.SetKeyName(3, "callsub.gif");
            this.imageList.Images.SetKeyName(4, "choose.gif");
            this.imageList.Images.SetKeyName(5, "when.gif");
            this.imageList.Images.SetKeyName(6, "loop.gif");
            this.imageList.Images.SetKeyName(7, "halt.gif");
            this.imageList.Images.SetKeyName(8, "return.gif");
            this.imageList.Images.SetKeyName(9, "continue.gif");
            this.imageList.Images.SetKeyName(10, "otherwise.gif");
            this.imageList.Images.SetKeyName(11, "break.gif");
            this.imageList.Images.SetKeyName(12, "assign.gif");
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.propertyGrid.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid.Margin = new System.Windows.Forms.Padding(4);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new System.Drawing.Size(247, 628);
            this.propertyGrid.TabIndex = 0;
            this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.PropertyGrid_PropertyValueChanged);
            // 
            // WorkflowForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 628);
            this.Controls.Add(this.panelWorkflow);
            this.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "WorkflowForm";
            this.Text = "WorkflowForm";
            this.Load += new System.EventHandler(this.WorkflowForm_Load);
            this.panelWorkflow.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.contextMenuStripTree.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
