namespace MELRERO.Data.Services.Agents
{
    /// <summary>
    /// The agent status numbers the repository writes into the agent row (read back as <see cref="AgentInstallState"/>).
    /// </summary>
    internal static class StatusCode
    {
        public const short Registered = (short)AgentInstallState.RegisteredAwaitingCheckIn;
        public const short PolicyUpdateSucceeded = (short)AgentInstallState.Installed;
        public const short PolicyUpdateFailed = (short)AgentInstallState.PolicyUpdateFailed;
        public const short MachineStatusOnly = (short)AgentInstallState.Installed;
        public const short Deleted = (short)AgentInstallState.Uninstalled;
    }
}
