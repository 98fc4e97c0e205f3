namespace MELRERO.Protect.Reports
{
    /// <summary>
    /// The kinds of chart the reports draw (see <see cref="ChartConfig"/>, which maps each to a series chart type).
    /// </summary>
    internal enum ChartType
    {
        Column,
        Line,
        Pie,
        StackedBar
    }
}
