using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace BELTARIA.Agent.Service.Business.Utilities
{
    /// <summary>
    /// Holds the callback channel that a console attached for each callback contract. The WCF
    /// implementation attaches the caller's channel (OperationContext.GetCallbackChannel) when the
    /// console subscribes; a channel that is closed or faulted is dropped and no longer returned.
    /// </summary>
    public class ServiceCallBackHelper : IServiceCallBackHelper
    {
        private readonly Dictionary<Type, object> callBackServices = new Dictionary<Type, object>();

        public void AttachCallBackService<T>(T callBackService)
        {
            lock (callBackServices)
            {
                if (callBackService == null)
                    callBackServices.Remove(typeof(T));
                else
                    callBackServices[typeof(T)] = callBackService;
            }
        }

        public T GetCallBackService<T>()
        {
            lock (callBackServices)
            {
                object service;
                if (!callBackServices.TryGetValue(typeof(T), out service))
                    return default(T);

                ICommunicationObject channel = service as ICommunicationObject;
                if (channel != null && (channel.State == CommunicationState.Closed || channel.State == CommunicationState.Faulted))
                {
                    callBackServices.Remove(typeof(T));
                    return default(T);
                }
                return (T)service;
            }
        }
    }
}
