/*
 * Operators a smart filter search can apply, numbered 0 to 10 with no gaps, with Contains as the
 * zero default.
 */
namespace MELRERO.Data.Protect.SmartFilters
{
    public enum SearchOperator
    {
        Contains = 0,
        DoesNotContain = 1,
        Is = 2,
        IsNot = 3,
        StartsWith = 4,
        EndsWith = 5,
        IsBefore = 6,
        IsAfter = 7,
        IsLessThan = 8,
        IsGreaterThan = 9,
        WithinThePastDays = 10
    }
}
