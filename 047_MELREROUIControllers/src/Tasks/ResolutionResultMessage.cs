/*
 * Immutable message that reports the outcome of a resolution run, pairing the run id and its
 * status machine with an exception that the constructor stores without any null check.
 */
using System;
using MELRERO.Core.Messaging;
using MELRERO.Services.Interfaces.Engines.PowerShell;

namespace MELRERO.UI.Controllers.Tasks
{
    public sealed class ResolutionResultMessage : Message
    {
        private readonly Exception _exception;
        private readonly Guid _runUid;
        private readonly StatusMachine _statusMachine;

        /// <summary>
        /// Internal, so only code in this assembly can create these results; no argument is
        /// validated.
        /// </summary>
        internal ResolutionResultMessage(Guid runUid, StatusMachine statusMachine, Exception exception)
        {
            _runUid = runUid;
            _statusMachine = statusMachine;
            _exception = exception;
        }

        public Exception Exception => _exception;

        public Guid RunUid => _runUid;

        public StatusMachine StatusMachine => _statusMachine;
    }
}
