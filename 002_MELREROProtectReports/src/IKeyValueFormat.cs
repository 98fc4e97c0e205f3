namespace MELRERO.Protect.Reports
{
    /// <summary>
    /// A report filter list item that can write itself into a SQL IN list, by its key (identity criteria) or by
    /// its displayed value (quoted).
    /// </summary>
    internal interface IKeyValueFormat
    {
        string KeyAsString { get; }

        string FormatKeyAsListItem();

        string FormatValueAsListItem();
    }
}
