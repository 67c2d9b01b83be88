/*
 * Class attribute that lists the task categories a step type belongs to. Contains reports whether
 * a category is allowed, and a step given no categories belongs to all of them.
 */
using System;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.Steps
{
    [AttributeUsage(AttributeTargets.Class)]
    public class StepBelongTo : Attribute
    {
        public TaskCategory[] BelongTo = null;

        public StepBelongTo(params TaskCategory[] belongTo)
        {
            this.BelongTo = belongTo;
        }

        public bool Contains(TaskCategory category)
        {
            // A null or empty list matches every category, so [StepBelongTo] with no arguments
            // accepts anything.
            if (null == this.BelongTo || this.BelongTo.Length == 0)
                return true;

            foreach (TaskCategory item in this.BelongTo)
            {
                // Example: with B1Update listed, Contains(B1Update) is true and any other category
                // is false.
                if (item == category)
                    return true;
            }

            return false;
        }
    }
}
