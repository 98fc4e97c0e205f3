/*
 * A tuple key naming one agent command result by controller id, managed machine id and the command
 * sent.
 */
using System;
using MELRERO.UI.Controllers.Machines;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
   public sealed class AgentCommandResultIdentity
      : Tuple<Guid, int, AgentCommand>
   {
      public AgentCommandResultIdentity(
            Guid controllerId, int managedMachineId, AgentCommand command)
            : base(controllerId, managedMachineId, command)
      {
      }
   }
}
