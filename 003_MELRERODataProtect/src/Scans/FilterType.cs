namespace MELRERO.Data.Protect.Scans
{
    public enum FilterType
    {
        /// <summary>
        /// Values are implicit: Scan 0, Skip 1, None 2.
        /// </summary>
        Scan,
        Skip,
        None,
        Inclusive,
        // The names the web API uses.
        All,
        // The names the console's forms use.
        Default,
        SpecifiedBaselinePatches,
        SpecifiedPatchesOnly,
        // The patches the user typed in, not a stored patch group.
        UserInput,
        // The names the business objects use: scan for, or skip, the listed patches.
        UsePatch = Scan,
        DontUsePatch = Skip,
    }
}
