/*
 * Contract for configuration panels that can report unsaved edits, save them and reload them.
 */
namespace BELTARIA.TaskManagement.Views.BELTARIAControl.Configuration
{
    public interface  IRSPBaseConfigurationControl
    {
        bool IsChanged();
        void SaveConfiguration();
        void LoadConfiguration();
    }
}
