/*
 * Binds an ID to a user name, and equality uses the user name alone. Two bindings with different
 * IDs but the same name are equal and hash alike, for example in a HashSet.
 */
using System;
using System.Xml.Serialization;

namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    /// <summary>
    /// connection with SBO user
    /// </summary>
    [Serializable]   
    [XmlRoot("SBOUserBinding", Namespace = "RSP", IsNullable = false)]
    public class SBOUserBinding
    {
        public int ID { get; set; }
        public string SBOUsername { get; set; }

        public override bool Equals(object obj)
        {
            if (obj is SBOUserBinding)
                return this.SBOUsername == ((SBOUserBinding)obj).SBOUsername;
            else
                return false;
        }

        public override int GetHashCode()
        {
            // A null name hashes to 0, which agrees with Equals, since two null names compare
            // equal.
            return this.SBOUsername == null ? 0 : this.SBOUsername.GetHashCode();
        }
    }
}
