/*
 * Class attribute that lists task categories a step type is marked as not belonging to. Contains
 * returns true when the category is listed, and also when the list is null or empty.
 */
using System;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.Steps
{
    [AttributeUsage(AttributeTargets.Class)]
    public class StepNotBelongTo : Attribute
    {
        public TaskCategory[] NotBelongTo = null;

        public StepNotBelongTo(params TaskCategory[] notBelongTo)
        {
            this.NotBelongTo = notBelongTo;
        }

        public bool Contains(TaskCategory category)
        {
            // An empty or null list makes Contains return true for every category, the same way
            // StepBelongTo does.
            if (null == this.NotBelongTo || this.NotBelongTo.Length == 0)
                return true;

            foreach (TaskCategory item in this.NotBelongTo)
            {
                if (item == category)
                    return true;
            }

            return false;
        }
    }
}
