/*
 * Entity contract with parameterless Load and Save calls.
 */
namespace BELTARIA.Agent.Common.Entities
{
    public interface IFileEntity
    {
        void Load();
        void Save();
    }
}
