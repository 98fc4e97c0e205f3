namespace ValroTro.Aom.MacroGeneration.UI
{
    /// <summary>
    /// Searches text for a set of keywords.
    /// </summary>
    public interface IStringSearchAlgorithm
    {
        string[] Keywords { get; set;}
        /// <summary>
        /// FindAll returns every match for Keywords, while FindFirst returns a single
        /// StringSearchResult.
        /// </summary>
        StringSearchResult[] FindAll(string text);
        StringSearchResult FindFirst(string text);
        bool ContainsAny(string text);
    }
}
