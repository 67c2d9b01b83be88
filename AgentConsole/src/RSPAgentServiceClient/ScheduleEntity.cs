using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Diagnostics;

namespace BELTARIA.Agent.Console.RSPAgentServiceClient
{
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [Serializable]
    [DataContract(Name="ScheduleEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class ScheduleEntity : BELTARIA.Agent.Console.RSPAgentServiceClient.DBEntity
    {
        private int monthlyDay;
        private ObservableCollection<int> weeklyDays;
        private int hourlyValue, minutelyValue;
        private bool initialized;
        private ObservableCollection<int> daysField;
        private DateTime rangeEndField;
        private DateTime rangeStartField;
        private RecurrenceType recurrenceTypeField;
        private int recurrenceUnitField;
        private DateTime startTimeField;
        private string systemNumberField;
        private int taskIDField;

        public int MonthlyDay
        {
            get
            {
                Initialize();
                return monthlyDay;
            }
            set { Initialize(); monthlyDay = value; }
        }
        public ObservableCollection<int> WeeklyDays
        {
            get
            {
                Initialize();
                return weeklyDays;
            }
            set { Initialize(); weeklyDays = value; }
        }
        public int HourlyValue
        {
            get
            {
                Initialize();
                return hourlyValue;
            }
            set { Initialize(); hourlyValue = value; }
        }
        public int MinutelyValue
        {
            get
            {
                Initialize();
                return minutelyValue;
            }
            set { Initialize(); minutelyValue = value; }
        }

        private void Initialize()
        {
            if (!initialized)
            {
                minutelyValue = 5;
                hourlyValue = 1;
                monthlyDay = 1;
                weeklyDays = new ObservableCollection<int>();
                switch (recurrenceType)
                {
                    case RecurrenceType.Minutely:
                        minutelyValue = recurrenceUnit;
                        break;
                    case RecurrenceType.Hourly:
                        hourlyValue = recurrenceUnit;
                        break;
                    case RecurrenceType.Monthly:
                        if (days != null && days.Count > 0)
                            monthlyDay = days[0];
                        break;
                    case RecurrenceType.Weekly:
                        weeklyDays = days;
                        break;
                }
                initialized = true;
            }
        }
        public RecurrenceType Type
        {
            get
            {
                Initialize();
                return recurrenceType;
            }
            set { recurrenceType = value; }
        }
        [DataMember(IsRequired=true)]
        public ObservableCollection<int> days {
            get {
                return this.daysField;
            }
            set {
                if ((object.ReferenceEquals(this.daysField, value) != true)) {
                    this.daysField = value;
                    this.RaisePropertyChanged("days");
                }
            }
        }

        [DataMember(IsRequired=true)]
        public System.DateTime rangeEnd {
            get {
                return this.rangeEndField;
            }
            set {
                if ((this.rangeEndField.Equals(value) != true)) {
                    this.rangeEndField = value;
                    this.RaisePropertyChanged("rangeEnd");
                }
            }
        }

        [DataMember(IsRequired=true)]
        public System.DateTime rangeStart {
            get {
                return this.rangeStartField;
            }
            set {
                if ((this.rangeStartField.Equals(value) != true)) {
                    this.rangeStartField = value;
                    this.RaisePropertyChanged("rangeStart");
                }
            }
        }

        [DataMember(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.RecurrenceType recurrenceType {
            get {
                return this.recurrenceTypeField;
            }
            set {
                if ((this.recurrenceTypeField.Equals(value) != true)) {
                    this.recurrenceTypeField = value;
                    this.RaisePropertyChanged("recurrenceType");
                }
            }
        }

        [DataMember(IsRequired=true)]
        public int recurrenceUnit {
            get {
                return this.recurrenceUnitField;
            }
            set {
                if ((this.recurrenceUnitField.Equals(value) != true)) {
                    this.recurrenceUnitField = value;
                    this.RaisePropertyChanged("recurrenceUnit");
                }
            }
        }

        [DataMember(IsRequired=true)]
        public System.DateTime startTime {
            get {
                return this.startTimeField;
            }
            set {
                if ((this.startTimeField.Equals(value) != true)) {
                    this.startTimeField = value;
                    this.RaisePropertyChanged("startTime");
                }
            }
        }

        [DataMember(IsRequired=true)]
        public string systemNumber {
            get {
                return this.systemNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.systemNumberField, value) != true)) {
                    this.systemNumberField = value;
                    this.RaisePropertyChanged("systemNumber");
                }
            }
        }

        [DataMember(IsRequired=true)]
        public int taskID {
            get {
                return this.taskIDField;
            }
            set {
                if ((this.taskIDField.Equals(value) != true)) {
                    this.taskIDField = value;
                    this.RaisePropertyChanged("taskID");
                }
            }
        }
    }
}
