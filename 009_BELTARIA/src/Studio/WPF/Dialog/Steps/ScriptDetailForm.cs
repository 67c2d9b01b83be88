namespace BELTARIA.Studio.WPF.Dialog.Steps
{
    using JalteVel;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using Studio.WPF.ViewModel.Steps;
    using Agent.Common.Entities;

    public class ScriptDetailForm : FixedWindow, System.Windows.Markup.IComponentConnector
    {
        private ScriptDetailViewModel viewModel;
        protected StepEntity stepEntity;

        internal BELTARIATextBox NameInputBox;
        internal BELTARIATextBox stepDescription;
        internal BELTARIATextBox contentInputBox;
        private bool _contentLoaded;

        /// <summary>
        /// Constructor
        /// </summary>
        public ScriptDetailForm(StepEntity stepEntity, List<StepEntity> stepList)
        {
            InitializeComponent();
            this.stepEntity = stepEntity;
            this.viewModel = new ScriptDetailViewModel(stepEntity, stepList);
            this.DataContext = this.viewModel;
        }

        private void btnRatings_Click(object sender, RoutedEventArgs e)
        {
            Window ratingsForm = new BELTARIA.Studio.WPF.Dialog.Ratings.StepRatingsForm(this.stepEntity);
            ratingsForm.Owner = this;
            ratingsForm.ShowDialog();
        }

        private void btnParameters_Click(object sender, RoutedEventArgs e)
        {
            Window parametersForm = new BELTARIA.Studio.WPF.Dialog.Ratings.StepParametersForm(this.stepEntity);
            parametersForm.Owner = this;
            parametersForm.ShowDialog();
        }

        /// <summary>
        /// Handle the click event of the ok button.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (this.viewModel.ControlToEntity())
            {
                this.DialogResult = true;
            }
        }

        /// <summary>
        /// Handle the cancel button's click event.
        /// </summary>
        /// <param name="sender">object which triggered this event.</param> 
        /// <param name="e">event arguments.</param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            this._contentLoaded = true;
            Uri resourceLocater = new Uri("/VelneRo;component/wpf/dialog/steps/scriptdetailform.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocater);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.NameInputBox = ((BELTARIATextBox)(target));
                    return;
                case 2:
                    this.stepDescription = ((BELTARIATextBox)(target));
                    return;
                case 3:
                    this.contentInputBox = ((BELTARIATextBox)(target));
                    return;
                case 4:
                    ((JalteVel.Button)(target)).Click += new RoutedEventHandler(this.btnRatings_Click);
                    return;
                case 5:
                    ((JalteVel.Button)(target)).Click += new RoutedEventHandler(this.btnParameters_Click);
                    return;
                case 6:
                    ((JalteVel.Button)(target)).Click += new RoutedEventHandler(this.btnOk_Click);
                    return;
                case 7:
                    ((JalteVel.Button)(target)).Click += new RoutedEventHandler(this.btnCancel_Click);
                    return;
            }
            this._contentLoaded = true;
        }
    }
}
