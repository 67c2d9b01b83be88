namespace BELTARIA.Agent.Console.RSPAgentServiceClient24 {
    // The client channels of the 2.4 contracts in Reference.cs (what svcutil writes beside each contract).
    
    public interface ITaskServiceChannel : ITaskService, System.ServiceModel.IClientChannel {
    }
    
    public interface IUserServiceChannel : IUserService, System.ServiceModel.IClientChannel {
    }
}
