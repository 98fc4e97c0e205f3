/*
 * Reports a machine's power state; the default value 0 is Error, so an unset field reads as Error
 * rather than Offline.
 */
namespace MELRERO.Engines.ResultEntities.Power
{
    using System.Runtime.Serialization;
    
    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/Power",
        Name = @"PowerState")]
    public enum PowerStateDto
    {
        [EnumMember]
        Error = 0,
        [EnumMember]
        Offline = 1,
        [EnumMember]
        Online = 2
    }
}
