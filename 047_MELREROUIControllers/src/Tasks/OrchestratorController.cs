using MELRERO.BusinessObjects;
using MELRERO.Console.Client.Engines;
using MELRERO.Core;
using System;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;

using RN = MELRERO.UI.Controllers.Properties.Resources;

namespace MELRERO.UI.Controllers.Tasks
{
    /// <summary>
    /// Helps the controllers connect to the Orchestrator.
    /// </summary>
    internal static class OrchestratorController
    {
        /// <summary>
        /// Wrapper around the Orchestrator.EnqueueCommandtask.
        /// </summary>
        /// <param name="commandId">The command ID.</param>
        /// <param name="engineId">The engine ID.</param>
        /// <param name="command">The command.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The command execution state.</returns>
        internal static async Task<CommandExecutionState> EnqueueCommandAsync<TCommand>(Guid commandId, Guid engineId, TCommand command, CancellationToken cancellationToken)
            where TCommand : class
        {
            // Failures other than cancellation are logged; cancellation passes through without
            // logging.
            try
            {
                return await Orchestrator.EnqueueCommandAsync(commandId, engineId, command, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception e) when (!(e is OperationCanceledException))
            {
                Trace.Out().Error("Failed to queue operation: {0}", e);
                // Only communication and timeout failures become a user viewable error; other
                // exceptions are rethrown unchanged.
                if (e is CommunicationException || e is TimeoutException)
                {
                    throw new UserViewableException(RN.FailedToStartOperation, false, e);
                }
                throw;
            }
        }

        /// <summary>
        /// Wrapper around the Orchestrator.GetCommandStatus task.
        /// </summary>
        /// <param name="commandId">The command ID.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The command status.</returns>
        internal static async Task<CommandStatus> GetCommandStatusAsync(Guid commandId, CancellationToken cancellationToken)
        {
            // A failed status query is logged and reported as not completed instead of thrown, so
            // a poller can simply retry.
            try
            {
                return await Orchestrator.GetCommandStatusAsync(commandId, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception e) when (!(e is OperationCanceledException))
            {
                // Critical exceptions are never swallowed.
                if (e.IsCritical())
                {
                    throw;
                }

                Trace.Out().Error("Failed to queue operation: {0}", e);
            }

            // Reached only after a swallowed non-critical failure.
            return CommandStatus.NotCompleted;
        }
    }
}
