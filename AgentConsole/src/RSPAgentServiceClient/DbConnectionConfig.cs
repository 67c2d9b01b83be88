using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.Diagnostics;

namespace BELTARIA.Agent.Console.RSPAgentServiceClient
{
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [Serializable]
    [DataContract(Name="DbConnectionConfig", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class DbConnectionConfig : BELTARIA.Agent.Console.RSPAgentServiceClient.ConfigEntity
    {
        private string instanceName;
        private string hanaInstanceField;
        private string keystoreField;
        private string passwordField;
        private string serverField;
        private string sslHostNameField;
        private string tenantField;
        private bool tlsEnabledField;
        private string tlsKeyField;
        private DbServerType typeField;
        private bool useTrustedConnectionField;
        private string userNameField;
        public string InstanceName
        {
            get { return instanceName; }
            set
            {
                instanceName = value;
                this.RaisePropertyChanged("InstanceName");
            }
        }
        [DataMember(IsRequired=true)]
        public string hanaInstance {
            get {
                return this.hanaInstanceField;
            }
            set {
                if ((object.ReferenceEquals(this.hanaInstanceField, value) != true)) {
                    this.hanaInstanceField = value;
                    this.RaisePropertyChanged("hanaInstance");
                }
            }
        }

        [DataMember(IsRequired=true)]
        public string keystore {
            get {
                return this.keystoreField;
            }
            set {
                if ((object.ReferenceEquals(this.keystoreField, value) != true)) {
                    this.keystoreField = value;
                    this.RaisePropertyChanged("keystore");
                }
            }
        }

        [DataMember(IsRequired=true)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                if ((object.ReferenceEquals(this.passwordField, value) != true)) {
                    this.passwordField = value;
                    this.RaisePropertyChanged("password");
                }
            }
        }

        [DataMember(IsRequired=true)]
        public string server {
            get {
                return this.serverField;
            }
            set {
                if ((object.ReferenceEquals(this.serverField, value) != true)) {
                    this.serverField = value;
                    this.RaisePropertyChanged("server");
                }
            }
        }

        [DataMember(IsRequired=true)]
        public string sslHostName {
            get {
                return this.sslHostNameField;
            }
            set {
                if ((object.ReferenceEquals(this.sslHostNameField, value) != true)) {
                    this.sslHostNameField = value;
                    this.RaisePropertyChanged("sslHostName");
                }
            }
        }

        [DataMember(IsRequired=true)]
        public string tenant {
            get {
                return this.tenantField;
            }
            set {
                if ((object.ReferenceEquals(this.tenantField, value) != true)) {
                    this.tenantField = value;
                    this.RaisePropertyChanged("tenant");
                }
            }
        }

        [DataMember(IsRequired=true)]
        public bool tlsEnabled {
            get {
                return this.tlsEnabledField;
            }
            set {
                if ((this.tlsEnabledField.Equals(value) != true)) {
                    this.tlsEnabledField = value;
                    this.RaisePropertyChanged("tlsEnabled");
                }
            }
        }

        [DataMember(IsRequired=true)]
        public string tlsKey {
            get {
                return this.tlsKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.tlsKeyField, value) != true)) {
                    this.tlsKeyField = value;
                    this.RaisePropertyChanged("tlsKey");
                }
            }
        }

        [DataMember(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.DbServerType type {
            get {
                return this.typeField;
            }
            set {
                if ((this.typeField.Equals(value) != true)) {
                    this.typeField = value;
                    this.RaisePropertyChanged("type");
                }
            }
        }

        [DataMember(IsRequired=true)]
        public bool useTrustedConnection {
            get {
                return this.useTrustedConnectionField;
            }
            set {
                if ((this.useTrustedConnectionField.Equals(value) != true)) {
                    this.useTrustedConnectionField = value;
                    this.RaisePropertyChanged("useTrustedConnection");
                }
            }
        }

        [DataMember(IsRequired=true)]
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                if ((object.ReferenceEquals(this.userNameField, value) != true)) {
                    this.userNameField = value;
                    this.RaisePropertyChanged("userName");
                }
            }
        }
    }
}
