namespace MELRERO.Deployment.Protect.Scheduling
{
    /// <summary>
    /// The remote scheduler operation that failed, as carried by a <see cref="RemoteFileFailedMessage"/>.
    /// </summary>
    public enum FailureType
    {
        SchedulerUnavailable,
        Install,
        Uninstall,
        OpenTasks,
        OpenLogs,
        ClearLog,
        CopyTask,
        DeleteTask,
        Reschedule,
        RunNow,
    }
}
