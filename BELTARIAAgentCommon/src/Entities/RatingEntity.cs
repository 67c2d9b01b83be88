using System;
using System.Runtime.Serialization;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// How a step's result (a column or the whole result) is rated: the rating script gives
    /// 1/2/3 and Poor/Acceptable/Excellent describe each outcome.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RatingEntity
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public string Title { get; set; }
        [DataMember] public string GeneralDescription { get; set; }
        [DataMember] public string Script { get; set; }
        [DataMember] public string HanaScript { get; set; }
        [DataMember] public RatingDescriptionEntity Poor { get; set; } = new RatingDescriptionEntity();
        [DataMember] public RatingDescriptionEntity Acceptable { get; set; } = new RatingDescriptionEntity();
        [DataMember] public RatingDescriptionEntity Excellent { get; set; } = new RatingDescriptionEntity();
    }

    /// <summary>
    /// Text shown for one rating outcome.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RatingDescriptionEntity
    {
        [DataMember] public string Description { get; set; }
        [DataMember] public string Solution { get; set; }
    }
}
