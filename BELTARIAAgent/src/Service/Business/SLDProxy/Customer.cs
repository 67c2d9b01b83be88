/*
 * Adds a LicenseFile to the CustomerLegacy fields; the constructor creates an empty one up front.
 */
namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    public class Customer: CustomerLegacy
    {
        public LicenseFile LicenseFile { get; set; }

        public Customer()
        {
            LicenseFile = new LicenseFile();
        }
    }
}
