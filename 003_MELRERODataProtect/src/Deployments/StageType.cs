namespace MELRERO.Data.Protect.Deployments
{
    /// <summary>
    /// Decides when a staged deployment starts.
    /// </summary>
    public enum StageType
    {
        /// <summary>
        /// None means the deployment is not staged.
        /// </summary>
        None = 0,
        Immediately = 1,
        Schedule = 2,
        Open,
        // The names the reports use.
        DontUse = 4,
        Scheduled = 5,
        // The names the console's forms use.
        Now = 6,
    }

}
