/*
 * Defines the XML shapes exchanged with the support hub backend. SupportHubData is the root entry:
 * it carries identification fields, optional filter values and additional info, and a DataPackage
 * that wraps one DataPackageAttachment. The attributes drive XmlSerializer when outgoing XML is
 * built, while the hand-written Load methods walk an XmlNode tree when entries are read back. The
 * attachment keeps its payload as raw bytes and exposes it both as Base64 for the serializer and
 * as UTF-8 text for callers. Load methods report problems through a bool and do not throw.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Service.Business.Backend.SupportHubProxy
{
	[XmlRootAttribute("DataPackageAttachment")]
	public class DataPackageAttachment
	{
		/// <summary>
		/// Numeric codes written into TransportType. This class only ever sets Compressed, which is
		/// written as "2".
		/// </summary>
		private enum TransportTypeVals
		{
			Original = 1,
			Compressed,
			Splitted
		}

		[XmlAttribute("mimeCode")]
		public string mimeCode = null;

		[XmlAttribute("CHARACTER_SET_CODE")]
		public string CHARACTER_SET_CODE = null;

		[XmlAttribute("format")]
		public string FORMAT = null;

		[XmlAttribute("URI")]
		public string URI = null;

		[XmlAttribute("fileName")]
		public string fileName = null;

		[XmlAttribute("transportType")]
		public string TransportType = null;

		[XmlAttribute("REFERENCE_CODE")]
		public string REFERENCE_CODE = null;

		[XmlAttribute("CURRENT_COUNT")]
		public string CURRENT_COUNT = null;

		[XmlAttribute("TOTAL_COUNT")]
		public string TOTAL_COUNT = null;

		[XmlAttribute("HASH_ALGORITHM")]
		public string HASH_ALGORITHM = null;

		[XmlAttribute("HASH_VALUE")]
		public string HASH_VALUE = null;

		[XmlAttribute("size")]
		public string size = null;

		/// <summary>
		/// Decoded payload bytes. The serializer sees them only through Base64content.
		/// </summary>
		[XmlIgnore]
		byte[] content = null;


		/// <summary>
		/// Starts with every attribute and the payload null, so XmlSerializer omits any attribute
		/// that is never set.
		/// </summary>
		public DataPackageAttachment ()
		{
			Clean ();
		}

		/// <summary>
		/// Only sets metadata and leaves the payload bytes unchanged. For example, an algorithm
		/// value named GZIP would give transportType "2" and format "GZIP". NONE clears both
		/// fields, so neither attribute is written.
		/// </summary>
		public void SetCompression (CompressionAlgType compressionType)
		{
			if (compressionType != CompressionAlgType.NONE) {
				TransportType = ((int)TransportTypeVals.Compressed).ToString ();
				FORMAT = compressionType.ToString ();
			} else {
				TransportType = null;
				FORMAT = null;
			}
		}

		/// <summary>
		/// Serialized as the element text. The setter removes CR and LF before decoding. If the
		/// text is not valid Base64, it is stored as its UTF-8 bytes instead, so "hello!" comes
		/// back from the getter as "aGVsbG8h".
		/// </summary>
		[XmlText]
		public string Base64content {
			get {
				if (content == null) {
					return null;
				}
				return Convert.ToBase64String (content);
			}
			set {
				if (value != null) {
					try {
						// remove CRLF
						string data = value.Replace ("\r", "").Replace ("\n", "");
						content = Convert.FromBase64String (data);
					} catch (System.Exception) {
						SetContentTextNoConv (value);
					}
				} else {
					content = null;
				}
			}
		}

		/// <summary>
		/// Read-only UTF-8 text view of the payload, skipped by the serializer.
		/// </summary>
		[XmlIgnore]
		public string Content {
			get {
				return GetContentTextNoConv ();
			}
		}


		public string GetContentTextNoConv ()
		{
			if (content == null) {
				return null;
			} else {
				return System.Text.Encoding.UTF8.GetString (content);
			}
		}


		public void SetContentTextNoConv (string text)
		{
			if (text == null) {
				content = null;
			} else {
				content = System.Text.Encoding.UTF8.GetBytes (text);
			}
		}

		/// <summary>
		/// Assigning null to Base64content goes through the setter's null branch, which also clears
		/// the payload bytes.
		/// </summary>
		public void Clean ()
		{
			mimeCode = null;
			CHARACTER_SET_CODE = null;
			FORMAT = null;
			URI = null;
			fileName = null;
			TransportType = null;
			REFERENCE_CODE = null;
			CURRENT_COUNT = null;
			TOTAL_COUNT = null;
			HASH_ALGORITHM = null;
			HASH_VALUE = null;
			size = null;
			Base64content = null;
		}

		/// <summary>
		/// Clears first, so attributes missing from rootNode end up null rather than keeping values
		/// from an earlier load. Any exception, for example from a null node, makes it return false
		/// and keeps whatever was set before the failure.
		/// </summary>
		public bool Load (XmlNode rootNode)
		{
			bool valid = false;

			// Set all members to null
			Clean ();

			try {
				// Element text is the Base64 payload. Invalid Base64 falls back to storing the raw
				// text.
				Base64content = rootNode.InnerText;

				#region Retrieve the attributes

				XmlNode att = rootNode.Attributes ["mimeCode"];
				if (att != null) {
					mimeCode = att.InnerText;
				}

				att = rootNode.Attributes ["CHARACTER_SET_CODE"];
				if (att != null) {
					CHARACTER_SET_CODE = att.InnerText;
				}

				att = rootNode.Attributes ["format"];
				if (att != null) {
					FORMAT = att.InnerText;
				}

				att = rootNode.Attributes ["URI"];
				if (att != null) {
					URI = att.InnerText;
				}

				att = rootNode.Attributes ["fileName"];
				if (att != null) {
					fileName = att.InnerText;
				}

				att = rootNode.Attributes ["transportType"];
				if (att != null) {
					TransportType = att.InnerText;
				}

				att = rootNode.Attributes ["REFERENCE_CODE"];
				if (att != null) {
					REFERENCE_CODE = att.InnerText;
				}

				att = rootNode.Attributes ["CURRENT_COUNT"];
				if (att != null) {
					CURRENT_COUNT = att.InnerText;
				}

				att = rootNode.Attributes ["TOTAL_COUNT"];
				if (att != null) {
					TOTAL_COUNT = att.InnerText;
				}

				att = rootNode.Attributes ["HASH_ALGORITHM"];
				if (att != null) {
					HASH_ALGORITHM = att.InnerText;
				}

				att = rootNode.Attributes ["HASH_VALUE"];
				if (att != null) {
					HASH_VALUE = att.InnerText;
				}

				att = rootNode.Attributes ["size"];
				if (att != null) {
					size = att.InnerText;
				}

				#endregion

				// Absent attributes do not make the load fail; only an exception does.
				valid = true;
			} catch (Exception) {
			}

			return valid;
		}
	}

	[XmlRootAttribute("DataPackage")]
	public class DataPackage
	{
		[XmlElement ("DataPackageAttachment")]
		public DataPackageAttachment Data = null;


		/// <summary>
		/// Created eagerly so that Load can fill it without a null check.
		/// </summary>
		public DataPackage ()
		{
			// Init the content
			Data = new DataPackageAttachment ();
		}

		/// <summary>
		/// Reads only the first child of the DataPackage node as the attachment. With no children,
		/// null is passed down, and the attachment's Load returns false.
		/// </summary>
		public bool Load (XmlNode rootNode)
		{
			return Data.Load (rootNode.FirstChild);
		}
	}

	[XmlRootAttribute("Categorization")]
	public class Categorization
	{

		[XmlElement ("CategorizationValue")]
		public string CategorizationValue = null;

		/// <summary>
		/// Empty rather than null, so the serializer still writes a CategorizationValue element.
		/// </summary>
		public Categorization ()
		{
			CategorizationValue = "";
		}

		public Categorization (string categVal)
		{
			CategorizationValue = categVal;
		}

	}

	[XmlRootAttribute ("FilterValues")]
	public class FilterValues
	{
	
		[XmlElement ("Categorization")]
		public Categorization Categorization = null;

		[XmlElement ("Priority")]
		public string Priority = null;

		[XmlElement ("FilterValueNotification")]
		public string FilterValueNotification = null;

		public FilterValues ()
		{
			Priority = null;
			FilterValueNotification = null;
			Categorization = null;
		}

		/// <summary>
		/// Fills only the categorization. Priority and notification stay null, so they are omitted
		/// from the XML.
		/// </summary>
		public FilterValues (string categVal)
		{
			Priority = null;
			FilterValueNotification = null;
			Categorization = new Categorization (categVal);
		}

	}

	[XmlRootAttribute("SAPSupportHub")]
	public class SupportHubData
	{
		/// <summary>
		/// Runtime-only flag that is not serialized. Clean resets it to false.
		/// </summary>
		[XmlIgnore]
		public bool FromCache {
			get;
			set;
		}

		[XmlElement ("NotificationID")]
		public string NotificationID = null;

		[XmlElement ("ApplicationID")]
		public string ApplicationID = null;

		[XmlElement ("ApplicationVersion")]
		public string ApplicationVersion = null;

		[XmlElement ("ApplicationAction")]
		public string ApplicationAction = null;

		[XmlElement ("GenericDataFlag")]
		public string GenericDataFlag = null;

		[XmlElement ("RecipientPartyID")]
		public string RecipientPartyID = null;

		[XmlElement ("CustomerPartyID")]
		public string CustomerPartyID = null;

		/// <summary>
		/// MinValue means "not set" until Initialize or Load replaces it.
		/// </summary>
		[XmlElement ("GenerationDateTime")]
		public DateTime GenerationDateTime = DateTime.MinValue;

		[XmlElement ("FilterValues")]
		public FilterValues FilterValues = null;

		[XmlElement ("AdditionalInfo")]
		public DataAdditionalInfo AdditionalInfo = null;

		[XmlElement("DataPackage")]
		public DataPackage DataPckg = null;


		/// <summary>
		/// Leaves NotificationID and GenerationDateTime unset. Passing true to the bool overload
		/// stamps both.
		/// </summary>
		public SupportHubData ()
		{
			DataPckg = new DataPackage ();
			FilterValues = null;
		}

		public SupportHubData (bool initialize) : this()
		{
			if (initialize) {
				Initialize();
			}
		}

		public SupportHubData (XmlNode entryXmlNode) 
		{
			Load (entryXmlNode);
		}


		/// <summary>
		/// Stamps the current UTC time and a 32-character hex ID, which is a GUID's 36-character
		/// text minus its four hyphens.
		/// </summary>
		private void Initialize ()
		{
			GenerationDateTime = DateTime.UtcNow;
			NotificationID = Guid.NewGuid().ToString().Replace("-", "");
		}

		/// <summary>
		/// Six children are required: NotificationID, ApplicationID, ApplicationVersion,
		/// ApplicationAction, GenerationDateTime and DataPackage. A missing one sets valid to
		/// false, but parsing continues, so the remaining fields are still filled. AdditionalInfo
		/// and GenericDataFlag are optional. RecipientPartyID, CustomerPartyID and FilterValues are
		/// not read. A null node returns false without touching any field.
		/// </summary>
		private bool Load (XmlNode entryXmlNode)
		{
			bool valid = false;

			if (entryXmlNode != null) {
				try {
					// Resets every field, including a fresh DataPackage, so nothing from an
					// earlier state survives.
					Clean();
					valid = true;

					XmlNode tmpNode = entryXmlNode.SelectSingleNode ("./NotificationID");
					if (tmpNode != null) {
						NotificationID = tmpNode.InnerText;
					} else
						valid = false;

					tmpNode = entryXmlNode.SelectSingleNode ("./ApplicationID");
					if (tmpNode != null) {
						ApplicationID = tmpNode.InnerText;
					} else
						valid = false;
					tmpNode = entryXmlNode.SelectSingleNode ("./ApplicationVersion");
                    if (tmpNode != null)
                        ApplicationVersion = tmpNode.InnerText; else
                        valid = false;
					tmpNode = entryXmlNode.SelectSingleNode ("./ApplicationAction");
                    if (tmpNode != null)
                        ApplicationAction = tmpNode.InnerText; else
                        valid = false;
					// DateTime.Parse throws on text it cannot read. The catch below then marks the
					// whole entry invalid, but fields read before the failure are kept.
					tmpNode = entryXmlNode.SelectSingleNode ("./GenerationDateTime");
                    if (tmpNode != null)
						GenerationDateTime = DateTime.Parse(tmpNode.InnerText); else
                        valid = false;

					tmpNode = entryXmlNode.SelectSingleNode ("./AdditionalInfo");
					if (tmpNode != null)
					{
						AdditionalInfo = new DataAdditionalInfo();
						AdditionalInfo.Load(tmpNode);
					}

					tmpNode = entryXmlNode.SelectSingleNode ("./GenericDataFlag");
					if (tmpNode != null) {
						GenericDataFlag = tmpNode.InnerText;
					}

					// Only the presence of DataPackage affects valid. The return value of
					// DataPckg.Load is not used.
					tmpNode = entryXmlNode.SelectSingleNode ("./DataPackage");
					if (tmpNode != null) {
						DataPckg.Load (tmpNode);
					} else
						valid = false;
				} catch (Exception) {
					valid = false;
				}
			}

			return valid;
		}

		private void Clean ()
		{
			GenericDataFlag = null;
			NotificationID = null;
			ApplicationID = null;
			ApplicationVersion = null;
			ApplicationAction = null;
			GenerationDateTime = DateTime.MinValue;
			FilterValues = null;
			AdditionalInfo = null;
			DataPckg = new DataPackage();
		    RecipientPartyID = null;
		    CustomerPartyID = null;
		    FromCache = false;
        }
	}
}
