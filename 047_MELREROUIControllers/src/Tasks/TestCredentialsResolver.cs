/*
 * Checks whether each machine picked by the discovery filters can really be reached with its
 * credentials, and reports the outcomes in batches. ResolveAsync turns the filters into machine
 * groups, resolves the machines, then starts one task per resolved result that runs
 * PerformAdditionalTests. That method records failed resolutions as they are, rejects machines
 * whose named credential is absent, and otherwise probes the remote registry for Windows or runs a
 * configuration checker script for Linux. Recorded outcomes go through AddToResultQueue, which
 * shares a lock-guarded queue across tasks and flushes it to the progress callback;
 * ReportRemainingQueueItems sends the leftover results after every task has finished.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Win32;

using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Win32;
using MELRERO.Data.Protect.Machines;
using MELRERO.Deployment.Protect;
using MELRERO.Deployment.Protect.Agent;
using MELRERO.Engines;
using MELRERO.Engines.MachineResolver;
using MELRERO.UI.Controllers.Credentials;
using ConnectionMethod = MELRERO.Data.Services.Machines.ConnectionMethod;

namespace MELRERO.UI.Controllers.Tasks
{
    /// <summary>
    /// Resolves machines to verify their accessibility.
    /// </summary>
    /// <remarks>
    /// In addition to attempting resolution, the credential resolver may perform additional checks on Windows and Linux
    /// platforms.
    /// <para>
    /// <b>Windows</b>: The registry is tested for accessibility. This verifies remote registry connectivity and the
    /// current user's access rights.
    /// </para>
    /// <para>
    /// <b>Linux</b>: The machine configuration is tested using the configuration checker script.
    /// </para>
    /// </remarks>
    public sealed class TestCredentialsResolver : IDisposable
    {
        /// <summary>
        /// Receives batches of completed results, from worker tasks under the queue lock and once
        /// more after all tasks finish.
        /// </summary>
        private readonly IProgress<IEnumerable<MachineResolutionResultCompleted>> _progress;
        /// <summary>
        /// Created on the first Linux test and shared by later ones; it stays null while the
        /// scripts catalog is missing, so every Linux machine repeats the existence check.
        /// </summary>
        private TemporaryFile _linuxConfigurationCheckerFile;
        /// <summary>
        /// Guards the check-and-create of the script file so concurrent Linux tests write it only
        /// once.
        /// </summary>
        private readonly object _linuxConfigurationCheckerFileCreationLock = new object();
        /// <summary>
        /// Buffers results from concurrent tests until a batch of ten builds up.
        /// </summary>
        private readonly Queue<MachineResolutionResultCompleted> _resultQueue = new Queue<MachineResolutionResultCompleted>();
        private readonly object _resultQueueLock = new object();

        /// <summary>
        /// Instances are created only inside ResolveAsync, which also disposes them.
        /// </summary>
        private TestCredentialsResolver(IProgress<IEnumerable<MachineResolutionResultCompleted>> progress)
        {
            _progress = progress;
        }

        /// <summary>
        /// Resolves machines asynchronously.
        /// </summary>
        /// <param name="machineGroup">The machine group containing credentials and connection information.</param>
        /// <param name="discoveryFilters">The discovery filters containing the list of machines to resolve.</param>
        /// <param name="useBrowseList">
        /// <see langword="true"/> to resolve machines enumerated from the browse list. Otherwise this parameter is
        /// <see langword="false"/>.
        /// </param>
        /// <param name="progress">A progress pattern for reporting completed tasks.</param>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        public static Task ResolveAsync(ManagedGroupDetails machineGroup,
                                        IReadOnlyCollection<DiscoveryFilter> discoveryFilters,
                                        bool useBrowseList,
                                        IProgress<IEnumerable<MachineResolutionResultCompleted>> progress,
                                        CancellationToken cancellationToken)
        {
            // These checks run on the calling thread, before the background work is scheduled.
            Argument.NotNull(machineGroup, nameof(machineGroup));
            Argument.NotNullOrEmpty(discoveryFilters, nameof(discoveryFilters));
            Argument.NotNull(progress, nameof(progress));

            return ThreadingExtensions.RunOnDefaultAsync(async () =>
            {
                ICredentialController credentialController = CredentialController.Create();

                // A group without GroupCredentials passes a null credential to the filter
                // resolver.
                DiscoveryFilterResult discoveryFilterResult = await BusinessObjects.MachineResolver.DiscoveryFilterResolver.ResolveAsync(machineGroup,
                    discoveryFilters,
                    useBrowseList,
                    machineGroup.GroupCredentials?.EnvelopedCmsUserCredential,
                    ((ICredentialUserContext)credentialController.UserCertificateManagerAdapter).GetCurrent(),
                    cancellationToken).ConfigureAwait(false);

                // The instance owns the temporary Linux script file, so this using block keeps the
                // file alive until every test task has completed.
                using (var testCredentialResolver = new TestCredentialsResolver(progress))
                {
                    var tasks = new List<Task>();
                    try
                    {
                        using (var resolver = new Resolver(discoveryFilterResult.ResolvableMachineGroups))
                        {
                            // OfType keeps only MachineResolutionResult items and drops nulls.
                            IEnumerable<MachineResolutionResult> results = resolver.Resolve(cancellationToken).OfType<MachineResolutionResult>();
                            // One task per machine lets the registry probes and script runs for
                            // different machines proceed in parallel. The token passed to Task.Run
                            // cancels tasks that have not started yet.
                            tasks.AddRange(results.Select(machineResult => Task.Run(() => testCredentialResolver.PerformAdditionalTests(machineResult, cancellationToken), cancellationToken)));
                        }

                        // If any task was cancelled, WhenAll throws an OperationCanceledException
                        // that the catch below absorbs. ReportRemainingQueueItems is then skipped,
                        // and buffered results are not reported.
                        await Task.WhenAll(tasks).ConfigureAwait(false);
                        // Sends the fewer-than-ten results that never filled a batch.
                        testCredentialResolver.ReportRemainingQueueItems();
                    }
                    catch (OperationCanceledException)
                    {
                        Trace.Verbose("Canceled");
                    }
                }
            }, cancellationToken);
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Null when no Linux machine was tested or the scripts catalog was missing.
            _linuxConfigurationCheckerFile?.Dispose();
        }

        private void AddToResultQueue(MachineResolutionResult result, string errorDetails, CancellationToken cancellationToken)
        {
            // The timestamp is taken in UTC when the test finishes.
            var completedResult = new MachineResolutionResultCompleted(result, DateTime.UtcNow, errorDetails);

            lock (_resultQueueLock)
            {
                _resultQueue.Enqueue(completedResult);

                // With 23 results and no cancellation, two batches of 10 are reported here and the
                // last 3 wait for ReportRemainingQueueItems. Once cancellation is requested,
                // nothing more is flushed here and results keep building up.
                if (_resultQueue.Count < 10 || cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                // ToArray copies the batch before Clear empties the queue. Report runs while the
                // lock is held, so concurrent additions wait for it.
                _progress.Report(_resultQueue.ToArray());
                _resultQueue.Clear();
            }
        }

        private void PerformAdditionalTests(MachineResolutionResult result, CancellationToken cancellationToken)
        {
            // A machine that failed resolution is recorded without any further probing.
            if (result.Error != null)
            {
                AddToResultQueue(result, null, cancellationToken);
            }
            else
            {
                // A missing property defaults to None, so the machine is treated as non-agent and
                // gets the credential check.
                ManagedGroupDefault machineGroupType = result.Machine.ExtendedProperties.SelectValue("MachineGroupType", ManagedGroupDefault.None);

                if (machineGroupType != ManagedGroupDefault.AgentMachines)
                {
                    Guid credentialUid = result.Machine.ExtendedProperties.SelectValue("CredentialUid", Guid.Empty);
                    // A machine that names a credential but carries none is recorded as
                    // SpecifiedCredentialFailed instead of being probed without credentials.
                    if (credentialUid != Guid.Empty && result.Machine.Credential == null)
                    {
                        AddToResultQueue(new MachineResolutionResult(result.Machine, new InvalidOperationException(Properties.Resources.SpecifiedCredentialFailed)), null, cancellationToken);
                        return;
                    }
                }

                // Platforms other than Linux and Windows have no extra test, and their result is
                // recorded unchanged.
                switch (result.Machine.Platform.OSType)
                {
                    case OSType.Linux:
                        TestSystemConfiguration(result, cancellationToken);
                        break;
                    case OSType.Windows:
                        TestRegistry(result, cancellationToken);
                        break;
                    default:
                        AddToResultQueue(result, null, cancellationToken);
                        break;
                }
            }
        }

        private void ReportRemainingQueueItems()
        {
            // This runs only after Task.WhenAll has completed, when no test task is still adding
            // to the queue; the queue is not cleared afterwards.
            if (_resultQueue.Count > 0)
            {
                _progress.Report(_resultQueue.Take(_resultQueue.Count));
            }
        }

        private void TestRegistry(MachineResolutionResult result, CancellationToken cancellationToken)
        {
            // Exceptions other than the three caught below leave the task and surface from
            // Task.WhenAll in ResolveAsync.
            try
            {
                // A cancelled test returns without recording the machine at all.
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                // The probe runs under the machine's own credential.
                NetworkCredentials.RunAs(result.Machine.Credential, () =>
                {
                    // Node connections address the machine by name; other connection methods use
                    // its IP address.
                    string server = result.Machine.ConnectionMethod == ConnectionMethod.Node
                        ? result.Machine.MachineName
                        : result.Machine.IPAddress.ToString();

                    // Opening HKLM remotely and then a well-known subkey shows that the remote
                    // registry answers and that the identity can read it; both keys are released
                    // at once.
                    using (var localMachine = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, server))
                    using (localMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\Windows"))
                    {
                        // do nothing, just making sure we can access the registry
                    }
                });

                // Reached only when the probe threw nothing, so the original result is recorded as
                // it is.
                AddToResultQueue(result, null, cancellationToken);
            }
            catch (UnauthorizedAccessException)
            {
                // Either permission exception replaces the result with a
                // RemoteRegistryAccessDenied error for the same machine.
                AddToResultQueue(new MachineResolutionResult(result.Machine, new InvalidOperationException(Properties.Resources.RemoteRegistryAccessDenied)), null, cancellationToken);
            }
            catch (SecurityException)
            {
                AddToResultQueue(new MachineResolutionResult(result.Machine, new InvalidOperationException(Properties.Resources.RemoteRegistryAccessDenied)), null, cancellationToken);
            }
            catch (IOException)
            {
                // An IOException from the remote open is reported as RemoteRegistryNotRunning.
                AddToResultQueue(new MachineResolutionResult(result.Machine, new InvalidOperationException(Properties.Resources.RemoteRegistryNotRunning)), null, cancellationToken);
            }
        }

        private void TestSystemConfiguration(MachineResolutionResult result, CancellationToken cancellationToken)
        {
            // The first Linux test writes the script while later ones wait on the lock, so none
            // runs the checker against a half-written file.
            lock (_linuxConfigurationCheckerFileCreationLock)
            {
                if (_linuxConfigurationCheckerFile == null)
                {
                    // Without the scripts catalog, each Linux machine logs an error and is
                    // recorded as LinuxConfigurationError, with the not-found message as error
                    // details.
                    if (File.Exists(ProtectCatalog.LinuxScriptsCatalogPath))
                    {
                        _linuxConfigurationCheckerFile = new TemporaryFile("sh");
                        ProtectCatalog.WriteLinuxConfigurationCheckerScript(_linuxConfigurationCheckerFile.FilePath);
                    }
                    else
                    {
                        Trace.Error("Could not find linux scripts at '{0}'", ProtectCatalog.LinuxScriptsCatalogPath);
                        AddToResultQueue(new MachineResolutionResult(result.Machine, new InvalidOperationException(Properties.Resources.LinuxConfigurationError)), Properties.Resources.LinuxConfigurationCheckerScriptNotFound, cancellationToken);
                        return;
                    }
                }
            }

            // The field is read after the lock is released; at this point it has been set and is
            // never replaced.
            ConfigurationCheckerResult configurationCheckerResult = NixAgentConfigurationChecker.TestConfiguration(_linuxConfigurationCheckerFile.FilePath, result.Machine.NameOrAddress, result.Machine.Credential, cancellationToken);

            // On success the result is recorded unchanged; on failure the checker's DetailedError
            // becomes the error details.
            if (configurationCheckerResult.Success)
            {
                AddToResultQueue(result, null, cancellationToken);
            }
            else
            {
                AddToResultQueue(new MachineResolutionResult(result.Machine, new InvalidOperationException(Properties.Resources.LinuxConfigurationError)), configurationCheckerResult.DetailedError, cancellationToken);
            }
        }
    }
}
