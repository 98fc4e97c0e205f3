/*
 * A result item for patch and asset task commands whose values are times. The goal is met once the
 * reported time reaches the target, and the completion text depends on the command.
 */
using System;
using MELRERO.Data.Services.Agents;
using MELRERO.UI.Controllers.Machines;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
   using Resources = FormResources;

   public sealed class RunScanCommandResultItem :
      AgentCommandResultItem
   {
      public RunScanCommandResultItem(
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
            // A null current value or a null target counts as not yet reached.
            var current = (DateTime?)CurrentValue;
            var target = (DateTime?)TargetValue;
            return current.HasValue && target.HasValue &&
                   current.Value >= target.Value;
         }
      }


      /// <summary>
      /// Completes with text chosen by the command: CommandPatchTask and CommandAssetTask get their
      /// completed messages, and any other command gets an empty one.
      /// </summary>
      internal void SetComplete()
      {
         SetComplete(Map(CommandValue));
      }
      private static string Map(AgentCommand command)
      {
         switch (command)
         {
            case AgentCommand.CommandPatchTask:
               return Resources.CompletedPatchTask;
            case AgentCommand.CommandAssetTask:
               return Resources.CompletedAssetTask;
         }
         return String.Empty;
      }
   }
}
