namespace AcObjectModel
{
    /// <summary>
    /// Which processes self-elevation offers itself for: processes that ask to run elevated, or
    /// any process whose signature or path is listed.
    /// </summary>
    public enum SelfElevationAppliesTo
    {
        ElevatedProcesses,
        SignPath,
    }
}
