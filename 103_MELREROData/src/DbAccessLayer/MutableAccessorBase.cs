namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// The base of accessors for rows that are read, changed and written back.
    /// </summary>
    public abstract class MutableAccessorBase : AccessorBase
    {
        protected MutableAccessorBase()
        {
        }

        protected MutableAccessorBase(int numberOfColumns)
            : base(numberOfColumns)
        {
        }
    }
}
