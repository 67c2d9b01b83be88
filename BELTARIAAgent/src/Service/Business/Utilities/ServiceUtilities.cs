using System;
using System.ComponentModel;
using System.Reflection;
using BELTARIA.Agent.Service.Globalization;

namespace BELTARIA.Agent.Service.Business.Utilities
{
    /// <summary>
    /// Enum members to the string their Description attribute gives (else their name).
    /// </summary>
    public static class EnumConvert
    {
        public static string StringValueOf(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute description = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return description == null ? value.ToString() : description.Description;
        }
    }

    /// <summary>
    /// SQL Server versions as GetDatabaseType reports them.
    /// </summary>
    public enum DatabaseVersion
    {
        MSSQL_2000,
        MSSQL_2005,
        MSSQL_2008,
        MSSQL_2012,
        MSSQL_2014,
        MSSQL_2016,
        MSSQL_2017,
        MSSQL_2019
    }

    /// <summary>
    /// Texts of the service's resources for mails and faults.
    /// </summary>
    public sealed class ResourceHelper
    {
        private static readonly ResourceHelper current = new ResourceHelper();

        public static ResourceHelper Current
        {
            get { return current; }
        }

        /// <summary>
        /// A resource text with its escaped line breaks (\n) made real.
        /// </summary>
        public string FormatResourceString(string text)
        {
            return (text ?? string.Empty).Replace("\\r\\n", Environment.NewLine).Replace("\\n", Environment.NewLine);
        }

        /// <summary>
        /// The text of resource Service_Exception_Error_&lt;code&gt;; the code itself when there is none.
        /// </summary>
        public string GetServiceExceptionMessage(int errorCode)
        {
            string text = ServiceResources.ResourceManager.GetString("Service_Exception_Error_" + errorCode, ServiceResources.Culture);
            return string.IsNullOrEmpty(text) ? errorCode.ToString() : FormatResourceString(text);
        }
    }
}
