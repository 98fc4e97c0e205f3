/*
 * Lists bulletin severities as a serializable enum; a default value reads as None (0), and Unknown
 * (1) is a separate value that has to be set explicitly.
 */
namespace MELRERO.Engines.ResultEntities.HypervisorPatch
{
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/HypervisorPatch",
        Name = @"BulletinSeverity")]
    public enum BulletinSeverityDto
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Unknown = 1,
        [EnumMember]
        Critical = 2,
        [EnumMember]
        Security = 3,
        [EnumMember]
        General = 4
    }
}
