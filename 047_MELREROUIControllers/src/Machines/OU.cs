/*
 * Shows an organizational unit discovery filter with a display name in which escaped characters
 * inside each OU= component are turned back into plain text. The constructor computes the name
 * once from the base name and caches it, and Name returns that cached text.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using MELRERO.Core.DirectoryServices;

namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    /// Domain object proxy for OUs.
    /// </summary>
    public sealed class OU : PhysicalSystem
    {
        private const string RegexMatchName = "EscapedName";
        /// <summary>
        /// Built once and shared by all instances. The Compiled option suits the repeated matching
        /// done for every OU created.
        /// </summary>
        private static readonly Regex FindUnescapedOuNameRegEx = CreateUnescapedOuNameRegex();

        private readonly string _unescapedNameCache;

        #region Constructors

        /// <summary>
        /// Creates the instance from a filter.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="filter"/> is <see langword="null"/>.</exception>
        public OU(
            MELRERO.Data.Protect.Machines.DiscoveryFilter filter,
            string owningMachineGroupName,
            MELRERO.Data.Protect.Machines.ManagedGroupDefault systemGroupOrder)
            : base(filter, owningMachineGroupName, systemGroupOrder) { _unescapedNameCache = CreateUnescapedName(); }

        #endregion

        /// <summary>
        /// Proxies <see cref="PhysicalSystem.Name"/>, and un-escapes any embedded escaped commas.
        /// </summary>
        public override string Name
        {
            get { return _unescapedNameCache; }
        }

        private string CreateUnescapedName()
        {
            try
            {
                string name = base.Name;

                // The pattern matches OU= and then the shortest run that ends in a character other
                // than a backslash followed by a comma. For "OU=Sales\, East,DC=x" it skips the
                // comma after the backslash and captures "Sales\, East". A last component with no
                // comma after it is not matched.
                for (Match match = FindUnescapedOuNameRegEx.Match(name); match.Success; match = match.NextMatch())
                {
                    string escapedName = match.Groups[RegexMatchName].Value;
                    // Matches come from the original string, because NextMatch walks the first
                    // match's input. Replace changes every copy of the escaped text in the name,
                    // not only the matched one. In the example above, the name becomes "Sales,
                    // East".
                    name = name.Replace(escapedName, DistinguishedName.Unescape(escapedName));
                }

                return name;
            }
            catch (ArgumentException ex)
            {
                // When unescaping throws ArgumentException, the raw base name is returned,
                // dropping any replacements already made.
                Trace.Error(ex);
                return base.Name;
            }
        }

        #region RegEx stuff

        private static Regex CreateUnescapedOuNameRegex()
        {
            return (new Regex(
                String.Format(CultureInfo.InvariantCulture, @"OU=(?<{0}>.+?[^\\]),", RegexMatchName),
                RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant));
        }

        #endregion
    }
}
