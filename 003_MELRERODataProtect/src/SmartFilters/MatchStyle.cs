namespace MELRERO.Data.Protect.SmartFilters
{
    public enum MatchStyle
    {
        /// <summary>
        /// None is 0, so an unset style matches neither Any nor All.
        /// </summary>
        None,
        Any,
        All,
        // The names the console's forms use.
        AllLower,
        AnyLower,
    }
}
