using System;
using System.Net;
using System.Security.Principal;
using System.Text.RegularExpressions;
using PlugInActions.Controllers;

namespace EMConditions.CommonClasses
{
    /// <summary>
    /// Checks of directory and network names entered on the condition pages, in the shape the
    /// pages' custom validators take, and the look-up of a group's SID. An empty entry passes
    /// every check: whether an entry is required is decided by the page, not here.
    /// </summary>
    public static class ADHelper
    {
        private const string NetBiosInvalidCharacters = "\\/:\"<>|,";
        private static readonly Regex DomainLabel = new Regex(@"^(?!-)[A-Za-z0-9-]{1,63}(?<!-)$");
        private static readonly Regex EnvironmentVariable = new Regex(@"%[^%\s]+%");

        /// <summary>
        /// An IPv4 or IPv6 address.
        /// </summary>
        public static void ValidateIP(object sender, ValidationArgs args)
        {
            string value = ValueOf(sender, args);
            IPAddress address;
            args.Valid = string.IsNullOrEmpty(value) || IPAddress.TryParse(value.Trim(), out address);
        }

        /// <summary>
        /// A TCP/UDP port, 0 to 65535.
        /// </summary>
        public static void ValidatePort(object sender, ValidationArgs args)
        {
            string value = ValueOf(sender, args);
            int port;
            args.Valid = string.IsNullOrEmpty(value) || (int.TryParse(value.Trim(), out port) && port >= 0 && port <= 65535);
        }

        /// <summary>
        /// A NetBIOS computer name: at most 15 characters, none of \ / : " &lt; &gt; | or comma.
        /// The * and ? wildcards are allowed, since the name is matched.
        /// </summary>
        public static void ValidateNetBIOS(object sender, ValidationArgs args)
        {
            string value = ValueOf(sender, args);
            args.Valid = string.IsNullOrEmpty(value)
                || (value.Length <= 15 && value.Trim().Length == value.Length && value.IndexOfAny(NetBiosInvalidCharacters.ToCharArray()) < 0);
        }

        /// <summary>
        /// A DNS or NetBIOS domain name: dot-separated labels of letters, digits and hyphens,
        /// no wildcards.
        /// </summary>
        public static void ValidateDomainName(object sender, ValidationArgs args)
        {
            string value = ValueOf(sender, args);
            args.Valid = string.IsNullOrEmpty(value) || IsDomainName(value.Trim());
        }

        /// <summary>
        /// As ValidateDomainName, where %VARIABLE% references may stand for whole or part labels.
        /// </summary>
        public static void ValidateDomainNameWithVariables(object sender, ValidationArgs args)
        {
            string value = ValueOf(sender, args);
            if (string.IsNullOrEmpty(value))
            {
                args.Valid = true;
                return;
            }

            // Each variable is replaced by a plain label character, so what is left must still
            // read as a domain name.
            string withoutVariables = EnvironmentVariable.Replace(value.Trim(), "x");
            args.Valid = withoutVariables.IndexOf('%') < 0 && IsDomainName(withoutVariables);
        }

        /// <summary>
        /// An LDAP search filter: enclosed in parentheses, which must pair up.
        /// </summary>
        public static void ValidateQueryString(object sender, ValidationArgs args)
        {
            string value = ValueOf(sender, args);
            args.Valid = string.IsNullOrEmpty(value) || IsLdapFilter(value.Trim());
        }

        /// <summary>
        /// An OU query, an LDAP search filter like any other query.
        /// </summary>
        public static void ValidateOUQuery(object sender, ValidationArgs args)
        {
            ValidateQueryString(sender, args);
        }

        /// <summary>
        /// The SID (S-1-...) of the account or group named, as DOMAIN\name or name. An empty
        /// string when the name cannot be resolved.
        /// </summary>
        public static string LookUpSID(string accountName)
        {
            if (string.IsNullOrWhiteSpace(accountName))
            {
                return string.Empty;
            }

            try
            {
                var account = new NTAccount(accountName.Trim());
                return ((SecurityIdentifier)account.Translate(typeof(SecurityIdentifier))).Value;
            }
            catch (Exception)
            {
                // Unknown names, no domain to ask, or a platform without account look-up.
                return string.Empty;
            }
        }

        private static string ValueOf(object sender, ValidationArgs args)
        {
            if (args.Value != null)
            {
                return args.Value;
            }

            // Validators registered without an editor value read the text of the control itself.
            var control = sender as System.Windows.Forms.Control;
            return control == null ? null : control.Text;
        }

        private static bool IsDomainName(string value)
        {
            if (value.Length == 0 || value.Length > 255)
            {
                return false;
            }

            foreach (string label in value.TrimEnd('.').Split('.'))
            {
                if (!DomainLabel.IsMatch(label))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool IsLdapFilter(string value)
        {
            if (value.Length < 3 || value[0] != '(' || value[value.Length - 1] != ')')
            {
                return false;
            }

            int depth = 0;
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '\\')
                {
                    // An escaped character, e.g. \28 for '(' in a value.
                    i++;
                    continue;
                }

                if (value[i] == '(')
                {
                    depth++;
                }
                else if (value[i] == ')')
                {
                    depth--;
                    // The filter must not close before its last character.
                    if (depth < 0 || (depth == 0 && i != value.Length - 1))
                    {
                        return false;
                    }
                }
            }

            return depth == 0;
        }
    }
}
