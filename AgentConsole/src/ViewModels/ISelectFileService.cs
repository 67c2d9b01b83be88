/*
 * Single operation that returns a chosen file's path to view models.
 */
using System;

namespace BELTARIA.Agent.Console.ViewModels
{
    public interface ISelectFileService
    {
        string GetSelectedFilePath();
    }
}
