/*
 * Holds nullable "select all" flags for several lists in one shared object that is created lazily
 * through Instance. Each property setter stores its value and then calls the base class's
 * OnPropertyChanged with the property's name, so anything listening on that name sees the change.
 * Because each flag is a bool?, it can hold true, false or null.
 */
using System;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class SelectedAllViewModel : RSPBasicViewModel
    {
        private static SelectedAllViewModel instance;

        private bool? databaseSelectedAll;

        /// <summary>
        /// This is the only flag with an explicit initial value of false. The other flags start as
        /// null.
        /// </summary>
        private bool? b1LogsSelectedAll=false;

        private bool? certificateDatabasesSelectedAll;

        private bool? taskExecutionDatabasesSelectedAll;

        private bool? initializationWizardDatabasesSelectedAll;

        private bool? addDatabasesUploadSelectedAll;

        private bool? addNewConnectionFormSelectedAll;

        /// <summary>
        /// This uses double-checked locking. The outer null test skips the lock once the instance
        /// exists. The inner test stops two threads that both saw null from each creating an
        /// instance.
        /// </summary>
        public static SelectedAllViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockobject)
                    {
                        if (instance == null)
                        {
                            instance = new SelectedAllViewModel();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// The constructor is public, so code can also create separate instances with new. Those
        /// instances keep their own flags and do not share them with Instance.
        /// </summary>
        public SelectedAllViewModel()
        {

        }
        public bool? DatabaseSelectedAll
        {
            get
            {
                return databaseSelectedAll;
            }
            set
            {
                databaseSelectedAll = value;
                OnPropertyChanged(nameof(DatabaseSelectedAll));
            }
        }
        public bool? B1LogsSelectedAll
        {
            get
            {
                return b1LogsSelectedAll;
            }
            set
            {
                b1LogsSelectedAll = value;
                OnPropertyChanged(nameof(B1LogsSelectedAll));
            }
        }
        public bool? CertificateDatabasesSelectedAll
        {
            get
            {
                return certificateDatabasesSelectedAll;
            }
            set
            {
                certificateDatabasesSelectedAll = value;
                OnPropertyChanged(nameof(CertificateDatabasesSelectedAll));
            }
        }

        public bool? TaskExecutionDatabasesSelectedAll
        {
            get
            {
                return taskExecutionDatabasesSelectedAll;
            }
            set
            {
                taskExecutionDatabasesSelectedAll = value;
                OnPropertyChanged(nameof(TaskExecutionDatabasesSelectedAll));
            }
        }

        public bool? InitializationWizardDatabasesSelectedAll
        {
            get
            {
                return initializationWizardDatabasesSelectedAll;
            }
            set
            {
                initializationWizardDatabasesSelectedAll = value;
                OnPropertyChanged(nameof(InitializationWizardDatabasesSelectedAll));
            }
        }

        public bool? AddDatabasesUploadSelectedAll
        {
            get
            {
                return addDatabasesUploadSelectedAll;
            }
            set
            {
                addDatabasesUploadSelectedAll = value;
                OnPropertyChanged(nameof(AddDatabasesUploadSelectedAll));
            }
        }

        public bool? AddNewConnectionFormSelectedAll
        {
            get
            {
                return addNewConnectionFormSelectedAll;
            }
            set
            {
                addNewConnectionFormSelectedAll = value;
                OnPropertyChanged(nameof(AddNewConnectionFormSelectedAll));
            }
        }
        /// <summary>
        /// Only the creation of the instance in Instance locks on this object. The property setters
        /// run without any locking.
        /// </summary>
        private static readonly object lockobject = new object();
    }
}
