namespace ParseLibrary.Utilities
{
    /// <summary>
    /// A C++ statement: an entity that can stand in a block's statement list.
    /// </summary>
    public interface ICppStatement : ICppEntity
    {
    }

    /// <summary>
    /// A C# statement: an entity that can stand in a method's or block's statement list.
    /// </summary>
    public interface ICsStatement : ICsEntity
    {
    }
}
