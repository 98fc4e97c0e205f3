/*
 * Carries two fixed execution flags, stage-only and install-at-reboot, from an event's raiser to
 * its handlers.
 */
using System;

namespace MELRERO.Protect.Forms.Deploy
{
    public sealed class ExecuteOptionEventArgs : EventArgs
    {
        private readonly bool _installAtReboot;
        private readonly bool _stageOnly;

        /// <summary>
        /// The constructor takes stageOnly first, then installAtReboot.
        /// </summary>
        internal ExecuteOptionEventArgs(bool stageOnly, bool installAtReboot)
        {
            _stageOnly = stageOnly;
            _installAtReboot = installAtReboot;
        }

        internal bool InstallAtReboot => _installAtReboot;

        internal bool StageOnly => _stageOnly;
    }
}
