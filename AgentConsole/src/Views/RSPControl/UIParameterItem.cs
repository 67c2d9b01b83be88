/*
 * Wraps a ParameterEntity as a bindable item for a parameter editor. The constructor calls
 * PrepareData, which derives a display name, a constraint kind, a list of allowed values and boxed
 * min/max bounds from the entity's type and constraint text. The date and time pickers write back
 * through SelectedDate and TimePickerValue, each of which rewrites the entity's value string.
 * IsValid later checks that value against the state PrepareData stored, so the boxed bound types
 * chosen there must match the unboxing casts in IsValid.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using JalteVel;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Console.Views.RSPControl
{
    public class UIParameterItem : RSPData
    {
        /// <summary>
        /// Display name. PrepareData adds a "* " prefix for mandatory parameters.
        /// </summary>
        private string parameterName = string.Empty;
        public string ParameterName
        {
            get
            {
                return parameterName;
            }
            set
            {
                parameterName = value;
                OnPropertyChanged("ParameterName");
            }
        }

        /// <summary>
        /// Taken from the parsed constraint text, and forced to Set by SetContraints. IsValid
        /// branches on it.
        /// </summary>
        private ConstraintsType constraintsType;
        public ConstraintsType ConstraintsType
        {
            get
            {
                return constraintsType;
            }
            set
            {
                constraintsType = value;
                OnPropertyChanged("ConstraintsType");
            }
        }

        /// <summary>
        /// Holds the allowed values. These are True and False for Boolean parameters, or the items
        /// of a Set constraint. IsValid matches against them with default string equality, which is
        /// case-sensitive.
        /// </summary>
        private ObservableCollection<string> valueItems = new ObservableCollection<string>();
        public ObservableCollection<string> ValueItems
        {
            get { return valueItems; }
            set
            {
                valueItems = value;
                OnPropertyChanged("ValueItems");
            }
        }

        /// <summary>
        /// Boxed as DateTime, int, long or double to match the parameter type. The placeholder
        /// object stays when PrepareData sets no bound, as for Set constraints or string
        /// parameters.
        /// </summary>
        private object maxValue = new object();
        public object MaxValue
        {
            get
            {
                return maxValue;
            }
            set
            {
                maxValue = value;
                OnPropertyChanged("MaxValue");
            }
        }

        private object minValue = new object();
        public object MinValue
        {
            get
            {
                return minValue;
            }
            set
            {
                minValue = value;
                OnPropertyChanged("MinValue");
            }
        }

        private ParameterEntity parameterEntity = new ParameterEntity();
        public ParameterEntity ParameterEntity
        {
            set
            {
                parameterEntity = value;
                OnPropertyChanged("ParameterEntity");
            }
            get
            {
                return parameterEntity;
            }
        }

        /// <summary>
        /// The parsed literal has no time part, so this starts at midnight until PrepareData copies
        /// the entity's time of day.
        /// </summary>
        private TimeSpan timePickerValue = DateTime.Parse("2011-06-06").TimeOfDay;

        /// <summary>
        /// Always reports the current time. The setter discards its value and only raises a change
        /// notification.
        /// </summary>
        public DateTime DisplayDate
        {
            get
            {
                return DateTime.Now;
            }
            set
            {
                OnPropertyChanged("DisplayDate");
            }
        }

        private DateTime selectedDate;

        /// <summary>
        /// Replaces the date part of the entity's value and keeps its time of day. For example, a
        /// stored time of 14:30:05.250 with day D selected becomes D at 14:30:05; milliseconds are
        /// lost because only hours, minutes and seconds are copied. The stored value must parse as
        /// a date.
        /// </summary>
        public DateTime SelectedDate
        {
            get { return selectedDate; }
            set
            {
                selectedDate = value;
                DateTime dt = DateTime.Parse(this.ParameterEntity.value);
                this.ParameterEntity.value = DateUtility.ToLocalInternalString(new DateTime(value.Year, value.Month, value.Day, dt.TimeOfDay.Hours, dt.TimeOfDay.Minutes, dt.TimeOfDay.Seconds));
                OnPropertyChanged("SelectedDate");
            }
        }

        /// <summary>
        /// The counterpart of SelectedDate: it keeps the stored year, month and day and takes
        /// hours, minutes and seconds from the picked TimeSpan. Any days component of that TimeSpan
        /// is ignored.
        /// </summary>
        public TimeSpan TimePickerValue
        {
            get
            {
                return timePickerValue;
            }
            set
            {
                timePickerValue = value;
                DateTime dt = DateTime.Parse(this.ParameterEntity.value);
                this.ParameterEntity.value = DateUtility.ToLocalInternalString(new DateTime(dt.Year, dt.Month, dt.Day, value.Hours, value.Minutes, value.Seconds));
                OnPropertyChanged("TimePickerValue");
            }
        }

        /// <summary>
        /// Setting ParameterEntity first raises its change notification. PrepareData then reads the
        /// entity to fill every derived property.
        /// </summary>
        public UIParameterItem(ParameterEntity entity)
        {
            this.ParameterEntity = entity;
            PrepareData();
        }

        /// <summary>
        /// Set the constraints type is Set 
        /// </summary>
        private void SetContraints(SetConstraints constraints)
        {
            // A null constraint leaves ConstraintsType and ValueItems as they were.
            if (constraints != null)
            {
                this.ConstraintsType = ConstraintsType.Set;
                // Replaces the collection instance instead of adding to it, so bound lists follow
                // through the ValueItems notification.
                this.ValueItems = constraints.Items;
            }
        }

        private void PrepareData()
        {
            // With no entity the defaults remain: an empty name, an empty ValueItems and
            // placeholder bounds.
            if (this.ParameterEntity == null)
            {
                return;
            }

            if (this.ParameterEntity.userInterposal == UserInterposalType.Mandatory)
            {
                this.ParameterName = "* " + this.ParameterEntity.name;
            }
            else
            {
                this.ParameterName = this.ParameterEntity.name;
            }

            // This generic parse only decides the kind. The type cases below build a
            // SetConstraints or RangeConstraints from the same text to get the details.
            ValueConstraints constraints = new ValueConstraints(this.ParameterEntity.constraints);
            this.ConstraintsType = constraints.Type;

            switch (this.ParameterEntity.type)
            {
                // Boolean parameters always offer True and False whatever the constraint kind.
                // Only a Set constraint makes IsValid check the value against them.
                case ParameterType.Boolean:
                    ValueItems.Add("True");
                    ValueItems.Add("False");
                    break;
                case ParameterType.DateTime:
                    if (constraints.Type == ConstraintsType.Set)
                    {
                        SetContraints(new SetConstraints(this.ParameterEntity.constraints));
                    }
                    else
                    {
                        // Both setters rebuild the entity value from itself, so after these two
                        // steps the value is rewritten through ToLocalInternalString without its
                        // milliseconds. The stored value must already parse as a date.
                        this.SelectedDate = DateTime.Parse(this.ParameterEntity.value);
                        this.TimePickerValue = DateTime.Parse(this.ParameterEntity.value).TimeOfDay;
                        // With no constraint, the date bounds span the whole DateTime range. Any
                        // other non-Set kind is treated as Range, and From and To must then parse
                        // as dates.
                        if (constraints.Type == ConstraintsType.None)
                        {
                            this.MinValue = DateTime.MinValue;
                            this.MaxValue = DateTime.MaxValue;
                        }
                        else
                        {
                            RangeConstraints rangeConstraints = new RangeConstraints(this.ParameterEntity.constraints);
                            this.MinValue = DateTime.Parse(rangeConstraints.From);
                            this.MaxValue = DateTime.Parse(rangeConstraints.To);
                        }
                    }
                    break;
                case ParameterType.Int:
                    {
                        if (constraints.Type == ConstraintsType.Set)
                        {
                            SetContraints(new SetConstraints(this.ParameterEntity.constraints));
                        }
                        else if (constraints.Type == ConstraintsType.None)
                        {
                            // The bounds are boxed as int here, which IsValid relies on when it
                            // unboxes with (int).
                            this.MinValue = int.MinValue;
                            this.MaxValue = int.MaxValue;
                        }
                        else
                        {
                            RangeConstraints rangeConstraints = new RangeConstraints(this.ParameterEntity.constraints);
                            // int.Parse throws if the range text lacks From or To, because those
                            // getters then return an empty string.
                            this.MinValue = int.Parse(rangeConstraints.From);
                            this.MaxValue = int.Parse(rangeConstraints.To);
                        }
                    }
                    break;
                case ParameterType.Long:
                    {
                        if (constraints.Type == ConstraintsType.Set)
                        {
                            SetContraints(new SetConstraints(this.ParameterEntity.constraints));
                        }
                        else if (constraints.Type == ConstraintsType.None)
                        {
                            // Boxed as long to match the (long) unboxing in IsValid.
                            this.MaxValue = long.MaxValue;
                            this.MinValue = long.MinValue;
                        }
                        else
                        {
                            RangeConstraints rangeConstraints = new RangeConstraints(this.ParameterEntity.constraints);
                            this.MinValue = long.Parse(rangeConstraints.From);
                            this.MaxValue = long.Parse(rangeConstraints.To);
                        }
                    }
                    break;
                case ParameterType.Double:
                    {
                        if (constraints.Type == ConstraintsType.Set)
                        {
                            SetContraints(new SetConstraints(this.ParameterEntity.constraints));
                        }
                        else if (constraints.Type == ConstraintsType.None)
                        {
                            // Boxed as double to match the (double) unboxing in IsValid.
                            this.MaxValue = double.MaxValue;
                            this.MinValue = double.MinValue;
                        }
                        else
                        {
                            RangeConstraints rangeConstraints = new RangeConstraints(this.ParameterEntity.constraints);
                            // Using ParseOrdinalDoubleString to avoid exception when using parse in culture.
                            this.MinValue = BELTARIA.Agent.Common.Utilities.Utility.ParseOrdinalDoubleString(rangeConstraints.From);
                            this.MaxValue = BELTARIA.Agent.Common.Utilities.Utility.ParseOrdinalDoubleString(rangeConstraints.To);
                        }
                    }
                    break;
                // String and other types get no bounds. Only a Set constraint fills ValueItems for
                // them.
                default:
                    if (constraints.Type == ConstraintsType.Set)
                    {
                        SetContraints(new SetConstraints(this.ParameterEntity.constraints));
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns whether the entity's current value meets the mandatory flag and the stored
        /// constraint. Mandatory and range failures show an error box before returning false, while
        /// a Set mismatch returns false without a message.
        /// </summary>
        public bool IsValid()
        {
            //Some parameters are mandatory and not none string
            if (this.ParameterEntity.userInterposal == UserInterposalType.Mandatory)
            {
                // An empty value passes here for optional parameters and is then judged only by
                // the constraint checks.
                if (string.IsNullOrEmpty(this.ParameterEntity.value))
                {
                    BELTARIAMessageBox.ShowError(ResourceHelper.Instance.FormatResourceString(GeneralResources.Config_Error_MandatoryParam));
                    return false;
                }
            }

            if (this.ConstraintsType == Views.RSPControl.ConstraintsType.Set)
            {
                // For example, ValueItems {"A","B"} accepts "A" but rejects "a" and the empty
                // string.
                return this.ValueItems.Contains(this.ParameterEntity.value);
            }
            else if (this.ConstraintsType == Views.RSPControl.ConstraintsType.Range)
            {
                if (this.ParameterEntity.type == ParameterType.Int ||
                    this.ParameterEntity.type == ParameterType.Double ||
                    this.ParameterEntity.type == ParameterType.DateTime ||
                    this.ParameterEntity.type == ParameterType.Long)
                {
                    switch (this.ParameterEntity.type)
                    {
                        case ParameterType.DateTime:
                            // These start at the current time so the error message has printable
                            // bounds if a cast below throws.
                            DateTime max = DateTime.Now;
                            DateTime min = DateTime.Now;
                            DateTime value = DateTime.Now;
                            try
                            {
                                max = (DateTime)this.MaxValue;
                                min = (DateTime)this.MinValue;
                                value = DateTime.Parse(this.ParameterEntity.value);
                                // Both bounds are exclusive: a value equal to min or max fails, as
                                // does text that will not parse.
                                if (min < value && value < max)
                                {
                                    return true;
                                }
                            }
                            catch
                            {
                            }

                            // Reached both for out-of-range values and for any exception swallowed
                            // above. The message shows whichever bounds were read before the
                            // failure.
                            string dateMsg = string.Format(BELTARIA.Agent.Console.Globalization.GeneralResources.Val_Error_ValueRange, DateUtility.ToLocalLongFullDisplayString(min), DateUtility.ToLocalLongFullDisplayString(max));
                            BELTARIAMessageBox.ShowError(dateMsg);
                            return false;
                        case ParameterType.Int:
                            // If unboxing MaxValue throws, the message shows these zero defaults.
                            int intMax = 0;
                            int intMin = 0;
                            int intvalue = 0;
                            try
                            {
                                intMax = (int)this.MaxValue;
                                intMin = (int)this.MinValue;
                                intvalue = int.Parse(this.ParameterEntity.value);
                                // For example, with Range 1 to 10, the value 5 passes, while 1, 10
                                // and "abc" all fall through to the error.
                                if (intMin < intvalue && intvalue < intMax)
                                {
                                    return true;
                                }
                            }
                            catch
                            {
                            }
                            string intMsg = string.Format(BELTARIA.Agent.Console.Globalization.GeneralResources.Val_Error_ValueRange, intMin, intMax);
                            BELTARIAMessageBox.ShowError(intMsg);
                            return false;
                        case ParameterType.Long:
                            long longMax = 0;
                            long longMin = 0;
                            long longvalue = 0;
                            try
                            {
                                longMax = (long)this.MaxValue;
                                longMin = (long)this.MinValue;
                                // long.Parse rejects decimals and out-of-range digits, and those
                                // also land in the catch and produce the range message.
                                longvalue = long.Parse(this.ParameterEntity.value);
                                if (longMin < longvalue && longvalue < longMax)
                                {
                                    return true;
                                }
                            }
                            catch
                            {
                            }
                            string longMsg = string.Format(BELTARIA.Agent.Console.Globalization.GeneralResources.Val_Error_ValueRange, longMin, longMax);
                            BELTARIAMessageBox.ShowError(longMsg);
                            return false;
                        case ParameterType.Double:
                            double doubleMax = 0;
                            double doubleMin = 0;
                            double doublevalue = 0;
                            try
                            {
                                doubleMax = (double)this.MaxValue;
                                doubleMin = (double)this.MinValue;
                                // Using ParseOrdinalDoubleString to avoid exception when using parse in culture.
                                doublevalue = BELTARIA.Agent.Common.Utilities.Utility.ParseOrdinalDoubleString(this.ParameterEntity.value);
                                // For example, with bounds 0.5 and 2.5, the value 2.5 fails
                                // because the comparison is strict.
                                if (doubleMin < doublevalue && doublevalue < doubleMax)
                                {
                                    return true;
                                }
                            }
                            catch
                            {

                            }
                            string doubleMsg = string.Format(BELTARIA.Agent.Console.Globalization.GeneralResources.Val_Error_ValueRange, doubleMin, doubleMax);
                            BELTARIAMessageBox.ShowError(doubleMsg);
                            return false;
                        default:
                            return true;
                    }
                }
                // A Range constraint on any type outside these four is accepted without checks.
                return true;
            }

            // With no constraint, any value passes once the mandatory check is met.
            return true;

        }
    }
}
