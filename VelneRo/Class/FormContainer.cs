/*
 * Keeps one shared instance per form type and hands it out by type. A lookup for a type not yet
 * stored builds the full set of forms in one pass, calls UpdateData(false) on each new one, and
 * stores those whose type is still missing. Which forms exist afterwards depends on
 * TaskHelper.Instance.IsSimplePowerShell at the moment of that pass.
 */
using BELTARIA.Studio.Dialogs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELTARIA.Studio.Class
{
    internal class FormContainer
    {
        /// <summary>
        /// Static cache keyed by each form's runtime type, shared by every caller for the life of
        /// the process.
        /// </summary>
        private static IDictionary<Type, BaseForm> formContainers = new Dictionary<Type, BaseForm>();
        public static IDictionary<Type, BaseForm> FormContainers { get { return formContainers; } }
        private static void Initialize()
        {
            BaseForm form = new GeneralForm();
            form.UpdateData(false);
            // Types already cached keep their stored instance, and the freshly built one is
            // dropped after its UpdateData call.
            if (!FormContainers.Keys.Contains(form.GetType()))
            {
                FormContainers.Add(form.GetType(), form);
            }
            form = new ValidityForm();
            form.UpdateData(false);
            if (!FormContainers.Keys.Contains(form.GetType()))
            {
                FormContainers.Add(form.GetType(), form);
            }
            form = new ScheduleForm();
            form.UpdateData(false);
            if (!FormContainers.Keys.Contains(form.GetType()))
            {
                FormContainers.Add(form.GetType(), form);
            }
            form = new ParametersForm();
            form.UpdateData(false);
            if (!FormContainers.Keys.Contains(form.GetType()))
            {
                FormContainers.Add(form.GetType(), form);
            }
            // StepsForm is added in both branches. WorkflowForm and StyleSheetsForm are added only
            // when the flag is false.
            if (TaskHelper.Instance.IsSimplePowerShell)
            {
                form = new StepsForm();
                form.UpdateData(false);
                if (!FormContainers.Keys.Contains(form.GetType()))
                {
                    FormContainers.Add(form.GetType(), form);
                }
            }
            else
            {
                form = new StepsForm();
                form.UpdateData(false);
                if (!FormContainers.Keys.Contains(form.GetType()))
                {
                    FormContainers.Add(form.GetType(), form);
                }
                form = new WorkflowForm();
                form.UpdateData(false);
                if (!FormContainers.Keys.Contains(form.GetType()))
                {
                    FormContainers.Add(form.GetType(), form);
                }
                form = new StyleSheetsForm();
                form.UpdateData(false);
                if (!FormContainers.Keys.Contains(form.GetType()))
                {
                    FormContainers.Add(form.GetType(), form);
                }
            }
            form = new CustomerDataForm();
            form.UpdateData(false);
            if (!FormContainers.Keys.Contains(form.GetType()))
            {
                FormContainers.Add(form.GetType(), form);
            }
        }
        /// <summary>
        /// A cache hit returns without building anything. A miss runs Initialize and then reads the
        /// cache again.
        /// </summary>
        public static BaseForm GetForm(Type type)
        {
            if (FormContainers.Keys.Contains(type))
            {
                return FormContainers[type];
            }
            else
            {
                Initialize();
                // If Initialize did not register this type, the dictionary indexer throws
                // KeyNotFoundException. For example, WorkflowForm while the flag is true.
                return FormContainers[type];
            }
        }
    }
}
