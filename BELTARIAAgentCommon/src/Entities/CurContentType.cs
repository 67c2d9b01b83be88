/*
 * Content kinds Database, File, B1Log and DatabaseHANA, explicitly valued 0 to 3.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum CurContentType
    {
        Database = 0,
        File = 1,
        B1Log = 2,
        DatabaseHANA = 3
    }
}
