/*
 * Runs one scheduled staged deployment through ConsoleTaskPatchDeployment with no cancellation.
 * FileLoadException, SEHException and TargetInvocationException are logged and swallowed, so
 * ConsoleTask goes on with later commands. Any other exception propagates to the caller.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Deployment.Protect;
using MELRERO.Licensing.Protect;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.Scheduling;
using TraceInfo = MELRERO.Core.Diagnostics.TraceInfo;

namespace MELRERO.TaskHost
{
    internal sealed class StagedDeploymentTask
    {
        private readonly ScheduledStagedDeploymentDto _scheduledStagedDeployment;

        /// <summary>
        /// The DTO is stored as given. ConsoleTask only constructs this task after checking that
        /// the DTO is not null.
        /// </summary>
        internal StagedDeploymentTask(ScheduledStagedDeploymentDto scheduledStagedDeployment)
        {
            _scheduledStagedDeployment = scheduledStagedDeployment;
        }

        internal async Task RunAsync()
        {
            TraceInfo trace = Trace.Out();
            using (trace.Operation(nameof(RunAsync)))
            {
                try
                {
                    await DeployAsync(CancellationToken.None).ConfigureAwait(false);
                }
                catch (FileLoadException ex)
                {
                    Trace.Out().Error(ex);
                }
                catch (SEHException ex)
                {
                    Trace.Out().Error(ex);
                }
                catch (TargetInvocationException ex)
                {
                    Trace.Out().Error(ex);
                }
            }
        }

        /// <summary>
        /// Both the constructor and StagedDeploymentAsync receive a null event aggregator, whereas
        /// the hosted VM path creates a default one.
        /// </summary>
        private Task DeployAsync(CancellationToken cancellationToken)
        {
            var consoleTaskPatchDeployment = new ConsoleTaskPatchDeployment(eventAggregator: null);
            return consoleTaskPatchDeployment.StagedDeploymentAsync(_scheduledStagedDeployment, eventAggregator: null, cancellationToken: cancellationToken);
        }
    }
}
