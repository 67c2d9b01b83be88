namespace BELTARIA.Agent.Service.Upgrade
{
    /// <summary>
    /// Strings handed over by the setup script: null becomes empty, and the surrounding blanks and
    /// quotes of property values are removed.
    /// </summary>
    internal static class InstallshieldUtility
    {
        public static string TransformString(string value)
        {
            if (value == null)
                return string.Empty;
            return value.Trim().Trim('"').Trim();
        }
    }
}
