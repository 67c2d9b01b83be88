/*
 * Wraps a CallStepEntity so a property grid can edit a call-step statement. Each browsable string
 * property reads and writes fields of the wrapped entity, and the hidden list properties supply
 * combobox choices from CommonPropertyOptions. Several getters write a default back into the
 * entity when its field is empty, such as the first step's name, so reading a property can change
 * the wrapped data. The ErrorHandlerType setter also sets the static TaskHelper.ListEntityType to
 * None, Step or Sub. ToTree replaces the wrapped entity with the statement passed in and returns a
 * tree node bound to this wrapper.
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
    class TCCallStepEntity : TCEntity
    {
        /// <summary>
        /// The wrapped statement, which every property reads and writes; it is created by the
        /// constructor and replaced in ToTree.
        /// </summary>
        private CallStepEntity callStepEntity = null;

        [BrowsableAttribute(false)]
        public CallStepEntity CallStepEntity
        {
            get
            {
                // Reads CallName through the Name getter first, which may fill in a default step
                // name, so the returned entity matches what the grid shows.
                callStepEntity.CallName = Name;
                
                // Reading HandlerName here can itself store a default handler name. An empty or
                // null result means no handler, so ErrorHandler is dropped to null. After that,
                // ErrorHandlerType reads as None and the HandlerName setter discards its value.
                if (HandlerName != "" && HandlerName != null)
                {
                    callStepEntity.ErrorHandler.HandlerName = HandlerName;
                    // ErrorHandlerType yields the enum's name, such as CallStep, so parsing it
                    // back simply reverses ToString.
                    callStepEntity.ErrorHandler.ErrorHandlerType = (OnErrorCallType)Enum.Parse(typeof(OnErrorCallType), ErrorHandlerType);  
                }
                else
                    callStepEntity.ErrorHandler = null; ;

               
                return callStepEntity;
            }
            
        }
        //For make the ComboBox to dropdown list

        [BrowsableAttribute(false)]
        public List<string> BoolStringOptions
        {
            get
            {
                // Builds a new list on each read, holding the two strings that the Persistent
                // setter compares against.
                List<string> data = new List<string>();
                data.Add("True");
                data.Add("False");
                return data;
            }
        }

        [BrowsableAttribute(true)]
        [ItemsSourceProperty("BoolStringOptions")]
        public string Persistent
        {
            get
            {
                // Goes through the CallStepEntity property rather than the field, so each read
                // also refreshes CallName and the error handler.
                return CallStepEntity.Persistent.ToString();;
            }
            set
            {
                // Only the exact string True turns persistence on; any other text, including
                // lower-case true, stores false.
                CallStepEntity.Persistent = value == "True" ? true : false;
            }
        }

        [BrowsableAttribute(false)]        
        public List<string> StepsNameItems
        {
            get
            {
                return CommonPropertyOptions.GetPropertyStepsDropdown();
            }
        }

        //For make the name combobox to dropdown list
        [BrowsableAttribute(true)]
        [ItemsSourceProperty("StepsNameItems")]
        [DescriptionAttribute("Step call name")]       
        public override string Name
        {
            get
            {
                string name = "";
                // When CallName is empty, the first entry of TaskHelper.Instance.Steps becomes the
                // default and is written back. For example, an empty CallName with steps A and B
                // yields A; with no steps it stays empty.
                if (callStepEntity.CallName != "")
                {
                    name = callStepEntity.CallName;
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
                callStepEntity.CallName = name;
                return name;
            }
            set
            {
              callStepEntity.CallName = value;
             
             // Also raises HandlerNameItems, so the grid reloads the handler choices after the
             // called step changes.
             OnPropertyChanged("Name");
             OnPropertyChanged("HandlerNameItems");     
               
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
                // A null ErrorHandler reads as None, which is how the handler removal done by the
                // CallStepEntity getter shows up in the grid.
                if (callStepEntity.ErrorHandler != null)
                {
                    errortype = callStepEntity.ErrorHandler.ErrorHandlerType.ToString();
                }
                else
                    errortype = OnErrorCallType.None.ToString();
                return errortype;
            }

            set
            {
                // Choosing None only changes the list type; an existing handler is kept and its
                // type is set to None further down.
                if (value == OnErrorCallType.None.ToString())
                {
                    TaskHelper.ListEntityType = TaskHelper.DropDownListEntityType.None;                    
                }
                else if (value == OnErrorCallType.CallStep.ToString())
                {
                    // Choosing a call type replaces the handler with a fresh OnErrorEntity and
                    // turns OnErrorHalt off. Calling a handler and halting exclude each other
                    // here, and the ErrorHalt setter enforces the same rule from the other side.
                    callStepEntity.ErrorHandler = new OnErrorEntity();
                    callStepEntity.OnErrorHalt = OnErrorHalt.False;
                        TaskHelper.ListEntityType = TaskHelper.DropDownListEntityType.Step;
                }
                else if (value == OnErrorCallType.CallSub.ToString())
                {
                    callStepEntity.ErrorHandler = new OnErrorEntity();
                    callStepEntity.OnErrorHalt = OnErrorHalt.False;
                        TaskHelper.ListEntityType = TaskHelper.DropDownListEntityType.Sub;
                }

                // Every type change empties HandlerName, so the next HandlerName read picks the
                // default first step or sub for the new type.
                if (callStepEntity.ErrorHandler != null)
                {
                    callStepEntity.ErrorHandler.ErrorHandlerType = (OnErrorCallType)Enum.Parse(typeof(OnErrorCallType), value);
                    callStepEntity.ErrorHandler.HandlerName = "";
                }
                OnPropertyChanged("ErrorHandlerType");
            }
        }
       

        [BrowsableAttribute(false)]
        public List<string> HandlerNameItems
        {
            get
            {
                return CommonPropertyOptions.GetPropertyDropDownList();
            }
            set
            {                
                HandlerNameItems = CommonPropertyOptions.GetPropertyDropDownList();

            }
        }

        //For make the name combobox to dropdown list
        [BrowsableAttribute(true)]
        [ItemsSourceProperty("HandlerNameItems")]
        [DescriptionAttribute("error handler step/sub name")]   
        public string HandlerName
        {
            get
            {
                string name = "";
                // The default handler depends on the type: CallStep falls back to the first step,
                // CallSub to the first dictionary key other than Main, and None leaves the name
                // empty.
                if (ErrorHandlerType == OnErrorCallType.CallStep.ToString())
                {
                    if (callStepEntity.ErrorHandler.HandlerName != "")
                    {
                        name = callStepEntity.ErrorHandler.HandlerName;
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
                    if (callStepEntity.ErrorHandler.HandlerName != "")
                    {
                        name = callStepEntity.ErrorHandler.HandlerName;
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

                // Stores the resolved name, so later reads and the CallStepEntity getter see the
                // same default.
                if (callStepEntity.ErrorHandler != null)
                {
                    callStepEntity.ErrorHandler.HandlerName = name;
                }

                return name;
            }
            set
            {
                // With no handler the value is discarded, but the change is still raised.
                if (callStepEntity.ErrorHandler != null)
                {
                    callStepEntity.ErrorHandler.HandlerName = value;
                }
                OnPropertyChanged("HandlerName");          
            }
        }



        [BrowsableAttribute(false)]
        public List<string> OnErrorHaltItems
        {
            get
            {
                return CommonPropertyOptions.GetOnErrorHalt();
            }
        }

        //For make the ComboBox to dropdown list
        [BrowsableAttribute(true)]
        [ItemsSourceProperty("OnErrorHaltItems")]
        [DescriptionAttribute("Indicate whether the step will halt when error occurs")] 
        public string ErrorHalt
        {
            get
            {
                return callStepEntity.OnErrorHalt.ToString();
            }
            set
            {
                // Parses the enum name chosen in the grid. Any value other than False resets the
                // handler's call type to None, because halting and calling a handler exclude each
                // other.
                callStepEntity.OnErrorHalt = (OnErrorHalt)Enum.Parse(typeof(OnErrorHalt), value);
                if (callStepEntity.OnErrorHalt != OnErrorHalt.False)
                {
                    if (callStepEntity.ErrorHandler != null)
                    {
                        callStepEntity.ErrorHandler.ErrorHandlerType = OnErrorCallType.None;
                    }
                }
                OnPropertyChanged("ErrorHalt");
            }
        }

        public TCCallStepEntity()
        {
            // The entity and its handler must exist before the setters below run, because the
            // setters read and write through them. Afterwards the type is None, the handler name
            // and CallName are empty, and the Name getter supplies a default on the first read.
            callStepEntity = new CallStepEntity();
            callStepEntity.ErrorHandler = new OnErrorEntity();
            ErrorHandlerType = OnErrorCallType.None.ToString();
            HandlerName = "";
            Name = "";
        }

        #region ITCEntity Members

        public override System.Windows.Controls.TreeViewItem ToTree(WorkflowStatementEntity entity)
        {
            // Adopts the passed statement in place of the one made by the constructor; the cast
            // throws InvalidCastException if entity is not a CallStepEntity.
            callStepEntity = (CallStepEntity)entity;
            return CommonPropertyOptions.GetTreeNode(WorkflowImageIndex.CallStep, this);
        }

        #endregion

    }
}
