namespace MELRERO.Engines.ResultEntities.Patch
{
    /// <summary>
    /// The overall state a deployment result carries as its OverallState byte; the numbers are those
    /// of the data layer's DeploymentState, which the import casts them to.
    /// </summary>
    public enum DeploymentState : byte
    {
        Done = 1,
        Aborted = 6,
    }
}
