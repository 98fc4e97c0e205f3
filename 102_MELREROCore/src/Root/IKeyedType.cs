namespace MELRERO.Core {

    /// <summary>
    /// An item identified by a unique key (grid rows, cached entities and the like).
    /// </summary>
    public interface IKeyedType<out TKey> {

        /// <summary>The key that identifies the item.</summary>
        TKey UniqueId { get; }
    }
}
