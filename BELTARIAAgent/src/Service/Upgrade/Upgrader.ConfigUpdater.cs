/*
 * Exposes the configuration-file calls the setup makes on the upgrader. Each call cleans every
 * string argument with InstallshieldUtility.TransformString and forwards it unchanged to
 * configUpdater. Until the upgrader is Initialized, writes do nothing and reads return null.
 */
namespace BELTARIA.Agent.Service.Upgrade
{
    /// <summary>
    /// The IConfigUpdater members the setup calls on the upgrader, handed to the ConfigUpdater
    /// like the others (strings transformed, nothing done before Initialize).
    /// </summary>
    public partial class Upgrader
    {
        public void UpdateElement(string filename, string path, string name, string value)
        {
            // Calls made before initialization are dropped without a log entry or error, so the
            // setup cannot tell that nothing was written.
            if (!Initialized)
                return;
            // The cleaning turns null into empty and strips outer blanks and quotes. For example,
            // the value  "C:\Data"  with its surrounding spaces arrives as C:\Data.
            configUpdater.UpdateElement(InstallshieldUtility.TransformString(filename), InstallshieldUtility.TransformString(path),
                InstallshieldUtility.TransformString(name), InstallshieldUtility.TransformString(value));
        }

        public void UpdateElementWithNewValue(string filename, string path, string name, string value, string newvalue)
        {
            if (!Initialized)
                return;
            configUpdater.UpdateElementWithNewValue(InstallshieldUtility.TransformString(filename), InstallshieldUtility.TransformString(path),
                InstallshieldUtility.TransformString(name), InstallshieldUtility.TransformString(value), InstallshieldUtility.TransformString(newvalue));
        }

        public string ReadElement(string filename, string path, string name)
        {
            // Before initialization the result is null. Once forwarded, the arguments are never
            // null because TransformString maps null to empty, so null here only marks the
            // uninitialized case.
            if (!Initialized)
                return null;
            return configUpdater.ReadElement(InstallshieldUtility.TransformString(filename), InstallshieldUtility.TransformString(path),
                InstallshieldUtility.TransformString(name));
        }

        public void UpdateElementByField(string filename, string path, string name1, string value1, string name2, string value2)
        {
            if (!Initialized)
                return;
            // All six arguments are cleaned the same way, including both value strings, so a
            // quoted value in either pair loses its quotes.
            configUpdater.UpdateElementByField(InstallshieldUtility.TransformString(filename), InstallshieldUtility.TransformString(path),
                InstallshieldUtility.TransformString(name1), InstallshieldUtility.TransformString(value1),
                InstallshieldUtility.TransformString(name2), InstallshieldUtility.TransformString(value2));
        }

        public string ReadElementByField(string filename, string path, string name1, string value1, string name2)
        {
            if (!Initialized)
                return null;
            return configUpdater.ReadElementByField(InstallshieldUtility.TransformString(filename), InstallshieldUtility.TransformString(path),
                InstallshieldUtility.TransformString(name1), InstallshieldUtility.TransformString(value1), InstallshieldUtility.TransformString(name2));
        }
    }
}
