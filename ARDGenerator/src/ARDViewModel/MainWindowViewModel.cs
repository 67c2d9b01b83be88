namespace ARDGenerator.ARDViewModel
{
    using ARDGenerator.ARD.FileOperation;
    using ARDGenerator.ARDTemplate;

    /// <summary>
    /// Holds the registration data the window edits. A new one starts with every part the pages
    /// read: one add-on with both platform configs, one extra app, the three parameter lists and
    /// one compatibility range.
    /// </summary>
    public class MainWindowViewModel
    {
        public AddOnRegDataTag _addOnRegTag = CreateDefault();

        public static AddOnRegDataTag CreateDefault()
        {
            AddOnRegDataTag tag = new AddOnRegDataTag();
            tag.SchemaVersion = "3.0";
            tag.PartnerName = string.Empty;
            tag.Addons = new AddonTag[] { new AddonTag { X86Config = CreatePlatformConfig(), X64Config = CreatePlatformConfig() } };
            tag.XApps = new XAppTag[] { new XAppTag() };
            tag.UDQs = new UDQTag[0];
            tag.Configuration = new ConfigurationTag();
            tag.Validity = new ValidityTag { SBOCompatibility = new SBOCompatibilityTag[] { new SBOCompatibilityTag() } };
            return tag;
        }

        private static AddonPlatformConfigTag CreatePlatformConfig()
        {
            return new AddonPlatformConfigTag
            {
                AddonExe = string.Empty,
                AddonSig = string.Empty,
                Installation = new InstallationTag(),
                Uninstallation = new UnInstallationTag()
            };
        }

        /// <summary>
        /// Replaces the data with the .ard file's. A version given with /v overrides ExtVersion and,
        /// where the template's first compatibility range is empty, becomes its From and To.
        /// </summary>
        public void LoadARD(string filePath)
        {
            AddOnRegDataTag tag = DataExchangeManager.Instance.LoadFromXml(filePath);

            if (!string.IsNullOrEmpty(AppMain.ExtVer))
            {
                tag.ExtVersion = AppMain.ExtVer;

                if (tag.Validity == null)
                {
                    tag.Validity = new ValidityTag();
                }
                if (tag.Validity.SBOCompatibility == null || tag.Validity.SBOCompatibility.Length == 0)
                {
                    tag.Validity.SBOCompatibility = new SBOCompatibilityTag[] { new SBOCompatibilityTag() };
                }
                SBOCompatibilityTag range = tag.Validity.SBOCompatibility[0];
                if (string.IsNullOrEmpty(range.From) && string.IsNullOrEmpty(range.To))
                {
                    range.From = AppMain.ExtVer;
                    range.To = AppMain.ExtVer;
                }
            }
            _addOnRegTag = tag;
        }
    }
}
