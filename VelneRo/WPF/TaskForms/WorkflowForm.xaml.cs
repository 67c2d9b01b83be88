/*
 * Drives a WPF workflow designer in which each TreeViewItem's Tag holds a TC* entity wrapping part
 * of the model in TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic. The context-menu
 * handlers add the statement to the model through AddWorkflowEntity and only then add the tree
 * node. Deletion removes from the model before the tree. Selecting a node shows its Tag in the
 * property grid and subscribes to its changes. For When conditions, a snapshot of the condition
 * parts lets Config_PropertyChanged roll back a duplicate key or rename the key in the Choose
 * dictionary. Sub-workflows are created, renamed and deleted both as dictionary entries and as
 * nodes under the host form's WorkflowNode, with renames carried into every CallSub statement;
 * double-click opens a called sub or a step editor chosen by TechType.
 */
using MessageHelper = BELTARIA.Studio.WPF.Helper.MessageHelper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;

using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.WPF.Helper;
using BELTARIA.Studio.WPF.ViewModel.TaskForms;
using BELTARIA.Studio.WPF.WorkflowEntity;
using MessageBox = System.Windows.MessageBox;
using TreeView = System.Windows.Controls.TreeView;

namespace BELTARIA.Studio.WPF.TaskForms
{
    public partial class WorkflowForm : BaseForm
    {
        /// <summary>
        /// View model created in the constructor and bound as DataContext; contextMenuStrip_Opening
        /// writes the context-menu enable flags into it.
        /// </summary>
        private WorkflowFormViewModel viewModel;

        /// <summary>
        /// Tag of the currently selected tree node, kept so its PropertyChanged subscription can be
        /// removed when the selection moves, leaving at most one config wired to
        /// Config_PropertyChanged.
        /// </summary>
        private object currentConfig;
        /// <summary>
        /// Tree node last selected through TreeView_SelectedItemChanged; Config_PropertyChanged and
        /// DeleteWorkflowEntity start their parent lookups from it.
        /// </summary>
        private TreeViewItem currentSelectedNode;
        /// <summary>
        /// Set just before a rejected condition is rolled back, so a PropertyChanged raised by that
        /// rollback skips the duplicate check; cleared at the end of any Config_PropertyChanged
        /// pass that does not take the early return.
        /// </summary>
        private bool isRestoreCallback; // to avoid recursion 

        /// <summary>
        /// Snapshot of the selected condition's Function, LeftPara, RightPara and Condition taken
        /// by RestoreConditionParam; the first three are written back on a rejected edit, and
        /// conditionString is the old dictionary key handed to ReplaceWhen.
        /// </summary>
        private string conditionFunction { get; set; }
        private string conditionLeftPara { get; set; }
        private string conditionRightPara { get; set; }
        private string conditionString { get; set; }

        /// <summary>
        /// Which tree is visible: eDesign shows TreeViewDesign with the property grid enabled,
        /// eSource shows TreeViewSource with the grid disabled.
        /// </summary>
        public enum DesignSource
        {
            eDesign,
            eSource
        }


        /// <summary>
        /// Icons are loaded before the view model is created and set as DataContext, so the menu
        /// images are in place when bindings first apply.
        /// </summary>
        public WorkflowForm()
        {
            InitializeComponent();
            LoadWorkFlowTreeNodeIcon();
            viewModel = new WorkflowFormViewModel(this);
            DataContext = viewModel;
        }

        /// <summary>
        /// Reads an image list from the TreeviewIcons resources and hands it to
        /// CommonPropertyOptions before any icon is read back, then assigns one icon per statement
        /// kind to the matching menu image.
        /// </summary>
        private void LoadWorkFlowTreeNodeIcon()
        {
            ImageList currentImageList = new ImageList();
            var commonResource = new System.ComponentModel.ComponentResourceManager(typeof(Helper.TreeviewIcons));
            currentImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(commonResource.GetObject("workflowImageList.ImageStream")));
            CommonPropertyOptions.LoadWorkFlowNodeIcon(currentImageList);
            CallstepIcon.Source = CommonPropertyOptions.GetIconForWorkflownode(WorkflowImageIndex.CallStep);
            CallsubIcon.Source = CommonPropertyOptions.GetIconForWorkflownode(WorkflowImageIndex.CallSub);
            ChooseIcon.Source = CommonPropertyOptions.GetIconForWorkflownode(WorkflowImageIndex.Choose);
            WhenIcon.Source = CommonPropertyOptions.GetIconForWorkflownode(WorkflowImageIndex.WhenCondition);
            LoopIcon.Source = CommonPropertyOptions.GetIconForWorkflownode(WorkflowImageIndex.Loop);
            HaltIcon.Source = CommonPropertyOptions.GetIconForWorkflownode(WorkflowImageIndex.Halt);
            ReturnIcon.Source = CommonPropertyOptions.GetIconForWorkflownode(WorkflowImageIndex.Return);
            ContinueIcon.Source = CommonPropertyOptions.GetIconForWorkflownode(WorkflowImageIndex.Continue);
            OtherwiseIcon.Source = CommonPropertyOptions.GetIconForWorkflownode(WorkflowImageIndex.Otherwise);
            BreakIcon.Source = CommonPropertyOptions.GetIconForWorkflownode(WorkflowImageIndex.Break);
            AssignIcon.Source = CommonPropertyOptions.GetIconForWorkflownode(WorkflowImageIndex.Assign);
        }

        //WorkflowForm的根节点取决于当前执行的是TaskForm还是MainForm
        public TreeViewItem WorkflowNode
        {
            // Fetches the host form's workflow node on every access rather than caching it; yields
            // null when FormType is neither MainForm nor TaskForm, and FindSelectedItem returns
            // null for that.
            get
            {
                TreeViewItem workflow = null;

                switch (BaseForm.FormType)
                {
                    case TaskFormWPF.FormType.MainForm:
                        workflow = MainForm.Instance.GetWorkflowNode();
                        break;
                    case TaskFormWPF.FormType.TaskForm:
                        workflow = BELTARIA.Studio.TaskForm.Instance.GetWorkflowNode();
                        break;
                }
 
                return workflow;
 
            }
        }

        #region the logic of Inheriting from BaseForm
        /// <summary>
        /// Runs UpdateData(false), which resets to design view and shows the Main workflow.
        /// </summary>
        private void WorkflowForm_Load(object sender, EventArgs e)
        {
            UpdateData(false);
        }

        /// <summary>
        /// Only the load direction (bUpdate false) does work: it switches to design view and
        /// rebuilds the tree for the key "Main". With bUpdate true nothing changes; both paths
        /// return true.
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
        #endregion

        #region 初始化工作流界面显示

        /// <summary>
        /// SelectedObject is cleared on every call, including for a value matching neither case, so
        /// the grid drops the node it showed from the previously visible tree.
        /// </summary>
        public void SwitchDesignSource(DesignSource eDS)
        {
            if (eDS == DesignSource.eDesign)
            {
                TreeViewSource.Visibility = Visibility.Hidden;
                TreeViewDesign.Visibility = Visibility.Visible;
                propertyGrid.IsEnabled = true;
            }
            else if (eDS == DesignSource.eSource)
            {
                TreeViewSource.Visibility = Visibility.Visible;
                TreeViewDesign.Visibility = Visibility.Hidden;
                propertyGrid.IsEnabled = false;
            }
            propertyGrid.SelectedObject = null;
        }

        public void BuildTree(string Name)
        {
            // An empty dictionary gets a Main entry first, so a new workflow has something to show
            // on first load.
            if (TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic.Count <= 0)
            {
                BuildMainEntity();
            }
            // Only the entry whose key equals Name clears and refills TreeViewDesign; the key
            // "Main" is drawn with TCMainEntity and any other key with TCSubEntity. If no key
            // matches, the tree keeps its current items.
            foreach (KeyValuePair<string, SubWorkflowEntity> kvp in TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic)
            {
                if (kvp.Key == Name)
                {
                    TreeViewDesign.Items.Clear();
                    if (kvp.Key == "Main")
                    {
                        TCMainEntity mainEntity = new TCMainEntity();
                        TreeViewItem rootMain = mainEntity.ToTree(kvp.Value);
                        TreeViewDesign.Items.Add(rootMain);
                    }
                    else
                    {
                        TCSubEntity subEntity = new TCSubEntity();
                        TreeViewItem rootSub = subEntity.ToTree(kvp.Value);
                        TreeViewDesign.Items.Add(rootSub);
                    }
                }
            }

            // Expansion runs after the items are added, so their containers exist or can be
            // fetched on a later dispatcher pass.
            ExpandAllTreeView(TreeViewDesign);
        }

        public void ExpandAllTreeView(TreeView treeView)
        {
            // Items here are TreeViewItems added directly, so ContainerFromItem hands back the
            // item itself once it has been generated; the dispatcher fallback covers a container
            // that is not yet available.
            foreach (var item in treeView.Items)
            {
                // 获取当前节点容器
                var treeViewItem = treeView.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                // 展开当前节点
                if (treeViewItem != null)
                {
                    ExpandAll(treeViewItem);
                }
                else
                {
                    // 如果当前容器未加载，则使用 Dispatcher 延迟获取
                    treeView.Dispatcher.InvokeAsync(() =>
                    {
                        // Runs at Background priority, after pending layout work, and tries the
                        // lookup again; if it still fails, that root is left collapsed.
                        treeViewItem = treeView.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                        if (treeViewItem != null)
                        {
                            ExpandAll(treeViewItem);
                        }
                    }, System.Windows.Threading.DispatcherPriority.Background);
                }
            }
        }

        /// <summary>
        /// Depth-first: expands the node, forces layout so the child containers are generated, then
        /// recurses. A child with no container at that point is skipped along with its subtree.
        /// </summary>
        public void ExpandAll(TreeViewItem item)
        {
            item.IsExpanded = true;
            item.UpdateLayout(); // 确保 UI 层次结构已更新
            foreach (var child in item.Items)
            {
                var childItem = item.ItemContainerGenerator.ContainerFromItem(child) as TreeViewItem;
                if (childItem != null)
                {
                    ExpandAll(childItem); // 递归展开子节点
                }
            }
        }

        /// <summary>
        /// The guard repeats BuildTree's empty check so a second call cannot add another Main
        /// entry. The root node is added to TreeViewDesign before the entry is stored under
        /// mainEntity.Name.
        /// </summary>
        private void BuildMainEntity()
        {
            if (TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic.Count > 0)
            {
                return;
            }
            TCMainEntity mainEntity = new TCMainEntity();
            AddMainNode(mainEntity);
            TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic.Add(mainEntity.Name, mainEntity.MainEntity);
        }

        /// <summary>
        /// The root is created with the Main icon and expanded; UpdateLayout generates its
        /// container right away, so lookups later in the same pass find it.
        /// </summary>
        private void AddMainNode(TCEntity entity)
        {
            TreeViewItem rootMain = CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.Main, entity);
            rootMain.IsExpanded = true;
            TreeViewDesign.Items.Add(rootMain);

            // Update the treeView
            TreeViewDesign.UpdateLayout();
        }

        #endregion

        #region Tree node event

        /// <summary>
        /// Unsubscribes the old config before subscribing the new one; without this, every node
        /// ever selected would keep calling Config_PropertyChanged.
        /// </summary>
        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (currentConfig is INotifyPropertyChanged oldValue)
            {
                oldValue.PropertyChanged -= Config_PropertyChanged;
            }

            if (e.NewValue is TreeViewItem treeNode)
            {
                currentConfig = treeNode.Tag;
                currentSelectedNode = treeNode;

                if (currentConfig is INotifyPropertyChanged newValue)
                {
                    newValue.PropertyChanged += Config_PropertyChanged;
                }

                // The property grid edits the Tag object itself, the same instance just subscribed
                // to.
                this.propertyGrid.SelectedObject = currentConfig;
 
                // The snapshot is taken at selection time, so a later rejected edit rolls back to
                // the values the node had when it was selected.
                if (currentConfig.GetType() == typeof(TCConditionEntity)) // Restore conditionFunction, conditionLeftPara, conditionRightPara in case of exception
                {
                    TCConditionEntity item = (TCConditionEntity)currentConfig;
                    RestoreConditionParam(item);
                }
            }
            TreeViewDesign.UpdateLayout();
        }

        /// <summary>
        /// Copies the four condition fields into the snapshot; called on selection and again after
        /// an accepted edit, so the next edit is compared against the new key.
        /// </summary>
        private void RestoreConditionParam(TCConditionEntity conditionObj)
        {
            conditionFunction = conditionObj.Function;
            conditionLeftPara = conditionObj.LeftPara;
            conditionRightPara = conditionObj.RightPara;
            conditionString = conditionObj.Condition;
        }
        #endregion

        #region context menu

        /// <summary>
        /// Every add handler follows the same order. AddWorkflowEntity updates the model under the
        /// selected node, and only when it returns true is a tree node created and appended. A
        /// refused add (no Tag, an existing Halt or Return, a duplicate condition) leaves both the
        /// model and the tree unchanged.
        /// </summary>
        private void MenuItemAssign_Click(object sender, RoutedEventArgs e)
        {
            if (TreeViewDesign.SelectedItem is TreeViewItem parent)
            {
                var entity = new TCAssignEntity();
                if(!AddWorkflowEntity(entity.AssignEntity)) return;

                var node = CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.Assign, entity);
                parent.Items.Add(node);
                parent.IsExpanded = true;
            }
        }

        private void MenuItemCallStep_Click(object sender, RoutedEventArgs e)
        {
            if (TreeViewDesign.SelectedItem is TreeViewItem parent)
            {
                var entity = new TCCallStepEntity();
                if(!AddWorkflowEntity(entity.CallStepEntity)) return;

                var node = CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.CallStep, entity);
                parent.Items.Add(node);
                parent.IsExpanded = true;
            }
        }

        private void MenuItemCallSub_Click(object sender, RoutedEventArgs e)
        {
            if (TreeViewDesign.SelectedItem is TreeViewItem parent)
            {
                var entity = new TCCallSubEntity();
                if(!AddWorkflowEntity(entity.CallSubEntity)) return;
                var node = CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.CallSub, entity);

                parent.Items.Add(node);
                parent.IsExpanded = true;
            }
        }

        private void MenuItemChoose_Click(object sender, RoutedEventArgs e)
        {
            if (TreeViewDesign.SelectedItem is TreeViewItem parent)
            {
                // The Choose statement is added to the model and the tree first, then a default
                // When branch is created under it.
                var entity = new TCChooseEntity();
                if (!AddWorkflowEntity(entity.ChooseEntity)) return;
                TreeViewItem chooseItem =  CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.Choose, entity);
                parent.Items.Add(chooseItem);
                parent.IsExpanded = true;

                // Add "when condition" node
                TCConditionEntity whenEntity = new TCConditionEntity();
                // A brand-new Choose is checked for the default condition key; if the check hits,
                // only the warning is shown and the Choose node stays without a When child.
                if (entity.ChooseEntity.ExistWhen(whenEntity.Condition))
                {
                    MessageHelper.ShowWarning(GeneralResources.MESSAGE_CONDITIONEXIST);
                    return;
                }

                // The When branch starts with an empty statement list under the default condition
                // key; AddTreeNode then expands both the Choose node and the new When node.
                entity.ChooseEntity.AddWhen(whenEntity.Condition, new List< WorkflowStatementEntity>());

                AddTreeNode(WorkflowImageIndex.WhenCondition, chooseItem, whenEntity);
            }
        }

        private void MenuItemLoop_Click(object sender, RoutedEventArgs e)
        {
            if (TreeViewDesign.SelectedItem is TreeViewItem parent)
            {
                var entity = new TCLoopEntity();
                if(!AddWorkflowEntity(entity.LoopEntity)) return;

                TreeViewItem loopNode = CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.Loop, entity);
                parent.Items.Add(loopNode);
                parent.IsExpanded = true;
            }
        }

        private void MenuItemWhenCondition_Click(object sender, RoutedEventArgs e)
        {
            if (TreeViewDesign.SelectedItem is TreeViewItem parent)
            {
                var entity = new TCConditionEntity();
                // The condition is passed instead of a statement; when the selected node is a
                // Choose, AddWorkflowEntity uses its ToString() as the new When key and refuses a
                // key already present.
                if(!AddWorkflowEntity(entity.Condition)) return;

                TreeViewItem conditionNode = CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.WhenCondition, entity);


                parent.Items.Add(conditionNode);
                parent.IsExpanded = true;

            }
        }

        private void MenuItemOtherWise_Click(object sender, RoutedEventArgs e)
        {
            if (TreeViewDesign.SelectedItem is TreeViewItem parent)
            {
                var entity = new TCOtherwiseEntity();
                // Otherwise reuses the When mechanism: its Condition is stored as another key in
                // the Choose dictionary, under the same duplicate check.
                if(!AddWorkflowEntity(entity.Condition)) return;

                TreeViewItem otherWiseNode = CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.Otherwise, entity);
                parent.Items.Add(otherWiseNode);
                parent.IsExpanded = true;
            }
        }

        private void MenuItemBreak_Click(object sender, RoutedEventArgs e)
        {
            if (TreeViewDesign.SelectedItem is TreeViewItem parent)
            {
                var entity = new TCBreakEntity();
                if(!AddWorkflowEntity(entity.BreakEntity)) return;

                TreeViewItem breakNode = CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.Break, entity);
                parent.Items.Add(breakNode);
                parent.IsExpanded = true;
            }
        }

        private void MenuItemContinue_Click(object sender, RoutedEventArgs e)
        {
            if (TreeViewDesign.SelectedItem is TreeViewItem parent)
            {
                var entity = new TCContinueEntity();
                if(!AddWorkflowEntity(entity.ContinueEntity)) return;

                var node = CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.Continue, entity);
                parent.Items.Add(node);
                parent.IsExpanded = true;
            }
        }

        private void MenuItemHalt_Click(object sender, RoutedEventArgs e)
        {
            if (TreeViewDesign.SelectedItem is TreeViewItem parent)
            {
                var entity = new TCHaltEntity();
                // AddWorkflowEntity refuses a second Halt in the same statement list or condition
                // branch, and the handler then returns without adding a node.
                if(!AddWorkflowEntity(entity.HaltEntity)) return;

                TreeViewItem haltNode = CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.Halt, entity);
                parent.Items.Add(haltNode);
                parent.IsExpanded = true;
            }
        }

        private void MenuItemReturn_Click(object sender, RoutedEventArgs e)
        {
            if (TreeViewDesign.SelectedItem is TreeViewItem parent)
            {
                var entity = new TCReturnEntity();
                // A second Return in the same list or branch is refused the same way as a second
                // Halt.
                if(!AddWorkflowEntity(entity.ReturnEntity)) return;


                var node = CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.Return, entity);
                parent.Items.Add(node);
                parent.IsExpanded = true;
            }
        }

        /// <summary>
        /// Model first, then tree: the parent's Tag decides which list loses the child entity, and
        /// the TreeViewItem is removed afterwards.
        /// </summary>
        private void MenuItemDelNote_Click(object sender, RoutedEventArgs e)
        {
            if (TreeViewDesign.SelectedItem != null)
            {
                // The parent is found by walking the visual tree. The root has no TreeViewItem
                // above it, so null here means the root is selected and deletion is refused.
                TreeViewItem parent = GetParentTreeViewItem((TreeViewItem)TreeViewDesign.SelectedItem);
                if (parent == null)
                {
                    MessageHelper.ShowWarning(GeneralResources.MESSAGE_ROOTCANNOTBEDELETE);
                    return;
                }

                DeleteWorkflowEntity((TCEntity)parent.Tag, (TCEntity)((TreeViewItem)TreeViewDesign.SelectedItem).Tag);
 
                parent.Items.Remove((TreeViewItem)TreeViewDesign.SelectedItem);
            }
         }


        /// <summary>
        /// Creates the node through CommonPropertyOptions with an optional sub-node index (-1 when
        /// not given), appends it, and expands both parent and child. It then forces layout so the
        /// new node's container exists before the caller uses it.
        /// </summary>
        TreeViewItem AddTreeNode(WorkflowImageIndex iconIndex, TreeViewItem parentNode, TCEntity entity, int subNodeIndex = -1)
        {
            TreeViewItem newNode = CommonPropertyOptions.GetTreeNode(iconIndex, entity, subNodeIndex);

            parentNode.Items.Add(newNode);
            parentNode.IsExpanded = true;
            newNode.IsExpanded = true;

            // Update the treeView
            parentNode.UpdateLayout();
            return newNode;
        }

        /// <summary>
        /// Only edits to a When condition are handled. The edited condition becomes the new key in
        /// its parent Choose's Whens dictionary. If that key already exists there, the previous
        /// function and parameters are written back instead and the grid is refreshed.
        /// </summary>
        private void Config_PropertyChanged(object obj, PropertyChangedEventArgs e)
        {
            //if property chagned is triggered by choose when condition
            if (obj.GetType() == typeof(TCConditionEntity))
            {
                if (TreeViewDesign.SelectedItem != null && !isRestoreCallback)
                {
                    //1. get parent node
                    TreeViewItem parent = GetParentTreeViewItem(currentSelectedNode);
                    // The node above a selected condition is its Choose; the cast expects that Tag
                    // to be a TCChooseEntity.
                    if (parent?.Tag != null)
                    {
                        TCChooseEntity tempChoose = (TCChooseEntity)parent.Tag; 
                        TCConditionEntity newItem = (TCConditionEntity)obj;

                        //2. check whether duplicate
                        if (tempChoose.ChooseEntity.ExistWhen(newItem.Condition))
                        {
                            // Example: with keys K1 and K2, editing K1 so it reads K2 lands here
                            // and is rolled back; editing it to a new K3 goes on to
                            // ReplaceWhen(K1, K3) and a fresh snapshot.
                            MessageHelper.ShowWarning("Invalid input!");

                            // 3. restore the original config
                            isRestoreCallback = true;
                            // The flag is set first, so a PropertyChanged raised while restoring
                            // does not re-enter the duplicate check.
                            newItem.RestoreConditionPropertyValue(conditionFunction, conditionLeftPara, conditionRightPara);

                            // 4. propertyGrid will be refreshed automatically, other UI need refresh manually
                            propertyGrid.SelectedObject = null;
                            // Setting null first and then the same object makes the grid take the
                            // restored object anew.
                            propertyGrid.SelectedObject = newItem;

                            // Leaves before the reset at the end of the method; the flag is
                            // cleared on a later pass that reaches that line.
                            return;
                        }


                        // 5. change condition in dictionary
                        tempChoose.ChooseEntity.ReplaceWhen(conditionString, newItem.Condition);

                        // 6. refresh the condition variables using new values
                        RestoreConditionParam(newItem);
                    }

                }

                // Reached by every TCConditionEntity event that skips the early return, including
                // one raised during a restore, which is how the flag gets cleared.
                isRestoreCallback = false;
            }
        }

        /// <summary>
        /// Walks VisualTreeHelper parents upward, skipping panels and presenters until a
        /// TreeViewItem is met. Returns null for null input, or when the top of the visual tree is
        /// reached, as happens for the root node.
        /// </summary>
        private TreeViewItem GetParentTreeViewItem(DependencyObject item)
        {
            if (item == null)
            {
                return null;
            }

            // Parent of the current item  
            DependencyObject current = VisualTreeHelper.GetParent(item);

            // Traverse up in the tree until you reach a TreeViewItem or the root  
            while (current != null && !(current is TreeViewItem))
            {
                current = VisualTreeHelper.GetParent(current);
            }

            return current as TreeViewItem;
        }

        #endregion

        /// <summary>
        /// Decides which add commands are enabled for the node the menu acts on. With nothing
        /// selected, the first root is expanded, laid out and selected so the menu applies to it.
        /// </summary>
        private void contextMenuStrip_Opening(object sender, ContextMenuEventArgs e)
        {
            if (TreeViewDesign.SelectedItem == null)
            {
                if (TreeViewDesign.Items.Count > 0)
                {
                    // ContainerFromIndex(0) gives null if the root container is not generated;
                    // nothing is then selected, and the method returns below without changing the
                    // menu flags.
                    if (TreeViewDesign.ItemContainerGenerator.ContainerFromIndex(0) is TreeViewItem rootNode)
                    {
                        rootNode.IsExpanded = true; // 展开根节点
                        TreeViewDesign.UpdateLayout(); // 强制更新布局
 
                        rootNode.IsSelected = true;
                        rootNode.Focus();
                    }
                }
 
            }

            var treeNode = (TreeViewItem)TreeViewDesign.SelectedItem;
            var node = treeNode?.Tag;

            if (node == null) return;

            // Exact type checks: these leaf statements take no children, so all eight flags are
            // turned off.
            if (node.GetType() == typeof(TCCallStepEntity) ||
               node.GetType() == typeof(TCCallSubEntity) ||
               node.GetType() == typeof(TCAssignEntity) ||
               node.GetType() == typeof(TCContinueEntity) ||
               node.GetType() == typeof(TCHaltEntity) ||
               node.GetType() == typeof(TCBreakEntity) ||
               node.GetType() == typeof(TCReturnEntity))
            {
                viewModel.EnableDisableContextMenu(false, false, false, false, false, false, false, false); //disable all
            }
            else if (node.GetType() == typeof(TCChooseEntity))  // only show When condition
            {
                viewModel.EnableDisableContextMenu(false, false, false, false, true, true, false, false);
            }
            else
            {
                // Main, Sub, Loop, When, Otherwise and any other Tag type get the container set;
                // the two call items are then narrowed by what exists to call.
                viewModel.EnableDisableContextMenu(true, true, true, true, false, false, true, true);

                // CallStep needs at least one step to point at.
                if (TaskHelper.Instance.Steps.Count <= 0)
                {
                    viewModel.ContextMenuCallStep = false;
                }
                else
                {
                    viewModel.ContextMenuCallStep = true;
                }

                // CallSub needs at least two entries, Main plus one sub. For example, a workflow
                // with only Main has Count 1, so CallSub stays off.
                if (TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic.Count <= 1)
                {
                    viewModel.ContextMenuCallSub = false;
                }
                else
                {
                    viewModel.ContextMenuCallSub = true;
                }
            }
        }

        /// <summary>
        /// Removes the child's model object from the list owned by the parent's entity type. Under
        /// a Choose parent the child object is a When key string, so the whole branch is dropped
        /// from Whens. Under a When or Otherwise parent, the Choose is found two TreeViewItem
        /// levels above currentSelectedNode, and the statement is removed from the branch stored
        /// under the parent's Condition key.
        /// </summary>
        private void DeleteWorkflowEntity(TCEntity parent, TCEntity child)
        {
            // The casts below expect a statement here, or a condition string when the parent is a
            // Choose.
            var childObj = TCHelper.GetWorkflowEntity(child);

            if (parent.GetType() == typeof(TCMainEntity))
            {
                TCMainEntity temp = ((TCMainEntity)parent);
                temp.MainEntity.WorkflowStatementList.Remove((WorkflowStatementEntity)childObj);
            }
            else if (parent.GetType() == typeof(TCSubEntity))
            {
                TCSubEntity temp = ((TCSubEntity)parent);
                temp.SubEntity.WorkflowStatementList.Remove((WorkflowStatementEntity)childObj);
            }
            else if (parent.GetType() == typeof(TCLoopEntity))
            {
                TCLoopEntity temp = ((TCLoopEntity)parent);
                temp.LoopEntity.WorkflowStatementList.Remove((WorkflowStatementEntity)childObj);
            }
            else if (parent.GetType() == typeof(TCChooseEntity))
            {
                TCChooseEntity temp = ((TCChooseEntity)parent);
                temp.ChooseEntity.Whens.Remove((string)childObj);
            }
            else if (parent.GetType() == typeof(TCConditionEntity) && currentSelectedNode != null)
            {
                //the deleted node is not the selected node any more, since treeview redraw picture
                ((TCChooseEntity)GetParentTreeViewItem(GetParentTreeViewItem(currentSelectedNode)).Tag).ChooseEntity?.Whens[((TCConditionEntity)parent).Condition].Remove((WorkflowStatementEntity)childObj);
            }
            else if (parent.GetType() == typeof(TCOtherwiseEntity) && currentSelectedNode != null)
            {
                //the deleted node is not the selected node any more, since treeview redraw picture
                ((TCChooseEntity)GetParentTreeViewItem(GetParentTreeViewItem(currentSelectedNode)).Tag).ChooseEntity?.Whens[((TCOtherwiseEntity)parent).Condition].Remove((WorkflowStatementEntity)childObj);
            }
        }

        /// 添加工作流结点
        private bool AddWorkflowEntity(object entity)
        {
            // Adds the new model object under the selected node's Tag and reports whether it was
            // accepted. Returns false with no selection or no Tag, when a Halt or Return already
            // exists in the target list or branch, or when a When key is taken. Returns true
            // otherwise, including for Tag types not listed.
            if (TreeViewDesign.SelectedItem == null) return false;
            var treeNode = (TreeViewItem)TreeViewDesign.SelectedItem;
            var node = treeNode.Tag;

            if (node == null) return false;

            if (node.GetType() == typeof(TCMainEntity))
            {
                TCMainEntity temp = (TCMainEntity)node;
                // Main and Sub lists allow one Halt and one Return as reported by FindHalt and
                // FindReturn; another is refused with a warning.
                if (entity.GetType() == typeof(HaltEntity) && temp.MainEntity.FindHalt())
                {
                    MessageHelper.ShowWarning(GeneralResources.Studio_Workflow_HaltExist);
                    return false;
                }
                if (entity.GetType() == typeof(ReturnEntity) && temp.MainEntity.FindReturn())
                {
                    MessageHelper.ShowWarning(GeneralResources.Studio_Workflow_ReturnExist);
                    return false;
                }
                temp.MainEntity.WorkflowStatementList.Add((WorkflowStatementEntity)entity);
            }
            else if (node.GetType() == typeof(TCSubEntity))
            {
                TCSubEntity temp = (TCSubEntity)node;
                if (entity.GetType() == typeof(HaltEntity) && temp.SubEntity.FindHalt())
                {
                    MessageHelper.ShowWarning(GeneralResources.Studio_Workflow_HaltExist);
                    return false;
                }
                if (entity.GetType() == typeof(ReturnEntity) && temp.SubEntity.FindReturn())
                {
                    MessageHelper.ShowWarning(GeneralResources.Studio_Workflow_ReturnExist);
                    return false;
                }
                temp.SubEntity.WorkflowStatementList.Add((WorkflowStatementEntity)entity);
            }
            else if (node.GetType() == typeof(TCLoopEntity))
            {
                TCLoopEntity temp = (TCLoopEntity)node;
                // Loop bodies have no Halt or Return check; the statement goes straight into the
                // LoopEntity.
                temp.LoopEntity.Add((WorkflowStatementEntity)entity);
            }
            else if (node.GetType() == typeof(TCChooseEntity))
            {
                TCChooseEntity temp = (TCChooseEntity)node;
                // Under a Choose the added object is a condition; its ToString() becomes the key
                // in Whens, with an empty statement list.
                if (temp.ChooseEntity.ExistWhen(entity.ToString()))
                {
                    MessageHelper.ShowWarning(GeneralResources.MESSAGE_CONDITIONEXIST);
                    return false;
                }
                temp.ChooseEntity.AddWhen(entity.ToString(), new List<WorkflowStatementEntity>());
            }
            else if (node.GetType() == typeof(TCConditionEntity))
            {
                TCConditionEntity temp = (TCConditionEntity)node;
                // condition is not root
                if (TreeViewDesign.SelectedItem != null && ((TreeViewItem)TreeViewDesign.SelectedItem).Parent != null && (((TreeViewItem)((TreeViewItem)TreeViewDesign.SelectedItem).Parent).Tag != null))
                {
                    // The logical Parent of the selected TreeViewItem is used here; it is the
                    // Choose node because items are added straight into their parent's Items.
                    var parent = (TCChooseEntity)((TreeViewItem)((TreeViewItem)TreeViewDesign.SelectedItem).Parent).Tag;

                    // Halt and Return are limited per branch and are checked against the branch
                    // keyed by this condition.
                    if (entity.GetType() == typeof(HaltEntity) && parent.ChooseEntity.FindHalt(temp.Condition))
                    {
                        MessageHelper.ShowWarning(GeneralResources.Studio_Workflow_HaltExist);
                        return false;
                    }
                    else if (entity.GetType() == typeof(ReturnEntity) && parent.ChooseEntity.FindReturn(temp.Condition))
                    {
                        MessageHelper.ShowWarning(GeneralResources.Studio_Workflow_ReturnExist);
                        return false;
                    }
                    // The statement is appended to the list stored under this condition's key in
                    // the parent Choose.
                    parent.ChooseEntity.AddEntity(temp.Condition, (WorkflowStatementEntity)entity);
                }
            }
            else if (node.GetType() == typeof(TCOtherwiseEntity))
            {
                // Same path as a When condition, since Otherwise is a key in the same Whens
                // dictionary.
                TCOtherwiseEntity temp = (TCOtherwiseEntity)node;
                // condition is not root
                if (TreeViewDesign.SelectedItem != null && ((TreeViewItem)TreeViewDesign.SelectedItem).Parent != null && (((TreeViewItem)((TreeViewItem)TreeViewDesign.SelectedItem).Parent).Tag != null))
                {
                    var parent = (TCChooseEntity)((TreeViewItem)((TreeViewItem)TreeViewDesign.SelectedItem).Parent).Tag;
                    if (entity.GetType() == typeof(HaltEntity) && parent.ChooseEntity.FindHalt(temp.Condition))
                    {
                        MessageHelper.ShowWarning(GeneralResources.Studio_Workflow_HaltExist);
                        return false;
                    }
                    else if (entity.GetType() == typeof(ReturnEntity) && parent.ChooseEntity.FindReturn(temp.Condition))
                    {
                        MessageHelper.ShowWarning(GeneralResources.Studio_Workflow_ReturnExist);
                        return false;
                    }
                    parent.ChooseEntity.AddEntity(temp.Condition, (WorkflowStatementEntity)entity);
                }
            }
            return true;
        }
        /// 新增子工作流
        public void NewSub()
        {
            // Opens the name dialog centred on its owner; Cancel or an empty name ends here
            // without touching the model.
            var dialog = new InputSubNameForm();
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dialog.Owner = GetOwner();
            if (dialog.ShowDialog() == false || string.IsNullOrEmpty(dialog.viewModel.Name))
            {
                return;
            }

            BuildSubEntity(dialog.viewModel.Name); //新增工作流
        }

        /// 构造子工作流实体
        private void BuildSubEntity(string Name)
        {
            // The tree node is added before the dictionary entry, and both are skipped when the
            // name exists.
            var SubEntity = new TCSubEntity();
            SubEntity.Name = Name;
            // A name that is already in use is rejected before the tree node is added.
            if (TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic.ContainsKey(SubEntity.Name))
            {
                MessageHelper.ShowWarning("Invalid input!");
                return;
            }
            AddSubNode(SubEntity);
            TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic.Add(SubEntity.Name, SubEntity.SubEntity); //新增子工作流到工作流实体中 
        }

        // Tree control 增加节点
        private void AddSubNode(TCEntity entity)
        {

            // Sub nodes go under the host form's node returned by WorkflowNode, not into
            // TreeViewDesign.
            AddTreeNode(WorkflowImageIndex.Sub, WorkflowNode, entity, 7);
        }

        /// 构造主工作流到树控件
        public void BuildWorkflowTree(string Name)
        {
            // Adds only a tree node for Name under WorkflowNode and leaves the dictionary
            // unchanged.
            var SubEntity = new TCSubEntity();
            SubEntity.Name = Name;
            AddSubNode(SubEntity);
        }


        /// <summary>
        /// Recursive search for a CallSub whose CallName equals the sub currently selected under
        /// WorkflowNode. It descends into Loop bodies and every Choose branch and stops at the
        /// first hit.
        /// </summary>
        private bool SearchSub(List<WorkflowStatementEntity> entityList)
        {
            bool retVal = false;
            // The selected node's Tag is cast to TCSubEntity, so a sub node must be selected; the
            // lookup runs again on each recursive call.
            var Current_Sub = ((TCSubEntity)FindSelectedItem(WorkflowNode).Tag).Name;
            foreach (var obj in entityList)
            {
                if ((obj).GetType() == typeof(CallSubEntity) &&
                    ((CallSubEntity)obj).CallName == Current_Sub)
                {
                    retVal = true;
                    break;
                }
                else if ((obj).GetType() == typeof(LoopEntity))
                {
                    retVal = SearchSub(((LoopEntity)obj).WorkflowStatementList);
                    if (retVal)
                    {
                        break;
                    }
                }
                // Each branch in Whens, Otherwise keys included, is searched until one returns
                // true.
                if ((obj).GetType() == typeof(ChooseEntity))
                {
                    foreach (KeyValuePair<string, List<WorkflowStatementEntity>> kvp in ((ChooseEntity)obj).Whens)
                    {
                        retVal = SearchSub(kvp.Value);
                        if (retVal)
                        {
                            break;
                        }
                    }
                    if (retVal)
                    {
                        break;
                    }
                }
            }
            return retVal;
        }


        /// 查找treeview里选择的那一节点
        public TreeViewItem FindSelectedItem(TreeViewItem parent)
        {
            // Depth-first search from parent for the selected TreeViewItem; returns the first
            // selected node found, or null.
            if (parent == null)
            {
                return null;
            }
            else
            {
                if (parent.IsSelected)
                {
                    return parent;
                }

                // Ensure parent ,while it will not be expanded first time
                if (!parent.IsExpanded)
                {
                    parent.IsExpanded = true;
                }

                parent.UpdateLayout();

                foreach (var child in parent.Items)
                {
                    // Get item
                    var childItem = parent.ItemContainerGenerator.ContainerFromItem(child) as TreeViewItem;

                    // Not load items, force item to load
                    if (childItem == null)
                    {
                        // Falls back to the item itself, which works because the tree's items are
                        // TreeViewItems.
                        childItem = child as TreeViewItem;
                    }
                    if (childItem != null)
                    {
                        var result = FindSelectedItem(childItem);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Scans every sub-workflow list, Main included, so a call to the selected sub from any
        /// workflow, itself included, counts as a use.
        /// </summary>
        private bool FindUsingSub()
        {
            bool retVal = false;
            foreach (KeyValuePair<string, SubWorkflowEntity> kvp in TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic)
            {
                retVal = SearchSub(kvp.Value.WorkflowStatementList);
                if (retVal)
                {
                    break;
                }
            }
            return retVal;
        }

        /// 删除子工作流
        public bool DeleteSub()
        {
            // If the sub is using 
            if (FindUsingSub())
            {
                // A sub that is still called is not deleted, and the caller gets false.
                MessageHelper.ShowWarning(GeneralResources.MESSAGE_SUBUSING);
                return false;
            }

            // Delete subworkflow
            var selectedItem = FindSelectedItem(WorkflowNode);
            // The dictionary entry is removed by the sub's name, then the node is removed.
            // Selection moves to the workflow node so it no longer points at the removed item.
            var SubNAME = ((TCSubEntity)selectedItem.Tag).Name;

            TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic.Remove(SubNAME);
            WorkflowNode.Items.Remove(selectedItem);
 
            WorkflowNode.IsSelected = true;

            return true;
        }

        /// 重命名子工作流
        public void RenameSub()
        {
            // A sub that is in use can still be renamed after confirmation, because every call to
            // it is updated below; Cancel aborts.
            if (FindUsingSub())
            {

                if (System.Windows.Forms.MessageBox.Show(GeneralResources.Studio_Workflow_RenameSub, GeneralResources.MessageBox_Title_Warning, MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
            }

            var dialog = new InputSubNameForm();
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dialog.Owner = GetOwner();
            if (dialog.ShowDialog() == false || string.IsNullOrEmpty(dialog.viewModel.Name))
            {
                return;
            }

            // Rename subworkflow in all usage
            var selectedItem = FindSelectedItem(WorkflowNode);
            var oldName = ((TCSubEntity)selectedItem.Tag).Name;
            var newName = dialog.viewModel.Name;

            var workflow = TaskHelper.Instance.WorkFlowEntity;
            // Keeping the same name is allowed; a different name already in the dictionary is
            // refused.
            if (newName != oldName && workflow.SubWorkflowEntityDic.ContainsKey(newName))
            {
                MessageHelper.ShowWarning("Invalid input!");
                return;
            }
            // Example: renaming A to B first sets the entry's Name to B, then changes every
            // CallSub with CallName A to B in all workflows, and finally moves the entry from key
            // A to key B.
            workflow.SubWorkflowEntityDic[oldName].Name = newName;

            foreach(SubWorkflowEntity entity in workflow.SubWorkflowEntityDic.Values)
            {
                foreach (var subentity in entity.WorkflowStatementList)
                {
                    RenameSub(subentity, oldName, newName);
                }
            }

            //Rename key
            var subEntity = workflow.SubWorkflowEntityDic[oldName];
            // The entry was read under the old key before removal and is stored again under the
            // new key.
            if (workflow.SubWorkflowEntityDic.Remove(oldName))
            {
                workflow.SubWorkflowEntityDic.Add(newName, subEntity);
            }

            // Renmae subworkflow TCEntity 
            ((TCSubEntity)selectedItem.Tag).Name = newName;

            // Rebuild the subworkflow tree and change the name not by tree inner logic
            // rebuild the tree, subworkflow will not be selected and expand on workflow form
            BuildTree(newName);
            WorkflowNode.UpdateLayout();
        }

        /// <summary>
        /// Walks one statement: a matching CallSub is renamed, a Choose has every When list
        /// visited, and a Loop has its body visited. Other statement types are left as they are.
        /// </summary>
        private void RenameSub(WorkflowStatementEntity entity, string oldName, string newName)
        {
            if (entity is CallSubEntity)
            {
                CallSubEntity subentity = entity as CallSubEntity;
                if (subentity.CallName == oldName)
                {
                    subentity.CallName = newName;
                    return;
                }
            }
            else if(entity is ChooseEntity) 
            {
                var chooseEntity = entity as ChooseEntity;
                foreach (var whenStatements in chooseEntity.Whens.Values)
                {
                    foreach (var child in whenStatements)
                    {
                        RenameSub(child,  oldName,  newName);
                    }
                }
            }
            else if(entity is LoopEntity) 
            {
                var loopEntity = entity as LoopEntity;
                foreach (var child in loopEntity.WorkflowStatementList)
                {
                    RenameSub(child, oldName, newName);
                }
            }
   
        }
 

        /// <summary>
        /// Double-click follows the selected node: a CallSub opens the called sub-workflow and a
        /// CallStep opens that step's editor; other nodes do nothing.
        /// </summary>
        private void TreeViewDesign_NodeMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (TreeViewDesign.SelectedItem == null)
            {
                return;
            }

            var selectedObj = ((TreeViewItem)TreeViewDesign.SelectedItem).Tag;

            if (selectedObj == null)
            {
                return;
            }

            if (selectedObj.GetType() == typeof(TCCallSubEntity))
            {
                // The CallSub's Name is used as the sub key. BuildTree redraws the design tree for
                // it and the host form selects the same sub. The grid is then cleared because the
                // old node is gone.
                string SubItem = ((TCCallSubEntity)selectedObj).Name;
                BuildTree(SubItem);

                switch (BaseForm.FormType)
                {
                    case TaskFormWPF.FormType.MainForm:
                        MainForm.Instance.SelectWorkflow(SubItem);
                        break;
                    case TaskFormWPF.FormType.TaskForm:
                        BELTARIA.Studio.TaskForm.Instance.SelectWorkflow(SubItem);
                        break;
                }
                this.propertyGrid.SelectedObject = null;
                return;
            }

            if (selectedObj is TCCallStepEntity)
            {
                var temp = selectedObj as TCCallStepEntity;
                // A step name that no longer resolves shows a message and stops.
                StepEntity newStep = TaskHelper.Instance.GetStepEntity(temp.Name);
                if (newStep == null)
                {
                    MessageBox.Show(GeneralResources.Studio_Workflow_StepNotExist);
                    return;
                }

                // The editor opens modally. After it closes, the node takes the step's current
                // name, and the grid is reset and reassigned so it shows that name.
                OpenStepForm(newStep, new List<StepEntity>());

                temp.Name = newStep.Name;

                this.propertyGrid.SelectedObject = null;
                this.propertyGrid.SelectedObject = temp;
            }
        }

        /// OpenStepForm
        public void OpenStepForm(StepEntity stepEntity, List<StepEntity> stepList)
        {
            // Chooses an editor by comparing TechType with step class names and fixed strings,
            // checking the dedicated forms before the general built-in form and the script form.
            // Each dialog is modal and owned by the host window. A null step goes straight to the
            // script form.
            if (stepEntity != null)
            {
                if (stepEntity.TechType == typeof(Agent.Service.Business.Steps.CurInformationStep).Name)
                {
                    Window stepdlg = new BELTARIA.Studio.WPF.Dialog.Steps.CurInformationStepDetailForm(stepEntity, stepList);
                    stepdlg.Owner = GetOwner();
                    stepdlg.ShowDialog();
                }
                else if (stepEntity.TechType == typeof(BELTARIA.Agent.Service.Business.Steps.CurDbUploadStep).Name)
                {
                    Window stepdlg = new BELTARIA.Studio.WPF.Dialog.Steps.CurDbUploadStepDetailForm(stepEntity, stepList);
                    stepdlg.Owner = GetOwner();
                    stepdlg.ShowDialog();
                }
                else if (stepEntity.TechType == typeof(BELTARIA.Agent.Service.Business.Steps.CurB1LogUploadStep).Name)
                {
                    Window stepdlg = new BELTARIA.Studio.WPF.Dialog.Steps.CurB1LogUploadStepDetailForm(stepEntity, stepList);
                    stepdlg.Owner = GetOwner();
                    stepdlg.ShowDialog();
                }
                else if (stepEntity.TechType == typeof(BELTARIA.Agent.Service.Business.Steps.CurFileUploadStep).Name)
                {
                    Window stepdlg = new BELTARIA.Studio.WPF.Dialog.Steps.CurFileUploadStepDetailForm(stepEntity, stepList);
                    stepdlg.Owner = GetOwner();
                    stepdlg.ShowDialog();
                }
                else if (stepEntity.TechType == typeof(BELTARIA.Agent.Service.Business.Steps.PPMSStep).Name)
                {
                    Window stepdlg = new BELTARIA.Studio.WPF.Dialog.Steps.PPMSStepDetailForm(stepEntity, stepList);
                    stepdlg.Owner = GetOwner();
                    stepdlg.ShowDialog();
                }
                else if (stepEntity.TechType == typeof(BELTARIA.Agent.Service.Business.Steps.B1VersionStep).Name)
                {
                    Window stepdlg = new BELTARIA.Studio.WPF.Dialog.Steps.B1VersionDetailForm(stepEntity, stepList);
                    stepdlg.Owner = GetOwner();
                    stepdlg.ShowDialog();
                }
                else if (stepEntity.TechType == typeof(BELTARIA.Agent.Service.Business.Steps.B1CertificationStep).Name)
                {
                    Window stepdlg = new BELTARIA.Studio.WPF.Dialog.Steps.B1CertificationDetailForm(stepEntity, stepList);
                    stepdlg.Owner = GetOwner();
                    stepdlg.ShowDialog();
                }
                else if (stepEntity.TechType == typeof(BELTARIA.Agent.Service.Business.Steps.QuickStoreProcedureStep).Name)
                {
                    // QuickStoreProcedureStep and the three SQL kinds share SQLDetailForm.
                    Window stepdlg = new BELTARIA.Studio.WPF.Dialog.Steps.SQLDetailForm(stepEntity, stepList);
                    stepdlg.Owner = GetOwner();
                    stepdlg.ShowDialog();
                }
                else if (stepEntity.TechType == "QuerySql" ||
                         stepEntity.TechType == "NonQuerySql" ||
                         stepEntity.TechType == "StoredProcedure")
                {
                    Window stepdlg = new BELTARIA.Studio.WPF.Dialog.Steps.SQLDetailForm(stepEntity, stepList);
                    stepdlg.Owner = GetOwner();
                    stepdlg.ShowDialog();
                }
                else if (stepEntity.TechType == "BatchStep")
                {
                    Window stepdlg = new BELTARIA.Studio.WPF.Dialog.Steps.ScriptDetailForm(stepEntity, stepList);
                    stepdlg.Owner = GetOwner();
                    stepdlg.ShowDialog();
                }
                else if (StepDetailFormFactory.IsBuildInStep(stepEntity.TechType))
                {
                    // Only reached when no named case matched, so steps with a dedicated form do
                    // not get the generic StepDetailFormBase.
                    Window stepdlg = new BELTARIA.Studio.WPF.Dialog.Steps.StepDetailFormBase(stepEntity, stepList);
                    stepdlg.Owner = GetOwner();
                    stepdlg.ShowDialog();
                }
                else // Custom Step
                {
                    // Anything not built in is treated as a custom step and edited in the script
                    // form, the same form used for BatchStep.
                    Window stepdlg = new BELTARIA.Studio.WPF.Dialog.Steps.ScriptDetailForm(stepEntity, stepList);
                    stepdlg.Owner = GetOwner();
                    stepdlg.ShowDialog();
                }
            }
            else
            {
                Window stepdlg = new BELTARIA.Studio.WPF.Dialog.Steps.ScriptDetailForm(stepEntity, stepList);
                stepdlg.Owner = GetOwner();
                stepdlg.ShowDialog();
            }
        }

        private void ScrollViewer_PreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            ScrollViewer scrollViewer = sender as ScrollViewer;
            if (scrollViewer != null)
            {
                // Delta is positive when the wheel turns away from the user. With VerticalOffset
                // 300 and Delta 120, the new offset is 180, showing content nearer the top.
                scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
                e.Handled = true; // 标记事件已处理，防止默认的滚动行为
            }
        }
    }
}
