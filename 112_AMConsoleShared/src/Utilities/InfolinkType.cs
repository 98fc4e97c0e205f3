namespace AMConsole.Utilities
{
    /// <summary>
    /// What an info link drawn in a rule-item grid cell opens: the item's own dialog or its
    /// policy; None draws the link as plain text.
    /// </summary>
    public enum InfolinkType
    {
        None,
        Item,
        Policy,
    }
}
