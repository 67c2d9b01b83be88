/*
 * Holds one when-condition of a choose statement as three editable parts, a function name and two
 * parameters, and shows them as the text function(left,right) through Condition and Name. Each
 * setter raises a Name change so bindings see the new text. RestoreConditionPropertyValue turns
 * these notifications off while it sets all three parts, then raises a single change. Function
 * falls back to less-than when empty. GetParameterType types a value by looking it up among the
 * task's parameters, then by treating True or False as Boolean and integers as Int.
 */
using BELTARIA.Studio.WPF.Helper;
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;
using BELTARIA.Studio.Class;
using PropertyTools.DataAnnotations;

using System.Windows.Controls;

using System.Windows.Documents;




namespace BELTARIA.Studio.WPF.WorkflowEntity
{
    class TCConditionEntity : TCEntity
    {
        private string function;    
        private string leftPara;    
        private string rightPara; 
       
        
        /// <summary>
        /// True only while RestoreConditionPropertyValue assigns the three parts, so the setters
        /// don't raise three separate changes.
        /// </summary>
        [BrowsableAttribute(false)]
        private bool suppressNotification = false;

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
        public List<string> functionsList
        {
            get
            {
                return CommonPropertyOptions.GetFunctionsList();
            }
        }

        [BrowsableAttribute(true)]
        [ItemsSourceProperty("functionsList")]
        public string Function
        {
            get
            {
                // The fallback comes from this local array, not from functionsList, so a null or
                // empty function always becomes less-than and is stored back.
                string[] functionsList = new string[] {"less-than","great-than","equals","unequals"};
                string tmpstr = "";
                if (function != null && function != "")
                {
                    tmpstr = function;
                }
                else
                {
                    if (functionsList.Length > 0)
                        tmpstr = functionsList[0];
                }
                function = tmpstr;

                return function;
            }
            set
            {
                    function = value;
                if (!suppressNotification)
                {
                    OnPropertyChanged("Name");
                }                                   
            }
        }

        [BrowsableAttribute(false)]
        public List<string> Parameters
        {
            get
            {
                return CommonPropertyOptions.GetEnterParametersDropdownList(); ;
            }
        }

        [BrowsableAttribute(true)]
        [EditableAttribute(true)]
        [ItemsSourceProperty("Parameters")]
        public string LeftPara
        {
            get
            {
                string leftparaname = "";
                // A null leftPara passes this test and is returned as null, which string.Format in
                // Condition renders as an empty part.
                if (leftPara != "")
                {
                    leftparaname = leftPara;
                }               
                return leftparaname;                
            }
            set
            {
                leftPara = value;                 
                if (!suppressNotification)
                {
                    OnPropertyChanged("Name");
                }                               
            }
        }

        [BrowsableAttribute(false)]
        public List<string> AvailableParameters
        {
            get
            {              
                return CommonPropertyOptions.GetEnterParametersDropdownList();
            }
        }

        [BrowsableAttribute(true)]
        [EditableAttribute(true)]
        [ItemsSourceProperty("AvailableParameters")]
        public string RightPara
        {
            get
            {
                string rightparaname = "";
                if (rightPara != "")
                {
                    rightparaname = rightPara;
                }               
                return rightparaname;                 
            }
            set
            {
                rightPara = value;                 
                if (!suppressNotification)
                {
                    OnPropertyChanged("Name");
                }                
               
            }
        }

        #region ITCEntity Members

        [BrowsableAttribute(false)]
        public string Condition
        {
            get
            {
                // For example, function equals with left ${count} and right 5 gives
                // equals(${count},5), the same form TCChooseEntity splits back into parts.
                return string.Format("{0}({1},{2})", Function, LeftPara, RightPara);
            }
        }

        public TCConditionEntity()
        {

        }

        public void RestoreConditionPropertyValue(string oldfunction, string oldleftPara, string oldrightPara)
        {
            // Silences the three assignments, then raises Name once with the restored text.
            suppressNotification = true; 
      
            Function = oldfunction;                 
            LeftPara = oldleftPara;
            RightPara = oldrightPara;

            suppressNotification = false;           
            OnPropertyChanged("Name");

           
        }

        private bool ValidateType(string left, string right)
        {
            // Null on either side counts as a match; otherwise both sides must resolve to the same
            // ParameterType.
            if (left == null || right == null || GetParameterType(left) == GetParameterType(right))
                return true;
            else
                return false;
        }

        private bool FindParameter(string paraname)
        {
            // Compares the name exactly, without stripping the ${ } wrapper that GetParameterType
            // removes.
            foreach (ParameterEntity param in TaskHelper.Instance.Parameters)
            {
                if (param.Name == paraname)
                    return true;
            }

            return false;
        }

        private ParameterType GetParameterType(string paraname)
        {
            foreach (ParameterEntity param in TaskHelper.Instance.Parameters)
            {
                // Strips leading $ and { characters and trailing } characters before comparing, so
                // ${count} and count both match a parameter named count.
                if (param.Name == paraname.TrimStart('$').TrimStart('{').TrimEnd('}'))
                    return param.Type;
            }
            // Values that name no parameter are typed by their form: exactly True or False is
            // Boolean, text accepted by int.TryParse is Int, and anything else is String. For
            // example, 42 is Int and 4.2 is String.
            if (paraname == bool.TrueString || paraname == bool.FalseString)
            {
                return ParameterType.Boolean;
            }
            int tmp = 0;
            if (int.TryParse(paraname, out tmp))
            {
                return ParameterType.Int;
            }
            return ParameterType.String;
        }
        

        #endregion

        #region ITCEntity Members

        public override TreeViewItem ToTree(WorkflowStatementEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
