/*
 * A result item for agent binary updates whose values are versions; the goal is met once the
 * reported version reaches the target.
 */
using System;
using MELRERO.Data.Services.Agents;
using MELRERO.UI.Controllers.Machines;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
   public sealed class UpdateAgentBinariesCommandResultItem :
      AgentCommandResultItem
   {
      public UpdateAgentBinariesCommandResultItem(
            Guid controllerId, IListeningAgent agent,
            AgentCommand command, Version targetValue, 
            Version currentValue, DateTime cutoffTime, 
            TimeSpan suggestedPollInterval) 
            : base(
               controllerId, agent, command, targetValue, currentValue,
               cutoffTime, suggestedPollInterval)
      {
      }
      public override bool IsDesiredValue
      {
         get
         {
            // Example: a current version of 2.1 against a target of 2.0 gives true; 1.9 against
            // 2.0 gives false.
            return (Version)CurrentValue >= (Version)TargetValue;
         }
      }
   }
}
