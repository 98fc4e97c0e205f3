/*
 * Schedules, runs and disables a daily Windows Task Scheduler job that removes expired entries
 * from the agent license cache. Initialize builds a task definition that first fires seven minutes
 * after registration and then repeats each day, with a COM handler action that calls RunAsync.
 * Shutdown looks the task up by the same TaskName and re-registers it disabled, so the task stays
 * in the folder. Each method opens its own TaskService, so the methods share no state apart from
 * the task name and folder path.
 */
namespace MELRERO.Services.Agent.Protect
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.BusinessObjects.TaskScheduler;
    using ProtectCoreEnvironment = MELRERO.Core.EnvironmentExtensions;

    public static class AgentLicenseCacheMaintenance
    {
        private const String TaskName = "AgentLicenseCacheMaintenance";

        /// <summary>
        /// Runs RemoveExpiredEntries on a thread-pool thread. The token only stops the work if it
        /// is cancelled before Task.Run starts it. A removal that has begun is not interrupted. If
        /// the token is already cancelled, the await throws, and the log line and the return of 0
        /// are skipped.
        /// </summary>
        public static async Task<Int32> RunAsync(CancellationToken cancellationToken)
        {
            using (Trace.Out().Operation(nameof(RunAsync)))
            {
                await Task.Run(() =>
                {
                    AgentLicense.RemoveExpiredEntries();
                }, cancellationToken).ConfigureAwait(false);
            }

            Trace.Out().Information("Finished agent license cache clean-up.");
            return 0;
        }

        internal static void Initialize()
        {
            using var taskService = new TaskService();
            using var taskFolder = taskService.GetOrCreateFolder(@"\Quamenia\Security Controls\Infrastructure");
            using var taskDefinition = taskService.NewTask();

            // In an interactive session the task uses InteractiveOrPassword. In a non-interactive
            // process, such as a service, it uses S4U, which runs as the user without a stored
            // password.
            taskDefinition.Principal.LogOnType = Environment.UserInteractive ? TaskLogOnType.InteractiveOrPassword : TaskLogOnType.S4U;
            // The task runs under the account name that is translated from the current user's SID.
            taskDefinition.Principal.UserId = ProtectCoreEnvironment.GetUserSid().Translate(typeof(System.Security.Principal.NTAccount)).Value;
            ProtectTaskScheduler.SetRegistrationInfo(taskDefinition.RegistrationInfo);

            taskDefinition.Settings.DisallowStartIfOnBatteries = false;
            taskDefinition.Settings.Enabled = true;
            taskDefinition.Settings.StartWhenAvailable = true;

            using var timeTrigger = taskDefinition.Triggers.Create<TimeTrigger>();
            // Example: registered at 10:00 UTC, the task first fires at 10:07 UTC and then every
            // 24 hours after that.
            timeTrigger.StartBoundary = DateTime.UtcNow + TimeSpan.FromMinutes(7);
            timeTrigger.Repetition.Interval = TimeSpan.FromDays(1);

            using var comHandlerAction = taskDefinition.Actions.Create<ComHandlerAction>();
            ProtectTaskScheduler.SetComHandlerCommand(comHandlerAction, typeof(AgentLicenseCacheMaintenance), nameof(AgentLicenseCacheMaintenance.RunAsync));

            using var _ = taskFolder.RegisterTaskDefinition(TaskName, taskDefinition);
        }

        internal static void Shutdown()
        {
            using var taskService = new TaskService();
            using var taskFolder = taskService.GetOrCreateFolder(@"\Quamenia\Security Controls\Infrastructure");
            using var task = taskFolder.GetTask(TaskName);
            // If the task was never registered, there is nothing to disable.
            if (null == task)
            {
                return;
            }

            // Changes to the definition only take effect when it is registered again under the
            // same name, which the next line does.
            task.Definition.Settings.Enabled = false;

            using var _ = taskFolder.RegisterTaskDefinition(TaskName, task.Definition);
        }
    }
}
