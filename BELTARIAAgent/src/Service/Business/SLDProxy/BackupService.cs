/*
 * Plain data holder for a backup service record: an integer ID and port plus string fields for
 * name, link, description, version, status and lifecycle status.
 */
using System;

namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    public class BackupService
    {
        public int ID { get; set; }
        public int Port { get; set; }
        public string Name { get; set; }
        public string Link { get; set; }
        public string Description { get; set; }
        public string Version { get; set; }
        public string Status { get; set; }
        public string LifeCycleStatus { get; set; }
    }
}
