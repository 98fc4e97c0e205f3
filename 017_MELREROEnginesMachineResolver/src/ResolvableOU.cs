using System;
using System.Globalization;
using System.Linq;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Data.Services.Machines;

namespace MELRERO.Engines.MachineResolver
{
    public sealed class ResolvableOU : LdapContainerResolvableEntity
    {
        public ResolvableOU(string name, bool includeChildren, Credential credential, Credential containerCredential, ConnectionMethod connectionMethod, PropertyBag extendedProperties)
            : base(name, includeChildren, credential, containerCredential, connectionMethod, extendedProperties)
        {
        }

        protected override string CalculateDirectoryEntryPath()
        {
            // A component must be longer than three characters, so a bare "DC=" adds nothing, and
            // the prefix test ignores case, so "dc=corp" also counts.
            var domainParts = Name.Split(',').Where(s => s.Length > 3 && String.Equals(s.Substring(0, 3), "DC=", StringComparison.OrdinalIgnoreCase)).Select(s => s.Substring(3));
            string domain = String.Join(".", domainParts);

            return domain.Length > 0 ? String.Format(CultureInfo.InvariantCulture, @"LDAP://{0}/{1}", domain, Name) : base.CalculateDirectoryEntryPath();
        }
    }
}
