/*
 * Keeps at most one database task wizard view model per task guid, so asking again for a task
 * whose wizard is still running returns the same wizard. A lazily created singleton guards a
 * guid-keyed dictionary with one lock. Entries leave the dictionary when a wizard raises its
 * finished event or RemoveTaskViewModel is called. A stored wizard that is no longer running is
 * replaced by a new one on the next request.
 */
using System.Collections.Generic;
using BELTARIA.Agent.Console.RSPAgentServiceClient;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class RSPDatabaseTaskWizardViewModelManager
    {
        #region singleton

        private static object lockFlag = new object();
        private static RSPDatabaseTaskWizardViewModelManager instance = null;
        /// <summary>
        /// The second null check inside the lock stops two threads that both saw null from creating
        /// two instances.
        /// </summary>
        public static RSPDatabaseTaskWizardViewModelManager Instance
        {
            get
            {
                if (null == instance)
                {
                    lock (lockFlag)
                    {
                        if (null == instance)
                        {
                            instance = new RSPDatabaseTaskWizardViewModelManager();
                        }
                    }
                }
                return instance;
            }
        }

        #endregion
        private object viewmodelsLock = new object();
        Dictionary<string, RSPDatabaseTaskWizardViewModel> managedDatabaseTaskWizardViewModels =
            new global::System.Collections.Generic.Dictionary<string, RSPDatabaseTaskWizardViewModel>();

        /// <summary>
        /// avoid creating instance outside
        /// </summary>
        private RSPDatabaseTaskWizardViewModelManager()
        {
        }

        /// <summary>
        /// Returns null for a null task. Every new view model is subscribed to its finished event
        /// so that it drops itself from the dictionary.
        /// </summary>
        public RSPDatabaseTaskWizardViewModel CreateWizardViewModel(TaskEntity taskEntity)
        {
            if (null == taskEntity)
            {
                return null;
            }
            lock (viewmodelsLock)
            {
                if (!managedDatabaseTaskWizardViewModels.ContainsKey(taskEntity.guid))
                {
                    RSPDatabaseTaskWizardViewModel databaseTaskWizardViewModel =
                        new RSPDatabaseTaskWizardViewModel(taskEntity);
                    databaseTaskWizardViewModel.OnTaskWizardViewModelFinished +=
                        new global::System.EventHandler(Manager_OnTaskWizardViewModelFinished);
                    managedDatabaseTaskWizardViewModels.Add(taskEntity.guid, databaseTaskWizardViewModel);
                    return databaseTaskWizardViewModel;
                }

                // A stored wizard that is still running is returned as it is; otherwise it is
                // discarded and a new one is created for the same task.
                if (managedDatabaseTaskWizardViewModels[taskEntity.guid].IsRunning())
                {
                    return managedDatabaseTaskWizardViewModels[taskEntity.guid];
                }

                managedDatabaseTaskWizardViewModels.Remove(taskEntity.guid);
                RSPDatabaseTaskWizardViewModel databaseTaskWizardViewModelTemp =
                    new RSPDatabaseTaskWizardViewModel(taskEntity); 
                databaseTaskWizardViewModelTemp.OnTaskWizardViewModelFinished +=
                    new global::System.EventHandler(Manager_OnTaskWizardViewModelFinished);
                managedDatabaseTaskWizardViewModels.Add(taskEntity.guid, databaseTaskWizardViewModelTemp);
                return databaseTaskWizardViewModelTemp;
            }
        }

        private void Manager_OnTaskWizardViewModelFinished(object sender, global::System.EventArgs e)
        {
            if (null != sender)
            {
                lock (viewmodelsLock)
                {
                    RSPDatabaseTaskWizardViewModel model = (RSPDatabaseTaskWizardViewModel)sender;
                    // Removes by the model's own Task.guid. If RemoveTaskViewModel already took
                    // the key, Remove does nothing.
                    managedDatabaseTaskWizardViewModels.Remove(model.Task.guid);
                }
            }
        }

        public void RemoveTaskViewModel(string taskGUID)
        {
            lock (viewmodelsLock)
            {
                // Removing an unknown guid does nothing, while a null guid makes Dictionary.Remove
                // throw ArgumentNullException.
                managedDatabaseTaskWizardViewModels.Remove(taskGUID);
            }
        }
    }
}
