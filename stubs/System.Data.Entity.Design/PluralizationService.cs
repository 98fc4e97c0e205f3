// Stand-in for System.Data.Entity.Design's PluralizationService, which Mono lacks: English plurals by
// the common spelling rules.
using System;
using System.Globalization;

namespace System.Data.Entity.Design.PluralizationServices
{
    public abstract class PluralizationService
    {
        public static PluralizationService CreateService(CultureInfo culture)
        {
            if (culture == null)
            {
                throw new ArgumentNullException("culture");
            }
            if (culture.TwoLetterISOLanguageName != "en")
            {
                throw new NotSupportedException(culture.Name);
            }
            return new EnglishPluralizationService();
        }

        public abstract string Pluralize(string word);
    }

    internal sealed class EnglishPluralizationService : PluralizationService
    {
        /// <summary>
        /// Irregular nouns only get the plain spelling rules in this stub: "person" gives
        /// "persons", where the library gives "people".
        /// </summary>
        public override string Pluralize(string word)
        {
            if (string.IsNullOrEmpty(word) || word.EndsWith("ss", StringComparison.OrdinalIgnoreCase) == false && word.EndsWith("s", StringComparison.OrdinalIgnoreCase))
            {
                return word;
            }
            if (word.Length > 1 && word.EndsWith("y", StringComparison.OrdinalIgnoreCase) && "aeiou".IndexOf(char.ToLowerInvariant(word[word.Length - 2])) < 0)
            {
                return word.Substring(0, word.Length - 1) + "ies";
            }
            foreach (var ending in new[] { "s", "x", "z", "ch", "sh" })
            {
                if (word.EndsWith(ending, StringComparison.OrdinalIgnoreCase))
                {
                    return word + "es";
                }
            }
            return word + "s";
        }
    }
}
