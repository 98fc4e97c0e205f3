/*
 * Agent logging levels; no member has value 1.
 */
namespace MELRERO.Services.Api.Protect.Models.AgentPolicy
{
  public enum AgentLoggingLevel
  {
    None = 0,
    Normal = 2,
    Verbose = 3
  }
}
