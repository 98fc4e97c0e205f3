/*
 * Chooses when a reboot happens; values 4 to 6 repeat 1 to 3 with an "if required" condition, so
 * Immediate (1) pairs with ImmediateIfRequired (4). NoReboot (0) is the default.
 */
namespace MELRERO.Engines.ResultEntities.Patch
{
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/Patch",
        Name = @"RebootWhenOption")]
    public enum RebootWhenOptionDto
    {
        [EnumMember]
        NoReboot = 0,
        [EnumMember]
        Immediate = 1,
        [EnumMember]
        ScheduledTime = 2,
        [EnumMember]
        ScheduledDateTime = 3,
        [EnumMember]
        ImmediateIfRequired = 4,
        [EnumMember]
        ScheduledTimeIfRequired = 5,
        [EnumMember]
        ScheduledDateTimeIfRequired = 6,
    }
}
