/*
 * Holds combinable reboot prompt options: each member is a distinct bit, so 3 means AllowExtension
 * plus AllowCancelTimeout, and the serializer writes such a value as the member names separated by
 * spaces.
 */
namespace MELRERO.Engines.ResultEntities.Patch
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/Patch",
        Name = @"RebootInteractionOptions")]
    [Flags]
    public enum RebootInteractionOptionsDto
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        AllowExtension = 1,
        [EnumMember]
        AllowCancelTimeout = 2,
        [EnumMember]
        AllowCancelReboot = 4,
        [EnumMember]
        AllowNoTimeout = 8,
        [EnumMember]
        NoRestart = 16,
    }
}
