using System;

namespace BELTARIA.TaskManagement.Views
{
    /// <summary>
    /// How a progress text is shown: errors in red, everything else in black.
    /// </summary>
    public enum TextType
    {
        Normal,
        Error
    }

    /// <summary>
    /// A progress bar that background jobs (WebDAV refresh, PMR settings refresh) report to.
    /// </summary>
    public interface IProgressMonitor
    {
        bool IsVisible { get; set; }
        void SetText(String text, TextType type = TextType.Normal);
        double Min { get; set; }
        double Max { get; set; }
        double Val { get; set; }
        void AddOne();
    }
}
