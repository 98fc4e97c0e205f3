/*
 * A result item for power tasks, with no target or current value; its MinValue cutoff becomes the
 * construction time. IsDesiredValue is always false, so a too-busy agent reports an error.
 */
using System;
using MELRERO.UI.Controllers.Machines;
using MELRERO.Data.Services.Agents;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
   public sealed class PowerTaskCommandResultItem : 
      AgentCommandResultItem
   {
      public PowerTaskCommandResultItem(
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
