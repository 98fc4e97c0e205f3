/*
 * Lists how a hypervisor bulletin is released, serialized by member name; an unset value reads as
 * None (0), while Unknown (1) has to be set explicitly.
 */
namespace MELRERO.Engines.ResultEntities.HypervisorPatch
{
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/HypervisorPatch",
        Name = @"BulletinReleaseType")]
    public enum BulletinReleaseTypeDto
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Unknown = 1,
        [EnumMember]
        Patch = 2,
        [EnumMember]
        Update = 3,
        [EnumMember]
        Rollup = 4,
        [EnumMember]
        Extension = 5
    }
}
