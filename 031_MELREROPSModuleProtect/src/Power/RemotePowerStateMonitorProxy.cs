/*
 * Tallies remote power-state progress by integer machine ID and buffers a trimmed copy of each
 * event for the caller to fetch. OnProgress may be invoked concurrently, so the sets and the queue
 * are concurrent collections. Active, Completed and Failed can be read from another thread at any
 * moment. Queued entries keep the status, context ID, machine name and text, but drop the machine
 * ID.
 */
using MELRERO.Services.Interfaces.Console.Power;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ServiceModel;

namespace MELRERO.PSModule.Protect.Power
{
    public sealed class RemotePowerStateMonitorProxy : AsyncOperationMonitorProxy<RemotePowerStateMonitor>
    {
        #region Members

        /// <summary>
        /// Used as concurrent sets keyed by machine ID. Duplicate TryAdd calls are ignored, so each
        /// count reflects distinct machines.
        /// </summary>
        private readonly ConcurrentDictionary<int, int> _active = new ConcurrentDictionary<int, int>();
        private readonly ConcurrentDictionary<int, int> _completed = new ConcurrentDictionary<int, int>();
        private readonly ConcurrentDictionary<int, int> _failed = new ConcurrentDictionary<int, int>();
        private readonly ConcurrentQueue<RemotePowerStateMessage> _progressMessages = new ConcurrentQueue<RemotePowerStateMessage>();

        #endregion

        #region Properties

        public int Active
        {
            get
            {
                return _active.Count;
            }
        }

        public int Completed
        {
            get
            {
                return _completed.Count;
            }
        }

        public int Failed
        {
            get
            {
                return _failed.Count;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Empties the queue into a new list. Once returned, a message is gone, so two callers
        /// polling the same proxy each see only part of the stream.
        /// </summary>
        public IReadOnlyList<RemotePowerStateMessage> GetProgressMessages()
        {
            List<RemotePowerStateMessage> messages = new List<RemotePowerStateMessage>();
            while (_progressMessages.TryDequeue(out RemotePowerStateMessage message))
            {
                messages.Add(message);
            }

            return messages;
        }

        /// <summary>
        /// Info leaves the tallies alone; other types update them. Every type is then queued.
        /// </summary>
        internal void OnProgress(RemotePowerStateEventArgs message)
        {
            switch (message.StatusType)
            {
                case PowerStateStatusType.Info:
                    break;
                case PowerStateStatusType.Failed:
                    // Example: Start for machine 7 followed by Failed for 7 gives Active 0 and
                    // Failed 1. A repeated Failed for 7 afterwards changes nothing.
                    _failed.TryAdd(message.MachineId, message.MachineId);
                    _active.TryRemove(message.MachineId, out int _);
                    break;
                case PowerStateStatusType.Success:
                    _completed.TryAdd(message.MachineId, message.MachineId);
                    _active.TryRemove(message.MachineId, out int __);
                    break;
                case PowerStateStatusType.Start:
                    _active.TryAdd(message.MachineId, message.MachineId);
                    break;
            }

            // Builds the message from the event's own fields; MachineName is the name the monitor
            // looked up from its summaries.
            _progressMessages.Enqueue(new RemotePowerStateMessage(message.StatusType, message.ContextId, message.MachineName, message.Message));
        }

        #endregion
    }
}
