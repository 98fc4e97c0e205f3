/*
 * Policy task kinds; members after None count up from 1.
 */
namespace MELRERO.Services.Api.Protect.Models.AgentPolicy
{
  public enum PolicyTaskType
  {
    None = 0,
    WindowsPatch,
    WindowsAsset,
    WindowsPower,
    WindowsApplicationControl,
    LinuxPatch
  }
}
