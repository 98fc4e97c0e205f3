using System;
using System.Collections.Generic;

namespace ValroTro.Aom.MacroGeneration.UI
{
    /// <summary>
    /// Finds every occurrence of a set of keywords in a text, matching case exactly; overlapping
    /// matches are all reported, ordered by position and then by keyword length (longest first).
    /// </summary>
    public class KeywordSearch : IStringSearchAlgorithm
    {
        private string[] m_keywords = new string[0];

        public KeywordSearch(string[] keywords)
        {
            Keywords = keywords;
        }

        public string[] Keywords
        {
            get { return m_keywords; }
            set { m_keywords = value ?? new string[0]; }
        }

        public StringSearchResult[] FindAll(string text)
        {
            var results = new List<StringSearchResult>();
            if (string.IsNullOrEmpty(text))
            {
                return results.ToArray();
            }

            foreach (string keyword in m_keywords)
            {
                if (string.IsNullOrEmpty(keyword)) continue;
                int index = text.IndexOf(keyword, StringComparison.Ordinal);
                while (index >= 0)
                {
                    results.Add(new StringSearchResult(index, keyword));
                    index = text.IndexOf(keyword, index + 1, StringComparison.Ordinal);
                }
            }

            results.Sort((a, b) => a.Index != b.Index ? a.Index.CompareTo(b.Index) : b.Keyword.Length.CompareTo(a.Keyword.Length));
            return results.ToArray();
        }

        /// <summary>
        /// The first match, or a result with index -1 and no keyword when there is none.
        /// </summary>
        public StringSearchResult FindFirst(string text)
        {
            StringSearchResult[] all = FindAll(text);
            return all.Length > 0 ? all[0] : new StringSearchResult(-1, null);
        }

        public bool ContainsAny(string text)
        {
            if (string.IsNullOrEmpty(text)) return false;
            foreach (string keyword in m_keywords)
            {
                if (!string.IsNullOrEmpty(keyword) && text.IndexOf(keyword, StringComparison.Ordinal) >= 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
