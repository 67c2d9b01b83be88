/*
 * Holds one entry of a package's base-version list: a dotted number, an upgrade mode and a note,
 * plus read-only views of the number split at its first dot.
 */
using System;
using System.Linq;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public class BaseVersion
    {
        private string number;
        public string Number
        {
            get { return number; }
            set { number = value; }
        }

        /// <summary>
        /// Text before the first dot: "7.02" gives "7", and a number without a dot is returned
        /// whole; Number must be set first, since a null number throws.
        /// </summary>
        public string Version
        {
            get
            {
                if (!number.Contains("."))
                    return number;

                return number.Substring(0, number.IndexOf('.'));
            }
        }

        /// <summary>
        /// Text after the first dot: "7.02" gives "02" and "1.2.3" gives "2.3"; a number without a
        /// dot gives "00".
        /// </summary>
        public string PatchNumber
        {
            get
            {
                if (!number.Contains("."))
                    return "00";

                return number.Substring(number.IndexOf('.')+1);
            }
        }

        private UpgradeMode mode;
        public UpgradeMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        private string note;
        public string Note
        {
            get { return note; }
            set { note = value; }
        }
    }
}
