/*
 * Internal comparison operators for smart filters, each pinned to an explicit, non-consecutive
 * code, with None as 0.
 */
namespace MELRERO.Data.Protect.SmartFilters
{
    internal enum Filter
    {
        None = 0,
        Equal = 13,
        NotEqual = 35,
        LessThan = 20,
        GreaterThan = 15,
        Contains = 46,
        StartsWith = 47,
        Is = 48,
        IsNot = 49,
        DoesNotContain = 50,
        EndsWith = 51,
        WithinThePastDays = 52
    }
}
