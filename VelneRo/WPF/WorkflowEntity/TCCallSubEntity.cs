/*
 * Wraps a CallSubEntity so a call-sub statement can be edited in a property grid. Name picks the
 * sub to call, ReturnParameter names the parameter that receives its result, and ErrorHandlerType
 * together with HandlerName choose what runs on error. The Name and HandlerName getters write a
 * default back into the wrapped entity when it is empty, taking the first sub other than Main or
 * the first step. Unlike the call-step wrapper, the ErrorHandlerType setter keeps an existing
 * handler object and creates one only when a non-None type is chosen while none exists. ToTree
 * swaps in the statement being displayed and returns its tree node.
 */
using BELTARIA.Studio.WPF.Helper;
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;

using BELTARIA.Studio.Class;

using PropertyTools.DataAnnotations;


namespace BELTARIA.Studio.WPF.WorkflowEntity
{
    class TCCallSubEntity : TCEntity
    {
        /// <summary>
        /// Created in the constructor and replaced by ToTree; every property reads it directly.
        /// </summary>
        private CallSubEntity callSubEntity;

        [BrowsableAttribute(false)]
        public CallSubEntity CallSubEntity
        {
            get
            {
                // Returned as stored; no fields are synced on read, so CallName holds only what
                // the Name getter or setter last wrote.
                return callSubEntity;
            }
        }

        [BrowsableAttribute(false)]
        public List<string> Parameters
        {
            get
            {               
                return CommonPropertyOptions.GetParametersDropdownList(); ;
            }
        }

        [BrowsableAttribute(true)]
        [ItemsSourceProperty("Parameters")]
        public string ReturnParameter
        {
            get
            {
                string paraname = "";                
                // Returns the stored name unchanged, including null.
                if (callSubEntity.ReturnParameter != "")
                {
                    paraname = callSubEntity.ReturnParameter;
                }
                return paraname;
            }
            set
            {
                callSubEntity.ReturnParameter = value;
            }
        }

        [BrowsableAttribute(false)]
        public List<string> Subs
        {

            get
            {

                return CommonPropertyOptions.GetSubsList();
            }
        }
        //For make the name combobox to dropdown list
        [BrowsableAttribute(true)]
        [ItemsSourceProperty("Subs")]
        public override string Name
        {
            get
            {
                string subname = "";
                // An empty CallName defaults to the first key, in enumeration order, of
                // SubWorkflowEntityDic other than Main, but only when the dictionary holds at
                // least two entries. For keys Main and Cleanup the default is Cleanup. The result
                // is written back, so the default sticks.
                if (callSubEntity.CallName != "")
                {
                    subname = callSubEntity.CallName;
                }
                else
                {
                    if (TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic.Count - 1 > 0)
                    {
                        foreach (KeyValuePair<string, SubWorkflowEntity> kp in TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic)
                        {
                            if (kp.Key != "Main")
                            {
                                subname = kp.Key;
                                break;
                            }
                        }                       
                    }
                  
                }
                callSubEntity.CallName = subname;
                return subname;
            }
            set
            {                
                    callSubEntity.CallName = value;
               
                // Only Name is raised here; HandlerNameItems is not refreshed, unlike the
                // call-step Name setter.
                OnPropertyChanged("Name");
            }
        }

        [BrowsableAttribute(false)]
        public List<string> OnErrorCallTypeItems
        {
            get
            {
                return CommonPropertyOptions.GetOnErrorCallType();
            }
        }

        //For make the ComboBox to dropdown list
        [BrowsableAttribute(true)]
        [ItemsSourceProperty("OnErrorCallTypeItems")]
        public string ErrorHandlerType
        {
            get
            {
                string errortype = "0";
                if (callSubEntity.ErrorHandler != null)
                {
                    errortype = callSubEntity.ErrorHandler.ErrorHandlerType.ToString();
                }
                else
                    errortype = OnErrorCallType.None.ToString();
                return errortype;
            }

            set
            {
                // Records in the static TaskHelper.ListEntityType which kind of handler name was
                // chosen.
                if (value == OnErrorCallType.None.ToString())
                {
                    TaskHelper.ListEntityType = TaskHelper.DropDownListEntityType.None;
                }
                else if (value == OnErrorCallType.CallStep.ToString())
                {
                    TaskHelper.ListEntityType = TaskHelper.DropDownListEntityType.Step;
                }
                else if (value == OnErrorCallType.CallSub.ToString())
                {
                    TaskHelper.ListEntityType = TaskHelper.DropDownListEntityType.Sub;
                }

                // A handler object is created only for a real call type when none exists; choosing
                // None with no handler leaves ErrorHandler null.
                if (callSubEntity.ErrorHandler == null && value != OnErrorCallType.None.ToString())
                {
                    callSubEntity.ErrorHandler = new OnErrorEntity();
                }
                if (callSubEntity.ErrorHandler != null)
                {
                    // Any type change empties HandlerName, so the next HandlerName read fills in
                    // the default for the new type. No change event is raised here.
                    callSubEntity.ErrorHandler.ErrorHandlerType = (OnErrorCallType)Enum.Parse(typeof(OnErrorCallType), value);
                    callSubEntity.ErrorHandler.HandlerName = "";
                }

            }
        }
              
        [BrowsableAttribute(false)]
        public List<string> HandlerNameItems
        {
            get
            {
                return CommonPropertyOptions.GetPropertyDropDownList();
            }
        }

        //For make the name combobox to dropdown list
        [BrowsableAttribute(true)]
        [ItemsSourceProperty("HandlerNameItems")]
        public string HandlerName
        {
            get
            {
                string name = "";
                // Same default rule as the call-step wrapper: first step for CallStep, first
                // non-Main sub for CallSub, empty for None.
                if (ErrorHandlerType == OnErrorCallType.CallStep.ToString())
                {
                    if (callSubEntity.ErrorHandler.HandlerName != "")
                    {
                        name = callSubEntity.ErrorHandler.HandlerName;
                    }
                    else
                    {
                        if (TaskHelper.Instance.Steps.Count > 0)
                        {                        
                            name = TaskHelper.Instance.Steps[0].Name;
                        }
                        else
                            name = "";
                    }

                }
                else if (ErrorHandlerType == OnErrorCallType.CallSub.ToString())
                {
                    if (callSubEntity.ErrorHandler.HandlerName != "")
                    {
                        name = callSubEntity.ErrorHandler.HandlerName;
                    }
                    else if (TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic.Count - 1 > 0)
                    {
                        foreach (KeyValuePair<string, SubWorkflowEntity> kp in TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic)
                        {
                            if (kp.Key != "Main")
                            {
                                name = kp.Key;
                                break;
                            }
                        }
                    }                        
                   
                }

                // Stores the resolved name so the default persists in the entity.
                if (callSubEntity.ErrorHandler != null)
                {
                    callSubEntity.ErrorHandler.HandlerName = name;
                }

                return name;
            }
            set
            {
                // Without a handler object the value is discarded.
                if (callSubEntity.ErrorHandler != null)
                {
                    callSubEntity.ErrorHandler.HandlerName = value;
                }

            }
        }


        public TCCallSubEntity()
        {
            callSubEntity = new CallSubEntity();
            callSubEntity.ErrorHandler = new OnErrorEntity();
            // Runs after the entity and handler exist, because the setters write through them; the
            // result is type None with an empty handler name and CallName.
            ErrorHandlerType = OnErrorCallType.None.ToString();
            HandlerName = "";
            Name = "";
        }

        #region ITCEntity Members

        public override System.Windows.Controls.TreeViewItem ToTree(WorkflowStatementEntity entity)
        {
            // Replaces the constructor's entity with the displayed statement; the cast throws
            // InvalidCastException if entity is not a CallSubEntity.
            callSubEntity = (CallSubEntity)entity;
            return CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.CallSub, this);
        }

        #endregion
    }
}
