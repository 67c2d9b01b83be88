/*
 * Declares shared enums and delegate signatures for the task-management view models: connection
 * kinds, login outcomes, configuration pages, and callbacks for selection, database, refresh and
 * language changes.
 */
using System;

using BELTARIA.Studio.Class.Task;

namespace BELTARIA.TaskManagement.ViewModels
{
    public enum ConnectionCategory
    {
        Database ,
        WebDAV 
    }

    public enum LoginResult
    {
        Success = 0x00,
        Fail,
        UserLocked
    }

    /// <summary>
    /// The values are distinct powers of two, so pages can be combined with bitwise OR and tested
    /// with AND.
    /// </summary>
    public enum UIConfigType
    {
        General = 0x01,
        Account = 0x02,
        Database = 0x04,
        WebDAV = 0x08,
        Reporting = 0x10
    }

    public delegate void AsynLoadData();

    public delegate void OnSelectedTaskChangedEventHander(Task task);

    public delegate void OnSelectedDatabaseChangedEventHandler();

    public delegate void RefreshUIDelegate();

    public delegate void DatabaseChangedHandler();

    public delegate void LanguageChangedHandler(String language);
}
