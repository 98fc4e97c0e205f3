namespace MELRERO.Deployment.Protect.Scheduling
{
    /// <summary>What is done with the scheduler service on a target.</summary>
    public enum SchedulerAction
    {
        Install,
        Uninstall,
        Upgrade,
    }
}
