/*
 * A result item for clearing retry counts, with no target or current value; its MinValue cutoff
 * becomes the construction time. IsDesiredValue is always false, so a too-busy agent reports an
 * error.
 */
using System;
using MELRERO.Data.Services.Agents;
using MELRERO.UI.Controllers.Machines;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
   public sealed class ClearRetryCountResultItem : 
      AgentCommandResultItem
   {
      public ClearRetryCountResultItem(
            Guid controllerId, IListeningAgent agent,
            AgentCommand command, TimeSpan suggestedPollInterval)
            : base(
               controllerId, agent, command, null, null,
               DateTime.MinValue, suggestedPollInterval)
      {
      }
      public override bool IsDesiredValue
      {
         get { return false; }
      }
   }
}
