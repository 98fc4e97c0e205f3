/*
 * Virtual inventory status; Running is the default value 0.
 */
namespace MELRERO.Services.Api.Protect.Virtual
{
  internal enum VirtualInventoryStatus
  {
    Running,
    Failed,
    Succeeded,
    Canceled
  }
}
