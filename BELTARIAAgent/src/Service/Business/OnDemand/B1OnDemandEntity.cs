/*
 * Builds a License_Allocation XML report from the license files, customers and tenants that the
 * SLD manager returns in one call. Each license file becomes a License_file element with its
 * install number, system data and modules. Each module lists its capacity and, under Customers,
 * every customer whose group users hold SBO bindings assigned to that module. Per-customer counts
 * are recomputed for every module by matching SBO user names against the file's license
 * assignments for that module type. Tenants decide only whether a customer is reported as
 * Productive or Testing. The document is built in memory and returned without being saved.
 */
using BELTARIA.Agent.Service.Business.TaskManagement;
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Service.Business.SLDProxy;
using System.Xml;
using System.Linq;

namespace BELTARIA.Agent.Service.Business.OnDemand
{
    public class B1OnDemandEntity
    {
        /// <summary>
        /// Stateless apart from AgentController.Current: each call fetches fresh data and returns a
        /// new document whose root, License_Allocation, has one General child and one Licenses
        /// child.
        /// </summary>
        public static XmlDocument ToXml()
        {
            bool bIsEnable = AgentController.Current.SLDConfig.SLDEnable;
            List<LicenseFile> licenseLiles;
            List<Customer> sboUserbindings;
            List<Tenants> tenants;
            // The three out lists are filled together by one call. licenseLiles drives the outer
            // loop, sboUserbindings holds the Customer records matched per module, and tenants is
            // used only for Customer_type.
            AgentController.Current.GetManager<SLDManager>().GetLicenseSelloutInfo(out licenseLiles, out sboUserbindings, out tenants);
            XmlDocument stepXml = new XmlDocument();
            XmlNode nodeLicenseAllocation = stepXml.CreateElement("License_Allocation");
            stepXml.AppendChild(nodeLicenseAllocation);
            XmlElement generalElement = stepXml.CreateElement("General");
            XmlAttribute createdOnAttr = stepXml.CreateAttribute("Created_on");
            // DateTime.Now gives local time, and ToString without arguments uses the current
            // culture, so the Created_on text depends on the machine's settings.
            createdOnAttr.Value = DateTime.Now.ToString();
            generalElement.Attributes.Append(createdOnAttr);
            nodeLicenseAllocation.AppendChild(generalElement);
            XmlElement licensesElement = stepXml.CreateElement("Licenses");
            // Licenses is appended to the root only after this loop, so with no license files the
            // report still holds an empty Licenses element.
            foreach (LicenseFile licenseFile in licenseLiles)
            {
                //License_file
                XmlElement licenseFileElement = stepXml.CreateElement("License_file");
                XmlAttribute installNumAttr = stepXml.CreateAttribute("Install_num");
                installNumAttr.Value = licenseFile.InstallationNumber;
                licenseFileElement.Attributes.Append(installNumAttr);

                XmlElement systemNumberElement = stepXml.CreateElement("System_number");
                systemNumberElement.InnerText = licenseFile.SystemNumber;
                licenseFileElement.AppendChild(systemNumberElement);
                XmlElement versionElement = stepXml.CreateElement("Version");
                versionElement.InnerText = licenseFile.Version;
                licenseFileElement.AppendChild(versionElement);
                XmlElement expirationDateElement = stepXml.CreateElement("Expiration_date");
                expirationDateElement.InnerText = licenseFile.ExpirationDate;
                licenseFileElement.AppendChild(expirationDateElement);
                XmlElement localizationElement = stepXml.CreateElement("Localization");
                localizationElement.InnerText = licenseFile.Localization;
                licenseFileElement.AppendChild(localizationElement);

                // HW_Key_Number is emitted only when a license server is attached; otherwise the
                // element is absent rather than empty.
                if (licenseFile.LicenseServer != null)
                {
                    XmlElement hwKeyNumElement = stepXml.CreateElement("HW_Key_Number");
                    hwKeyNumElement.InnerText = licenseFile.LicenseServer.HardwareKey;
                    licenseFileElement.AppendChild(hwKeyNumElement);
                }

                //Modules
                XmlElement modulesElement = stepXml.CreateElement("Modules");
                foreach (LicenseModule lm in licenseFile.LicenseModules)
                {
                    //Module
                    XmlElement moduleElement = stepXml.CreateElement("Module");
                    XmlAttribute nameAttr = stepXml.CreateAttribute("Name");
                    nameAttr.Value = lm.Description;
                    moduleElement.Attributes.Append(nameAttr);
                    XmlElement beginElement = stepXml.CreateElement("Begin");
                    beginElement.InnerText = lm.StartDate.ToString();
                    moduleElement.AppendChild(beginElement);
                    XmlElement expirationElement = stepXml.CreateElement("Expiration");
                    expirationElement.InnerText = lm.ExpirationDate.ToString();
                    moduleElement.AppendChild(expirationElement);
                    XmlElement swProductNameElement = stepXml.CreateElement("SW_Product_Name");
                    swProductNameElement.InnerText = lm.Type.ToString();
                    moduleElement.AppendChild(swProductNameElement);
                    XmlElement swProductTextElement = stepXml.CreateElement("SW_Product_Text");
                    swProductTextElement.InnerText = lm.Description.ToString();
                    moduleElement.AppendChild(swProductTextElement);
                    XmlElement swProductLimitElement = stepXml.CreateElement("SW_Product_Limit");
                    swProductLimitElement.InnerText = lm.Total.ToString();
                    moduleElement.AppendChild(swProductLimitElement);
                    XmlElement numOfAllocatedElement = stepXml.CreateElement("Number_of_allocated_licenses");
                    // The allocated count is derived rather than stored: a module with Total 10
                    // and Available 3 reports 7 allocated and 3 unallocated.
                    numOfAllocatedElement.InnerText = (lm.Total - lm.Available).ToString();
                    moduleElement.AppendChild(numOfAllocatedElement);
                    XmlElement numOfUnallocatedElement = stepXml.CreateElement("Number_of_unallocated_licenses");
                    numOfUnallocatedElement.InnerText = lm.Available.ToString();
                    moduleElement.AppendChild(numOfUnallocatedElement);

                    //Customer 
                    XmlElement customersElement = stepXml.CreateElement("Customers");
                    // Only assignments for this module's type count toward a customer. Distinct
                    // drops repeats as the assignment type's equality defines them, and the list
                    // is built once per module rather than once per customer.
                    var licenseAssigments = licenseFile.LicenseAssignments.Where(la => la.ModuleType == lm.Type).Distinct().ToList();

                    foreach (var c in sboUserbindings)
                    {
                        // Flattens every binding of every user in the customer's group. The count
                        // is how many of these bindings have a user name found among the module's
                        // assignments, so two bindings with the same name both count.
                        List<SBOUserBinding> sboLicenseList = c.Group.Users.SelectMany(u => u.SBOUserBindings).Distinct().ToList();
                        int moduleLicenseUsed = 0;
                        sboLicenseList.ForEach(sboUser =>
                        {
                            if (licenseAssigments.Any(lAssingment => lAssingment.SBOUsername == sboUser.SBOUsername))
                            {
                                moduleLicenseUsed++;
                            }
                        });

                        // Customers with no matching binding are left out, so Customers may be
                        // empty but is still appended to the module.
                        if (moduleLicenseUsed == 0)
                        {
                            continue;
                        }

                        //customer
                        XmlElement customerElement = stepXml.CreateElement("Customer");
                        XmlElement cIdElement = stepXml.CreateElement("ID");
                        cIdElement.InnerText = c.ID;
                        customerElement.AppendChild(cIdElement);
                        XmlElement cNameElement = stepXml.CreateElement("Name");
                        cNameElement.InnerText = c.Name;
                        customerElement.AppendChild(cNameElement);
                        XmlElement cAllocated_licenses = stepXml.CreateElement("Allocated_licenses");
                        cAllocated_licenses.InnerText = moduleLicenseUsed.ToString();
                        customerElement.AppendChild(cAllocated_licenses);
                        XmlElement cCustomer_type = stepXml.CreateElement("Customer_type");
                        // Productive when any tenant of this customer has Purpose exactly
                        // "Productive", compared case-sensitively; any other purpose, or no tenant
                        // at all, yields Testing.
                        cCustomer_type.InnerText = tenants.Any(tenant => tenant.Customer.ID == c.ID && tenant.Purpose == "Productive") ? "Productive" : "Testing";
                        customerElement.AppendChild(cCustomer_type);
                        customersElement.AppendChild(customerElement);
                    }
                    moduleElement.AppendChild(customersElement);
                    modulesElement.AppendChild(moduleElement);
                }

                licenseFileElement.AppendChild(modulesElement);
                licensesElement.AppendChild(licenseFileElement);
            }
            nodeLicenseAllocation.AppendChild(licensesElement);
            return stepXml;
        }
    }
}
