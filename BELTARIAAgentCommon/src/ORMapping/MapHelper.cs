using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Common.ORMapping 
{
	/// <summary>
	/// Helps to build database-related SQL statemnts based on entities' attributes
	/// </summary>
	class MapHelper
	{
		public MapHelper()
		{
		}

		/// <summary>
		/// Returns the key property of an object
		/// </summary>
		/// <param name="entityType"></param>
		/// <returns></returns>
		public PropertyInfo GetKeyProperty ( Type entityType )
		{
			// Returns the first property marked PrimaryKey, or null when none is marked.
			PropertyInfo[] props = entityType.GetProperties();
			foreach ( PropertyInfo prop in props )
			{
				if ( prop.GetCustomAttributes( typeof( PrimaryKeyAttribute ), false ).Length != 0 )
					return prop;	// found primary key;				
			}
			return null;	
		}

		/// <summary>
		/// Gets the unique properties of an entity class
		/// </summary>
		public List<PropertyInfo> GetUniqueProperties ( Type entityType )
		{
			var result = new List<PropertyInfo>();
			PropertyInfo[] props = entityType.GetProperties();
			foreach ( PropertyInfo prop in props )
			{
				if ( prop.GetCustomAttributes( typeof( UniqueAttribute ), false ).Length != 0 )
					result.Add ( prop );	
			}
			return result;
		}

		/// <summary>
		/// Finds a property by exact name and returns its first NullValue attribute. Returns null
		/// if either the property or the attribute is missing.
		/// </summary>
		public NullValueAttribute GetNullValueAttribute( Type entityType, string propertyName )
		{
			PropertyInfo property = null;
			PropertyInfo[] props = entityType.GetProperties();
			foreach ( PropertyInfo prop in props )
			{
				if ( prop.Name == propertyName )
				{
					property = prop;
					break;		
				}
			}

			if ( property == null )
				return null;

			var nullValues  = property.GetCustomAttributes( typeof( NullValueAttribute ), false ) as NullValueAttribute[];
			if ( nullValues != null && nullValues.Length != 0 )
				return nullValues[ 0 ];

			return null;
		}

		/// <summary>
		/// Returns data that is in-line with Database View data for a property
		/// </summary>
		/// <param name="value"> Value to convert </param>
		/// <param name="nullValue"> Value that stands for NULL </param>
		/// <returns> NULL if it's equal to NullValueAttribute value 
		/// otherwise returns field value itself  </returns>
		public string GenerateDbValue ( object value, object nullValue )
		{
			// A value equal to the declared null marker is written as SQL NULL. For example, a
			// SystemNumber of "" becomes NULL.
			if ( value == null || value.Equals( nullValue ) )
				return "NULL"; 

			Type fieldType = value.GetType ();

			// is a DB entity the value
			if( value is DBEntity )
				return GenerateDbValue( value as DBEntity   );
			// is an enum?
			else if ( fieldType.IsEnum || fieldType.Equals( typeof( int ) ) )
				return GenerateDbValue((int)value);
			else if ( fieldType.Equals( typeof( long ) ) )
				return GenerateDbValue((long)value);
			else if ( fieldType.Equals( typeof( string ) ) )
				return GenerateDbValue((string)value);
			else if ( fieldType.Equals( typeof( DateTime ) ) )
				return GenerateDbValue((DateTime)value);
			else if ( fieldType.Equals( typeof ( bool ) ) )
				return GenerateDbValue((bool)value);
			else if ( fieldType.Equals( typeof ( decimal ) ) )
				return GenerateDbValue((decimal)value);

			// Is there a list of some type? 
			if(fieldType.IsGenericType)
			{
				var genericParms = fieldType.GetGenericArguments();
				if(genericParms != null)
				{
					// if only one generic parm
					if(genericParms.Length == 1)
					{
						//is it type of integer list
						if(genericParms[0].Equals(typeof( int )))
							return GenerateDbValue ( value as List<int> );
						//is it type of long list
						else if(genericParms[0].Equals(typeof(long)))
							return GenerateDbValue ( value as List<long> );
						//is it a string list
						else if(genericParms[0].Equals(typeof(string)))
							return GenerateDbValue ( value as List<string> );
						else if(IsGenericTypeCompatible( genericParms[0], typeof(DBEntity)))
						{
							List<DBEntity> entityList = new List<DBEntity>();

							// A list with any non-DBEntity item sets entityList to null, which
							// makes the overload below throw when it iterates.
							foreach (object o in (value as System.Collections.IList)) 
							{
								if (o is DBEntity)
								{
									entityList.Add(o as DBEntity);	
								}
								else
								{
									entityList = null;
									break;
								}
							}
							return GenerateDbValue(entityList);
						}
					}
				}
			}
			
			// Any type not handled above throws instead of writing an unknown format.
			throw new EntityException ("Unsupported property type: " + fieldType.Name );
		}

		/// <summary>
		/// Given RAW Database data, will Convert into value to store in the object,
		/// affects only properties that map to RAW DB Data
		/// Check the ColumnMappingAttribute class for details on what's supported
		/// </summary>
		public object ParseFromDbValue ( object rawDbData, PropertyInfo prop )
		{
			Type propType = prop.PropertyType;
			// is this an enum?
			// All enums MUST derive from int type
			if ( propType.IsEnum )
			{
				// Enums are stored as their int value. Values that are not defined members throw
				// instead of creating an invalid enum.
				object val = DataAccessUtility.GetInt32(rawDbData, 0);
				if ( ! Enum.IsDefined( prop.PropertyType, val ) )
				{
					throw new EntityException( string.Format ( CultureInfo.InvariantCulture, 
						"Invalid value {0} for enum {1}", val, prop.Name ) );
				}					
				return val; // verified that it's a valid enum
			}
			else if ( propType.Equals( typeof( int ) ) )
				return DataAccessUtility.GetInt32(rawDbData, 0);
			else if ( propType.Equals( typeof( long ) ) )
				return DataAccessUtility.GetInt64(rawDbData, 0);
			else if ( propType.Equals( typeof( string ) ) )
				return DataAccessUtility.GetString(rawDbData);
			else if ( propType.Equals( typeof( DateTime ) ) )
				return DataAccessUtility.GetDateTime(rawDbData);
			else if (propType.Equals(typeof(DateTime?)))
				return DataAccessUtility.GetDateTime(rawDbData, default(DateTime?));
			else if ( propType.Equals( typeof ( bool ) ) )
				return DataAccessUtility.GetBoolean(rawDbData, false);
			else if ( propType.Equals( typeof ( decimal ) ) )
				return DataAccessUtility.GetDecimal(rawDbData, 0m);

			// is it a generic type (a list or an object)?
			if ( propType.IsGenericType )
			{
				Type[] genericParms = propType.GetGenericArguments ();
				if ( genericParms == null || genericParms.Length < 1 )
						throw new EntityException ( "Unsupported Property: " + prop.Name );

				// otherwise, it's a list type
				
				// is it a generic List<int>?
				if ( genericParms [ 0 ].Equals( typeof( int ) ) )
					return StringUtility.ParseIntList ( DataAccessUtility.GetString ( rawDbData ) );
				// . Generic List<long>?
				else if ( genericParms [ 0 ].Equals( typeof( long ) ) )
					return StringUtility.ParseLongList ( DataAccessUtility.GetString ( rawDbData ) );
				// . Generic List<string>?
				else if ( genericParms [ 0 ].Equals( typeof( string ) ) )
					return StringUtility.ParseStringList ( DataAccessUtility.GetString ( rawDbData ) );
				// . uses a DB Entity as a template?
				else if ( IsGenericTypeCompatible( genericParms [ 0 ], typeof( DBEntity ) ) )
					return StringUtility.ParseStringList ( DataAccessUtility.GetString ( rawDbData ) );
			}

			// unsupported property type
			throw new EntityException ( "Unsupported Property: " + prop.Name );
		}

		public bool IsGenericTypeCompatible ( Type genericType, Type targetType )
		{
			return ( genericType.Equals ( targetType ) || genericType.IsSubclassOf ( targetType ) );
		}

		#region Database Value Generators
		/// <summary>
		/// Returns boolean as a database value (0 or 1)
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private string GenerateDbValue(bool value)
		{
			return value ? "1" : "0";
		}
		
		/// <summary>
		/// Returns a value out of an integer
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private string GenerateDbValue (int value)
		{
			// Integers and longs are written unquoted.
			return value.ToString ();
		}

		/// <summary>
		/// Returns a value out of a long
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private string GenerateDbValue (long value)
		{
			return value.ToString ();
		}
		private string GenerateDbValue(decimal value)
		{
			// Uses the invariant culture so the decimal separator is always a dot.
			return value.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Encloses value in single quotes, checks for value being null as well...
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private string GenerateDbValue(string value)
		{
			return ToDatabaseString(EncodeString(value), true);
		}

		/// <summary>
		/// Encloses value in single quotes, checks for value being null as well...
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public string GenerateDbString(string value, bool isUnicode)
		{
			return ToDatabaseString(EncodeString(value), isUnicode);
		}

		/// <summary>
		/// Converts string list into a one string value, with each item 
		/// seperated by a semicolon...
		/// </summary>
		/// <returns></returns>
		private string GenerateDbValue ( List<string> list )
		{
			string ret = "";

			foreach ( string str in list )
			{
				// Items containing ';' cannot be told apart from separators when the string is
				// parsed back.
				ret += EncodeString ( str ) + ";";
			}

			// Removes the trailing separator. For example, [1,2,3] becomes '1;2;3', and an empty
			// list becomes ''.
			ret = ret.TrimEnd( new char [] { ';' } );

			return ToDatabaseString (ret, true );
		}

		/// <summary>
		/// Converts an integer list into a one string value, with each item 
		/// seperated by a semicolon...
		/// </summary>
		/// <returns></returns>
		private string GenerateDbValue ( List<int> list )
		{
			string ret = "";

			foreach ( int val in list )
			{
				ret += val + ";";
			}

			ret = ret.TrimEnd ( new char [] { ';' } );

			return ToDatabaseString ( ret );
		}

		/// <summary>
		/// Converts a long list into a one string value, with each item 
		/// seperated by a semicolon...
		/// </summary>
		/// <returns></returns>
		private string GenerateDbValue ( List<long> list )
		{
			string ret = "";

			foreach ( long val in list )
			{
				ret += val + ";";
			}

			ret = ret.TrimEnd ( new char [] { ';' } );

			return ToDatabaseString ( ret );
		}

		/// <summary>
		/// converts list of DBEntities into a list of semi-colon seperated ID sequence
		/// </summary>
		/// <param name="list"></param>
		/// <returns></returns>
		private string GenerateDbValue ( List<DBEntity> list )
		{
			string ret = "";

			foreach ( DBEntity entity in list )
			{
				ret += entity.ID + ";";
			}

			// strip off last semicolon
			ret = ret.TrimEnd ( new char [] { ';' } );

			return ToDatabaseString ( ret );
		}

		/// <summary>
		/// Converts DateTime object into database string
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		private string GenerateDbValue ( DateTime date )
		{
			// Dates are written as the local internal string from DateUtility, inside non-Unicode
			// quotes.
			return ToDatabaseString(DateUtility.ToLocalInternalString(date));
		}

		/// <summary>
		/// Converts DBEntity into the ID property...
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private string GenerateDbValue ( DBEntity value )
		{
			// find key property
			PropertyInfo keyProp = GetKeyProperty ( value.GetType () );
			if ( keyProp == null )
				throw new EntityException ( "No key property in entity: " + value.GetType().Name );

			// Throws if the key value is null.
			return keyProp.GetValue ( value, null ).ToString ();

		}
		#endregion

		/// <summary>
		/// For now, only single quotes are encoded...
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private string EncodeString ( string value )
		{
			// Null and empty strings pass through unchanged. A null string becomes N'' once
			// quoted.
			if(string.IsNullOrEmpty( value ))
				return value;

			return value.Replace ( "'", "''" );
		}

		/// <summary>
		/// Places string value inside single quotes...
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private string ToDatabaseString ( string value )
		{
			return ToDatabaseString ( value, false );
		}

		/// <summary>
		/// Places string value inside single quotes...
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private string ToDatabaseString ( string value, bool inUnicode )
		{
			// The N prefix marks a Unicode literal; non-Unicode quoting is used for numeric lists
			// and dates.
			if ( inUnicode )
				return string.Format ( @"N'{0}'", value );
			else
				return string.Format ( @"'{0}'", value );
		}

		private void CheckEntity ( DBEntity entity )
		{
			// An ID of 0 or less means the entity has not been saved yet.
			if ( entity == null || entity.ID <= 0 )
				throw new EntityException ( "Invalid entity, NULL or unsaved" );
		}

		private void CheckString ( string value )
		{
			if ( String.IsNullOrEmpty ( value ) )
				throw new EntityException ( "NULL or Empty string value" );
		}
	}
}
