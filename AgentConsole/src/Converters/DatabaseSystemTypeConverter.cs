/*
 * Translates a SystemType value into its localized label from GeneralResources for display in a
 * WPF binding, and turns a label back into a SystemType. The two directions stay in step only
 * because both read the same resource strings: ConvertBack recovers the enum purely by exact
 * string equality with them.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Globalization;

namespace BELTARIA.Agent.Console.Converters
{
    /// <summary>
    /// database systemtype converter
    /// </summary>
    public class DatabaseSystemTypeConverter : IValueConverter
    {
        #region IValueConverter 成员

        /// <summary>
        /// convert database systemtype to value needed by view
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing cast, so a null or non-SystemType value throws here instead of reaching the
            // empty-string result.
            SystemType systemType = (SystemType)value;
            // Returned as an empty string for any value that none of the cases below match.
            string it = string.Empty;

            switch (systemType)
            {
                case SystemType.Productive:
                    it = GeneralResources.DbSystemType_Productive;
                    break;
                case SystemType.Demo:
                    it = GeneralResources.DbSystemType_Demo;
                    break;
                case SystemType.Testing:
                    it = GeneralResources.DbSystemType_Testing;
                    break;
                case SystemType.Nothing:
                    it = GeneralResources.DbSystemType_Nothing;
                    break;
            }
            return it;
        }

        /// <summary>
        /// coversion value in view
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string s = value as string;

            SystemType systemType;

            if (s == GeneralResources.DbSystemType_Productive)
            {
                systemType = SystemType.Productive;
            }
            else if (s == GeneralResources.DbSystemType_Demo)
            {
                systemType = SystemType.Demo;
            }
            else if (s == GeneralResources.DbSystemType_Testing)
            {
                systemType = SystemType.Testing;
            }
            else
            {
                // Any text not equal to one of the three labels above, including an empty string,
                // maps to Nothing.
                systemType = SystemType.Nothing;
            }
            return systemType;
        }

        #endregion
    }
}
