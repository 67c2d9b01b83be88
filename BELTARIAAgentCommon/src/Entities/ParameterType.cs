/*
 * Parameter value types numbered 0 to 9, from Boolean up to File and Folder.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum ParameterType
    {
        Boolean = 0,
        Int,
        Long,
        Currency,
        Double,
        String,
        DateTime,
        List,
        File,
        Folder
    }
}
