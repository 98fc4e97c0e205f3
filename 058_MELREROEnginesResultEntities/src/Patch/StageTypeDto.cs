/*
 * Chooses when staging happens, serialized by member name; None (0) is the value an unset field
 * reads as.
 */
namespace MELRERO.Engines.ResultEntities.Patch
{
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/Patch",
        Name = @"StageType")]
    public enum StageTypeDto
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Immediately = 1,
        [EnumMember]
        Schedule = 2,
    }
}
