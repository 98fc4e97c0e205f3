namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// The base of accessors for rows that are only read (query results).
    /// </summary>
    public abstract class ReadOnlyAccessorBase : AccessorBase
    {
        protected ReadOnlyAccessorBase()
        {
        }

        protected ReadOnlyAccessorBase(int numberOfColumns)
            : base(numberOfColumns)
        {
        }
    }
}
