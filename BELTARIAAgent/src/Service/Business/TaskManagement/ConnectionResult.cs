/*
 * Carries a connection test status with an untyped payload, marked for both binary and data
 * contract serialization.
 */
using System;
using System.Runtime.Serialization;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{

    [Serializable]
    [DataContract]
    public class ConnectionResult
    {
        public ConnectionResult(TestConnectionStatus status, object data)
        {
            this.Status = status;
            this.Data = data;
        }

        [DataMember]
        public TestConnectionStatus Status { get; set; }

        /// <summary>
        /// Declared as object, so the payload's runtime type decides whether data contract
        /// serialization can handle it.
        /// </summary>
        [DataMember]
        public object Data { get; set; }
    }
}
