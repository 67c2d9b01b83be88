/*
 * Holds descriptive data for one add-on plus a rating. ToXml turns the four text fields into a run
 * of Column elements that a caller can place inside a larger XML row. The rating is not written
 * out by ToXml.
 */
using System;
using System.Security;

using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.B1
{
	public class AddOnInfo
	{
		private string name, id, nameSpace, version;
		
		/// <summary>
		/// New instances count as Excellent until a caller assigns another rating.
		/// </summary>
		private RatingValue rating = RatingValue.Excellent;

		public AddOnInfo() 
		{
			name		= string.Empty;
			id			= string.Empty;
			nameSpace	= string.Empty;
			version		= string.Empty;
		}

		
		public RatingValue Rating
		{
			get	{ return rating; }
			set	{ rating = value; }	
		}
			
		public string Name
		{
			get	{ return name; }
			set	{ name = value; }	
		}
		
		public string Id
		{
			get	{ return id; }
			set	{ id = value; }	
		}
		
		public string NameSpace
		{
			get	{ return nameSpace; }
			set	{ nameSpace = value; }	
		}
		
		public string Version
		{
			get	{ return version; }
			set	{ version = value; }	
		}
		
		/// <summary>
		/// Each value goes through SecurityElement.Escape, so a name such as "A&amp;B" is written
		/// as "A&amp;amp;B". Every Column element is preceded by CRLF, so the result starts with a
		/// line break rather than an element.
		/// </summary>
		public string ToXml()
		{
			string template = "\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>";
		
			template = string.Format(template, "AddOn Name", "String", SecurityElement.Escape(name));
			
			template += string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "AddOn ID", "String", SecurityElement.Escape(id));
			
			template += string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Name Space", "String", SecurityElement.Escape(nameSpace));
			
			template += string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Version", "String", SecurityElement.Escape(version));
			
			return template;
		}
	}
}
