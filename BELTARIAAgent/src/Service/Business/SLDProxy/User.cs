/*
 * A user record holding ID, status text and its SBOUserBinding list; no behavior.
 */
using System.Collections.Generic;

namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    public class User
    {
        public int ID { get; set; }

        public string Status { get; set; }

        public List<SBOUserBinding> SBOUserBindings { get; set; }
    }
}
