using System.ComponentModel;
using MELRERO.Core.Security;
using MELRERO.Services.Interfaces.Console.Scheduler;

namespace MELRERO.BusinessObjects.TaskScheduler
{
    /// <summary>
    /// The Windows Task Scheduler of a target machine, reached remotely. A plain stand-in: no
    /// target machine can be reached from here, so each call ends as an unreachable target (the
    /// network path was not found).
    /// </summary>
    public static class MicrosoftScheduler
    {
        private const int ErrorBadNetPath = 53;

        public static UpdateResultDto[] AddOrUpdateTasks(Credential credential, string machineName, ProtectSchedule schedule, ScheduledTaskDto task) => throw new Win32Exception(ErrorBadNetPath);

        public static UpdateResultDto[] DeleteJobs(Credential credential, string machineName, string taskId) => throw new Win32Exception(ErrorBadNetPath);

        public static UpdateResultDto[] RunNow(Credential credential, string machineName, string taskId) => throw new Win32Exception(ErrorBadNetPath);

        public static ScheduledTaskDto[] Find(string machineName, ScheduledOperationDto scheduledOperation) => throw new Win32Exception(ErrorBadNetPath);
    }
}
