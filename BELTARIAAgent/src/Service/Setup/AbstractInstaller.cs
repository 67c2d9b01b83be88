using System;
using System.IO;
using System.Reflection;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Service.Setup
{
    /// <summary>
    /// Base of the installer entry points (called by the setup through COM): the running
    /// installation process, the logger of the setup, the Initialized flag its steps check, and
    /// loading of the product assemblies from the folder of this assembly.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public abstract class AbstractInstaller
    {
        protected static enInstallationProcess installationProcess = enInstallationProcess.None;

        /// <summary>
        /// The installation process running in this process; None in the service itself.
        /// </summary>
        public static enInstallationProcess InstallationProcess
        {
            get { return installationProcess; }
        }

        protected bool Initialized { get; set; }

        protected ILogger Logger
        {
            get { return LogManager.Logger; }
        }

        /// <summary>
        /// The setup writes its log into the agent's log folder.
        /// </summary>
        protected string LoggerFolder
        {
            get { return Utility.GetLogFolder(); }
        }

        protected bool InitializeLogger(string loggerFolder)
        {
            try
            {
                Directory.CreateDirectory(loggerFolder);
                LogManager.Initialize(loggerFolder, "Setup");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The setup loads this assembly from its own folder, where the product's assemblies lie
        /// beside it; they are loaded from there.
        /// </summary>
        protected Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string folder = Path.GetDirectoryName(typeof(AbstractInstaller).Assembly.Location);
            string file = Path.Combine(folder, new AssemblyName(args.Name).Name + ".dll");
            return File.Exists(file) ? Assembly.LoadFrom(file) : null;
        }
    }
}
