namespace AMConsole.Utilities
{
    /// <summary>
    /// The tab a rule item's edit dialog opens on; Default leaves the dialog's own first tab.
    /// </summary>
    public enum RuleItemDialogTab
    {
        Default,
        AccessTimes,
        ApplicationLimits,
        Metadata,
        MetadataVersion,
        ComputerGroups,
        OU,
    }
}
