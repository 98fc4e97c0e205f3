namespace MELRERO.Services.Api.Protect.Models
{
  public enum OrderByPatchMetadataProperty
  {
    /* Do not edit, serialized in Api model instances. */
    PatchId,
    BulletinId,
    BulletinReleaseDate,
    BulletinTitle,
    Iava,
    IsCustom,
    FamilyId,
    FamilyName,
    FileSize,
    KB,
    Name,
    PatchType,
    ReleaseDate,
    ReplacedBy,
    Summary,
    VendorId,
    VendorName,
    VendorSeverity
  }
}
