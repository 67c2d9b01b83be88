/*
 * Holds eight flags, one for each statement kind, that decide which entries the workflow tree's
 * context menu enables. Each flag starts true, and each setter raises PropertyChanged so that the
 * bound menu items update. EnableDisableContextMenu sets all eight in one call.
 */
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Studio.WPF.TaskForms;

namespace BELTARIA.Studio.WPF.ViewModel.TaskForms
{
    /// <summary>
    /// Which statements the workflow tree's context menu offers for the selected node.
    /// </summary>
    public class WorkflowFormViewModel : BELTARIABasicViewModel
    {
        private readonly WorkflowForm form;
        /// <summary>
        /// All eight start true, so every menu entry is enabled until the first
        /// EnableDisableContextMenu call.
        /// </summary>
        private bool callStep = true, callSub = true, assign = true, choose = true, whenCondition = true, otherwise = true, loop = true, halt = true;

        public WorkflowFormViewModel(WorkflowForm form)
        {
            this.form = form;
        }

        /// <summary>
        /// Each setter notifies even when the value is unchanged, so a binding refreshes on every
        /// assignment.
        /// </summary>
        public bool ContextMenuCallStep { get { return callStep; } set { callStep = value; OnPropertyChanged(nameof(ContextMenuCallStep)); } }
        public bool ContextMenuCallSub { get { return callSub; } set { callSub = value; OnPropertyChanged(nameof(ContextMenuCallSub)); } }
        public bool ContextMenuAssign { get { return assign; } set { assign = value; OnPropertyChanged(nameof(ContextMenuAssign)); } }
        public bool ContextMenuChoose { get { return choose; } set { choose = value; OnPropertyChanged(nameof(ContextMenuChoose)); } }
        public bool ContextMenuWhenCondition { get { return whenCondition; } set { whenCondition = value; OnPropertyChanged(nameof(ContextMenuWhenCondition)); } }
        public bool ContextMenuOtherwise { get { return otherwise; } set { otherwise = value; OnPropertyChanged(nameof(ContextMenuOtherwise)); } }
        public bool ContextMenuLoop { get { return loop; } set { loop = value; OnPropertyChanged(nameof(ContextMenuLoop)); } }
        public bool ContextMenuHalt { get { return halt; } set { halt = value; OnPropertyChanged(nameof(ContextMenuHalt)); } }

        /// <summary>
        /// The parameters share the field names, so inside this method a bare name means the
        /// parameter, and assigning a parameter to a bare field name would only reassign the
        /// parameter. Going through the properties reaches the fields and raises eight
        /// notifications, one per flag, in the order shown.
        /// </summary>
        public void EnableDisableContextMenu(bool callStep, bool callSub, bool assign, bool choose, bool whenCondition, bool otherwise, bool loop, bool halt)
        {
            ContextMenuCallStep = callStep;
            ContextMenuCallSub = callSub;
            ContextMenuAssign = assign;
            ContextMenuChoose = choose;
            ContextMenuWhenCondition = whenCondition;
            ContextMenuOtherwise = otherwise;
            ContextMenuLoop = loop;
            ContextMenuHalt = halt;
        }
    }
}
