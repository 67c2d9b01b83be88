/*
 * Minimal data holder pairing an integer ID with a name.
 */
namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    public class CommonDatabase
    {
        public int ID { get; set; }
        public string Name { get; set; }

    }
}
