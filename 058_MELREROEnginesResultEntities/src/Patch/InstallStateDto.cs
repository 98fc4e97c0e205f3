/*
 * Lists patch install states as a serializable enum; Invalid is -1, so an unset value reads as
 * Informational (0). It shares its C# name with the hypervisor enum, and only the namespace
 * separates the two in code and on the wire.
 */
namespace MELRERO.Engines.ResultEntities.Patch
{
    using System.Runtime.Serialization;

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
        // The states the patch engine and the result import use.
        [EnumMember]
        Undetermined = 7,
        [EnumMember]
        NotApplicable = 8,
        [EnumMember]
        Unknown = 9,
        [EnumMember]
        Superseded = 10,
        [EnumMember]
        UnknownPatch = 11,
        [EnumMember]
        ObsoletedServicePack = 12,
        /// <summary>
        /// Values run without gaps from -1 to 17; a received name that matches no member makes
        /// deserialization fail.
        /// </summary>
        [EnumMember]
        ValidServicePack = 13,
        [EnumMember]
        UnmanagedPatch = 14,
        [EnumMember]
        Information = 15,
        [EnumMember]
        EffectivelyInstalled = 16,
        [EnumMember]
        Properties = 17,
    }
}
