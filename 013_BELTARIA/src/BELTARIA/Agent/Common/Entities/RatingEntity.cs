using System;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// How a step's result (a column or the whole result) is rated: the rating script gives
    /// 1/2/3 and Poor/Acceptable/Excellent describe each outcome.
    /// </summary>
    [Serializable]
    public class RatingEntity
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string GeneralDescription { get; set; }
        public string Script { get; set; }
        public string HanaScript { get; set; }
        public RatingDescriptionEntity Poor { get; set; } = new RatingDescriptionEntity();
        public RatingDescriptionEntity Acceptable { get; set; } = new RatingDescriptionEntity();
        public RatingDescriptionEntity Excellent { get; set; } = new RatingDescriptionEntity();
    }

    /// <summary>
    /// Text shown for one rating outcome.
    /// </summary>
    [Serializable]
    public class RatingDescriptionEntity
    {
        public string Description { get; set; }
        public string Solution { get; set; }
    }
}
