/*
 * Keeps the host's pending commands in first-in first-out order and tracks every command that is
 * queued or running, all under one lock. Enqueue appends a command, records it as Queued and
 * signals the new-work event. Dequeue takes the oldest one, records it as Active with the
 * cancellation source that can stop it, and clears the event once the queue is empty. Complete
 * drops the record when a command finishes, and Cancel either removes a queued command or cancels
 * a running one. An id is tracked from Enqueue until Complete or Cancel, and GetStatus and
 * HasQueuedOrActiveWork reflect exactly that window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading;
using MELRERO.Core;
using MELRERO.Services.Interfaces.Console.Engines;

namespace MELRERO.EngineHost
{
    internal sealed class CommandQueue : IDisposable
    {
        /// <summary>
        /// A private record for each command. Inside this class it hides the namespace-level
        /// CommandState enum. Queued records hold a null source, which is why Cancel(Guid) calls
        /// Cancel on Active records only.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", 
            Justification = "", Scope = "member", Target = "MELRERO.EngineHost.CommandQueue+CommandState.#ctor(MELRERO.Services.Interfaces.Console.Engines.CommandStatus,System.Threading.CancellationTokenSource)")]
        private sealed class CommandState
        {
            private readonly CancellationTokenSource _cancellationTokenSource;
            private readonly CommandStatus _status;

            internal CommandState(CommandStatus status, CancellationTokenSource cancellationTokenSource)
            {
                _status = status;
                _cancellationTokenSource = cancellationTokenSource;
            }

            internal CommandStatus Status
            {
                get { return _status; }
            }

            internal void Cancel()
            {
                _cancellationTokenSource.Cancel();
            }
        }

        /// <summary>
        /// The new-work event is the only disposable member. Nulling it makes a second Dispose do
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            if (_newWorkAvailable != null)
            {
                _newWorkAvailable.Dispose();
                _newWorkAvailable = null;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
             Justification = "Guid <> null.")]
        internal void Complete(Guid id)
        {
            lock (_lock)
            {
                // Removing an absent id is harmless. This matters because Cancel may already have
                // removed the record before the running command reaches its finally.
                _commandStates.Remove(id);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
             Justification = "Argument is validated in the WCF service.")]
        internal QueueCommand Dequeue(CancellationTokenSource cancellationTokenSource)
        {
            QueueCommand item;
            lock (_lock)
            {
                // Returns null instead of blocking. After the event fires, several background
                // attempts may race here, and any that find the queue empty simply get null.
                if (_queue.Count == 0)
                    return null;

                item = DequeueInternal();
                // The indexer replaces the Queued record that Enqueue created for this id. The
                // stored source is how Cancel later stops the running command.
                _commandStates[item.Id] = new CommandState(CommandStatus.Active, cancellationTokenSource);

                // The signal is cleared only when nothing is left, so waiters keep waking while
                // items remain.
                if (_queue.Count == 0)
                    _newWorkAvailable.Reset();
            }

            return item;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
             Justification = "Argument is validated in the WCF service.")]
        internal void Enqueue(Guid commandId, Guid engineId, byte[] arguments)
        {
            lock (_lock)
            {
                // An id stays reserved while it is queued or active, so reusing it before Complete
                // or Cancel throws. Afterwards the same id can be enqueued again.
                if (_commandStates.ContainsKey(commandId))
                {
                    throw new ArgumentException(
                               String.Format(CultureInfo.CurrentCulture, Properties.Resources.DuplicateCommand_1, commandId), "commandId");
                }

                EnqueueInternal(new QueueCommand(commandId, engineId, arguments));
                // No cancellation source exists yet. Dequeue attaches one when the command starts
                // running.
                _commandStates.Add(commandId, new CommandState(CommandStatus.Queued, null));
                _newWorkAvailable.Set();
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
             Justification = "Argument is validated in the WCF service.")]
        internal CommandStatus GetStatus(Guid id)
        {
            lock (_lock)
            {
                CommandState state;
                // Unknown, finished and cancelled ids all report CommandStatus.None.
                return _commandStates.TryGetValue(id, out state) ? state.Status : CommandStatus.None;
            }
        }

        internal bool HasQueuedOrActiveWork()
        {
            lock (_lock)
            {
                // Counts queued and active commands together, so the host counts as busy until
                // each running command has called Complete.
                return _commandStates.Count != 0;
            }
        }

        internal bool WaitForQueuedCommand(TimeSpan timeout, CancellationToken cancellationToken)
        {
            // Runs outside the lock. It returns true at once while the event is set and false
            // after the timeout, and throws OperationCanceledException if the token is cancelled.
            return _newWorkAvailable.Wait(timeout, cancellationToken);
        }

        internal void Cancel(Guid commandId)
        {
            lock (_lock)
            {
                CommandState state;
                if (!_commandStates.TryGetValue(commandId, out state))
                {
                    Trace.Out().Warning("Command '{0}' not found. Nothing to cancel", commandId);
                    return;
                }

                // The record is removed first, so GetStatus reports None immediately, and the
                // running command's later Complete finds nothing to remove.
                _commandStates.Remove(commandId);

                // Deal with the three states of a command, queued but not being worked on, active and being worked on, and completed.
                // Completed we don't care, it's done -> Warning above and complete the request.
                // If active, cancel the task -> Remove them, tell them
                // If Queued, remove it from the queue ->  Find it, delete it, tell them

                if (state.Status == CommandStatus.Active)
                {
                    Trace.Out().Verbose("Cancelling the active command '{0}'.", commandId);

                    // Cancels the linked source created for this command, which the engine
                    // observes through its token. The command ends only when the engine reacts to
                    // it.
                    state.Cancel();
                }

                if (state.Status == CommandStatus.Queued)
                {
                    Trace.Out().Verbose("Cancellation requested, abandoning the queued command '{0}'.", commandId);

                    // A Queued record means the item has not been dequeued yet, because Dequeue
                    // swaps in an Active record under the same lock. The id is therefore still in
                    // the list.
                    int index = _queue.FindIndex(item => item.Id == commandId);
                    _queue.RemoveAt(index);

                    if (_queue.Count == 0)
                        _newWorkAvailable.Reset();
                }
            }
        }

        /// <summary>
        /// Taking index 0 gives first-in first-out order. RemoveAt(0) shifts the remaining items
        /// down.
        /// </summary>
        private QueueCommand DequeueInternal()
        {
            QueueCommand result = _queue[0];
            _queue.RemoveAt(0);

            return result;
        }

        private void EnqueueInternal(QueueCommand item)
        {
            _queue.Add(item);
        }

        private readonly Dictionary<Guid, CommandState> _commandStates = new Dictionary<Guid, CommandState>();
        private readonly object _lock = new object();
        private readonly List<QueueCommand> _queue = new List<QueueCommand>();
        /// <summary>
        /// Set by Enqueue and reset whenever the list becomes empty, so it mirrors whether commands
        /// are waiting.
        /// </summary>
        private ManualResetEventSlim _newWorkAvailable = new ManualResetEventSlim();
    }
}
