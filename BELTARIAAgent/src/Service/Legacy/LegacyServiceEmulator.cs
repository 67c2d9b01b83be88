/*
 * Serves the TaskMgrService remoting contract from the agent's own components. Ping and version
 * are answered locally, package and file requests go straight to AgentController.Current, and task
 * import goes to TaskImporter.Current. LogOn and LogOff share a set of user-and-client keys
 * guarded by a lock, and ImportTask runs only while that set holds at least one entry, so a client
 * has to log on before it can import.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using BELTARIA.Agent.Remoting;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;

using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Legacy
{
	class LegacyServiceEmulator : TaskMgrService
	{
		public override bool PingService()
		{
			// Do noting. This is a MarshalByRefObject. The CLR will marshal by value when return a boolean return.
			return true;
		}
		public override int GetServiceVersion()
		{
			LogManager.Logger.Info(string.Format("Get service version: {0}", Utility.VersionNumber));
			return Utility.VersionNumber;
		}
		public override string GetPackageFileName(string versionNumber)
		{
			return AgentController.Current.GetDownloadedPackageZipFileName(versionNumber);
		}
		public override bool FileExists(string fileName)
		{
			return AgentController.Current.FileExists(fileName);
		}
		public override byte[] DownloadFile(string folderName, string fileName, long startPosition, ref int bufferSize)
		{
			return AgentController.Current.DownloadFile(folderName, fileName, startPosition, ref bufferSize);
		}

		// Users logged on through this endpoint, by user name and client type.
		private readonly HashSet<string> loggedOn = new HashSet<string>();

		public override bool LogOn(string userName, string password, ClientType clientType)
		{
			try
			{
				// The UserManager checks the credentials, and a RemoteException from that check
				// counts as a failed logon instead of reaching the remoting caller.
				if (!AgentController.Current.GetManager<UserManager>().CheckUserPassword(userName, password))
					return false;
			}
			catch (BELTARIA.Agent.Services.RemoteException)
			{
				return false;
			}
			// The key joins the name and client type with a bar, so one user can hold a separate
			// entry per client type, and adding a key that already exists changes nothing.
			lock (loggedOn) loggedOn.Add(userName + "|" + clientType);
			return true;
		}
		public override bool ImportTask(string taskXml, IDictionary<string, string> stylesheets)
		{
			// Any entry in the set, from any user, is enough to let the import go ahead.
			lock (loggedOn) if (loggedOn.Count == 0) return false;
			XmlDocument doc = new XmlDocument();
			// Whitespace is kept so the task XML reaches the importer as it was sent.
			doc.PreserveWhitespace = true;
			doc.LoadXml(taskXml);
			return TaskImporter.Current.ImportTaskDocument(doc, stylesheets, TaskSourceType.Import, false);
		}
		public override bool LogOff(string userName, ClientType clientType)
		{
			// Returns false when this name-and-type key was never logged on or was already
			// removed.
			lock (loggedOn) return loggedOn.Remove(userName + "|" + clientType);
		}
	}
}
