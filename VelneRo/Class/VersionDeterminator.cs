namespace BELTARIA.Studio.Class
{
    /// <summary>
    /// What this run of the studio may do, set from its command line (/i:Yes allows importing).
    /// </summary>
    public static class VersionDeterminator
    {
        public static bool CanImport { get; set; }
    }
}
