using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace BELTARIA.Agent.Common.DataAccessing.Hana
{
    class OdbcDrivers
    {
        /*
         Workaround: use ODBC SQLGetInstalledDrivers to search installling Hana ODBC drivers
         Must use the exact full ODBC driver name - case sensitive. e.g. 
         "DRIVER={HANA_ODBC2};SERVERNODE=localhost:30015;..." 
         */
        [DllImport("odbccp32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool SQLGetInstalledDrivers(char[] lpszBuf, ushort cbufMax, out ushort pcbBufOut);
        public static string[] GetOdbcDriverNames()
        {
            string[] retOdbcDrivers = null;
            //Since the length of the buffer is not known, the maximum allowed size of 65535 characters is used.
            char[] buf = new char[65535];
            ushort outLen;

            bool foundOdbcDrivers = SQLGetInstalledDrivers(buf, (ushort)65535, out outLen);
            if (foundOdbcDrivers)
            {
                // Drops the last reported character, then splits on '\0' so each installed driver
                // name becomes one array entry.
                char[] chArr = new char[outLen - 1];
                Array.Copy(buf, chArr, outLen - 1);
                retOdbcDrivers = new string(chArr).Split('\0');
            }
            // Stays null when SQLGetInstalledDrivers reports failure.
            return retOdbcDrivers;
        }
        /// <summary>
        /// Fallback driver name for when no matching driver is chosen; the ODBC connection string
        /// needs the exact, case-sensitive name.
        /// </summary>
        public static string defaultHanaOdbcDriverName = "HDBODBC32";
        public struct HanaDriverMatchLevel : IComparable<HanaDriverMatchLevel>
        {
            public string name;
            public int matchLevel;
            public HanaDriverMatchLevel(string initName, int initMatchLevel)
            {
                name = initName;
                matchLevel = initMatchLevel;              
            }

            public static bool operator <(HanaDriverMatchLevel left, HanaDriverMatchLevel right)
            {
                return left.matchLevel > right.matchLevel; // note: higher match level means lower "is less" value
            }
            public static bool operator >(HanaDriverMatchLevel left, HanaDriverMatchLevel right)
            {
                return left.matchLevel < right.matchLevel;
            }
            public int CompareTo(HanaDriverMatchLevel other)
            {
                // Never returns 0, so equal match levels still get an order; sorting puts higher
                // matchLevel first.
                return this < other ? -1 : 1;
            }
        }
        /// <summary>
        /// Returns the drivers whose names start with "HDB", highest match level first. For
        /// example, HDBODBC and HDBODBC32 give [HDBODBC32 (2), HDBODBC (1)].
        /// </summary>
        public static List<HanaDriverMatchLevel> GetHanaDriveName()
        {
            string[] odbcDrivers = OdbcDrivers.GetOdbcDriverNames();
            List<HanaDriverMatchLevel> ListOfSortedHanaDrivers = new List<HanaDriverMatchLevel>();

            string driverName;
            for (int i = 0; odbcDrivers != null && i < odbcDrivers.Length; i++)
            {
                driverName = odbcDrivers[i];
                if (driverName.StartsWith("HDB"))
                {
                    HanaDriverMatchLevel hdml = new HanaDriverMatchLevel(driverName, 1);
                    // Any "32" in the name counts, so the level is only ever 1 or 2.
                    if (driverName.Contains("32")) hdml.matchLevel++; // check again to find out if it is the prioritized 32 bit driver
                    // Insert keeping the list ordered by descending match level
                    int j = 0;
                    for (; j < ListOfSortedHanaDrivers.Count; j++)
                    {
                        // Stops at the first entry with an equal or lower level. A new driver
                        // therefore lands before earlier drivers of the same level, so later names
                        // come first within a level.
                        if (ListOfSortedHanaDrivers[j].matchLevel > hdml.matchLevel)
                        {
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                    ListOfSortedHanaDrivers.Insert(j, hdml);

                }
            }
            return ListOfSortedHanaDrivers;
        }
    }
}
