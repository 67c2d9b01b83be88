/*
 * Customer record whose fields, including ID, creation date and installation number, are all held
 * as strings, plus a reference to a Group.
 */
using System;

namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    public class CustomerLegacy
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public string Country { get; set; }
        public string Status { get; set; }
        public string CreationDate { get; set; }
        public string InstallationNumber { get; set; }

        public Group Group { get; set; }
    }
}
