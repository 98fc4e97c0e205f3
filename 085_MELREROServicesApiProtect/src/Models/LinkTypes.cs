/*
 * Lower-case link relation names, including the paging links next and previous.
 */
namespace MELRERO.Services.Api.Protect.Models
{
  public static class LinkTypes
  {
    public const string Next = "next";
    public const string Patches = "patches";
    public const string Previous = "previous";
    public const string Self = "self";
    public const string UsedBy = "usedby";
  }
}
