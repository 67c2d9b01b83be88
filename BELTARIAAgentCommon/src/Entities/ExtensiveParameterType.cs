/*
 * Parameter types: the basic ones take 0 to 6, then RSP jumps to 10 and the rest follow up to 15.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    public enum ExtensiveParameterType
    {
        Boolean = 0,
        Int,
        Long,
        Currency,
        Double,
        String,
        DateTime,
        RSP = 10,
        Database,
        FilePath,
        FolderPath,
        UserSpecifiedFilePath,
        UserSpecifiedFolderPath
    }
}
