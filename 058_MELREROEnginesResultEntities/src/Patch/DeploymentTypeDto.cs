namespace MELRERO.Engines.ResultEntities.Patch
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The default 0 is Schedule, not Invalid.
    /// </summary>
    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/Patch",
        Name = @"DeploymentType")]
    public enum DeploymentTypeDto
    {
        [EnumMember]
        Invalid = -1,
        [EnumMember]
        Schedule = 0,
        [EnumMember]
        Immediately = 1,
        [EnumMember]
        CopyFilesOnly = 2,
        [EnumMember]
        NextBoot = 3,
        // A patch deployment (the number the data layer stores for it).
        [EnumMember]
        Patch = 4,
    }
}
