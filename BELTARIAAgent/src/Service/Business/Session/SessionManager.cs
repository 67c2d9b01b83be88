/*
 * Keeps the in-memory list of client sessions and checks remote calls against it, identifying each
 * caller by the IP address of the incoming WCF message. CreateSession adds a session for a given
 * address. ClearSession removes one by user name and client type. ValidateSession either prepares
 * a logon or confirms an existing session for the caller's address and client type. This class
 * never checks session expiry. GetClientIP reads the message's remote endpoint and, when it is
 * absent, reflects into the transport to reach the TCP socket.
 */
using System;
using System.ServiceModel;
using System.Web;
using System.Net;
using System.Collections.Generic;

using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Logging;

using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Services.DataContracts;

namespace BELTARIA.Agent.Service.Business.Session
{
	public class SessionManager
	{
        private List<Session> sessions = new List<Session>();
        /// <summary>
        /// Last address given to CreateSession; within this class it only feeds that method's log
        /// line.
        /// </summary>
        private IPAddress clientIPAddress;

        #region Singleton
        private static SessionManager instance;

        /// <summary>
        /// Created on first access and then reused, so every caller shares one session list.
        /// </summary>
        public static SessionManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SessionManager();
                }
                return instance;
            }
        }
        #endregion

        /// <summary>
        /// Adds a session without looking for existing ones; the duplicate and conflict checks live
        /// in ValidateSession with logon true.
        /// </summary>
        public void CreateSession(string userName, string password, ClientType clientType, IPAddress ip)
        {
            // A session without an address could never match in ValidateSession, so this case is
            // rejected with the client-IP error code.
            if (ip == null)
            {
                LogManager.Logger.Warning("Get client IP address failed");
                throw new RemoteException(ErrorCodes.FailedToDetermineClientIP);
            }
            Session session = new Session(ip, userName, clientType);
            sessions.Add(session);
            clientIPAddress = ip;
            LogManager.Logger.Debug("Create a session for client:" + clientIPAddress);
            LogManager.Logger.Info("Session creation for client.");
        }

        /// <summary>
        /// Removes only the first session matching user name and client type; a missing match is
        /// logged as a warning and does not throw.
        /// </summary>
        public void ClearSession(string userName, ClientType clientType)
        {
            LogManager.Logger.Info("Destroy the current session");
            Session foundSession = null;
            foreach (Session session in this.sessions)
            {
                if (session.UserName == userName && session.ClientType == clientType)
                {
                    foundSession = session;
                    break;
                }
            }
            if (foundSession == null)
            {
                LogManager.Logger.Debug("Cannot destroy the current session, it doesn't exist. UserName: {0}", userName);
                LogManager.Logger.Warning("Invalid session.");
            }
            else
            {
                // Removal happens after the loop, since changing the list inside foreach would
                // break its enumerator.
                sessions.Remove(foundSession);
            }
        }

        /// <summary>
        /// For a logon, it first removes sessions of this client type from the caller's own
        /// address, so a new logon from the same machine replaces the old one. It then refuses the
        /// logon if a session of that type from another address remains. Other calls only require a
        /// session for this address and type. On success it returns the caller's address.
        /// </summary>
        public IPAddress ValidateSession(bool logon, ClientType clientType)
        {
            LogManager.Logger.Debug("Validate the session");
            IPAddress client = GetClientIP();
            if (client == null)
            {
                LogManager.Logger.Error("Cannot determine client IP address from remoting call");
                throw new RemoteException(ErrorCodes.FailedToDetermineClientIP);
            }
            if (logon)
            {
                // Iterates backwards so that RemoveAt doesn't shift the indexes still to be
                // visited.
                for (int i = sessions.Count - 1; i >= 0; i--)
                {
                    Session session = sessions[i];
                    if (session.IPAddress.Equals(client) && session.ClientType == clientType)
                    {
                        LogManager.Logger.Debug("A duplicated session from the same IP address {0}(client: {1})exists, clear it", client, clientType);
                        LogManager.Logger.Warning("Duplicated session exists.");
                        sessions.RemoveAt(i);
                    }
                }
                // After the removal above, any remaining session of this client type belongs to
                // another address. Example: a Console session exists from address A, so a Console
                // logon from B is refused, while a new logon from A replaces the old session.
                Session sessionToOtherIPSameClient = null;
                foreach (Session session in sessions)
                {
                    if (session.ClientType == clientType)
                    {
                        sessionToOtherIPSameClient = session;
                        break;
                    }
                }
                if (sessionToOtherIPSameClient != null)
                {
                    string message = string.Format("Logon from IP address [UserInput] {0} [/UserInput] refused, another session from IP address [UserInput] {1} [/UserInput] already exists, client: [UserInput] {2} [/UserInput]", client, sessionToOtherIPSameClient.IPAddress, clientType);
                    LogManager.Logger.Warning(message);
                    Infrastructure.AuditLogService.Instance.LogSystemOperation(AuditType.Warning, "Validate Session", message);
                    throw new RemoteException(ErrorCodes.ConsoleSessionAlreadyExists);
                }
            }
            else
            {
                // Matching uses only address and client type; user name and expiry play no part.
                bool found = false;
                foreach (Session session in sessions)
                {
                    if (session.IPAddress.Equals(client) && session.ClientType == clientType)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    throw new RemoteException(ErrorCodes.NoValidSession);
                }
            }
            // Reached only after validation succeeds, on the thread handling the call.
            RSPBizUtilities.RefreshThreadCulture(System.Threading.Thread.CurrentThread);
            return client;
        }

        private IPAddress ValidateSession(ClientType clientType)
        {
            return ValidateSession(false, clientType);
        }

        /// <summary>
        /// Validates an existing Console session without logon handling.
        /// </summary>
        public IPAddress ValidateSession()
        {
            return ValidateSession(ClientType.Console);
        }

        public string GetCurrentLoggedOnUserName()
        {
            return GetCurrentLoggedOnUserName(ClientType.Console);
        }

        /// <summary>
        /// Returns the user name of the first session of this type, or "System" when there is none,
        /// so callers always get a name.
        /// </summary>
        private string GetCurrentLoggedOnUserName(ClientType clientType)
        {
            foreach (Session session in sessions)
            {
                if (session.ClientType == clientType)
                {
                    return session.UserName;
                }
            }
            return "System";
        }

        /// <summary>
        /// Any failure, including the absence of a current OperationContext, is logged and turned
        /// into null; the callers in this class convert null into the client-IP error.
        /// </summary>
        public static System.Net.IPAddress GetClientIP()
        {
            try
            {
                var properties = System.ServiceModel.OperationContext.Current.IncomingMessageProperties;
                var endpoint = properties[System.ServiceModel.Channels.RemoteEndpointMessageProperty.Name] as System.ServiceModel.Channels.RemoteEndpointMessageProperty;
                // The transport fallback is tried only when the endpoint property is missing or
                // empty; it runs twice, once to test and once to return the result.
                if ((endpoint == null || string.IsNullOrEmpty(endpoint.Address)) && MonoTcpClientAddress() != null)
                    return MonoTcpClientAddress();
                if (endpoint == null || string.IsNullOrEmpty(endpoint.Address))
                {
                    LogManager.Logger.Error("The remote endpoint of the incoming message is not available");
                    return null;
                }
                // Parse throws on a malformed address, and the catch below turns that into a
                // logged null.
                return System.Net.IPAddress.Parse(endpoint.Address);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// Mono's net.tcp transport sets no RemoteEndpointMessageProperty; the client's address is read from the
        /// socket of the transport channel under the service channel. Null elsewhere.
        /// </summary>
        private static System.Net.IPAddress MonoTcpClientAddress()
        {
            // Non-public members are included because the transport's fields and properties are
            // looked up regardless of their visibility.
            const System.Reflection.BindingFlags Any = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public;
            // Requires a current OperationContext; when there is none this throws, and
            // GetClientIP's catch absorbs the exception.
            object channel = System.ServiceModel.OperationContext.Current.Channel;
            // A duplex contract's channel is the proxy of its callback, whose channel runs over the same transport.
            if (System.Runtime.Remoting.RemotingServices.IsTransparentProxy(channel))
                channel = System.Runtime.Remoting.RemotingServices.GetRealProxy(channel);
            object transport = channel;
            System.Reflection.PropertyInfo tcp = null;
            // Walks at most three layers. At each layer, a TcpClient property ends the search;
            // otherwise the first field named "channel" on the type or a base type gives the next
            // layer. Example: if the property sits two layers down, depths 0 and 1 follow channel
            // fields and depth 2 finds it.
            for (int depth = 0; transport != null && tcp == null && depth < 3; depth++)
            {
                tcp = transport.GetType().GetProperty("TcpClient", Any);
                System.Reflection.FieldInfo inner = null;
                // Base types are climbed because GetField doesn't return private fields declared
                // on base classes.
                for (Type type = transport.GetType(); tcp == null && type != null && inner == null; type = type.BaseType)
                    inner = type.GetField("channel", Any);
                // Without a channel field, transport becomes null, which ends the outer loop.
                if (tcp == null)
                    transport = inner == null ? null : inner.GetValue(transport);
            }
            // tcp stays null when three layers pass without the property, and a value of another
            // type also gives null.
            System.Net.Sockets.TcpClient client = tcp == null ? null : tcp.GetValue(transport, null) as System.Net.Sockets.TcpClient;
            IPEndPoint remote = client == null ? null : client.Client.RemoteEndPoint as IPEndPoint;
            // Only IP endpoints are accepted, and only the address is returned, without the port.
            return remote == null ? null : remote.Address;
        }
	}
}
