/*
 * Lists overall patch status messages; None (0) is the default, and values 1 to 5 are contiguous,
 * so a new message takes 6 and needs EnumMember.
 */
namespace MELRERO.Engines.ResultEntities.Patch
{
    using System.Runtime.Serialization;
    
    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/Patch",
        Name = @"PatchStatusMessage")]
    public enum PatchStatusMessageDto
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        AllHotfixesApplied = 1,
        [EnumMember]
        NoSecurityFixesAvailable = 2,
        [EnumMember]
        UnableToDetermineStatus = 3,
        // The messages the patch engine uses.
        [EnumMember]
        Missing = 4,
        [EnumMember]
        Normal = 5,
    }
}
