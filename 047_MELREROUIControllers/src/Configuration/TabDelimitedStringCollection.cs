using MELRERO.UI.Controllers.Properties;
using System.Collections.Specialized;
using System.Configuration;
using System.Text;

namespace MELRERO.UI.Controllers.Configuration
{
    /// <summary>
    /// Represents a StringCollection that is treated like the whole collection is a single value, separated by a tab character.
    /// </summary>
    /// <example>
    /// A tab character is treated like a valid value rather like the carriage return and new line are when using StringCollection.
    /// </example>
    internal sealed class TabDelimitedStringCollection : StringCollection
    {
        private bool _readOnly;

        internal TabDelimitedStringCollection()
        {
            _readOnly = false;
        }

        /// <summary>
        /// Gets whether or not the collection is read only.
        /// </summary>
        public new bool IsReadOnly => _readOnly;

        /// <summary>
        /// Adds a new entry to the collection.
        /// </summary>
        /// <param name="value">Value to add.</param>
        public new void Add(string value)
        {
            // Entries are trimmed, so " a " and "a" are stored identically. A null value throws
            // from the delimiter check.
            ThrowIfReadOnly();
            ThrowIfContainsDelimiter(value);
            base.Add(value.Trim());
        }

        /// <summary>
        /// Converts a string into an instance of <see cref="TabDelimitedStringCollection" />.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <returns>Returns a <see cref="TabDelimitedStringCollection" />.</returns>
        public static TabDelimitedStringCollection ConvertFrom(object value)
        {
            var returnValue = new TabDelimitedStringCollection();
            returnValue.FromString((string)value);
            return returnValue;
        }

        /// <summary>
        /// Converts an instance of <see cref="TabDelimitedStringCollection" /> into a string.
        /// </summary>
        /// <param name="value">The value to covert.</param>
        /// <returns>Returns a string representation of the value.  If the value is null, returns null.</returns>
        public static string ConvertTo(TabDelimitedStringCollection value)
        {
            return value?.Serialize();
        }

        /// <summary>
        /// Converts a string representation into an instance of TabDelimitedStringCollection.
        /// </summary>
        /// <param name="list">The value to deserialize.</param>
        internal void FromString(string list)
        {
            // The literal holds a single tab character.
            var delimiters = @"	".ToCharArray();

            if (list is not null)
            {
                var array = list.Split(delimiters);

                foreach (var entry in array)
                {
                    var check = entry.Trim();

                    // Blank and whitespace-only entries are dropped, so "a", empty, "b" yields two
                    // entries.
                    if (check.Length == 0)
                    {
                        continue;
                    }

                    Add(entry.Trim());
                }
            }

            // The collection is left editable after loading.
            _readOnly = false;
        }

        /// <summary>
        /// Converts the instance of the TabDelimitedStringCollection into a string.
        /// </summary>
        /// <returns>Returns a string.  Returns an empty string if the collection is empty, and null if all entries are empty.</returns>
        private string Serialize()
        {
            // With no entries the result is an empty string, not null.
            var result = string.Empty;

            if (Count > 0)
            {
                var sb = new StringBuilder();

                foreach (string entry in this)
                {
                    ThrowIfContainsDelimiter(entry);
                    sb.Append(entry.Trim());
                    sb.Append('	');
                }

                result = sb.ToString();

                if (result.Length > 0)
                {
                    // Drops the trailing tab, so entries "a" and "b" serialize as "a", tab, "b".
                    result = result.Substring(0, result.Length - 1);
                }

                // A collection holding only a single empty entry yields null.
                if (result.Length == 0)
                {
                    result = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Verifies that a supplied node does not contain a tab.
        /// </summary>
        /// <param name="value">The string to evaluate.</param>
        private static void ThrowIfContainsDelimiter(string value)
        {
            // Serialize checks again because entries set through inherited StringCollection
            // members bypass Add.
            if (value.Contains(@"	"))
            {
                throw new ConfigurationErrorsException(Resources.CannotContainTab);
            }
        }

        /// <summary>
        /// Verifies that the collection is editable.
        /// </summary>
        private void ThrowIfReadOnly()
        {
            if (IsReadOnly)
            {
                throw new ConfigurationErrorsException(Resources.CollectionReadOnly);
            }
        }
    }
}
