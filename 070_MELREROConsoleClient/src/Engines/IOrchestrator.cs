using System;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Console.Client.Engines
{
    /// <summary>
    /// Represents the current status of a performance command.
    /// </summary>
    public enum CommandStatus
    {
        /// <summary>
        /// The command id is not valid and no command was transmitted.
        /// </summary>
        None,
        /// <summary>
        /// The command has been transmitted and queued for execution.
        /// </summary>
        Queued,
        /// <summary>
        /// The command is being executed.
        /// </summary>
        Active,
        /// <summary>
        /// The command has been completed.
        /// </summary>
        Complete,
        Error,
        NotCompleted
    }

    /// <summary>
    /// Describes the contract for executing commands through the processing orchestration layer.
    /// </summary>
    public interface IOrchestrator
    {
        /// <summary>
        /// Cancels the specified <paramref name="commandId"/>.
        /// </summary>
        /// <param name="commandId">The <see cref="Guid"/> to cancel.</param>
        /// <param name="identity">The optional <see cref="WindowsIdentity"/> of the user performing the action.</param>
        /// <param name="cancellationToken">The optional <see cref="CancellationToken"/>.</param>
        Task CancelCommandAsync(Guid commandId, WindowsIdentity identity, CancellationToken cancellationToken);

        /// <summary>
        /// Enqueues the specified <paramref name="commandId"/>.
        /// </summary>
        /// <param name="commandId">The <see cref="Guid"/> of the command to execute.</param>
        /// <param name="arguments">The actual data needed by <paramref name="engineId"/> to process the command.</param>
        /// <param name="engineId">The <see cref="Guid"/> of the engine that will process the command.</param>
        /// <param name="identity">The optional <see cref="WindowsIdentity"/> of the user performing the action.</param>
        /// <param name="cancellationToken">The optional <see cref="CancellationToken"/>.</param>
        Task EnqueueCommandAsync(Guid commandId, Guid engineId, byte[] arguments, WindowsIdentity identity, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the <see cref="CommandStatus"/> a specified <paramref name="commandId"/>.
        /// </summary>
        /// <param name="commandId">The <see cref="Guid"/> to get the status on.</param>
        /// <param name="identity">The optional <see cref="WindowsIdentity"/> of the user performing the action.</param>
        /// <param name="cancellationToken">The optional <see cref="CancellationToken"/>.</param>
        /// <returns>The <see cref="CommandStatus"/> value.</returns>
        Task<CommandStatus> GetCommandStatusAsync(Guid commandId, WindowsIdentity identity, CancellationToken cancellationToken);
    }
}
