/*
 * Bundles the inputs for a task run: an entry number, database ids, a full-backup flag, string
 * settings and companies, all sent across the service boundary as a data contract.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace BELTARIA.Agent.Services
{
    /// <summary>
    /// This repeats ServiceConstants.ServiceNamespace as a literal, so changing one does not change
    /// the other.
    /// </summary>
    [DataContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public class TaskExecutionParameters
    {
        /// <summary>
        /// The data-contract serializer builds instances without running field initializers, so
        /// members missing from a message come back as 0, false or null, not these defaults.
        /// </summary>
        private int entry = 0;
        private List<int> databaseList = new List<int>();
        private bool fullBackup = true;
        private IDictionary<string, string> parameters = new Dictionary<string, string>();
        private System.Collections.Hashtable objParameters = new System.Collections.Hashtable();
        private IList<BELTARIA.Agent.Common.Entities.CompanyEntity> companyList = new List<BELTARIA.Agent.Common.Entities.CompanyEntity>();

        [DataMember]
        public int Entry
        {
            get { return entry; }
            set { entry = value; }
        }

        [DataMember]
        public List<int> DatabaseList
        {
            get { return databaseList; }
            set { databaseList = value; }
        }

        [DataMember]
        public bool FullBackup
        {
            get { return fullBackup; }
            set { fullBackup = value; }
        }

        [DataMember]
        public IDictionary<string, string> Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        [DataMember]
        public IList<BELTARIA.Agent.Common.Entities.CompanyEntity> CompanyList
        {
            get { return companyList; }
            set { companyList = value; }
        }

        /// <summary>
        /// It has no DataMember, so it is not serialized and is null on a deserialized instance.
        /// </summary>
        public System.Collections.Hashtable ObjParameters
        {
            get { return objParameters; }
            set { objParameters = value; }
        }

    }
}
