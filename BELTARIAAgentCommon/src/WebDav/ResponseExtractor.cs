/*
 * Parses a WebDAV multistatus XML string into objects. ResponseExtractor reads the document and
 * hands each DAV:response subtree to PropertyExtractor, which hands each DAV:propstat subtree to
 * ElementExtractor. ElementExtractor fills the file properties and, for DAV:lockdiscovery, uses
 * LockExtractor to build a LockInfo. Each level receives a subtree reader, so it can read only
 * within its own element. PropertyDictionary and LockDictionary map lower-case element names to
 * the integers the switch statements branch on, so a name and its case number must be changed
 * together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Common.WebDav
{
	/// <summary>
	/// Represents a DAV:propstat element
	/// </summary>
	public class ElementExtractor
	{
		public readonly WebDavStatus status;
		public readonly string DisplayName;
		public readonly string ContentType; 
		public readonly DateTime CreationTime; 
		public readonly DateTime  LastModified; 
		public readonly long Length; 
		public readonly ItemType ItemType;
		public readonly string VersionName;
		public readonly LockInfo Lock;

		/// <summary>
		/// When unknown is true, every child of DAV:prop is skipped and only the status is read.
		/// The property fields then keep their defaults: null strings, DateTime.MinValue, 0 and a
		/// null Lock.
		/// </summary>
		public ElementExtractor( XmlReader reader, bool unknown)
		{
			reader.MoveToContent();
			while(reader.Read()) 
			{
				string localname = reader.LocalName.ToLower();
				// Element names are lower-cased, and the namespace is matched ignoring case.
				if( reader.NodeType == XmlNodeType.Element &&
					string.Compare( reader.NamespaceURI, "DAV:", StringComparison.OrdinalIgnoreCase)==0 &&
					(localname = reader.LocalName.ToLower())!=null)
				{
					switch(localname)
					{
						case "responsedescription":
							reader.Read();
							reader.ReadContentAsString();
							break;
						case "status":
							// Read moves from the start tag onto its text node, and
							// ReadContentAsString then consumes that node, here the status line of
							// this propstat.
							reader.Read();
							this.status = WebDavStatus.Parse(reader.ReadContentAsString());
							break;
						case "prop":
							// Each child element of DAV:prop gets its own subtree reader.
							// Disposing that reader leaves subreader on the child's end tag, so
							// the next Read continues with the following sibling.
							using(XmlReader subreader = reader.ReadSubtree()) 
							{
								subreader.MoveToContent();
								while(subreader.Read()) 
								{
									if( subreader.NodeType == XmlNodeType.Element)
									{
										using(XmlReader propreader = subreader.ReadSubtree()) 
										{
											propreader.MoveToContent();
											string lname = propreader.LocalName.ToLower();
											// Unlike the outer elements, properties are matched
											// only when their namespace is exactly "DAV:",
											// including case.
											if( !unknown &&
												propreader.NamespaceURI == "DAV:" && (lname = propreader.LocalName.ToLower())!=null)
											{
												int attr;
												// Properties whose names are not in
												// PropertyDictionary are ignored.
												if( PropertyDictionary.AttributeDictionary.TryGetValue( lname, out attr))
												{
													switch( attr) 
													{
														case 0:
															this.DisplayName = propreader.ReadString().Trim();
															break;
														case 1:
															string timestr = propreader.ReadElementContentAsString();
															// An empty value gives DateTime.MinValue.
															// creationdate is parsed with the current culture,
															// while getlastmodified below uses the invariant
															// culture.
															this.CreationTime = string.IsNullOrEmpty(timestr)?(DateTime.MinValue):DateTime.Parse(timestr);
															break;
														case 2:
															string lastmodifiedstr = propreader.ReadElementContentAsString();
															this.LastModified = string.IsNullOrEmpty(lastmodifiedstr)?(DateTime.MinValue):DateTime.Parse(lastmodifiedstr, System.Globalization.CultureInfo.InvariantCulture);
															break;
														case 3:
															string lengthstr = propreader.ReadElementContentAsString();
															// An empty length gives 0, while non-numeric text
															// makes long.Parse throw, which ends the whole
															// parse.
															this.Length = string.IsNullOrEmpty(lengthstr)?0:long.Parse(lengthstr);
															break;
														case 4:
															this.ContentType = propreader.ReadElementContentAsString();
															break;
														case 5:
															using(XmlReader subprop = propreader.ReadSubtree())
															{
																subprop.MoveToContent(); 
																// Advances to the first child element. A
																// resourcetype whose first child is collection marks
																// a folder, while an empty resourcetype or any other
																// first child leaves Resource.
																while(subprop.Read() && subprop.NodeType!= XmlNodeType.Element) {}
																this.ItemType = ItemType.Resource;
																if( subprop.LocalName=="collection")
																	this.ItemType = ItemType.Folder;
															}
															break;
														case 6:
															this.VersionName = propreader.ReadElementContentAsString().Trim();
															break;
														case 7:
															this.Lock = new LockExtractor(propreader, unknown).Lock;
															break;
													}
												}
											}
										}
									}
								}
							}
							break;
					}
				}		
			}
		}
	}

	internal class PropertyDictionary
	{
		/// <summary>
		/// Built on first access with eight entries. The keys are lower-case to match the
		/// lower-cased names that are looked up.
		/// </summary>
		static IDictionary<string, int> dictionary ;

		public static IDictionary<string,int> AttributeDictionary
		{
			get
			{
				if( dictionary==null)
				{
					dictionary = new Dictionary<string,int>(8);
					dictionary.Add( "displayname", 0);
					dictionary.Add( "creationdate", 1);
					dictionary.Add( "getlastmodified", 2);
					dictionary.Add( "getcontentlength", 3);
					dictionary.Add( "getcontenttype", 4);
					dictionary.Add( "resourcetype", 5);
					dictionary.Add( "version-name", 6);
					dictionary.Add( "lockdiscovery", 7);
				}

				return dictionary;
			}
		}
	}

	public class LockExtractor
	{
		private  string deep;
		private  string owner;
		private  TimeSpan timeout;
		private  LockScope scope;
		private  string token;

		public readonly LockInfo Lock=null;

		/// <summary>
		/// Only DAV:activelock elements are read, so without one Lock stays null.
		/// </summary>
		public LockExtractor( XmlReader reader, bool unknown)
		{
			reader.MoveToContent();
			while(reader.Read()) 
			{
				string localname = reader.LocalName.ToLower();
				if( reader.NodeType == XmlNodeType.Element &&
					string.Compare( reader.NamespaceURI, "DAV:", StringComparison.OrdinalIgnoreCase)==0 &&
					(localname = reader.LocalName.ToLower())!=null)
				{
					//ActiveLock
					if(localname=="activelock") 
					{
						using(XmlReader subreader = reader.ReadSubtree()) 
						{
							subreader.MoveToContent();
							while(subreader.Read()) 
							{
								int attr=0;
								// Non-DAV and non-element nodes inside the activelock are skipped
								// before a subtree reader is opened.
								if( string.Compare( subreader.NamespaceURI, "DAV:", StringComparison.OrdinalIgnoreCase)!=0 || 
									subreader.NodeType != XmlNodeType.Element || 
									(localname = subreader.LocalName.ToLower())==null )
									continue;

								using(XmlReader lockreader = subreader.ReadSubtree()) 
								{
									lockreader.MoveToContent();
									// locktype, case 0, is recognized but ignored.
									if( LockDictionary.Dictionary.TryGetValue( lockreader.LocalName.ToLower(), out attr))
									{
										switch( attr)
										{
											case 0:
												break;
											case 1:
												while(lockreader.Read() && lockreader.NodeType != XmlNodeType.Element) {}
												// The first child element of the scope, such as
												// exclusive, is parsed case-insensitively into
												// LockScope. A name with no matching member makes
												// Enum.Parse throw.
												scope = (LockScope)Enum.Parse(typeof(LockScope),lockreader.LocalName,true);
												break;
											case 2:
												deep = lockreader.ReadElementContentAsString();
												break;
											case 3:
												owner = lockreader.ReadElementContentAsString();
												break;
											case 4:
												// The value is trimmed and lower-cased. "Infinite"
												// gives TimeSpan.MaxValue, and "Second-3600" becomes
												// "second-3600", loses its first seven characters
												// and parses to 3600 seconds, which is one hour.
												string str = lockreader.ReadElementContentAsString().Trim().ToLower();
												if( str=="infinite") 
												{
													timeout = TimeSpan.MaxValue;
												}
												else 
												{
													if( str.IndexOf("second-")>=0) 
													{
														str = str.Remove(0,7);
													}
													timeout = TimeSpan.FromSeconds(long.Parse(str));
												}
												break;
											case 5:
												// The token is the DAV:href inside DAV:locktoken; UNLOCK sends it back.
												lockreader.ReadToDescendant("href", "DAV:");
												token = lockreader.ReadElementContentAsString();
												break;
										}
									}
								}
							}

							// A LockInfo is built after each activelock, so with several active
							// locks the last one wins. It also keeps, from an earlier lock, any
							// field that a later lock omits.
							this.Lock= new LockInfo(scope, deep, owner, timeout, token);
						}
					}
				}			
			}
		}
	}

	internal class LockDictionary
	{
		public static  IDictionary<string, int> Dictionary
		{
			get
			{
				if( lockattr==null) 
				{
					lockattr = new Dictionary<string, int>(5);
					lockattr.Add("locktype", 0);
					lockattr.Add("lockscope", 1);
					lockattr.Add("depth", 2);
					lockattr.Add("owner", 3);
					lockattr.Add("timeout", 4);
					lockattr.Add("locktoken", 5);
				}
				return lockattr;
			}
		}
		private static  IDictionary<string, int> lockattr=null;
	}

    /// <summary>
    /// Represents lock details of a resource or a collection
    /// </summary>
    [Serializable]
    public sealed class LockInfo 
    {
        /// <summary>
        /// The fields are readonly and set once in the constructor, so a LockInfo cannot change
        /// after parsing. Deep holds the depth text as sent, such as "0" or "infinity".
        /// </summary>
        public readonly string Deep;
        public readonly LockScope LockScope;
        public readonly string Owner;
        public readonly TimeSpan TimeOut;
        public readonly string LockToken;

        public LockInfo(LockScope lockScope, string deep, string owner, TimeSpan timeOut, string lockToken)
            : base() {
            this.LockScope = lockScope;
            this.Deep = deep;
            this.Owner = owner;
            this.TimeOut = timeOut;
            this.LockToken = lockToken;
        }
    }

	/// <summary>
	/// Represents a DAV:response element
	/// </summary>
	public class PropertyExtractor 
	{
		public readonly string description;
		public readonly string location;
		public readonly WebDavStatus status;

		/// <summary>
		/// Gets an array of DAV:propstat elements
		/// </summary>
		public readonly ElementExtractor[] Elements;

		/// <summary>
		/// href, status and responsedescription fill the fields. Each propstat becomes one
		/// ElementExtractor, kept in document order in Elements.
		/// </summary>
		public PropertyExtractor(XmlReader reader, string target, bool unknown, bool IIS6SSLSupport) 
		{
			List<ElementExtractor> e = new List<ElementExtractor>();
			
			reader.MoveToContent();
			while(reader.Read()) 
			{
				string localName = reader.LocalName.ToLower();
				if( reader.NodeType == XmlNodeType.Element &&
						string.Compare( reader.NamespaceURI, "DAV:", StringComparison.OrdinalIgnoreCase)==0  &&
						localName != null) 
				{
					switch(localName)
					{
						case "href":
							reader.Read();
							location = reader.ReadContentAsString();
							break;
						case "responsedescription":
							reader.Read();
							description = reader.ReadContentAsString();
							break;
						case "status":
							reader.Read();
							status = WebDavStatus.Parse(reader.ReadContentAsString());
							break;
						case "propstat": 
							using( XmlReader subreader = reader.ReadSubtree()) 
							{
								e.Add( new ElementExtractor( subreader, unknown));
							}
							break;
						default:
							break;
					}
				}
			}
			this.Elements = e.ToArray();
		}
	}

	/// <summary>
	/// Represents multistatus response from a DAV: library
	/// </summary>
	public class ResponseExtractor
	{
		public readonly string description;
		/// <summary>
		/// Gets a collection of elements represented by the multistatus response
		/// </summary>
		public readonly ICollection<PropertyExtractor> properties;

        public ResponseExtractor(string content, string target, bool unknown, bool IIS6SSLSupport)
        {
			properties = new System.Collections.ObjectModel.Collection<PropertyExtractor>();
			// A null content string makes the StringReader constructor throw
			// ArgumentNullException.
			using( var sr = new StringReader(content))
			using( XmlReader reader = XmlReader.Create(sr)) 
			{
				reader.MoveToContent();
				while(reader.Read()) 
				{	string elementname;
					if( reader.NodeType == XmlNodeType.Element &&
						string.Compare( reader.NamespaceURI, "DAV:", StringComparison.OrdinalIgnoreCase)==0 &&
						(elementname = reader.LocalName.ToLower())!=null) 
					{
						switch(elementname) 
						{
							case "response":
								// Each DAV:response is parsed from its own subtree and added in
								// document order. Afterwards the reader sits on that response's
								// end tag, so its inner elements are not seen again at this level.
								using( XmlReader subreader = reader.ReadSubtree()) 
								{
									PropertyExtractor response = new PropertyExtractor( subreader, target, unknown, IIS6SSLSupport);
									this.properties.Add( response);
								}
								break;
							case "responsedescription":
								reader.Read();
								this.description = reader.ReadContentAsString();
								break;
							default:
								break;
						}
					}
				}
			}
		}
	}
}
