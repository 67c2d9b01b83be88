namespace BELTARIA.Agent.Services
{
    /// <summary>
    /// Codes of the localized messages the agent raises as COM errors.
    /// </summary>
    public static class LocaleEnums
    {
        public enum SdLocale
        {
            DbConnectionBroken = 1,
            CannotGetB1PatchLevelFromDb = 2,
            NoCredentialInformation = 3
        }
    }
}
