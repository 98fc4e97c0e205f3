/*
 * Eight comparison operators: equality, inequality, four orderings, and existence or non-existence
 * checks.
 */
namespace MELRERO.CustomPatch.Data
{
    public enum ComparisonOperator
    {
        EqualTo,
        NotEqual,
        LessThan,
        LessThanOrEqual,
        GreaterThan,
        GreaterThanOrEqual,
        Exists,
        NotExists
    }
}
