/*
 * Reads solution package metadata from XML into an entity, writes entities back out as row-based
 * XML, and decrypts Base64 package content. Load copies nine values from fixed XPath locations
 * under PackageStructure. ToXml writes six of those values per entity as Column elements inside
 * numbered Row elements, all wrapped in one Result element. Decrypt does not use the entity: it
 * derives an RC2 key from a string key, decrypts the content, and reads the bytes back as text.
 */
using BELTARIA.Agent.Common.Logging;
using System;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace BELTARIA.Agent.Service.Business.B1
{
	public class SolutionPackageEntity
	{
		/// <summary>
		/// Every field starts as an empty string, so a node missing from the XML, or a failed Load,
		/// leaves the property empty rather than null.
		/// </summary>
		private string solutionName = string.Empty;
		private string solutionIndustryName = string.Empty;
		private string solutionSpecificIndustryName = string.Empty;
		private string solutionVersion = string.Empty;
		private string lastUpdate = string.Empty;
		private string softwareVendor = string.Empty;
		private string contactName = string.Empty;
		private string contactEmail = string.Empty;
		private string contactPhone = string.Empty;

		public string SolutionName
		{
			get { return solutionName; }
			set { solutionName = value; }
		}
		public string SolutionIndustryName
		{
			get { return solutionIndustryName; }
			set { solutionIndustryName = value; }
		}
		public string SolutionSpecificIndustryName
		{
			get { return solutionSpecificIndustryName; }
			set { solutionSpecificIndustryName = value; }
		}
		public string SolutionVersion
		{
			get { return solutionVersion; }
			set { solutionVersion = value; }
		}
		public string LastUpdate
		{
			get { return lastUpdate; }
			set { lastUpdate = value; }
		}
		public string SoftwareVendor
		{
			get { return softwareVendor; }
			set { softwareVendor = value; }
		}
		public string ContactName
		{
			get { return contactName; }
			set { contactName = value; }
		}
		public string ContactEmail
		{
			get { return contactEmail; }
			set { contactEmail = value; }
		}
		public string ContactPhone
		{
			get { return contactPhone; }
			set { contactPhone = value; }
		}

		/// <summary>
		/// Each matched node's trimmed text is copied into a new entity, and unmatched paths leave
		/// that property empty. Any exception, including malformed XML or a null argument, is
		/// logged and swallowed, so callers always get an entity back and cannot tell a failure
		/// from an empty package.
		/// </summary>
		public static SolutionPackageEntity Load(string xml)
		{
			SolutionPackageEntity solutionPackageEntity = new SolutionPackageEntity();

			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml.Trim());

				XmlNode node = null;

				node = doc.SelectSingleNode("PackageStructure/Info/Solution/SolutionName");
				if(node != null)
					solutionPackageEntity.SolutionName = node.InnerText.Trim();

				node = doc.SelectSingleNode("PackageStructure/Info/Solution/Industry");
				if (node != null)
					solutionPackageEntity.SolutionIndustryName = node.InnerText.Trim();

				node = doc.SelectSingleNode("PackageStructure/Info/Solution/Microvertical");
				if (node != null)
					solutionPackageEntity.SolutionSpecificIndustryName = node.InnerText.Trim();

				node = doc.SelectSingleNode("PackageStructure/Info/Solution/Version");
				if (node != null)
					solutionPackageEntity.SolutionVersion = node.InnerText.Trim();

				// LastUpdate comes from the CreateTime attribute on the root element, not from an
				// element under Info.
				node = doc.SelectSingleNode("PackageStructure/@CreateTime");
				if (node != null)
					solutionPackageEntity.LastUpdate = node.InnerText.Trim();

				node = doc.SelectSingleNode("PackageStructure/Info/ISV/CompanyName");
				if (node != null)
					solutionPackageEntity.SoftwareVendor = node.InnerText.Trim();

				node = doc.SelectSingleNode("PackageStructure/Info/ISV/ContactPerson");
				if (node != null)
					solutionPackageEntity.ContactName = node.InnerText.Trim();

				node = doc.SelectSingleNode("PackageStructure/Info/ISV/Email");
				if (node != null)
					solutionPackageEntity.ContactEmail = node.InnerText.Trim();

				node = doc.SelectSingleNode("PackageStructure/Info/ISV/Telephone");
				if (node != null)
					solutionPackageEntity.ContactPhone = node.InnerText.Trim();
			}
			catch (Exception ex)
			{
				LogManager.Logger.Error("Failed to load Solution Package information from XML", ex);
			}

			return solutionPackageEntity;
		}

		// convert a collection of solution packages into XML.
		public static string ToXml(params SolutionPackageEntity[] solutionPackageEntity)
		{
			// Each entity becomes one Row with a 1-based Id, so two entities give Row Id="1" and
			// Row Id="2". An empty argument list gives a Result with no rows that still reports
			// Successful. SecurityElement.Escape keeps characters such as < and & from breaking
			// the markup. The contact fields are not written.
			StringBuilder rows = new StringBuilder();

			for (int i = 0; i < solutionPackageEntity.Length; i++)
			{
				StringBuilder row = new StringBuilder();

				row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Solution Name", "String", SecurityElement.Escape(solutionPackageEntity[i].SolutionName)));
				row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Solution Industry Name", "String", SecurityElement.Escape(solutionPackageEntity[i].SolutionIndustryName)));
				row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Solution Specific Industry Name", "String", SecurityElement.Escape(solutionPackageEntity[i].SolutionSpecificIndustryName)));
				row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Solution Version", "String", SecurityElement.Escape(solutionPackageEntity[i].SolutionVersion)));
				row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Last Update", "String", SecurityElement.Escape(solutionPackageEntity[i].LastUpdate)));
				row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Software Vendor", "String", SecurityElement.Escape(solutionPackageEntity[i].SoftwareVendor)));

				rows.Append(string.Format("\r\n<Row Id=\"{0}\">    \r\n\t{1}\r\n</Row>", i + 1, row.ToString()));
			}

			return string.Format("\r\n<Result Status=\"{0}\" Type=\"Data\">    \r\n\t{1}\r\n</Result>", "Successful", rows.ToString());
		}
	}

	public class SolutionPackage
	{
		/// <summary>
		/// This is the 8-byte initialization vector that matches RC2's block size. It is created
		/// once and shared by every Decrypt call, and nothing in this class writes to it.
		/// </summary>
		static byte[] IV = new byte[8];
		public static string Decrypt(string content, string key)
		{
			// Non-Base64 content throws FormatException here. Decrypt catches nothing, so this
			// error and any decryption failure reach the caller.
			byte[] cipherText = Convert.FromBase64String(content);

			// The key is reversed and each character is raised by its index before hashing. For
			// example, "abc" reverses to "cba" and becomes "ccc" ('c'+0, 'b'+1, 'a'+2).
			char[] charKeys = key.ToCharArray();
			Array.Reverse(charKeys);
			for (int i = 0; i < charKeys.Length; i++)
				charKeys[i] = (char)(charKeys[i] + i);

			MD5CryptoServiceProvider md5Sp = new MD5CryptoServiceProvider();
			// The MD5 of the UTF-16 bytes gives a 16-byte RC2 key, so a key of any length maps to
			// the same key size.
			byte[] byteKey = md5Sp.ComputeHash(Encoding.Unicode.GetBytes(charKeys));

			RC2CryptoServiceProvider rc2 = new RC2CryptoServiceProvider();
			ICryptoTransform cryptoTransform = rc2.CreateDecryptor(byteKey, IV);
			// The whole ciphertext is decrypted in one call with the provider's default CBC mode
			// and PKCS7 padding. A wrong key typically fails padding removal with a
			// CryptographicException.
			byte[] plainText = cryptoTransform.TransformFinalBlock(cipherText, 0, cipherText.Length);

			string result = string.Empty;
			using (MemoryStream ms = new MemoryStream(plainText))
			{
				// StreamReader decodes the plaintext as UTF-8 unless a byte order mark names
				// another encoding.
				using (StreamReader sr = new StreamReader(ms))
				{
					result = sr.ReadToEnd();
				}
			}

			return result;
		}
	}
}
