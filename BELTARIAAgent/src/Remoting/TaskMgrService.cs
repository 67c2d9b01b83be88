using System;
using System.Collections.Generic;

namespace BELTARIA.Agent.Remoting
{
    public class TaskMgrService : MarshalByRefObject
    {
        public virtual bool PingService()
        {
            // Do noting. This is a MarshalByRefObject. The CLR will marshal by value when return a boolean return.
            return false;
        }
        public virtual int GetServiceVersion()
        {
            // Do nothing. This is a MarshalByRefObject. The CLR will marsha by value.
            return 0;
        }
        public virtual string GetPackageFileName(string versionNumber)
        {
            return "";
        }
        public virtual bool FileExists(string fileName)
        {
            return false;
        }
        public virtual byte[] DownloadFile(string folderName, string fileName, long startPosition, ref int bufferSize)
        {
            return null;
        }

        public virtual bool LogOn(string userName, string password, ClientType clientType)
        {
            return false;
        }
        public virtual bool ImportTask(string taskXml, IDictionary<string, string> stylesheets)
        {
            return false;
        }
        public virtual bool LogOff(string userName, ClientType clientType)
        {
            return false;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
