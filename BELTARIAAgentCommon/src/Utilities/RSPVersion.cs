/*
 * Represents a version packed into one integer and derives neighbouring versions by rebuilding
 * that integer. The constructor splits the number into four fields, Value recombines them, and
 * each derived version goes back through the same range check; comparison uses Value alone.
 */
using System;

namespace BELTARIA.Agent.Common.Utilities
{
    /// <summary>
    /// RSP Version:
    ///   6.0 SP00 PL00 
    ///   001234 Pl35 SP99
    /// Major Version | Minor Version | SP        | PL      
    ///   2          | 00            | 00        | 00
    ///  Value / 100000
    ///  Value / 10000 % 10
    ///  Value / 100 % 100
    ///  Value % 100
    /// </summary>
    public class RSPVersion : IComparable<RSPVersion>
    {
        /// <summary>
        /// Field weights: minor has one digit (0-9) while service pack and patch level have two
        /// digits each (0-99).
        /// </summary>
        readonly Int32 MajorMask = 100000;//major mask
        readonly Int32 MinorMask = 10000;//minor Mask
        readonly Int32 ServicePackMask = 100;//service pack Mask

        private int major;
        private int minor;
        private int servicePack;
        private int patchLevel;


        public int Major
        {
            get { return major; }
        }

        public int Minor
        {
            get { return minor; }
        }

        public int ServicePack
        {
            get { return servicePack; }
        }

        public int PatchLevel
        {
            get { return patchLevel; }
        }

        public RSPVersion NextMajor
        {
            get { return new RSPVersion((major + 1) * MajorMask); }
        }

        public RSPVersion NextMinor
        {
            get
            {
                // Minor 9 carries into major: 6.9 gives 6*100000 + 10*10000 = 700000, read back as
                // 7.0 SP00 PL00.
                return new RSPVersion(major * MajorMask + (minor + 1) * MinorMask);
            }
        }

        public RSPVersion NextServicePack
        {
            get
            {
                return new RSPVersion(major * MajorMask + minor * MinorMask + (servicePack + 1) * ServicePackMask);
            }
        }

        public RSPVersion CurrentServicePack
        {
            get
            {
                // Integer division drops the patch level: 610305 becomes 610300.
                return new RSPVersion(((Value / ServicePackMask) * ServicePackMask));
            }
        }

        public RSPVersion NextPatchLevel    // fake version, not available
        {
            get
            {
                return new RSPVersion(Value + 1);
            }
        }

        public string LatestServicePack
        {
            get
            {
                // Same number as CurrentServicePack.Value, returned as a string.
                return (major * MajorMask + minor * MinorMask + servicePack * ServicePackMask).ToString();
            }
        }

        public int Value
        {
            get
            {
                return major * MajorMask + minor * MinorMask + servicePack * ServicePackMask + patchLevel;
            }
        }

        public string InternalString
        {
            get { return Value.ToString(); }
        }

        public RSPVersion(int version)
        {
            // Bounds are inclusive, so majors 2 through 9 are accepted; NextMajor on a 9.x version
            // yields 1000000 and throws here.
            if (version < 200000 || version > 900000) throw new Exception("Invalid version: " + version);
            else
            {
                major = version / MajorMask;
                minor = (version - MajorMask * major) / MinorMask;
                servicePack = (version - MajorMask * major - MinorMask * minor) / ServicePackMask;
                // Example: 610305 splits into major 6, minor 1, service pack 3 and patch level 5.
                patchLevel = version - MajorMask * major - MinorMask * minor - ServicePackMask * servicePack;
            }
        }

        /// <summary>
        /// Non-numeric text makes int.Parse throw before the range check is reached.
        /// </summary>
        public RSPVersion(string version)
            : this(int.Parse(version))
        { }
        public override string ToString()
        {
            return string.Format("{0}.{1} SP{2} PL{3}", major, minor, servicePack.ToString("00"), patchLevel.ToString("00"));
        }

        #region IComparable<RSPVersion> Members

        public int CompareTo(RSPVersion other)
        {
            // other must not be null; ordering by the packed integer matches field-by-field
            // ordering because every field stays within its digit range.
            return Value.CompareTo(other.Value);
        }
        #endregion
    }
}
