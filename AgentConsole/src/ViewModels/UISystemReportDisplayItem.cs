namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// One line of a system task's summary: a label and its value (e.g. "New tasks" and "3").
    /// </summary>
    public class UISystemReportDisplayItem
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
