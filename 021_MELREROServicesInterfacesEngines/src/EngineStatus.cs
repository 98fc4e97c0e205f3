/*
 * Lists the states an engine reports through IEngine.GetStatus. Each has a fixed number that goes
 * on the wire, so existing numbers must not be reassigned.
 */
using System.Runtime.Serialization;

namespace MELRERO.Services.Interfaces.Engines
{
    [DataContract(Namespace = "http://schemas.calvavex.com/Services/Engines")]
    public enum EngineStatus
    {
        [EnumMember]
        Uninitialized = 0,

        [EnumMember]
        Initialized = 1,

        [EnumMember]
        Running = 2,

        [EnumMember]
        Finished = 3,

        [EnumMember]
        Canceling = 4,

        [EnumMember]
        Canceled = 5,

        [EnumMember]
        Failed = 6
    }
}
