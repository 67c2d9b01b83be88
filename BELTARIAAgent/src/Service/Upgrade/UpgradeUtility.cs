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
        public int NumToHex(string data)
        {
            data = InstallshieldUtility.TransformString(data);

            // On text that cannot be parsed, row stays 0.
            int row = 0;
            int.TryParse(data, out row);
            // The hex digits are parsed back as decimal, so 255 gives "FF" and then 0, while 16
            // gives "10" and then 10.
            int.TryParse(row.ToString("X"), out row);

            return row;
        }
    }

    
}
