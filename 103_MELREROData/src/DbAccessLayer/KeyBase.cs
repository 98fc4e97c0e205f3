namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// The base of generated keys: the primary key values of one row. Each key exposes its values as
    /// properties; the persist manager that takes a key adds them to its command as parameters named
    /// after the key columns.
    /// </summary>
    public abstract class KeyBase
    {
        protected KeyBase()
        {
        }
    }
}
