namespace AMConsole.Utilities
{
    /// <summary>
    /// Which list of a rule a set of rule items belongs to; the grids, the add/edit helpers and
    /// the bindable collections pick the rule's collection and the allowed item kinds from it.
    /// </summary>
    public enum APItemListType
    {
        AccessibleItems,
        ProhibitedItems,
        ApplicationItems,
        ApplicationControlItems,
        ApplicationGroup,
        ProcessRuleItems,
        IndividualDevice,
        DecisionTree,
        URMApplicationItems,
        URMComponentItems,
        URMSelfElevationItems,
        URMSystemControl,
        URMWebInstallationItems,
    }
}
