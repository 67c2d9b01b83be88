/*
 * Edits one date-time parameter for a form bound to its properties. The constructor works on
 * ParameterEntity.Copy of the given entity, and DatatoControl fills the bindable values from it.
 * Name, Description, Visibility, Mandatory and State read and write that entity directly. The
 * chosen date and time, the set items and the range bounds live in fields of this class. The
 * Constraints XML is read either as a Set (a Customizable attribute plus Item children) or as a
 * Range (From and To children), and the selected constraints type string drives the three
 * IsContrainst flags.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Studio.WPF.Dialog.Parameters;
using System;
using System.Collections.ObjectModel;
using System.Xml;

namespace BELTARIA.Studio.WPF.ViewModel.ParametersViewModel
{
    public class DateTimeParameterViewModel : BELTARIABasicViewModel
    {
        #region[Variable]

        public ParameterEntity Parameter { get; set; } = new ParameterEntity();
        /// <summary>
        /// ShowTypeValue sets this true only for New, and DatatoControl sets it false for Update.
        /// </summary>
        private bool isNameEnabled = true;
         //ListSet
        private bool isCustomizable;
        /// <summary>
        /// -1 means no row of the item list is selected.
        /// </summary>
        private int SelectedConstraintsListSet = -1;
        private ObservableCollection<string> ConstraintsListSet = new ObservableCollection<string>();

        //Range DataTime
        private DateTime dtpSetDate = DateTime.Now;
        /// <summary>
        /// Each range bound keeps its date part here and its time of day in the matching TimeSpan
        /// field, and the two together make the full bound.
        /// </summary>
        private DateTime dtpFromSetDate = DateTime.Now.Date;
        private DateTime dtpToSetDate = DateTime.Now.Date;
        private DateTime selectedDate = DateTime.Now;
        private TimeSpan timePickerValue = DateTime.Now.TimeOfDay;
        private TimeSpan dtpSetTime = DateTime.Now.TimeOfDay;
        private TimeSpan dtpFromSetTime = DateTime.Now.TimeOfDay;
        private TimeSpan dtpToSetTime = DateTime.Now.TimeOfDay;

        private bool isVisibilityEnabled = true;
        private ObservableCollection<string> stateItem = new ObservableCollection<string>();
        private ObservableCollection<string> constraintsTypeItem = new ObservableCollection<string>();
        /// <summary>
        /// Starts empty, so none of the three IsContrainst flags is true until DatatoControl
        /// assigns None.
        /// </summary>
        private string selectedConstraintsType = "";
        private ShowType showType;
        #endregion

        public DateTimeParameterViewModel(ParameterEntity paramEntity)
        {
            // DatatoControl runs inside the constructor, so every bindable value is filled before
            // ShowTypeValue can be assigned from outside.
            this.Parameter = ParameterEntity.Copy(paramEntity);
            this.DatatoControl();
        }


        public string Name
        {
            get { return this.Parameter.Name; }
            set
            {
                // Null or empty becomes empty; otherwise only leading whitespace is removed, so "
                // Start " is stored as "Start ".
                this.Parameter.Name = string.IsNullOrEmpty(value) ? string.Empty : value.TrimStart();
                OnPropertyChanged(nameof(Name));
            }
        }

        public bool IsNameEnabled
        {
            get { return isNameEnabled; }
            set
            {
                isNameEnabled = value;
                OnPropertyChanged(nameof(IsNameEnabled));
            }
        }


        /// <summary>
        /// Type == Set
        /// </summary>
        public bool IsContrainstSetType => selectedConstraintsType.Equals(ConstraintsType.Set.ToString());

        /// <summary>
        /// Type == Range
        /// </summary>
        public bool IsContrainstRangeType => selectedConstraintsType.Equals(ConstraintsType.Range.ToString());

        /// <summary>
        /// Type == None
        /// </summary>
        public bool IsContrainstNoneType => selectedConstraintsType.Equals(ConstraintsType.None.ToString());

        /// <summary>
        /// Wraps the private field of almost the same name and raises no change event.
        /// </summary>
        public int selectedConstraintsListSet
        {
            get { return this.SelectedConstraintsListSet; }
            set
            {
                this.SelectedConstraintsListSet = value;
            }
        }

        public bool IsCustomizable
        {
            get { return this.isCustomizable; }
            set
            {
                this.isCustomizable = value;
            }
        }

        public ObservableCollection<string> constraintsListSet
        {
            get { return this.ConstraintsListSet; }
            set
            {
                ConstraintsListSet = value;
                OnPropertyChanged(nameof(ConstraintsListSet));
            }
        }

        public DateTime DtpSetDate
        {
            get { return this.dtpSetDate; }
            set
            {
                this.dtpSetDate = value;
                OnPropertyChanged(nameof(DtpSetDate));
            }
        }
        public DateTime DtpFromSetDate
        {
            get { return this.dtpFromSetDate; }
            set
            {
                this.dtpFromSetDate = value;
                // Keeps only the date: a value at 14:30 on some day is stored as midnight of that
                // day, and the 14:30 part is held by DtpFromSetTime instead.
                this.dtpFromSetDate = dtpFromSetDate.Date;
                OnPropertyChanged(nameof(DtpFromSetDate));
            }
        }

        public DateTime DtpToSetDate
        {
            get { return this.dtpToSetDate; }
            set
            {
                this.dtpToSetDate = value;
                // Same truncation as the From bound, with the time kept in DtpToSetTime.
                this.dtpToSetDate = dtpToSetDate.Date;
                OnPropertyChanged(nameof(DtpToSetDate));
            }
        }

        public DateTime SelectedDate
        {
            get { return this.selectedDate; }
            set
            {
                this.selectedDate = value;
                OnPropertyChanged(nameof(SelectedDate));
            }
        }

        public TimeSpan TimePickerValue
        {
            get { return timePickerValue; }
            set
            {
                timePickerValue = value;
                OnPropertyChanged(nameof(TimePickerValue));
            }
        }


        public TimeSpan DtpSetTime
        {
            get { return dtpSetTime; }
            set
            {
                dtpSetTime = value;
                OnPropertyChanged(nameof(DtpSetTime));
            }
        }


        public TimeSpan DtpFromSetTime
        {
            get { return dtpFromSetTime; }
            set
            {
                dtpFromSetTime = value;
                OnPropertyChanged(nameof(DtpFromSetTime));
            }
        }


        public TimeSpan DtpToSetTime
        {
            get { return dtpToSetTime; }
            set
            {
                dtpToSetTime = value;
                OnPropertyChanged(nameof(DtpToSetTime));
            }
        }

        public string Description
        {
            get { return this.Parameter.Description; }
            set
            {
                this.Parameter.Description = value;
                OnPropertyChanged(nameof(Description));
            }
        }


        public bool IsVisibilityEnabled
        {
            get { return isVisibilityEnabled; }
            set
            {
                isVisibilityEnabled = value;
                OnPropertyChanged(nameof(IsVisibilityEnabled));
            }
        }
        
        public VisibilityType Visibility
        {
            get { return this.Parameter.Visibility; }
            set
            {
                this.Parameter.Visibility = value;
                OnPropertyChanged(nameof(Visibility));
            }
        }
        public UserInterposalType Mandatory
        {
            get { return this.Parameter.UserInterposal; }
            set
            {
                this.Parameter.UserInterposal = value;
                OnPropertyChanged(nameof(Mandatory));
            }
        }

        public ObservableCollection<string> StateItem
        {
            get
            {
                // Filled on first read with the StateType names None, Hidden and Disabled. A
                // collection assigned through the setter is filled the same way only if it is
                // empty when read.
                if (stateItem.Count == 0)
                {
                    stateItem.Add(StateType.None.ToString());
                    stateItem.Add(StateType.Hidden.ToString());
                    stateItem.Add(StateType.Disabled.ToString());
                }
                return stateItem;
            }
            set
            {
                stateItem = value;
                OnPropertyChanged(nameof(StateItem));
            }
        }
        public StateType SelectedState
        {
            get { return this.Parameter.State; }
            set
            {
                this.Parameter.State = value;
                OnPropertyChanged(nameof(SelectedState));
                // Hidden disables the visibility choice and forces Visibility to Invisible. Any
                // other state re-enables the choice without restoring the previous Visibility.
                IsVisibilityEnabled = SelectedState != StateType.Hidden ? true : false;
                if (IsVisibilityEnabled == false)
                {
                    this.Visibility = VisibilityType.Invisible;
                }
            }
        }

        public ObservableCollection<string> ConstraintsTypeItem
        {
            get {
                // Filled on first read like StateItem, here with None, Set and Range.
                if (constraintsTypeItem.Count == 0)
                {
                    constraintsTypeItem.Add(ConstraintsType.None.ToString());
                    constraintsTypeItem.Add(ConstraintsType.Set.ToString());
                    constraintsTypeItem.Add(ConstraintsType.Range.ToString());
                }
                return constraintsTypeItem; }
            set {
                constraintsTypeItem = value;
                OnPropertyChanged(nameof(ConstraintsTypeItem));
            }
        }


        public string SelectedConstraintsType
        {
            get { return selectedConstraintsType; }
            set
            {
                //先清除ListSet內容再切換
                if (selectedConstraintsType.Equals(ConstraintsType.Set.ToString()) && IsContrainstSetType)
                { this.constraintsListSet.Clear(); }

                // The check above looks only at the old value, so leaving Set, or choosing Set
                // again, empties the item list. The three flag notifications follow so bindings
                // re-read them from the new value.
                selectedConstraintsType = value;
                OnPropertyChanged(nameof(SelectedConstraintsType));
                OnPropertyChanged(nameof(IsContrainstSetType));
                OnPropertyChanged(nameof(IsContrainstRangeType));
                OnPropertyChanged(nameof(IsContrainstNoneType));
            }
        }
        public ShowType ShowTypeValue
        {
            get { return showType; }
            set { showType = value;
                // Name stays editable only for New; every other show type locks it.
                IsNameEnabled = (ShowTypeValue == ShowType.New);
            }
        }


        /// <summary>
        /// Parameter -> ConstraintsControl
        /// </summary>
        protected void DatatoControl()
        {
            // A null Parameter leaves every bound value at its field default.
            if (this.Parameter != null)
            {
                // Assigning through the property setters raises change events and applies the Name
                // trim.
                this.Name = string.IsNullOrEmpty(this.Parameter.Name) ? "" : this.Parameter.Name;
                this.Description = string.IsNullOrEmpty(this.Parameter.Description) ? "" : this.Parameter.Description;
                if (!string.IsNullOrEmpty(this.Parameter.Value) && DateTime.TryParse(this.Parameter.Value, out DateTime parsedValue))
                {
                    // DateTime.TryParse uses the current culture, so a value saved under another
                    // culture may not parse here; the defaults below are used then.
                    this.SelectedDate = parsedValue;
                    this.TimePickerValue = parsedValue.TimeOfDay;
                }
                else
                {
                    // 如果 Parameter.Value 為空，設置一個預設值
                    this.SelectedDate = DateTime.Now;
                    this.TimePickerValue = DateTime.Now.TimeOfDay;
                }

                // Visibility is loaded before State, so a stored Hidden state overrides it with
                // Invisible through the SelectedState setter.
                this.Visibility = this.Parameter.Visibility;
                this.Mandatory = this.Parameter.UserInterposal;
                this.SelectedState = this.Parameter.State;
                // Reset to None, so a parameter without constraints, or with XML matching neither
                // shape, shows no constraint.
                this.SelectedConstraintsType = ConstraintsType.None.ToString();
                
                //Set 解析可擴充性XML
                if (!string.IsNullOrEmpty(this.Parameter.Constraints))
                {
                    #region[Set]
                    // Set and Range are parsed in separate try blocks over the same XML. A failure
                    // in one keeps whatever was assigned before it, and the other block still
                    // runs.
                    try
                    {
                        XmlDocument myXmlDocument = new XmlDocument();
                        myXmlDocument.LoadXml(this.Parameter.Constraints);
                        XmlNode xmlNode = null;

                        // The switch to Set depends on this attribute alone. "True" in any letter
                        // case makes the set customizable; any other text does not.
                        xmlNode = myXmlDocument.SelectSingleNode("Set/@Customizable");
                        if (xmlNode != null)
                        {
                            this.SelectedConstraintsType = ConstraintsType.Set.ToString();
                            if (xmlNode.InnerText.ToUpper() == "TRUE")
                            {
                                this.isCustomizable = true;
                            }
                            else
                            {
                                this.isCustomizable = false;
                            }
                        }
                        
                        // Items are collected whether or not the attribute was present. Item
                        // children without Customizable therefore fill the list while the type
                        // stays None.
                        foreach (XmlNode node in myXmlDocument.SelectNodes("Set/Item"))
                        {
                            // Appends to the existing list without clearing it first.
                            ConstraintsListSet.Add(node.InnerText);
                        }
                        
                    }
                    catch (Exception e) { }
                    #endregion

                    #region[Range]

                    try
                    {
                        XmlDocument myXmlDocument = new XmlDocument();
                        myXmlDocument.LoadXml(this.Parameter.Constraints);
                        XmlNode xmlNode = null;

                        // The switch to Range depends on From alone. A To without a From fills the
                        // To bound but leaves the type unchanged.
                        xmlNode = myXmlDocument.SelectSingleNode("Range/From");
                        if (xmlNode != null)
                        {
                            this.SelectedConstraintsType = ConstraintsType.Range.ToString();
                            // DateTime.Parse throws on text it cannot read, which jumps to the
                            // catch and also skips the To bound.
                            DateTime dateTimeFrom = DateTime.Parse(xmlNode.InnerText); // 解析日期時間
                            this.DtpFromSetDate = dateTimeFrom;
                            this.DtpFromSetTime = dateTimeFrom.TimeOfDay; // 進行日期時間預設
                        }

                        xmlNode = myXmlDocument.SelectSingleNode("Range/To");
                        if (xmlNode != null)
                        {
                            DateTime dateTimeTo = DateTime.Parse(xmlNode.InnerText); // 解析日期時間
                            this.DtpToSetDate = dateTimeTo;
                            this.DtpToSetTime = dateTimeTo.TimeOfDay; // 進行日期時間預設
                        }

                    }
                    catch (Exception e) { }
                    #endregion
                }

                // This only takes effect if ShowTypeValue already equals Update when DatatoControl
                // runs.
                if (this.ShowTypeValue == ShowType.Update)
                {
                    this.IsNameEnabled = false;
                }
            }
        }
    }
}
