/*
 * Switches cloud synchronization on and off and keeps a scheduled task named CloudSync tied to the
 * current activation. An activation is recorded as its UTC start time in _activationTime, where
 * MinValue means inactive. Each scheduled task receives that time as an argument, and
 * ShouldRunAsync tells a caller whether the time it holds still matches the current activation.
 * UpdateSynchronizationForCurrentSettingsAsync activates when the content subscription is not
 * expired and remote sync is enrolled: it schedules the first run and opens a named-pipe policy
 * synchronization host. Otherwise it closes the host and disables the task. A one-permit semaphore
 * serializes activation changes, and two Interlocked flags track a queued forced policy update and
 * a pending policy update.
 */
namespace MELRERO.Services.Agent.Protect
{
    using System;
    using System.ServiceModel;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Agent.Common;
    using MELRERO.BusinessObjects.Configuration;
    using MELRERO.BusinessObjects.TaskScheduler;
    using MELRERO.Licensing.Protect;
    using ProtectCoreEnvironment = MELRERO.Core.EnvironmentExtensions;
    using MELRERO.ServiceModel;

    internal static class CloudSynchronization
    {
        private const String TaskName = "CloudSync";
        /// <summary>
        /// This semaphore is not reentrant, so code that already holds it must call ShouldRunAsync
        /// with useLock false.
        /// </summary>
        private static readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Set to 1 while a forced policy update has been scheduled and not yet cleared.
        /// </summary>
        private static Int32 _forcedPolicyUpdateQueued;
        private static DateTime _activationTime = DateTime.MinValue;
        private static ServiceHost _policySyncHost;
        /// <summary>
        /// Set to 1 by MarkPolicyUpdateRequired and consumed by PolicyUpdateRequired.
        /// </summary>
        private static Int32 _policyUpdateRequired;

        internal static void ClearForcedPolicyUpdate()
        {
            Interlocked.Exchange(ref _forcedPolicyUpdateQueued, 0);
        }

        internal static void MarkPolicyUpdateRequired()
        {
            Interlocked.Exchange(ref _policyUpdateRequired, 1);
        }

        internal static Boolean PolicyUpdateRequired()
        {
            // The read and the reset happen atomically. Several marks before one read collapse
            // into a single true, and later reads return false until the flag is marked again.
            return 1 == Interlocked.CompareExchange(ref _policyUpdateRequired, 0, 1);
        }

        /// <summary>
        /// Calls ShouldRunAsync with useLock false because this method already holds the one-permit
        /// lock, and taking it again would wait forever. The next run is scheduled SyncInterval
        /// from now with the current activation time. A stale activationTime schedules nothing.
        /// </summary>
        internal static async Task RescheduleAsync(DateTime activationTime, CancellationToken cancellationToken)
        {
            await _lock.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                if (await ShouldRunAsync(activationTime, false, cancellationToken).ConfigureAwait(false))
                {
                    ScheduleTask((await STEnvironment.LoadCloudSupportSettingsAsync(cancellationToken).ConfigureAwait(false)).SyncInterval, _activationTime, false);
                    Trace.Out().Verbose("Synchronization rescheduled.");
                }
                else
                {
                    Trace.Out().Verbose("Synchronization not rescheduled. Activation time: {0}.", activationTime);
                }
            }
            finally
            {
                _lock.Release();
            }
        }

        internal static void ScheduleForcedPolicyUpdate(TimeSpan delay)
        {
            // Only the first caller since the last clear schedules a task. Later calls do nothing
            // until ClearForcedPolicyUpdate resets the flag. A delay of zero or less makes
            // ScheduleTask use a registration trigger.
            if (0 == Interlocked.CompareExchange(ref _forcedPolicyUpdateQueued, 1, 0))
            {
                ScheduleTask(delay, _activationTime, true);
            }
        }

        internal static Task<Boolean> ShouldRunAsync(DateTime activationTime, CancellationToken cancellationToken)
        {
            return ShouldRunAsync(activationTime, true, cancellationToken);
        }

        /// <summary>
        /// Waits on the lock without a token. SetActivated(false) disables the task and clears the
        /// activation before the host is closed within the given timeout.
        /// </summary>
        internal static async Task ShutdownAsync(TimeSpan timeout)
        {
            await _lock.WaitAsync().ConfigureAwait(false);
            try
            {
                SetActivated(false);

                if (null != _policySyncHost)
                {
                    await _policySyncHost.CloseAsync(timeout).ConfigureAwait(false);
                    _policySyncHost = null;
                }
            }
            finally
            {
                _lock.Release();
            }
        }

        internal static async Task UpdateSynchronizationForCurrentSettingsAsync(Boolean updatePolicy, CancellationToken cancellationToken)
        {
            // Uses the configured SyncInterval as the delay before the first run.
            await UpdateSynchronizationForCurrentSettingsAsync((await STEnvironment.LoadCloudSupportSettingsAsync(cancellationToken).ConfigureAwait(false)).SyncInterval, updatePolicy, cancellationToken).ConfigureAwait(false);
        }

        internal static async Task UpdateSynchronizationForCurrentSettingsAsync(TimeSpan startOffset, Boolean updatePolicy, CancellationToken cancellationToken)
        {
            await _lock.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                if (!Licensing.IsContentSubscriptionExpired && (await STEnvironment.LoadCloudSupportSettingsAsync(cancellationToken).ConfigureAwait(false)).RemoteSyncEnrolled)
                {
                    if (IsActivated())
                    {
                        Trace.Out().Information("Activated, leave running.");
                    }
                    else
                    {
                        // Clears the flag so this new activation can queue its own forced update.
                        ClearForcedPolicyUpdate();
                        // Sets _activationTime before ScheduleTask so the task carries this
                        // activation's time.
                        SetActivated(true);

                        Trace.Out().Information("Not activated, start. Activation time: {0}.", _activationTime);
                        ScheduleTask(startOffset, _activationTime, false);

                        _policySyncHost = new ServiceHost(new PolicySynchronizationService(), new Uri("net.pipe://localhost/ST/Console/Agent/PolicySynchronization/"));
                        await _policySyncHost.OpenAsync().ConfigureAwait(false);
                    }

                    // Applies in both branches above, so an already-running activation can still
                    // be asked to update its policy.
                    if (updatePolicy)
                    {
                        Trace.Out().Information("Mark policy update required.");
                        MarkPolicyUpdateRequired();
                    }
                }
                else
                {
                    if (IsActivated())
                    {
                        Trace.Out().Information("Activated, stop.");

                        await _policySyncHost.CloseAsync().ConfigureAwait(false);
                        _policySyncHost = null;
                        // Disables the registered task so a pending trigger from this activation
                        // stays off.
                        SetActivated(false);
                        ClearForcedPolicyUpdate();
                    }
                    else
                    {
                        Trace.Out().Information("Not activated, leave off.");
                    }
                }
            }
            finally
            {
                _lock.Release();
            }
        }

        private static Boolean IsActivated()
        {
            return DateTime.MinValue != _activationTime;
        }

        private static Boolean IsCurrentActivation(DateTime activationTime)
        {
            // Example: a task is scheduled at activation T1. After a deactivation and a
            // reactivation at T2, that task's T1 no longer matches, so this returns false.
            return IsActivated() && activationTime == _activationTime;
        }

        private static void ScheduleTask(TimeSpan startOffset, DateTime activationTime, Boolean forcePolicyUpdate)
        {
            using TaskService taskService = new TaskService();
            using TaskFolder taskFolder = taskService.GetOrCreateFolder(@"\Quamenia\Security Controls\Infrastructure");
            using TaskDefinition taskDefinition = taskService.NewTask();

            taskDefinition.Principal.LogOnType = Environment.UserInteractive ? TaskLogOnType.InteractiveOrPassword : TaskLogOnType.S4U;
            taskDefinition.Principal.UserId = ProtectCoreEnvironment.GetUserSid().Translate(typeof(System.Security.Principal.NTAccount)).Value;
            ProtectTaskScheduler.SetRegistrationInfo(taskDefinition.RegistrationInfo);

            taskDefinition.Settings.DisallowStartIfOnBatteries = false;
            taskDefinition.Settings.Enabled = true;

            // A positive offset creates a one-time trigger at UtcNow plus the offset, and
            // StartWhenAvailable lets a missed start run later. Zero or a negative offset uses a
            // registration trigger, which fires as soon as the task is registered. Neither trigger
            // repeats, so RescheduleAsync registers the following run.
            if (startOffset > TimeSpan.Zero)
            {
                taskDefinition.Settings.StartWhenAvailable = true;

                using TimeTrigger timeTrigger = taskDefinition.Triggers.Create<TimeTrigger>();
                timeTrigger.StartBoundary = DateTime.UtcNow + startOffset;
            }
            else
            {
                using RegistrationTrigger registrationTrigger = taskDefinition.Triggers.Create<RegistrationTrigger>();
            }

            using ComHandlerAction comHandlerAction = taskDefinition.Actions.Create<ComHandlerAction>();
            // The activation time and the forced-update flag are passed to
            // CloudSynchronizationTask.RunAsync through the COM handler command.
            ProtectTaskScheduler.SetComHandlerCommand(comHandlerAction, typeof(CloudSynchronizationTask), nameof(CloudSynchronizationTask.RunAsync), activationTime, forcePolicyUpdate);

            using RegisteredTask _ = taskFolder.RegisterTaskDefinition(TaskName, taskDefinition);
        }

        private static void SetActivated(Boolean activated)
        {
            // Deactivation disables the existing task but leaves it registered. Activation does
            // not touch the task here.
            if (!activated)
            {
                using var taskService = new TaskService();
                using var taskFolder = taskService.GetOrCreateFolder(@"\Quamenia\Security Controls\Infrastructure");
                using var task = taskFolder.GetTask(TaskName);

                if (null != task)
                {
                    task.Definition.Settings.Enabled = false;

                    using var _ = taskFolder.RegisterTaskDefinition(TaskName, task.Definition);
                }
            }

            _activationTime = activated ? DateTime.UtcNow : DateTime.MinValue;
        }

        /// <summary>
        /// Callers that already hold _lock pass false. Everyone else passes true and reads the
        /// activation under the lock.
        /// </summary>
        private static async Task<Boolean> ShouldRunAsync(DateTime activationTime, Boolean useLock, CancellationToken cancellationToken)
        {
            if (useLock)
            {
                await _lock.WaitAsync(cancellationToken).ConfigureAwait(false);
                try
                {
                    return IsCurrentActivation(activationTime);
                }
                finally
                {
                    _lock.Release();
                }
            }

            return IsCurrentActivation(activationTime);
        }
    }
}
