
/*
 * Days numbered 0 (Sunday) to 6 (Saturday), matching System.DayOfWeek.
 */
namespace BELTARIA.Studio.WPF.ViewModel.TaskForms
{
    public enum eDays
    {
        Sunday = 0, //必须这样定义，条件需要用到才行
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
    }
}
