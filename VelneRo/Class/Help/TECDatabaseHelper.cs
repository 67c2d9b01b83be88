/*
 * Declares an internal helper class whose only member is an empty constructor.
 */
using System.Data.SqlClient;

namespace BELTARIA.Studio.Class.Help
{
    internal class TECDatabaseHelper
    {
        public TECDatabaseHelper()
        {
        }
    }
}
