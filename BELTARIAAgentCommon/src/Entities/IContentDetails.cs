/*
 * Content details that round-trip through XML, report whether they were modified and expose a
 * name.
 */
namespace BELTARIA.Agent.Common.Entities
{
    public interface IContentDetails
    {
        void LoadFromXml(string xml);
        string ToXml();
        bool IsModified { get; }
        string GetContentName();
    }
}
