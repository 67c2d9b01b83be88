namespace ARDGenerator.ARDTemplate
{
	using System;
	using System.Xml.Serialization;

	/// <summary>
	/// Root element of the registration file. Each setter raises PropertyChanged so bound controls
	/// refresh. Changing an element inside one of the arrays raises nothing; only assigning a new
	/// array does.
	/// </summary>
	[Serializable]
	[XmlRootAttribute("AddOnRegData")]
	public class AddOnRegDataTag : System.ComponentModel.INotifyPropertyChanged
	{
		// This element is mapped into a schema element.
		public ValidityTag Validity {
			get { return m_validity; }
			set {
				m_validity = value;
				OnPropertyChanged("Validity");
			}
		}
		// This element is mapped into a schema element.
		public ConfigurationTag Configuration
		{
			get { return m_configuration; }
			set {
				m_configuration = value;
				OnPropertyChanged("Configuration");
			}
		}
		// This element is mapped into a nested schema element(s) that match(es)
		// the specification for "repeatable" elements. Every time the tag class
		// gets serialized, it consumes a new element(s) of the nested schema, 
		// starting with this element. (for more information, see the User Guide).
		[XmlArrayItem("Addon")]
		public AddonTag[] Addons {
			get { return m_addons; }
			set {
				m_addons = value;
				OnPropertyChanged("Addons");
			}
		}
		// This element is mapped into a nested schema element(s) that match(es)
		// the specification for "repeatable" elements. Every time the tag class
		// gets serialized, it consumes a new element(s) of the nested schema, 
		// starting with this element. (for more information, see the User Guide).
		[XmlArrayItem("XApp")]
		public XAppTag[] XApps {
			get { return m_XApps; }
			set { 
				m_XApps = value; 
				OnPropertyChanged("XApps");
			}
		}

        [XmlArrayItem("UDQ")]
        public UDQTag[] UDQs
        {
            get { return m_UDQs; }
            set
            {
                m_UDQs = value;
                OnPropertyChanged("UDQs");
            }
        }
        /// <summary>
        /// Defaults to an empty string, not null, so the attribute is written even when never set.
        /// </summary>
        private string _slientInstallation = string.Empty;
        [XmlAttribute]
        public string SlientInstallation
        {
            get { return _slientInstallation; }
            set
            {
                _slientInstallation = value;
                OnPropertyChanged("SlientInstallation");
            }
        }
        private string _slientUpgrade = string.Empty;
        [XmlAttribute]
        public string SlientUpgrade
        {
            get { return _slientUpgrade; }
            set
            {
                _slientUpgrade = value;
                OnPropertyChanged("SlientUpgrade");
            }
        }

        private string _Namespace = string.Empty;
        [XmlAttribute]
        public string Partnernmsp
        {
            get { return _Namespace; }
            set
            {
                _Namespace = value;
                OnPropertyChanged("Partnernmsp");
            }
        }

		/// <summary>
		/// Stays null until something assigns it. Any assignment, including one made while
		/// deserializing, stores "3.0" whatever the value was.
		/// </summary>
		private string m_SchemaVersion;
		// This attribute is mapped into a schema attribute
		/// <remarks/>
		[XmlAttribute]
		public string SchemaVersion {
			get { return m_SchemaVersion; }
			set {
                m_SchemaVersion = "3.0";
				OnPropertyChanged("SchemaVersion");
			}
		}
		private string m_type;
		// This attribute is mapped into a schema attribute
		/// <remarks/>
		[XmlAttribute]
		public string Type {
			get { return m_type; }
			set {
				m_type = value;
				OnPropertyChanged("Type");
			}
		}

		/// <summary>
		/// A bool attribute with no Specified pattern, so it is always written, as "false" when
		/// unset.
		/// </summary>
		private bool m_multipleVersion;
		// This attribute is mapped into a schema attribute
		/// <remarks/>
		[XmlAttribute]
		public bool MultipleVersion {
			get { return m_multipleVersion; }
			set {
				m_multipleVersion = value;
				OnPropertyChanged("MultipleVersion");
			}
		}
		private string m_onDemand;
		// This attribute is mapped into a schema attribute
		/// <remarks/>
		[XmlAttribute]
		public string OnDemand {
			get { return m_onDemand; }
			set { 
				m_onDemand = value;
				OnPropertyChanged("OnDemand");
			}
		}

		private string m_onPremise;
		// This attribute is mapped into a schema attribute
		/// <remarks/>
		[XmlAttribute]
		public string OnPremise {
			get { return m_onPremise; }
			set {
				m_onPremise = value;
				OnPropertyChanged("OnPremise");
			}
		}

		private string m_extName;
		// This attribute is mapped into a schema attribute
		/// <remarks/>
		[XmlAttribute]
		public string ExtName {
			get { return m_extName; }
			set {
				m_extName = value;
				OnPropertyChanged("ExtName");
			}
		}
		private string m_extVersion;
		// This attribute is mapped into a schema attribute
		/// <remarks/>
		[XmlAttribute]
		public string ExtVersion {
			get { return m_extVersion; }
			set {
				m_extVersion = value;
				OnPropertyChanged("ExtVersion");
			}
		}

		/// <summary>
		/// The XML attribute is named Contdata. The property can be renamed, but changing the
		/// attribute name would stop existing files from loading this value.
		/// </summary>
		private string m_contactData;
		// This attribute is mapped into a schema attribute
		/// <remarks/>
		[XmlAttribute("Contdata")]
		public string ContactData {
			get { return m_contactData; }
			set {
				m_contactData = value;
				OnPropertyChanged("ContactData");
			}
		}
		private string m_partnerName;
		/// <summary>
		/// Stored in XML as Partner; the same rule applies as for Contdata.
		/// </summary>
		[XmlAttribute("Partner")]
		public string PartnerName {
			get { return m_partnerName; }
			set {
				m_partnerName = value;
				OnPropertyChanged("PartnerName");
			}
		}

		private string m_DBType;
		// This attribute is mapped into a schema attribute
		/// <remarks/>
		[XmlAttribute]
		public string DBType {
			get { return m_DBType; }
			set {
				m_DBType = value;
				OnPropertyChanged("DBType");
			}
		}
		
		private string m_ClientType;
		// This attribute is mapped into a schema attribute
		/// <remarks/>
		[XmlAttribute]
		public string ClientType {
			get {return m_ClientType;}
			set {
          m_ClientType = value;
          OnPropertyChanged("ClientType");  
			}
		}

		private ValidityTag m_validity;
		private ConfigurationTag m_configuration;
		/// <summary>
		/// Internal, so code in this assembly can replace the arrays directly; doing so raises no
		/// PropertyChanged.
		/// </summary>
		internal AddonTag[] m_addons;
		internal XAppTag[] m_XApps;
        internal UDQTag[] m_UDQs; 

        //this is to notify UI of the changing of tag
        private void OnPropertyChanged(string name)
        {
            // Copying the handler to a local first is not done here, so the check and the call
            // read the event field twice.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        [field: NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
	}
}
