/*
 * Copies the SafeReboot executables to a target machine's ProPatches directory and schedules
 * SafeReboot.exe with a command supplied by the caller. Deploy owns the connection and the
 * progress reports. ScheduleTask uses the Calvavex scheduler when an issuer certificate is given
 * for a remote machine; otherwise, or after a Win32 failure on a machine that is not a virtual
 * machine, it uses the Windows scheduler. Unlike the patch path, non-critical failures are
 * reported and then swallowed rather than rethrown.
 */
namespace MELRERO.Deployment.Workflow
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;

    using MELRERO.Core;
    using MELRERO.Deployment.Distribution;
    using MELRERO.Deployment.Scheduling;
    using MELRERO.Engines;
using ConnectionMethod = MELRERO.Data.Services.Machines.ConnectionMethod;

    public static class SafeRebootDeployment
    {
        public static void Deploy(
            TargetMachine targetMachine,
            DeploymentContext context,
            string jobName,
            int schedulerPort,
            ConnectionMethod connectionMethod,
            string taskFolderPath,
            STSchedule schedule,
            SchedulerDisposition schedulerDisposition,
            string safeRebootCommand,
            X509Certificate issuerCertificate,
            IDeploymentProgress progress,
            CancellationToken cancellationToken)
        {
            // jobName, connectionMethod, taskFolderPath, issuerCertificate and progress are not
            // checked; issuerCertificate decides which scheduler ScheduleTask tries first.
            Argument.NotNull(targetMachine, "targetMachine");
            Argument.NotNull(context, "context");
            Argument.NotNull(schedule, "schedule");
            Argument.NotNullOrEmpty(safeRebootCommand, "safeRebootCommand");

            Trace.Out().Information("Starting machine name: {0}.", targetMachine.DisplayName);

            if (progress != null)
            {
                progress.Report(new DeploymentStatus(targetMachine, context, DeploymentStatusId.DeployStart));
            }

            // Opening the connection, copying and scheduling share one try, so a failure at any of
            // these steps yields the same pair of failure statuses.
            try
            {
                using (var connection = targetMachine.Open())
                {
                    // The destination is always the ProPatches directory on the system drive; no
                    // caller-supplied path is accepted.
                    string proPatchesDirectory = MachineDeployment.ResolveTargetFile(connection, new TargetFile("ProPatches", DirectoryRoot.SystemDrive), PathAccessType.Read);
                    // Both executables come from the context's infrastructure files directory and
                    // land directly in ProPatches under the same names.
                    FileToCopy[] copyParameters = new[]
                    {
                        new FileToCopy(
                            Path.Combine(
                                context.InfrastructureFilesDirectory,
                                "SafeReboot.exe"),
                                new TargetFile(
                                    Path.Combine(
                                        proPatchesDirectory,
                                        "SafeReboot.exe"))),
                        new FileToCopy(
                            Path.Combine(
                                context.InfrastructureFilesDirectory,
                                "SafeReboot64.exe"),
                                new TargetFile(
                                    Path.Combine(
                                        proPatchesDirectory,
                                        "SafeReboot64.exe")))
                    };

                    MachineDeployment.CopyFiles(
                        connection,
                        context,
                        copyParameters,
                        progress);

                    if (progress != null)
                    {
                        progress.Report(new DeploymentStatus(targetMachine, context, DeploymentStatusId.SchedulerInstallStart));
                    }

                    // The copied SafeReboot.exe, copyParameters[0].Destination, is the scheduled
                    // command, and safeRebootCommand is passed in the parameters position.
                    ScheduleTask(
                        targetMachine,
                        connection,
                        context,
                        "ProPatches",
                        proPatchesDirectory,
                        jobName,
                        schedulerPort,
                        connectionMethod,
                        taskFolderPath,
                        schedule,
                        schedulerDisposition,
                        copyParameters[0].Destination,
                        safeRebootCommand,
                        issuerCertificate,
                        cancellationToken);

                    Trace.Out().Information("Deployment success {0}.", connection.TargetMachine.DisplayName);

                    // Success is reported as two statuses: first the scheduler install, then the
                    // deployment as a whole.
                    if (progress != null)
                    {
                        progress.Report(new DeploymentStatus(targetMachine, context, DeploymentStatusId.SchedulerInstallSuccess));
                        progress.Report(new DeploymentStatus(targetMachine, context, DeploymentStatusId.DeploySuccess));
                    }
                }
            }
            catch (Exception ex)
            {
                // Critical exceptions propagate unreported; all others end here, so the caller
                // learns of the failure only through the two statuses and the trace.
                if (ex.IsCritical())
                {
                    throw;
                }

                Trace.Out().Information("Deployment failed for {0}.", targetMachine.DisplayName);

                if (progress != null)
                {
                    progress.Report(new DeploymentStatus(targetMachine, context, ex, DeploymentStatusId.SchedulerInstallFailure));
                    progress.Report(new DeploymentStatus(targetMachine, context, ex, DeploymentStatusId.DeployFailure));
                }
            }
        }

        /// <summary>
        /// Tries the Calvavex scheduler only when issuerCertificate is present and the target is
        /// not local; unlike PatchDeployment, this choice depends on neither a virtual-machine test
        /// nor a distribution flag. Every other case goes straight to the Windows scheduler.
        /// </summary>
        private static void ScheduleTask(
            TargetMachine targetMachine,
            TargetMachineConnection connection,
            DeploymentContext context,
            string proPatchesSubDirectory,
            string destinationDirectory,
            string jobName,
            int schedulerPort,
            ConnectionMethod connectionMethod,
            string taskFolderPath,
            STSchedule schedule,
            SchedulerDisposition schedulerDisposition,
            TargetFile command,
            string safeRebootCommand,
            X509Certificate issuerCertificate,
            CancellationToken cancellationToken)
        {
            if (issuerCertificate != null && !targetMachine.IsLocal)
            {
                try
                {
                    // The scheduler directory is the target's writable system path plus
                    // proPatchesSubDirectory; no machine certificate is requested, and the cast
                    // requires issuerCertificate to be an X509Certificate2.
                    SchedulerMachineDeployment.SetupCalvavexScheduler(
                        connection,
                        context,
                        schedulerPort,
                        connectionMethod,
                        (CalvavexSchedulerDisposition)schedulerDisposition,
                        false,
                        Path.Combine(
                            targetMachine.GetSystemPath(PathAccessType.Write),
                            proPatchesSubDirectory),
                        (X509Certificate2)issuerCertificate);

                    // Cancellation is checked only between scheduler setup and scheduling; the
                    // token is not passed to either call.
                    cancellationToken.ThrowIfCancellationRequested();

                    SchedulerMachineDeployment.ScheduleTask(
                        connection,
                        context,
                        issuerCertificate,
                        jobName,
                        schedulerPort,
                        command,
                        safeRebootCommand,
                        schedule);

                    return;
                }
                catch (Win32Exception ex)
                {
                    // Only virtual-machine targets rethrow; other machines log the native error
                    // code and fall back below.
                    if (connection.TargetMachine is VirtualMachineTarget)
                    {
                        throw;
                    }

                    Trace.Out().Warning("{0} - Falling back to Windows scheduler ({1}).", connection.TargetMachine.DisplayName, ex.NativeErrorCode);
                }
            }

            // The Windows scheduler path uses the resolved ProPatches directory and the caller's
            // task folder path.
            SchedulerMachineDeployment.ScheduleTask(
                connection,
                context,
                destinationDirectory,
                jobName,
                command,
                safeRebootCommand,
                taskFolderPath,
                schedule);
        }
    }
}
