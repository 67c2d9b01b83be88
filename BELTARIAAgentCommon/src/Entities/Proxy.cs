/*
 * Describes proxy settings: whether a proxy is used, whether default settings apply, and the host,
 * port and credentials. Setters go through the base Entity's UpdateProperty, except the password,
 * which goes to UpdateSensitiveProperty. Clone produces a field-for-field copy.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
	[Serializable]
	public class Proxy : Entity, ICloneable
	{
		#region Properties

		public bool Enabled
		{
			get { return enabled; }
			set { this.UpdateProperty("enabled", value); }
		}

		/// <summary>
		/// IE default setting or not
		/// </summary>
		public bool UseDefaultSettings
		{
			get { return useDefaultSettings; }
			set { this.UpdateProperty("useDefaultSettings", value); }
		}

		public string Host
		{
			get { return host; }
			set { this.UpdateProperty("host", value); }
		}

		public int Port
		{
			get { return port; }
			set { this.UpdateProperty("port", value); }
		}

		public string UserName
		{
			get { return userName; }
			set { this.UpdateProperty("userName", value); }
		}


		public string Password
		{
			get { return password; }
			set { this.UpdateSensitiveProperty("password", value); }
		}

		#endregion

		#region private attributes

		/// <summary>
		/// A new instance is disabled, with no host, port 0 and no credentials.
		/// </summary>
		private bool enabled = false;
		private bool useDefaultSettings = false;
		private string host = null;
		private int port = 0;
		private string userName = null;
		private string password = null;

		#endregion

		#region ICloneable Members
		/// <summary>
		/// Copies the fields assigned below. useDefaultSettings is assigned too, so the clone keeps
		/// the original's value.
		/// </summary>
		public object Clone()
		{
			// Fields are assigned directly, so the copy is built without going through the
			// setters' UpdateProperty calls.
			Proxy tmpProxy = new Proxy();

			tmpProxy.enabled = this.enabled;
			tmpProxy.useDefaultSettings = this.useDefaultSettings;
			tmpProxy.host = this.host;
			tmpProxy.port = this.port;
			tmpProxy.userName = this.userName;
			tmpProxy.password = this.password;

			return tmpProxy;
		}
		#endregion
	}
}
