namespace EMConditions.Helpers
{
    /// <summary>
    /// The comparisons a condition page offers. The member name is what the "Operator" action
    /// property stores, so names must never change.
    /// </summary>
    public enum ConditionChoices
    {
        None,
        Equal,
        NotEqual,
        Query,
        RegExp,
        Contains,
        NotContains,
        Exist,
        NotExist,
        LessThan,
        LessThanOrEqual,
        GreaterThan,
        GreaterThanOrEqual,
        Between,
        From
    }

    /// <summary>
    /// The file time a file or folder condition compares.
    /// </summary>
    public enum FileConditionFlag
    {
        Created,
        LastModified,
        LastAccessed
    }
}
