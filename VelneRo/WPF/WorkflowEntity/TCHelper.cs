/*
 * Converts between workflow-language entities and TC wrapper objects that build WPF tree nodes and
 * carry Browsable attributes marking which properties are shown for editing. GetTCEntity picks a
 * fresh wrapper for a statement or for a Main or Sub body. That wrapper's ToTree adopts the given
 * entity, builds a node through CommonPropertyOptions.GetTreeNode and recurses the same way over
 * any child statements. GetWorkflowEntity unwraps a wrapper back to the entity it holds. The Main
 * and Sub wrappers also keep error-handler settings: they write the static
 * TaskHelper.ListEntityType and read TaskHelper.Instance for default handler names.
 */
using BELTARIA.Studio.WPF.Helper;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;
using BELTARIA.Studio.Class;
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace BELTARIA.Studio.WPF.WorkflowEntity
{
    /// <summary>
    /// TC工具类
    /// </summary>
    public class TCHelper
    {
        /// <summary>
        /// Matches on the exact runtime type, so a subclass of a listed entity type matches
        /// nothing. Nine statement types are mapped, and any other type returns null. A null entity
        /// throws at the first GetType call. Until ToTree is called with the real entity, the new
        /// wrapper edits only the default entity its constructor made.
        /// </summary>
        public static TCEntity GetTCEntity(WorkflowStatementEntity entity)
        {
            TCEntity tCEntity = null;

            if (entity.GetType() == typeof(CallStepEntity))
            {
                tCEntity = new TCCallStepEntity();
            }
            else if (entity.GetType() == typeof(CallSubEntity))
            {
                tCEntity = new TCCallSubEntity();
            }
            else if (entity.GetType() == typeof(ChooseEntity))
            {
                tCEntity = new TCChooseEntity();
            }
            else if (entity.GetType() == typeof(LoopEntity))
            {
                tCEntity = new TCLoopEntity();
            }
            else if (entity.GetType() == typeof(HaltEntity))
            {
                tCEntity = new TCHaltEntity();
            }
            else if (entity.GetType() == typeof(ReturnEntity))
            {
                tCEntity = new TCReturnEntity();
            }
            else if (entity.GetType() == typeof(AssignEntity))
            {
                tCEntity = new TCAssignEntity();
            }
            else if (entity.GetType() == typeof(BreakEntity))
            {
                tCEntity = new TCBreakEntity();
            }
            else if (entity.GetType() == typeof(ContinueEntity))
            {
                tCEntity = new TCContinueEntity();
            }

            return tCEntity;
        }
        /// <summary>
        /// Maps Main and Sub bodies to their wrappers by name: Main gets the main wrapper, every
        /// other sub the sub wrapper.
        /// </summary>
        public static TCEntity GetTCEntity(SubWorkflowEntity entity)
        {
            TCEntity tCEntity = null;

            // Any other name, including a null one, yields the sub wrapper.
            if (entity.Name == BELTARIA.Agent.Service.Infrastructure.Workflow.Language.WorkflowEntity.MainName)
            {
                tCEntity = new TCMainEntity();
            }
            else
            {
                tCEntity = new TCSubEntity();
            }

            return tCEntity;
        }
        /// <summary>
        /// Reverses the wrapping for thirteen wrapper types, again by exact runtime type, and
        /// returns null for anything else. Because each type test comes first, the as casts cannot
        /// yield null.
        /// </summary>
        public static object GetWorkflowEntity(TCEntity entity)
        {
            // Unwrapping Main or Sub goes through their MainEntity and SubEntity getters. Those
            // getters rewrite or drop the body's ErrorHandler before returning it.
            if (entity.GetType() == typeof(TCMainEntity))
            {
                return (entity as TCMainEntity).MainEntity;
            }
            else if (entity.GetType() == typeof(TCSubEntity))
            {
                return (entity as TCSubEntity).SubEntity;
            }
            else if (entity.GetType() == typeof(TCLoopEntity))
            {
                return (entity as TCLoopEntity).LoopEntity;
            }
            else if (entity.GetType() == typeof(TCChooseEntity))
            {
                return (entity as TCChooseEntity).ChooseEntity;
            }
            else if (entity.GetType() == typeof(TCConditionEntity))
            {
                // The condition and otherwise wrappers both hand back their Condition property.
                return (entity as TCConditionEntity).Condition;
            }
            else if (entity.GetType() == typeof(TCOtherwiseEntity))
            {
                return (entity as TCOtherwiseEntity).Condition;
            }
            else if (entity.GetType() == typeof(TCCallStepEntity))
            {
                return (entity as TCCallStepEntity).CallStepEntity;
            }
            else if (entity.GetType() == typeof(TCCallSubEntity))
            {
                return (entity as TCCallSubEntity).CallSubEntity;
            }
            else if (entity.GetType() == typeof(TCHaltEntity))
            {
                return (entity as TCHaltEntity).HaltEntity;
            }
            else if (entity.GetType() == typeof(TCReturnEntity))
            {
                return (entity as TCReturnEntity).ReturnEntity;
            }
            else if (entity.GetType() == typeof(TCAssignEntity))
            {
                return (entity as TCAssignEntity).AssignEntity;
            }
            else if (entity.GetType() == typeof(TCBreakEntity))
            {
                return (entity as TCBreakEntity).BreakEntity;
            }
            else if (entity.GetType() == typeof(TCContinueEntity))
            {
                return (entity as TCContinueEntity).ContinueEntity;
            }

            return null;
        }
    }
    /// <summary>
    /// 循环实体
    /// </summary>
    class TCLoopEntity : TCEntity
    {
        /// <summary>
        /// ToTree replaces this with the loaded loop; the constructor's instance is only a default
        /// for a newly created statement.
        /// </summary>
        LoopEntity loopEntity;
        [PropertyTools.DataAnnotations.BrowsableAttribute(false)]
        public LoopEntity LoopEntity
        {
            get
            {
                return loopEntity;
            }
        }
        public TCLoopEntity()
        {
            loopEntity = new LoopEntity();
            // A new loop starts with the placeholder text "[condition]", which the browsable
            // Condition property exposes for editing.
            loopEntity.Condition = "[condition]";
        }
        /// <summary>
        /// 条件
        /// </summary>
        [PropertyTools.DataAnnotations.BrowsableAttribute(true)]
        public string Condition
        {
            get
            {
                return loopEntity.Condition;
            }
            set
            {
                // Writes straight through to the held loop entity, so after ToTree an edit changes
                // the loaded workflow.
                loopEntity.Condition = value;
            }
        }

        [PropertyTools.DataAnnotations.BrowsableAttribute(false)]
        public override string Name
        {
            // The format argument is the constant 0, so the name always reads "loop occurrence=0";
            // the setter discards any assignment.
            get { return string.Format("loop occurrence={0}", 0); }
            set
            {

            }
        }

        public override TreeViewItem ToTree(WorkflowStatementEntity entity)
        {
            //循环
            loopEntity = (LoopEntity)entity;
            // The entity is stored before the node is built, so the wrapper passed as this edits
            // the loaded loop. The cast above throws InvalidCastException for any other statement
            // type.
            var item = CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.Loop, this);

            // Each child gets its own wrapper from TCHelper.GetTCEntity and is added in list
            // order, so nested statements recurse to any depth.
            foreach (var i in (entity as LoopEntity).WorkflowStatementList)
            {
                item.Items.Add(TCHelper.GetTCEntity(i).ToTree(i));
            }

            return item;
        }
    }
    /// <summary>
    /// Break实体
    /// </summary>
    class TCBreakEntity : TCEntity
    {
        BreakEntity breakEntity;
        public TCBreakEntity()
        {
            breakEntity = new BreakEntity();
        }
        [PropertyTools.DataAnnotations.BrowsableAttribute(false)]
        public BreakEntity BreakEntity
        {
            get
            {
                return breakEntity;
            }
            set
            {
                breakEntity = value;
            }
        }
        [PropertyTools.DataAnnotations.BrowsableAttribute(false)]
        public override string Name
        {
            // Fixed text; assignments are ignored.
            get { return "break"; }
            set
            {

            }
        }

        public override TreeViewItem ToTree(WorkflowStatementEntity entity)
        {
            //Break
            breakEntity = (BreakEntity)entity;
            // Break carries no editable fields; ToTree only records the entity so that
            // GetWorkflowEntity returns the loaded statement.
            return CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.Break, this);
        }
    }
    /// <summary>
    /// Continue实体
    /// </summary>
    class TCContinueEntity : TCEntity
    {
        ContinueEntity continueEntity;
        public TCContinueEntity()
        {
            continueEntity = new ContinueEntity();
        }
        [PropertyTools.DataAnnotations.BrowsableAttribute(false)]

        public ContinueEntity ContinueEntity
        {
            get
            {
                return continueEntity;
            }
            set
            {
                continueEntity = value;
            }
        }
        [PropertyTools.DataAnnotations.BrowsableAttribute(false)]

        public override string Name
        {
            get { return "continue"; }
            set
            {

            }
        }
        public override TreeViewItem ToTree(WorkflowStatementEntity entity)
        {
            //Continue
            continueEntity = (ContinueEntity)entity;
            // As with break, only the entity is recorded; there is nothing to edit.
            return CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.Continue, this);
        }
    }
    /// <summary>
    /// 主实体
    /// </summary>
    class TCMainEntity : TCEntity
    {
        /// <summary>
        /// ToTree replaces this with the loaded body. A loaded body's ErrorHandler may be null,
        /// which ErrorHandlerType reports as None.
        /// </summary>
        SubWorkflowEntity mainEntity;
        [PropertyTools.DataAnnotations.BrowsableAttribute(false)]
        public SubWorkflowEntity MainEntity
        {
            get
            {
                // Reading HandlerName also stores its resolved default into ErrorHandler. A
                // non-empty name implies a handler exists, since only the CallStep and CallSub
                // branches of HandlerName produce one; the parsed type and name are then copied
                // in. An empty or null name, as with type None, removes the handler. Example: type
                // CallStep with no stored name and at least one step resolves to the first step's
                // name, so the returned body names that step as its handler.
                if (HandlerName != "" && HandlerName != null)
                {
                    mainEntity.ErrorHandler.ErrorHandlerType = (OnErrorCallType)Enum.Parse(typeof(OnErrorCallType), ErrorHandlerType);
                    mainEntity.ErrorHandler.HandlerName = HandlerName;
                }
                else
                {
                    mainEntity.ErrorHandler = null;
                }
                return mainEntity;
            }
        }
        [PropertyTools.DataAnnotations.BrowsableAttribute(true)]
        public override string Name
        {
            get { return "Main"; }
            set
            {
                // Main's name is fixed at "Main"; assigning it throws instead of being ignored as
                // in the statement wrappers.
                throw new Exception("The method or operation is not implemented.");
            }
        }
        /// <summary>
        /// 【编辑】调用TC/Sub失败转移类型列表
        /// </summary>
        [PropertyTools.DataAnnotations.BrowsableAttribute(false)]
        public List<string> OnErrorCallTypeItems
        {
            get
            {
                // Named by the ItemsSourcePropertyAttribute on ErrorHandlerType as its list of
                // choices.
                return CommonPropertyOptions.GetOnErrorCallType();
            }
        }

        [PropertyTools.DataAnnotations.BrowsableAttribute(true)]
        [PropertyTools.DataAnnotations.ItemsSourcePropertyAttribute("OnErrorCallTypeItems")]
        public string ErrorHandlerType
        {
            get
            {
                // A null handler reads as None, so the string comparisons elsewhere need no null
                // check.
                if (mainEntity.ErrorHandler != null)
                {
                    return mainEntity.ErrorHandler.ErrorHandlerType.ToString();
                }
                else
                {
                    return OnErrorCallType.None.ToString();
                }
            }
            set
            {
                // TaskHelper.ListEntityType is static, so whichever Main or Sub wrapper last set
                // its type decides the value for all of them. None does not remove the handler
                // here; it only retags an existing one below. MainEntity drops it later, because
                // the name then resolves to empty.
                if (value == OnErrorCallType.None.ToString())
                {
                    TaskHelper.ListEntityType = TaskHelper.DropDownListEntityType.None;
                }
                else if (value == OnErrorCallType.CallStep.ToString())
                {
                    // Choosing CallStep or CallSub always replaces the handler with a new
                    // OnErrorEntity, discarding any earlier handler name.
                    mainEntity.ErrorHandler = new OnErrorEntity();
                    TaskHelper.ListEntityType = TaskHelper.DropDownListEntityType.Step;
                }
                else if (value == OnErrorCallType.CallSub.ToString())
                {
                    mainEntity.ErrorHandler = new OnErrorEntity();
                    TaskHelper.ListEntityType = TaskHelper.DropDownListEntityType.Sub;
                }

                if (mainEntity.ErrorHandler != null)
                {
                    // A string other than the three handled names skips the branches above but
                    // still reaches Enum.Parse when a handler exists. Enum.Parse throws
                    // ArgumentException unless the string parses as an OnErrorCallType.
                    mainEntity.ErrorHandler.ErrorHandlerType = (OnErrorCallType)Enum.Parse(typeof(OnErrorCallType), value);
                    mainEntity.ErrorHandler.HandlerName = "";
                }
            }
        }

        /// <summary>
        /// 【编辑】错误处理名字列表（工步（失败转移）或TC名）
        /// </summary>
        [PropertyTools.DataAnnotations.BrowsableAttribute(false)]
        public List<string> HandlerNameItems
        {
            get
            {
                return CommonPropertyOptions.GetPropertyDropDownList();
            }
        }

        /// <summary>
        /// 处理器
        /// </summary>
        [PropertyTools.DataAnnotations.BrowsableAttribute(true)]
        [PropertyTools.DataAnnotations.ItemsSourcePropertyAttribute("HandlerNameItems")]
        public string HandlerName
        {
            get
            {
                string name = "";
                // These branches run only when ErrorHandler is not null, because ErrorHandlerType
                // reports None for a null handler; that is what guards the dereferences below.
                if (ErrorHandlerType == OnErrorCallType.CallStep.ToString())
                {
                    // An empty stored name means none was chosen yet. The first entry of
                    // TaskHelper.Instance.Steps becomes the default, and with no steps the name
                    // stays empty.
                    if (mainEntity.ErrorHandler.HandlerName != "")
                    {
                        name = mainEntity.ErrorHandler.HandlerName;
                    }
                    else if (TaskHelper.Instance.Steps.Count > 0)
                    {
                        name = TaskHelper.Instance.Steps[0].Name;
                    }
                }
                else if (ErrorHandlerType == OnErrorCallType.CallSub.ToString())
                {
                    if (mainEntity.ErrorHandler.HandlerName != "")
                    {
                        name = mainEntity.ErrorHandler.HandlerName;
                    }
                    else if (TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic.Count - 1 > 0)
                    {
                        // The test above requires at least two entries in SubWorkflowEntityDic.
                        // The loop then takes the first key, in dictionary enumeration order, that
                        // is not "Main". Example: keys Main and Sub1 give Count 2, 2 - 1 = 1 > 0,
                        // and the name Sub1.
                        foreach (var item in TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic)
                        {
                            if (item.Key != "Main")
                            {
                                name = item.Key;
                                break;
                            }
                        }
                    }
                }
                // The resolved name, default included, is written back, so merely reading this
                // property changes the entity. For type None this sets the stored name to empty.
                if (mainEntity.ErrorHandler != null)
                {
                    mainEntity.ErrorHandler.HandlerName = name;
                }
                return name;
            }
            set
            {
                // With no handler, as after loading a body without one, the assignment is dropped.
                if (mainEntity.ErrorHandler != null)
                {
                    mainEntity.ErrorHandler.HandlerName = value;
                }
            }
        }
        public TCMainEntity()
        {
            // The handler must exist before ErrorHandlerType is set so that the None type and
            // empty name land on it. Building a Main wrapper also resets the static
            // TaskHelper.ListEntityType to None through that setter.
            mainEntity = new SubWorkflowEntity { Name = BELTARIA.Agent.Service.Infrastructure.Workflow.Language.WorkflowEntity.MainName };
            mainEntity.ErrorHandler = new OnErrorEntity();
            ErrorHandlerType = OnErrorCallType.None.ToString();
            this.HandlerName = "";
        }
        public override TreeViewItem ToTree(SubWorkflowEntity entity)
        {
            //主执行体
            mainEntity = entity;
            // From here on, every property reads and writes the loaded body. Its statements are
            // wrapped and added in list order, as in the other ToTree methods.
            var item = CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.Main, this);
            foreach (var i in entity.WorkflowStatementList)
            {
                item.Items.Add(TCHelper.GetTCEntity(i).ToTree(i));
            }
            return item;
        }
    }
    /// <summary>
    /// Return实体
    /// </summary>
    class TCReturnEntity : TCEntity
    {
        ReturnEntity returnEntity;
        [PropertyTools.DataAnnotations.BrowsableAttribute(false)]
        public ReturnEntity ReturnEntity
        {
            get
            {
                return returnEntity;
            }
            set
            {
                returnEntity = value;
            }
        }
        [PropertyTools.DataAnnotations.BrowsableAttribute(false)]
        public override string Name
        {
            get { return "return"; }
            set
            {

            }
        }
        public TCReturnEntity()
        {
            returnEntity = new ReturnEntity();
        }
        /// <summary>
        /// 返回值
        /// </summary>
        [PropertyTools.DataAnnotations.BrowsableAttribute(true)]
        public string ReturnValue
        {
            get
            {
                return returnEntity.ReturnValue;
            }
            set
            {
                // Null or empty input is ignored and the old value kept, so an edit cannot clear a
                // return value.
                if (value != null && value.Length > 0)
                {
                    returnEntity.ReturnValue = value;
                }
            }
        }
        public override TreeViewItem ToTree(WorkflowStatementEntity entity)
        {
            //返回
            returnEntity = (ReturnEntity)entity;
            // Recording the entity makes ReturnValue edits and GetWorkflowEntity use the loaded
            // statement.
            return CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.Return, this);
        }
    }
    /// <summary>
    /// 从实体
    /// </summary>
    class TCSubEntity : TCEntity
    {
        /// <summary>
        /// ToTree replaces this with the loaded body; the same error-handler rules as for Main
        /// apply to it.
        /// </summary>
        SubWorkflowEntity subEntity;
        [PropertyTools.DataAnnotations.BrowsableAttribute(false)]
        public SubWorkflowEntity SubEntity
        {
            get
            {
                // Same sync as MainEntity: a resolved non-empty HandlerName writes type and name
                // into ErrorHandler, otherwise the handler is set to null.
                if (HandlerName != "" && HandlerName != null)
                {
                    subEntity.ErrorHandler.ErrorHandlerType = (OnErrorCallType)Enum.Parse(typeof(OnErrorCallType), ErrorHandlerType);
                    subEntity.ErrorHandler.HandlerName = HandlerName;
                }
                else
                {
                    subEntity.ErrorHandler = null;
                }
                return subEntity;
            }
        }
        [PropertyTools.DataAnnotations.BrowsableAttribute(false)]
        public override string Name
        {
            get { return subEntity.Name; }
            set
            {
                // Renaming writes straight to the held body and raises a change notice for Name,
                // unlike Main, whose name cannot be set.
                subEntity.Name = value;
                OnPropertyChanged("Name");
            }
        }
        public TCSubEntity()
        {
            subEntity = new SubWorkflowEntity();
            subEntity.Name = Name;
            // As with Main, the handler is created before ErrorHandlerType is set, so the None
            // type and empty name are stored on it. This also resets TaskHelper.ListEntityType to
            // None.
            subEntity.ErrorHandler = new OnErrorEntity();
            ErrorHandlerType = OnErrorCallType.None.ToString();
            HandlerName = string.Empty;
        }
        /// <summary>
        /// 【编辑】调用工步或TC失败转移类型列表
        /// </summary>
        [PropertyTools.DataAnnotations.BrowsableAttribute(false)]
        public List<string> OnErrorCallTypeItems
        {
            get
            {
                return CommonPropertyOptions.GetOnErrorCallType();
            }
        }
        /// <summary>
        /// 失败转移调用类型
        /// </summary>
        [PropertyTools.DataAnnotations.BrowsableAttribute(true)]
        [PropertyTools.DataAnnotations.ItemsSourcePropertyAttribute("OnErrorCallTypeItems")]
        public string ErrorHandlerType
        {
            get
            {
                if (subEntity.ErrorHandler != null)
                {
                    return subEntity.ErrorHandler.ErrorHandlerType.ToString();
                }
                else
                {
                    return OnErrorCallType.None.ToString();
                }
            }
            set
            {
                // Behaves as Main's setter. None leaves any handler in place, CallStep and CallSub
                // replace it, and the shared static ListEntityType follows the chosen type.
                if (value == OnErrorCallType.None.ToString())
                {
                    TaskHelper.ListEntityType = TaskHelper.DropDownListEntityType.None;
                }
                else if (value == OnErrorCallType.CallStep.ToString())
                {
                    subEntity.ErrorHandler = new OnErrorEntity();
                    TaskHelper.ListEntityType = TaskHelper.DropDownListEntityType.Step;
                }
                else if (value == OnErrorCallType.CallSub.ToString())
                {
                    subEntity.ErrorHandler = new OnErrorEntity();
                    TaskHelper.ListEntityType = TaskHelper.DropDownListEntityType.Sub;
                }

                if (subEntity.ErrorHandler != null)
                {
                    subEntity.ErrorHandler.ErrorHandlerType = (OnErrorCallType)Enum.Parse(typeof(OnErrorCallType), value);
                    // Like the Main version, this clears the name with "" rather than null. The
                    // HandlerName getter treats only "" as unset and then picks a default.
                    subEntity.ErrorHandler.HandlerName = "";
                }
            }
        }

        /// <summary>
        /// 【编辑】错误处理名字列表（工步（失败转移）或TC名）
        /// </summary>
        [PropertyTools.DataAnnotations.BrowsableAttribute(false)]
        public List<string> HandlerNameItems
        {
            get
            {
                return CommonPropertyOptions.GetPropertyDropDownList();
            }
        }

        /// <summary>
        /// 处理器
        /// </summary>
        [PropertyTools.DataAnnotations.BrowsableAttribute(true)]
        [PropertyTools.DataAnnotations.ItemsSourcePropertyAttribute("HandlerNameItems")]
        public string HandlerName
        {
            get
            {
                string name = "";
                // As in Main, these branches run only with a non-null handler. An empty stored
                // name falls back to the first step or to the first key other than "Main".
                if (ErrorHandlerType == OnErrorCallType.CallStep.ToString())
                {
                    if (subEntity.ErrorHandler.HandlerName != "")
                    {
                        name = subEntity.ErrorHandler.HandlerName;
                    }
                    else if (TaskHelper.Instance.Steps.Count > 0)
                    {
                        name = TaskHelper.Instance.Steps[0].Name;
                    }
                }
                else if (ErrorHandlerType == OnErrorCallType.CallSub.ToString())
                {
                    if (subEntity.ErrorHandler.HandlerName != "")
                    {
                        name = subEntity.ErrorHandler.HandlerName;
                    }
                    else if (TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic.Count - 1 > 0)
                    {
                        foreach (var item in TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic)
                        {
                            if (item.Key != "Main")
                            {
                                name = item.Key;
                                break;
                            }
                        }
                    }
                }
                // Writing the resolved name back means reading this property changes the body.
                if (subEntity.ErrorHandler != null)
                {
                    subEntity.ErrorHandler.HandlerName = name;
                }
                return name;
            }
            set
            {
                if (subEntity.ErrorHandler != null)
                {
                    subEntity.ErrorHandler.HandlerName = value;
                }
            }
        }
        public override TreeViewItem ToTree(SubWorkflowEntity entity)
        {
            //从执行体
            subEntity = entity;
            // The body is stored before GetTreeNode receives this wrapper, so the node edits the
            // loaded sub rather than the constructor's default.
            var item = CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.Sub, this);

            foreach (var i in entity.WorkflowStatementList)
            {
                item.Items.Add(TCHelper.GetTCEntity(i).ToTree(i));
            }
            return item;
        }
    }
}
