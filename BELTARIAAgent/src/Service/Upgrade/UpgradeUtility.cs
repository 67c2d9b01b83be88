using System.Runtime.InteropServices;
using BELTARIA.Agent.Service.Setup;

namespace BELTARIA.Agent.Service.Upgrade
{
    /// <summary>
    /// Exposed to COM so the installer can call it.
    /// </summary>
    [ComVisible(true)]
    public class UpgradeUtility
    {
        /// <summary>
        /// convert decimal number to Hex number, letter in uppercase.
        /// </summary>
        public string NumToHex(string data)
        {
            data = InstallshieldUtility.TransformString(data);

            // On text that cannot be parsed, row stays 0.
            int row = 0;
            int.TryParse(data, out row);

            return row.ToString("X");
        }
    }

    
}
