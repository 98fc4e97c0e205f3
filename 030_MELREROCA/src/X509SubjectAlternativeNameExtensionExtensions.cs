/*
 * Flattens a subject alternative name extension into one list of names. DNS names come first, then
 * IP addresses as strings.
 */
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Core.Security.Cryptography;

namespace MELRERO.CA
{
    public static class X509SubjectAlternativeNameExtensionExtensions
    {
        public static IReadOnlyList<string> GetAllNames(this X509SubjectAlternativeNameExtension subjectAlternativeNames)
        {
            Argument.NotNull(subjectAlternativeNames, "subjectAlternativeNames");

            return subjectAlternativeNames.DnsNames
                .Union(subjectAlternativeNames.IPAddresses.Select(address => address.ToString()))
                .ToArray();
        }
    }
}
