namespace MELRERO.Protect.Reports
{
    /// <summary>
    /// The type of a chart's Y values. The numbers are those of the charting control's own ChartValueType,
    /// to which <see cref="ChartConfig"/> casts it.
    /// </summary>
    internal enum ChartValueType
    {
        Auto = 0,
        Double = 1,
        Single = 2,
        Int32 = 3,
        Int64 = 4,
        UInt32 = 5
    }
}
