namespace MELRERO.Data.Services.Agents
{
    /// <summary>
    /// The phase a push install request is in, stored with the request's status.
    /// </summary>
    public enum AgentInstallPhase
    {
        PreInstall = 0,
    }
}
