/*
 * Three message-display operations for view models, differing only in severity.
 */
using System;

namespace BELTARIA.Agent.Console.ViewModels
{
    public interface IMessageService
    {
        void ShowWarning(string msg);
        void ShowInfo(string msg);
        void ShowError(string msg);
    }
}
