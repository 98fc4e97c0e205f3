namespace MELRERO.Deployment.Protect
{
    /// <summary>
    /// Defines the operation for deploy patch.
    /// </summary>
    public enum DeployWhat
    {
        /// <summary>
        /// All Missing Patches across all machines.
        /// </summary>
        AllMissingPatchesForScan = 0,

        /// <summary>
        /// All missing patches for a particular machine.
        /// </summary>
        AllMissingPatchesForMachine,

        /// <summary>
        /// Selected only patches for a particular machine.
        /// </summary>
        SelectedPatchesForMachine,

        /// <summary>
        /// Service pack to be distributed within organization
        /// </summary>
        ServicePack,

        // The names the console and the service API use: every missing patch of the scan.
        Missing = AllMissingPatchesForScan,

        Patches = AllMissingPatchesForScan
    }
}
