/*
 * Lists the outcome codes of resolving an entity, published under the contract name
 * ResolutionResultCode. None is zero and Invalid is -1, so a default-initialized value reads as
 * None rather than Invalid.
 */
using System.Runtime.Serialization;

namespace MELRERO.Services.Interfaces.Engines
{
    [DataContract(
        Name = "ResolutionResultCode",
        Namespace = "http://schemas.calvavex.com/Services/Engines")]
    public enum ResolutionResultCodeDto
    {
        [EnumMember]
        Invalid = -1,

        [EnumMember]
        None = 0,

        [EnumMember]
        NativeError = 1,

        [EnumMember]
        InvalidCredential = 2,

        [EnumMember]
        InvalidFile = 3,

        [EnumMember]
        UnauthorizedAccess = 4,

        [EnumMember]
        EmptyContainer = 5
    }
}
