/*
 * Fans each progress report out to a fixed listener collection, in its enumeration order. Null
 * listeners are skipped. An exception from one listener is logged and swallowed, so the remaining
 * listeners still receive the report. Exceptions that IsCritical flags are rethrown after logging,
 * and that stops delivery to any listeners after the failing one.
 */
using System;
using System.Collections.Generic;
using MELRERO.Core;
using MELRERO.Deployment.Distribution;

namespace MELRERO.Deployment.Protect
{
    internal sealed class ProgressRepeater : IDeploymentProgress
    {
        private readonly IReadOnlyCollection<IDeploymentProgress> _listeners;

        public ProgressRepeater(IReadOnlyCollection<IDeploymentProgress> listeners)
        {
            Argument.NotNullOrEmpty(listeners, "listeners");
            _listeners = listeners;
        }

        public void Report(DeploymentFileStatus value)
        {
            foreach (var progress in _listeners)
            {
                try
                {
                    progress?.Report(value);
                }
                catch (Exception ex)
                {
                    Trace.Out().Warning("Ignoring exception from Progress.Report. Error: {0}", ex);
                    // A critical exception is rethrown after it is logged, so the warning text
                    // appears even for exceptions that are not ignored.
                    if (ex.IsCritical())
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Same isolation rules as the file-status overload, applied to overall deployment status.
        /// </summary>
        public void Report(DeploymentStatus value)
        {
            foreach (var progress in _listeners)
            {
                try
                {
                    progress?.Report(value);
                }
                catch (Exception ex)
                {
                    Trace.Out().Warning("Ignoring exception from Progress.Report. Error: {0}", ex);
                    if (ex.IsCritical())
                    {
                        throw;
                    }
                }
            }
        }
    }
}
