/*
 * Collects progress from a power-state deployment and turns it into per-machine tallies plus a
 * drainable message queue for the caller. OnProgress is called for each event and may run on
 * several threads at once, which is why all state sits in concurrent collections. The count
 * getters and GetProgressMessages can be polled from another thread meanwhile. Machines move from
 * active to completed or failed as events arrive, and each machine ID is counted at most once per
 * set.
 */
using MELRERO.Services.Interfaces.Console.Power;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ServiceModel;

namespace MELRERO.PSModule.Protect.Power
{
    public sealed class PowerStateDeployMonitorProxy : AsyncOperationMonitorProxy<PowerStateDeployMonitor>
    {
        #region Members

        /// <summary>
        /// Each dictionary serves as a concurrent set of machine IDs, with key and value being the
        /// same ID, so Count gives the number of distinct machines in that state.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, Guid> _active = new ConcurrentDictionary<Guid, Guid>();
        private readonly ConcurrentDictionary<Guid, Guid> _completed = new ConcurrentDictionary<Guid, Guid>();
        private readonly ConcurrentDictionary<Guid, Guid> _failed = new ConcurrentDictionary<Guid, Guid>();
        private readonly ConcurrentQueue<PowerStateDeployProgressMessage> _progressMessages = new ConcurrentQueue<PowerStateDeployProgressMessage>();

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
        /// Drains the queue, returning each message once and in arrival order. A second call with
        /// no new events returns an empty list, and messages enqueued while the loop runs may land
        /// in this call or the next.
        /// </summary>
        public IReadOnlyList<PowerStateDeployProgressMessage> GetProgressMessages()
        {
            List<PowerStateDeployProgressMessage> messages = new List<PowerStateDeployProgressMessage>();
            while (_progressMessages.TryDequeue(out PowerStateDeployProgressMessage message))
            {
                messages.Add(message);
            }

            return messages;
        }

        internal void OnProgress(PowerStateDeployEventArgs message)
        {
            switch (message.StatusType)
            {
                case PowerStateDeployStatusType.Abort:
                case PowerStateDeployStatusType.Info:
                    // Has no affect on internal state
                    break;
                case PowerStateDeployStatusType.Failed:
                    // TryAdd ignores a repeated ID, so a machine reporting Failed twice counts
                    // once. Removing from active does nothing if Start was never seen; for
                    // example, a lone Failed event leaves Active at 0 and Failed at 1.
                    _failed.TryAdd(message.MachineId, message.MachineId);
                    _active.TryRemove(message.MachineId, out Guid _);
                    break;
                case PowerStateDeployStatusType.Success:
                    _completed.TryAdd(message.MachineId, message.MachineId);
                    _active.TryRemove(message.MachineId, out Guid _);
                    break;
                case PowerStateDeployStatusType.Start:
                    _active.TryAdd(message.MachineId, message.MachineId);
                    break;
            }

            // Every status type reaches the queue.
            _progressMessages.Enqueue(new PowerStateDeployProgressMessage(message));
        }

        #endregion
    }
}
