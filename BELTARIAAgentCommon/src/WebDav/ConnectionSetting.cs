/*
 * Holds the settings for one WebDAV connection, together with database server details carried
 * alongside it. The constructor stores the raw root as URL and keeps a copy normalized to end in a
 * slash. It also creates the cookie container and certificate collection, which are exposed only
 * for in-place use. Folder properties derive fixed sub-paths from that root and return null while
 * it is unset. Equals compares the settings that shape the HTTP connection, and the static helpers
 * tell whether the WebDAV or database part is configured.
 */
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace BELTARIA.Agent.Common.WebDav
{
	/// <summary>
	/// Represents a WebDAV connection setting
	/// </summary>
	public class ConnectionSetting
	{
		private bool keepAlive;
		private WebProxy proxy;
		private NetworkCredential credential;
		private bool enablecert;
		private X509CertificateCollection certifications;
		private bool iis6SSLSupport;
		private readonly CookieContainer cookieContainer;
		private Encoding encoding;
		private bool preAuthenticate;
		private string root;
		private string databaseServer;
		private string databaseUsername;
		private string databasePassword;
		private bool trustedConnection;
		private string url;

		/// <summary>
		/// The field starts at 0 and the getter maps 0 to 30. The constructor sets 90000, so a new
		/// instance reports 90000 until Timeout is set, and setting 0 makes it report 30.
		/// </summary>
		private int timeout = 0;
		public virtual int Timeout 
		{
			get {return this.timeout==0 ? 30 : this.timeout;}
			set {this.timeout = value;}
		}
		/// <summary>
		/// Gets or sets a value indicating whether to keep the 
		/// connection alive
		/// </summary>
		public virtual bool KeepAlive 
		{
			get {return this.keepAlive;}
			set {this.keepAlive = value;}
		}
	
		/// <summary>
		/// Gets or sets the proxy used for connections
		/// </summary>
		public virtual WebProxy Proxy
		{
			get { return this.proxy; }
			set {	this.proxy = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating the NetworkCredential instance
		/// used for connections
		/// </summary>
		public virtual NetworkCredential Credential
		{
			get {return this.credential;}
			set {
				this.credential = value;
			}
		}

		public virtual bool EnableCert
		{
			get{ return this.enablecert;}
			set{this.enablecert = value;}
		}

		/// <summary>
		/// Gets a collection of X509Certificate instances
		/// used for connections
		/// </summary>
		public virtual X509CertificateCollection ClientCertificates
		{
			get {return this.certifications;}
		}

		public virtual bool IIS6SSLSupport
		{
			get{ return this.iis6SSLSupport;}
			set{this.iis6SSLSupport = value;}
		}

		public virtual Encoding ContentEncoding 
		{
			get { return encoding; }
			set { encoding = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to use 
		/// preAuthentication for connections. Default is true
		/// </summary>
		public virtual bool PreAuthenticate
		{
			get { return preAuthenticate; }
			set { preAuthenticate = value; }
		}

		public virtual CookieContainer CookieContainer 
		{
			get { return cookieContainer; }
		}

		public virtual string Root
		{
			get{ return root;}
			set{ root = value;}		
		}

		/// <summary>
		/// Built from AssignmentFolder rather than from root, so root "r/" gives
		/// "r/Assignments/Generic/". The result is null whenever root is null or empty.
		/// </summary>
		public virtual string GenericFolder
		{
			get{ 
				if( !String.IsNullOrEmpty(AssignmentFolder)) 
				{
				   string a = AssignmentFolder.TrimEnd(new char[]{'/'});
				   return a+"/Generic/";
				}
				else
				   return null;
			}
		}

		/// <summary>
		/// TrimEnd removes every trailing '/', so roots "r", "r/" and "r//" all give "r/Tasks/".
		/// The other folder properties follow the same pattern.
		/// </summary>
		public virtual string TaskFolder
		{
			get{ 
				if( !String.IsNullOrEmpty(root)) 
				{
				   string a = root.TrimEnd(new char[]{'/'});
				   return a+"/Tasks/";
				}
				else
				   return null;
			}
		}

		public virtual string ResultFolder
		{
			get{ 
				if( !String.IsNullOrEmpty(root)) 
				{
				   string a = root.TrimEnd(new char[]{'/'});
				   return a+"/Results/";
				}
				else
				   return null;
			}
		}

		public virtual string RecordedScenariosFolder
		{
			get{ 
				if( !String.IsNullOrEmpty(root)) 
				{
				   string a = root.TrimEnd(new char[]{'/'});
				   return a+"/RecordedScenarios/";
				}
				else
				   return null;
			}
		}

		public virtual string UploadedFolder
		{
			get{ 
				if( !String.IsNullOrEmpty(root)) 
				{
					string a = root.TrimEnd(new char[]{'/'});
					return a+"/Uploaded/";
				}
				else
					return null;
			}
		}

		//PMR
		public virtual string PMRFolder
		{
			get
			{
				if (!string.IsNullOrEmpty(root))
				{
					string a = root.TrimEnd(new char[] { '/' });
					return a + "/PMR/";
				}
				else
					return null;
			}
		}

		/// <summary>
		/// Nests under PMRFolder the way GenericFolder nests under AssignmentFolder, so root "r/"
		/// gives "r/PMR/Generic/".
		/// </summary>
		public virtual string PMRGenericFolder
		{
			get
			{
				if (!string.IsNullOrEmpty(PMRFolder))
				{
					string a = PMRFolder.TrimEnd(new char[] { '/' });
					return a + "/Generic/";
				}
				else
					return null;
			}
		}
		//End PMR

		public virtual string AssignmentFolder
		{
			get{ 
				if( !String.IsNullOrEmpty(root)) 
				{
				   string a = root.TrimEnd(new char[]{'/'});
				   return a+"/Assignments/";
				}
				else
				   return null;
			}
		}

		public virtual string DatabaseServer
		{
			get { return this.databaseServer; }
			set { this.databaseServer = value; }
		}

		public virtual string DatabaseUsername  
		{
			get { return this.databaseUsername; }
			set { this.databaseUsername = value; }
		}

		public virtual string DatabasePassword  
		{
			get { return this.databasePassword; }
			set { this.databasePassword = value; }
		}

		public virtual bool TrustedConnection 
		{
			get { return this.trustedConnection; }
			set { this.trustedConnection = value; }
		}

		/// <summary>
		/// Returns the constructor argument exactly as passed, while Root holds the
		/// slash-terminated copy. IsWebDAVConfEmpty tests this value.
		/// </summary>
		public string URL{
			get{ return url;}
		}

		public ConnectionSetting(string root, bool enablecert) 
		{
			url = root;
			this.cookieContainer = new CookieContainer();
			this.certifications = new X509CertificateCollection();
			// UTF8Encoding(false) writes no byte-order mark.
			this.encoding = new UTF8Encoding(false);
			this.preAuthenticate = true;
			timeout = 90000;
			this.enablecert = enablecert;
			// A null or empty root leaves the root field null, so every folder property returns
			// null. Any other value gets one '/' appended if it lacks one, so "x/dav" becomes
			// "x/dav/".
			if( !string.IsNullOrEmpty(root) && root.EndsWith("/"))
			{
				this.root = root;
			}
			else if(!string.IsNullOrEmpty(root))
			{
				this.root=root+"/";
			}
		}

		/// <summary>
		/// This overload does not override object.Equals, so collections and == still compare
		/// references. Credential must be set on both instances, because its Domain, UserName and
		/// Password are read directly. Database fields, Timeout, KeepAlive, IIS6SSLSupport,
		/// encoding and pre-authentication are not compared.
		/// </summary>
		public bool Equals( ConnectionSetting setting)
		{
			if(setting==null) return false;
			if(this.Root!=setting.Root) return false;
			if(this.Credential.Domain!=setting.Credential.Domain) return false;
			if(this.Credential.UserName!=setting.Credential.UserName) return false;
			if(this.Credential.Password!=setting.Credential.Password) return false;
			// ClientCertificates is compared element by element, so two settings each holding their own
			// collection compare equal when the certificates match.
			if(!SameCertificates(this.ClientCertificates, setting.ClientCertificates)) return false;
			if(!this.EnableCert.Equals(setting.EnableCert)) return false;
			// Proxies match when both are null, or when their address and bypass-on-local flag
			// match. User name and password are compared only if both proxies carry credentials,
			// and those credentials must then be NetworkCredential instances or the cast throws.
			if(this.Proxy!=null && setting.Proxy!=null){
				if(this.Proxy.Address!=setting.Proxy.Address) return false;
				if(this.Proxy.Credentials!=null && setting.Proxy.Credentials!=null) {
					NetworkCredential c1=(NetworkCredential)this.Proxy.Credentials;
					NetworkCredential c2=(NetworkCredential)setting.Proxy.Credentials;
					if(c1.UserName!=c2.UserName) return false;
					if(c1.Password!=c2.Password) return false;
				}
				if(!this.Proxy.BypassProxyOnLocal.Equals(setting.Proxy.BypassProxyOnLocal)) return false;
			}
			else
			{
				if(this.Proxy==null && setting.Proxy!=null) return false;
				if(this.Proxy!=null && setting.Proxy==null) return false;
			}

			return true;
		}

		/// <summary>
		/// Two references to the same collection, including two nulls, are equal. Otherwise the
		/// counts must match and certificates are compared pairwise by position, so the same
		/// certificates in a different order compare unequal.
		/// </summary>
		private static bool SameCertificates(X509CertificateCollection a, X509CertificateCollection b)
		{
			if(object.ReferenceEquals(a, b)) return true;
			if(a==null || b==null || a.Count!=b.Count) return false;
			for(int i=0; i<a.Count; i++)
			{
				if(!object.Equals(a[i], b[i])) return false;
			}
			return true;
		}

		/// <summary>
		/// Only the raw URL decides whether the WebDAV part is empty, and only DatabaseServer
		/// decides whether the database part is. A null settings object counts as empty for both.
		/// </summary>
		public static bool IsWebDAVConfEmpty( ConnectionSetting settings) {
			return ( settings == null || String.IsNullOrEmpty(settings.url) );
		}

		public static bool IsDBConfEmpty( ConnectionSetting settings)
		{
			return ( settings == null || string.IsNullOrEmpty(settings.databaseServer) );
		}
	}
}
