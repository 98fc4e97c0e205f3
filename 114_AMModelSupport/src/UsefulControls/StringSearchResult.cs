namespace UsefulControls
{
    /// <summary>
    /// One keyword found in a text: where it starts and which keyword it is.
    /// </summary>
    public struct StringSearchResult
    {
        public StringSearchResult(int index, string keyword)
        {
            Index = index;
            Keyword = keyword;
        }

        public int Index { get; }

        public string Keyword { get; }
    }
}
