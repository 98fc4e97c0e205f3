namespace MELRERO.UI.Controllers.Patches
{
    /// <summary>
    /// Flag the result format where patch keys are composite.
    /// </summary>
    public enum PatchCompositeKeyStyle
    {
        /// <summary>
        /// Default is zero and is used unless PatchGroup is set.
        /// </summary>
        Default,

        PatchGroup,
        SqlServiceReport,
        PatchVersion,
        PatchVersionProductLocale
    }
}
