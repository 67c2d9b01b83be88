/*
 * Step information that loads from an XML string and serializes back through ToXml.
 */
namespace BELTARIA.Agent.Common.Entities
{
    public interface ICurStepInformation
    {
        void Load(string xml);
        string ToXml();
    }
}
