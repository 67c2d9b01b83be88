using System.Collections.Generic;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.WPF.TaskForms;

namespace BELTARIA.Studio.WPF.ViewModel.TaskForms
{
    /// <summary>
    /// The task's parameter list shown in the Parameters page's grid.
    /// </summary>
    public class ParametersFormViewModel : BELTARIABasicViewModel
    {
        private readonly ParametersForm form;

        public ParametersFormViewModel(ParametersForm form)
        {
            this.form = form;
        }

        /// <summary>
        /// The task's own list, not a copy.
        /// </summary>
        public List<ParameterEntity> Parameters
        {
            get { return TaskHelper.Instance.Task == null ? null : TaskHelper.Instance.Parameters; }
        }

        public void ParametersForm_Load()
        {
            BindParameters();
        }

        /// <summary>
        /// List&lt;T&gt; raises no change notifications, so the grid is unbound and rebound.
        /// </summary>
        public void BindParameters()
        {
            form.dgParameters.ItemsSource = null;
            form.dgParameters.ItemsSource = Parameters;
        }

        public ParameterEntity GetSelectedParameter()
        {
            return form.dgParameters.SelectedItem as ParameterEntity;
        }

        public bool FindParameter(string name)
        {
            return Parameters.Exists(p => p.Name == name);
        }
    }
}
