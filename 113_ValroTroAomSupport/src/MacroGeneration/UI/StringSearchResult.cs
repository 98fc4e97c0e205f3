namespace ValroTro.Aom.MacroGeneration.UI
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

        /// <summary>The position in the text where the keyword starts.</summary>
        public int Index { get; }

        public string Keyword { get; }
    }
}
