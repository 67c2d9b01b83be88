namespace BELTARIA.Agent.Common.Entities
{
    public static class CurContentTypeExtensions
    {
        /// <summary>
        /// True for the database content types (SQL Server and HANA).
        /// </summary>
        public static bool IsDatabase(this CurContentType type)
        {
            return type == CurContentType.Database || type == CurContentType.DatabaseHANA;
        }
    }
}
