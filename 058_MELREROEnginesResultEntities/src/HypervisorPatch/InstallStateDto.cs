/*
 * Lists install states of hypervisor patches; Unknown is 0, so an unset value reads as Unknown.
 * Only its namespace separates it from the patch InstallStateDto.
 */
namespace MELRERO.Engines.ResultEntities.HypervisorPatch
{
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/HypervisorPatch",
        Name = @"InstallState")]
    public enum InstallStateDto
    {
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        Uninstalled = 1,
        [EnumMember]
        Installed = 2,
        [EnumMember]
        Staged = 3,
        [EnumMember]
        Retired = 4,
    }
}
