/*
 * Holds the AgentlessOperation of a finished scan and a flag for whether it was canceled, as event
 * data. Both values are fixed in the constructor and only exposed read-only.
 */
using System;
using MELRERO.UI.Controllers.Scheduling;

namespace MELRERO.Protect.Forms.Workflow
{
    internal sealed class ScanCompletionEventArgs : EventArgs
    {
        #region Fields

        private readonly bool _canceled;
        private readonly AgentlessOperation _operation;

        #endregion Fields

        #region Constructors

        internal ScanCompletionEventArgs(AgentlessOperation operation, bool canceled)
        {
            _operation = operation;
            _canceled = canceled;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// True only when the constructor received canceled as true, because nothing changes it
        /// after construction.
        /// </summary>
        internal bool Canceled => _canceled;

        internal AgentlessOperation Operation => _operation;

        #endregion Properties
    }
}
