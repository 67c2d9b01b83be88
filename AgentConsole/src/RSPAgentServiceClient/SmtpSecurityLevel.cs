namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SmtpSecurityLevel", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.NetMail")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum SmtpSecurityLevel : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SSL = 1,
    }
}
