/*
 * Result items for turning event collection on and off. The collect item's target is its creation
 * time, so its goal is met once a reported time at or after that arrives. The no-collect item
 * treats its goal as met from the start.
 */
using System;
using MELRERO.Data.Services.Agents;
using MELRERO.UI.Controllers.Machines;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
   public sealed class CollectEventsTaskCommandResultItem : AgentCommandResultItem
   {
      public CollectEventsTaskCommandResultItem(
         Guid controllerId,
         IListeningAgent agent,
         AgentCommand command, 
         DateTime cutoffTime,
         TimeSpan suggestedPollInterval)
         : base(
            controllerId, 
            agent,
            command,
            DateTime.Now,
            null,
            cutoffTime,
            suggestedPollInterval)
      {
      }

      public override bool IsDesiredValue
      {
         get
         {
            var current = (DateTime?)CurrentValue;
            var target = (DateTime?)TargetValue;
            return current.HasValue && target.HasValue &&
                   current.Value >= target.Value;
         }
      }
   }

   public sealed class NoCollectEventsTaskCommandResultItem : AgentCommandResultItem
   {
      /// <summary>
      /// Its cutoff is two hours after creation. Because IsDesiredValue is true, a TooBusyToRespond
      /// error passed to SetError ends as a warning.
      /// </summary>
      public NoCollectEventsTaskCommandResultItem(
         Guid controllerId,
         IListeningAgent agent,
         AgentCommand command,
         TimeSpan suggestedPollInterval)
         : base(
            controllerId,
            agent,
            command,
            null,
            null,
            DateTime.Now.AddHours(2),
            suggestedPollInterval)
      {
      }

      public override bool IsDesiredValue
      {
         get
         {
            return true;
         }
      }
   }

}
