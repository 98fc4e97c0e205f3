/*
 * Lists bulletin urgency levels for serialization; after None (0) and Unknown (1), values run from
 * Critical at 2 to Low at 5, so a larger number means lower urgency.
 */
namespace MELRERO.Engines.ResultEntities.HypervisorPatch
{
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/HypervisorPatch",
        Name = @"BulletinUrgency")]
    public enum BulletinUrgencyDto
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Unknown = 1,
        [EnumMember]
        Critical = 2,
        [EnumMember]
        Important = 3,
        [EnumMember]
        Moderate = 4,
        [EnumMember]
        Low = 5
    }
}
