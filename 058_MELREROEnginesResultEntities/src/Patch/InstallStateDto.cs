namespace MELRERO.Engines.ResultEntities.Patch
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Invalid is -1, so a default of 0 reads as Informational; the order is a wire code, not a
    /// rank.
    /// </summary>
    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/Patch",
        Name = @"InstallState")]
    public enum InstallStateDto
    {
        [EnumMember]
        Invalid = -1,
        [EnumMember]
        Informational = 0,
        [EnumMember]
        Note = 1,
        [EnumMember]
        Found = 2,
        [EnumMember]
        Missing = 3,
        [EnumMember]
        Installed = 4,
        [EnumMember]
        Warning = 5,
        [EnumMember]
        MissingServicePack = 6,
    }
}
