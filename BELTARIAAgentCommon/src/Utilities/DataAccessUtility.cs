using System;

namespace BELTARIA.Agent.Common.Utilities
{
    /// <summary>
    /// Data access utility definition
    /// </summary>
    public static class DataAccessUtility
    {
        #region Get Value Methods

        /// <summary>
        /// Get BLOB value.
        /// </summary>
        /// <param name="value">Raw value.</param>
        /// <returns>Byte array value.</returns>
        public static Byte[] GetByteArray(object value)
        {
            // A null or DBNull BLOB becomes a new empty array, never null.
            return GetByteArray(value, new byte[] { });
        }

        /// <summary>
        /// Get BLOB value.
        /// </summary>
        /// <param name="value">Raw value.</param>
        /// <param name="nullValue">Null value.</param>
        /// <returns>Byte array value.</returns>
        private static Byte[] GetByteArray(object value, byte[] nullValue)
        {
            // A CLR null and DBNull.Value, which ADO.NET readers return for SQL NULL, both count
            // as missing.
            if (value == null || value.Equals(DBNull.Value))
            {
                return nullValue;
            }
            else
            {
                return (Byte[])value;
            }
        }

        /// <summary>
        /// Get boolean value.
        /// </summary>
        /// <param name="value">Raw value.</param>
        /// <param name="nullValue">Null value.</param>
        /// <returns>Boolean value.</returns>
        public static bool GetBoolean(object value, bool nullValue = false)
        {
            if (value == null || value.Equals(DBNull.Value))
            {
                return nullValue;
            }
            else
            {
                // Non-null values go through GetInt32, so the raw value must be a boxed int. A
                // boxed bool or long throws InvalidCastException. Zero is false, and any other int
                // is true.
                return GetInt32(value, 0) != 0;
            }
        }

        /// <summary>
        /// Get integer value.
        /// </summary>
        /// <param name="value">Raw value.</param>
        /// <param name="nullValue">Null value.</param>
        /// <returns>Integer value.</returns>
        public static int GetInt32(object value, int nullValue = 0)
        {
            if (value == null || value.Equals(DBNull.Value))
            {
                return nullValue;
            }
            else
            {
                // Unboxing needs the exact type. A boxed short, long or decimal throws
                // InvalidCastException instead of converting.
                return (int)value;
            }
        }

        /// <summary>
        /// Get integer 64 value.
        /// </summary>
        /// <param name="value">Raw value.</param>
        /// <param name="nullValue">Null value.</param>
        /// <returns>Integer 64 value.</returns>
        public static Int64 GetInt64(object value, Int64 nullValue = 0)
        {
            if (value == null || value.Equals(DBNull.Value))
            {
                return nullValue;
            }
            else
            {
                // Only a boxed Int64 unboxes here. A boxed int throws InvalidCastException.
                return (Int64)value;
            }
        }

        /// <summary>
        /// Get string value.
        /// </summary>
        /// <param name="value">Raw value.</param>
        /// <param name="nullValue">Null value.</param>
        /// <returns>String value.</returns>
        public static string GetString(object value, string nullValue = null)
        {
            if (value == null || value.Equals(DBNull.Value))
            {
                return nullValue;
            }
            else
            {
                return (string)value;
            }
        }

        /// <summary>
        /// Get date time value.
        /// </summary>
        /// <param name="value">Raw value.</param>
        /// <returns>Date time value.</returns>
        public static DateTime GetDateTime(object value)
        {
            // A missing value yields the current local time, never null or MinValue.
            return GetDateTime(value, DateTime.Now);
        }

        /// <summary>
        /// Get date time value.
        /// </summary>
        /// <param name="value">Raw value.</param>
        /// <param name="nullValue">Null value.</param>
        /// <returns>Date time value.</returns>
        private static DateTime GetDateTime(object value, DateTime nullValue)
        {
            if (value == null || value.Equals(DBNull.Value))
            {
                return nullValue;
            }
            else
            {
                return (DateTime)value;
            }
        }

        /// <summary>
        /// Get date time value.
        /// </summary>
        /// <param name="value">Raw value.</param>
        /// <param name="nullValue">Null value.</param>
        /// <returns>Date time value.</returns>
        public static DateTime? GetDateTime(object value, DateTime? nullValue = null)
        {
            // Outside this class, GetDateTime(value) with one argument binds to the non-nullable
            // overload, which defaults to DateTime.Now. This overload is reached only when a
            // nullValue argument is passed.
            if (value == null || value.Equals(DBNull.Value))
            {
                return nullValue;
            }
            else
            {
                return new DateTime?((DateTime)value);
            }
        }
        /// <summary>
        /// Get decimal value.
        /// </summary>
        /// <param name="value">Raw value.</param>
        /// <param name="nullValue">Null value.</param>
        /// <returns>Decimal value.</returns>
        public static decimal GetDecimal(object value, decimal nullValue = 0)
        {
            if (value == null || value.Equals(DBNull.Value))
            {
                return nullValue;
            }
            else
            {
                // Requires a boxed decimal. A boxed double or int throws InvalidCastException.
                return (decimal)value;
            }
        }

        #endregion
    }
}
