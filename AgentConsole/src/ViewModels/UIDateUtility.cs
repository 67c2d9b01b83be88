/*
 * Turns a start and end date selection into "yyyy-MM-dd" strings that span whole days: the start
 * gets 00:00:00 and the end gets 23:59:59.
 */
using System;
using System.Collections.ObjectModel;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class UIDateUtility
    {
        public enum DateType
        {
            StartDate,
            EndDate
        }

        public static ObservableCollection<string> ExchangeStartEndDateWithTime(ObservableCollection<DateTime?> selectedDates)
        {
            // The result always has two slots, indexed by DateType, and a missing date leaves its
            // slot null. The input needs at least two items, or indexing throws.
            ObservableCollection<string> resultDT = new ObservableCollection<string>() { null, null };

            //StartDate
            if (selectedDates[(int)DateType.StartDate].HasValue)
            {
                resultDT[(int)DateType.StartDate] = string.Format(@"{0} 00:00:00", selectedDates[(int)DateType.StartDate].Value.ToString("yyyy-MM-dd"));
            }

            //EndDate
            if (selectedDates[(int)DateType.EndDate].HasValue)
            {
                resultDT[(int)DateType.EndDate] = string.Format(@"{0} 23:59:59", selectedDates[(int)DateType.EndDate].Value.ToString("yyyy-MM-dd"));
            }

            return resultDT;
        }
    }
}
