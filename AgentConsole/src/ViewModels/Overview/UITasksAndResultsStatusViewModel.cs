using BELTARIA.Agent.Console.Globalization;

namespace BELTARIA.Agent.Console.ViewModels.Overview
{
    /// <summary>
    /// The overview's task and result counters; the results list sets the number of results that
    /// wait for approval whenever it reloads.
    /// </summary>
    public class UITasksAndResultsStatusViewModel : RSPBasicViewModel
    {
        private static readonly object lockFlag = new object();
        private static UITasksAndResultsStatusViewModel instance;

        public static UITasksAndResultsStatusViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockFlag)
                    {
                        if (instance == null)
                        {
                            instance = new UITasksAndResultsStatusViewModel();
                        }
                    }
                }
                return instance;
            }
        }

        public UITaskResultCategoryItem WaittingApproveResults { get; } = new UITaskResultCategoryItem(GeneralResources.Result_Status_ToBeApproved, UITaskResultTag.ToBeApproved);
    }
}
