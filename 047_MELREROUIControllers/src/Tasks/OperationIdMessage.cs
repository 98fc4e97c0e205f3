/*
 * Immutable message that carries a controller id, an operation id and a text message; the
 * constructor stores each value as given, with no null or empty checks.
 */
using System;
using MELRERO.Core.Messaging;

namespace MELRERO.UI.Controllers.Tasks
{
    public sealed class OperationIdMessage : Message
    {
        private readonly Guid _controllerId;
        private readonly string _message;
        private readonly Guid _operationId;

        public OperationIdMessage(Guid controllerId, Guid operationId, string message)
        {
            _message = message;
            _controllerId = controllerId;
            _operationId = operationId;
        }

        public Guid ControllerId => _controllerId;

        public string Message => _message;

        public Guid OperationId => _operationId;
    }
}
