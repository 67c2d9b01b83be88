/*
 * Drives a wizard that runs one PowerShell task through the agent service and shows its progress.
 * The constructor takes the task, builds the welcome text and seeds ExecutionList with one item in
 * the running state. RegisterListener must then be called so that callbacks from the listener
 * reach the handlers, which update that single item and IsFinished. Edited parameters flow through
 * Parameters into the task's own parameter list, SaveParameter persists them when asked to,
 * BeginExecuteTask starts the run, and Close disposes the execution channel. UIPowerShellTaskItem
 * maps an execution status to an icon and a text, and UIRetrieveLogItem holds one display string.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels.CallbackListener;
using JalteVel;

namespace BELTARIA.Agent.Console.ViewModels
{
    internal sealed class RSPPowerShellTaskWizardViewModel : RSPBasicViewModel
    {
        #region Constructor

        public RSPPowerShellTaskWizardViewModel(TaskEntity taskEntity)
        {
            // The listener is created first because it is passed into CreateTaskExecutionClient,
            // and RegisterListener and UnregisterListener later attach to this same instance.
            taskExecutionCallbackListener = new TaskExecutionCallbackListener();
            taskService = AgentConsoleController.Instance.TaskService;
            taskExecutionService = AgentConsoleController.Instance.CreateTaskExecutionClient(taskExecutionCallbackListener);

            // The name, guid and version of the incoming entity fill format arguments 0, 1 and 2
            // of the resource text.
            WelcomeMessage = string.Format(GeneralResources.Wizard_Content_PHWelcome, taskEntity.name, taskEntity.guid, taskEntity.version);
            Task = taskEntity;

            // The list starts with exactly this one item, and the callback handlers address it as
            // ExecutionList[0], so replacing ExecutionList with an empty collection would make
            // them throw. Setting StartRunning here makes the row show the in-progress icon and
            // executing text at once.
            ExecutionList.Add(new UIPowerShellTaskItem()
            {
                Name = Task.name,
                Guid = Task.guid,
                ExecutionStatus = ExecutionStatus.StartRunning
            });
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the parameter entity.
        /// </summary>
        /// <value>
        /// The parameter entity.
        /// </value>
        public TaskEntity Task
        {
            get
            {
                return task;
            }
            set
            {
                task = value;

                OnPropertyChanged("Task");
            }
        }

        /// <summary>
        /// Gets or sets the execution list.
        /// </summary>
        /// <value>
        /// The execution list.
        /// </value>
        public ObservableCollection<UIPowerShellTaskItem> ExecutionList
        {
            get
            {
                return executionList;
            }
            set
            {
                executionList = value;

                OnPropertyChanged("ExecutionList");
            }
        }

        /// <summary>
        /// Gets the execution list view.
        /// </summary>
        /// <value>
        /// The execution list view.
        /// </value>
        public ListCollectionView ExecutionListView
        {
            get
            {
                if (ExecutionList == null)
                {
                    return null;
                }

                // Each read builds a new ListCollectionView over the current collection, so two
                // reads give separate views with separate sorting, filtering and current position.
                return new ListCollectionView(this.ExecutionList);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is finished.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is finished; otherwise, <c>false</c>.
        /// </value>
        public bool IsFinished
        {
            get
            {
                return isFinished;
            }
            set
            {
                isFinished = value;

                OnPropertyChanged("IsFinished");
            }
        }

        public string WelcomeMessage
        {
            get
            {
                return welcomeMessage;
            }
            set
            {
                welcomeMessage = value;

                OnPropertyChanged("WelcomeMessage");
            }
        }

        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        /// <value>
        /// The parameters.
        /// </value>
        public ObservableCollection<ParameterEntity> Parameters
        {
            get
            {
                // 只返回可视的参数，包括空参数。如果传空参数过去的话，在 RSPAgent 里面会查找不到，无法赋给 PowerShell 的 param 里面
                ObservableCollection<ParameterEntity> Entitys = new ObservableCollection<ParameterEntity>();

                foreach (ParameterEntity parameter in Task.parameters)
                {
                    if (parameter.visibility == VisibilityType.ReadWrite)
                    {
                        Entitys.Add(parameter);
                    }
                }

                return Entitys;
            }
            set
            {
                // Copies each incoming value onto every task parameter with the same name.
                // Incoming names with no match are ignored, and task parameters absent from the
                // incoming collection keep their values. For example, an incoming item named Count
                // with value 5 sets the task's Count parameter to 5, whatever that parameter's
                // visibility.
                ObservableCollection<ParameterEntity> Entitys = value;
                foreach(var item in Entitys)
                {
                    foreach (var p in Task.parameters)
                    {
                        if(item.name == p.name)
                        {
                            p.value = item.value;
                        }
                    }
                }
                OnPropertyChanged("Parameters");
            }
        }

        public string Result
        {
            get
            {
                return result;
            }
            set
            {
                result = value;
                OnPropertyChanged("Result");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [save parameter as default value].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [save parameter as default value]; otherwise, <c>false</c>.
        /// </value>
        public bool SaveParameterAsDefaultValue
        {
            get
            {
                return this.saveParameterAsDefaultValue;
            }
            set
            {
                this.saveParameterAsDefaultValue = value;

                this.OnPropertyChanged("SaveParameterAsDefaultValue");
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Saves the parameter.
        /// </summary>
        public void SaveParameter()
        {
            // Writes the whole Task, carrying the values last copied in through Parameters, only
            // when the user chose to keep them as defaults; with the option off nothing is saved.
            if (SaveParameterAsDefaultValue && taskService != null)
            {
                taskService.SaveTaskParameters(Task);
            }
        }

        /// <summary>
        /// Begins the execute task.
        /// </summary>
        public void BeginExecuteTask()
        {
            // Only the task guid and a newly constructed TaskExecutionParameters are sent; status,
            // SQL output and the final report come back through the listener events handled below.
            if (taskExecutionService != null && Task != null)
            {
                taskExecutionService.ExecuteTask(Task.guid, new TaskExecutionParameters());
            }
        }

        public void Close()
        {
            // Disposes the channel built in the constructor. The listener still references this
            // object's handlers until UnregisterListener removes them.
            taskExecutionService.Dispose();
        }

        public void RegisterListener()
        {
            // Each call adds the handlers again, so calling this twice makes every callback run
            // twice; pair each call with one UnregisterListener.
            taskExecutionCallbackListener.TaskNotified += TaskExecutionServiceCallbackListener_TaskNotified;
            taskExecutionCallbackListener.SqlNotified += taskExecutionCallbackListener_SqlNotified;
            taskExecutionCallbackListener.TaskExecutionFinished += taskExecutionCallbackListener_TaskExecutionFinished;
        }

        private void taskExecutionCallbackListener_TaskExecutionFinished(TaskReport report)
        {
            // The exact type comparison accepts PowerShellTaskReport itself but not a type derived
            // from it; null and other report types are ignored. A match is stored on the single
            // row created in the constructor.
            if (report != null && report.GetType() == typeof(PowerShellTaskReport))
            {
                ExecutionList[0].Report = report;
            }
        }

        private void taskExecutionCallbackListener_SqlNotified(string taskName, String content)
        {
            // Each notification replaces Result with the latest content instead of appending to
            // it; the task name is not used.
            Result = content;
        }

        public void UnregisterListener()
        {
            taskExecutionCallbackListener.TaskNotified -= TaskExecutionServiceCallbackListener_TaskNotified;
            taskExecutionCallbackListener.SqlNotified -= taskExecutionCallbackListener_SqlNotified;
            taskExecutionCallbackListener.TaskExecutionFinished -= taskExecutionCallbackListener_TaskExecutionFinished;
        }

        private void TaskExecutionServiceCallbackListener_TaskNotified(string taskName, ExecutionStatus executionStatus)
        {
            // Only the two terminal outcomes are acted on. Other statuses, including Cancelled,
            // leave the row in its in-progress display and never set IsFinished; the task name is
            // not used.
            if (executionStatus == ExecutionStatus.Succeeded || executionStatus == ExecutionStatus.Failed)
            {
                ExecutionList[0].ExecutionStatus = executionStatus;
                IsFinished = true;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Channel owned by this wizard, created in the constructor and disposed by Close.
        /// </summary>
        private readonly ITaskExecutionServiceChannel taskExecutionService;

        private readonly ITaskService taskService;

        private readonly TaskExecutionCallbackListener taskExecutionCallbackListener;

        /// <summary>
        /// Holds an empty entity only until the constructor assigns the real task.
        /// </summary>
        private TaskEntity task = new TaskEntity();

        private ObservableCollection<UIPowerShellTaskItem> executionList = new ObservableCollection<UIPowerShellTaskItem>();

        private string result = string.Empty;
        private bool isFinished;

        private string welcomeMessage;

        /// <summary>
        /// Off by default, so SaveParameter persists nothing unless the user turns this on.
        /// </summary>
        private bool saveParameterAsDefaultValue = false;

        #endregion
    }

    /// <summary>
    /// One row of the execution list. Setting ExecutionStatus also recomputes StatusImage and
    /// StatusDisplayString, so those two follow the status rather than being set on their own.
    /// </summary>
    internal sealed class UIPowerShellTaskItem : RSPData
    {
        private string guid;

        private string name;

        private IconEnum statusImage;

        public string statusDisplayString;

        private ExecutionStatus executionStatus;

        private TaskReport report;

        #region Properties

        public string Guid
        {
            get
            {
                return guid;
            }
            set
            {
                guid = value;

                OnPropertyChanged("Guid");
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;

                OnPropertyChanged("Name");
            }
        }

        public IconEnum StatusImage
        {
            get
            {
                return statusImage;
            }
            set
            {
                statusImage = value;

                OnPropertyChanged("StatusImage");
            }
        }

        public string StatusDisplayString
        {
            get
            {
                return statusDisplayString;
            }
            set
            {
                statusDisplayString = value;

                OnPropertyChanged("StatusDisplayString");
            }
        }

        public ExecutionStatus ExecutionStatus
        {
            get
            {
                return executionStatus;
            }
            set
            {
                executionStatus = value;

                OnPropertyChanged("ExecutionStatus");

                // ExecutionStatus is assigned and announced first, because both helpers read the
                // property; each derived setter then raises its own change.
                StatusImage = GetDisplayImageSources();
                StatusDisplayString = GetStatusDisplayString();
            }
        }

        public TaskReport Report
        {
            get
            {
                return report;
            }
            set
            {
                report = value;

                OnPropertyChanged("Report");
            }
        }

        /// <summary>
        /// Gets the display image sources.
        /// </summary>
        /// <returns></returns>
        private IconEnum GetDisplayImageSources()
        {
            // None and any status not listed fall back to ActionRequired, while the five
            // failure-like statuses share the error icon.
            switch (ExecutionStatus)
            {
                case ExecutionStatus.None:
                    {
                        return IconEnum.ActionRequired;
                    }

                case ExecutionStatus.StartRunning:
                    {
                        return IconEnum.IconInProgress;
                    }

                case ExecutionStatus.Failed:
                case ExecutionStatus.Cancelled:
                case ExecutionStatus.CorruptionFound:
                case ExecutionStatus.DatabaseNotAvailable:
                case ExecutionStatus.DatabaseNotAccessible:
                    {
                        return IconEnum.ErrorOrWarning;
                    }

                case ExecutionStatus.Succeeded:
                    {
                        return IconEnum.CorrectIcon;
                    }
                default:
                    {
                        return IconEnum.ActionRequired;
                    }
            }
        }

        private string GetStatusDisplayString()
        {
            // Only StartRunning, Failed and Succeeded have their own text. Every other status,
            // including None, Cancelled and the database statuses, shows the pending text, even
            // where its icon is the error one.
            switch (this.ExecutionStatus)
            {
                case ExecutionStatus.StartRunning:
                    {
                        return GeneralResources.TaskResult_Text_Executing;
                    }

                case ExecutionStatus.Failed:
                    {
                        return GeneralResources.TaskResult_Text_Failed;
                    }
                case ExecutionStatus.Succeeded:
                    {
                        return GeneralResources.TaskResult_Text_Success;
                    }
                default:
                    {
                        return GeneralResources.TaskResult_Text_Pending;
                    }
            }
        }
        #endregion
    }

    /// <summary>
    /// Bindable holder for one line of log text; starts as an empty string, not null.
    /// </summary>
    public class UIRetrieveLogItem : RSPData
    {
        #region Properties

        public string DisplayString
        {
            get
            {
                return this.displayString;
            }
            set
            {
                this.displayString = value;

                this.OnPropertyChanged("DisplayString");
            }
        }

        #endregion

        #region Fields

        private string displayString = string.Empty;
        #endregion
    }
}
