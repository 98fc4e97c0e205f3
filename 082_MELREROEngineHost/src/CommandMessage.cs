/*
 * Immutable pair of a command id and its lifecycle stage. The host passes it to an IProgress
 * receiver when a command starts and when it completes.
 */
using System;
using MELRERO.Core;

namespace MELRERO.EngineHost
{
    internal sealed class CommandMessage
    {
        private readonly Guid _commandId;
        private readonly CommandState _state;

        internal CommandMessage(Guid commandId, CommandState state)
        {
            _commandId = commandId;
            _state = state;
        }

        internal Guid CommandId
        {
            get { return _commandId; }
        }

        internal CommandState State
        {
            get { return _state; }
        }
    }
}
