/*
 * Immutable message that ties one script status update to the run and status machine it belongs
 * to, so that subscribers can tell which run produced it.
 */
using System;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Services.Interfaces.Engines.PowerShell;

namespace MELRERO.UI.Controllers.Tasks
{
    public sealed class ScriptTaskStatusMessage : Message
    {
        private readonly ScriptStatusMessage _data;
        private readonly StatusMachine _machine;
        private readonly Guid _runUid;

        public ScriptTaskStatusMessage(Guid runUid, StatusMachine machine, ScriptStatusMessage data)
        {
            // Only the two reference arguments are checked; the run id is a value type, so
            // Guid.Empty passes through.
            Argument.NotNull(machine, nameof(machine));
            Argument.NotNull(data, nameof(data));
            _runUid = runUid;
            _machine = machine;
            _data = data;
        }

        public ScriptStatusMessage Data => _data;

        public Guid RunUid => _runUid;

        public StatusMachine StatusMachine => _machine;
    }
}
