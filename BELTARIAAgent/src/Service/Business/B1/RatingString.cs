/*
 * Convert turns a RatingValue into one of the three constant names, and TranslateRating, an
 * extension on string, checks text against those same constants to choose a resource string.
 * Output from Convert can therefore be passed straight to TranslateRating. Both methods are
 * stateless and can be called in any order.
 */
using System;

using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Globalization;
using System.Diagnostics.CodeAnalysis;


namespace BELTARIA.Agent.Service.Business.B1
{
    /// <summary>
    /// Maps rating values to fixed English names and to localised display text.
    /// </summary>
    static class RatingString
    {
        /// <summary>
        /// Being public const, these names are fixed at compile time in any code that uses them,
        /// and TranslateRating depends on them staying equal to what Convert returns.
        /// </summary>
        [SuppressMessage( "Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "no need for NGEN")]
        public const string Excellent = "Excellent";

        [SuppressMessage( "Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "no need for NGEN")]
        public const string Acceptable = "Acceptable";

        [SuppressMessage( "Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "no need for NGEN")]
        public const string Poor = "Poor";
        /// <summary>
        /// Any value not listed maps to Excellent.
        /// </summary>
        public static string Convert(RatingValue rating)
        {
            switch (rating)
            {
                case RatingValue.Excellent:
                    return Excellent;
                case RatingValue.Acceptable:
                    return Acceptable;
                case RatingValue.Poor:
                    return Poor;
                default:
                    // A RatingValue outside the three cases, for example an integer cast to the
                    // enum, is reported as the best rating instead of raising an error.
                    return Excellent;
            }
        }

        /// <summary>
        /// Matching ignores case, and unknown text is returned unchanged. A null rating throws.
        /// </summary>
        public static string TranslateRating(this string rating)
        {
            var result = rating;
            // Ordinal, case-insensitive matching means "EXCELLENT" and "excellent" both pick the
            // Excellent resource, whatever the current culture.
            if (rating.Equals(RatingString.Excellent, StringComparison.OrdinalIgnoreCase))
            {
                result = ServiceResources.Rating_Excellent;
            }
            else if (rating.Equals(RatingString.Acceptable, StringComparison.OrdinalIgnoreCase))
            {
                result = ServiceResources.Rating_Acceptable;
            }
            else if (rating.Equals(RatingString.Poor, StringComparison.OrdinalIgnoreCase))
            {
                result = ServiceResources.Rating_Poor;
            }
            return result;
        }

    }
}
