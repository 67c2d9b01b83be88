/*
 * Builds, once per process, lookup tables from a six-digit version number to the upgrade script
 * text loaded for that version. The static constructor fills the tables through AddMapping and
 * AddStudioMapping. The main table gets a separate copy of each script per server type. Callers
 * pick a table with Mapping or StudioMapping and look up one version at a time. All resources are
 * loaded eagerly in the static constructor, so if any load or a duplicate Add throws, the type
 * fails to initialize and every later access to the class fails.
 */
using System.Collections.Generic;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Setup;

namespace BELTARIA.Agent.Service.Upgrade
{
    /// <summary>
    /// The mapping of the database update script and the version
    /// </summary>
    internal static class DatabaseUpdateScriptVersionMapping
    {
        /// <summary>
        /// The 1st hana version
        /// </summary>
        private static int RSP1stHANAVersion = 310000;

        /// <summary>
        /// Mapping from SQL
        /// </summary>
        private static Dictionary<int, string> mappingSQL = null;

        /// <summary>
        /// Mapping from HANA
        /// </summary>
        private static Dictionary<int, string> mappingHANA = null;

        private static Dictionary<int, string> studioMappingSQL = null;
        private static Dictionary<int, string> studioMappingHANA = null;

        /// <summary>
        /// Mapping
        /// </summary>
        /// <param name="dbServerType">
        /// DB server type
        /// </param>
        /// <returns>
        /// The mapping
        /// </returns>
        public static Dictionary<int, string> Mapping(DbServerType dbServerType)
        {
            // Only MSSQL and HANA have tables; any other DbServerType falls through to null, which
            // callers such as AddUpdateScript would dereference.
            switch (dbServerType)
            {
                case DbServerType.MSSQL:
                    return mappingSQL;
                case DbServerType.HANA:
                    return mappingHANA;
            }

            return null;
        }

        /// <summary>
        /// Mapping
        /// </summary>
        /// <param name="dbServerType">
        /// DB server type
        /// </param>
        /// <returns>
        /// The mapping
        /// </returns>
        public static Dictionary<int, string> StudioMapping(DbServerType dbServerType)
        {
            // The argument is not consulted: every server type receives the SQL studio table.
            return studioMappingSQL;
        }

        /// <summary>
        /// Initializes static members of the <see cref="DatabaseUpdateScriptVersionMapping"/> class.
        /// </summary>
        static DatabaseUpdateScriptVersionMapping()
        {
            // Both dictionaries must exist before the first AddMapping call, because AddMapping
            // writes into them directly.
            mappingSQL = new Dictionary<int, string>();
            mappingHANA = new Dictionary<int, string>();
            // Keys must be unique, because Dictionary.Add throws on a repeated version; the order
            // of the calls does not affect lookups.
            AddMapping(210100, "RSP.Agent.Service.Upgrade.Constructs.V210100");
            AddMapping(220000, "RSP.Agent.Service.Upgrade.Constructs.V220000");
            AddMapping(230000, "RSP.Agent.Service.Upgrade.Constructs.V230000");
            AddMapping(230001, "RSP.Agent.Service.Upgrade.Constructs.V230001");
            AddMapping(240004, "RSP.Agent.Service.Upgrade.Constructs.V240004");

            AddMapping(300000, "RSP.Agent.Service.Upgrade.Constructs.V300000");
            AddMapping(300008, "RSP.Agent.Service.Upgrade.Constructs.V300008");

            // 310000 is not greater than RSP1stHANAVersion (310000), so it enters only the SQL
            // table; the HANA table starts at 310006.
            AddMapping(310000, "RSP.Agent.Service.Upgrade.Constructs.V310000");
            AddMapping(310006, "RSP.Agent.Service.Upgrade.Constructs.V310006");
            AddMapping(310011, "RSP.Agent.Service.Upgrade.Constructs.V310011");

            AddMapping(320000, "RSP.Agent.Service.Upgrade.Constructs.V320000");
            AddMapping(320005, "RSP.Agent.Service.Upgrade.Constructs.V320005");
            AddMapping(320008, "RSP.Agent.Service.Upgrade.Constructs.V320008");
            AddMapping(320011, "RSP.Agent.Service.Upgrade.Constructs.V320011");
            AddMapping(320014, "RSP.Agent.Service.Upgrade.Constructs.V320014");
            AddMapping(320015, "RSP.Agent.Service.Upgrade.Constructs.V320015");
            AddMapping(320016, "RSP.Agent.Service.Upgrade.Constructs.V320016");
            AddMapping(320019, "RSP.Agent.Service.Upgrade.Constructs.V320019");
            AddMapping(320020, "RSP.Agent.Service.Upgrade.Constructs.V320020");

            // The studio table is filled after the main tables and holds only SQL scripts.
            studioMappingSQL = new Dictionary<int, string>();
            AddStudioMapping(300000, "RSP.Agent.Service.Upgrade.StudioConstructs.V300000");
            AddStudioMapping(320000, "RSP.Agent.Service.Upgrade.StudioConstructs.V320000");
            AddStudioMapping(320011, "RSP.Agent.Service.Upgrade.StudioConstructs.V320011");
            AddStudioMapping(320016, "RSP.Agent.Service.Upgrade.StudioConstructs.V320016");
            AddStudioMapping(320020, "RSP.Agent.Service.Upgrade.StudioConstructs.V320020");
        }

        /// <summary>
        /// Loads the resource once for MSSQL and, if the version qualifies, once more for HANA. For
        /// example, 300008 goes to SQL only, while 320000 goes to both tables.
        /// </summary>
        private static void AddMapping(int version, string resource)
        {
            mappingSQL.Add(version, DBResources.GetScriptsFromResource(resource, DbServerType.MSSQL));
            if (version > RSP1stHANAVersion)
                mappingHANA.Add(version, DBResources.GetScriptsFromResource(resource, DbServerType.HANA));
        }

        /// <summary>
        /// Studio scripts are always loaded with the MSSQL server type.
        /// </summary>
        private static void AddStudioMapping(int version, string resource)
        {
            studioMappingSQL.Add(version, DBResources.GetScriptsFromResource(resource, DbServerType.MSSQL));
        }
    }
}
