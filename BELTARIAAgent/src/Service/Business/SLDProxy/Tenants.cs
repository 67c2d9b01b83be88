/*
 * Holds two shapes of tenant data: a legacy form and a current form whose Customer property hides
 * the legacy one with a different type. The converting constructor copies the legacy fields across
 * and moves the legacy license file onto the customer.
 */
using BELTARIA.Agent.Service.Business.TaskManagement;

namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    public class TenantsLegacy
    {
        public LicenseFile LicenseFile { get; set; }
        public string Purpose { get; set; }
        public CompanyDatabase CompanyDatabase { get; set; }
        public CustomerLegacy Customer { get; set; }
        public ServiceUnit ServiceUnit { get; set; }

        public TenantsLegacy() {
            Purpose = string.Empty;
            LicenseFile = new LicenseFile();
        }
    }

    public class Tenants : TenantsLegacy
    {        
        public new Customer Customer { get; set; }

        public Tenants() {
            Purpose = string.Empty;
        }

        public Tenants(TenantsLegacy old) {
            this.Purpose = old.Purpose;
            // Requires the legacy customer to actually be a Customer, because the next line
            // dereferences the cast result.
            this.Customer = old.Customer as Customer;
            // The implicit base constructor has already set the tenant's own LicenseFile to a new
            // instance, and that instance stays in place; only the customer receives the legacy
            // file.
            Customer.LicenseFile = old.LicenseFile;
            this.CompanyDatabase = old.CompanyDatabase;
            this.ServiceUnit = old.ServiceUnit;            
        }
    }
}
