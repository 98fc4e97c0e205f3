namespace MELRERO.Services.Api.Protect.Models
{
  public enum ProtectionMode
  {
    /* Do not edit, serialized in Api model instances. */
    None,
    LocalDPApi,
    SessionKey
  }
}
