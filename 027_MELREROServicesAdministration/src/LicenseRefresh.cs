/*
 * Refreshes the product license, applies it to deployment seats, reports machine data, and
 * registers this refresh as a daily scheduled task. RunAsync checks that the console is licensed,
 * then runs activation according to Licensing.LicenseType and forces a licensing refresh. Next it
 * applies the license to deployment seats, publishes a configuration-changed message through
 * AdministrationServiceComponent, and collects hardware, OS and database data. Failures in
 * activation or seat application stop the run and return the exception's HResult. WMI, memory and
 * database query failures are logged and replaced by default values. Initialize registers a task
 * whose COM handler action invokes RunAsync, and Shutdown disables that task.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Authentication;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Win32;

using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.TaskScheduler;
using MELRERO.Console.Client.DataCollection;
using MELRERO.Core;
using MELRERO.Core.Net;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Logging;
using MELRERO.Licensing.Client;
using MELRERO.Licensing.Common;
using MELRERO.Licensing.Lea;
using MELRERO.Licensing.Protect;
using MELRERO.Services.Administration.DbAccess;
using MELRERO.Telemetry.Protect;

namespace MELRERO.Services.Administration
{
    using Licensing = MELRERO.Licensing.Protect.Licensing;

    public static class LicenseRefresh
    {
        private const String TaskName = "LicenseRefresh";

        /// <summary>
        /// Returns 0 when the console is unlicensed or the refresh completes, and an exception's
        /// HResult when activation or seat application fails; the cancellation token is passed to
        /// each asynchronous step.
        /// </summary>
        public static async Task<Int32> RunAsync(CancellationToken cancellationToken)
        {
            using (new Tracer().Info("Starting license refresh."))
            {
                var activationKeys = ActivationManager.FindActivationKeys();
                // The same key list serves both the licensed check and, for LicenseType.Calvavex,
                // the set of keys to activate.
                if (!IsConsoleLicensed(activationKeys))
                {
                    return 0;
                }

                // Only LicenseType.Calvavex and LicenseType.Lea run an activation step; any other
                // licensed type goes straight to the refresh below.
                if (Licensing.LicenseType == LicenseType.Calvavex)
                {
                    try
                    {
                        await ActivationManager.ActivateAsync(
                                                    activationKeys.Select(info => info.ActivationKey).ToArray(), 
                                                    cancellationToken).ConfigureAwait(false);
                    }
                    catch (LicensingException ex)
                    {
                        using (new Tracer().Error(ex))
                        {
                            return ex.HResult;
                        }
                    }
                }
                else if (Licensing.LicenseType == LicenseType.Lea)
                {
                    try
                    {
                        // Both stopwatches are captured by the progress callback and started when
                        // the matching in-progress state arrives, so each measurement runs from
                        // that state to its completed state.
                        Stopwatch entitlementStopwatch = null;
                        Stopwatch consumptionStopwatch = null;

                        await ActivationManager.ActivateLeaAsync(null,
                                                    reportOperationState: new SyncProgress<LicenseOperationStatus>(state =>
                                                    {
                                                        switch (state)
                                                        {
                                                            case LicenseOperationStatus.ConsumingLicense:
                                                                consumptionStopwatch = Stopwatch.StartNew();
                                                                break;
                                                            case LicenseOperationStatus.ConsumedLicense:
                                                                // A completed state with no earlier start state
                                                                // leaves the stopwatch null, so no metric is
                                                                // written.
                                                                if (consumptionStopwatch == null)
                                                                {
                                                                    break;
                                                                }
                                                                // Example: ConsumedLicense arriving 350 ms after
                                                                // ConsumingLicense traces and tracks
                                                                // lea.consumeLicenseTimeMs as 350.
                                                                var consumptionTimeMs = consumptionStopwatch.ElapsedMilliseconds;
                                                                using (new Tracer().VerboseFormat("ILS consume license time {0} ms.", consumptionTimeMs))
                                                                {
                                                                    TelemetryTracker.TrackMetric("lea.consumeLicenseTimeMs", consumptionTimeMs);
                                                                }
                                                                break;
                                                            case LicenseOperationStatus.GettingEntitlement:
                                                                entitlementStopwatch = Stopwatch.StartNew();
                                                                break;
                                                            case LicenseOperationStatus.GotEntitlement:
                                                                if (entitlementStopwatch == null)
                                                                {
                                                                    break;
                                                                }
                                                                var entitlementTimeMs = entitlementStopwatch.ElapsedMilliseconds;
                                                                using (new Tracer().VerboseFormat("ILS get entitlement time {0} ms.", entitlementTimeMs))
                                                                {
                                                                    TelemetryTracker.TrackMetric("lea.getEntitlementTimeMs", entitlementTimeMs);
                                                                }
                                                                break;
                                                        }
                                                    }),
                                                    cancellationToken: cancellationToken).ConfigureAwait(false);
                    }
                    catch (LeaException ex)
                    {
                        using (new Tracer().Error(ex))
                        {
                            // Only an authentication failure writes an operation log entry, using
                            // the invalid-credentials message; every LeaException still returns
                            // its HResult below.
                            if (ex.ServerLicenseStatus == ServerLicenseStatus.AuthFail)
                            {
                                await OperationLogTracker.CreateAndCompleteAsync(
                                                                Properties.Resources.LicenseRefresh,
                                                                Data.Services.Logging.OperationType.LicenseRefresh,
                                                                OperationStatus.Success,
                                                                Properties.Resources.LicenseRefreshCompleteFailInvalidCredentials).ConfigureAwait(false);
                            }

                            return ex.HResult;
                        }
                    }
                }

                // Force a refresh, don't wait for it to occur later...
                //
                Licensing.Refresh();

                // A LicensingException here returns its HResult, so neither the
                // configuration-changed message nor data collection runs.
                try
                {
                    await DeploymentSeats.ApplyLicenseAsync(cancellationToken).ConfigureAwait(false);
                }
                catch (LicensingException ex)
                {
                    using (new Tracer().Error(ex))
                    {
                        return ex.HResult;
                    }
                }

                // Reached only after activation and seat application have both succeeded.
                AdministrationServiceComponent.PublishConfigurationChangedMessage();

                // Exceptions not caught inside the collection helpers propagate out of RunAsync.
                await CollectDataAsync(cancellationToken).ConfigureAwait(false);

                using (new Tracer().Info("Finished license refresh."))
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// AdministrationServiceComponent.StartAsync calls this on each successful start,
        /// registering the definition under the same task name every time.
        /// </summary>
        internal static void Initialize()
        {
            using (var service = new TaskService())
            using (var folder = service.GetOrCreateFolder(@"\Quamenia\Security Controls\Infrastructure"))
            using (var definition = service.NewTask())
            {
                // An interactive process registers the task with its interactive token; otherwise
                // the task logs on as a service account.
                definition.Principal.LogOnType = Environment.UserInteractive ? TaskLogOnType.InteractiveToken : TaskLogOnType.ServiceAccount;
                // The SID from GetUserSid is translated to its NT account name, which is the form
                // given to UserId.
                definition.Principal.UserId = EnvironmentExtensions.GetUserSid().Translate(typeof(NTAccount)).Value;

                ProtectTaskScheduler.SetRegistrationInfo(definition.RegistrationInfo);

                // Because licensing and device collection are linked, let the task run under any condition.
                //
                definition.Settings.DisallowStartIfOnBatteries = false;

                definition.Settings.Enabled = true;
                // StartWhenAvailable lets a run that was missed, for example while the machine was
                // off, start as soon as possible afterwards.
                definition.Settings.StartWhenAvailable = true;

                using (var trigger = definition.Triggers.Create<TimeTrigger>())
                {
                    // Example: registered at 08:00:00 UTC, the first run is due at 08:00:07 and
                    // later runs repeat every day from there.
                    trigger.StartBoundary = DateTime.UtcNow + TimeSpan.FromSeconds(7);

                    trigger.Repetition.Interval = TimeSpan.FromDays(1);
                }

                using (var action = definition.Actions.Create<ComHandlerAction>())
                {
                    // The action invokes RunAsync through a COM handler rather than a command
                    // line.
                    ProtectTaskScheduler.SetComHandlerCommand(action, typeof(LicenseRefresh), "RunAsync");
                }

                // The registered task object returned here is disposed at once; only the
                // registration itself is needed.
                using (folder.RegisterTaskDefinition(TaskName, definition))
                {
                }
            }
        }

        /// <summary>
        /// Disables the task rather than deleting it, re-registering the changed definition under
        /// the same name; a missing task is left alone.
        /// </summary>
        internal static void Shutdown()
        {
            using (var service = new TaskService())
            using (var folder = service.GetOrCreateFolder(@"\Quamenia\Security Controls\Infrastructure"))
            using (var task = folder.GetTask(TaskName))
            {
                if (task == null) return;

                task.Definition.Settings.Enabled = false;

                using (folder.RegisterTaskDefinition(TaskName, task.Definition))
                {
                }
            }
        }

        private static async Task CollectDataAsync(CancellationToken cancellationToken)
        {
            // Database data is read first; each source that fails yields default values instead of
            // aborting the collection.
            var (database, deploymentSeatsUsed) = await GetDatabaseDataAsync(cancellationToken).ConfigureAwait(false);
            await DataCollectorManager.ExecuteAsync(
                new CollectionInfo(
                    DateTime.UtcNow,
                    MachineId.Calculate(),
                    GetHardwareData(),
                    GetOSData(),
                    database,
                    deploymentSeatsUsed),
                cancellationToken: cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the property from the first WMI object of the class, or default(T) when there
        /// are no objects or the query throws a ManagementException.
        /// </summary>
        private static T ExecuteWmiQuery<T>(String wmiClass, String property)
        {
            T result;

            // Example: ("Win32_Processor", "MaxClockSpeed") gives "SELECT MaxClockSpeed FROM
            // Win32_Processor".
            var query = String.Format(CultureInfo.InvariantCulture, "SELECT {1} FROM {0}", wmiClass, property);
            try
            {
                using (var searcher = new ManagementObjectSearcher(query))
                using (var collection = searcher.Get())
                {
                    if (collection.Count > 0)
                    {
                        // Directly access the first element in the collection.
                        // There could be more elements depending on the number of processors and/or network cards.
                        //
                        using (var enumerator = collection.GetEnumerator())
                        {
                            enumerator.MoveNext();
                            // This unboxing cast needs T to match the WMI value's type exactly,
                            // such as UInt32 for MaxClockSpeed.
                            result = (T)enumerator.Current.Properties[property].Value;
                        }
                    }
                    else
                    {
                        result = default;
                    }
                }
            }
            catch (ManagementException ex)
            {
                using (new Tracer().WarningFormat("Failed to execute '{0}': {1}.", query, ex))
                {
                    result = default;
                }
            }

            return result;
        }

        /// <summary>
        /// The connection is closed before the seat count is read; a DbAccessLayerException thrown
        /// by either step makes both tuple values default.
        /// </summary>
        private static async Task<(DatabaseData Database, Int32 DeploymentSeatsUsed)> GetDatabaseDataAsync(CancellationToken cancellationToken)
        {
            try
            {
                ServerProfileAccessor serverProfileAccessor;
                using (var conn = new Connection(MELRERO.Data.Configuration.DatabaseConfiguration.ConnectionString))
                {
                    await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                    var serverProfileManager = new ServerProfilePersistManager(conn);
                    serverProfileAccessor = await serverProfileManager.SelectAsync(cancellationToken).ConfigureAwait(false);
                }

                var deploymentSeatsUsed = await DeploymentSeats.GetPatchRemediationSeatUseAsync(cancellationToken).ConfigureAwait(false);

                return (
                    Database: new DatabaseData(
                        serverProfileAccessor.Edition,
                        new Version(serverProfileAccessor.Version),
                        serverProfileAccessor.HostNetBIOSName.IsLocalMachine()),
                    deploymentSeatsUsed);
            }
            catch (DbAccessLayerException ex)
            {
                using (new Tracer().WarningFormat("Failed to query database information, no database data will be present in collection: {0}.", ex))
                {
                    return (
                        Database: default, 
                        DeploymentSeatsUsed: default);
                }
            }
        }

        private static HardwareData GetHardwareData()
        {
            var memoryStatusEx = new NativeMethods.MEMORYSTATUSEX();
            // GlobalMemoryStatusEx needs dwLength set to the structure size before the call.
            memoryStatusEx.dwLength = (UInt32)System.Runtime.InteropServices.Marshal.SizeOf(memoryStatusEx);
            if (!NativeMethods.GlobalMemoryStatusEx(ref memoryStatusEx))
            {
                var errorCode = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                using (new Tracer().WarningFormat("Failed to query memory information, no memory data will be present in collection: {0}.", errorCode))
                {
                    // On failure, total memory is reported as 0 MB.
                    memoryStatusEx.ullTotalPhys = 0;
                }
            }

            var processorSpeed = ExecuteWmiQuery<UInt32>("Win32_Processor", "MaxClockSpeed");
            // Example: 17179869184 bytes of physical memory divided by 1048576 gives 16384 MB; the
            // speed is MaxClockSpeed of the first processor, or 0 if the query fails.
            return new HardwareData(
                (Int32)(memoryStatusEx.ullTotalPhys / 1048576), // In MB
                (Int16)Environment.ProcessorCount,
                (Int16)processorSpeed);
        }

        private static OSData GetOSData()
        {
            // Strip legacy version information, if it exists, from the caption.
            //
            var productName = ExecuteWmiQuery<String>("Win32_OperatingSystem", "Name");
            // Example: "Windows Server|C:\Windows|..." becomes "Windows Server"; a null name or a
            // name without '|' is kept as is.
            if (productName != null && productName.Contains('|'))
            {
                productName = productName.Substring(0, productName.IndexOf('|'));
            }

            return new OSData(
                productName,
                Environment.OSVersion.Version, 
                CultureInfo.InstalledUICulture);
        }

        /// <summary>
        /// The console counts as licensed when at least one activation key or the registry key
        /// exists and the license type is not Unlicensed.
        /// </summary>
        private static Boolean IsConsoleLicensed(IReadOnlyCollection<ActivationKeyInfo> activationKeys)
        {
            var isConsoleLicensedWithLea = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Quamenia\Security Controls\Console\Lea") != null;
            // Example: no activation keys but the registry key present with LicenseType.Lea
            // passes, while LicenseType.Unlicensed fails even when keys exist.
            if ((activationKeys.Count == 0 && !isConsoleLicensedWithLea) || Licensing.LicenseType == LicenseType.Unlicensed)
            {
                using (new Tracer().Info("Console is unlicensed."))
                {
                    return false;
                }
            }

            using (new Tracer().InfoFormat("Console is licensed with '{0}'.", Licensing.LicenseType))
            {
                return true;
            }
        }
    }
}
