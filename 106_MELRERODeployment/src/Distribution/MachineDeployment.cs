using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

using MELRERO.Deployment.Scheduling;
using MELRERO.Data.Services.Machines;

namespace MELRERO.Deployment.Distribution
{
    /// <summary>
    /// Copies deployment files to a target through its administrative share and runs commands
    /// there. Local commands run as processes. Starting a command on a remote machine needs the
    /// remote service-control layer, which is not part of this build: that step is a stand-in
    /// that reports the target as failed.
    /// </summary>
    public static class MachineDeployment
    {
        /// <summary>The full path of a target file, in the form the access type asks for.</summary>
        public static string ResolveTargetFile(TargetMachineConnection connection, TargetFile file, PathAccessType accessType)
        {
            if (connection == null)
                throw new ArgumentNullException(nameof(connection));
            if (file == null)
                throw new ArgumentNullException(nameof(file));
            if (file.Root == DirectoryRoot.SystemDrive)
                return Path.Combine(connection.TargetMachine.GetSystemPath(accessType), file.PathFromRoot.TrimStart('\\', '/'));
            return accessType == PathAccessType.Normal ? file.PathFromRoot : connection.TargetMachine.GetRemotePath(file.PathFromRoot);
        }

        /// <summary>Copies the files, reporting each one; a failed required file stops the copy with the error.</summary>
        public static void CopyFiles(TargetMachineConnection connection, DeploymentContext context, IEnumerable<FileToCopy> files, IDeploymentProgress progress)
        {
            if (connection == null)
                throw new ArgumentNullException(nameof(connection));
            if (files == null)
                throw new ArgumentNullException(nameof(files));
            short sequence = 0;
            foreach (FileToCopy file in files)
            {
                sequence++;
                string destination = ResolveTargetFile(connection, file.Destination, PathAccessType.Administrative);
                progress?.Report(new DeploymentFileStatus(connection.TargetMachine, context, file.Destination, sequence, null, DeploymentStatusId.FileCopyStarted));
                try
                {
                    if (!File.Exists(file.Source))
                    {
                        if (!file.Required)
                            continue;
                        throw new FileNotFoundException(string.Format(CultureInfo.CurrentCulture, "The deployment file '{0}' does not exist.", file.Source), file.Source);
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(destination) ?? destination);
                    if (file.Overwrite || !File.Exists(destination))
                        File.Copy(file.Source, destination, true);
                    progress?.Report(new DeploymentFileStatus(connection.TargetMachine, context, file.Destination, sequence, null, DeploymentStatusId.Copying));
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    progress?.Report(new DeploymentFileStatus(connection.TargetMachine, context, file.Destination, sequence, ex, DeploymentStatusId.Copying));
                    throw new DeploymentException(string.Format(CultureInfo.CurrentCulture, "'{0}' could not be copied to '{1}': {2}", file.Source, connection.TargetMachine.DisplayName, ex.Message), ex);
                }
            }
            progress?.Report(new DeploymentStatus(connection.TargetMachine, context, DeploymentStatusId.FileCopyComplete));
        }

        /// <summary>Deletes the subfolders of the directory last written before the cutoff.</summary>
        public static void DeleteDirectoryOlderThan(TargetMachineConnection connection, TargetFile directory, DateTime cutoffUtc)
        {
            string path = ResolveTargetFile(connection, directory, PathAccessType.Administrative);
            if (!Directory.Exists(path))
                return;
            foreach (var sub in new DirectoryInfo(path).EnumerateDirectories().Where(d => d.LastWriteTimeUtc < cutoffUtc))
            {
                try
                {
                    sub.Delete(true);
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    Trace.TraceWarning("Stale deployment folder '{0}' could not be deleted: {1}", sub.FullName, ex.Message);
                }
            }
        }

        public static void DeleteDirectoryOlderThan(TargetMachineConnection connection, TargetFile directory, TimeSpan age) =>
            DeleteDirectoryOlderThan(connection, directory, DateTime.UtcNow - age);

        /// <summary>Copies the files to this machine and runs the command line, waiting for it.</summary>
        public static void RunLocalTask(TargetMachineConnection connection, DeploymentContext context, IEnumerable<FileToCopy> files, TargetFile command,
            string commandLine, IDeploymentProgress progress)
        {
            CopyFiles(connection, context, files, progress);
            string executable = ResolveTargetFile(connection, command, PathAccessType.Normal);
            progress?.Report(new DeploymentStatus(connection.TargetMachine, context, DeploymentStatusId.InstallingAgent));
            using (var process = Process.Start(new ProcessStartInfo(executable, commandLine ?? string.Empty) { UseShellExecute = false, CreateNoWindow = true }))
            {
                process?.WaitForExit();
                if (process != null && process.ExitCode != 0)
                    throw new DeploymentException(string.Format(CultureInfo.CurrentCulture, "'{0}' ended with exit code {1}.", executable, process.ExitCode));
            }
            progress?.Report(new DeploymentStatus(connection.TargetMachine, context, DeploymentStatusId.AgentDeploySuccess));
        }

        /// <summary>
        /// Copies the files to the target, then would start the command there. Stand-in: remote
        /// command execution is not part of this build, so the target is reported as failed.
        /// </summary>
        public static void RunRemoteTask(TargetMachineConnection connection, DeploymentContext context, IEnumerable<FileToCopy> files, TargetFile command,
            string commandLine, bool waitForExit, IDeploymentProgress progress)
        {
            CopyFiles(connection, context, files, progress);
            throw new TargetMachineException(string.Format(CultureInfo.CurrentCulture,
                "Starting '{0}' on '{1}' needs remote execution, which this build does not provide.", command?.PathFromRoot, connection.TargetMachine.DisplayName));
        }
    }

    /// <summary>
    /// Stand-in for setting up the product's scheduler service on targets and handing it jobs:
    /// that needs remote execution, which this build does not provide. Every call raises
    /// <see cref="TargetMachineException"/>, so callers fall back or report the target as failed.
    /// </summary>
    public static class SchedulerMachineDeployment
    {
        public static X509Certificate2 SetupCalvavexScheduler(TargetMachineConnection connection, DeploymentContext context, int schedulerPort,
            ConnectionMethod connectionMethod, CalvavexSchedulerDisposition disposition, bool retrieveMachineCertificate, string schedulerDirectory,
            X509Certificate2 consoleCertificate) => throw Unavailable(connection);

        public static X509Certificate2 InstallOrRetrieveRemoteCertificate(TargetMachineConnection connection, DeploymentContext context,
            X509Certificate2 consoleCertificate, int schedulerPort, ConnectionMethod connectionMethod) => throw Unavailable(connection);

        public static void ScheduleTask(TargetMachineConnection connection, DeploymentContext context, X509Certificate2 consoleCertificate, string jobName,
            int schedulerPort, ConnectionMethod connectionMethod, TargetFile command, string commandLine, STSchedule schedule) => throw Unavailable(connection);

        /// <summary>Hands the product's scheduler a job without a connection method (the workflow's form).</summary>
        public static void ScheduleTask(TargetMachineConnection connection, DeploymentContext context, X509Certificate consoleCertificate, string jobName,
            int schedulerPort, TargetFile command, string commandLine, STSchedule schedule) => throw Unavailable(connection);

        /// <summary>The Windows scheduler fallback: a task in <paramref name="taskFolderPath"/> on the target.</summary>
        public static void ScheduleTask(TargetMachineConnection connection, DeploymentContext context, string destinationDirectory, string jobName,
            TargetFile command, string commandLine, string taskFolderPath, STSchedule schedule) => throw Unavailable(connection);

        private static TargetMachineException Unavailable(TargetMachineConnection connection) =>
            new TargetMachineException(string.Format(CultureInfo.CurrentCulture, "The scheduler service on '{0}' cannot be reached: remote scheduling is not part of this build.",
                connection?.TargetMachine.DisplayName));
    }
}
