/*
 * A result item for commands whose values are times: the goal is met once the reported time
 * reaches the target.
 */
using System;
using MELRERO.Data.Services.Agents;
using MELRERO.UI.Controllers.Machines;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
   public sealed class CheckInCommandResultItem :
      AgentCommandResultItem
   {
      public CheckInCommandResultItem(
            Guid controllerId, IListeningAgent agent,
            AgentCommand command, DateTime? targetValue, 
            DateTime? currentValue, DateTime cutoffTime, 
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
            // Example: a target of 10:00 and a current value of 10:05 give true; a null current
            // value or a null target gives false.
            var current = (DateTime?)CurrentValue;
            var target = (DateTime?)TargetValue;
            return current.HasValue && target.HasValue &&
                   current.Value >= target.Value;
         }
      }
   }
}
