/*
 * Immutable record of one queued request: its command id, the engine id that selects which engine
 * runs it, and the raw argument bytes passed unchanged to that engine's RunAsync.
 */
using System;
using MELRERO.Core;

namespace MELRERO.EngineHost
{
    internal sealed class QueueCommand
    {
        private readonly byte[] _arguments;
        private readonly Guid _engineId;
        private readonly Guid _id;

        internal QueueCommand(Guid id, Guid engineId, byte[] arguments)
        {
            _id = id;
            _engineId = engineId;
            _arguments = arguments;
        }

        internal byte[] Arguments
        {
            get { return _arguments; }
        }

        internal Guid EngineId
        {
            get { return _engineId; }
        }

        internal Guid Id
        {
            get { return _id; }
        }
    }
}
