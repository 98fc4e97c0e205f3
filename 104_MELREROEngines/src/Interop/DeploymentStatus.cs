namespace MELRERO.Engines.Interop.Patch
{
    /// <summary>The overall state of one machine's deployment as the tracker records it (the console's deployment state numbers).</summary>
    public enum MachineDeploymentOverallState : byte
    {
        /// <summary>All of the machine's deployment is over (the console's "complete").</summary>
        Done = 1,
    }

    /// <summary>The status numbers a machine's deployment reports.</summary>
    public static class DeploymentStatus
    {
        /// <summary>How a patch stands after the rescan that follows a deployment (the console's deployment result numbers).</summary>
        public enum StatusPatchUpdateStatus
        {
            Rescan_unable_to_verify = 9,
        }
    }
}
