/*
 * Ratings listed from Excellent (3) down to None (0).
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum RatingValue
    {
        Excellent = 3,
        Acceptable = 2,
        Poor = 1,
        None = 0
    }
}
