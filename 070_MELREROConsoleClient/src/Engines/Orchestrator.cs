/*
 * Queues serialized commands with the engine orchestrator service over WCF, reads their status,
 * polls until they finish and cancels them. Each operation builds its own OrchestratorClient for
 * the configured endpoint name and URI and disposes it when done. On communication or timeout
 * faults the client is aborted and the fault is logged as a warning; enqueue and status calls then
 * rethrow, while cancel swallows the fault. EnqueueCommandAsync returns a CommandExecutionState
 * whose Dispose asks the server to cancel the command if the caller's token was cancelled by then.
 */
namespace MELRERO.Console.Client.Engines;

using System;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Engines.Serialization;
using MELRERO.Services.Interfaces.Console;
using MELRERO.Services.Interfaces.Console.Engines;

/// <summary>
/// Pairs a queued command id with the token it was queued under.
/// </summary>
public sealed class CommandExecutionState : IDisposable
{
    readonly CancellationToken _cancellationToken;
    readonly Guid _commandId;

    internal CommandExecutionState(Guid commandId, CancellationToken cancellationToken)
    {
        _commandId = commandId;
        _cancellationToken = cancellationToken;
    }

    public Guid CommandId
    {
        get
        {
            return _commandId;
        }
    }

    public void Dispose()
    {
        if (_cancellationToken.IsCancellationRequested)
        {
            // CancelCommand is async void, so Dispose returns before the server handles the cancel
            // request.
            Orchestrator.CancelCommand(_commandId);
        }
    }
}

public static class Orchestrator
{
    const string EndpointConfigurationName = "EngineOrchestratorService";

    /// <summary>
    /// Faults are logged and the client is aborted but never rethrown, since an async void method
    /// has no task for a caller to observe.
    /// </summary>
    public static async void CancelCommand(Guid commandId)
    {
        using var client = new OrchestratorClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.EngineOrchestratorUri));
        try
        {
            await client.CancelCommandAsync(commandId).ConfigureAwait(false);
        }
        catch (CommunicationException ex)
        {
            Trace.Out().Warning("{0}", ex);
            client.Abort();
        }
        catch (System.TimeoutException ex)
        {
            Trace.Out().Warning("{0}", ex);
            client.Abort();
        }
    }

    public static async Task<CommandExecutionState> EnqueueCommandAsync<TCommand>(Guid commandId, Guid engineId, TCommand command, CancellationToken cancellationToken)
        where TCommand : class
    {
        Argument.NotEmpty(commandId, nameof(commandId));
        Argument.NotEmpty(engineId, nameof(engineId));
        // The command is serialized with the CurrentUser DataProtectionScope; the service receives
        // only this byte array.
        byte[] arguments = CommandSerializer.Serialize(command, DataProtectionScope.CurrentUser);
        Trace.Out().Verbose("Queuing command '{0}' for execution.", commandId);
        using var client = new OrchestratorClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.EngineOrchestratorUri));
        try
        {
            await client.EnqueueCommandAsync(commandId, engineId, arguments, cancellationToken).ConfigureAwait(false);
            return new CommandExecutionState(commandId, cancellationToken);
        }
        catch (CommunicationException ex)
        {
            Trace.Out().Warning("{0}", ex);
            client.Abort();
            throw;
        }
        catch (System.TimeoutException ex)
        {
            Trace.Out().Warning("{0}", ex);
            client.Abort();
            throw;
        }
    }

    public static async Task<CommandStatus> GetCommandStatusAsync(Guid commandId, CancellationToken cancellationToken)
    {
        using var client = new OrchestratorClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.EngineOrchestratorUri));
        try
        {
            // The service's status value is cast by its underlying value to the CommandStatus used
            // by this class.
            return (CommandStatus)await client.GetCommandStatusAsync(commandId, cancellationToken).ConfigureAwait(false);
        }
        catch (CommunicationException cx)
        {
            Trace.Out().Warning("{0}", cx);
            client.Abort();
            throw;
        }
        catch (System.TimeoutException tx)
        {
            Trace.Out().Warning("{0}", tx);
            client.Abort();
            throw;
        }
    }

    /// <summary>
    /// Polls until the status is Complete or None, maxWait has passed, or a call fails; it
    /// returns without signalling which of these happened.
    /// </summary>
    public static async Task WaitForCompletionAsync(Guid commandId, TimeSpan pollInterval, TimeSpan maxWait, CancellationToken cancellationToken)
    {
        // Starting at Active lets the loop run while time remains; with a zero or negative maxWait
        // it never polls.
        CommandStatus status = CommandStatus.Active;
        DateTime endWaitTime = DateTime.UtcNow + maxWait;
        while (status != CommandStatus.None && status != CommandStatus.Complete && DateTime.UtcNow < endWaitTime)
        {
            // The delay comes before each query and the deadline is checked before the delay, so
            // the last poll can land past maxWait. With pollInterval 2s and maxWait 5s, polls
            // happen at about 2s, 4s and 6s. A cancelled token makes Task.Delay throw instead of
            // returning quietly.
            await Task.Delay(pollInterval, cancellationToken).ConfigureAwait(false);
            try
            {
                status = await GetCommandStatusAsync(commandId, cancellationToken).ConfigureAwait(false);
            }
            catch (CommunicationException)
            {
                break;
            }
            catch (System.TimeoutException)
            {
                break;
            }
        }
    }
}

/// <summary>
/// Enqueue and status calls pass the channel task and the token to ExecuteWithCancellationAsync.
/// CancelCommandAsync has no token and awaits the channel directly.
/// </summary>
sealed class OrchestratorClient : ClientBase<MELRERO.Services.Interfaces.Console.Engines.IOrchestrator>
{
    internal OrchestratorClient(string endpointConfigurationName, EndpointAddress remoteAddress)
        : base(endpointConfigurationName, remoteAddress)
    { }

    internal async Task CancelCommandAsync(Guid commandId)
    {
        await Channel.CancelCommandAsync(commandId).ConfigureAwait(false);
    }

    internal Task EnqueueCommandAsync(Guid commandId, Guid engineId, byte[] arguments, CancellationToken cancellationToken)
    {
        return this.ExecuteWithCancellationAsync(
            Channel.EnqueueCommandAsync(commandId, engineId, arguments),
            cancellationToken
        );
    }

    internal Task<MELRERO.Services.Interfaces.Console.Engines.CommandStatus> GetCommandStatusAsync(Guid commandId, CancellationToken cancellationToken)
    {
        return this.ExecuteWithCancellationAsync(
            Channel.GetCommandStatusAsync(commandId),
            cancellationToken
        );
    }
}
