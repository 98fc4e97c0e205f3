using System;
using System.ServiceModel;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Services.Interfaces.Console.Engines;
using MELRERO.Services.Interfaces.Console.EngineHost;

namespace MELRERO.EngineHost
{
    /// <summary>
    /// Provides an operating system process for running engine operations.
    /// </summary>
    [ServiceBehavior(Namespace = "http://schemas.vendor.example/Services/Protect/EngineHost", 
        InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class EngineHostService : IEngineHost
    {
        private readonly CommandQueue _queue;

        internal EngineHostService(CommandQueue queue)
        {
            _queue = queue;
        }

        /// <summary>
        /// Cancels the specified command.
        /// </summary>
        /// <param name="commandId">Identifies the command to cancel.</param>
        public Task CancelCommandAsync(Guid commandId)
        {
            try
            {
                // Argument.NotEmpty is applied to the command id before the queue sees it.
                Argument.NotEmpty(commandId, "commandId");
                _queue.Cancel(commandId);
                return Task.CompletedTask;
            }
            catch (Exception error)
            {
                // Errors are logged, then rethrown to WCF so the caller gets the fault.
                Trace.Out().Error(error);
                throw;
            }
        }

        /// <summary>
        /// Enqueues a command for execution.
        /// </summary>
        /// <param name="commandId">Uniquely identifies a command to start.</param>
        /// <param name="engineId">Identifies the type of engine command.</param>
        /// <param name="arguments">The command arguments.</param>
        public Task EnqueueCommandAsync(Guid commandId, Guid engineId, byte[] arguments)
        {
            try
            {
                Argument.NotEmpty(commandId, "commandId");
                Argument.NotEmpty(engineId, "engineId");

                // A duplicate active id throws ArgumentException, which reaches the caller.
                _queue.Enqueue(commandId, engineId, arguments);
                return Task.CompletedTask;

            }
            catch (Exception error)
            {
                Trace.Out().Error(error);
                throw;
            }
        }

        /// <summary>
        /// Gets the status of the specified command.
        /// </summary>
        /// <param name="commandId">Identifies the command to query.</param>
        public Task<CommandStatus> GetCommandStatusAsync(Guid commandId)
        {
            try
            {
                Argument.NotEmpty(commandId, "commandId");
                return Task.FromResult(_queue.GetStatus(commandId));
            }
            catch (Exception error)
            {
                Trace.Out().Error(error);
                throw;
            }
        }
    }
}
