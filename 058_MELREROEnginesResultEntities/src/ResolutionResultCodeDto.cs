/*
 * Lists outcome codes for resolution results, serialized by member name; Invalid is -1, so an
 * unset value reads as None (0), not Invalid.
 */
namespace MELRERO.Engines.ResultEntities {
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/ResolutionResult",
        Name = @"ResolutionResultCode")]
    public enum ResolutionResultCodeDto {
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
        EmptyContainer = 5,
        [EnumMember]
        UnsupportedContainer = 6,
        [EnumMember]
        InvalidIPFormat = 7,
        [EnumMember]
        VirtualInfoNotFound = 8,
        [EnumMember]
        UnableToConnectToVirtualServer = 9,
        /// <summary>
        /// The numbering jumps from 10 to 21, so 11 to 20 have no member; a cast such as
        /// (ResolutionResultCodeDto)15 yields a nameless value that the serializer cannot write.
        /// </summary>
        [EnumMember]
        MachineGroupNotFound = 10,
        // The credential checks the engines report.
        [EnumMember]
        RealMachineCredentialsNotSet = 21,
        [EnumMember]
        VirtualServerCredentialNotSet = 22,
    }
} 
