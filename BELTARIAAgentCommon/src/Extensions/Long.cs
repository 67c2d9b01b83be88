/*
 * Turns byte counts and ratios into short display strings.
 */
namespace BELTARIA.Agent.Common.Extensions
{
    public static class Long
    {
        public const long KB = 1024;
        public const long MB = 1024 * 1024;
        public const long GB = 1024 * 1024 * 1024;

        /// <summary>
        /// Picks the largest unit among GB, MB and KB that fits and prints two decimals, so 1536
        /// gives 1.50KB and 1023 gives 1023B; negative sizes fall through to plain bytes.
        /// </summary>
        public static string FormatSize(this long size)
        {

            if (size >= GB)
            {
                var outSize = size / ((double)GB);
                return $@"{outSize.ToString("0.00")}GB";
            }
            if (size >= MB)
            {
                var outSize = size / ((double)MB);
                return $@"{outSize.ToString("0.00")}MB";
            }
            if (size >= KB)
            {
                var outSize = size / ((double)KB);
                return $@"{outSize.ToString("0.00")}KB";
            }
            return $@"{size}B";
        }

        /// <summary>
        /// The percent specifier multiplies by 100, so 0.1234 gives 12.34% and 0.5 gives 50%.
        /// </summary>
        public static string ToPrecent(this double value)
        {
            return $"{value:#0.##%}";
        }
    }
}
