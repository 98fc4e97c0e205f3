/*
 * Names the rule a patch evidence check applies, serialized by member name; None is -1, so an
 * unset field reads as FileMustNotExist (0) rather than None.
 */
namespace MELRERO.Engines.ResultEntities.Patch
{
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/Patch",
        Name = @"EvidenceRule")]
    public enum EvidenceRuleDto
    {
        [EnumMember]
        None = -1,
        [EnumMember]
        FileMustNotExist = 0,
        [EnumMember]
        IncorrectFileVersion = 1,
        [EnumMember]
        Ignore = 2,
        [EnumMember]
        MissingFile = 3,
        [EnumMember]
        InvalidRegistryValue = 4,
        [EnumMember]
        CheckOnlyIfExists = 5,
        // The rules the patch engine and the result import use.
        [EnumMember]
        Equal = 6,
        /// <summary>
        /// Numbers continue without gaps up to 14; a new rule needs the next free value and an
        /// EnumMember attribute, or it cannot be serialized.
        /// </summary>
        [EnumMember]
        Exists = 7,
        [EnumMember]
        GreaterThanOrEqualTo = 8,
        [EnumMember]
        LessThanOrEqualTo = 9,
        [EnumMember]
        NotEqual = 10,
        [EnumMember]
        NotEvaluated = 11,
        [EnumMember]
        NotSpecified = 12,
        [EnumMember]
        RegistryKeyMissing = 13,
        [EnumMember]
        Unknown = 14,
    }
}
