/*
 * Data holder tying a database name and a company name to a version and a DatabaseInstance.
 */
using System;

namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    public class CompanyDatabase
    {
        public string Name { get; set; }
        public string CompanyName { get; set; }

       
        public string Version { get; set; }
        public DatabaseInstance DatabaseInstance { get; set; }
    }
}
