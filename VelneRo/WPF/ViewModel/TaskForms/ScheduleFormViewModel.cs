/*
 * Copies a task's schedule between the current TaskHelper task and a ScheduleForm's check boxes,
 * radio buttons and text boxes. UpdateData(true) builds task.Schedule from the controls, or drops
 * it. UpdateData(false) sets every control from the schedule and disables the page for manual-only
 * tasks. In both directions, DayBoxes pairs the weekday check boxes with eDays values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.WPF.TaskForms;

namespace BELTARIA.Studio.WPF.ViewModel.TaskForms
{
    /// <summary>
    /// Moves the task's schedule (recurrence, its unit and weekdays) between the task and the
    /// Schedule page. Weekdays are stored as eDays numbers.
    /// </summary>
    public class ScheduleFormViewModel : BELTARIABasicViewModel
    {
        private readonly ScheduleForm form;

        public ScheduleFormViewModel(ScheduleForm form)
        {
            this.form = form;
        }

        /// <summary>
        /// A new dictionary is built on every read, pairing each eDays value with its check box.
        /// Weekly days are saved as the int value of these keys.
        /// </summary>
        private Dictionary<eDays, CheckBox> DayBoxes
        {
            get
            {
                return new Dictionary<eDays, CheckBox>
                {
                    { eDays.Sunday, form.chkSunday }, { eDays.Monday, form.chkMonday }, { eDays.Tuesday, form.chkTuesday },
                    { eDays.Wednesday, form.chkWednesday }, { eDays.Thursday, form.chkThursday }, { eDays.Friday, form.chkFriday },
                    { eDays.Saturday, form.chkSaturday }
                };
            }
        }

        public void ScheduleForm_Load()
        {
            UpdateData(false);
        }

        public bool UpdateData(bool bUpdate)
        {
            TaskEntity task = TaskHelper.Instance.Task;
            if (task == null)
            {
                return true;
            }
            if (bUpdate)
            {
                // Unchecking the schedule box discards the whole schedule on save, including its
                // days and unit.
                if (form.ckSchedule.IsChecked != true)
                {
                    task.Schedule = null;
                    return true;
                }
                // The existing schedule object is edited in place, so Daily and None keep whatever
                // RecurrenceUnit it already had.
                ScheduleEntity schedule = task.Schedule ?? new ScheduleEntity();
                // Days are cleared for every recurrence type, so only Weekly ends up with days.
                schedule.Days.Clear();
                int unit;
                // The first checked option wins, in the order hourly, daily, weekly, monthly. If
                // none is checked, the type is None.
                if (form.rdoHourly.IsChecked == true)
                {
                    schedule.RecurrenceType = RecurrenceType.Hourly;
                    // Text that is not an integer falls back to 1: "3" gives 3, while "abc" or an
                    // empty box gives 1.
                    schedule.RecurrenceUnit = int.TryParse(form.txtHourly.Text, out unit) ? unit : 1;
                }
                else if (form.rdoDaily.IsChecked == true)
                {
                    schedule.RecurrenceType = RecurrenceType.Daily;
                }
                else if (form.rdoWeekly.IsChecked == true)
                {
                    schedule.RecurrenceType = RecurrenceType.Weekly;
                    foreach (KeyValuePair<eDays, CheckBox> day in DayBoxes)
                    {
                        if (day.Value.IsChecked == true)
                            schedule.Days.Add((int)day.Key);
                    }
                }
                else if (form.rdoMonthly.IsChecked == true)
                {
                    schedule.RecurrenceType = RecurrenceType.Monthly;
                    schedule.RecurrenceUnit = int.TryParse(form.txtMonthly.Text, out unit) ? unit : 1;
                }
                else
                {
                    schedule.RecurrenceType = RecurrenceType.None;
                }
                task.Schedule = schedule;
            }
            else
            {
                ScheduleEntity schedule = task.Schedule;
                form.ckSchedule.IsChecked = schedule != null;
                // A missing schedule shows as an unchecked box with the None option selected.
                RecurrenceType type = schedule == null ? RecurrenceType.None : schedule.RecurrenceType;
                form.rdoNone.IsChecked = type == RecurrenceType.None;
                form.rdoHourly.IsChecked = type == RecurrenceType.Hourly;
                form.rdoDaily.IsChecked = type == RecurrenceType.Daily;
                form.rdoWeekly.IsChecked = type == RecurrenceType.Weekly;
                form.rdoMonthly.IsChecked = type == RecurrenceType.Monthly;
                // RecurrenceUnit is read only for the matching type, so a null schedule, whose
                // type is None, is never dereferenced here.
                form.txtHourly.Text = type == RecurrenceType.Hourly ? schedule.RecurrenceUnit.ToString() : string.Empty;
                form.txtMonthly.Text = type == RecurrenceType.Monthly ? schedule.RecurrenceUnit.ToString() : string.Empty;
                // With no schedule, every day box is cleared.
                foreach (KeyValuePair<eDays, CheckBox> day in DayBoxes)
                    day.Value.IsChecked = schedule != null && schedule.Days.Contains((int)day.Key);
                // A task that only runs when started by hand has no schedule.
                form.IsEnabled = task.ExecutionMode != ExecutionModeType.ManualOnly;
            }
            return true;
        }
    }
}
