/*
 * Builds request bodies for the two patch download URL lookups. The factory maps a key type to a
 * fast-key or file-key request object; any other type gives null. Both request types keep their
 * keys in the shared base list filled through Add. XmlSerializer writes that list as item elements
 * under a root whose name and namespace select the remote function.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using BELTARIA.Agent.Service.Business.Backend.SupportHubProxy.Internal;

namespace BELTARIA.Agent.Service.Business.Backend.SupportHubProxy
{
    public abstract class PatchDownloadUrlReqFactory
    {
        public static PatchDownloadUrlReqInt CreatePatchDownloadReqParam(PackageURLKeyType type)
        {
            switch (type)
            {
                case PackageURLKeyType.FASTKEY:
                    return new PatchDownloadUrlReqFastkey();
                case PackageURLKeyType.FILEKEY:
                    return new PatchDownloadUrlReqFilekey();
                default:
                    return null;
            }
        }
    }
    
    public abstract class PatchDownloadUrlReqInt
    {
        protected List<string> keyList;

        public PatchDownloadUrlReqInt()
        {
            keyList = new List<string>();
        }

        /// <summary>
        /// Keys are written in the order they were added, and duplicates are kept.
        /// </summary>
        public void Add(string key)
        {
            keyList.Add(key);
        }
    }

    [XmlRootAttribute("_-SVT_-SBOP_GET_SWDC", Namespace = "urn:sap-com:document:sap:rfc:functions")]
	public class PatchDownloadUrlReqFastkey :PatchDownloadUrlReqInt
    {
        // The list of fastKeys
        [XmlArray("IT_FASTKEY", Namespace="", IsNullable=false), XmlArrayItem("item", Namespace="")]
		public List<string> FastkeyList { get { return keyList;}}
    }

    [XmlRootAttribute("_-SVT_-SBOP_SWDC_BY_FILEKEY", Namespace = "urn:sap-com:document:sap:rfc:functions")]
    public class PatchDownloadUrlReqFilekey : PatchDownloadUrlReqInt
    {
        /// <summary>
        /// Shares its property name with the fast-key class, but the element written is IT_FILEKEY.
        /// </summary>
        [XmlArray("IT_FILEKEY", Namespace = "", IsNullable = false), XmlArrayItem("item", Namespace = "")]
        public List<string> FastkeyList { get { return keyList; } }
    }

}
