/*
 * Sort direction; Asc is the default value 0.
 */
namespace MELRERO.Services.Api.Protect.Models
{
  public enum SortOrder
  {
    Asc,
    Desc
  }
}
