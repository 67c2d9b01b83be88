using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;
using BELTARIA.Agent.Console.Utility;

namespace BELTARIA.Agent.Console.RSPAgentServiceClient
{
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [Serializable, DebuggerStepThrough, DataContract(Name = "B1ConnectionEntity", Namespace = "http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class B1ConnectionEntity : DBBackupEntity
    {
        private string addressField;
        private System.Collections.ObjectModel.ObservableCollection<B1CommonDBEntity> b1InstancesField;
        private string b1ShrPathField;
        private string b1ShrPwdField;
        private string b1ShrUserField;
        private DbServerType dbServerTypeField;
        private string instanceNameField;
        private bool isFromC3Field;
        private bool isFromOPField;
        private string passwordField;
        private System.Collections.ObjectModel.ObservableCollection<RSPInfoEntity> rspInstancesField;
        private string sslHostNameField;
        private string tenantField;
        private bool tlsEnabledField;
        private string tlsKeyField;
        private bool trustedField;
        private string userNameField;

        public string WholeDbServer
        {
            get
            {
                return AgentStringHelper.ResolveServerName(dbServerType, instanceName, address, tenant);
            }
        }

        [DataMember(IsRequired = true)]
        public string address
        {
            get
            {
                return this.addressField;
            }
            set
            {
                if ((object.ReferenceEquals(this.addressField, value) != true))
                {
                    this.addressField = value;
                    this.RaisePropertyChanged("address");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public System.Collections.ObjectModel.ObservableCollection<B1CommonDBEntity> b1Instances
        {
            get
            {
                return this.b1InstancesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.b1InstancesField, value) != true))
                {
                    this.b1InstancesField = value;
                    this.RaisePropertyChanged("b1Instances");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string b1ShrPath
        {
            get
            {
                return this.b1ShrPathField;
            }
            set
            {
                if ((object.ReferenceEquals(this.b1ShrPathField, value) != true))
                {
                    this.b1ShrPathField = value;
                    this.RaisePropertyChanged("b1ShrPath");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string b1ShrPwd
        {
            get
            {
                return this.b1ShrPwdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.b1ShrPwdField, value) != true))
                {
                    this.b1ShrPwdField = value;
                    this.RaisePropertyChanged("b1ShrPwd");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string b1ShrUser
        {
            get
            {
                return this.b1ShrUserField;
            }
            set
            {
                if ((object.ReferenceEquals(this.b1ShrUserField, value) != true))
                {
                    this.b1ShrUserField = value;
                    this.RaisePropertyChanged("b1ShrUser");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.DbServerType dbServerType
        {
            get
            {
                return this.dbServerTypeField;
            }
            set
            {
                if ((this.dbServerTypeField.Equals(value) != true))
                {
                    this.dbServerTypeField = value;
                    this.RaisePropertyChanged("dbServerType");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string instanceName
        {
            get
            {
                return this.instanceNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.instanceNameField, value) != true))
                {
                    this.instanceNameField = value;
                    this.RaisePropertyChanged("instanceName");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public bool isFromC3
        {
            get
            {
                return this.isFromC3Field;
            }
            set
            {
                if ((this.isFromC3Field.Equals(value) != true))
                {
                    this.isFromC3Field = value;
                    this.RaisePropertyChanged("isFromC3");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public bool isFromOP
        {
            get
            {
                return this.isFromOPField;
            }
            set
            {
                if ((this.isFromOPField.Equals(value) != true))
                {
                    this.isFromOPField = value;
                    this.RaisePropertyChanged("isFromOP");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                if ((object.ReferenceEquals(this.passwordField, value) != true))
                {
                    this.passwordField = value;
                    this.RaisePropertyChanged("password");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public System.Collections.ObjectModel.ObservableCollection<RSPInfoEntity> rspInstances
        {
            get
            {
                return this.rspInstancesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.rspInstancesField, value) != true))
                {
                    this.rspInstancesField = value;
                    this.RaisePropertyChanged("rspInstances");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string sslHostName
        {
            get
            {
                return this.sslHostNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.sslHostNameField, value) != true))
                {
                    this.sslHostNameField = value;
                    this.RaisePropertyChanged("sslHostName");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string tenant
        {
            get
            {
                return this.tenantField;
            }
            set
            {
                if ((object.ReferenceEquals(this.tenantField, value) != true))
                {
                    this.tenantField = value;
                    this.RaisePropertyChanged("tenant");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public bool tlsEnabled
        {
            get
            {
                return this.tlsEnabledField;
            }
            set
            {
                if ((this.tlsEnabledField.Equals(value) != true))
                {
                    this.tlsEnabledField = value;
                    this.RaisePropertyChanged("tlsEnabled");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string tlsKey
        {
            get
            {
                return this.tlsKeyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.tlsKeyField, value) != true))
                {
                    this.tlsKeyField = value;
                    this.RaisePropertyChanged("tlsKey");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public bool trusted
        {
            get
            {
                return this.trustedField;
            }
            set
            {
                if ((this.trustedField.Equals(value) != true))
                {
                    this.trustedField = value;
                    this.RaisePropertyChanged("trusted");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public string userName
        {
            get
            {
                return this.userNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.userNameField, value) != true))
                {
                    this.userNameField = value;
                    this.RaisePropertyChanged("userName");
                }
            }
        }
    }
}
