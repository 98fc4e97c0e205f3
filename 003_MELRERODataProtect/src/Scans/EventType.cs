namespace MELRERO.Data.Protect.Scans
{
    public enum EventType
    {
        /// <summary>
        /// Values are implicit: Scan 0, Deploy 1, NixDeploy 2.
        /// </summary>
        Scan,
        Deploy,
        NixDeploy,
        PatchDeployment,
        PatchRemoval,
        // The names the console's forms use.
        Deployment,
        EmergencyDeployment,
        Error,
        RegularDeployment,
    }
}
