/*
 * Static English strings: file dialog filters, error and log texts, and the labels of file actions
 * and add-on types.
 */
namespace ARDGenerator.Globalization
{
    /// <summary>
    /// English texts of the program.
    /// </summary>
    public static class ResourceEN
    {
        /// <summary>
        /// Filters use the dialog's bar-separated pairs: the description shown, then the
        /// semicolon-separated patterns it matches.
        /// </summary>
        public static readonly string ARDCODE_EXE_FILTER = "Executable Files(*.exe)|*.exe";
        public static readonly string ARDCODE_DLL_FILTER = "Add-On Files(*.exe;*.com;*.dll)|*.exe;*.com;*.dll";
        public static readonly string ERROR_IMPORT_NODATA = "The selected file could not be loaded.";
        public static readonly string LOGINFO_INPORTERROR = "Import error: ";
        public static readonly string ERROR_SET_DIFFERENT_DISPLAY_VALUE = "Each valid value needs a different display value.";
        public static readonly string ERROR_SET_DIFFERENT_VALID_VALUE = "Each valid value must be different.";
        /// <summary>
        /// These four texts equal the XML element names the serializer writes for
        /// DeploymentActionsTag's properties, Register32bit through Unregister64bit.
        /// </summary>
        public static readonly string MISC_ACTIONS_REG32 = "Register32bit";
        public static readonly string MISC_ACTIONS_REG64 = "Register64bit";
        public static readonly string MISC_ACTIONS_UNREG32 = "Unregister32bit";
        public static readonly string MISC_ACTIONS_UNREG64 = "Unregister64bit";
        public static readonly string MISC_ACTIONS_OVERWRITE = "Overwrite";
        public static readonly string MISC_ACTIONS_REMOVE = "Remove";
        /// <summary>
        /// ADDON_TYPE_LIGHT_EXPORT and ADDON_TYPE_LIGHTWEIGHT hold the same text, so a comparison
        /// against either gives the same result.
        /// </summary>
        public static readonly string ADDON_TYPE_LIGHT_EXPORT = "Lightweight";
        public static readonly string ADDON_TYPE_LIGHTWEIGHT = "Lightweight";
        public static readonly string ADDON_TYPE_TRADITIONAL = "Traditional";
    }
}
