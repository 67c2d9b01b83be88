/*
 * Resolves the WebProxy to use from the proxy options or from the system proxy, and logs the
 * result. The system proxy is reached through a non-public field via reflection, so each
 * reflective step tolerates a missing field by returning null or by skipping that log detail.
 * GetProxy calls LogProxyInfo on every path except the early return for an empty URL, including
 * when proxying is disabled.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Common.WebDav
{
	public class ProxyUtils 
	{
		public static WebProxy GetSystemWebProxy()
		{
			try 
			{
				IWebProxy proxy = WebRequest.GetSystemWebProxy();
				// The 'webProxy' field is internal, so using reflection to 
				// initialize a WebProxy instance  
				FieldInfo f = proxy.GetType().GetField("webProxy",BindingFlags.Instance|BindingFlags.NonPublic);
				// If the field is missing, the method falls through to return null, as it also
				// does after an exception, which is logged first.
				if( f!=null) 
				{
					return (WebProxy)f.GetValue(proxy);
				}
			}
			catch(Exception ex)
			{
			   	LogManager.Logger.Error(ex);
			}
			return null;
		}

		/// <summary>
		/// Gets a WebProxy for the given settings: the system proxy, a
		/// configured proxy with optional credentials, or none.
		/// </summary>
		/// <returns>WebProxy or null</returns>
		public static WebProxy GetProxy(bool enabled, bool useDefault, string proxyUrl, int port, string user, string pw) 
		{
			WebProxy proxy = null;
			if(enabled) 
			{
				// use system default proxy
				if(useDefault)
				{
					proxy = ProxyUtils.GetSystemWebProxy();
				}
				else 
				{
					// An enabled, non-default proxy without a URL is treated as no proxy rather
					// than as an error.
					if( string.IsNullOrEmpty(proxyUrl))
					{
						LogManager.Logger.Warning("Empty proxy URL, treating as no proxy");
						return null;
					}

					proxy = new WebProxy( proxyUrl, port);
					// Credentials are attached only for a non-empty user name, and the password is
					// passed as given, even if it is null.
					if( !string.IsNullOrEmpty(user))
					{
						proxy.Credentials = new NetworkCredential(user,pw);
					}
				}
			}
	
			ProxyUtils.LogProxyInfo(proxy);
		
			return proxy;
		}
	
		public static void LogProxyInfo( WebProxy proxy)
		{
			List<string> param = new List<string>();
			string fmt = "Using proxy: ";
			// A proxy without an Address is logged as none, yet its credentials and script
			// settings below are still reported.
			if( proxy==null || proxy.Address==null) 
			{
				fmt += "none";
			}
			else 
			{
				fmt += "{0}";
				param.Add(proxy.Address.AbsoluteUri);
			}

			if( proxy!=null)
			{
				if( proxy.Credentials!=null) 
				{
					if( proxy.Credentials is NetworkCredential) 
					{
						var cred = (NetworkCredential)(proxy.Credentials);
						// Each placeholder index is the parameter count before its value is added,
						// which keeps placeholders and values aligned. With an address and a user,
						// the text is "Using proxy: {0} (as user: {1})".
						fmt +=  " (as user: {" + param.Count + "})";
						param.Add(cred.UserName);
					}
				}

				// The auto-detect and script details come from non-public fields. Any failure here
				// is ignored, so the log line is still written.
				try 
				{
					FieldInfo field = proxy.GetType().GetField("m_ScriptEngine",BindingFlags.Instance|BindingFlags.NonPublic);
					if( field!=null)
					{
						var f1 = field.FieldType.GetField("automaticallyDetectSettings",BindingFlags.Instance|BindingFlags.NonPublic);
						if( f1 != null)
						{
							if( (bool)f1.GetValue(field.GetValue(proxy)))
							{
								fmt += "[AutoDetect ON]";
							}
						}

						// http://en.wikipedia.org/wiki/Proxy_auto-config#Dynamic_proxying
						var f2 = field.FieldType.GetField("automaticConfigurationScript",BindingFlags.Instance|BindingFlags.NonPublic);
						if( f2!=null)
						{
							var u = (Uri)(f2.GetValue(field.GetValue(proxy)));
							if((u!=null)) 
							{
								fmt += "[AutoScript: {" + param.Count + "}]";
								param.Add(u.AbsoluteUri);
							}
						}
					}
				}
				catch(Exception) 
				{
				}
			}
			LogManager.Logger.Debug(fmt, param.ToArray());
		}
	}
}
