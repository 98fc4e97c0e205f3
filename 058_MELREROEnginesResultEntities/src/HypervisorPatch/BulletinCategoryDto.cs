/*
 * Lists bulletin categories for hypervisor patch results as a serializable enum; None is 0 and
 * therefore the default, separate from Unknown at 1.
 */
namespace MELRERO.Engines.ResultEntities.HypervisorPatch
{
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/HypervisorPatch",
        Name = @"BulletinCategory")]
    public enum BulletinCategoryDto
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Unknown = 1,
        [EnumMember]
        General = 2,
        [EnumMember]
        Critical = 3,
        [EnumMember]
        Security = 4,
        [EnumMember]
        Enhancement = 5,
        [EnumMember]
        BugFix = 6,
        /// <summary>
        /// Members travel by name, and each must keep its EnumMember attribute, or the serializer
        /// cannot write it.
        /// </summary>
        [EnumMember]
        SecurityFix = 7,
        [EnumMember]
        Miscellaneous = 8,
    }
}
