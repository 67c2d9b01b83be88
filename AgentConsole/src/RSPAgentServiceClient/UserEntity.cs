namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserEntity", Namespace="http://schemas.datacontract.org/2004/07/SeldeRex.Entities")]
    public class UserEntity : DBEntity {
        
        private string emailField;
        
        private int failedLogonCountField;
        
        private GroupName groupNameField;
        
        private bool isRequirePasswordResetField;
        
        private IsUserLock isUserLockField;
        
        private System.Nullable<System.DateTime> lockDateTimeField;
        
        private string nameField;
        
        private string passwordField;

        private System.DateTime passwordModifyDateField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string email {
            get {
                return this.emailField;
            }
            set {
                if ((object.ReferenceEquals(this.emailField, value) != true)) {
                    this.emailField = value;
                    this.RaisePropertyChanged("email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int failedLogonCount {
            get {
                return this.failedLogonCountField;
            }
            set {
                if ((this.failedLogonCountField.Equals(value) != true)) {
                    this.failedLogonCountField = value;
                    this.RaisePropertyChanged("failedLogonCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GroupName groupName {
            get {
                return this.groupNameField;
            }
            set {
                if ((this.groupNameField.Equals(value) != true)) {
                    this.groupNameField = value;
                    this.RaisePropertyChanged("groupName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool isRequirePasswordReset {
            get {
                return this.isRequirePasswordResetField;
            }
            set {
                if ((this.isRequirePasswordResetField.Equals(value) != true)) {
                    this.isRequirePasswordResetField = value;
                    this.RaisePropertyChanged("isRequirePasswordReset");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public IsUserLock isUserLock {
            get {
                return this.isUserLockField;
            }
            set {
                if ((this.isUserLockField.Equals(value) != true)) {
                    this.isUserLockField = value;
                    this.RaisePropertyChanged("isUserLock");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<System.DateTime> lockDateTime {
            get {
                return this.lockDateTimeField;
            }
            set {
                if ((this.lockDateTimeField.Equals(value) != true)) {
                    this.lockDateTimeField = value;
                    this.RaisePropertyChanged("lockDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                if ((object.ReferenceEquals(this.nameField, value) != true)) {
                    this.nameField = value;
                    this.RaisePropertyChanged("name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime passwordModifyDate {
            get {
                return this.passwordModifyDateField;
            }
            set {
                if ((this.passwordModifyDateField.Equals(value) != true)) {
                    this.passwordModifyDateField = value;
                    this.RaisePropertyChanged("passwordModifyDate");
                }
            }
        }
    }
}
