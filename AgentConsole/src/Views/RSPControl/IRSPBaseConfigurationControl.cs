/*
 * Contract for configuration controls that report unsaved changes and that save and load their
 * settings.
 */
using System;

namespace BELTARIA.Agent.Console.Views.RSPControl
{
    public interface IRSPBaseConfigurationControl
    {
        bool IsChanged();
        void SaveConfiguration();
        void LoadConfiguration();
    }
}
