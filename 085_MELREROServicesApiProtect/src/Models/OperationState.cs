/*
 * States of an operation; Running, value 0, is the default.
 */
namespace MELRERO.Services.Api.Protect.Models
{
  public enum OperationState
  {
    Running,
    Succeeded,
    Failed,
    Canceled
  }
}
