/*
 * Pushes a security-update deployment to one target machine. PackageAndPush validates the request.
 * Deploy then opens a connection and calls Package, which prepares a scheduler (and its
 * certificate, if needed) and has the packager build a per-machine zip. The resulting manifest
 * goes through BuildDeploymentLayout to become a list of copies. Deploy writes a local install
 * batch file, copies everything and schedules the installer through ScheduleTask. Progress
 * statuses are reported at each stage when a progress sink is given. The directories and
 * distribution parameters are fixed at construction and shared by every call, and
 * InstallSchedulerIfNecessary and ScheduleTask use the same test to choose between the Calvavex
 * scheduler and the Windows scheduler.
 */
namespace MELRERO.Deployment.Workflow
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;

    using MELRERO.Core;
    using MELRERO.Deployment.Distribution;
    using MELRERO.Deployment.Packaging;
    using MELRERO.Deployment.Scheduling;
    using MELRERO.Deployment.Workflow.Properties;
    using MELRERO.Engines;
using ConnectionMethod = MELRERO.Data.Services.Machines.ConnectionMethod;

    /// <summary>
    /// Deployment class for installing security updates.
    /// </summary>
    public sealed class PatchDeployment
    {
        /// <summary>
        /// Initializes an instance of the patch deployment object.
        /// </summary>
        /// <param name="deploymentId">The deployment instance identifier.</param>
        /// <param name="patchStoreDirectory">The patch store directory.</param>
        /// <param name="dataFilesDirectory">The data files directory.</param>
        /// <param name="distributionParameters">The distribution parameters to use with this deployment instance.</param>
        /// <param name="statusNumberStart">The starting status id for these deployments.</param>
        public PatchDeployment(
            Guid deploymentId,
            string patchStoreDirectory,
            string dataFilesDirectory,
            DistributionParameters distributionParameters,
            int statusNumberStart)
        {
            // All three are required; statusNumberStart is not range-checked and goes into each
            // DeploymentContext as given.
            Argument.NotNullOrEmpty(patchStoreDirectory, "patchStoreDirectory");
            Argument.NotNullOrEmpty(dataFilesDirectory, "dataFilesDirectory");
            Argument.NotNull(distributionParameters, "distributionParameters");

            // These values never change afterwards; every PackageAndPush call on this instance
            // builds its context and paths from them.
            _deploymentId = deploymentId;
            _patchStoreDirectory = patchStoreDirectory;
            _dataFilesDirectory = dataFilesDirectory;
            _distributionParameters = distributionParameters;
            _statusNumberStart = statusNumberStart;
        }

        /// <summary>
        /// Packages and pushes a deployment.
        /// </summary>
        /// <param name="target">The workflow target object.</param>
        /// <param name="connectionMethod">The connection method to use with the machine.</param>
        /// <param name="destinationPath">The destination directory to install the deployment files.</param>
        /// <param name="extendedProperties">Optional extended properties bag for external tags.</param>
        /// <param name="packager">The packager service that is encapsulating the deployment functionality.</param>
        /// <param name="installationParameters">The installation parameters.</param>
        /// <param name="packagerPatches">The patches to install.</param>
        /// <param name="deployCoreDirectory">The deployer core directory.</param>
        /// <param name="progress">The deployment progress interface.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public void PackageAndPush(
            WorkflowTarget target,
            ConnectionMethod connectionMethod,
            string destinationPath,
            PropertyBag extendedProperties,
            DeploymentPackager packager,
            InstallationParameters installationParameters,
            IEnumerable<PackagerPatch> packagerPatches,
            string deployCoreDirectory,
            IDeploymentProgress progress,
            CancellationToken cancellationToken)
        {
            // connectionMethod, packager, packagerPatches and the directory arguments are not
            // checked here; destinationPath may be null or empty, in which case Deploy falls back
            // to a ProPatches directory on the target's system drive.
            Argument.NotNull(target, "target");
            Argument.NotNull(installationParameters, "installationParameters");

            // Unknown is rejected up front; later the mode decides whether patch files are
            // packaged (only Install) and whether patch entries are copied (dropped for
            // Uninstall).
            if (installationParameters.DeployMode == DeployMode.Unknown)
            {
                throw new ArgumentOutOfRangeException("installationParameters", installationParameters.DeployMode, Resource.InvalidDeployMode);
            }

            // A new context per call carries the deployment id, the data files directory, the
            // caller's extended properties and the starting status number into every copy and
            // status report for this target.
            var context = new DeploymentContext(
                _deploymentId,
                _dataFilesDirectory,
                extendedProperties,
                _statusNumberStart);

            Trace.Out().Information("Starting machine name: {0}.", target.TargetMachine.DisplayName);

            // progress is optional throughout; every report is guarded by a null check.
            if (progress != null)
            {
                progress.Report(new DeploymentStatus(target.TargetMachine, context, DeploymentStatusId.DeployStart));
            }

            // Recurring run types are refused before anything is opened or copied on the target;
            // the check runs after DeployStart has been reported, so a refused schedule leaves a
            // start status with no matching success.
            if (_distributionParameters.Schedule.RunType == ScheduleRunType.Monthly
                || _distributionParameters.Schedule.RunType == ScheduleRunType.NthDayOfWeekOfMonth
                || _distributionParameters.Schedule.RunType == ScheduleRunType.Weekly)
            {
                throw new InvalidOperationException(Resource.InvalidRecurringSchedule);
            }

            // Any exception from Deploy propagates to the caller with no DeploySuccess; Deploy
            // itself reports only a scheduler failure, and only for exceptions raised while
            // scheduling.
            Deploy(target, connectionMethod, destinationPath, context, packager, installationParameters, packagerPatches, deployCoreDirectory, progress, cancellationToken);

            Trace.Out().Information("Deployment success {0}.", target.TargetMachine.DisplayName);

            // When CopyOnly is set, Deploy returns after copying, so DeploySuccess is also
            // reported when nothing was scheduled.
            if (progress != null)
            {
                progress.Report(new DeploymentStatus(target.TargetMachine, context, DeploymentStatusId.DeploySuccess));
            }
        }

        /// <summary>
        /// Packages and pushes a deployment asynchronously.
        /// </summary>
        /// <param name="target">The workflow target object.</param>
        /// <param name="connectionMethod">The connection method to use with the machine.</param>
        /// <param name="destinationPath">The destination directory to install the deployment files.</param>
        /// <param name="extendedProperties">Optional extended properties bag for external tags.</param>
        /// <param name="packager">The packager service that is encapsulating the deployment functionality.</param>
        /// <param name="installationParameters">The installation parameters.</param>
        /// <param name="packagerPatches">The patches to install.</param>
        /// <param name="deployCoreDirectory">The deployer core directory.</param>
        /// <param name="progress">The deployment progress interface.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public Task PackageAndPushAsync(
            WorkflowTarget target,
            ConnectionMethod connectionMethod,
            string destinationPath,
            PropertyBag extendedProperties,
            DeploymentPackager packager,
            InstallationParameters installationParameters,
            IEnumerable<PackagerPatch> packagerPatches,
            string deployCoreDirectory,
            IDeploymentProgress progress,
            CancellationToken cancellationToken)
        {
            // Runs the synchronous path on the thread pool; because the token is also given to
            // Task.Run, a token cancelled before the work starts yields a cancelled task without
            // touching the target, while later cancellation is seen by the checks inside Deploy
            // and Package.
            return Task.Run(() =>
            PackageAndPush(
                target,
                connectionMethod,
                destinationPath,
                extendedProperties,
                packager,
                installationParameters,
                packagerPatches,
                deployCoreDirectory,
                progress,
                cancellationToken),
                cancellationToken);
        }

        /// <summary>
        /// Lists one machine's files in the order BuildDeploymentLayout turns into copies. Deploy
        /// reads that layout by position: entry 0 must be the package zip and entry 1 stdeploy.exe,
        /// whose staged path is both the scheduled command and the folder where CL5.exe is
        /// expected. Patch files come after those two, so dropping them in uninstall mode does not
        /// shift either position.
        /// </summary>
        private static MachineManifest BuildDeployManifest(DeploymentPackager packager, string machineName, int machineId, string stagingDirectory, string packageFileName, IEnumerable<PackagerPatch> patchesToPush, IEnumerable<string> userFiles)
        {
            var manifest = new MachineManifest(machineName, machineId);

            // The package source is a full path in the staging directory, while infrastructure
            // sources are bare names that BuildDeploymentLayout resolves against the data files
            // directory.
            manifest.AddFile(new FileManifest(FileType.PackageFile, Path.Combine(stagingDirectory, packageFileName), Path.Combine(@".\", packageFileName)));
            manifest.AddFile(new FileManifest(FileType.InfrastructureFile, "stdeploy.exe", @".\stdeploy.exe"));

            foreach (PackagerPatch currentPatch in patchesToPush)
            {
                // PatchFileNameOverride wins when set; otherwise the packager maps the patch
                // specifier to the stored file name, which BuildDeploymentLayout joins with the
                // patch store directory.
                var fileName = currentPatch.PatchFileNameOverride ?? packager.RetrievePatchFileName(currentPatch.PatchSpecifier);

                manifest.AddFile(new FileManifest(FileType.PatchFile, currentPatch.StatusId, fileName, Path.Combine(@".\", fileName)));
            }

            manifest.AddFile(new FileManifest(FileType.InfrastructureFile, "cl5.exe", @".\cl5.exe"));
            manifest.AddFile(new FileManifest(FileType.InfrastructureFile, "safereboot.exe", @".\safereboot.exe"));
            manifest.AddFile(new FileManifest(FileType.InfrastructureFile, "safereboot64.exe", @".\safereboot64.exe"));
            manifest.AddFile(new FileManifest(FileType.InfrastructureFile, "7z.dll", @".\7z.dll"));
            // STDeployerCore.dll is listed as a package file, so it is copied from the staging
            // directory rather than from the data files directory like the entries above.
            manifest.AddFile(new FileManifest(FileType.PackageFile, Path.Combine(stagingDirectory, "STDeployerCore.dll"), @".\STDeployerCore.dll"));

            // userFiles may be null, in which case none are added.
            if (userFiles != null)
            {
                foreach (var userFile in userFiles)
                {
                    manifest.AddUserFile(userFile);
                }
            }

            return manifest;
        }

        /// <summary>
        /// Maps each manifest entry to a local source and a target path and returns the copies in
        /// manifest order, followed by custom action files and then the batch file. Package and
        /// infrastructure files go into a new timestamped folder under Staged; patch files go into
        /// a shared Patches folder and keep the manifest's tracking id.
        /// </summary>
        private List<FileToCopy> BuildDeploymentLayout(MachineManifest machineManifest, string destinationDirectory, string[] customActionFilenames, string batchFileName, bool isUninstallMode)
        {
            // The UTC timestamp, formatted with the invariant culture as
            // year-month-day-T-hour-minute-second, gives each push its own staging folder; Deploy
            // removes old ones under Staged beforehand.
            var stagedDirectory = Path.Combine(destinationDirectory, StageDirectoryName, DateTime.UtcNow.ToString("yyyy-MM-dd-T-HH-mm-ss", DateTimeFormatInfo.InvariantInfo));
            var patchesDirectory = Path.Combine(destinationDirectory, "Patches");
            // Capacity covers every manifest file, every custom action name and one batch file; it
            // is only a size hint, so skipped patch entries or empty names do not matter.
            var layout = new List<FileToCopy>(machineManifest.DeploymentFiles.Count + customActionFilenames.Length + 1);

            foreach (var manifestFile in machineManifest.DeploymentFiles)
            {
                string filePath;
                switch (manifestFile.FileType)
                {
                    case FileType.PackageFile:
                        // GetFullPath resolves a relative source against this process's current
                        // directory, not the target machine's.
                        filePath = Path.GetFullPath((string)manifestFile.Source);

                        layout.Add(
                            new FileToCopy(
                                filePath,
                                new TargetFile(
                                    Path.Combine(
                                        stagedDirectory,
                                        Path.GetFileName(filePath)))));
                        break;

                    case FileType.InfrastructureFile:
                        // Only the source's file name is used, and it must not be empty or blank,
                        // or the layout fails with DeploymentException; for example "stdeploy.exe"
                        // is read from the data files directory and staged under the same name.
                        var fileName = Path.GetFileName((string)manifestFile.Source);

                        if (string.IsNullOrWhiteSpace(fileName))
                        {
                            throw new DeploymentException(Resource.InvalidSourceFileName);
                        }

                        filePath = Path.Combine(_dataFilesDirectory, fileName);

                        layout.Add(
                            new FileToCopy(
                                filePath,
                                new TargetFile(
                                    Path.Combine(
                                        stagedDirectory,
                                        Path.GetFileName(filePath)))));
                        break;

                    case FileType.PatchFile:
                        // Patch entries are dropped in uninstall mode even when the manifest lists
                        // them.
                        if (!isUninstallMode)
                        {
                            // The source is the patch file name inside the patch store; the target
                            // lies in the Patches folder with DirectoryRoot.Disk and carries
                            // TrackingId, which BuildDeployManifest took from the patch's
                            // StatusId.
                            filePath = Path.Combine(_patchStoreDirectory, (string)manifestFile.Source);

                            layout.Add(
                                new FileToCopy(
                                    filePath,
                                    new TargetFile(
                                        Path.Combine(
                                            patchesDirectory,
                                            Path.GetFileName(filePath)),
                                            DirectoryRoot.Disk,
                                            manifestFile.TrackingId),
                                    false,
                                    false));
                        }

                        break;
                    // Any other file type stops the layout with a DeploymentException naming that
                    // type.
                    default:
                        {
                            throw new DeploymentException(string.Format(CultureInfo.CurrentCulture, "Unrecognized file type '{0}'", manifestFile.FileType));
                        }
                }
            }

            // Null or empty custom action names are skipped; the rest are treated as local file
            // paths and staged under their file name.
            layout.AddRange(customActionFilenames.Where(f => !string.IsNullOrEmpty(f)).Select(
                s => new FileToCopy(
                                    s,
                                    new TargetFile(
                                        Path.Combine(
                                            stagedDirectory,
                                            Path.GetFileName(s))),
                                            false,
                                            false)));

            // Deploy always passes a batch name, so this entry is the last in the layout, and
            // Deploy relies on that when it resolves the batch file's target path.
            if (batchFileName != null)
            {
                layout.Add(
                    new FileToCopy(
                batchFileName,
                        new TargetFile(
                            Path.Combine(
                                stagedDirectory,
                                Path.GetFileName(batchFileName)))));
            }

            return layout;
        }

        /// <summary>
        /// Runs the whole push on one connection, disposed on return or failure. Order matters: the
        /// package and manifest must exist before the layout is built, the local batch file must be
        /// written before CopyFiles copies it, and scheduling happens only after every file is on
        /// the target.
        /// </summary>
        private void Deploy(WorkflowTarget machineInfo, ConnectionMethod connectionMethod, string destinationDirectory, DeploymentContext context, DeploymentPackager packager, InstallationParameters installationParameters, IEnumerable<PackagerPatch> packagerPatches, string deployerCoreDirectory, IDeploymentProgress progress, CancellationToken cancellationToken)
        {
            using (var connection = machineInfo.TargetMachine.Open())
            {
                // With no destination given, the target's ProPatches directory under the system
                // drive is resolved through the connection.
                var proPatchesDirectory = string.IsNullOrEmpty(destinationDirectory)
                                              ? MachineDeployment.ResolveTargetFile(connection, new TargetFile("ProPatches", DirectoryRoot.SystemDrive), PathAccessType.Read)
                                              : destinationDirectory;

                // Package may install a scheduler on the target and builds the zip before anything
                // is copied.
                var machineManifest = Package(machineInfo, connectionMethod, context, packager, installationParameters, packagerPatches, deployerCoreDirectory, proPatchesDirectory, connection, cancellationToken);

                cancellationToken.ThrowIfCancellationRequested();

                // Only SafeReboot custom actions contribute files; their CommandOrFile values are
                // copied into the staging folder.
                var customActionFilenames = installationParameters.CustomActionParameters.Where(c => c.CustomActionType == CustomActionType.SafeReboot).Select(ca => ca.CommandOrFile).ToArray();
                // The batch file is created locally in the deployer core directory and named by
                // machine id; MachineId 42 gives InstallPatches-42.bat.
                var installBatchFileName = Path.Combine(deployerCoreDirectory, string.Format(CultureInfo.InvariantCulture, "InstallPatches-{0}.bat", machineInfo.MachineId));
                var completeStagingDirectory = Path.Combine(proPatchesDirectory, StageDirectoryName);

                // Staging folders under Staged that are older than StageCutoff (365 days) are
                // deleted before the new timestamped one is added.
                MachineDeployment.DeleteDirectoryOlderThan(connection, new TargetFile(completeStagingDirectory, DirectoryRoot.Disk), StageCutoff);

                var installLayout = BuildDeploymentLayout(machineManifest, proPatchesDirectory, customActionFilenames, installBatchFileName, installationParameters.DeployMode == DeployMode.Uninstall);

                cancellationToken.ThrowIfCancellationRequested();

                // Entry 0 of the layout is the package zip; its target-side path goes into the
                // stdeploy parameters.
                var deployZipFile = MachineDeployment.ResolveTargetFile(connection, installLayout[0].Destination, PathAccessType.Read);

                // TrimEnd removes any trailing backslashes from the base directory, so
                // "ProPatches\" becomes "ProPatches"; removeStaging=yes is passed unchanged.
                var installStdeployParameters = string.Format(CultureInfo.InvariantCulture, "package=\"{0}\" baseDir=\"{1}\" removeStaging=yes", deployZipFile, proPatchesDirectory.TrimEnd('\\'));

                // Entry 1 is stdeploy.exe in the staging folder, and CL5.exe is expected beside it
                // because the manifest stages cl5.exe into the same folder.
                var batchFile = MachineDeployment.ResolveTargetFile(connection, installLayout[1].Destination, PathAccessType.Read);
                var cl5Path = Path.Combine(Path.GetDirectoryName(batchFile) ?? "", "CL5.exe");
                // The last entry is the install batch file, so its target path is the one renamed
                // by the batch's second line.
                var installBatchFile = MachineDeployment.ResolveTargetFile(connection, installLayout[installLayout.Count - 1].Destination, PathAccessType.Read);

                // Overwrites any earlier batch for this machine id and writes it with
                // Encoding.Default. The first line runs CL5 with fixed numeric arguments, the
                // stdeploy path, its parameters and the label InstallPatches; the second renames
                // the batch on the target to a .his extension.
                using (var installBatch = new StreamWriter(installBatchFileName, false, Encoding.Default))
                {
                    installBatch.WriteLine("{0} 2097196 3015 \"{1}\" \"{2}\" \"InstallPatches\"", cl5Path, batchFile, installStdeployParameters);
                    installBatch.WriteLine("ren \"{0}\" \"{1}\"", installBatchFile, Path.ChangeExtension(Path.GetFileName(installBatchFile), "his"));
                }

                // Copies every layout entry, including the batch file just written.
                MachineDeployment.CopyFiles(
                    connection,
                    context,
                    installLayout,
                    progress);

                // SchedulerInstallStart is reported even when CopyOnly stops the run just below.
                if (progress != null)
                {
                    progress.Report(new DeploymentStatus(connection.TargetMachine, context, DeploymentStatusId.SchedulerInstallStart));
                }

                // CopyOnly leaves the files on the target and returns without scheduling;
                // PackageAndPush still reports DeploySuccess.
                if (_distributionParameters.CopyOnly)
                {
                    Trace.Out().Information("Copy only {0}.", connection.TargetMachine.DisplayName);
                    return;
                }

                try
                {
                    // The scheduled command is the staged stdeploy.exe with the same parameters
                    // the batch file uses, not the batch file itself.
                    ScheduleTask(connection, proPatchesDirectory, context, machineInfo.SchedulerPort, installLayout[1].Destination, installStdeployParameters, installationParameters);

                    Trace.Out().Information("Schedule task success {0}.", connection.TargetMachine.DisplayName);

                    if (progress != null)
                    {
                        progress.Report(new DeploymentStatus(connection.TargetMachine, context, DeploymentStatusId.SchedulerInstallSuccess));
                    }
                }
                catch (Exception ex)
                {
                    // Critical exceptions are rethrown at once with no status; all others are
                    // reported as SchedulerInstallFailure and then rethrown as well.
                    if (ex.IsCritical())
                    {
                        throw;
                    }

                    Trace.Out().Information("Schedule task failed on {0}.", connection.TargetMachine.DisplayName);

                    if (progress != null)
                    {
                        progress.Report(new DeploymentStatus(connection.TargetMachine, context, ex, DeploymentStatusId.SchedulerInstallFailure));
                    }

                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the certificate Package hands to the packager, or null. For virtual-machine
        /// targets, and for remote machines when UseCalvavexScheduler is set, the Calvavex
        /// scheduler is set up and its result is returned as-is. Otherwise, or after a fallback, a
        /// certificate is fetched only when retrieveMachineCertificate is true.
        /// </summary>
        private X509Certificate2 InstallSchedulerIfNecessary(TargetMachineConnection connection, DeploymentContext context, int schedulerPort, ConnectionMethod connectionMethod, string schedulerDirectory, bool retrieveMachineCertificate)
        {
            if (connection.TargetMachine is VirtualMachineTarget
                || (_distributionParameters.UseCalvavexScheduler && !connection.TargetMachine.IsLocal))
            {
                try
                {
                    connection.TargetMachine.GetRemotePath(schedulerDirectory);
                    return SchedulerMachineDeployment.SetupCalvavexScheduler(
                        connection,
                        context,
                        schedulerPort,
                        connectionMethod,
                        _distributionParameters.SchedulerDisposition,
                        retrieveMachineCertificate,
                        schedulerDirectory,
                        _distributionParameters.ConsoleCertificate);
                }
                catch (Win32Exception ex)
                {
                    // Virtual-machine targets have no fallback and rethrow; other machines log the
                    // native error code and continue to the certificate step below, and
                    // ScheduleTask later makes the same choice again.
                    if (connection.TargetMachine is VirtualMachineTarget)
                    {
                        throw;
                    }

                    Trace.Out().Warning(
                        "{0} - Falling back to Windows scheduler ({1}).",
                        connection.TargetMachine.DisplayName,
                        ex.NativeErrorCode);
                }
            }

            // When no machine certificate is needed, nothing is installed or retrieved and Package
            // builds with a null certificate.
            if (!retrieveMachineCertificate)
            {
                return null;
            }

            return SchedulerMachineDeployment.InstallOrRetrieveRemoteCertificate(
                connection,
                context,
                _distributionParameters.ConsoleCertificate,
                schedulerPort,
                connectionMethod);
        }

        private MachineManifest Package(WorkflowTarget machineInfo, ConnectionMethod connectionMethod, DeploymentContext context, DeploymentPackager packager, InstallationParameters installationParameters, IEnumerable<PackagerPatch> packagerPatches, string deployerCoreDirectory, string schedulerDirectory, TargetMachineConnection connection, CancellationToken cancellationToken)
        {
            // MachineId 42 gives deployPackage-42.zip, the same name BuildDeployManifest lists as
            // the package file.
            var deployPackageFileName = string.Format(CultureInfo.InvariantCulture, "deployPackage-{0}.zip", machineInfo.MachineId);
            // The scheduler step runs before the build because the packager takes its certificate;
            // exceptions from this call occur outside the try and are not wrapped.
            var schedulerCertificate = InstallSchedulerIfNecessary(
                connection, 
                context, 
                machineInfo.SchedulerPort, 
                connectionMethod, 
                schedulerDirectory, 
                ShouldRetrieveMachineCertificate(installationParameters));

            try
            {
                cancellationToken.ThrowIfCancellationRequested();

                var packageManifest = new PackageManifest(machineInfo.TargetMachine.DisplayName, machineInfo.MachineId, packagerPatches);

                packager.Build(
                    packageManifest,
                    installationParameters,
                    schedulerCertificate,
                    deployerCoreDirectory,
                    deployPackageFileName);

                // Patch files travel with the deployment only in Install mode without distribution
                // servers; otherwise an empty list is passed and the manifest gets no patch
                // entries.
                var includePatchFiles = installationParameters.DeployMode == DeployMode.Install && !installationParameters.ConfiguredToUseDistributionServers;

                cancellationToken.ThrowIfCancellationRequested();

                return BuildDeployManifest(
                    packager,
                    machineInfo.TargetMachine.DisplayName,
                    machineInfo.MachineId,
                    deployerCoreDirectory,
                    deployPackageFileName,
                    includePatchFiles ? packagerPatches : new PackagerPatch[] { },
                    installationParameters.UserFiles);
            }
            catch (Win32Exception ex)
            {
                // Packager Win32 errors become a DeploymentException carrying the native error
                // code, with the original as inner exception.
                throw new DeploymentException(string.Format(CultureInfo.InvariantCulture, "Packager error {0}", ex.NativeErrorCode), ex);
            }
            finally
            {
                // The certificate is reset after the build whether or not it succeeded, releasing
                // its resources; the manifest is built without it.
                if (schedulerCertificate != null)
                {
                    schedulerCertificate.Reset();
                }
            }
        }

        /// <summary>
        /// Schedules commandFile with parameters on the target, using the same scheduler test as
        /// InstallSchedulerIfNecessary. The Calvavex path passes the console certificate, job name
        /// and port, while the Windows scheduler path passes the destination directory and the task
        /// folder from installationParameters. Both convert the managed schedule with
        /// STSchedule.CreateFromManagedSchedule.
        /// </summary>
        private void ScheduleTask(TargetMachineConnection connection, string destinationDirectory, DeploymentContext context, int schedulerPort, TargetFile commandFile, string parameters, InstallationParameters installationParameters)
        {
            if (connection.TargetMachine is VirtualMachineTarget
                || (_distributionParameters.UseCalvavexScheduler && !connection.TargetMachine.IsLocal))
            {
                try
                {
                    SchedulerMachineDeployment.ScheduleTask(
                        connection,
                        context,
                        _distributionParameters.ConsoleCertificate,
                        _distributionParameters.JobName,
                        schedulerPort,
                        commandFile,
                        parameters,
                        STSchedule.CreateFromManagedSchedule(_distributionParameters.Schedule));
                    return;
                }
                catch (Win32Exception ex)
                {
                    // As in InstallSchedulerIfNecessary, virtual machines rethrow while other
                    // machines log a warning and fall back to the Windows scheduler below.
                    if (connection.TargetMachine is VirtualMachineTarget)
                    {
                        throw;
                    }

                    Trace.Out().Warning(
                        "{0} - Falling back to Windows scheduler ({1}).",
                        connection.TargetMachine.DisplayName,
                        ex.NativeErrorCode);
                }
            }

            SchedulerMachineDeployment.ScheduleTask(
                connection,
                context,
                destinationDirectory,
                _distributionParameters.JobName,
                commandFile,
                parameters,
                installationParameters.TaskFolderPath,
                STSchedule.CreateFromManagedSchedule(_distributionParameters.Schedule));
        }

        /// <summary>
        /// True only when distribution servers are configured and at least one of them has a
        /// credential; with an empty server list Any returns false.
        /// </summary>
        private static bool ShouldRetrieveMachineCertificate(InstallationParameters installationParameters)
        {
            return installationParameters.ConfiguredToUseDistributionServers && installationParameters.DistributionServerConfiguration.DistributionServers.Any(d => d.Credential != null);
        }

        private const string StageDirectoryName = "Staged";
        private readonly string _dataFilesDirectory;
        private readonly Guid _deploymentId;
        private readonly DistributionParameters _distributionParameters;
        private readonly string _patchStoreDirectory;
        private readonly int _statusNumberStart;
        /// <summary>
        /// Staging folders older than this are deleted at the start of each Deploy.
        /// </summary>
        private static readonly TimeSpan StageCutoff = new TimeSpan(365, 0, 0, 0);
    }
}
