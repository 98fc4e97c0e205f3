/*
 * Contract for searching text against several keywords: set Keywords, then test, find all or find
 * first.
 */
namespace UsefulControls
{
    public interface IStringSearchAlgorithm
    {
        string[] Keywords { get; set; }

        bool ContainsAny(string text);

        StringSearchResult[] FindAll(string text);

        StringSearchResult FindFirst(string text);
    }
}
