/*
 * Holds two lists of WakeOnLanMachine entries, the machines to wake and a separate list named as
 * missing, together with a receiver URI, in a [Serializable] object. Both lists must be non-null
 * but may be empty, and they are copied into arrays that the getters return directly. receiverUri
 * is stored without a check, so it may be null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;

namespace MELRERO.Engines.Client.Power
{
    [Serializable]
    public sealed class WakeOnLanCommand
    {
        public WakeOnLanCommand(IEnumerable<WakeOnLanMachine> missingWakeOnLanMachines, IEnumerable<WakeOnLanMachine> wakeOnLanMachines, Uri receiverUri)
        {
            Argument.NotNull(missingWakeOnLanMachines, "missingWakeOnLanMachines");
            Argument.NotNull(wakeOnLanMachines, "wakeOnLanMachines");
            this._missingWakeOnLanMachines = missingWakeOnLanMachines.ToArray<WakeOnLanMachine>();
            this._wakeOnLanMachines = wakeOnLanMachines.ToArray<WakeOnLanMachine>();
            this._receiverUri = receiverUri;
        }

        public WakeOnLanMachine[] MissingWakeOnLanMachines
        {
            get
            {
                return this._missingWakeOnLanMachines;
            }
        }

        public Uri ReceiverUri
        {
            get
            {
                return this._receiverUri;
            }
        }

        public WakeOnLanMachine[] WakeOnLanMachines
        {
            get
            {
                return this._wakeOnLanMachines;
            }
        }

        private readonly WakeOnLanMachine[] _missingWakeOnLanMachines;

        private readonly Uri _receiverUri;

        private readonly WakeOnLanMachine[] _wakeOnLanMachines;
    }
}
