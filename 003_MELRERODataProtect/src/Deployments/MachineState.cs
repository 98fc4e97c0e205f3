namespace MELRERO.Data.Protect.Deployments
{
    /// <summary>
    /// The states a machine of a deployment is tracked in while its deployment still runs.
    /// </summary>
    public enum MachineState
    {
        AgentCommunicating = 1,
        GuestCommunicating = 2,
        GuestRunning = 3,
        GuestPendingReboot = 4,
    }
}
