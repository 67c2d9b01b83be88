using System.Collections.Generic;
using Agent.Common.SystemLandscape;

namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    public class User
    {
        public int ID { get; set; }

        public string Status { get; set; }

        public List<SBOUserBinding> SBOUserBindings { get; set; }
    }
}
