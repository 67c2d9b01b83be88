using System.Collections.Generic;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.Tasks
{
    /// <summary>
    /// The context of a running database task: the companies it runs on.
    /// </summary>
    class DatabaseTaskExecutionContext : TaskExecutionContext
    {
        private readonly List<CompanyEntity> companies = new List<CompanyEntity>();

        public List<CompanyEntity> Companies
        {
            get { return companies; }
        }
    }
}
