using System.Collections.Generic;
using BELTARIA.Agent.Service.Business.TaskManagement;

namespace BELTARIA.Agent.Service.Business.Utilities
{
    /// <summary>
    /// This is a class on business layer that has
    /// 1) Multiple Companies Flag 
    /// 2) System Number
    /// </summary>
    public class SystemNumberObject
    {
        public string SystemNumber { get { return systemNumber; } }
        public string InstallationNumber { get { return installationNumber; } }
        public List<int> Companies { get { return companies; } }

        /// <summary>
        /// system number on SAX is generic '*' if no system number is provided
        /// </summary>
        public bool IsGeneric
        {
            get { return systemNumber.Equals("*"); }
        }

        /// <summary>
        /// The system number is a special SN binding at agent level on Client side
        /// </summary>
        public bool IsAgentLevel
        {
            get { return systemNumber.Equals(AgentController.Current.GetAgentLevelSystemNumber(true)); }
        }

#region Constructors

        private string systemNumber = null;
        private string installationNumber = null;
        private readonly List<int> companies = new List<int>();

        public SystemNumberObject(string systemNumber, string installationNum) :this(systemNumber, installationNum, 0)
        {
        }

        public SystemNumberObject(string systemNumber, string installationNum,  int companyId)
        {
            installationNumber = installationNum;
            this.systemNumber = systemNumber;

            if (companyId != 0)
                companies.Add(companyId);
        }

#endregion


        /// <summary>
        /// get the hash code of system number
        /// </summary>
        public override int GetHashCode()
        {
            if (systemNumber == null)
                return 0;
            else
                return systemNumber.GetHashCode();
        }

        /// <summary>
        /// Equal if two objects have same system number.
        /// </summary>
        public override bool Equals(object obj)
        {
            SystemNumberObject p = obj as SystemNumberObject;

            return (p != null) && (p.systemNumber == this.systemNumber);
        }

        /// <summary>
        /// display system number
        /// </summary>
        public override string ToString()
        {
            return this.systemNumber;
        }
        
        /// <summary>
        /// Check if two system number AreEqual
        /// All Agent SN and Empty SN are the same.
        /// </summary>
        /// <param name="strSN1"></param>
        /// <param name="strSN2"></param>
        /// <returns></returns>
        public static bool AreSNEqual(string strSN1, string strSN2)
        {
            // if they are NULL, they are NOT equal
            if (strSN1 == null || strSN2 == null)
                return false;
            else if (strSN1 == strSN2)
                return true;
            else
            {
                string strSNAgent = AgentController.Current.GetAgentLevelSystemNumber(true);
                // if one of them are Agent level sn and the other one is empty sn, they are equal too.
                if (
                    ((strSNAgent.Equals(strSN1) && strSN2 == string.Empty)
                     || (strSN1 == string.Empty && strSNAgent.Equals(strSN2))))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
