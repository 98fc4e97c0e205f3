/*
 * Classifies the machine a result came from; Unknown is -1, so default(MachineType) is
 * OnlineSystem (0), not Unknown.
 */
namespace MELRERO.Engines.ResultEntities
{
    using System.Runtime.Serialization;
    
    [DataContract(Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites")]
    public enum MachineType
    {
        [EnumMember]
        Unknown = -1,
        [EnumMember]
        OnlineSystem = 0,
        [EnumMember]
        OfflineImage = 1,
        [EnumMember]
        OfflineHostedImage = 2,
        [EnumMember]
        OfflineHostedTemplate = 3,
    }
}
