using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.Data
{
    /// <summary>
    /// The outcome of the consistency check of one database: the result XML of the step, whether
    /// it passed, its audit log entry and the company it was run on.
    /// </summary>
    public class BackupResultInfo
    {
        public string ResultXml { get; set; }
        public bool IsSuccess { get; set; }
        public AuditLogEntity LogEntity { get; set; }
        public CompanyEntity Company { get; set; }
    }
}
