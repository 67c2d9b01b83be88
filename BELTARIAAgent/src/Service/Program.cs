/*
 * Starts the agent process. It sets up logging, waits for the database, creates the agent database
 * on first start, hosts the legacy remoting endpoint, and then runs either in a console loop or as
 * a Windows service. RSPAgentService starts and stops AgentController on joined worker threads
 * while updating its status, and RSPAgentServiceInstaller picks the service account at install
 * time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Diagnostics;
using System.ComponentModel;
using System.Configuration.Install;
using System.Security;
using System.Security.Permissions;
using System.Collections;

using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Upgrade;

using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using BELTARIA.Agent.Service.Legacy;

namespace BELTARIA.Agent.Service
{
    internal static class Program
	{
		static void Main(string[] args)
		{
			try
			{
				LogManager.Initialize();

				DateTime start = DateTime.Now;
				// Ping database
				do
				{
					// The sleep comes before each ping, so startup always waits at least two
					// seconds. The loop ends once a ping succeeds or about 60 seconds have passed,
					// and startup continues in either case.
					BELTARIA.Agent.Common.Utilities.Threading.Thread.Sleep(2000);
				}
				while ((DateTime.Now - start).TotalMilliseconds <= 60000  // wait maximum 1 minute.
					&& !AgentController.Current.PingDbServer());

				// First start: the agent database has no version yet, the upgrade scripts create it.
				BELTARIA.Agent.Common.Entities.DbServerType dbType = DbConnectionHelperFactory.CurrentDatabaseType;
				// Only a value below zero triggers creation, so a version of 0 or more leaves the
				// database as it is.
				if (DatabaseUtility.GetDatabaseVersion(dbType) < 0)
					new DatabaseUpdater(AppDomain.CurrentDomain.BaseDirectory).Create(dbType);
			}
			catch (DataAccessException error)
			{
				// A data-access failure during the wait or the version check is logged and ends
				// the program before anything is hosted.
				LogManager.Logger.Error(string.Format("The DataAccessException: {0}", error));
				return;
			}
			catch (Exception error)
			{
				// Any other startup failure is written to the Windows event log, because the agent
				// logger may not be usable, and the event source is registered the first time it
				// is needed.
				string errinfo =
					"Logging manager initialization failed:\n" + error;
				string eventLog = "RSP";
				string appSrc = "RSP Agent Service";

				EventLog myLog = new EventLog(eventLog);
				myLog.Source = appSrc;
				if (!EventLog.SourceExists(appSrc))
				{
					EventLog.CreateEventSource(appSrc, eventLog);
				}
				myLog.WriteEntry(errinfo, EventLogEntryType.Error);
				return;
			}

			// The remoting endpoint must be up before the controller starts, and if hosting fails
			// the program exits.
			if (!LegacyServiceEmulatorHoster.Host())
			{
				LogManager.Logger.Error("Legacy service is not hosted, program exits");
				return;
			}

			// With the single argument -c the controller runs in the console, and the endless loop
			// keeps the process alive, so ServiceBase.Run is never reached.
			if (1 == args.Length && "-c" == args[0])
			{
				System.Console.WriteLine("Start RSP Agent Service in Console mode");
				AgentController.Current.Start(ManagerMode.Full);
				while (true)
				{
					BELTARIA.Agent.Common.Utilities.Threading.Thread.Sleep(1000);
				}
			}
			ServiceBase.Run(new ServiceBase[] { new RSPAgentService() });
		}
	}

	public class RSPAgentService : ServiceBase
	{
		protected override void OnStart(string[] args)
		{
			// OnStart blocks until the controller has started because it joins the worker. If
			// Start throws, the status stays at Starting.
			System.Threading.Thread workerThread = new System.Threading.Thread(() =>
			{
				AgentController.Current.Status = ControllerStatus.Starting;
				AgentController.Current.Start(ManagerMode.Full);
				AgentController.Current.Status = ControllerStatus.Started;
			});

			workerThread.Start();
			workerThread.Join();
		}

		protected override void OnStop()
		{
			System.Threading.Thread workerThread = new System.Threading.Thread(() =>
			{
				AgentController.Current.Status = ControllerStatus.Stopping;
				AgentController.Current.Stop();
				AgentController.Current.Status = ControllerStatus.Stopped;
			});

			// The stop work runs at highest priority and is joined, so OnStop returns only after
			// the controller has stopped, plus one more second.
			workerThread.Priority = System.Threading.ThreadPriority.Highest;
			workerThread.Name = "RSP Service Stop Thread";

			workerThread.Start();
			workerThread.Join();

			System.Threading.Thread.Sleep(1000);
		}
	}
	[System.ComponentModel.RunInstaller(true)]
	public class RSPAgentServiceInstaller : Installer
	{
		private string InstallDirectory = string.Empty;
		private readonly string AGENT_SERVICE_USER_CONFIG = @"RSP.Agent.Service.Config.Users.config";
		private readonly string AGENT_CONFIG = @"Config";
		private string UserConfig
		{
			get { return AGENT_SERVICE_USER_CONFIG; }
		}
		private string Config
		{
			get { return AGENT_CONFIG; }
		}

		private ServiceInstaller serviceInstaller;
		private ServiceProcessInstaller processInstaller = null;

		protected override void OnBeforeInstall(IDictionary stateSaver)
		{
			base.OnBeforeInstall(stateSaver);
			InstallDirectory = GetParam("InstallDir");

			// read domain user from user config
			// when domain user is not set, must be local init process, install agent with the account NT AUTHORITY/SYSTEM
			// when domain user is set, and password is verified, install agent with the account of domain user.
			// otherwise, install agent with the account of NT AUTHORITY/SYSTEM
			string strUserConfig = System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Directory.GetParent(InstallDirectory).FullName, Config), UserConfig);
			// The users config is read from a Config folder beside the parent of the InstallDir
			// parameter. For example, InstallDir C:\A\Bin gives
			// C:\A\Config\RSP.Agent.Service.Config.Users.config.
			string strDomainUser = new ConfigUpdater().ReadElement(strUserConfig, @"configuration/RSPConfiguration/domainUser/propertyList/property", "DomainUser");
			string strDomainPassword = new ConfigUpdater().ReadElement(strUserConfig, @"configuration/RSPConfiguration/domainUser/propertyList/property", "DomainPassword");

			// decrypt password should not output in log file.
			string decryptedDomainUser = string.IsNullOrEmpty(strDomainUser) ? strDomainUser : ProtectedDataCryptographer.Decrypt(strDomainUser);
			// If decrypting the user name yields an empty string, the stored value is used
			// unchanged.
			decryptedDomainUser = string.IsNullOrEmpty(decryptedDomainUser) ? strDomainUser : decryptedDomainUser;
			string decryptedDomainPassword = string.IsNullOrEmpty(strDomainPassword) ? strDomainPassword : ProtectedDataCryptographer.Decrypt(strDomainPassword);
			// LocalSystem is chosen when either setting is empty or when either the password check
			// or the administrator check returns a non-zero value. In that case any stored values
			// are then blanked in the config.
			if (string.IsNullOrEmpty(strDomainUser) ||
				string.IsNullOrEmpty(strDomainPassword) ||
				SystemInvoker.VerifyPasswordValid(decryptedDomainUser, decryptedDomainPassword) != 0 ||
				SystemInvoker.IsAdministrator(decryptedDomainUser) != 0)
			{
				processInstaller.Account = ServiceAccount.LocalSystem;

				if (!string.IsNullOrEmpty(strDomainUser) || !string.IsNullOrEmpty(strDomainPassword))
				{
					new ConfigUpdater().UpdateElement(strUserConfig, @"configuration/RSPConfiguration/domainUser/propertyList/property", "DomainUser", "");
					new ConfigUpdater().UpdateElement(strUserConfig, @"configuration/RSPConfiguration/domainUser/propertyList/property", "DomainPassword", "");
				}
			}
			else
			{
				processInstaller.Account = ServiceAccount.User;
				processInstaller.Username = decryptedDomainUser;
				processInstaller.Password = decryptedDomainPassword;
			}

			// This service name matches the one set in the constructor.
			serviceInstaller.StartType = ServiceStartMode.Automatic;
			serviceInstaller.ServiceName = "SAP JalbeVio RSP Agent Service";
			serviceInstaller.Description = "SAP JalbeVio Remote Support Platform Agent Service";
		}
		/// <summary>
		/// Returns the named install parameter, or an empty string when the context, the parameters
		/// or the key are missing, or when reading them throws.
		/// </summary>
		private string GetParam(string pKey)
		{
			try
			{
				if (this.Context != null && this.Context.Parameters != null)
				{
					string val = this.Context.Parameters[pKey];
					if (val != null)
						return val;
				}
			}
			catch (Exception)
			{
			}
			return string.Empty;
		}
		public RSPAgentServiceInstaller()
			: base()
		{
			InitializeComponent();
			this.processInstaller = new ServiceProcessInstaller();
			this.serviceInstaller = new ServiceInstaller();
			this.serviceInstaller.ServiceName = "SAP JalbeVio RSP Agent Service";

			Installers.Add(serviceInstaller);
			Installers.Add(processInstaller);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		private System.ComponentModel.IContainer components = null;

		#endregion
	}
}
